using strange.extensions.mediation.impl;

namespace BI.Strange
{
    /// <summary>
    /// A mediator whose injected view is a T.
    /// </summary>
    public class BIMediator<T> : Mediator where T : View
    {
        [Inject]
        public T view { get; set; }
    }
}

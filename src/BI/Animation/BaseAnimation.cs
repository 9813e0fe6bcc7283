namespace BI.Animation
{
    /// <summary>
    /// An animation that a sequence runs on its target.
    /// </summary>
    public abstract class BaseAnimation
    {
        internal abstract float Run(object target);
    }

    public abstract class BaseAnimation<T> : BaseAnimation
    {
        internal override float Run(object target)
        {
            return Execute((T)target);
        }

        /// <summary>
        /// Starts the animation on the target and returns the seconds that it takes.
        /// </summary>
        protected abstract float Execute(T target);
    }
}

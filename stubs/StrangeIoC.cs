// A small working replacement for StrangeIoC: injection, signals, commands, and a context that gives
// each view the mediator bound to its type.
using System;
using System.Collections.Generic;
using strange.extensions.command.impl;
using strange.extensions.context.impl;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using UnityEngine;

/// <summary>
/// Marks a property that the context fills.
/// </summary>
[AttributeUsage(AttributeTargets.Property)]
public class InjectAttribute : Attribute
{
}

namespace strange.extensions.signal.impl
{
    public class BaseSignal<TCallback> where TCallback : Delegate
    {
        protected TCallback listeners;

        public void AddListener(TCallback callback)
        {
            listeners = (TCallback)Delegate.Combine(listeners, callback);
        }

        public void RemoveListener(TCallback callback)
        {
            listeners = (TCallback)Delegate.Remove(listeners, callback);
        }
    }

    public class Signal : BaseSignal<Action>
    {
        public void Dispatch()
        {
            listeners?.Invoke();
        }
    }

    public class Signal<T> : BaseSignal<Action<T>>
    {
        public void Dispatch(T value)
        {
            listeners?.Invoke(value);
        }
    }
}

namespace strange.extensions.command.impl
{
    public class Command
    {
        public virtual void Execute()
        {
        }
    }
}

namespace strange.extensions.mediation.impl
{
    /// <summary>
    /// Registers at Start with the context of the nearest ContextView above it.
    /// </summary>
    public class View : MonoBehaviour
    {
        private Context context;

        /// <summary>
        /// Empty here; StrangeIoC's View already tries to register with its context in Awake, then
        /// again in Start if that failed.
        /// </summary>
        protected virtual void Awake()
        {
        }

        protected virtual void Start()
        {
            for (var parent = transform; parent != null && context == null; parent = parent.parent)
            {
                var contextView = parent.GetComponent<ContextView>();
                if (contextView != null)
                {
                    context = contextView.context;
                }
            }

            if (context != null)
            {
                context.AddView(this);
            }
        }

        protected virtual void OnDestroy()
        {
            if (context != null)
            {
                context.RemoveView(this);
            }
        }
    }

    public class Mediator : MonoBehaviour
    {
        public virtual void OnRegister()
        {
        }

        public virtual void OnRemove()
        {
        }
    }
}

namespace strange.extensions.context.impl
{
    public class ContextView : MonoBehaviour
    {
        public Context context { get; set; }
    }

    public class Context
    {
        private readonly Dictionary<Type, object> instances = new Dictionary<Type, object>();
        private readonly Dictionary<Type, Type> mediatorTypes = new Dictionary<Type, Type>();
        private readonly Dictionary<View, Mediator> mediators = new Dictionary<View, Mediator>();

        /// <summary>
        /// The one instance of the type that the context holds, made and injected on first use.
        /// </summary>
        public T Get<T>()
        {
            return (T)Get(typeof(T));
        }

        private object Get(Type type)
        {
            object instance;
            if (!instances.TryGetValue(type, out instance))
            {
                // Every type becomes a shared singleton on first request, with no binding;
                // StrangeIoC makes a new instance per injection unless bound as a singleton, and
                // fails for unbound types.
                instance = Activator.CreateInstance(type);
                instances[type] = instance;
                Inject(instance, null);
            }
            return instance;
        }

        /// <summary>
        /// Fills each [Inject] property; one of the view's type gets that view.
        /// </summary>
        private void Inject(object target, View view)
        {
            foreach (var property in target.GetType().GetProperties())
            {
                if (property.IsDefined(typeof(InjectAttribute), true))
                {
                    var isView = view != null && property.PropertyType.IsInstanceOfType(view);
                    property.SetValue(target, isView ? view : Get(property.PropertyType));
                }
            }
        }

        protected void BindMediator<TView, TMediator>() where TView : View where TMediator : Mediator
        {
            mediatorTypes[typeof(TView)] = typeof(TMediator);
        }

        /// <summary>
        /// Each Dispatch of the signal makes, injects and executes a new command.
        /// </summary>
        protected void BindCommand<TSignal, TCommand>() where TSignal : Signal where TCommand : Command, new()
        {
            Get<TSignal>().AddListener(() =>
            {
                var command = new TCommand();
                Inject(command, null);
                command.Execute();
            });
        }

        internal void AddView(View view)
        {
            Type mediatorType;
            if (mediatorTypes.TryGetValue(view.GetType(), out mediatorType))
            {
                var mediator = (Mediator)view.gameObject.AddComponent(mediatorType);
                Inject(mediator, view);
                mediator.OnRegister();
                mediators[view] = mediator;
            }
        }

        internal void RemoveView(View view)
        {
            Mediator mediator;
            if (mediators.Remove(view, out mediator))
            {
                mediator.OnRemove();
            }
        }
    }
}

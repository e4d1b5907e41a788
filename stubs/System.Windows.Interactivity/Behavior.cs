// Stand-in for System.Windows.Interactivity (Expression Blend SDK, not served): a behavior is attached to one
// element at a time; attaching and detaching call OnAttached and OnDetaching, where a behavior hooks and unhooks
// the element's events.
using System;

namespace System.Windows.Interactivity
{
    /// <summary>
    /// Derives straight from DependencyObject in this stub, unlike the Blend SDK's Behavior, which
    /// is an Animatable (so a Freezable) and implements IAttachedObject.
    /// </summary>
    public abstract class Behavior : DependencyObject
    {
        private readonly Type _associatedType;

        protected Behavior(Type associatedType)
        {
            _associatedType = associatedType;
        }

        protected DependencyObject AssociatedObject { get; private set; }

        protected Type AssociatedType
        {
            get { return _associatedType; }
        }

        public void Attach(DependencyObject dependencyObject)
        {
            if (ReferenceEquals(dependencyObject, AssociatedObject))
            {
                return;
            }
            if (AssociatedObject != null)
            {
                throw new InvalidOperationException("The behavior is already attached to another element.");
            }
            if (dependencyObject != null && !_associatedType.IsInstanceOfType(dependencyObject))
            {
                throw new InvalidOperationException("The behavior can't be attached to a " + dependencyObject.GetType().Name + ".");
            }
            AssociatedObject = dependencyObject;
            OnAttached();
        }

        public void Detach()
        {
            OnDetaching();
            AssociatedObject = null;
        }

        protected virtual void OnAttached()
        {
        }

        protected virtual void OnDetaching()
        {
        }
    }

    public abstract class Behavior<T> : Behavior where T : DependencyObject
    {
        protected Behavior()
            : base(typeof(T))
        {
        }

        protected new T AssociatedObject
        {
            get { return (T)base.AssociatedObject; }
        }
    }
}

// Stand-in for System.Windows.Interactivity (Expression Blend SDK, not served): an element's triggers, made on first
// request; an event trigger hooks its element's event by name and invokes its actions with the event's arguments.
using System.Collections.ObjectModel;
using System.Reflection;
using System.Windows.Markup;

namespace System.Windows.Interactivity
{
    public abstract class TriggerAction : DependencyObject
    {
        protected DependencyObject AssociatedObject { get; private set; }

        internal void Attach(DependencyObject dependencyObject)
        {
            AssociatedObject = dependencyObject;
        }

        /// <summary>
        /// Invokes the action unconditionally in this stub, which has no IsEnabled property, unlike
        /// the SDK's TriggerAction, which skips a disabled action.
        /// </summary>
        internal void CallInvoke(object parameter)
        {
            Invoke(parameter);
        }

        protected abstract void Invoke(object parameter);
    }

    public abstract class TriggerAction<T> : TriggerAction where T : DependencyObject
    {
        protected new T AssociatedObject => base.AssociatedObject as T;
    }

    public sealed class TriggerActionCollection : Collection<TriggerAction>
    {
        internal DependencyObject Owner { get; set; }

        protected override void InsertItem(int index, TriggerAction item)
        {
            base.InsertItem(index, item);
            item.Attach(Owner);
        }
    }

    [ContentProperty("Actions")]
    public abstract class TriggerBase : DependencyObject
    {
        protected TriggerBase()
        {
            Actions = new TriggerActionCollection();
        }

        public TriggerActionCollection Actions { get; }

        protected DependencyObject AssociatedObject { get; private set; }

        internal void Attach(DependencyObject dependencyObject)
        {
            AssociatedObject = dependencyObject;
            Actions.Owner = dependencyObject;
            foreach (var action in Actions)
            {
                action.Attach(dependencyObject);
            }
            OnAttached();
        }

        protected virtual void OnAttached()
        {
        }

        protected void InvokeActions(object parameter)
        {
            foreach (var action in Actions)
            {
                action.CallInvoke(parameter);
            }
        }
    }

    public class EventTrigger : TriggerBase
    {
        /// <summary>
        /// A plain property here, read once when the trigger attaches, so it can't be bound and a
        /// later change hooks nothing; unset, it hooks no event, whereas the SDK's EventTrigger
        /// defaults to Loaded.
        /// </summary>
        public string EventName { get; set; }

        protected override void OnAttached()
        {
            var eventInfo = AssociatedObject?.GetType().GetEvent(EventName ?? string.Empty, BindingFlags.Public | BindingFlags.Instance);
            if (eventInfo == null)
            {
                return;
            }
            var handler = Delegate.CreateDelegate(eventInfo.EventHandlerType, this, GetType().GetMethod(nameof(OnEvent), BindingFlags.NonPublic | BindingFlags.Instance));
            eventInfo.AddEventHandler(AssociatedObject, handler);
        }

        private void OnEvent(object sender, EventArgs eventArgs)
        {
            InvokeActions(eventArgs);
        }
    }

    public sealed class TriggerCollection : Collection<TriggerBase>
    {
        private readonly DependencyObject _owner;

        internal TriggerCollection(DependencyObject owner)
        {
            _owner = owner;
        }

        protected override void InsertItem(int index, TriggerBase item)
        {
            base.InsertItem(index, item);
            item.Attach(_owner);
        }
    }
}

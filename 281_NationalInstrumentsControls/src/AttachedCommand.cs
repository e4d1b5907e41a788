using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Input;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// A command that is attached to an object
    /// </summary>
    /// <typeparam name="T">The type of the attached object</typeparam>
    public abstract class AttachedCommand<T> : DependencyObject, ICommand where T: class
    {
        /// <summary>
        /// Represents the <see cref="AttachedObject"/> dependency property
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "this is to ensure that we can create commands for particular types")]
        public static readonly DependencyProperty AttachedObjectProperty =
            DependencyProperty.Register("AttachedObject", typeof(T), typeof(AttachedCommand<T>), new PropertyMetadata(AttachedObjectPropertyChanged));

        /// <summary>
        /// Static callback required by the property metadata; it forwards to the instance virtual
        /// so subclasses can react. Because of the "as T" cast, a value that is not a T reaches the
        /// handler as null.
        /// </summary>
        static void AttachedObjectPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            var command = sender as AttachedCommand<T>;
            if (command != null) command.OnAttachedObjectChanged(e.OldValue as T, e.NewValue as T);
        }

        #region ICommand Members

        /// <summary>
        /// Gets or sets the object to which the command is attached
        /// </summary>
        public T AttachedObject
        {
            get { return (T) GetValue(AttachedObjectProperty); }
            set { SetValue(AttachedObjectProperty, value); }
        }

        /// <summary>
        /// A function that is called when the attached object has been changed
        /// </summary>
        /// <param name="oldObject">old object</param>
        /// <param name="newObject">new object</param>
        protected virtual void OnAttachedObjectChanged(T oldObject, T newObject)
        {
            // CanExecute depends on AttachedObject, so every change of the attached object must
            // raise CanExecuteChanged.
            OnCanExecuteChanged();
        }
        /// <summary>
        /// Executes the command
        /// </summary>
        /// <param name="parameter">command parameter</param>
        public abstract void Execute(object parameter);
        /// <summary>
        /// Determines if the command can be executed
        /// </summary>
        /// <param name="parameter">parameter that the command is being executed on</param>
        /// <returns>True if the command can be executed, false if the command cannot be executed</returns>
        public virtual bool CanExecute(object parameter)
        {
            return AttachedObject != null;
        }
        event EventHandler _canExecuteChanged;
        /// <summary>
        /// Event that is fired when the ability to execute the command has changed.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            // Lock-free add. The loop retries until no other thread replaced the delegate between
            // the read and the CompareExchange, so a concurrent add or remove is never lost.
            add
            {
                EventHandler handler = _canExecuteChanged;
                EventHandler oldHandler;
                do
                {
                    oldHandler = handler;
                    EventHandler newHandler = (EventHandler)Delegate.Combine(oldHandler, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref _canExecuteChanged, newHandler, oldHandler);
                } while (handler != oldHandler);
            }
            // Same retry loop as add. Removing a handler that was never added leaves the list
            // unchanged.
            remove
            {
                EventHandler handler = _canExecuteChanged;
                EventHandler oldHandler;
                do
                {
                    oldHandler = handler;
                    EventHandler newHandler = (EventHandler)Delegate.Remove(oldHandler, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref _canExecuteChanged, newHandler, oldHandler);
                } while (handler != oldHandler);
            }
        }
        /// <summary>
        /// Raises the event that the ability to execute the command has changed
        /// </summary>
        protected virtual void OnCanExecuteChanged()
        {
            // Uses a local copy so that an unsubscribe on another thread between the null check
            // and the call cannot leave a null delegate to invoke.
            EventHandler eventHandler = _canExecuteChanged;
            if (eventHandler != null) eventHandler(this, EventArgs.Empty);
        }
        #endregion
    }
}

using System;
using System.Windows.Input;

namespace System.Windows
{
    /// <summary>
    /// Creates bindings from logical Command abstractions to the UI elements.  Exposes an Executed, CanExecuted
    /// and PreviewExecuted and PreviewCanExecute events which may cancel the behavior of the default Execute and 
    /// PreviewExecute implementations.
    /// </summary>
    public class CommandBinding
    {
        /// <summary>
        /// Help for this constructor.
        /// </summary>
        /// <param name="command">The command.</param>
        /// <param name="handler">The handler.</param>
        public CommandBinding(ICommand command, EventHandler<ExecutedRoutedEventArgs> handler)
            : this(command, handler, null)
        { }

        /// <summary>
        /// Help for this constructor.
        /// </summary>
        /// <param name="command">The command.</param>
        /// <param name="handler">The handler.</param>
        /// <param name="canExecuteHandler">The can execute handler.</param>
        public CommandBinding(ICommand command, EventHandler<ExecutedRoutedEventArgs> handler, EventHandler<CanExecuteRoutedEventArgs> canExecuteHandler)
        {
            // The command is later used as the dictionary key in CommandBindingCollection.Add, so
            // a null command here makes that Add throw.
            Command = command;

            // Both handlers are only stored; the public Invoke methods raise the events and never
            // call these properties, and no constructor sets either Preview handler.
            ExecuteHandler = handler;
            // Null is allowed here, since the two-argument constructor always passes null for this
            // handler.
            CanExecuteHandler = canExecuteHandler;
        }
        /// <summary>
        /// Help for command property.
        /// </summary>
        public ICommand Command { get; internal set; }

        /// <summary>
        /// Help for PreviewExecuteHandler property.
        /// </summary>
        internal EventHandler<ExecutedRoutedEventArgs> PreviewExecuteHandler { get; set; }

        /// <summary>
        /// Help for PreviewCanExecuteHandler property.
        /// </summary>
        internal EventHandler<CanExecuteRoutedEventArgs> PreviewCanExecuteHandler { get; set; }

        /// <summary>
        /// Help for ExecuteHandler property.
        /// </summary>
        internal EventHandler<ExecutedRoutedEventArgs> ExecuteHandler { get; set; }

        /// <summary>
        /// Help for CanExecuteHandler property.
        /// </summary>
        internal EventHandler<CanExecuteRoutedEventArgs> CanExecuteHandler { get; set; }

        /// <summary>
        /// Occurs when the Command is queried.  The event handler is invoked before an event is specified.  By default information is 
        /// not forwarded to the rest of the system.  An event handler marking e.Handled=false allows default system behavior to occur
        /// for e.CanExecute.
        /// </summary>
        public event EventHandler<CanExecuteRoutedEventArgs> CanExecute;
        /// <summary>
        /// Invokes the CanExecute Event.
        /// </summary>
        /// <param name="e"></param>
        public void InvokeCanExecute( CanExecuteRoutedEventArgs e)
        {
            // Null when no subscriber is attached, so querying a binding with no listeners does
            // nothing and leaves e as it was.
            if (CanExecute != null)
            {
                // Subscribers run in the order they were added and share one e, so a later handler
                // sees and may overwrite what an earlier one set.
                CanExecute(this, e);
            }
        }



        /// <summary>
        /// Occurs when the Command is executed.
        /// </summary>
        public event EventHandler<ExecutedRoutedEventArgs> Executed;

        /// <summary>
        /// Calls the executed EventHandler, if not null.
        /// </summary>
        /// <param name="e"></param>
        public void InvokeExecuted( ExecutedRoutedEventArgs e)
        {
            // Raising with no subscribers is a no-op; the binding's ExecuteHandler property is not
            // invoked as a fallback.
            if (Executed != null)
            {
                Executed(this, e);
            }
        }


        /// <summary>
        /// Occurs when the Command is queried.  The event handler is invoked before an element specified.  By default information is 
        /// not forwarded to the rest of the system.  An event handler marking e.Handled=false allows default system behavior to occur
        /// for e.CanExecute.
        /// </summary>
        public event EventHandler<CanExecuteRoutedEventArgs> PreviewCanExecute;
        /// <summary>
        /// Invokes the PreviewCanExecute Event.
        /// </summary>
        /// <param name="e"></param>
        public void InvokePreviewCanExecute(CanExecuteRoutedEventArgs e)
        {
            // Preview handlers run only when the caller invokes this method, and it is separate
            // from InvokeCanExecute, so the caller decides the order of preview and normal stages.
            if (PreviewCanExecute != null)
            {
                PreviewCanExecute(this, e);
            }

        }

        /// <summary>
        /// Occurs when the Command is executed... The event handler is invoked before an element specified.  By default information is 
        /// forwarded to the rest of the system.  An event handler marking e.Handled=false allows default system behavior to occur for
        /// e.Execute(...).
        /// </summary>
        public event EventHandler<ExecutedRoutedEventArgs> PreviewExecuted;
        /// <summary>
        /// Invokes the PreviewExecuted Event.
        /// </summary>
        /// <param name="e"></param>
        public void InvokePreviewExecuted(ExecutedRoutedEventArgs e)
        {
            // Any setting of e.Handled by preview subscribers takes effect only if the caller
            // checks it before calling InvokeExecuted.
            if (PreviewExecuted != null)
            {
                PreviewExecuted(this, e);
            }
        }

    }
}

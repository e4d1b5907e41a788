using System.Windows;
using System.Windows.Input;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Represents a command to be executed for a target <see cref="PlatformVisual"/>.
    /// </summary>
    public class VisualCommandItem
    {
        #region Target, Command, and Parameter Properties

        /// <summary>
        /// Gets or sets the target <see cref="PlatformVisual"/> associated with 
        /// the <see cref="VisualCommandItem"/>.
        /// </summary>
        /// <value>The target visual (defaults to <see cref="PlatformVisual.NullVisual"/>).</value>
        public PlatformVisual Target
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the <see cref="ICommandEx"/> of the 
        /// <see cref="VisualCommandItem"/>.
        /// </summary>
        /// <value>The command to execute (no default).</value>
        public ICommandEx Command
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the parameter to pass to the command when it is called.
        /// </summary>
        /// <value>The parameter (defaults to null).</value>
        public object Parameter
        {
            get;
            set;
        }
        #endregion

        #region Constructor(s)

        /// <summary>
        /// Initializes a new instance of the <see cref="VisualCommandItem"/> class.
        /// </summary>
        /// <param name="command">The command.</param>
        public VisualCommandItem(ICommandEx command)
            : this(command, null, PlatformVisual.NullVisual)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="VisualCommandItem"/> class.
        /// </summary>
        /// <param name="command">The command.</param>
        /// <param name="parameter">The parameter.</param>
        public VisualCommandItem(ICommandEx command, object parameter)
            : this(command, parameter, PlatformVisual.NullVisual)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="VisualCommandItem"/> class.
        /// </summary>
        /// <param name="command">The command.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="target">The target.</param>
        public VisualCommandItem(ICommandEx command, object parameter, PlatformVisual target)
        {
            // The shorter constructors pass a null parameter and PlatformVisual.NullVisual as the
            // target.
            Target = target;
            Command = command;
            Parameter = parameter;
        }
        #endregion

        /// <summary>
        /// Gets a value indicating whether 
        /// the commands in this collection can be executed.
        /// </summary>
        /// <value>
        /// <c>true</c> if commands in this item can all be executed; otherwise, <c>false</c>.
        /// </value>
        public bool CanExecute
        {
            get
            {
                // Routed commands need an element to route from. Passing Target lets the command
                // look for handlers from that element instead of the element that has keyboard
                // focus. Other commands get only the parameter. Command has no default, so it must
                // be set before this property is read.
                var asRoutedCommand = Command as RoutedCommand;
                return asRoutedCommand != null ?
                    asRoutedCommand.CanExecute(Parameter, Target.AsUserInput) :
                    Command.CanExecute(Parameter);
            }
        }

        /// <summary>
        /// Executes the commands in this item.
        /// </summary>
        public void Execute()
        {
            // Execute checks CanExecute first, so calling it while the command is disabled does
            // nothing instead of running the handler.
            if (CanExecute)
            {
                // The cast is repeated so that Execute picks the same branch, routed or plain,
                // that CanExecute used.
                var asRoutedCommand = Command as RoutedCommand;
                if (asRoutedCommand != null)
                {
                    asRoutedCommand.Execute(Parameter, Target.AsUserInput);
                }
                else
                {
                    Command.Execute(Parameter);
                }
            }
        }
    }
}

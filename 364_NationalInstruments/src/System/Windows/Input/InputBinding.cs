using System.Windows.Input;

namespace System.Windows.Input
{
    /// <summary>
    /// Maps an input gesture to a command.
    /// </summary>
    public class InputBinding
    { 
        /// <summary>
        /// Gets or sets the command that is invoked by the InputBinding.
        /// </summary>
        public ICommand Command { get; set; }
        
        /// <summary>
        /// Gets or sets the declared input gesture.
        /// </summary>
        public InputGesture Gesture { get; set; }

        /// <summary>
        /// Gets or sets the parameter to pass to the command being invoked as a result of the InputBinding.
        /// </summary>
        public object CommandParameter { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="InputBinding"/> class.
        /// </summary>
        /// <param name="command"><see cref="System.Windows.Input.ICommand"/> to execute.</param>
        /// <param name="gesture"><see cref="InputGesture"/> used to invoke the command.</param>
        public InputBinding(ICommand command, InputGesture gesture)
        {
            // Both values are stored as given, including null.
            this.Command = command;
            this.Gesture = gesture;
        }
    }
}

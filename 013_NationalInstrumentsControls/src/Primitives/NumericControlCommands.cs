using System.Collections.ObjectModel;
using System.Windows.Input;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// This class is used to describe the commands that are built-in to NumericControl
    /// Defining an InputBinding in a .xaml that maps to one of these commands will override
    /// the basic navigation.
    /// </summary>
    public static class NumericControlCommands
    {
        ///<summary>
        /// The identifier for keyboard events. KeyboardEvents can occur on any WPF input element.
        ///</summary>
        public const string KeyboardInteractionIdentifier = "Keyboard";

        /// <summary>
        /// The owner type and names are fixed here so InputBindings in XAML can refer to these
        /// shared instances.
        /// </summary>
        private static readonly RoutedCommand s_IncrementCommand = new RoutedCommand("Increment", typeof(NumericControlCommands));
        private static readonly RoutedCommand s_DecrementCommand = new RoutedCommand("Decrement", typeof(NumericControlCommands));

        ///<summary>
        /// Command describing Increment.
        ///</summary>
        public static RoutedCommand IncrementCommand
        {
            get { return s_IncrementCommand; }
        }

        ///<summary>
        /// Command describing Decrement.
        ///</summary>
        public static RoutedCommand DecrementCommand
        {
            get { return s_DecrementCommand; }
        }

        /// <summary>
        /// Returns collection of all NumericControlCommands.
        /// </summary>
        internal static readonly ReadOnlyCollection<RoutedCommand> AllNumericControlCommands = new ReadOnlyCollection<RoutedCommand>(
            new[]
            {
                s_IncrementCommand,
                s_DecrementCommand
            }
            );

        /// <summary>
        /// Default increment gesture.
        /// </summary>
        internal static readonly InputGesture DefaultIncrementGesture = new KeyGesture(Key.Up);

        /// <summary>
        /// Default decrement gesture.
        /// </summary>
        internal static readonly InputGesture DefaultDecrementGesture = new KeyGesture(Key.Down);
    }
}

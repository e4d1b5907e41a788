using System.Windows.Input;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Provides commands for manipulating NumericControls.
    /// </summary>
    public static class NumericControlCommands
    { 
        /// <summary>
        /// A command which commits the value.
        /// </summary>
        public static RoutedCommand CommitValueCommand
        {
            get { return _commitValueRoutedCommand; }
        }

        /// <summary>
        /// A command which cancels the uncommitted value and returns to the last commited value.
        /// </summary>
        public static RoutedCommand CancelValueCommand
        {
            get { return _cancelValueRoutedCommand; }
        }

        /// <summary>
        /// A command which increments the value.
        /// </summary>
        public static RoutedCommand IncrementCommand
        {
            get { return _incrementRoutedCommand; }
        }

        /// <summary>
        /// A command which decrements the value.
        /// </summary>
        public static RoutedCommand DecrementCommand
        {
            get { return _decrementRoutedCommand; }
        }

        /// <summary>
        /// Each command is a single static instance so handlers and gestures registered anywhere
        /// refer to the same object.
        /// </summary>
        private static readonly RoutedCommand _commitValueRoutedCommand = new RoutedCommand("CommitValue", typeof(NumericControlCommands));
        private static readonly RoutedCommand _cancelValueRoutedCommand = new RoutedCommand("CancelValue", typeof(NumericControlCommands));
        private static readonly RoutedCommand _incrementRoutedCommand = new RoutedCommand("Increment", typeof(NumericControlCommands));
        private static readonly RoutedCommand _decrementRoutedCommand = new RoutedCommand("Decrement", typeof(NumericControlCommands));
        /// <summary>
        /// Holds all four commands in one list for internal code that needs every command at once;
        /// a new command must be added here too.
        /// </summary>
        internal static readonly ReadOnlyCollection<RoutedCommand> AllNumericControlCommands = new ReadOnlyCollection<RoutedCommand>(new[] { _commitValueRoutedCommand, _cancelValueRoutedCommand, _incrementRoutedCommand, _decrementRoutedCommand });
        /// <summary>
        /// Default gestures: Enter commits, Escape cancels, Up increments and Down decrements.
        /// </summary>
        internal static readonly InputGesture DefaultCommitValueGesture = new KeyGesture(Key.Enter);
        internal static readonly InputGesture DefaultCancelValueGesture = new KeyGesture(Key.Escape);
        internal static readonly InputGesture DefaultIncrementGesture = new KeyGesture(Key.Up);
        internal static readonly InputGesture DefaultDecrementGesture = new KeyGesture(Key.Down);

        /// <summary>
        /// Identifier for keyboard interactions with numeric controls.
        /// </summary>
        public const string KeyboardInteractionIdentifier = "Keyboard";
    }
}

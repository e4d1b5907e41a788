using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// Provides implementations of numeric control commands.
    /// </summary>
    public static class ControlCommands
    {
        /// <summary>
        /// Gets a command that is sent to a control to increment the desired value.
        /// </summary>
        /// <value>
        /// A <see cref="RoutedCommand"/> that indicates that the desired value should be incremented.
        /// </value>
        public static RoutedCommand IncrementCommand
        {
            get { return _incrementCommand; }
        }

        /// <summary>
        /// Gets a command that is sent to a control to decrement the desired value.
        /// </summary>
        /// <value>
        /// A <see cref="RoutedCommand"/> that indicates that the desired value should be decremented.
        /// </value>
        public static RoutedCommand DecrementCommand
        {
            get { return _decrementCommand; }
        }

        internal static ICommand OpenPopupCommand
        {
            get { return _openPopupCommand; }
        }

        /// <summary>
        /// Identifies a command parameter indicating that the interaction comes from the keyboard, for example
        /// stepping the numeric value with keys rather than with a spin button.
        /// </summary>
        public static readonly string KeyboardInteractionIdentifier = LocalizationHelpers.NotLocalized("Keyboard");

        /// <summary>
        /// The names appear in command diagnostics; commands are compared by reference, not by
        /// name.
        /// </summary>
        private static readonly RoutedCommand _incrementCommand = new RoutedCommand("Increment", typeof(ControlCommands));
        private static readonly RoutedCommand _decrementCommand = new RoutedCommand("Decrement", typeof(ControlCommands));
        private static readonly RoutedCommand _openPopupCommand = new RoutedCommand("Open Popup", typeof(ControlCommands));

        /// <summary>
        /// The open-popup command is not part of this list.
        /// </summary>
        internal static readonly ReadOnlyCollection<RoutedCommand> AllNumericControlCommands = new ReadOnlyCollection<RoutedCommand>(new[]
        {
            _incrementCommand,
            _decrementCommand
        });

        internal static readonly InputGesture DefaultIncrementGesture = new KeyGesture(Key.Up);
        internal static readonly InputGesture DefaultDecrementGesture = new KeyGesture(Key.Down);
        /// <summary>
        /// Alt+Down does not conflict with the plain Down gesture, because KeyGesture matches
        /// modifiers exactly.
        /// </summary>
        internal static readonly InputGesture DefaultOpenPopupGesture =
            new KeyGesture(Key.Down, ModifierKeys.Alt);

        internal static bool IsKeyboardInteraction(object parameter)
        {
            // An ordinal comparison; a parameter that is not a string becomes null and never
            // matches.
            return KeyboardInteractionIdentifier.OrdinalEqual(parameter as string);
        }

        #region Simulated Scoped Variables

        internal static void DispatchInputCommands(this UIElement control, InputEventArgs e, ScopedVariable<object> commandParameter)
        {

        }

        #endregion
    }
}

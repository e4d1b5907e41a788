using System;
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

        /// <summary>
        /// Identifies the commands that a <see cref="CommandInputGestureProvider"/> binds input gestures to.
        /// </summary>
        internal enum Id
        {
            /// <summary>No command.</summary>
            None,

            /// <summary>The <see cref="IncrementCommand"/>.</summary>
            Increment,

            /// <summary>The <see cref="DecrementCommand"/>.</summary>
            Decrement,

            /// <summary>The command that moves the value to the minimum of its range.</summary>
            SeekMinimum,

            /// <summary>The command that moves the value to the maximum of its range.</summary>
            SeekMaximum,

            /// <summary>The <see cref="OpenPopupCommand"/>.</summary>
            OpenPopup,
        }

        internal static ICommand SeekMinimumCommand
        {
            get { return _seekMinimumCommand; }
        }

        internal static ICommand SeekMaximumCommand
        {
            get { return _seekMaximumCommand; }
        }

        private static readonly RoutedCommand _seekMinimumCommand = new RoutedCommand("Seek Minimum", typeof(ControlCommands));
        private static readonly RoutedCommand _seekMaximumCommand = new RoutedCommand("Seek Maximum", typeof(ControlCommands));

        /// <summary>Returns the command that an identifier names.</summary>
        internal static ICommand GetCommand(Id id)
        {
            switch (id)
            {
                case Id.Increment:
                    return _incrementCommand;
                case Id.Decrement:
                    return _decrementCommand;
                case Id.SeekMinimum:
                    return _seekMinimumCommand;
                case Id.SeekMaximum:
                    return _seekMaximumCommand;
                case Id.OpenPopup:
                    return _openPopupCommand;
                default:
                    return null;
            }
        }

        /// <summary>Returns the identifier of a command, or <see cref="Id.None"/> for a command that has none.</summary>
        internal static Id TryGetId(ICommand command)
        {
            foreach (Id id in Enum.GetValues(typeof(Id)))
            {
                if (id != Id.None && ReferenceEquals(GetCommand(id), command))
                {
                    return id;
                }
            }

            return Id.None;
        }

        internal static bool IsKeyboardInteraction(object parameter)
        {
            // An ordinal comparison; a parameter that is not a string becomes null and never
            // matches.
            return KeyboardInteractionIdentifier.OrdinalEqual(parameter as string);
        }

        #region Simulated Scoped Variables

        internal static void DispatchInputCommands(this UIElement control, InputEventArgs e, ScopedVariable<object> commandParameter)
        {
            // Each of the control's input bindings whose gesture the input matches runs through the control's own
            // command handling, with the binding's parameter held in the scoped variable while the control decides.
            var target = control as IControlCommandDispatchTarget;
            if (target == null || !target.EnableDispatch)
            {
                return;
            }

            foreach (InputBinding binding in target.InputBindings)
            {
                if (binding.Command != null && binding.Gesture != null && binding.Gesture.Matches(control, e))
                {
                    using (commandParameter.SetValue(binding.CommandParameter))
                    {
                        if (target.CanExecute(binding.Command))
                        {
                            target.Execute(binding.Command);
                            e.Handled = true;
                        }
                    }
                }
            }
        }

        #endregion
    }
}

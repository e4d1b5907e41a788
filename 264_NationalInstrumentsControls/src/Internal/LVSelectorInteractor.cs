/*
 * Turns user input on a selector into calls on an ILVSelectorInteractorTarget. Arrow keys, the
 * scroll wheel and the Increment and Decrement routed commands all end in
 * DoMultipleSelectorIncrement, Enter and Escape commit or cancel a typed value, and a click opens
 * the ring popup. Each enable flag is read from the target at the moment it is used, and keyboard
 * and wheel interaction are also blocked while the target is read-only. The static command
 * handlers take the target from the sender and reach this instance through target.Interactor.
 */
using System;
using System.Windows;
using System.Windows.Input;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Internal
{
    internal class LVSelectorInteractor
    {
        private readonly ILVSelectorInteractorTarget _target;
        /// <summary>
        /// Wheel delta not yet turned into a step; after each scroll call it lies between -119 and
        /// 119.
        /// </summary>
        private int _mouseWheelDelta;

        public LVSelectorInteractor(ILVSelectorInteractorTarget target)
        {
            _target = target;
        }

        public static void CanExecuteCommand(object sender, CanExecuteRoutedEventArgs e)
        {
            // A command counts as keyboard driven only when its parameter is the keyboard
            // interaction identifier string; any other command, including one with no parameter,
            // can always execute.
            var isKeyboardInteraction = string.Equals(ControlCommands.KeyboardInteractionIdentifier, e.Parameter as string);
            var target = sender.AssertType<ILVSelectorInteractorTarget>();
            e.CanExecute = CanExecuteCommandCore(target, isKeyboardInteraction);
            e.Handled = true;
        }

        internal static bool CanExecuteCommandCore(ILVSelectorInteractorTarget target, bool isKeyboardInteraction)
        {
            return !isKeyboardInteraction || target.Interactor.IsKeyboardInteractionEnabled;
        }

        public static void ExecuteCommand(object sender, ExecutedRoutedEventArgs e)
        {
            var target = sender.AssertType<ILVSelectorInteractorTarget>();
            ExecuteCommandCore(target, e.Command);
        }

        internal static void ExecuteCommandCore(ILVSelectorInteractorTarget target, ICommand command)
        {
            // Commands other than Increment and Decrement are ignored, and this path does not
            // recheck CanExecute.
            if (ReferenceEquals(command, ControlCommands.IncrementCommand))
            {
                target.DoMultipleSelectorIncrement(1);
            }
            else if (ReferenceEquals(command, ControlCommands.DecrementCommand))
            {
                target.DoMultipleSelectorIncrement(-1);
            }
        }

        public bool IsKeyboardInteractionEnabled
        {
            get { return EnableKeyboardEntry && !IsReadOnly; }
        }

        public bool IsReadOnly
        {
            get { return _target.IsReadOnly; }
        }

        public bool EnableArrowKeys
        {
            get { return _target.IsKeyboardIncrementDecrementEnabled; }
        }

        public bool EnableScrollWheel
        {
            get { return _target.IsScrollWheelIncrementDecrementEnabled; }
        }

        public bool EnableMouseClick
        {
            get { return _target.IsMouseClickEnabled; }
        }

        public bool EnableKeyboardEntry
        {
            get { return _target.IsKeyboardTypingEnabled; }
        }

        public bool IsScrollWheelInteractionEnabled
        {
            get { return EnableScrollWheel && !IsReadOnly; }
        }

        public bool ExecuteKeyInteraction(Key key)
        {
            // Keys that would be used to type into the text input field.
            bool keyUsedForInputField = (key >= Key.A && key <= Key.Z)
                || (key >= Key.D0 && key <= Key.D9)
                || (key >= Key.NumPad0 && key <= Key.NumPad9)
                || key == Key.Add
                || key == Key.Subtract
                || key == Key.Multiply
                || key == Key.Divide
                || key == Key.Decimal
                || key == Key.Oem3
                || key == Key.Oem102
                || key == Key.OemComma
                || key == Key.OemPeriod
                || key == Key.Oem6
                || key == Key.Oem4
                || key == Key.Oem7
                || (key >= Key.Oem1 && key <= Key.Oem8)
                || key == Key.Oem2
                || key == Key.Oem1
                || key == Key.OemPlus
                || key == Key.OemMinus
                || key == Key.Space
                || key == Key.Delete
                || key == Key.Back;

            // Branch order matters: Up and Down are tested before the typing keys, and Enter and
            // Escape act only when typing is enabled, otherwise they fall to the final unhandled
            // case.
            bool handled;

            // Up passes -1 and Down passes +1 to the target, while IncrementCommand passes +1.
            if (key == Key.Up && EnableArrowKeys)
            {
                _target.DoMultipleSelectorIncrement(-1);
                handled = true;
            }
            else if (key == Key.Down && EnableArrowKeys)
            {
                _target.DoMultipleSelectorIncrement(1);
                handled = true;
            }
            else if ((key == Key.Down || key == Key.Up) && !EnableArrowKeys)
            {
                // With arrow keys disabled, Up and Down are still reported handled, so they are
                // swallowed and do nothing.
                handled = true;
            }
            else if (key == Key.Enter && EnableKeyboardEntry)
            {
                // Enter and Escape act on the value but return false, so the key event continues
                // past this handler.
                _target.CommitValueChange();
                handled = false;
            }
            else if (key == Key.Escape && EnableKeyboardEntry)
            {
                _target.CancelValueChange();
                handled = false;
            }
            else if (keyUsedForInputField && !EnableKeyboardEntry)
            {
                // Consume keys used for the text input field when typing is disabled.
                handled = true;
            }
            else
            {
                // Input key was not handled by RingTextInput.
                handled = false;
            }
            return handled;
        }

        public bool ExecuteScrollWheelInteractions(int wheelDelta)
        {
            if (IsScrollWheelInteractionEnabled)
            {
                // A wheel turn opposite to the stored remainder clears it and also drops this
                // delta, so it yields no step; otherwise deltas accumulate.
                if ((wheelDelta > 0 && _mouseWheelDelta < 0) || (wheelDelta < 0 && _mouseWheelDelta > 0))
                {
                    _mouseWheelDelta = 0;
                }
                else
                {
                    _mouseWheelDelta += wheelDelta;
                }

                // Integer division counts whole 120-unit notches, negated so a positive delta
                // steps by -1 like the Up key; two deltas of 60 give 0 then 120, so dir is 0 then
                // -1, and a single 240 gives -2.
                int dir = -_mouseWheelDelta/120;
                // A full step clears the remainder and a partial one is kept for the next call,
                // while the target is called even when dir is 0.
                _mouseWheelDelta = Math.Abs(dir) >= 1 ? 0 : _mouseWheelDelta;

                _target.DoMultipleSelectorIncrement(dir);
            }

            // The wheel event is reported handled even when scroll interaction is disabled.
            return true;
        }

        public void HandleRingTextBlockMouseDown()
        {
            // Only the ring style opens a popup on click, and read-only is not checked here.
            if (_target.VisualMode == SelectorVisualMode.RingStyle && this.EnableMouseClick)
            {
                _target.ShowRingPopup(true);
            }
        }

        public bool QueryCursor(object originalSource, out System.Windows.Input.Cursor cursor)
        {
            cursor = null;

            // Exact type test: subclasses of TextBlock do not get the arrow cursor, and false
            // means no cursor was chosen.
            if (originalSource.GetType() == typeof(System.Windows.Controls.TextBlock))
            {
                cursor = Cursors.Arrow;
            }

            return cursor != null;
        }
    }
}

/*
 * Turns mouse, keyboard, hover and capture events from a button into changes of its bool value,
 * according to its ClickMode and whether it is momentary. The owning control forwards each event
 * to a Handle method, and every action goes through IButtonInteractorTarget. The nullable
 * _startState is the shared state: it is set when a press, key action or momentary hover begins
 * and cleared when it ends, so the handlers can tell an interaction is in progress and avoid
 * toggling twice or undoing a toggle that never happened.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace NationalInstruments.Controls.Internal
{
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1812:ButtonInteractor is an internal class that is apparently never instantiated. If so, remove the code from the assembly. If this class is intended to contain only static members, make it static (Shared in Visual Basic).", Justification = "Moving to roslyn")]
    class ButtonInteractor
    {
        private readonly IButtonInteractorTarget _target;
        /// <summary>
        /// Only tested against null, never read back; non-null means an interaction is in progress.
        /// </summary>
        private bool? _startState;

        public ButtonInteractor(IButtonInteractorTarget button)
        {
            _target = button;
        }

        /// <summary>
        /// Hover mode ignores clicks. Press mode and every momentary button toggle at once on
        /// press, while a latching Release-mode button only records the start and waits for the
        /// release.
        /// </summary>
        public void HandleMouseLeftButtonDown()
        {
            if (_target.ClickMode == ClickMode.Hover)
            {
                return;
            }

            _startState = _target.Value;

            if (_target.IsMomentary || _target.ClickMode == ClickMode.Press)
            {
                _target.ToggleValue();
            }
        }

        /// <summary>
        /// ancestor tells whether the release landed on the control. A momentary Press-mode button
        /// is skipped here because HandleIsPressedChanged restores its value when IsPressed goes
        /// false.
        /// </summary>
        public void HandleMouseLeftButtonUp(bool ancestor)
        {
            if (_startState == null || _target.ClickMode == ClickMode.Hover ||
                _target.ClickMode == ClickMode.Press && _target.IsMomentary)
            {
                return;
            }

            // A momentary button always toggles back; a latching button toggles only when the release
            // lands on the control and IsPressed, so dragging off before release cancels the click.
            if (_target.ClickMode == ClickMode.Release)
            {
                if (_target.IsMomentary || (ancestor && _target.IsPressed))
                {
                    _target.ToggleValue();
                }
            }

            _startState = null;
        }

        /// <summary>
        /// For a latching button _startState stays null, so each entry toggles once and leaving
        /// does nothing. For a momentary one it is recorded, so HandleMouseLeave toggles back.
        /// </summary>
        public void HandleMouseEnter()
        {
            if (_target.ClickMode == ClickMode.Hover && _startState == null)
            {
                if (_target.IsMomentary)
                {
                    _startState = _target.Value;
                }

                _target.ToggleValue();
            }
        }

        public void HandleMouseLeave()
        {
            if (_target.ClickMode == ClickMode.Hover && _startState != null)
            {
                _target.ToggleValue();
                _startState = null;
            }
        }

        /// <summary>
        /// A momentary Release-mode button toggled on mouse down, so losing capture before the
        /// release restores its value.
        /// </summary>
        public void HandleLostMouseCapture()
        {
            if (_startState != null && _target.IsMomentary && _target.ClickMode == ClickMode.Release)
            {
                _startState = null;
                _target.ToggleValue();
            }
        }

        public void HandleValueChanged()
        {
            UpdateRenderPressed();
        }

        public void HandleIsPressedChanged()
        {
            HandleIsPressedChanged(_target.IsPressed);
        }

        /// <summary>
        /// Space or Return starts a press only if the button is not already pressed; Press mode and
        /// momentary buttons toggle now, others wait for key up. Escape cancels: a momentary press
        /// in progress is toggled back, then press state and capture are dropped.
        /// </summary>
        public void HandleKeyDown(Key key)
        {
            if (_target.IsReadOnly)
            {
                return;
            }

            if (key == Key.Space || key == Key.Return)
            {
                if (!_target.IsPressed)
                {
                    _startState = _target.Value;
                    if (_target.IsMomentary || _target.ClickMode == ClickMode.Press)
                    {
                        _target.ToggleValue();
                        return;
                    }
                }
            }
            else if (key == Key.Escape)
            {
                if (_startState != null && _target.IsMomentary)
                {
                    if (_target.IsPressed || _target.ClickMode == ClickMode.Release)
                    {
                        _target.ToggleValue();
                    }
                }

                _startState = null;
                _target.IsPressed = false;
                _target.ReleaseMouseCapture();
            }
        }

        /// <summary>
        /// Press-mode latching buttons already toggled on key down, so here only momentary buttons
        /// (restoring) and Release-mode buttons (completing the click) toggle. Example: latching
        /// Release button, Value false, Space down records the start and Space up sets true.
        /// </summary>
        public void HandleKeyUp(Key key)
        {
            if (_startState == null)
            {
                return;
            }

            if (key == Key.Space)
            {
                if (_target.IsMomentary || _target.ClickMode == ClickMode.Release)
                {
                    _target.ToggleValue();
                }
                _startState = null;
            }
            else if (key == Key.Return)
            {
                _target.ReleaseMouseCapture();
                if (_target.IsMomentary || _target.ClickMode == ClickMode.Release)
                {
                    _target.ToggleValue();
                }

                _startState = null;
            }
        }

        /// <summary>
        /// Returning false for read-only buttons leaves the cursor choice to the caller; the
        /// pressed hand also shows while a momentary Release-mode button holds capture even if
        /// IsPressed is false.
        /// </summary>
        public bool QueryCursor(object originalSource, out Cursor cursor)
        {
            if (_target.IsReadOnly)
            {
                cursor = null;
            }
            else if (_target.IsPressed ||
                (_target.ClickMode == ClickMode.Release && _target.IsMomentary && _target.IsMouseCaptured))
            {
                cursor = NICursors.HandPressed;
            }
            else
            {
                cursor = NICursors.Hand;
            }

            return cursor != null;
        }

        internal void HandleIsPressedChanged(bool isPressed)
        {
            UpdateRenderPressed();

            Mouse.UpdateCursor();

            if (_target.IsMomentary && _target.ClickMode == ClickMode.Press)
            {
                // The _startState check stops a mouse down that already toggled this button from
                // toggling it again when IsPressed turns true.
                if (isPressed && _startState == null)
                {
                    _startState = _target.Value;
                    _target.ToggleValue();
                }
                else if (!isPressed && _startState != null)
                {
                    _startState = null;
                    _target.ToggleValue();
                }
            }
        }

        /// <summary>
        /// Besides a true Value, a latching Release-mode button also looks pressed while held,
        /// since its value changes only on release.
        /// </summary>
        private void UpdateRenderPressed()
        {
            var newValue = _target.Value || (_target.ClickMode == ClickMode.Release &&
                _target.IsPressed && !_target.IsMomentary);

            _target.SetRenderPressed(newValue);
        }
    }
}

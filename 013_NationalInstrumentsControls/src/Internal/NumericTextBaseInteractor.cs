/*
 * Tracks an edit session on the TextBox hosted by a numeric text control and decides when losing
 * focus must commit the text. Assigning ValueInput moves the event handlers from the old box to
 * the new one. Gaining keyboard focus stores the current text as the committed snapshot, which
 * starts editing. Losing keyboard focus asks the target to commit if the text differs from the
 * snapshot or is flagged dirty, then clears both. Focus and double click can also select all of
 * the text.
 */
using System.Windows;
using NationalInstruments.Restricted;
using System.Windows.Controls;
using System.Windows.Input;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Threading;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// Provides internal NumericText based control behavior for interaction with a compound <see cref="TextBox"/> UI element. 
    /// </summary>
    internal sealed class NumericTextBaseInteractor
    {
        private readonly INumericTextBaseInteractorTarget _target;

        private TextBox _valueInput;
        private string _committedText;
        private bool _isTextDirty;

        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        public NumericTextBaseInteractor(INumericTextBaseInteractorTarget target)
        {
            _target = target;
        }

        /// <summary>
        /// Gets or sets the <see cref="TextBox"/> control.
        /// </summary>
        public TextBox ValueInput
        {
            get
            {
                return _valueInput;
            }
            set
            {
                // Comparing first keeps handlers from being attached twice when the same box is
                // assigned again. Unsubscribing the old box first stops it from driving this
                // interactor once it has been replaced.
                if (value != _valueInput)
                {
                    UpdateEvents(_valueInput, false);
                    _valueInput = value;
                    UpdateEvents(_valueInput, true);
                }
            }
        }

        public bool DoubleClickSelectAll { get; set; }
        public string Text
        {
            get
            {
                return GetValueInputText(ValueInput);
            }
            set
            {
                SetText(ValueInput, value);

                // While editing, a programmatic set becomes the new baseline, so CommitRequired
                // stays false until the text changes again. Outside a session the snapshot stays
                // null.
                if (IsEditing)
                {
                    _committedText = value;
                    _isTextDirty = false;
                }
            }
        }

        /// <summary>
        /// A non-null snapshot exists only between gaining and losing keyboard focus, so null means
        /// no edit session is active.
        /// </summary>
        public bool IsEditing => !_target.IsReadOnly && _committedText != null;

        /// <summary>
        /// The dirty flag forces a commit even when the current text equals the snapshot.
        /// </summary>
        public bool CommitRequired => IsEditing && (_isTextDirty || _committedText != Text);

        internal void OnValueInputGotKeyboardFocusCore()
        {
            _committedText = Text;
        }

        internal void OnValueInputLostFocusCore()
        {
            if (CommitRequired)
            {
                _target.CommitValueChange();
            }

            // Clearing the snapshot ends the session, so IsEditing stays false until the next
            // keyboard focus.
            _committedText = null;
            _isTextDirty = false;
        }

        #region VALUEINPUT EVENTS

        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM009:ConsiderUsingWeakEventRegistration", Justification = "ValueInput is owned by target control.")]
        private void UpdateEvents(TextBox valueInput, bool subscribe)
        {
            // A null box can be either the old or the new value, so the first assignment and
            // clearing both skip this step.
            if (valueInput == null)
                return;

            if (subscribe)
            {
                valueInput.KeyDown += OnValueInputKeyDown;
                valueInput.GotFocus += OnValueInputGotFocus;
                valueInput.GotKeyboardFocus += OnValueInputGotKeyboardFocus;
                // LostKeyboardFocus pairs with GotKeyboardFocus, so the snapshot and the commit
                // bracket the same kind of focus.
                valueInput.LostKeyboardFocus += OnValueInputLostFocus;
                valueInput.MouseDoubleClick += OnValueInputMouseDoubleClick;
            }
            else
            {
                valueInput.KeyDown -= OnValueInputKeyDown;
                valueInput.GotFocus -= OnValueInputGotFocus;
                valueInput.GotKeyboardFocus -= OnValueInputGotKeyboardFocus;
                valueInput.LostKeyboardFocus -= OnValueInputLostFocus;
                valueInput.MouseDoubleClick -= OnValueInputMouseDoubleClick;
            }
        }

        private void OnValueInputGotFocus(object sender, RoutedEventArgs e)
        {
            OnValueInputGotFocusCore();
        }

        private void OnValueInputGotKeyboardFocus(object sender, RoutedEventArgs e)
        {
            OnValueInputGotKeyboardFocusCore();
        }

        private void OnValueInputLostFocus(object sender, RoutedEventArgs e)
        {
            OnValueInputLostFocusCore();
        }

        private void OnValueInputMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            OnValueInputMouseDoubleClickCore();
        }

        private static string GetValueInputText(TextBox valueInput)
        {
            // Yields null when no box is attached; with a null snapshot this keeps CommitRequired
            // false.
            return valueInput?.Text;
        }

        private static void SetText(TextBox valueInput, string value)
        {
            if (valueInput != null)
            {
                valueInput.Text = value;
            }
        }

        #endregion

        private void OnValueInputKeyDown(object sender, KeyEventArgs e)
        {
            bool isTextDirty = false;

            _isTextDirty |= isTextDirty;
        }

        internal void SetIsTextDirtyForTesting()
        {
            _isTextDirty = true;
        }

        internal void OnValueInputGotFocusCore()
        {
            if (!_target.SelectOnFocus)
                return;

            TextBox valueInput = ValueInput;
            if (valueInput == null)
                return;

            // Selection is queued on the box's dispatcher at Normal priority instead of running
            // inline. The dirty flag is read when the action runs, so text flagged dirty by then
            // keeps its current selection.
            Dispatchable.CreateAction(
                    Dispatchable.ToDispatchTarget((FrameworkElement)valueInput),
                    () =>
                    {
                        if (!_isTextDirty)
                        {
                            ValueInput.SelectAll();
                        }
                    },
                    DispatcherPriority.Normal
                    ).Dispatch();
        }

        internal void OnValueInputMouseDoubleClickCore()
        {
            if (DoubleClickSelectAll)
                ValueInput.SelectAll();
        }
    }
}

using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// A standard text box optimized for date and time editing and browsing.
    /// </summary>
    [TemplatePart(Name = "PART_CalendarButton", Type = typeof(ToggleButton))]
    [TemplatePart(Name = "PART_DateTimePickerContainer", Type = typeof(ContentPresenter))]
    public abstract class TimeStampTextBox<TValue, TOffset> : NumericTextBase<TValue, TOffset>,
        ITimeStampTextBox<TValue>,
        IValueControl<TValue>,
        ITimeStampTextBoxInteractorTarget<TValue>
    {
        /// <summary>
        /// Cache filled lazily by the Args property and refreshed against the current culture on
        /// each read.
        /// </summary>
        private ValuePresenterArgs _args;
        /// <summary>
        /// Records whether the last increment came from a selected text field;
        /// OnCoercedValueChanged reselects that field only when this is true.
        /// </summary>
        private bool _valueChangedFromSelected = true;
        /// <summary>
        /// Mirrors the CalendarButton flag of InteractionMode so the open-popup command can answer
        /// CanExecute without reading the dependency property.
        /// </summary>
        private bool _isCalendarEnabled = true;

        /// <summary>
        /// Identifies the <see cref="DisplayKind"/> dependency property.
        /// </summary>
        [SuppressMessage(
            "Microsoft.Design",
            "CA1000:DoNotDeclareStaticMembersOnGenericTypes",
            Justification = "Part of standard property implementation.")]
        public static readonly DependencyProperty DisplayKindProperty = DependencyProperty.Register(
            "DisplayKind",
            typeof(DateTimeKind),
            typeof(TimeStampTextBox<TValue, TOffset>),
            new PropertyMetadata(DateTimeKind.Unspecified, DisplayKindChangedShim),
            DependencyPropertyCallbacks.IsValidEnum<DateTimeKind>);

        /// <summary>
        /// Identifies the ValueFormatter dependency property.
        /// </summary>
        [SuppressMessage(
            "Microsoft.Design",
            "CA1000:DoNotDeclareStaticMembersOnGenericTypes",
            Justification = "Part of standard property implementation.")]
        public static readonly DependencyProperty ValueFormatterProperty =
            DependencyProperty.Register(
                "ValueFormatter",
                typeof(TimeValueFormatter),
                typeof(TimeStampTextBox<TValue, TOffset>),
                new PropertyMetadata(new TimeValueFormatter(), ValueFormatterChangedShim),
                DependencyPropertyCallbacks.IsNotNull<TimeValueFormatter>);

        /// <summary>
        /// Identifies the <see cref="InteractionMode"/> dependency property.
        /// </summary>
        [SuppressMessage(
            "Microsoft.Design",
            "CA1000:DoNotDeclareStaticMembersOnGenericTypes",
            Justification = "Part of standard property implementation.")]
        public static readonly DependencyProperty InteractionModeProperty =
            DependencyProperty.Register(
                "InteractionMode",
                typeof(TimeStampTextBoxInteractionModes),
                typeof(TimeStampTextBox<TValue, TOffset>),
                new PropertyMetadata(
                    TimeStampTextBoxInteractionModes.ArrowKeys
                    | TimeStampTextBoxInteractionModes.ScrollWheel
                    | TimeStampTextBoxInteractionModes.ButtonClicks
                    | TimeStampTextBoxInteractionModes.TextInput
                    | TimeStampTextBoxInteractionModes.CalendarButton,
                    InteractionModeChangedShim),
                DependencyPropertyCallbacks.IsValidEnum<TimeStampTextBoxInteractionModes>);

        /// <summary>
        /// Identifies the <see cref="IsPopupOpen"/> dependency property.
        /// </summary>
        [SuppressMessage(
            "Microsoft.Design",
            "CA1000:DoNotDeclareStaticMembersOnGenericTypes",
            Justification = "Part of standard property implementation.")]
        public static readonly DependencyProperty IsPopupOpenProperty =
            DependencyProperty.Register(
                "IsPopupOpen",
                typeof(bool),
                typeof(TimeStampTextBox<TValue, TOffset>),
                new PropertyMetadata(false, IsPopupOpenChangedShim));

        static TimeStampTextBox()
        {
            InitializeType();
        }

        /// <inheritdoc/>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // The previous button is captured before the field is overwritten so that
            // InitializeCalendarButton can clear the cursor it set on the old part when the
            // template is replaced.
            var privateCalendarButton = CalendarButton;
            // The cast with as leaves the field null when the template has no toggle button of
            // this name; every user of CalendarButton must allow for null.
            _privateBackingFieldForProperty_CalendarButton = GetTemplateChild("PART_CalendarButton") as ToggleButton;
            InitializeCalendarButton(privateCalendarButton, CalendarButton);

            _privateBackingFieldForProperty_DateTimePickerContainer = GetTemplateChild("PART_DateTimePickerContainer") as
                ContentPresenter;
        }

        private static void InitializeType()
        {
            // Spinner buttons default to the left side for this control instead of the base
            // default.
            ButtonsLocationProperty.OverrideMetadata(
                typeof(TimeStampTextBox<TValue, TOffset>),
                new PropertyMetadata(HorizontalLocation.Left));

            // The class-level binding routes OpenPopupCommand to every instance, gated by
            // CanOpenPopup, so the command is disabled when the calendar flag is not in
            // InteractionMode.
            typeof(TimeStampTextBox<TValue, TOffset>).RegisterClassCommandBindings(
                new CommandBinding(
                    ControlCommands.OpenPopupCommand,
                    (s, e) => s.AssertType<TimeStampTextBox<TValue, TOffset>>().OpenPopup(),
                    (s, e) => e.CanExecute = s.AssertType<TimeStampTextBox<TValue, TOffset>>().CanOpenPopup()));
        }

        /// <summary>
        /// Gets or sets the kind of time this control is presenting,
        /// corresponding to local time or UTC time.
        /// </summary>
        /// <remarks>
        /// This value does not change the kind value of the underlying value of this control.
        /// </remarks>
        /// <exception cref="ArgumentException">The value was not one of the <see cref="DateTimeKind"/> enumeration values.</exception>
        public DateTimeKind DisplayKind
        {
            get { return (DateTimeKind)GetValue(DisplayKindProperty); }
            set { SetValue(DisplayKindProperty, value); }
        }

        private static void DisplayKindChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((TimeStampTextBox<TValue, TOffset>)d).OnDisplayKindChanged();
        }

        /// <summary>
        /// Gets or sets the <see cref="ValueFormatter"/> used to format the value and
        /// interact with the ValueInput.
        /// </summary>
        /// <exception cref="ArgumentNullException">The value was null.</exception>
        public TimeValueFormatter ValueFormatter
        {
            get { return (TimeValueFormatter)GetValue(ValueFormatterProperty); }
            set { SetValue(ValueFormatterProperty, value); }
        }

        private static void ValueFormatterChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((TimeStampTextBox<TValue, TOffset>)d).OnValueFormatterChanged(
                (TimeValueFormatter)e.OldValue,
                (TimeValueFormatter)e.NewValue);
        }

        /// <summary>
        /// Gets or sets a value indicating the ways that the user is allowed to interact
        /// with the control to edit the value.
        /// This is a dependency property.
        /// </summary>
        /// <exception cref="ArgumentException">The value was not one of the <see cref="TimeStampTextBoxInteractionModes"/> enumeration values.</exception>
        public TimeStampTextBoxInteractionModes InteractionMode
        {
            get { return (TimeStampTextBoxInteractionModes)GetValue(InteractionModeProperty); }
            set { SetValue(InteractionModeProperty, value); }
        }

        private static void InteractionModeChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((TimeStampTextBox<TValue, TOffset>)d).OnInteractionModeChanged();
        }

        /// <summary>
        /// Gets or sets a value indicating whether the calendar dropdown is open.
        /// This is a dependency property.
        /// </summary>
        public bool IsPopupOpen
        {
            get { return (bool)GetValue(IsPopupOpenProperty); }
            set { SetValue(IsPopupOpenProperty, value); }
        }

        private static void IsPopupOpenChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((TimeStampTextBox<TValue, TOffset>)d).OnIsPopupOpenChanged((bool)e.OldValue, (bool)e.NewValue);
        }

        /// <summary>
        /// Called when <see cref="IsPopupOpenProperty"/> changes.
        /// </summary>
        /// <param name="oldValue">IsPopupOpen's old value.</param>
        /// <param name="newValue">IsPopupOpen's new value.</param>
        protected virtual void OnIsPopupOpenChanged(bool oldValue, bool newValue)
        {
            // Incrementing by arrow keys and by scroll wheel is turned off while the popup is
            // open, so the enabled flags are recomputed on every open or close.
            OnInteractionModeChanged();

            // Restore focus when the calendar page gets focus, which could happen if the calendar button is clicked.
            var focusedElement = Keyboard.FocusedElement as DependencyObject;
            // The topmost FrameworkElement above the focused element has a Parent only when it is
            // hosted, as with popup content; if focus landed inside this control's own popup,
            // focus is moved back to the text box. With no focused element the chain yields null
            // and nothing happens.
            var rootVisual = focusedElement.GetAncestorsInclusive<FrameworkElement>().LastOrDefault()?.Parent;
            if (rootVisual != null && IsAncestorOf(rootVisual))
            {
                Focus();
            }
        }

        /// <summary>
        /// Called when the <see cref="ValueFormatter"/> property changes.
        /// </summary>
        /// <param name="oldFormatter">Old formatter.</param>
        /// <param name="newFormatter">New formatter.</param>
        protected virtual void OnValueFormatterChanged(TimeValueFormatter oldFormatter, TimeValueFormatter newFormatter)
        {
            InvalidateFormattedValue();
            OnDisplayedValueChanged();
        }

        /// <summary>
        /// Called when <see cref="FrameworkElement.DataContext"/> is used as <see cref="NumericTextBase{TValue,TOffset}.Value"/>
        /// and that value changes.
        /// </summary>
        /// <param name="oldValue">Old value.</param>
        /// <param name="newValue">New value.</param>
        protected override void OnValueChanged(TValue oldValue, TValue newValue)
        {
            base.OnValueChanged(oldValue, newValue);
            OnDisplayedValueChanged();
        }

        /// <inheritdoc/>
        protected override void OnValueInputChanged(TextBox oldValueInput, TextBox newValueInput)
        {
            // Handlers are removed from the old input before being added to the new one so a
            // replaced text box stops driving this control and none is subscribed twice.
            if (oldValueInput != null)
            {
                oldValueInput.PreviewKeyDown -= OnValueInputPreviewKeyDown;
                oldValueInput.KeyDown -= OnValueInputKeyDown;
                oldValueInput.SelectionChanged -= OnValueInputSelectionChanged;
                oldValueInput.PreviewMouseDown -= OnValueInputPreviewMouseDown;
                oldValueInput.PreviewLostKeyboardFocus -= OnValueInputPreviewLostKeyboardFocus;
                oldValueInput.TextChanged -= OnValueInputTextChanged;
            }

            if (newValueInput != null)
            {
                newValueInput.PreviewKeyDown += OnValueInputPreviewKeyDown;
                newValueInput.KeyDown += OnValueInputKeyDown;
                newValueInput.SelectionChanged += OnValueInputSelectionChanged;
                newValueInput.PreviewMouseDown += OnValueInputPreviewMouseDown;
                newValueInput.PreviewLostKeyboardFocus += OnValueInputPreviewLostKeyboardFocus;
                newValueInput.TextChanged += OnValueInputTextChanged;
            }
        }

        /// <inheritdoc/>
        protected override void OnPreviewMouseWheel(MouseWheelEventArgs e)
        {
            base.OnPreviewMouseWheel(e);
            if (IsPopupOpen)
            {
                // Marking the wheel event handled keeps it from bubbling to ancestors while the
                // calendar is open.
                e.Handled = true; // Prevent the time slider complex from eating the wheel when the calendar's open.
            }
        }

        /// <summary>
        /// Called when value input's text changes.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Args.</param>
        protected virtual void OnValueInputTextChanged(object sender, TextChangedEventArgs e)
        {
        }

        /// <summary>
        /// Called when the displayed value changes, which can occur during value property changed,
        /// or display setting changes.
        /// </summary>
        protected virtual void OnDisplayedValueChanged()
        {
        }

        /// <summary>
        /// Converts the given value into a display-friendly value string,
        /// ready for rendering into the value input text box.
        /// </summary>
        /// <param name="value">The value to convert.</param>
        /// <returns>The <see cref="ValueFormatter"/>'s converted output for the given value.</returns>
        protected override string FormatValue(TValue value)
        {
            // The value is converted to DisplayKind only for formatting; the stored value keeps
            // its own kind.
            var displayTime = GetDisplayValue(value, DisplayKind);
            return ValueFormatter.Format(displayTime, Args);
        }

        /// <summary>
        /// Converts the given string to a value using the current value parser.
        /// </summary>
        /// <param name="input">The value string to convert.</param>
        /// <returns>The parsed converted value, ready to be put through
        /// the control's coercion filter.</returns>
        /// <exception cref="FormatException">A <see cref="FormatException"/> is thrown if
        /// the input is not a valid input value.</exception>
        protected override TValue ParseFormattedValue(string input)
        {
            // Parsing does not undo the display-kind conversion here; any mapping back is left to
            // ParseFormattedValue's callers and the derived class.
            return ValueFormatter.Parse<TValue>(input, Args);
        }

        /// <inheritdoc/>
        protected override TValue GetMultipleIncrementValue(TValue value, int multiple)
        {
            // A non-empty selection means the user picked a date or time field, so the step
            // applies to that field; otherwise the base numeric increment is used.
            _valueChangedFromSelected = !string.IsNullOrEmpty(ValueInput.SelectedText);

            return _valueChangedFromSelected
                ? GetFieldIncrementValue(value, multiple)
                : base.GetMultipleIncrementValue(value, multiple);
        }

        /// <inheritdoc/>
        protected override void OnCoercedValueChanged(TValue oldValue, TValue newValue)
        {
            // The selected field is read before the base call because the base updates the text,
            // which would lose the selection.
            OnDisplayedValueChanged();
            var selectedTimeTextField = GetSelectedTimeTextField();
            base.OnCoercedValueChanged(oldValue, newValue);

            // A negative position means no field was selected; reselection is also skipped when
            // the change did not come from a field increment.
            if (selectedTimeTextField < 0 || !_valueChangedFromSelected)
            {
                return;
            }

            SelectTimeTextField(selectedTimeTextField);
        }

        /// <inheritdoc/>
        protected override TValue OnCommitValue(TValue newValue)
        {
            return HandleValueInputCommitting(newValue);
        }

        private ValuePresenterArgs Args
        {
            // UpdateCache may replace _args, so it is passed by reference and the current culture
            // is checked on every read.
            get { return ValuePresenterArgs.UpdateCache(ref _args, this, CultureInfo.CurrentCulture); }
        }

        private bool CanOpenPopup()
        {
            return _isCalendarEnabled;
        }

        private void OpenPopup()
        {
            IsPopupOpen = true;
        }

        /// <summary>
        /// Called when the value input's preview lost keyboard focus occurs.
        /// </summary>
        protected abstract void HandleValueInputPreviewLostKeyboardFocus();

        /// <summary>
        /// Handles the number key press on the value input.
        /// </summary>
        /// <param name="key">The key being pressed.</param>
        /// <returns>True, if the number was handled, false otherwise.</returns>
        protected abstract bool HandleValueInputPreviewKeyDown(Key key);

        /// <summary>
        /// Handles the value input's selection change.
        /// </summary>
        protected abstract void HandleValueInputSelectionChanged();

        /// <summary>
        /// Handles the up down selected time changing when the user enters
        /// numbers using the number pad.
        /// </summary>
        /// <param name="key">The key pressed.</param>
        protected abstract void HandleValueInputKeyDown(Key key);

        /// <summary>
        /// Handles the mouse moving during preview on value input text box.
        /// Need to snap it to a time field.
        /// </summary>
        protected abstract void HandleValueInputPreviewMouseDown();

        /// <summary>
        /// Called when value input has lost focus.
        /// </summary>
        protected abstract void HandleValueInputKeyboardLostFocus();

        /// <summary>
        /// Called when a new value from the value input is being committed.
        /// </summary>
        /// <param name="newValue">The value being committed.</param>
        /// <returns>The value to commit.</returns>
        protected abstract TValue HandleValueInputCommitting(TValue newValue);

        internal override void InitializeInputBindings()
        {
            base.InitializeInputBindings();
            BindCommand(this, ControlCommands.OpenPopupCommand, new[] { ControlCommands.DefaultOpenPopupGesture });
        }

        private void OnInteractionModeChanged()
        {
            var interactionMode = InteractionMode;
            // _isCalendarEnabled and the increment flags must be updated together here, since both
            // the popup state and InteractionMode feed into them.
            _isCalendarEnabled = InteractionMode.HasFlag(TimeStampTextBoxInteractionModes.CalendarButton);
            IsKeyboardIncrementDecrementEnabled = !IsPopupOpen && interactionMode.HasFlag(TimeStampTextBoxInteractionModes.ArrowKeys);
            IsScrollWheelIncrementDecrementEnabled = !IsPopupOpen && interactionMode.HasFlag(TimeStampTextBoxInteractionModes.ScrollWheel);
            // Only the exact ReadOnly value makes the box read-only; any combination with other
            // flags keeps it editable.
            IsReadOnly = interactionMode == TimeStampTextBoxInteractionModes.ReadOnly;
        }

        private void OnDisplayKindChanged()
        {
            // Changing DisplayKind only alters formatting, so the cached text is rebuilt while the
            // value stays the same.
            InvalidateFormattedValue();
            OnDisplayedValueChanged();
        }

        private void OnValueInputPreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            HandleValueInputPreviewMouseDown();
        }

        private void OnValueInputKeyDown(object sender, KeyEventArgs e)
        {
            HandleValueInputKeyDown(e.Key);
        }

        private void OnValueInputSelectionChanged(object sender, RoutedEventArgs e)
        {
            HandleValueInputSelectionChanged();
        }

        private void OnValueInputPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // The event is handled only when the derived class consumed the key, so other keys
            // still reach the base text box.
            if (HandleValueInputPreviewKeyDown(e.Key))
            {
                e.Handled = true;
            }
        }

        private void OnValueInputPreviewLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            HandleValueInputPreviewLostKeyboardFocus();
        }

        /// <summary>
        /// Gets how the given value needs to be converted according to the specified display kind.
        /// </summary>
        /// <param name="value">Value to be converted.</param>
        /// <param name="displayKind">Kind to convert the given value to.</param>
        /// <returns>Returns the given value as the converted value without changing its original kind.</returns>
        public abstract TValue GetDisplayValue(TValue value, DateTimeKind displayKind);

        /// <summary>
        /// Gets the Increment in year value.
        /// </summary>
        /// <param name="value">Value to be incremented.</param>
        /// <param name="multiple">Multiple of time field value.</param>
        /// <returns>Updated value.</returns>
        protected abstract TValue GetFieldIncrementValue(TValue value, int multiple);

        /// <summary>
        /// Returns the position of the selected time text field.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "Requires calculation.")]
        protected abstract int GetSelectedTimeTextField();

        /// <summary>
        /// Used to select a time text field based on the given position parameter.
        /// </summary>
        /// <param name="timeFieldPosition">The zero-based position of the character where the selection should start.</param>
        protected abstract void SelectTimeTextField(int timeFieldPosition);

        TextBox ITimeStampTextBoxInteractorTarget<TValue>.InputTextBox
        {
            get { return ValueInput; }
        }

        ValuePresenterArgs ITimeStampTextBoxInteractorTarget<TValue>.Args
        {
            get { return Args; }
        }

        internal override IProxyLicenser LicenseCheck()
        {
            return new WpfStandardLicenser(typeof(TimeStampTextBox<TValue, TOffset>));
        }

        void ITimeStampTextBox<TValue>.ChangeValue(TValue value)
        {
            ChangeValue(value, PropertyChangeSource.Programmatic);
        }

        void ITimeStampTextBoxInteractorTarget<TValue>.HandleInteractiveValueCommit(TValue newValue)
        {
            ChangeValue(newValue, PropertyChangeSource.Programmatic);
        }

        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", Justification = "Partial method definitions are not required to use method parameters.")]
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM009:ConsiderUsingWeakEventRegistration", Justification = "Template parts are guaranteed to be local to the control.")]
        private void InitializeCalendarButton(ToggleButton oldCalendarButton, ToggleButton newCalendarButton)
        {
            if (oldCalendarButton != null)
            {
                // ClearValue is used instead of setting a cursor so the old button falls back to
                // its styled or inherited cursor.
                oldCalendarButton.ClearValue(CursorProperty);
            }
            if (newCalendarButton != null)
            {
                newCalendarButton.Cursor = NICursors.Hand;
            }
        }

        private ToggleButton _privateBackingFieldForProperty_CalendarButton;
        /// <summary>
        /// Gets the template part identified with the name 'PART_CalendarButton'.
        /// If the template part hasn't been applied yet, this property may return null.
        /// </summary>
        protected ToggleButton CalendarButton
        {
            get { return _privateBackingFieldForProperty_CalendarButton; }
        }

        private ContentPresenter _privateBackingFieldForProperty_DateTimePickerContainer;
        /// <summary>
        /// Gets the template part identified with the name 'PART_DateTimePickerContainer'.
        /// If the template part hasn't been applied yet, this property may return null.
        /// </summary>
        protected ContentPresenter DateTimePickerContainer
        {
            get { return _privateBackingFieldForProperty_DateTimePickerContainer; }
        }
    }
}

using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;

namespace NationalInstruments.Controls
{
    public partial class NumericTouchPad<TData> : NumericTextBase<TData, TData>
    {
        /// <summary>
        /// One frozen formatter is shared by every instance of this generic type, so it must hold
        /// no per-control state.
        /// </summary>
        private static readonly ValueFormatter _valueFormatter = new SystemInternationalFormatter().SafeFreeze<SystemInternationalFormatter>();

        /// <summary>
        /// While true, the next digit or decimal replaces the shown text rather than extending it;
        /// the first edit through UpdateText sets it to false and nothing shown sets it back.
        /// </summary>
        private bool _replaceOriginalText;

        /// <summary>
        /// Initializes a new instance of the <see cref="NumericTouchPad{TData}"/> class.
        /// </summary>
        public NumericTouchPad()
        {
            _replaceOriginalText = true;

            // A single handler on the routed Click event serves every key, including digit buttons
            // that have no named template part.
            AddHandler(ButtonBase.ClickEvent, new RoutedEventHandler(HandleClick));
        }

        #region Dependency Properties

        private static readonly DependencyPropertyKey SelectedUnitPropertyKey = DependencyProperty.RegisterReadOnly(nameof(SelectedUnit),
                typeof(string),
                typeof(NumericTouchPad<TData>),
                new PropertyMetadata(string.Empty));

        /// <summary>
        /// Identifies the <see cref="SelectedUnit"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty SelectedUnitProperty = SelectedUnitPropertyKey.DependencyProperty;

        /// <summary>
        /// Gets the selected unit.
        /// </summary>
        public string SelectedUnit
        {
            get => (string)GetValue(SelectedUnitProperty);
            private set => SetValue(SelectedUnitPropertyKey, value);
        }

        private static readonly DependencyPropertyKey StrippedValuePropertyKey = DependencyProperty.RegisterReadOnly(nameof(StrippedValue),
                typeof(string),
                typeof(NumericTouchPad<TData>),
                new PropertyMetadata(string.Empty));

        /// <summary>
        /// Identifies the <see cref="StrippedValue"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty StrippedValueProperty = StrippedValuePropertyKey.DependencyProperty;

        /// <summary>
        /// Gets the stripped value.
        /// </summary>
        public string StrippedValue
        {
            get => (string)GetValue(StrippedValueProperty);
            private set => SetValue(StrippedValuePropertyKey, value);
        }

        /// <summary>
        /// Identifies the <see cref="Title"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty TitleProperty = DependencyProperty.Register(
                nameof(Title),
                typeof(string),
                typeof(NumericTouchPad<TData>),
                new PropertyMetadata(null));

        /// <summary>
        /// Gets or sets the title of the touch pad.
        /// </summary>
        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        /// <summary>
        /// Identifies the <see cref="CoarseInterval"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty CoarseIntervalProperty = DependencyProperty.Register(
                nameof(CoarseInterval),
                typeof(TData),
                typeof(NumericTouchPad<TData>),
                new PropertyMetadata(default(TData)));

        /// <summary>
        /// Gets or sets the amount to increment or decrement the value when mouse wheeling coarsely.
        /// </summary>
        public TData CoarseInterval
        {
            get => (TData)GetValue(CoarseIntervalProperty);
            set => SetValue(CoarseIntervalProperty, value);
        }

        /// <summary>
        /// Identifies the <see cref="FineInterval"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty FineIntervalProperty = DependencyProperty.Register(
                nameof(FineInterval),
                typeof(TData),
                typeof(NumericTouchPad<TData>),
                new PropertyMetadata(default(TData)));

        /// <summary>
        /// Gets or sets the amount to increment or decrement the value when mouse wheeling finely.
        /// </summary>
        public TData FineInterval
        {
            get => (TData)GetValue(FineIntervalProperty);
            set => SetValue(FineIntervalProperty, value);
        }

        /// <summary>
        /// Identifies the <see cref="IntervalMode"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IntervalModeProperty =
                DependencyProperty.Register(
                        nameof(IntervalMode),
                        typeof(NumericTouchPadIntervalMode),
                        typeof(NumericTouchPad<TData>),
                        new PropertyMetadata(NumericTouchPadIntervalMode.Default, IntervalModeChangedShim),
                        DependencyPropertyCallbacks.IsValidEnum<NumericTouchPadIntervalMode>);

        /// <summary>
        /// Gets or sets the <see cref="NumericTouchPadIntervalMode"/> used when wheeling.
        /// </summary>
        public NumericTouchPadIntervalMode IntervalMode
        {
            get => (NumericTouchPadIntervalMode)GetValue(IntervalModeProperty);
            set => SetValue(IntervalModeProperty, value);
        }

        /// <summary>
        /// IntervalModeProperty callback handler.
        /// </summary>
        private static void IntervalModeChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((NumericTouchPad<TData>)d).OnIntervalModeChanged();
        }

        /// <summary>
        /// Identifies the <see cref="InputMode"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty InputModeProperty = DependencyProperty.Register(
                nameof(InputMode),
                typeof(NumericTouchPadMode),
                typeof(NumericTouchPad<TData>),
                new PropertyMetadata(NumericTouchPadMode.TouchPad),
                DependencyPropertyCallbacks.IsValidEnum<NumericTouchPadMode>);

        /// <summary>
        /// Gets or sets the <see cref="NumericTouchPadMode"/> determining whether the control acts as a touchpad or a touchwheel.
        /// </summary>
        public NumericTouchPadMode InputMode
        {
            get => (NumericTouchPadMode)GetValue(InputModeProperty);
            set => SetValue(InputModeProperty, value);
        }

        /// <summary>
        /// Identifies the <see cref="MenuItems"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty MenuItemsProperty = DependencyProperty.Register(
                nameof(MenuItems),
                typeof(System.Collections.IEnumerable),
                typeof(NumericTouchPad<TData>),
                new PropertyMetadata(null));

        /// <summary>
        /// Gets or sets an enumerable collection of items to be displayed on the MoreItems menu.
        /// </summary>
        public System.Collections.IEnumerable MenuItems
        {
            get => (System.Collections.IEnumerable)GetValue(MenuItemsProperty);
            set => SetValue(MenuItemsProperty, value);
        }
        #endregion
        #region TextBaseOperations
        private static string DecimalSeparator
        {
            get => CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
        }

        private static string NegativeSign
        {
            get => CultureInfo.CurrentCulture.NumberFormat.NegativeSign;
        }
        #endregion
        #region Button Handlers

        /// <summary>
        /// Attaching only on the new button and detaching from the old one keeps exactly one
        /// handler per button across template changes.
        /// </summary>
        private static void InitializeRadioButtons(BooleanButton oldButton, BooleanButton newButton)
        {
            if (oldButton != null)
            {
                oldButton.ValueChanging -= HandleRadioButtonBehavior;
            }

            if (newButton != null)
            {
                newButton.ValueChanging += HandleRadioButtonBehavior;
            }
        }

        private void HandleClick(object sender, RoutedEventArgs args)
        {
            var source = args.OriginalSource as ButtonBase;
            if (source == null)
            {
                return;
            }

            bool handled = true;
            var text = source.Content as string;

            // Named parts are checked before content, so a named key is never treated as a digit
            // even if its content is numeric.
            if (source == UnitDropDown)
            {
                ToggleUnitSelector();
            }
            else if (source == Back)
            {
                DeleteDigit();
            }
            else if (source == Clear)
            {
                ClearValue();
            }
            else if (source == Decimal)
            {
                EnterDecimal();
            }
            else if (source == Sign)
            {
                ChangeSign();
            }
            else if (source == InputStyleSwitch)
            {
                ToggleInputMode();
            }
            else if (!string.IsNullOrEmpty(text) && int.TryParse(text, out _))
            {
                EnterText(text);
            }
            else
            {
                handled = false;
            }

            args.Handled = handled;
        }

        private void HandleWheelChanged(object sender, WheelChangedEventArgs e)
        {
            IncrementByMultiple(e.Delta, PropertyChangeSource.MouseWheel);
        }

        private void HandleContextMenuOpened(object sender, RoutedEventArgs e)
        {
            // Pending text is committed when the menu opens, so menu commands work on the value
            // that was typed.
            CommitValueChange();
        }

        private static void HandleRadioButtonBehavior(object sender, RoutedPropertyChangedEventArgs<bool> e)
        {
            // Refusing a change to false means a checked coarse or fine button cannot uncheck
            // itself; it is cleared only when another state is set elsewhere.
            if (!e.NewValue)
            {
                e.Handled = true;
            }
        }

        #endregion
        #region Public Methods

        /// <summary>
        /// Toggles the current InputMode.
        /// </summary>
        public void ToggleInputMode()
        {
            var newInputMode = (InputMode == NumericTouchPadMode.TouchPad) ? NumericTouchPadMode.TouchWheel : NumericTouchPadMode.TouchPad;
            // SetCurrentValue changes the mode without replacing a binding or style value set on
            // InputMode.
            this.SetCurrentValue(InputModeProperty, newInputMode);
        }

        /// <summary>
        /// Toggles the unit selector popup. 
        /// </summary>
        public void ToggleUnitSelector()
        {
            // No unit popup is shown unless an SI prefix behavior is attached to this control.
            var unitPopup = NumericUnitDescription.GetNumericSIPrefixBehavior(this);
            if (unitPopup == null)
            {
                return;
            }

            if (!unitPopup.IsPopupOpen)
            {
                unitPopup.ShowPopup(ValueInput);

                unitPopup.Popup.PlacementTarget = UnitDropDown;
                // A one-way binding makes the drop-down's checked state follow the popup, so
                // closing it another way also unchecks the button.
                UnitDropDown.SetBinding(ToggleButton.IsCheckedProperty, Create.Binding(unitPopup.Popup, Popup.IsOpenProperty, null, null, BindingMode.OneWay));
                // The popup preselects the entry for the current text plus the unit, for example
                // "12" with unit "m" gives the current selection.
                var valueStr = NumericUnitDescription.AppendAnnotation(Interactor.Text, SelectedUnit);
                unitPopup.SelectItem(valueStr);
            }
            else
            {
                unitPopup.ClosePopup();
            }
        }

        /// <summary>
        /// Updates the input value by entering a new text value.
        /// </summary>
        /// <param name="text">The new text.</param>
        public void EnterText(string text)
        {
            var currentText = Interactor.Text;
            // A lone "0" is replaced rather than extended, so typing 5 after "0" gives "5" and not
            // "05".
            var newText = !_replaceOriginalText && currentText != "0" ? currentText + text : text;
            UpdateText(newText);
        }

        /// <summary>
        /// Toggles the sign of the numeric value.
        /// </summary>
        public void ChangeSign()
        {
            var currentText = Interactor.Text;
            // Zero has no sign, which avoids showing "-0".
            if (currentText == "0")
            {
                return;
            }

            var negativeSign = NegativeSign;
            // Toggling uses the culture's negative sign, so "12" becomes "-12" and back again.
            var newText = currentText.StartsWith(negativeSign) ? currentText.Remove(0, negativeSign.Length) : (negativeSign + currentText);
            UpdateText(newText);
        }

        /// <summary>
        /// Enters the decimal separator.
        /// </summary>
        public void EnterDecimal()
        {
            var currentText = Interactor.Text;
            // Only one separator is allowed, so a second press does nothing.
            if (!_replaceOriginalText && currentText.Contains(DecimalSeparator))
            {
                return;
            }

            // The currentText will be totally replaced the first time we hit the decimal button.
            var zero = _replaceOriginalText ? "0" : currentText;
            var newText = zero + DecimalSeparator;
            UpdateText(newText);
        }

        /// <summary>
        /// Clears the current value.
        /// </summary>
        public void ClearValue()
        {
            UpdateText(string.Empty);
        }

        /// <summary>
        /// Deletes the last digit from the current value. Maps to the backspace function.
        /// </summary>
        public void DeleteDigit()
        {
            var text = Interactor.Text;
            var currentLength = text.Length;
            if (currentLength > 0)
            {
                var newText = text.Substring(0, currentLength - 1);
                UpdateText(newText);
            }
        }

        #endregion
        #region Methods

        /// <summary>
        /// Called when the IntervalMode property changes.
        /// </summary>
        protected virtual void OnIntervalModeChanged()
        {
            switch (IntervalMode)
            {
                case NumericTouchPadIntervalMode.Fine:
                    // FineInterval is of the same type as TData which means we don't need to convert the value.
                    this.SetBinding(IntervalProperty, Create.Binding(this, FineIntervalProperty, null, null, BindingMode.OneWay));
                    break;
                case NumericTouchPadIntervalMode.Coarse:
                    // CoarseInterval is of the same type as TData which means we don't need to convert the value.
                    this.SetBinding(IntervalProperty, Create.Binding(this, CoarseIntervalProperty, null, null, BindingMode.OneWay));
                    break;
                default:
                    // Default mode removes the binding so Interval falls back to its own value.
                    this.ClearBinding(IntervalProperty);
                    break;
            }
        }

        #endregion
        #region Methods Overrides
        /// <summary>
        /// Converts the data value into string based on the formatting settings of the control.
        /// </summary>
        /// <param name="value">The value to format.</param>
        protected override string FormatValue(TData value)
        {     
            // The full formatted text keeps its SI suffix, while the suffix and annotation are
            // split off for display.
            var valueString = _valueFormatter.Format(value, new ValuePresenterArgs(this, CultureInfo.CurrentCulture));
            var strippedValue = valueString;
            // The suffix plus annotation becomes SelectedUnit, so the editable text holds only the
            // number.
            SelectedUnit = NumericUnitDescription.StripSISuffix(ref strippedValue) + NumericUnitDescription.GetAnnotation(this);
            StrippedValue = strippedValue;

            return valueString;
        }

        /// <summary>
        /// Returns a data value that corresponds to the formatted text value.
        /// </summary>
        /// <param name="input">The formatted text that represents the data.</param>
        protected override TData ParseFormattedValue(string input)
        {
            // The annotation is trimmed before parsing because the formatter does not know it.
            input = NumericUnitDescription.TrimAnnotation(this, input);
            return _valueFormatter.Parse<TData>(input, new ValuePresenterArgs(this, CultureInfo.CurrentCulture));
        }

        protected override void InvalidateFormattedValue()
        {
            base.InvalidateFormattedValue();

            // The editor shows the value without its unit, matching what the keys edit.
            Interactor.Text = StrippedValue;
        }

        /// <summary>
        /// Commits value change to underlying data source.
        /// </summary>
        protected override void CommitValueChange()
        {
            // The unit is put back onto the typed number before committing, so "12" with unit "k"
            // is parsed as twelve thousand.
            CommitTextChange(NumericUnitDescription.AppendAnnotation(Interactor.Text, SelectedUnit));
        }

        #endregion
        #region Template Part Helpers

        /// <summary>
        /// Gets the PART_Clear part of the control
        /// </summary>
        protected ButtonBase Clear
        {
            get => _privateBackingFieldForProperty_Clear;
        }

        /// <summary>
        /// Gets the PART_Back part of the control
        /// </summary>
        protected ButtonBase Back
        {
            get => _privateBackingFieldForProperty_Back;
        }

        /// <summary>
        /// Gets the PART_Sign part of the control
        /// </summary>
        protected ButtonBase Sign
        {
            get => _privateBackingFieldForProperty_Sign;
        }

        /// <summary>
        /// Gets the PART_Decimal part of the control
        /// </summary>
        protected ButtonBase Decimal
        {
            get => _privateBackingFieldForProperty_Decimal;
        }

        /// <summary>
        /// Gets the PART_InputStyleSwitch part of the control
        /// </summary>
        protected ButtonBase InputStyleSwitch
        {
            get => _privateBackingFieldForProperty_InputStyleSwitch;
        }

        /// <summary>
        /// Gets the PART_UnitDropDown part of the control
        /// </summary>
        protected ToggleButton UnitDropDown
        {
            get => _privateBackingFieldForProperty_UnitDropDown;
        }

        /// <summary>
        /// Gets the PART_Wheel part of the control
        /// </summary>
        protected TouchWheel Wheel
        {
            get => _privateBackingFieldForProperty_Wheel;
        }

        /// <summary>
        /// Performs additional actions when the control template value of Wheel changes.
        /// </summary>
        /// <param name="oldWheel">The old value of the PART_Wheel component.</param>
        /// <param name="newWheel">The new value of the PART_Wheel component.</param>
        private void InitializeWheel(TouchWheel oldWheel, TouchWheel newWheel)
        {
            if (oldWheel != null)
            {
                // Detach from the old value.
                oldWheel.WheelChanged -= HandleWheelChanged;
            }

            if (newWheel != null)
            {
                // Attach to the new value.
                newWheel.WheelChanged += HandleWheelChanged;
            }
        }

        /// <summary>
        /// Gets the PART_MoreItems part of the control
        /// </summary>
        protected BooleanButton MoreItems
        {
            get => _privateBackingFieldForProperty_MoreItems;
        }

        /// <summary>
        /// Gets the PART_CoarseButton part of the control
        /// </summary>
        protected BooleanButton CoarseButton
        {
            get => _privateBackingFieldForProperty_CoarseButton;
        }

        /// <summary>
        /// Performs additional actions when the control template value of CoarseButton changes.
        /// </summary>
        /// <param name="oldCoarseButton">The old value of the PART_CoarseButton component.</param>
        /// <param name="newCoarseButton">The new value of the PART_CoarseButton component.</param>
        private void InitializeCoarseButton(BooleanButton oldCoarseButton, BooleanButton newCoarseButton)
        {
            InitializeRadioButtons(oldCoarseButton, newCoarseButton);
        }

        /// <summary>
        /// Gets the PART_FineButton part of the control
        /// </summary>
        protected BooleanButton FineButton
        {
            get => _privateBackingFieldForProperty_FineButton;
        }

        /// <summary>
        /// Performs additional actions when the control template value of FineButton changes.
        /// </summary>
        /// <param name="oldFineButton">The old value of the PART_FineButton component.</param>
        /// <param name="newFineButton">The new value of the PART_FineButton component.</param>
        private void InitializeFineButton(BooleanButton oldFineButton, BooleanButton newFineButton)
        {
            InitializeRadioButtons(oldFineButton, newFineButton);
        }

        /// <summary>
        /// Gets the PART_MoreItemsMenu part of the control
        /// </summary>
        protected ContextMenu MoreItemsMenu
        {
            get => _privateBackingFieldForProperty_MoreItemsMenu;
        }

        /// <summary>
        /// Performs additional actions when the control template value of MoreItemsMenu changes.
        /// </summary>
        /// <param name="oldMoreItemsMenu">The old value of the PART_MoreItemsMenu component.</param>
        /// <param name="newMoreItemsMenu">The new value of the PART_MoreItemsMenu component.</param>
        private void InitializeMoreItemsMenu(ContextMenu oldMoreItemsMenu, ContextMenu newMoreItemsMenu)
        {
            if (oldMoreItemsMenu != null)
            {
                // Detach from the old value.
                oldMoreItemsMenu.Opened -= HandleContextMenuOpened;
            }

            if (newMoreItemsMenu != null)
            {
                // Attach to the new value.
                newMoreItemsMenu.Opened += HandleContextMenuOpened;
            }
        }

        #endregion
    }
}

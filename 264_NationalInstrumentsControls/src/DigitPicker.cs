/*
 * Implements a WPF numeric control that shows a fixed-point value as zero-padded digit groups in a
 * text box. The user can change one digit at a time with hover arrows, arrow keys or the mouse
 * wheel, or type a new value. The template parts found in OnApplyTemplate are wired to preview
 * handlers, which mark most input handled and pass it to the current interaction state: a hover
 * state, an immediate state that steps digits and moves the caret, or a deferred state that edits
 * the text without committing it. Edits land in _targetValue and are committed through
 * TryReplaceValue or ChangeValueToCoercedVisibleValue, while _previousValue holds the value that
 * Escape restores. The digit counts build the format string, which in turn limits the displayed
 * range and sets the text box minimum width, so a digit-count change must rebuild the format
 * before the range.
 */
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Core;
using NationalInstruments.DataInfrastructure.Descriptors;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;

#pragma warning disable 1591 // Disable "Missing XML Comment" warning

#pragma warning disable SA0084 // Disable "Code block does not have any meaningful content" warning

#pragma warning disable IDE0090 // Disable "Use 'new(...)'" warning

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Control that displays a fixed-point number. The control displays numeric values using a customizable number of digits for
    /// the integer and fractional parts.
    /// </summary>
    [TemplatePart(Name = "PART_ValueInput", Type = typeof(TextBox))]
    [TemplatePart(Name = "PART_ArrowContainer", Type = typeof(FrameworkElement))]
    [TemplatePart(Name = "PART_UpArrow", Type = typeof(RepeatButton))]
    [TemplatePart(Name = "PART_DownArrow", Type = typeof(RepeatButton))]
    [TemplatePart(Name = "PART_DigitOverlay", Type = typeof(Rectangle))]
    [TemplatePart(Name = "PART_OverlayText", Type = typeof(TextBlock))]
    [TemplatePart(Name = "PART_ArrowAligner", Type = typeof(FrameworkElement))]
    [TemplatePart(Name = "PART_UnitAnnotations", Type = typeof(TextBlock))]
    public class DigitPicker<TData> : NumericControl<TData, TData>
    {
        /// <summary>
        /// Formatter key handed to every FormatterUtility format and parse call, so display and
        /// parsing go through the same registration.
        /// </summary>
        private static readonly string _digitPicker = NationalInstruments.Core.LocalizationHelpers.NotLocalized("DigitPicker");
        /// <summary>
        /// Characters counted as digit positions by DigitsInDisplay and by the digit-count check in
        /// DeferredUpdateState.NumericKey; only ASCII digits are listed.
        /// </summary>
        private const string NumericCharacters = "0123456789";
        /// <summary>
        /// Pixels added to the padding and border widths when UpdateInputFieldWidth computes the
        /// text box minimum width.
        /// </summary>
        private const int ExtraOffset = 4;

        /// <summary>
        /// Maps each key that types a character to the text it inserts. Both the top-row and the
        /// number-pad digits are listed, and both minus keys map to "-", so ValueInputKeyDown sends
        /// a minus through NumericKey like any digit.
        /// </summary>
        private static readonly Dictionary<Key, string> _digitForKeyboardKey =
            new()
            {
                {Key.D0, "0"}, {Key.NumPad0, "0"},
                {Key.D1, "1"}, {Key.NumPad1, "1"},
                {Key.D2, "2"}, {Key.NumPad2, "2"},
                {Key.D3, "3"}, {Key.NumPad3, "3"},
                {Key.D4, "4"}, {Key.NumPad4, "4"},
                {Key.D5, "5"}, {Key.NumPad5, "5"},
                {Key.D6, "6"}, {Key.NumPad6, "6"},
                {Key.D7, "7"}, {Key.NumPad7, "7"},
                {Key.D8, "8"}, {Key.NumPad8, "8"},
                {Key.D9, "9"}, {Key.NumPad9, "9"},
                {Key.Subtract, "-" },
                {Key.OemMinus, "-" }
            };

        /// <summary>
        /// Keys that ValueInputKeyDown sends to the current state's NavigationKey; Up and Down step
        /// the digit at the caret, the others move the caret or selection.
        /// </summary>
        private static readonly Key[] _navigationKeys =
        {
            Key.Up, Key.Down, Key.Left, Key.Right, Key.Home, Key.End
        };

        /// <summary>
        /// Keys that ValueInputKeyDown leaves unhandled, so the text box and focus navigation still
        /// process them (Shift, Tab, lock keys, Alt and menu keys).
        /// </summary>
        private static readonly Key[] _interactionWhitelist =
        {
            Key.Capital, Key.Capital, Key.LeftShift, Key.RightShift, Key.Tab, Key.Insert, Key.NumLock,
            Key.LeftAlt, Key.RightAlt, Key.Apps, Key.System
        };

        /// <summary>
        /// Range actually enforced: Range narrowed to what the current digit format can show.
        /// CalculateCoercedRangeToDisplayDigits recomputes it whenever Range or a digit count
        /// changes.
        /// </summary>
        private Range<TData> _actualRange = Default<TData>.MaximumRange;
        /// <summary>
        /// Cached by Ops. A static field in a generic class exists once per closed TData type, so
        /// each TData builds its operations object only once.
        /// </summary>
        private static IDigitPickerOperations<TData>? _opsDigitPickeBase;

        // _magnitudeFormat is the numeric format that will be used in the picker,
        // using the number system for the active culture.
        private string _magnitudeFormat = "#00000,0";
        private bool _buttonClicksEnabled = true;
        private bool _textInputEnabled = true;

        /// <summary>
        /// Current interaction state. Every state method returns the state to use next, and the
        /// input handlers store that result here. It stays unset until InitializeTemplateParts runs
        /// outside design mode.
        /// </summary>
        private DigitPicker<TData>.IInteractionState _interactionState = null!;
        private DigitPicker<TData>.IInteractionState? _hover;
        private DigitPicker<TData>.IInteractionState? _immediate;
        private DigitPicker<TData>.IInteractionState? _deferred;
        /// <summary>
        /// Power-of-ten position the hover arrows change. By MagnitudeIndexForDigit, 0 is the units
        /// digit, positive values are higher integer digits and negative values are fraction
        /// digits.
        /// </summary>
        private int _selectedMagnitude;
        /// <summary>
        /// Value that Escape restores. OnValueChangedCore copies CoercedValue here after every
        /// value change.
        /// </summary>
        private TData _previousValue;
        /// <summary>
        /// Pending value built while typing or stepping. Digit arithmetic starts from it rather
        /// than from Value. OnValueChangedCore resets it to CoercedValue.
        /// </summary>
        private TData _targetValue;

        private TextBox? _valueInput;
        private FrameworkElement? _arrowContainer;
        private RepeatButton? _upArrow;
        private RepeatButton? _downArrow;
        private Rectangle? _digitOverlay;
        private TextBlock? _overlayText;
        private FrameworkElement? _arrowAligner;
        private TextBlock? _unitAnnotations;

        /// <summary>
        /// Identifies the Range DependencyProperty
        /// </summary>
        public static readonly DependencyProperty RangeProperty =
            DependencyProperty.Register(
                nameof(Range),
                typeof(Range<TData>),
                typeof(DigitPicker<TData>),
                new PropertyMetadata(Default<TData>.MaximumRange, RangeChangedShim));

        /// <summary>
        /// Read-only key; only the private FormattedValue setter writes it, through
        /// UpdateFormattedValue.
        /// </summary>
        private static readonly DependencyPropertyKey FormattedValuePropertyKey =
            DependencyProperty.RegisterReadOnly(
                nameof(FormattedValue),
                typeof(string),
                typeof(DigitPicker<TData>),
                new PropertyMetadata(null));

        /// <summary>
        /// Identifies the FormattedValue DependencyProperty
        /// </summary>
        public static readonly DependencyProperty FormattedValueProperty =
            FormattedValuePropertyKey.DependencyProperty;

        /// <summary>
        /// Identifies the InteractionMode property
        /// </summary>
        public static readonly DependencyProperty InteractionModeProperty =
            DependencyProperty.Register(
                nameof(InteractionMode),
                typeof(NumericTextBoxInteractionModes),
                typeof(DigitPicker<TData>),
                new PropertyMetadata(NumericTextBoxInteractionModes.ArrowKeys | NumericTextBoxInteractionModes.ScrollWheel | NumericTextBoxInteractionModes.ButtonClicks | NumericTextBoxInteractionModes.TextInput, InteractionModeChangedShim),
                DependencyPropertyCallbacks.IsValidEnum<NumericTextBoxInteractionModes>);

        /// <summary>
        /// Identifies the FractionDigitCount property.
        /// </summary>
        public static readonly DependencyProperty FractionDigitCountProperty =
            DependencyProperty.Register(
                nameof(FractionDigitCount),
                typeof(int),
                typeof(DigitPicker<TData>),
                new PropertyMetadata(0, FractionDigitCountChangedShim));

        /// <summary>
        /// Identifies the IntegerDigitCount property.
        /// </summary>
        public static readonly DependencyProperty IntegerDigitCountProperty =
            DependencyProperty.Register(
                nameof(IntegerDigitCount),
                typeof(int),
                typeof(DigitPicker<TData>),
                new PropertyMetadata(6, IntegerDigitCountChangedShim));

        /// <summary>
        /// Identifies the LeadingZeroForeground dependency property.
        /// </summary>
        public static readonly DependencyProperty LeadingZeroForegroundProperty =
            DependencyProperty.Register(
                nameof(LeadingZeroForeground),
                typeof(Brush),
                typeof(DigitPicker<TData>),
                new PropertyMetadata(null));

        /// <summary>
        /// Gets or sets the allowable range for the data.
        /// </summary>
        public Range<TData> Range
        {
            get => (Range<TData>)this.GetValue(RangeProperty);
            set => this.SetValue(RangeProperty, value);
        }

        /// <summary>
        /// Forwards the dependency-property callback to the instance; the old and new values are
        /// not used beyond the virtual override.
        /// </summary>
        private static void RangeChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e) =>
            ((DigitPicker<TData>)d).OnRangeChanged((Range<TData>)e.OldValue, (Range<TData>)e.NewValue);

        /// <summary>
        /// Called when the Range property changes.
        /// </summary>
        /// <param name="oldValue">The old value.</param>
        /// <param name="newValue">The new value.</param>
        protected virtual void OnRangeChanged(Range<TData> oldValue, Range<TData> newValue) => this.OnRangeChanged();

        /// <summary>
        /// The width is refreshed after _actualRange is recomputed, so UpdateInputFieldWidth uses
        /// the range from this change.
        /// </summary>
        private void OnRangeChanged()
        {
            // Must run before UpdateInputFieldWidth, which reads _actualRange.Minimum to decide
            // whether to reserve room for a negative sign.
            this._actualRange = this.CalculateCoercedRangeToDisplayDigits(this.Range);
            this.UpdateInputFieldWidth();
            // The coerced value is refreshed against the new range before the text is reformatted
            // from it.
            this.InvalidateCoercedValue();
            this.UpdateFormattedValue();
        }

        /// <summary>
        /// Gets the formatted value to display.
        /// </summary>
        public string FormattedValue
        {
            get => (string)this.GetValue(FormattedValueProperty);
            private set => this.SetValue(FormattedValuePropertyKey, value);
        }

        /// <summary>
        /// Gets or sets the interaction mode.
        /// </summary>
        public NumericTextBoxInteractionModes InteractionMode
        {
            get => (NumericTextBoxInteractionModes)this.GetValue(InteractionModeProperty);
            set => this.SetValue(InteractionModeProperty, value);
        }

        /// <summary>
        /// Recomputes every interaction flag from the full enum value; see
        /// OnInteractionModeChanged.
        /// </summary>
        private static void InteractionModeChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e) => ((DigitPicker<TData>)d).OnInteractionModeChanged();

        /// <summary>
        /// Gets or sets the number of fractional digits to include in the display.
        /// </summary>
        public int FractionDigitCount
        {
            get => (int)this.GetValue(FractionDigitCountProperty);
            set => this.SetValue(FractionDigitCountProperty, value);
        }

        /// <summary>
        /// Any change to either digit count goes through NumberOfDigitsChanged, which rebuilds the
        /// format, range, width and text.
        /// </summary>
        private static void FractionDigitCountChangedShim(
            DependencyObject d, DependencyPropertyChangedEventArgs e) =>
            ((DigitPicker<TData>)d).OnFractionDigitCountChanged();

        /// <summary>
        /// Gets or sets the number of integer digits to include in the display.
        /// </summary>
        public int IntegerDigitCount
        {
            get => (int)this.GetValue(IntegerDigitCountProperty);
            set => this.SetValue(IntegerDigitCountProperty, value);
        }

        private static void IntegerDigitCountChangedShim(
            DependencyObject d, DependencyPropertyChangedEventArgs e) =>
            ((DigitPicker<TData>)d).OnIntegerDigitCountChanged();

        /// <summary>
        /// Gets or sets a brush that describes the foreground color of the leading zeros.
        /// </summary>
        public Brush LeadingZeroForeground
        {
            get => (Brush)this.GetValue(LeadingZeroForegroundProperty);
            set => this.SetValue(LeadingZeroForegroundProperty, value);
        }

        /// <summary>
        /// Gets the text box that holds the value.
        /// </summary>
        protected TextBox? ValueInput => this._valueInput;

        private FrameworkElement? ArrowContainer => this._arrowContainer;

        private RepeatButton? UpArrow => this._upArrow;

        private RepeatButton? DownArrow => this._downArrow;

        private Rectangle? DigitOverlay => this._digitOverlay;

        private TextBlock? OverlayText => this._overlayText;

        private FrameworkElement? ArrowAligner => this._arrowAligner;

        private TextBlock? UnitAnnotations => this._unitAnnotations;

        /// <inheritdoc />
        protected sealed override Range<TData> ActualRange => this._actualRange;

        /// <inheritdoc />
        protected override bool EnableDispatch => false;

        /// <inheritdoc />
        protected override void OnValueChanged(TData oldValue, TData newValue) => this.OnValueChangedCore();

        /// <summary>
        /// Called when the template is applied.
        /// </summary>
        /// <remarks>
        /// <para>Base implementation applies the required template to have the expected visual appearance of <see cref="DigitPicker{TData}" />.
        /// It also initializes the required template parts.</para>
        /// <para>Ensure to call this method when overriding to get the expected behavior.</para>
        /// </remarks>
        public override void OnApplyTemplate()
        {
            // The base template is applied first, so GetTemplateChild below can find the parts.
            base.OnApplyTemplate();

            // Each interactive part is fetched together with its previous instance, so handlers on
            // the old part are removed before the new one is wired. Without this, reapplying the
            // template would leave duplicate subscriptions.
            TextBox? oldValueInput = this.ValueInput;
            this._valueInput = this.GetTemplateChild("PART_ValueInput") as TextBox;
            this.InitializeValueInput(oldValueInput, this.ValueInput);
            FrameworkElement? oldArrowContainer = this.ArrowContainer;
            this._arrowContainer = this.GetTemplateChild("PART_ArrowContainer") as FrameworkElement;
            this.InitializeArrowContainer(oldArrowContainer, this.ArrowContainer);
            RepeatButton? oldUpArrow = this.UpArrow;
            this._upArrow = this.GetTemplateChild("PART_UpArrow") as RepeatButton;
            this.InitializeUpArrow(oldUpArrow, this.UpArrow);
            RepeatButton? oldDownArrow = this.DownArrow;
            this._downArrow = this.GetTemplateChild("PART_DownArrow") as RepeatButton;
            this.InitializeDownArrow(oldDownArrow, this.DownArrow);
            // The overlay, overlay text, aligner and unit parts get no event handlers, so they are
            // simply replaced.
            this._digitOverlay = this.GetTemplateChild("PART_DigitOverlay") as Rectangle;
            this._overlayText = this.GetTemplateChild("PART_OverlayText") as TextBlock;
            this._arrowAligner = this.GetTemplateChild("PART_ArrowAligner") as FrameworkElement;
            this._unitAnnotations = this.GetTemplateChild("PART_UnitAnnotations") as TextBlock;
            // Runs last because building the states and measuring widths needs the text box and
            // arrow parts already stored.
            this.InitializeTemplateParts();
        }

        /// <summary>
        /// Hooks preview events so the control sees mouse, keyboard, focus and clipboard commands
        /// before the TextBox's own handling. Most handlers set Handled, which stops the TextBox
        /// from editing the text itself.
        /// </summary>
        private void InitializeValueInput(TextBox? oldValueInput, TextBox? newValueInput)
        {
            if (oldValueInput is not null)
            {
                oldValueInput.PreviewMouseWheel -= this.ArrowContainerMouseWheel;
                oldValueInput.PreviewMouseRightButtonDown -= this.RightClick;
                oldValueInput.PreviewMouseLeftButtonDown -= this.ValueInputMouseDown;
                oldValueInput.PreviewMouseLeftButtonUp -= this.ValueInputMouseUp;
                oldValueInput.PreviewMouseDoubleClick -= this.ValueInputMouseDoubleClick;
                oldValueInput.PreviewKeyDown -= this.ValueInputKeyDown;
                oldValueInput.PreviewLostKeyboardFocus -= this.ValueInputLostFocus;
                // Preview command handlers let Cut, Copy and Paste be redirected to ExecuteCommand
                // instead of the TextBox's default text operations.
                CommandManager.RemovePreviewCanExecuteHandler(oldValueInput, this.RoutedCommandCanExecute);
                CommandManager.RemovePreviewExecutedHandler(oldValueInput, this.RoutedCommandExecuted);
            }
            if (newValueInput is not null)
            {
                newValueInput.PreviewMouseWheel += this.ArrowContainerMouseWheel;
                newValueInput.PreviewMouseRightButtonDown += this.RightClick;
                newValueInput.PreviewMouseLeftButtonDown += this.ValueInputMouseDown;
                newValueInput.PreviewMouseLeftButtonUp += this.ValueInputMouseUp;
                newValueInput.PreviewMouseDoubleClick += this.ValueInputMouseDoubleClick;
                newValueInput.PreviewKeyDown += this.ValueInputKeyDown;
                newValueInput.PreviewLostKeyboardFocus += this.ValueInputLostFocus;
                CommandManager.AddPreviewCanExecuteHandler(newValueInput, this.RoutedCommandCanExecute);
                CommandManager.AddPreviewExecutedHandler(newValueInput, this.RoutedCommandExecuted);
            }
        }

        /// <summary>
        /// Mouse movement over the arrow container drives the hover digit highlight; leaving it
        /// hides the highlight in the hover state.
        /// </summary>
        private void InitializeArrowContainer(FrameworkElement? oldArrowContainer, FrameworkElement? newArrowContainer)
        {
            if (oldArrowContainer is not null)
            {
                oldArrowContainer.MouseMove -= this.ArrowContainerMouseMove;
                oldArrowContainer.MouseLeave -= this.ArrowContainerMouseLeave;
            }
            if (newArrowContainer is not null)
            {
                newArrowContainer.MouseMove += this.ArrowContainerMouseMove;
                newArrowContainer.MouseLeave += this.ArrowContainerMouseLeave;
            }
        }

        /// <summary>
        /// Click performs a digit step (RepeatButton repeats it while held); the button-up handler
        /// releases the capture taken in UpArrowClicked.
        /// </summary>
        private void InitializeUpArrow(RepeatButton? oldUpArrow, RepeatButton? newUpArrow)
        {
            if (oldUpArrow is not null)
            {
                oldUpArrow.Click -= this.UpArrowClicked;
                oldUpArrow.PreviewMouseLeftButtonUp -= ArrowReleased;
            }
            if (newUpArrow is not null)
            {
                newUpArrow.Click += this.UpArrowClicked;
                newUpArrow.PreviewMouseLeftButtonUp += ArrowReleased;
            }
        }

        private void InitializeDownArrow(RepeatButton? oldDownArrow, RepeatButton? newDownArrow)
        {
            if (oldDownArrow is not null)
            {
                oldDownArrow.Click -= this.DownArrowClicked;
                oldDownArrow.MouseLeftButtonUp -= ArrowReleased;
            }
            if (newDownArrow is not null)
            {
                newDownArrow.Click += this.DownArrowClicked;
                newDownArrow.MouseLeftButtonUp += ArrowReleased;
            }
        }

        /// <summary>
        /// Lazily builds the numeric helper by closing the generic DigitPickerOperations type over
        /// TData in its first two type arguments. Digit stepping (CalculateDigitOffset) and the
        /// zero comparison in UpdateInputFieldWidth come from it.
        /// </summary>
        private static IDigitPickerOperations<TData> Ops
        {
            get
            {
                _opsDigitPickeBase ??= GenericMemberUtility
                    .CreateTypeMaker<IDigitPickerOperations<TData>>(typeof(DigitPickerOperations<,,,,>))
                    .Make(typeof(TData), typeof(TData)).Invoke();

                return _opsDigitPickeBase;
            }
        }

        private void InitializeTemplateParts()
        {
            // In the designer no interaction states are created, so the control shows only the
            // templated visuals.
            if (DesignerProperties.GetIsInDesignMode(new DependencyObject()))
            {
                return;
            }
            // Each state holds a back-reference to this picker and reaches the other states
            // through these fields; hover is the starting state.
            this._hover = new HoverState(this);
            this._immediate = new ImmediateUpdateState(this);
            this._deferred = new DeferredUpdateState(this);
            this._interactionState = this._hover;

            // Width is set first; UpdateMagnitudeVisuals then rebuilds the format and text, and
            // UpdateOverlay colours the resulting text.
            this.UpdateInputFieldWidth();
            this.UpdateMagnitudeVisuals();
            this.UpdateOverlay();
        }

        /// <summary>
        /// Number of digit slots the format reserves; e.g. 6 integer and 3 fraction digits give 9.
        /// </summary>
        private int TotalDigitCount
        {
            get { return this.IntegerDigitCount + this.FractionDigitCount; }
        }

        /// <summary>
        /// Read from the current culture on every call, so a culture change affects later
        /// formatting and parsing without any cached copy.
        /// </summary>
        private static string DecimalSeparator
        {
            get
            {
                return CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            }
        }

        /// <summary>
        /// Counts the digits actually present in the text, which can be fewer than TotalDigitCount
        /// after TrimLeadingZeros removes leading zeros while the user types. Returns 0 when the
        /// template supplies no text box.
        /// </summary>
        private int DigitsInDisplay
        {
            get
            {
                TextBox? input = this.ValueInput;
                if (input is null)
                {
                    return 0;
                }
                return input.Text.Count(c => NumericCharacters.Contains(c));
            }
        }

        /// <summary>
        /// Decides whether an arrow for a digit should be enabled. It is false when the step would
        /// leave the value unchanged, or when the value already sits at the relevant bound of
        /// either Range or the digit-limited ActualRange. Only the sign of delta matters.
        /// </summary>
        internal bool CanAlterDigit(int magnitude, int delta)
        {
            TData adjustedValue = this.CalculateValueAfterChanged(magnitude, delta);

            if (Default<TData>.Comparer.Compare(adjustedValue, this.Value) == 0)
            {
                return false;
            }
            else if (delta > 0)
            {
                // Both ranges are checked because ActualRange can be narrower than Range when the
                // digit format cannot show Range's full extent.
                if (Default<TData>.Comparer.Compare(this.Value, this.Range.Maximum) == 0 || Default<TData>.Comparer.Compare(this.Value, this.ActualRange.Maximum) == 0)
                {
                    return false;
                }
            }
            else
            {
                if (Default<TData>.Comparer.Compare(this.Value, this.Range.Minimum) == 0 || Default<TData>.Comparer.Compare(this.Value, this.ActualRange.Minimum) == 0)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Checks if the current selection is preceded by a space.
        /// </summary>
        private bool SelectionPrecededBySpace()
        {
            int selectionStart = this.ValueInput!.SelectionStart;
            return IndexIsAfterSpace(selectionStart);
        }

        /// <summary>
        /// Checks if the current selection ends with a space.
        /// </summary>
        private bool SelectionEndsWithSpace()
        {
            int displayedSelectionEnd = this.ValueInput!.SelectionStart + this.ValueInput.SelectionLength;
            return IndexIsAfterSpace(displayedSelectionEnd);
        }

        private void OnIntegerDigitCountChanged()
        {
            this.NumberOfDigitsChanged();
        }

        private void OnFractionDigitCountChanged()
        {
            this.NumberOfDigitsChanged();
        }

        /// <summary>
        /// The format is rebuilt before the range is recomputed, because
        /// CalculateCoercedRangeToDisplayDigits derives the largest showable value from
        /// _magnitudeFormat.
        /// </summary>
        private void NumberOfDigitsChanged()
        {
            this.UpdateMagnitudeFormatter();
            this._actualRange = this.CalculateCoercedRangeToDisplayDigits(this.Range);
            this.UpdateInputFieldWidth();
            this.UpdateMagnitudeVisuals();
            this.UpdateFormattedValue();
        }

        /// <summary>
        /// Builds the digit format: zero placeholders for every integer digit with a comma before
        /// the last one, then a decimal point and the fraction zeros with a space before every
        /// third fraction digit after the first. Example: 6 integer and 4 fraction digits give
        /// "00000,0.000 0".
        /// </summary>
        private void UpdateMagnitudeFormatter()
        {
            // TotalDigitCount minus FractionDigitCount is simply IntegerDigitCount.
            int numberLength = this.TotalDigitCount - this.FractionDigitCount;
            string integerPart = new string('0', numberLength - 1) + ",0"; // 123,0     they have to be zeroes for formatting, decimal point, zeros for fractions
            if (this.FractionDigitCount > 0)
            {
                integerPart += ".0";
            }
            // Starting at 1 accounts for the ".0" already appended; i % 3 == 0 puts a space before
            // fraction digits 4, 7 and so on.
            for (int i = 1; i < this.FractionDigitCount; i++)
            {
                integerPart += i % 3 == 0 ? " 0" : "0";
            }
            this._magnitudeFormat = integerPart;
        }

        /// <summary>
        /// Characters that occupy a text position but not a digit position (space, negative sign,
        /// decimal separator). DigitIndexForText and TextIndexForDigit skip them when mapping
        /// between the two.
        /// </summary>
        private static bool NonNumeric(char characterFromNumber) =>
             (" " + CultureInfo.CurrentCulture.NumberFormat.NegativeSign + CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator)
            .Contains(characterFromNumber);

        /// <summary>
        /// Half-open test [start, end); an index of -1, as IndexOf returns when the separator is
        /// absent, is never inside a range that starts at 0 or later.
        /// </summary>
        private static bool RangeContainsIndex(int start, int end, int index) => start <= index && index < end;

        /// <summary>
        /// A right click focuses the text box and selects the whole text, so a following copy or
        /// paste acts on the entire value.
        /// </summary>
        private void RightClick(object? sender, EventArgs e)
        {
            Keyboard.Focus(this.ValueInput);
            this.ValueInput!.SelectAll();
        }

        /// <summary>
        /// The state's return value is not stored, so mouse movement never changes the interaction
        /// state.
        /// </summary>
        private void ArrowContainerMouseMove(object? sender, MouseEventArgs e)
        {
            e.Handled = true;
            this._interactionState.MouseMove(e);
        }

        /// <summary>
        /// Attached to the text box's PreviewMouseWheel. The event is always handled, so the text
        /// box never scrolls, even when wheel stepping is off. The returned state is discarded here
        /// too.
        /// </summary>
        private void ArrowContainerMouseWheel(object sender, MouseWheelEventArgs e)
        {
            e.Handled = true;
            if (this.IsScrollWheelIncrementDecrementEnabled)
            {
                this._interactionState.MouseWheel(e);
                // Update overlays after the mouse wheel change
                this.ArrowContainerMouseMove(sender, e);
            }
        }

        private void UpArrowClicked(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
            if (this._buttonClicksEnabled)
            {
                // Capturing the mouse routes the button-up to the arrow even if the pointer drifts
                // off during a held repeat, so ArrowReleased always ends the capture.
                this.AlterDigit(this._selectedMagnitude, 1);
                ((UIElement)sender).CaptureMouse();
            }
        }

        private void DownArrowClicked(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
            if (this._buttonClicksEnabled)
            {
                this.AlterDigit(this._selectedMagnitude, -1);
                ((UIElement)sender).CaptureMouse();
            }
        }

        /// <summary>
        /// Static and shared by both arrows; it only ends the capture taken in the click handlers.
        /// </summary>
        private static void ArrowReleased(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
            ((UIElement)sender).ReleaseMouseCapture();
        }

        private void ArrowContainerMouseLeave(object? sender, MouseEventArgs e)
        {
            e.Handled = true;
            this._interactionState.MouseLeave();
        }

        /// <summary>
        /// Marks the press handled so the TextBox does not move the caret itself; the state places
        /// the caret instead. The capture keeps drag selection working outside the text box until
        /// ValueInputMouseUp.
        /// </summary>
        private void ValueInputMouseDown(object? sender, MouseEventArgs e)
        {
            e.Handled = true;
            if (this._textInputEnabled)
            {
                this.ValueInput!.CaptureMouse();
                this._interactionState = this._interactionState.MouseDown(e);
            }
        }

        private void ValueInputMouseUp(object? sender, MouseEventArgs e) => this.ValueInput!.ReleaseMouseCapture();

        private void ValueInputMouseDoubleClick(object? sender, MouseEventArgs e)
        {
            e.Handled = true;
            this._interactionState = this._interactionState.DoubleClick();
        }

        private void ValueInputKeyDown(object? sender, KeyEventArgs e)
        {
            if (!this._textInputEnabled)
            {
                return;
            }

            // Keys already handled elsewhere, and whitelisted keys, keep their default behaviour.
            if (e.Handled || DigitPicker<TData>._interactionWhitelist.Contains(e.Key))
            {
                return;
            }

            // Set before dispatch, so any key not matched below (letters, for example) is
            // swallowed without editing the text.
            e.Handled = true;

            if (DigitPicker<TData>._navigationKeys.Contains(e.Key))
            {
                this._interactionState = this._interactionState.NavigationKey(e.Key);
            }
            else if (DigitPicker<TData>._digitForKeyboardKey.Keys.Contains(e.Key))
            {
                this._interactionState = this._interactionState.NumericKey(e.Key);
            }
            else if (e.Key is Key.OemPeriod or Key.OemComma or Key.Decimal)
            {
                this._interactionState = this._interactionState.DecimalKey();
            }
            else if (e.Key is Key.Back or Key.Delete)
            {
                this._interactionState = this._interactionState.ClearKey(e.Key);
            }
            else if (e.Key is Key.Return or Key.Escape)
            {
                bool success;
                this._interactionState = this._interactionState.CompleteKey(e.Key, out success);
                // The state has already set _targetValue (Escape restores _previousValue; Return
                // in the deferred state commits the visible text), so this writes the final value
                // and refreshes arrows and overlay.
                if (success)
                {
                    this.TryReplaceValue(this._targetValue);
                    this.ClearKeyboardFocus();
                }
            }
        }

        private void ValueInputLostFocus(object? sender, KeyboardFocusChangedEventArgs e)
        {
            // Leaving the text box ends editing; the deferred state commits its visible text
            // before returning to hover.
            this._interactionState = this._interactionState.LostFocus();
            // The text box still reports keyboard focus during this preview event, so ignoreFocus
            // forces the full leading-zero colouring instead of clipping it at the caret.
            this.UpdateOverlay(true);
        }

        /// <summary>
        /// Rebuilds the overlay as coloured runs: leading zeros and group spaces in
        /// LeadingZeroForeground, the rest in Foreground, and any minus sign in front. While the
        /// box has focus (unless ignoreFocus), the dim part ends no later than the caret or
        /// selection start.
        /// </summary>
        private void UpdateOverlay(bool ignoreFocus = false)
        {
            if (this.ValueInput is null)
            {
                return;
            }

            // Setting Text discards the runs added by the previous call before new ones are
            // appended.
            this.OverlayText!.Text = string.Empty;
            // The sign is stripped so the zero scan starts at the first digit; it is re-added as
            // its own run below.
            string text = this.ValueInput.Text.Replace("-", string.Empty);
            if (text.Length <= 1)
            {
                this.OverlayText.Text = this.ValueInput!.Text;
                return;
            }
            int leadingZeroIndex = text.IndexOf(DigitPicker<TData>.DecimalSeparator, StringComparison.CurrentCulture);
            if (leadingZeroIndex == -1) //Treat the whole text as integer digits if it doesn't contain decimal separator
            {
                leadingZeroIndex = text.Length;
            }
            int i;
            // The loop stops one position before the separator, so the last integer digit is never
            // dimmed. Example: "000 000.5" has its separator at 7, i reaches 6, and the runs are
            // "000 00" and "0.5"; "000 123.45" stops at i = 4, giving "000 " and "123.45".
            for (i = 0; i < leadingZeroIndex - 1; i++)
            {
                if (!"0 ".Contains(text[i]))
                {
                    break;
                }
            }
            if (this.ValueInput.IsKeyboardFocused && !ignoreFocus)
            {
                int targetIndex = this.ValueInput.SelectionLength > 0 ?
                    this.ValueInput.SelectionStart :
                    this.ValueInput.CaretIndex;
                i = Math.Min(i, targetIndex);
            }
            Run restOfText = new Run(text.Substring(i))
            {
                Foreground = Foreground,
            };
            Run leadingText = new Run(text.Substring(0, i))
            {
                Foreground = this.LeadingZeroForeground,
            };
            if (this.ValueInput.Text.StartsWith("-", StringComparison.CurrentCulture))
            {
                Run minusSign = new Run("-")
                {
                    Foreground = Foreground,
                };
                this.OverlayText.Inlines.Add(minusSign);
            }
            this.OverlayText.Inlines.Add(leadingText);
            this.OverlayText.Inlines.Add(restOfText);
        }

        /// <summary>
        /// Shows the raw text without coloured runs; used after edits, when the text box holds
        /// typed text rather than a fully formatted value.
        /// </summary>
        private void RemoveOverlayText()
        {
            this.OverlayText!.Inlines.Clear();
            this.OverlayText.Text = this.ValueInput!.Text;
        }

        /// <summary>
        /// Both arrows are hidden together, and only when both exist; the digit rectangle is hidden
        /// on its own.
        /// </summary>
        private void HideDigitOverlay()
        {
            if (this.UpArrow is not null && this.DownArrow is not null)
            {
                this.UpArrow.Visibility = Visibility.Hidden;
                this.DownArrow.Visibility = Visibility.Hidden;
            }
            if (this.DigitOverlay is not null)
            {
                this.DigitOverlay.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Clips the digit index into the digit slots, e.g. 12 with 9 digits becomes 8, then
        /// converts it to a magnitude for the arrows.
        /// </summary>
        private void UpdateDigitSelection(int digitIndex)
        {
            if (this.ValueInput is null)
            {
                return;
            }

            digitIndex = new Range<int>(0, this.TotalDigitCount - 1).Clip(digitIndex);
            this._selectedMagnitude = this.MagnitudeIndexForDigit(digitIndex);
            this.UpdateOverlay();
        }

        /// <summary>
        /// move the arrows and overlay to the correct location
        /// </summary>
        private void UpdateArrowLocation(int textIndex)
        {
            // Positions are measured from the right edge because the text is right-aligned against
            // the unit annotations. Example: digit width 8, text to its right 20 and units 10 give
            // an overlay shift of -30 and an arrow shift of -(30 - 1 - 4) = -25, centring the
            // arrows on the digit.
            double digitWidth = this.TextCharacterWidth(textIndex);
            double offsetFromRight = this.TextCharacterWidth(this.ValueInput!.Text.Substring(textIndex + 1));
            if (this.UnitAnnotations is not null)
            {
                offsetFromRight += this.UnitAnnotations.ActualWidth;
            }

            if (this.DigitOverlay is not null)
            {
                this.DigitOverlay.RenderTransform = new TranslateTransform(-offsetFromRight, 0);
                this.DigitOverlay.Width = Math.Ceiling(digitWidth);
                this.DigitOverlay.Visibility = Visibility.Visible;
            }
            // Arrows are shown only when button clicks are enabled; the overlay rectangle is shown
            // regardless.
            if (this.UpArrow is not null && this.DownArrow is not null && this._buttonClicksEnabled)
            {
                offsetFromRight -= 1 + (digitWidth / 2);

                this.UpArrow.RenderTransform = new TranslateTransform(-offsetFromRight, 0);
                this.UpArrow.Visibility = Visibility.Visible;

                this.DownArrow.RenderTransform = new TranslateTransform(-offsetFromRight, 0);
                this.DownArrow.Visibility = Visibility.Visible;
                this.UpdateMagnitudeArrows();
            }
        }

        /// <summary>
        /// Skipped when the template supplies no arrow container; otherwise refreshes arrow
        /// enablement and rebuilds the format and displayed text.
        /// </summary>
        private void UpdateMagnitudeVisuals()
        {
            if (this.ArrowContainer is not null)
            {
                this.UpdateMagnitudeArrows();
                this.UpdateMagnitudeFormatter();
                this.UpdateFormattedValue();
            }
        }

        /// <summary>
        /// Sets the text box minimum width from measured glyphs: one "0" width per digit slot, a
        /// sign if the displayed range reaches below zero, one decimal separator, group spaces,
        /// then padding, border and ExtraOffset. Example: 9 digit slots give ((9 - 1) / 3) - 1 = 1
        /// space.
        /// </summary>
        private void UpdateInputFieldWidth()
        {
            if (this.ValueInput is null)
            {
                return;
            }

            double negativeSignWidth = 0;
            if (Default<TData>.Comparer.Compare(this._actualRange.Minimum, Ops.Zero) < 0)
            {
                negativeSignWidth = this.TextCharacterWidth(CultureInfo.CurrentCulture.NumberFormat.NegativeSign);
            }
            double digitsWidth = this.TextCharacterWidth("0") * this.TotalDigitCount;
            double decimalSeparatorWidth = this.TextCharacterWidth(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
            int spaceCount = ((this.TotalDigitCount - 1) / 3) - 1;
            double spacesWidth = this.TextCharacterWidth(" ") * spaceCount;
            double textBoxPaddingWidth = this.ValueInput.Padding.Right + this.ValueInput.Padding.Left + this.ValueInput.BorderThickness.Left +
                this.ValueInput.BorderThickness.Right + ExtraOffset;
            this.ValueInput.MinWidth = negativeSignWidth + digitsWidth + decimalSeparatorWidth + spacesWidth + textBoxPaddingWidth;
        }

        /// <summary>
        /// Steps one digit from _targetValue, forces the result into the displayed range, and
        /// commits it.
        /// </summary>
        private void AlterDigit(int magnitude, int delta)
        {
            TData adjustedValue = this.CalculateValueAfterChanged(magnitude, delta);

            adjustedValue = this.CoerceValueIntoRange(adjustedValue, delta > 0);
            this.TryReplaceValue(adjustedValue);
        }

        /// <summary>
        /// A step up that yields a value below the current target becomes the range maximum, and a
        /// step down that yields a value above it becomes the minimum; the final Clip keeps any
        /// result inside _actualRange.
        /// </summary>
        private TData CoerceValueIntoRange(TData newValue, bool positive)
        {
            if (positive && Default<TData>.Comparer.Compare(newValue, this._targetValue) < 0)
            {
                newValue = this._actualRange.Maximum;
            }
            else if (!positive && Default<TData>.Comparer.Compare(newValue, this._targetValue) > 0)
            {
                newValue = this._actualRange.Minimum;
            }

            return this._actualRange.Clip(newValue);
        }

        /// <summary>
        /// Only the direction of delta reaches Ops, so a delta of 0 is treated as a step down.
        /// </summary>
        private TData CalculateValueAfterChanged(int magnitude, int delta)
            => Ops.CalculateDigitOffset(magnitude, this._targetValue, delta > 0);

        /// <summary>
        /// Value is written only when it differs, but arrows and overlay are always refreshed, so
        /// an Escape that restores the same value still resets the visuals.
        /// </summary>
        private void TryReplaceValue(TData newValue)
        {
            if (Default<TData>.Comparer.Compare(this.Value, newValue) != 0)
            {
                this.Value = newValue;
            }
            this.UpdateMagnitudeArrows();
            this.UpdateOverlay();
        }

        /// <summary>
        /// Converts the pointer X, taken relative to the arrow container, into a distance from the
        /// text box's right edge, less the up arrow's right margin.
        /// </summary>
        private double GetArrowContainerHorizontalPixelPositionFromRightEdge(MouseEventArgs e)
        {
            return this.ValueInput!.ActualWidth - e.GetPosition(this.ArrowContainer).X - (this.UpArrow?.Margin.Right ?? 0d);
        }

        /// <summary>
        /// Called after every commit and on hover, so an arrow greys out as soon as its digit can
        /// no longer move the value.
        /// </summary>
        private void UpdateMagnitudeArrows()
        {
            if (this.UpArrow is not null)
            {
                this.UpArrow.IsEnabled = this.CanAlterDigit(this._selectedMagnitude, 1);
            }
            if (this.DownArrow is not null)
            {
                this.DownArrow.IsEnabled = this.CanAlterDigit(this._selectedMagnitude, -1);
            }
        }

        /// <summary>
        /// Shift is read from the live keyboard state, not from the event, to choose between
        /// extending the selection and moving the caret.
        /// </summary>
        private void StandardNavigationKeys(Key key, int caret, int length, int entryCharacter)
        {
            if (Keyboard.Modifiers.HasFlag(ModifierKeys.Shift))
            {
                this.StandardNavigationKeysWithShift(key);
            }
            else
            {
                this.StandardNavigationKeysWithoutShift(key, caret, length, entryCharacter);
            }
        }

        /// <summary>
        /// False at index 0; callers use it to keep the caret or a selection edge from sitting just
        /// after a group space.
        /// </summary>
        private bool IndexIsAfterSpace(int index)
        {
            return index > 0 &&
                   this.ValueInput!.Text[index - 1] == ' ';
        }

        /// <summary>
        /// Uses the TextBox editing commands, so the selection anchor is kept and only the active
        /// end moves. When a step leaves an edge next to a group space, a second step moves past
        /// the space, so selections never end between a space and its digit.
        /// </summary>
        private void StandardNavigationKeysWithShift(Key key)
        {
            if (key == Key.Home)
            {
                this.SelectTo(0);
                return;
            }

            if (key == Key.End)
            {
                this.SelectTo(this.ValueInput!.Text.Length);
                return;
            }

            if (key == Key.Left)
            {
                int previousSelectionLength = this.ValueInput!.SelectionLength;
                EditingCommands.SelectLeftByCharacter.Execute(null, this.ValueInput);
                int newSelectionLength = this.ValueInput.SelectionLength;

                if (previousSelectionLength < newSelectionLength && this.SelectionPrecededBySpace())
                {
                    // extend selection by one more character to the left
                    EditingCommands.SelectLeftByCharacter.Execute(null, this.ValueInput);
                }
                else if (previousSelectionLength > newSelectionLength && this.SelectionEndsWithSpace())
                {
                    // shrink selection by one more character
                    EditingCommands.SelectLeftByCharacter.Execute(null, this.ValueInput);
                }
            }
            else if (key == Key.Right)
            {
                int previousSelectionLength = this.ValueInput!.SelectionLength;
                EditingCommands.SelectRightByCharacter.Execute(null, this.ValueInput);
                int newSelectionLength = this.ValueInput.SelectionLength;

                if (previousSelectionLength > newSelectionLength && this.SelectionPrecededBySpace())
                {
                    // shrink selection by one more character
                    EditingCommands.SelectRightByCharacter.Execute(null, this.ValueInput);
                }
                else if (previousSelectionLength < newSelectionLength && this.SelectionEndsWithSpace())
                {
                    // extend selection by one more character to the right
                    EditingCommands.SelectRightByCharacter.Execute(null, this.ValueInput);
                }
            }
        }

        /// <summary>
        /// With a selection, Left and Right collapse it to its start or end. Otherwise the caret
        /// steps one character and skips a group space. Example in "12 345": Left from after '3'
        /// goes to 3 and then to 2; Right from 2 goes to 3 and then to 4.
        /// </summary>
        private void StandardNavigationKeysWithoutShift(Key key, int caret, int length, int entryCharacter)
        {
            if (key == Key.Home)
            {
                this.ValueInput!.CaretIndex = 0;
            }
            else if (key == Key.End)
            {
                this.ValueInput!.CaretIndex = this.ValueInput.Text.Length;
            }
            else if (key == Key.Left && length > 0)
            {
                this.ValueInput!.CaretIndex = caret;
            }
            else if (key == Key.Right && length > 0)
            {
                this.ValueInput!.CaretIndex = caret + length;
            }
            else if (key == Key.Left && caret > 0)
            {
                this.ValueInput!.CaretIndex--;
                if (entryCharacter > 1 && this.ValueInput.Text[entryCharacter - 2] == ' ')
                {
                    this.ValueInput.CaretIndex--;
                }
            }
            else if (key == Key.Right && entryCharacter < this.ValueInput!.Text.Length)
            {
                this.ValueInput.CaretIndex++;
                if (caret < this.ValueInput.Text.Length - 1 && this.ValueInput.Text[entryCharacter] == ' ')
                {
                    this.ValueInput.CaretIndex++;
                }
            }
        }

        /// <summary>
        /// Finds the editing position (caret, or selection end) and the magnitude of the digit just
        /// left of it. When that character is a space or the separator, the position moves back one
        /// and the magnitude up one. Example: in "12 345" with the caret at 3, the space maps to
        /// digit 2 (magnitude 2), which becomes magnitude 3, the '2'.
        /// </summary>
        private void GetNavigationValues(out int caret, out int length, out int entryCharacter, out int entryMagnitude)
        {
            length = this.ValueInput!.SelectionLength;
            caret = this.ValueInput.SelectionStart;
            entryCharacter = length > 0 ? caret + length : caret;
            // With the caret at 0, DigitIndexForText(-1) returns -1, a magnitude one above the top
            // digit; ImmediateUpdateState.NavigationKey skips stepping in that case.
            entryMagnitude = this.MagnitudeIndexForDigit(this.DigitIndexForText(entryCharacter - 1));
            if (entryCharacter > 0)
            {
                if (this.ValueInput.Text[entryCharacter - 1] == ' ' ||
                     string.Compare(this.ValueInput.Text, entryCharacter - 1, DigitPicker<TData>.DecimalSeparator, 0, DigitPicker<TData>.DecimalSeparator.Length, StringComparison.Ordinal) == 0)
                {
                    entryMagnitude++;
                    entryCharacter--;
                }
            }
        }

        /// <summary>
        /// Grows or shrinks the selection one character at a time with the editing commands, so the
        /// anchor set by the caller stays put. It stops early when a command makes no progress,
        /// which prevents an endless loop at the text bounds.
        /// </summary>
        private void SelectTo(int textIndex)
        {
            while (this.ValueInput!.SelectionStart > textIndex)
            {
                int previousSelectionLength = this.ValueInput.SelectionLength;
                EditingCommands.SelectLeftByCharacter.Execute(null, this.ValueInput);
                int newSelectionLength = this.ValueInput.SelectionLength;
                if (previousSelectionLength == newSelectionLength)
                {
                    break;
                }
            }
            while (this.ValueInput.SelectionStart + this.ValueInput.SelectionLength < textIndex)
            {
                int previousSelectionLength = this.ValueInput.SelectionLength;
                EditingCommands.SelectRightByCharacter.Execute(null, this.ValueInput);
                int newSelectionLength = this.ValueInput.SelectionLength;
                if (previousSelectionLength == newSelectionLength)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Removes leading zeros and group spaces left of the caret, then zeros or spaces just
        /// after a leading minus, shifting the caret to match. Example: "000 012" with the caret at
        /// 7 becomes "12" with the caret at 2. Zeros at or right of the caret are kept.
        /// </summary>
        private void TrimLeadingZeros()
        {
            string text = this.ValueInput!.Text;
            int index = this.ValueInput.CaretIndex;
            int selectionLength = this.ValueInput.SelectionLength;
            while (index > 0 && (text.StartsWith("0", StringComparison.CurrentCulture) || text.StartsWith(" ", StringComparison.CurrentCulture)))
            {
                text = text.Substring(1);
                index--;
            }
            while (index > 1 && (text.StartsWith("-0", StringComparison.CurrentCulture) || text.StartsWith("- ", StringComparison.CurrentCulture)))
            {
                text = text.Substring(0, 1) + text.Substring(2);
                index--;
            }
            this.ValueInput.Text = text;
            // The overlay shows the plain trimmed text; zero colouring returns only when
            // UpdateOverlay runs again.
            this.OverlayText!.Inlines.Clear();
            this.OverlayText.Text = text;
            this.ValueInput.CaretIndex = index;
            // The selection length is restored because assigning Text and CaretIndex resets it.
            this.ValueInput.SelectionLength = selectionLength;
        }

        /// <summary>
        /// Hit test for caret placement during mouse-down and drag. It starts two pixels inside the
        /// padding and border, and subtracting one "0" width makes the index a caret gap rather
        /// than the character under the pointer. A gap just after a space moves left.
        /// </summary>
        private int TextIndexFromMouse(MouseEventArgs e)
        {
            double rightEdgeOfText = this.ValueInput!.BorderThickness.Right + this.ValueInput.Padding.Right + 2;
            double offsetFromRightEdge = this.GetArrowContainerHorizontalPixelPositionFromRightEdge(e) - rightEdgeOfText;
            int targetIndex = this.TextIndexForPixelPosition(offsetFromRightEdge - this.TextCharacterWidth("0"));
            if (this.IndexIsAfterSpace(targetIndex))
            {
                targetIndex--;
            }
            return targetIndex;
        }

        /// <summary>
        /// Walks leftwards from the end of the text, subtracting each character's width until the
        /// remaining distance is used up. A distance left over after the whole text is consumed
        /// means the pointer is left of the text, giving index 0.
        /// </summary>
        private int TextIndexForPixelPosition(double positionFromRightEdge)
        {
            int targetIndex = this.ValueInput!.Text.Length;

            while (positionFromRightEdge > 0 && targetIndex > 0)
            {
                targetIndex--;
                positionFromRightEdge -= this.TextCharacterWidth(targetIndex);
            }

            if (positionFromRightEdge > 0)
            {
                targetIndex = 0;
            }

            if (targetIndex > this.ValueInput.Text.Length)
            {
                targetIndex = this.ValueInput.Text.Length;
            }

            return targetIndex;
        }

        /// <summary>
        /// Returns the width of the character at one index in ValueInput.Text.
        /// </summary>
        private double TextCharacterWidth(int index)
        {
            string character = this.ValueInput!.Text.Substring(index, 1);
            return this.TextCharacterWidth(character);
        }

        /// <summary>
        /// Returns text width using FormattedText.
        /// </summary>
        /// <param name="text">The text to measure</param>
        private double TextCharacterWidth(string text)
        => this.SimpleFormattedText(text).WidthIncludingTrailingWhitespace;

        /// <summary>
        /// Builds the measuring text with the text box's own font family, style, weight, stretch,
        /// size and formatting mode, so widths match the rendered text; the brush does not affect
        /// width.
        /// </summary>
        private FormattedText SimpleFormattedText(string input)
        {
            Typeface typeface = new(this.ValueInput!.FontFamily, this.ValueInput.FontStyle, this.ValueInput.FontWeight, this.ValueInput.FontStretch);
            return new FormattedText(input, CultureInfo.CurrentUICulture, FlowDirection.LeftToRight, typeface, this.ValueInput.FontSize, Brushes.Black, null, TextOptions.GetTextFormattingMode(this.ValueInput));
        }

        private void OnValueChangedCore()
        {
            // The coerced value is refreshed first so formatting and both stored values use the
            // current value.
            this.InvalidateCoercedValue();
            this.UpdateFormattedValue();
            this._previousValue = this.CoercedValue;
            this._targetValue = this.CoercedValue;
            // Writes the coerced value back as the current value, so Value holds the range-coerced
            // number.
            this.SafeSetCurrentValue(ValueProperty, this.CoercedValue);
        }

        /// <summary>
        /// Converts a digit index to a text index by skipping each non-digit at or before the
        /// running position. Example: in "-12 345.6", digit 3 passes '-' and ' ' and lands on text
        /// index 5, the '4'.
        /// </summary>
        private int TextIndexForDigit(int digit)
        {
            int text = digit;
            for (int i = 0; i <= text; i++)
            {
                if ((this.ValueInput!.Text.Length - 1 >= i) && NonNumeric(this.ValueInput.Text[i]))
                {
                    text++;
                }
            }
            return text;
        }

        /// <summary>
        /// Same formula as MagnitudeIndexForDigit, which is its own inverse, so it maps a magnitude
        /// back to a digit index.
        /// </summary>
        private int DigitIndexForMagnitude(int magnitude)
        {
            return this.DigitsInDisplay - 1 - magnitude - this.FractionDigitCount;
        }

        /// <summary>
        /// Counts digits before the given text index by subtracting each non-digit before it.
        /// Example: in "-12 345.6", index 5 has '-' and ' ' before it, giving digit 3.
        /// </summary>
        private int DigitIndexForText(int text)
        {
            var digit = text;
            for (int i = 0; i < text; i++)
            {
                if (NonNumeric(this.ValueInput!.Text[i]))
                {
                    digit--;
                }
            }
            return digit;
        }

        /// <summary>
        /// Example: "-12 345.6" has 6 digits and 1 fraction digit, so digit 3 ('4') gives 6 - 1 - 3
        /// - 1 = 1 (tens) and digit 5 ('6') gives -1 (tenths).
        /// </summary>
        private int MagnitudeIndexForDigit(int digit)
        {
            return this.DigitsInDisplay - 1 - digit - this.FractionDigitCount;
        }

        private void RoutedCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Cut is refused outright, so the text can only be replaced through Paste or typing.
            if (e.Command == ApplicationCommands.Cut)
            {
                e.Handled = true;
                e.CanExecute = false;
            }
            if (e.Command == ApplicationCommands.Copy)
            {
                e.Handled = true;
                e.CanExecute = this.IsEnabled && Clipboard.GetDataObject() != null;
            }
            if (e.Command == ApplicationCommands.Paste)
            {
                e.Handled = true;
                e.CanExecute = this.IsEnabled;
            }
        }

        private void RoutedCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            // Only Copy and Paste are marked handled; other commands still reach ExecuteCommand,
            // which returns false for them and changes nothing.
            e.Handled = e.Command == ApplicationCommands.Copy || e.Command == ApplicationCommands.Paste;
            this.ExecuteCommand(e.Command);
        }

        /// <summary>
        /// Copy selects the text and copies _targetValue through its ToString, not the grouped
        /// display text. Paste parses the clipboard text, switching to the deferred state, and
        /// commits the parsed value at once; unparsable text gives default(TData).
        /// </summary>
        internal bool ExecuteCommand(ICommand command)
        {
            if (command == ApplicationCommands.Copy)
            {
                this.ValueInput!.SelectAll();
                Clipboard.SetText(this._targetValue!.ToString()!);
                return true;
            }

            if (command == ApplicationCommands.Paste)
            {
                string clipboardText = Clipboard.GetText();
                this._interactionState = this._deferred!;
                Keyboard.Focus(this.ValueInput);

                if (!this.TryParseFormattedValue(clipboardText, out TData? parsedValue))
                {
                    parsedValue = default;
                }

                this.Value = parsedValue;
                // The text is reformatted from the new Value, then trimmed with the caret near the
                // end so TrimLeadingZeros can remove every leading zero.
                this.ValueInput!.Text = this.FormatValue(this.Value);
                this.ValueInput.CaretIndex = this.ValueInput.Text.Length - 1;
                this.TrimLeadingZeros();
                this.RemoveOverlayText();
                this.ValueInput.SelectAll();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Only re-applies the current Value through SafeSetCurrentValue; focus is not changed
        /// here.
        /// </summary>
        private void ClearKeyboardFocus()
        {
            TData value = this.Value;
            this.SafeSetCurrentValue(ValueProperty, value);
        }

        /// <summary>
        /// Commits what the user sees: the text is parsed (falling back to CoercedValue), clipped
        /// to the displayed range and assigned. The explicit OnValueChangedCore call then reformats
        /// the text and resets both stored values, whatever the assignment itself triggers.
        /// </summary>
        private void ChangeValueToCoercedVisibleValue()
        {
            TData parsedValue = this.ParseFormattedValue(this.ValueInput!.Text);
            this.Value = this._actualRange.Clip(parsedValue);
            this.OnValueChangedCore();
        }

        private void OnInteractionModeChanged()
        {
            NumericTextBoxInteractionModes mode = this.InteractionMode;
            this.IsKeyboardIncrementDecrementEnabled = mode.HasFlag(NumericTextBoxInteractionModes.ArrowKeys);
            this.IsScrollWheelIncrementDecrementEnabled = mode.HasFlag(NumericTextBoxInteractionModes.ScrollWheel);
            this._buttonClicksEnabled = mode.HasFlag(NumericTextBoxInteractionModes.ButtonClicks);
            this._textInputEnabled = mode.HasFlag(NumericTextBoxInteractionModes.TextInput);
            // ReadOnly applies only when the mode equals ReadOnly exactly; combined flags leave
            // the control editable.
            this.IsReadOnly = mode == NumericTextBoxInteractionModes.ReadOnly;
        }

        /// <summary>
        /// Limits the range to what the digit format can show. Every '0' in the format becomes '9'
        /// to give the largest showable value, and its negation the smallest. Each bound of the
        /// range is kept when it is tighter or when that text fails to parse.
        /// </summary>
        private Range<TData> CalculateCoercedRangeToDisplayDigits(Range<TData> range)
        {
            TData maxInView, minInView;
            string maxString = this._magnitudeFormat.Replace('0', '9');
            string minString = "-" + maxString;
            bool success = this.TryParseFormattedValueForRange(maxString, out maxInView);
            if (range.Comparer.Compare(range.Maximum, maxInView) < 0 || !success)
            {
                maxInView = range.Maximum;
            }

            success = this.TryParseFormattedValueForRange(minString, out minInView);
            if (range.Comparer.Compare(range.Minimum, minInView) > 0 || !success)
            {
                minInView = range.Minimum;
            }

            return new Range<TData>(minInView, maxInView);
        }

        private void UpdateFormattedValue()
        {
            // Overwrites the text box with the formatted coerced value, discarding any uncommitted
            // typed text.
            this.FormattedValue = this.FormatValue(this.CoercedValue);
            if (this.ValueInput is not null)
            {
                this.ValueInput.Text = this.FormattedValue;
            }
        }

        private bool TryParseFormattedValueForRange(string input, out TData result)
        {
            // Spaces are removed because FormatValue shows groups with spaces.
            string toParse = input.Replace(" ", string.Empty);

            return FormatterUtility.TryParse(
                _digitPicker,
                false,
                toParse,
                new ValuePresenterArgs(this, CultureInfo.CurrentCulture),
                out result);
        }

        private TData ParseFormattedValue(string input)
        {
            // Falls back to the current coerced value when parsing fails, so callers always
            // receive a number.
            return this.TryParseFormattedValue(input, out TData? result) ? result : this.CoercedValue;
        }

        private bool TryParseFormattedValue(string input, out TData result)
        {
            string toParse = input.Replace(" ", string.Empty);

            return FormatterUtility.TryParse(
                _digitPicker,
                false,
                toParse,
                new ValuePresenterArgs(this, CultureInfo.CurrentCulture),
                out result);
        }

        /// <summary>
        /// Formats with the current digit format, then turns every comma in the output into a
        /// space; the parsers remove spaces again before parsing.
        /// </summary>
        private string FormatValue(TData value)
        {
            return FormatterUtility.Format(
                _digitPicker,
                value,
                new ValuePresenterArgs(this, CultureInfo.CurrentCulture),
                new FormatString(this._magnitudeFormat),
                null).Replace(',', ' ');
        }

        /// <summary>
        /// Starting state while the pointer is only hovering. Mouse movement highlights the digit
        /// under the pointer and the wheel steps it. Key presses and mouse-down hide the arrows and
        /// hand over to the immediate state, whose result becomes the next state.
        /// </summary>
        private class HoverState : IInteractionState
        {
            private readonly DigitPicker<TData> _picker;
            public HoverState(DigitPicker<TData> digitPicker)
            {
                this._picker = digitPicker;
            }

            public bool ShouldDeferUpdates
            {
                get => false;
            }

            public IInteractionState NumericKey(Key key)
            {
                this.ClearArrowVisibility();
                return this._picker._immediate!.NumericKey(key);
            }

            public IInteractionState NavigationKey(Key key)
            {
                this.ClearArrowVisibility();
                return this._picker._immediate!.NavigationKey(key);
            }

            public IInteractionState DecimalKey()
            {
                this.ClearArrowVisibility();
                return this._picker._immediate!.DecimalKey();
            }

            public IInteractionState ClearKey(Key key)
            {
                this.ClearArrowVisibility();
                return this._picker._immediate!.ClearKey(key);
            }

            public IInteractionState CompleteKey(Key key, out bool success)
            {
                this.ClearArrowVisibility();
                return this._picker._immediate!.CompleteKey(key, out success);
            }

            /// <summary>
            /// Uses four pixels of inset and clamps to the last character, so the hit test names a
            /// character, not a caret gap. That character's digit becomes the selected magnitude
            /// and the arrows move over it.
            /// </summary>
            public IInteractionState MouseMove(MouseEventArgs e)
            {
                double rightEdgeOfText = this._picker.ValueInput!.BorderThickness.Right + this._picker.ValueInput.Padding.Right + 4;
                double offsetFromRightEdge = this._picker.GetArrowContainerHorizontalPixelPositionFromRightEdge(e) - rightEdgeOfText;
                int text = this._picker.TextIndexForPixelPosition(offsetFromRightEdge);
                text = Math.Min(text, this._picker.ValueInput.Text.Length - 1);
                int digit = this._picker.DigitIndexForText(text);
                this._picker.UpdateDigitSelection(digit);
                this._picker.UpdateArrowLocation(this._picker.TextIndexForDigit(digit));
                return this;
            }

            public IInteractionState MouseWheel(MouseWheelEventArgs e)
            {
                // The hit test runs first so the step applies to the digit under the pointer, not
                // a stale selection.
                this.MouseMove(e);
                this._picker.AlterDigit(this._picker._selectedMagnitude, Math.Sign(e.Delta));
                this._picker.ClearKeyboardFocus();
                return this;
            }

            public IInteractionState MouseLeave()
            {
                this._picker.HideDigitOverlay();
                return this;
            }

            public IInteractionState MouseDown(MouseEventArgs e)
            {
                this.ClearArrowVisibility();
                return this._picker._immediate!.MouseDown(e);
            }

            public IInteractionState DoubleClick()
            {
                this._picker.HideDigitOverlay();
                return this._picker._immediate!.DoubleClick();
            }

            /// <summary>
            /// Focus loss needs no action here, since nothing is being edited.
            /// </summary>
            public IInteractionState LostFocus()
            {
                return this;
            }

            public IInteractionState KeyboardShortcut(Key key)
            {
                this.ClearArrowVisibility();
                return this._picker._immediate!.KeyboardShortcut(key);
            }

            private void ClearArrowVisibility()
            {
                this._picker.HideDigitOverlay();
            }
        }

        /// <summary>
        /// State for caret work without pending text edits: navigation keys move the caret, Up and
        /// Down step the digit at the caret, and mouse presses place the caret or drag a selection.
        /// Typed characters go to the deferred state.
        /// </summary>
        private class ImmediateUpdateState : IInteractionState
        {
            private readonly DigitPicker<TData> _picker;
            public ImmediateUpdateState(DigitPicker<TData> digitPicker)
            {
                this._picker = digitPicker;
            }

            /// <summary>
            /// Caret position from the last mouse-down; MouseMove resets the caret here before each
            /// drag selection, so it acts as the selection anchor.
            /// </summary>
            private int _trackCursorPosition;
            public bool ShouldDeferUpdates
            {
                get => false;
            }

            public IInteractionState NumericKey(Key key)
            {
                return this._picker._deferred!.NumericKey(key);
            }

            public IInteractionState NavigationKey(Key key)
            {
                this._picker.GetNavigationValues(out int caret, out int length, out int entryCharacter, out int entryMagnitude);
                this._picker.StandardNavigationKeys(key, caret, length, entryCharacter);

                // No step happens when the editing position is at 0, because the magnitude there
                // lies above the top digit.
                if (this._picker.IsKeyboardIncrementDecrementEnabled && caret + length != 0)
                {
                    if (key == Key.Up)
                    {
                        this._picker.AlterDigit(entryMagnitude, 1);
                        // Committing can reformat the text (re-padding and grouping), so the caret
                        // is placed again just right of the stepped digit's new position.
                        entryCharacter = this._picker.TextIndexForDigit(this._picker.DigitIndexForMagnitude(entryMagnitude)) + 1;
                        this._picker.ValueInput!.CaretIndex = entryCharacter;
                    }
                    else if (key == Key.Down)
                    {
                        this._picker.AlterDigit(entryMagnitude, -1);
                        entryCharacter = this._picker.TextIndexForDigit(this._picker.DigitIndexForMagnitude(entryMagnitude)) + 1;
                        this._picker.ValueInput!.CaretIndex = entryCharacter;
                    }
                }

                this._picker.UpdateOverlay();
                return this;
            }

            public IInteractionState DecimalKey()
            {
                return this._picker._deferred!.DecimalKey();
            }

            public IInteractionState ClearKey(Key key)
            {
                return this._picker._deferred!.ClearKey(key);
            }

            /// <summary>
            /// Escape restores the previous value, and any other complete key keeps the current
            /// target; success is always true, so the key handler commits and the state returns to
            /// hover.
            /// </summary>
            public IInteractionState CompleteKey(Key key, out bool success)
            {
                if (key == Key.Escape)
                {
                    this._picker._targetValue = this._picker._previousValue;
                }
                success = true;
                return this._picker._hover!.MouseLeave();
            }

            public IInteractionState MouseMove(MouseEventArgs e)
            {
                // Only a drag with the left button held changes the selection; plain movement is
                // ignored.
                if (e.LeftButton != MouseButtonState.Pressed)
                {
                    return this;
                }
                int targetIndex = this._picker.TextIndexFromMouse(e);

                this._picker.ValueInput!.Focus();
                this._picker.ValueInput.CaretIndex = this._trackCursorPosition;
                this._picker.SelectTo(targetIndex);
                this._picker.UpdateOverlay();
                return this;
            }

            /// <summary>
            /// A wheel step acts like Up or Down at the caret; a zero delta does nothing.
            /// </summary>
            public IInteractionState MouseWheel(MouseWheelEventArgs e)
            {
                if (Math.Sign(e.Delta) > 0)
                {
                    this.NavigationKey(Key.Up);
                }
                else if (Math.Sign(e.Delta) < 0)
                {
                    this.NavigationKey(Key.Down);
                }
                return this;
            }

            public IInteractionState MouseLeave()
            {
                return this;
            }

            public IInteractionState MouseDown(MouseEventArgs e)
            {
                // The digit just left of the clicked gap becomes the arrow target, matching how
                // the caret position maps to a digit in GetNavigationValues.
                this._trackCursorPosition = this._picker.TextIndexFromMouse(e);
                this._picker._selectedMagnitude = this._picker.MagnitudeIndexForDigit(this._picker.DigitIndexForText(this._trackCursorPosition - 1));
                this._picker.ValueInput!.Focus();
                this._picker.ValueInput.CaretIndex = this._trackCursorPosition;
                this._picker.UpdateOverlay();
                return this;
            }

            public IInteractionState DoubleClick()
            {
                this._picker.ValueInput!.SelectAll();
                return this;
            }

            public IInteractionState LostFocus()
            {
                return this._picker._hover!.MouseLeave();
            }

            public IInteractionState KeyboardShortcut(Key key)
            {
                return this;
            }
        }

        /// <summary>
        /// Text-editing state: keys change the text box text directly, and UpdateTextBox keeps
        /// _targetValue parsed from it. Value itself changes only on Return, on focus loss, or when
        /// Up, Down or the wheel step a digit through the immediate state.
        /// </summary>
        private class DeferredUpdateState : IInteractionState
        {
            private readonly DigitPicker<TData> _picker;
            public DeferredUpdateState(DigitPicker<TData> digitPicker)
            {
                this._picker = digitPicker;
            }

            public bool ShouldDeferUpdates
            {
                get => true;
            }

            // returns true if total digits including trimmed ones is less than total digits numeric controls allow
            private bool CanHaveMoreDigitsBeforeDecimal
                => this._picker.TotalDigitCount > this._picker.DigitsInDisplay;

            // return true is last digit after decimal point is 0, which means we can have more digits after decimal point
            private bool CanHaveMoreDigitsAfterDecimal
                => this._picker.ValueInput!.Text.EndsWith("0", StringComparison.CurrentCulture);

            /// <summary>
            /// Replaces the selection with the key's character. The edit is dropped when it would
            /// leave more than one minus sign or a minus anywhere but the start.
            /// </summary>
            private void HandleNumericKey(Key key)
            {
                this._picker.TrimLeadingZeros();
                int selectionStart = this._picker.ValueInput!.SelectionStart;
                int length = this._picker.ValueInput.SelectionLength;
                string text = this._picker.ValueInput.Text;

                text = text.Substring(0, selectionStart) + DigitPicker<TData>._digitForKeyboardKey[key] + text.Substring(selectionStart + length);
                selectionStart++;
                if (text.Count(c => c == '-') > 1)
                {
                    return;
                }
                if (text.IndexOf("-", StringComparison.CurrentCulture) > 0)
                {
                    return;
                }
                this.UpdateTextBox(text, selectionStart);
            }

            /// <summary>
            /// Inserts one digit or minus while keeping the digit count within the format. Integer
            /// digits can be added only while fewer digits are shown than TotalDigitCount. In the
            /// fraction, a digit can be inserted only when the last character is '0', which is then
            /// dropped so the rest shift right. Example: "1.250" with the caret after '.' and key 7
            /// becomes "1.725".
            /// </summary>
            public IInteractionState NumericKey(Key key)
            {
                this._picker.TrimLeadingZeros();
                int selectionStart = this._picker.ValueInput!.SelectionStart;
                int length = this._picker.ValueInput.SelectionLength;
                string text = this._picker.ValueInput.Text;
                int decimalIndex = text.IndexOf(DigitPicker<TData>.DecimalSeparator, StringComparison.CurrentCulture);

                // With a selection, edge spaces are trimmed off its start and added at its end, so
                // group spaces never split an edit.
                if (length > 0)
                {
                    if (text[selectionStart] == ' ')
                    {
                        selectionStart++;
                        length--;
                    }
                    if (text.Length > selectionStart + length && text[selectionStart + length] == ' ')
                    {
                        length++;
                    }
                    // A selection covering the separator is replaced as a whole. If the result
                    // would hold more digits than the format allows, nothing is inserted and the
                    // caret moves to the selection end.
                    if (DigitPicker<TData>.RangeContainsIndex(selectionStart, selectionStart + length, decimalIndex))
                    {
                        if ((text.Substring(0, selectionStart) + DigitPicker<TData>._digitForKeyboardKey[key] + text.Substring(selectionStart + length)).Count(c => NumericCharacters.Contains(c)) > this._picker.TotalDigitCount) //Count all digit characters in text
                        {
                            selectionStart += length;
                            this.UpdateTextBox(text, selectionStart);
                            return this;
                        }
                        this.HandleNumericKey(key);
                        return this;
                    }

                    if (decimalIndex == -1)
                    {
                        this.HandleNumericKey(key);
                        return this;
                    }

                    // The selected text is removed before the insertion rules below run on the
                    // shortened text.
                    decimalIndex -= length;
                    text = text.Substring(0, selectionStart) + text.Substring(selectionStart + length);
                }

                // A minus is accepted only at position 0 and only when the text has none yet.
                if (key is Key.Subtract or Key.OemMinus)
                {
                    if (text.Contains("-"))
                    {
                        return this;
                    }

                    if (selectionStart != 0)
                    {
                        return this;
                    }
                }

                if (decimalIndex == -1)
                {
                    decimalIndex = text.Length;
                }
                // Nothing can be typed in front of an existing minus sign.
                if (selectionStart == 0 && text.Contains("-"))
                {
                    return this;
                }
                if (selectionStart <= decimalIndex)
                {
                    if (!this.CanHaveMoreDigitsBeforeDecimal && key != Key.Subtract && key != Key.OemMinus)
                    {
                        return this;
                    }
                }
                else if (selectionStart < text.Length)
                {
                    if (length == 0)
                    {
                        if (!this.CanHaveMoreDigitsAfterDecimal)
                        {
                            return this;
                        }
                        text = text.Substring(0, text.Length - 1);
                    }
                }
                else if (length == 0)
                {
                    return this;
                }
                string pre = text.Substring(0, selectionStart);
                string post = text.Substring(selectionStart);
                string newText = pre + DigitPicker<TData>._digitForKeyboardKey[key] + post;
                selectionStart++;
                // When the text after the caret starts with a group space, the caret skips past it
                // so the next key lands on a digit.
                if (post.StartsWith(" ", StringComparison.CurrentCulture))
                {
                    selectionStart++;
                }
                this.UpdateTextBox(newText, selectionStart);
                return this;
            }

            /// <summary>
            /// Up and Down go to the immediate state, which steps the digit and commits; other
            /// navigation keys only move the caret.
            /// </summary>
            public IInteractionState NavigationKey(Key key)
            {
            if (this._picker.IsKeyboardIncrementDecrementEnabled && (key == Key.Down || key == Key.Up))
            {
                return this._picker._immediate!.NavigationKey(key);
            }
            this._picker.GetNavigationValues(out int caret, out int length, out int entryCharacter, out int entryMagnitude);
            this._picker.StandardNavigationKeys(key, caret, length, entryCharacter);
            return this;
            }

            /// <summary>
            /// Inserts the culture's separator, replacing any selection, and deletes the old
            /// separator so only one remains. Example: "12.5" with the caret at 1 becomes "1.25"
            /// with the caret at 2; with the caret at the end it becomes "125." with the caret
            /// after the new separator.
            /// </summary>
            public IInteractionState DecimalKey()
            {
                // Without fraction digits there is nothing for a separator to mark, so the key is
                // ignored.
                if (this._picker.FractionDigitCount == 0)
                {
                    return this;
                }

                this._picker.TrimLeadingZeros();
                int selectionStart = this._picker.ValueInput!.SelectionStart;
                int length = this._picker.ValueInput.SelectionLength;
                string text = this._picker.ValueInput.Text;
                int decimalIndex = text.IndexOf(DigitPicker<TData>.DecimalSeparator, StringComparison.CurrentCulture);
                // When the selection already covers the old separator, the replacement removes it,
                // so no second deletion is needed.
                if (DigitPicker<TData>.RangeContainsIndex(selectionStart, selectionStart + length, decimalIndex))
                {
                    decimalIndex = -1;
                }
                text = text.Substring(0, selectionStart) + DigitPicker<TData>.DecimalSeparator + text.Substring(selectionStart + length);

                if (selectionStart < decimalIndex)
                {
                    selectionStart++;
                    decimalIndex = decimalIndex + 1 - length;
                }

                if (0 <= decimalIndex && decimalIndex < text.Length)
                {
                    text = text.Substring(0, decimalIndex) + text.Substring(decimalIndex + 1);
                }
                else
                {
                    selectionStart++;
                }

                this.UpdateTextBox(text, selectionStart);
                return this;
            }

            /// <summary>
            /// Backspace or Delete without a selection removes one character, taking the
            /// neighbouring digit when that character is a group space; a selection is removed
            /// whole. Example: "12 345" with the caret at 3 and Backspace gives "1 345".
            /// </summary>
            public IInteractionState ClearKey(Key key)
            {
                this._picker.GetNavigationValues(out int caret, out int length, out int entryCharacter, out int entryMagnitude);
            string pre = this._picker.ValueInput!.Text.Substring(0, caret);
            string post = this._picker.ValueInput.Text.Substring(caret + length);

            // If selection length is 0, the other 0-length state occurrences have been handled.
            if (length <= 0)
            {
                if (key == Key.Back)
                {
                    // Backspace at position 0 changes no text and only resets the overlay to plain
                    // text.
                    if (caret == 0)
                    {
                        this._picker.OverlayText!.Inlines.Clear();
                        this._picker.OverlayText.Text = this._picker.ValueInput.Text;
                        return this;
                    }
                    pre = this._picker.ValueInput.Text.Substring(0, caret - 1);
                    if (this._picker.ValueInput.Text[caret - 1] == ' ')
                    {
                        NationalInstruments.Core.Log.Assert(1828617639u, this._picker.ValueInput.Text.Length >= caret - 2, "Value should never start with a space!");
                        pre = this._picker.ValueInput.Text.Substring(0, caret - 2);
                        post = this._picker.ValueInput.Text.Substring(caret - 1);
                    }
                    caret--;
                }
                else if (key == Key.Delete)
                {
                    if (caret == this._picker.ValueInput.Text.Length)
                    {
                        return this;
                    }
                    post = this._picker.ValueInput.Text.Substring(caret + 1);
                    if (this._picker.ValueInput.Text[caret] == ' ')
                    {
                        NationalInstruments.Core.Log.Assert(2178391267u, this._picker.ValueInput.Text.Length >= caret + 2, "Value should never end with a space!");
                        post = this._picker.ValueInput.Text.Substring(caret + 2);
                    }
                }
            }

            string text = pre + post;
            // When the result has no separator, the deletion is redone on the trimmed text box
            // text (one character at or before the caret, or the selection). An empty result is
            // shown directly without parsing.
            if (!text.Contains(DigitPicker<TData>.DecimalSeparator))
            {
                this._picker.TrimLeadingZeros();
                caret = this._picker.ValueInput.SelectionStart;
                length = this._picker.ValueInput.SelectionLength;
                string newText = this._picker.ValueInput.Text;
                if (length == 0)
                {
                    if (key == Key.Back && caret == 0)
                    {
                        return this;
                    }
                    if (key == Key.Delete && caret == newText.Length)
                    {
                        return this;
                    }
                    length = 1;
                    if (key == Key.Back)
                    {
                        caret--;
                    }
                }

                newText = newText.Substring(0, caret) + newText.Substring(caret + length);
                if (string.IsNullOrEmpty(newText))
                {
                    this._picker.ValueInput.Text = newText;
                    this._picker.OverlayText!.Inlines.Clear();
                    this._picker.OverlayText.Text = newText;
                    return this;
                }

                this.UpdateTextBox(newText, caret);
                return this;
            }

            this.UpdateTextBox(text, caret);
            return this;
            }

            /// <summary>
            /// Return commits the visible text; Escape restores the previous target. Either way
            /// success is true and the state returns to hover with the digit overlay hidden.
            /// </summary>
            public IInteractionState CompleteKey(Key key, out bool success)
            {
                if (key == Key.Escape)
                {
                    this._picker._targetValue = this._picker._previousValue;
                }
                else if (key == Key.Return)
                {
                    this._picker.ChangeValueToCoercedVisibleValue();
                }
                success = true;
                return this._picker._hover!.MouseLeave();
            }

            /// <summary>
            /// A drag extends the selection from the current anchor; unlike the immediate state,
            /// the caret is not reset first.
            /// </summary>
            public IInteractionState MouseMove(MouseEventArgs e)
            {
                if (e.LeftButton != MouseButtonState.Pressed)
                {
                    return this;
                }
                int targetIndex = this._picker.TextIndexFromMouse(e);
                this._picker.SelectTo(targetIndex);
                return this;
            }

            /// <summary>
            /// The step goes through the immediate state, so a wheel step commits the digit change
            /// even while text edits are pending.
            /// </summary>
            public IInteractionState MouseWheel(MouseWheelEventArgs e)
            {
                return this._picker._immediate!.MouseWheel(e);
            }

            public IInteractionState MouseLeave()
            {
                return this;
            }

            /// <summary>
            /// Only places the caret; the selected arrow magnitude is left unchanged.
            /// </summary>
            public IInteractionState MouseDown(MouseEventArgs e)
            {
                this._picker.ValueInput!.CaretIndex = this._picker.TextIndexFromMouse(e);
                return this;
            }

            public IInteractionState DoubleClick()
            {
                this._picker.ValueInput!.SelectAll();
                return this;
            }

            /// <summary>
            /// Focus loss commits the visible text, then hands over to the immediate state, which
            /// returns the hover state.
            /// </summary>
            public IInteractionState LostFocus()
            {
                this._picker.ChangeValueToCoercedVisibleValue();
                return this._picker._immediate!.LostFocus();
            }

            public IInteractionState KeyboardShortcut(Key key)
            {
                return this;
            }

            /// <summary>
            /// Keeps the typed text visible while _targetValue tracks it. The text is parsed,
            /// reformatted and parsed again, and a typed leading minus is added back when
            /// formatting drops it (for example "-0"). Leading zeros left of the caret are then
            /// trimmed and the caret is moved off any position just after a space.
            /// </summary>
            private void UpdateTextBox(string text, int caret)
            {
                TData value = this._picker.ParseFormattedValue(text);
                string fullText = this._picker.FormatValue(value);
                if (!fullText.StartsWith("-", StringComparison.CurrentCulture) && text.StartsWith("-", StringComparison.CurrentCulture))
                {
                    fullText = "-" + fullText;
                }
                this._picker.ValueInput!.Text = text;
                this._picker._targetValue = this._picker.ParseFormattedValue(fullText);
                this._picker.ValueInput.CaretIndex = caret;
                this._picker.TrimLeadingZeros();
                this.SanitizeCaret();
                this._picker.RemoveOverlayText();
            }

            /// <summary>
            /// Moves the caret off a position just after a group space, so the next key edits a
            /// digit rather than the space.
            /// </summary>
            private void SanitizeCaret()
            {
                if (this._picker.ValueInput!.CaretIndex == 0)
                {
                    return;
                }

                if (this._picker.ValueInput.Text[this._picker.ValueInput.CaretIndex - 1] == ' ')
                {
                    this._picker.ValueInput.CaretIndex--;
                }
            }
        }

        /// <summary>
        /// Contract shared by the three states. Each input event returns the state that should
        /// handle the next event, and handlers that store the result move the control between
        /// hover, immediate and deferred editing.
        /// </summary>
        private interface IInteractionState
        {
            bool ShouldDeferUpdates { get; }
            IInteractionState NumericKey(Key key);
            IInteractionState NavigationKey(Key key);
            IInteractionState DecimalKey();
            IInteractionState ClearKey(Key key);
            IInteractionState CompleteKey(Key key, out bool success);
            IInteractionState MouseMove(MouseEventArgs e);
            IInteractionState MouseWheel(MouseWheelEventArgs e);
            IInteractionState MouseLeave();
            IInteractionState MouseDown(MouseEventArgs e);
            IInteractionState DoubleClick();
            IInteractionState LostFocus();
            IInteractionState KeyboardShortcut(Key key);
        }
    }
}

#pragma warning restore SA0084 // Enable "Code block does not have any meaningful content" warning

#pragma warning restore IDE0090 // Enable "Use 'new(...)'" warning

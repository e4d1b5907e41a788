/*
 * Provides a templated WPF control for picking a date and time of a generic value type, and
 * connects its template parts (commit, cancel and now buttons, a text box and a calendar) to one
 * interactor. OnApplyTemplate looks up each part by name and moves the event subscriptions from
 * the previous part to the new one. Nearly every handler passes its event straight to the
 * DateTimePickerInteractor created in the constructor. That interactor gets this control as its
 * target, and the explicit interface members give it the calendar and text box parts. Each change
 * to CurrentDateTime becomes FormattedValue text through the formatter of TimeStampParent, when
 * one is set.
 */
namespace NationalInstruments.Controls.Primitives
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Automation.Peers;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Input;
    using NationalInstruments.Controls.Internal;
    using NationalInstruments.Restricted;
    using Calendar = System.Windows.Controls.Calendar;
 
    /// <summary>
    /// A picker for date time
    /// </summary>
    [TemplatePart(Name = "PART_CommitButton", Type = typeof(Button))]
    [TemplatePart(Name = "PART_CancelButton", Type = typeof(Button))]
    [TemplatePart(Name = "PART_NowButton", Type = typeof(Button))]
    [TemplatePart(Name = "PART_DateTimeTextBox", Type = typeof(TextBox))]
    [TemplatePart(Name = "PART_DatePickerCalendar", Type = typeof(Calendar))]
    public abstract class DateTimePicker<TValue> : Control, IDateTimePickerInteractorTarget<TValue>
    {
         #region Constants

        internal const string LogCategory = "Date Time Picker";

        #endregion

        /// <summary>
        /// Created once in the constructor and never replaced, so the forwarding handlers below can
        /// use Interactor without a null check.
        /// </summary>
        private readonly DateTimePickerInteractor<TValue> _privateBackingFieldForProperty_Interactor;

        /// <summary>
        /// These hold the current template parts. Each stays null until OnApplyTemplate runs, and
        /// also when the template has no element of that name or the element is of another type,
        /// because each is read with an as cast.
        /// </summary>
        private Button _privateBackingFieldForProperty_CommitButton;
        private Button _privateBackingFieldForProperty_CancelButton;
        private Button _privateBackingFieldForProperty_NowButton;
        private TextBox _privateBackingFieldForProperty_DateTimeTextBox;
        private Calendar _privateBackingFieldForProperty_DatePickerCalendar;

        /// <summary>
        /// Identifies the <see cref="CurrentDateTime"/> dependency property.
        /// </summary>
        [SuppressMessage(
            "Microsoft.Design",
            "CA1000:DoNotDeclareStaticMembersOnGenericTypes",
            Justification = "Part of standard property implementation.")]
        public static readonly DependencyProperty CurrentDateTimeProperty =
            DependencyProperty.Register(
                "CurrentDateTime",
                typeof(TValue),
                typeof(DateTimePicker<TValue>),
                new PropertyMetadata(default(TValue), CurrentDateTimeChangedShim));

        /// <summary>
        /// Identifies the <see cref="CurrentDisplayDate"/> dependency property.
        /// </summary>
        [SuppressMessage(
            "Microsoft.Design",
            "CA1000:DoNotDeclareStaticMembersOnGenericTypes",
            Justification = "Part of standard property implementation.")]
        public static readonly DependencyProperty CurrentDisplayDateProperty =
            DependencyProperty.Register(
                "CurrentDisplayDate",
                typeof(TValue),
                typeof(DateTimePicker<TValue>),
                new PropertyMetadata(default(TValue)));

        /// <summary>
        /// Identifies the <see cref="CurrentSelectedDate"/> dependency property.
        /// </summary>
        [SuppressMessage(
            "Microsoft.Design",
            "CA1000:DoNotDeclareStaticMembersOnGenericTypes",
            Justification = "Part of standard property implementation.")]
        public static readonly DependencyProperty CurrentSelectedDateProperty =
            DependencyProperty.Register(
                "CurrentSelectedDate",
                typeof(TValue),
                typeof(DateTimePicker<TValue>),
                new PropertyMetadata(default(TValue)));

        /// <summary>
        /// Identifies the <see cref="TimeStampParent"/> dependency property.
        /// </summary>
        [SuppressMessage(
            "Microsoft.Design",
            "CA1000:DoNotDeclareStaticMembersOnGenericTypes",
            Justification = "Part of standard property implementation.")]
        public static readonly DependencyProperty TimeStampParentProperty =
            DependencyProperty.Register(
                "TimeStampParent",
                typeof(ITimeStampTextBox<TValue>),
                typeof(DateTimePicker<TValue>),
                new PropertyMetadata(null));

        /// <summary>
        /// The key is private, so only the private FormattedValue setter in this class can write
        /// the value; outside code sees only the read-only FormattedValueProperty.
        /// </summary>
        private static readonly DependencyPropertyKey FormattedValuePropertyKey =
            DependencyProperty.RegisterReadOnly(
                "FormattedValue",
                typeof(string),
                typeof(DateTimePicker<TValue>),
                new PropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="FormattedValue"/> dependency property.
        /// </summary>
        [SuppressMessage(
            "Microsoft.Design",
            "CA1000:DoNotDeclareStaticMembersOnGenericTypes",
            Justification = "Part of standard property implementation.")]
        public static readonly DependencyProperty FormattedValueProperty = FormattedValuePropertyKey.DependencyProperty;

        /// <summary>
        /// Passes the key and e.OriginalSource, the innermost element that raised the event, so the
        /// interactor sees which inner element had the key press; the base Control handling is not
        /// called here.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            Interactor.HandleKeyDown(e.Key, e.OriginalSource);
        }

        /// <summary>
        /// On currentDateTime property changed.
        /// </summary>
        private void OnCurrentDateTimeChanged()
        {
            // With no TimeStampParent the change is ignored and FormattedValue keeps its old text,
            // which starts as null. TimeStampParentProperty has no change callback, so setting the
            // parent later does not format the current value until CurrentDateTime changes again.
            if (TimeStampParent != null)
            {
                // Uses the thread's current culture at the moment of the change, so a later
                // culture change shows only after the next value change.
                FormattedValue = TimeStampParent.ValueFormatter.Format(
                    CurrentDateTime,
                    new ValuePresenterArgs(this, CultureInfo.CurrentCulture));
            }
        }

        private void OnLoaded(object source, RoutedEventArgs e)
        {
            // Subscribed in InitializeInstance, so this runs every time the control is loaded into
            // an element tree, which WPF can do more than once.
            Interactor.HandleLoaded();
        }

        /// <summary>
        /// On date time textBox preview lost keyboard focus.
        /// </summary>
        private void OnDateTimeTextBoxPreviewLostKeyboardFocus(object sender, RoutedEventArgs e)
        {
            // PreviewLostKeyboardFocus tunnels and fires before focus actually leaves the text
            // box, so the interactor is told before the new element gets focus, not on each edit.
            Interactor.HandleDateTimeTextBoxLostFocus();
        }

        /// <summary>
        /// On date picker calendar display mode changed.
        /// </summary>
        private void OnDatePickerCalendarDisplayModeChanged(object sender, CalendarModeChangedEventArgs e)
        {
            // Both modes are passed, for example Month as old and Year as new, so the interactor
            // knows which way the calendar moved.
            Interactor.HandleDatePickerCalendarDisplayModeChanged(e.OldMode, e.NewMode);
        }

        private void OnDatePickerCalendarDisplayDateChanged(object sender, CalendarDateChangedEventArgs e)
        {
            // Only the fact of the change is forwarded; the old and new dates in the event
            // arguments are dropped.
            Interactor.HandleDatePickerCalendarDisplayDateChanged();
        }

        private void OnDatePickerCalendarSelectedDatesChanged(object sender, SelectionChangedEventArgs e)
        {
            // Selection changes are forwarded without the added or removed items carried in the
            // event arguments.
            Interactor.HandleDatePickerCalendarSelectedDatesChanged();
        }

        /// <summary>
        /// Event handler for the CancelButton.Click event.
        /// </summary>
        private void OnCancelButtonClick(object sender, RoutedEventArgs e)
        {
            // Raised only if the current template supplied PART_CancelButton; without that part
            // this handler is never attached.
            Interactor.HandleCancelButtonClick();
        }

        /// <summary>
        /// Event handler for the NowButton.Click event.
        /// </summary>
        private void OnNowButtonClick(object sender, RoutedEventArgs e)
        {
            // Raised only if the current template supplied PART_NowButton.
            Interactor.HandleNowButtonClick();
        }

        /// <summary>
        /// Event handler for the CommitButton.Click event.
        /// </summary>
        private void OnCommitButtonClick(object sender, RoutedEventArgs e)
        {
            // Raised only if the current template supplied PART_CommitButton.
            Interactor.HandleCommitButtonClick();
        }

        /// <summary>
        /// For the Calendar to respect mouse capture, we need to handle the
        /// PreviewMouseUp event so the first single click event doesn't increment its
        /// mode. This is a workaround for bug 292616., caused by the following behavior
        /// of calendar: Capturing the mouse in OnMouseLeftButtonDown always causes the
        /// first subsequent click to be ignored entirely by Calendar. This is because
        /// Calendar uses OnMouseLeftButtonUp instead of OnPreviewMouseLeftButtonUp, it
        /// only increments the mode for OnMouseUp events for which IsMouseCaptured is
        /// false. After the first single click capture is released so subsequent clicks
        /// are not ignored. This means that a single click on a button will always behave
        /// like a double click, incrementing the mode twice, and a double click will
        /// increment the mode an amount dependent on movement of the mouse after pressed.
        /// </summary>
        private void OnDatePickerCalendarPreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            // OnMouseLeftButtonUp seems to be invoked after this, so
            // handle the PreviewMouseUp to get in before the Calendar ignores it.
            base.OnPreviewMouseUp(e);
            // Capture is released only when the calendar or one of its calendar items holds it;
            // capture held by any other element is left untouched.
            if (Mouse.Captured is Calendar || Mouse.Captured is CalendarItem)
            {
                Mouse.Capture(null);
            }
        }

        private void OnDatePickerCalendarKeyDown(object sender, KeyEventArgs e)
        {
            // Unlike OnKeyDown this passes e.Source, which can differ from the element that first
            // raised the key. Because it is subscribed to PreviewKeyDown, it sees keys before the
            // calendar's own key handling.
            Interactor.HandleKeyDown(e.Key, e.Source);
        }

        /// <summary>
        /// Invokes a validation check on the current process.
        /// </summary>
        internal virtual IProxyLicenser LicenseCheck()
        {
            // Virtual so each derived type can supply a licenser built for its own type. It is
            // called from the constructor, so an override runs before the derived constructor body
            // and must not depend on derived instance state.
            return new WpfStandardLicenser(typeof(DateTimePicker<TValue>));
        }

        #region Explicit Interactor Target Implementation

        [SuppressMessage(
            "StyleCop.CSharp.DocumentationRules",
            "SA1604:ElementDocumentationMustHaveSummary",
            Justification = "Bug in rule")]
        Calendar IDateTimePickerInteractorTarget<TValue>.DatePickerCalendar
        {
            // The explicit implementation lets the interactor reach the protected calendar through
            // the interface without making it public; it returns null until a template with that
            // part is applied.
            get { return DatePickerCalendar; }
        }

        [SuppressMessage(
            "StyleCop.CSharp.DocumentationRules",
            "SA1604:ElementDocumentationMustHaveSummary",
            Justification = "Bug in rule")]
        TextBox IDateTimePickerInteractorTarget<TValue>.DateTimeTextBox
        {
            // Same as DatePickerCalendar: this exposes the protected text box to the interactor
            // and is null before the template supplies it.
            get { return DateTimeTextBox; }
        }

        #endregion

        [SuppressMessage(
            "Microsoft.Performance",
            "CA1810:InitializeReferenceTypeStaticFieldsInline",
            Justification = "AUTOGEN: Initializes static members.")]
        static DateTimePicker()
        {
            // Turns off IsTabStop for this type and, unless they override it, its subclasses, so
            // Tab navigation does not stop on the picker itself.
            KeyboardNavigation.IsTabStopProperty.OverrideMetadata(typeof(DateTimePicker<TValue>), new FrameworkPropertyMetadata(false));
        }

        [SuppressMessage(
            "Microsoft.Usage",
            "CA2214:DoNotCallOverridableMethodsInConstructors",
            Justification = "The license check, when implemented properly, will never have consequences from a virtual method call.")]
        protected DateTimePicker()
        {
            // The interactor is built before InitializeInstance so it already exists when the
            // Loaded handler is attached; the readonly field is assigned only here.
            _privateBackingFieldForProperty_Interactor = new DateTimePickerInteractor<TValue>(this);
            InitializeInstance();
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // Each part is swapped the same way: remember the old part, read the new one from the
            // template, then let the matching Initialize method unsubscribe from the old and
            // subscribe to the new. Reading the old value before reassigning the field lets a
            // re-applied template drop the handlers from discarded parts.
            Button commitButtonTemp = CommitButton;
            _privateBackingFieldForProperty_CommitButton = GetTemplateChild("PART_CommitButton") as Button;
            InitializeCommitButton(commitButtonTemp, CommitButton);

            Button cancelButtonTemp = CancelButton;
            _privateBackingFieldForProperty_CancelButton = GetTemplateChild("PART_CancelButton") as Button;
            InitializeCancelButton(cancelButtonTemp, CancelButton);

            Button nowButtonTemp = NowButton;
            _privateBackingFieldForProperty_NowButton = GetTemplateChild("PART_NowButton") as Button;
            InitializeNowButton(nowButtonTemp, NowButton);

            TextBox dateTimeTextBoxTemp = DateTimeTextBox;
            _privateBackingFieldForProperty_DateTimeTextBox = GetTemplateChild("PART_DateTimeTextBox") as TextBox;
            InitializeDateTimeTextBox(dateTimeTextBoxTemp, DateTimeTextBox);

            Calendar datePickerCalendarTemp = DatePickerCalendar;
            _privateBackingFieldForProperty_DatePickerCalendar = GetTemplateChild("PART_DatePickerCalendar") as Calendar;
            InitializeDatePickerCalendar(datePickerCalendarTemp, DatePickerCalendar);
        }

        private void InitializeInstance()
        {
            // LicenseCheck is virtual, so the licenser passed here is built for the most derived
            // type that overrides it.
            this.VerifyLicense(LicenseCheck());

            // for integration testing
            Loaded += OnLoaded;
        }

        /// <summary>
        /// Gets the DateTimePickerInteractor instance for this object.
        /// </summary>
        internal DateTimePickerInteractor<TValue> Interactor
        {
            get
            {
                return _privateBackingFieldForProperty_Interactor;
            }
        }

        #region Properties

        /// <summary>
        /// Gets or sets the currently selected DateTime.
        /// </summary>
        public TValue CurrentDateTime
        {
            get
            {
                // Until set, the value is default(TValue); for DateTime that is DateTime.MinValue.
                return (TValue)GetValue(CurrentDateTimeProperty);
            }
            set
            {
                // Setting an equal value again does not raise the change callback, so
                // FormattedValue is recomputed only on real changes.
                SetValue(CurrentDateTimeProperty, value);
            }
        }

        /// <summary>
        /// Static callback from the CurrentDateTimeProperty metadata. It only routes to the
        /// instance method, and the cast holds because the property is registered with this owner
        /// type.
        /// </summary>
        private static void CurrentDateTimeChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((DateTimePicker<TValue>)d).OnCurrentDateTimeChanged();
        }

        /// <summary>
        /// Gets or sets the currently displayed date.
        /// </summary>
        public TValue CurrentDisplayDate
        {
            get
            {
                // Stored apart from CurrentDateTime and CurrentSelectedDate; nothing in this class
                // keeps the three values in sync.
                return (TValue)GetValue(CurrentDisplayDateProperty);
            }
            set
            {
                SetValue(CurrentDisplayDateProperty, value);
            }
        }

        /// <summary>
        /// Accesses the currently selected DateTime.
        /// </summary>
        public TValue CurrentSelectedDate
        {
            get
            {
                return (TValue)GetValue(CurrentSelectedDateProperty);
            }

            set
            {
                SetValue(CurrentSelectedDateProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the parent TimeStampTextBox.
        /// </summary>
        public ITimeStampTextBox<TValue> TimeStampParent
        {
            get { return (ITimeStampTextBox<TValue>)GetValue(TimeStampParentProperty); }
            set { SetValue(TimeStampParentProperty, value); }
        }

        /// <summary>
        /// Gets the formatted value.
        /// </summary>
        public string FormattedValue
        {
            get { return (string)GetValue(FormattedValueProperty); }
            // Writes through FormattedValuePropertyKey, the only way to set a read-only dependency
            // property.
            private set { SetValue(FormattedValuePropertyKey, value); }
        }

        #endregion

        #region Template Parts

        /// <summary>
        /// Gets the <see cref="Button"/> associated with the part name "PART_CommitButton".
        /// </summary>
        protected Button CommitButton
        {
            get { return _privateBackingFieldForProperty_CommitButton; }
        }

        [SuppressMessage(
            "Microsoft.Usage",
            "CA1801:ReviewUnusedParameters",
            Justification = "Partial method definitions are not required to use method parameters.")]
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", 
            "LRM009:ConsiderUsingWeakEventRegistration", 
            Justification = "Template parts are guaranteed to be local to the control.")]
        private void InitializeCommitButton(Button oldCommitButton, Button newCommitButton)
        {
            // Unsubscribing from the old button before subscribing to the new one keeps one Click
            // handler on the current button when the template is re-applied; the parts below
            // follow the same pattern.
            oldCommitButton.IfNotNull(bt => bt.Click -= OnCommitButtonClick);
            newCommitButton.IfNotNull(bt => bt.Click += OnCommitButtonClick);
        }
        /// <summary>
        /// Gets the <see cref="Button"/> associated with the part name "PART_CancelButton".
        /// </summary>
        protected Button CancelButton
        {
            get { return _privateBackingFieldForProperty_CancelButton; }
        }

        [SuppressMessage(
            "Microsoft.Usage",
            "CA1801:ReviewUnusedParameters",
            Justification = "Partial method definitions are not required to use method parameters.")]
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", 
            "LRM009:ConsiderUsingWeakEventRegistration",
            Justification = "Template parts are guaranteed to be local to the control.")]
        private void InitializeCancelButton(Button oldCancelButton, Button newCancelButton)
        {
            oldCancelButton.IfNotNull(bt => bt.Click -= OnCancelButtonClick);
            newCancelButton.IfNotNull(bt => bt.Click += OnCancelButtonClick);
        }
        /// <summary>
        /// Gets the <see cref="Button"/> associated with the part name "PART_NowButton".
        /// </summary>
        protected Button NowButton
        {
            get { return _privateBackingFieldForProperty_NowButton; }
        }

        [SuppressMessage(
            "Microsoft.Usage",
            "CA1801:ReviewUnusedParameters",
            Justification = "Partial method definitions are not required to use method parameters.")]
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", 
            "LRM009:ConsiderUsingWeakEventRegistration", 
            Justification = "Template parts are guaranteed to be local to the control.")]
        private void InitializeNowButton(Button oldNowButton, Button newNowButton)
        {
            oldNowButton.IfNotNull(bt => bt.Click -= OnNowButtonClick);
            newNowButton.IfNotNull(bt => bt.Click += OnNowButtonClick);
        }
        /// <summary>
        /// Gets the <see cref="TextBox"/> associated with the part name "PART_DateTimeTextBox".
        /// </summary>
        protected TextBox DateTimeTextBox
        {
            get { return _privateBackingFieldForProperty_DateTimeTextBox; }
        }

        [SuppressMessage(
            "Microsoft.Usage",
            "CA1801:ReviewUnusedParameters",
            Justification = "Partial method definitions are not required to use method parameters.")]
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", 
            "LRM009:ConsiderUsingWeakEventRegistration",
            Justification = "Template parts are guaranteed to be local to the control.")]
        private void InitializeDateTimeTextBox(TextBox oldDateTimeTextBox, TextBox newDateTimeTextBox)
        {
            oldDateTimeTextBox.IfNotNull(dt => dt.PreviewLostKeyboardFocus -= OnDateTimeTextBoxPreviewLostKeyboardFocus);
            newDateTimeTextBox.IfNotNull(dt => dt.PreviewLostKeyboardFocus += OnDateTimeTextBoxPreviewLostKeyboardFocus);
        }
        /// <summary>
        /// Gets the <see cref="Calendar"/> associated with the part name "PART_DatePickerCalendar".
        /// </summary>
        protected Calendar DatePickerCalendar
        {
            get { return _privateBackingFieldForProperty_DatePickerCalendar; }
        }

        [SuppressMessage(
            "Microsoft.Usage",
            "CA1801:ReviewUnusedParameters",
            Justification = "Partial method definitions are not required to use method parameters.")]
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", 
            "LRM009:ConsiderUsingWeakEventRegistration",
            Justification = "Template parts are guaranteed to be local to the control.")]
        private void InitializeDatePickerCalendar(Calendar oldDatePickerCalendar, Calendar newDatePickerCalendar)
        {
            // The five removals here must match the five subscriptions in the branch below. A
            // handler added to only one list would stay on a discarded calendar or be attached
            // twice.
            if (oldDatePickerCalendar != null)
            {
                oldDatePickerCalendar.SelectedDatesChanged -= OnDatePickerCalendarSelectedDatesChanged;
                oldDatePickerCalendar.DisplayDateChanged -= OnDatePickerCalendarDisplayDateChanged;
                oldDatePickerCalendar.DisplayModeChanged -= OnDatePickerCalendarDisplayModeChanged;
                oldDatePickerCalendar.PreviewMouseUp -= OnDatePickerCalendarPreviewMouseUp;
                oldDatePickerCalendar.PreviewKeyDown -= OnDatePickerCalendarKeyDown;
            }

            if (newDatePickerCalendar != null)
            {
                newDatePickerCalendar.SelectedDatesChanged += OnDatePickerCalendarSelectedDatesChanged;
                newDatePickerCalendar.DisplayDateChanged += OnDatePickerCalendarDisplayDateChanged;
                newDatePickerCalendar.DisplayModeChanged += OnDatePickerCalendarDisplayModeChanged;
                // PreviewMouseUp tunnels, so OnDatePickerCalendarPreviewMouseUp runs before the
                // calendar's own bubbling mouse-up handling.
                newDatePickerCalendar.PreviewMouseUp += OnDatePickerCalendarPreviewMouseUp;
                newDatePickerCalendar.PreviewKeyDown += OnDatePickerCalendarKeyDown;
            }
        }
        #endregion
    }
}

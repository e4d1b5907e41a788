using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Core;
using NationalInstruments.Restricted;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Represents a customizable selector control that can be set into various visualization styles
    /// or used with different selector templates.
    /// </summary>
    [DefaultProperty(nameof(Value))]
    [TemplatePart(Name = "PART_SelectorComboBox", Type = typeof(ComboBox))]
    [TemplatePart(Name = "PART_RingPopup", Type = typeof(Popup))]
    [TemplatePart(Name = "PART_RingItemsControl", Type = typeof(ListBox))]
    public class LVSelector : Control, IInteractiveTemplateOwner, IServiceProvider, IControlCommandDispatchTarget,
        ILVSelectorInteractorTarget, IValueControl<object>, ISelectorItemListenerTarget
    {
        #region Private Fields

        readonly LVSelectorInteractor _interactor;
        readonly ScopedVariable<object> _commandParameter = new ScopedVariable<object>($"{nameof(LVSelector)} Control IControlCommandDispatchTarget Command Parameter");
        bool _canSwitchToFastTemplateNow = true;
        readonly ScopedVariable<PropertyChangeSource> _valueChangeSource = new ScopedVariable<PropertyChangeSource>("ValueChangeSource", PropertyChangeSource.Other);
        int? _previousSelectedIndex; // -1 indicates no value/ no selection
        string _committedText;
        bool _editingText;
        GuidelinePanel _renderedGuidelinePanel;
        RenderedTextElement _renderedTextElement;
        FrameworkElement _renderedNumericValue;
        GuidelineLayout _layout;

        #endregion

        #region Dependency Properties

        /// <summary>
        /// Identifies the <see cref="Value"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ValueProperty;

        static readonly DependencyPropertyKey SelectedSelectorInfoPropertyKey;

        /// <summary>
        /// Identifies the <see cref="SelectedSelectorInfo"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty SelectedSelectorInfoProperty;

        /// <summary>
        /// Identifies the <see cref="SelectorInfoItemsSource"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty SelectorInfoItemsSourceProperty;

        static readonly DependencyProperty BackingSelectorInfoItemsProperty;

        /// <summary>
        /// Identifies the <see cref="DisplayValue"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty DisplayValueProperty;

        /// <summary>
        /// Identifies the <see cref="DisabledIndexes"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty DisabledIndexesProperty;

        /// <summary>
        /// Identifies the <see cref="AllowUndefinedValueEntry"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty AllowUndefinedValueEntryProperty;

        /// <summary>
        /// Identifies the <see cref="IsTypeAheadEnabled"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsTypeAheadEnabledProperty;

        /// <summary>
        /// Identifies the <see cref="SelectedIndex"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty SelectedIndexProperty;

        /// <summary>
        /// Identifies the <see cref="VisualMode"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty VisualModeProperty;

        /// <summary>
        /// Identifies the <see cref="InteractionMode"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty InteractionModeProperty;

        /// <summary>
        /// Identifies the <see cref="NumericValueTemplate"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty NumericValueTemplateProperty;

        /// <summary>
        /// Identifies the <see cref="NumericValueWidth"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty NumericValueWidthProperty;

        /// <summary>
        /// Identifies the <see cref="ValueFormatter"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ValueFormatterProperty;

        /// <summary>
        /// Identifies the <see cref="IsPopupOpen"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsPopupOpenProperty;

        #endregion

        static LVSelector()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(LVSelector), new FrameworkPropertyMetadata(typeof(LVSelector)));
            ValueProperty = DependencyProperty.Register(nameof(Value), typeof(object), typeof(LVSelector), new PropertyMetadata(null, ValueChangedShim));
            SelectedSelectorInfoPropertyKey = DependencyProperty.RegisterReadOnly(nameof(SelectedSelectorInfo), typeof(SelectorInfo), typeof(LVSelector), new PropertyMetadata(null, SelectedSelectorInfoChangedShim));
            SelectedSelectorInfoProperty = SelectedSelectorInfoPropertyKey.DependencyProperty;
            SelectorInfoItemsSourceProperty = DependencyProperty.Register(nameof(SelectorInfoItemsSource), typeof(IEnumerable<SelectorInfo>), typeof(LVSelector), new PropertyMetadata(null, SelectorInfoItemsSourceChangedShim));
            BackingSelectorInfoItemsProperty = DependencyProperty.Register(nameof(BackingSelectorInfoItems), typeof(RangeObservableCollection<SelectorInfo>), typeof(LVSelector), new PropertyMetadata(null));
            DisplayValueProperty = DependencyProperty.Register(nameof(DisplayValue), typeof(object), typeof(LVSelector), new PropertyMetadata(null));
            DisabledIndexesProperty = DependencyProperty.Register(nameof(DisabledIndexes), typeof(IEnumerable<int>), typeof(LVSelector), new PropertyMetadata(null, DisabledIndexesChangedShim));
            AllowUndefinedValueEntryProperty = DependencyProperty.Register(nameof(AllowUndefinedValueEntry), typeof(bool), typeof(LVSelector), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsRender, AllowUndefinedValueEntryChangedShim));
            IsTypeAheadEnabledProperty = DependencyProperty.Register(nameof(IsTypeAheadEnabled), typeof(bool), typeof(LVSelector), new PropertyMetadata(true));
            // -1 means no selection, which matches an empty list at construction.
            SelectedIndexProperty = DependencyProperty.Register(nameof(SelectedIndex), typeof(int), typeof(LVSelector), new PropertyMetadata(-1, SelectedIndexChangedShim));
            VisualModeProperty = DependencyProperty.Register(nameof(VisualMode), typeof(SelectorVisualMode), typeof(LVSelector), new PropertyMetadata(SelectorVisualMode.RingStyle));
            // By default every interaction is enabled and the control is not read-only.
            InteractionModeProperty = DependencyProperty.Register(nameof(InteractionMode), typeof(SelectorInteractionModes), typeof(LVSelector),
                new PropertyMetadata(SelectorInteractionModes.ArrowKeys | SelectorInteractionModes.Keyboard | SelectorInteractionModes.MouseClick | SelectorInteractionModes.ScrollWheel | SelectorInteractionModes.ButtonClicks));
            NumericValueTemplateProperty = DependencyProperty.Register(nameof(NumericValueTemplate), typeof(DataTemplate), typeof(LVSelector), new PropertyMetadata(null));
            NumericValueWidthProperty = DependencyProperty.Register(nameof(NumericValueWidth), typeof(double), typeof(LVSelector), new FrameworkPropertyMetadata(40.0, FrameworkPropertyMetadataOptions.AffectsRender, NumericValueWidthChangedShim));
            ValueFormatterProperty = DependencyProperty.Register(nameof(ValueFormatter), typeof(string), typeof(LVSelector), new FrameworkPropertyMetadata("LV:G6", FrameworkPropertyMetadataOptions.AffectsRender, ValueFormatterChangedShim));
            IsPopupOpenProperty = DependencyProperty.Register(nameof(IsPopupOpen), typeof(bool), typeof(LVSelector), new PropertyMetadata(false, IsPopupOpenChangedShim));
            InitializeType();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LVSelector"/> class.
        /// </summary>
        public LVSelector()
        {
            _interactor = new LVSelectorInteractor(this);
            // The backing list exists from construction, so the handlers above can use it before
            // any template or source is set.
            BackingSelectorInfoItems = new RangeObservableCollection<SelectorInfo>();
        }

        #region Template

        /// <inheritdoc/>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // The old parts are captured before being replaced so their handlers can be detached.
            var oldSelectorComboBox = SelectorComboBox;
            SelectorComboBox = GetTemplateChild("PART_SelectorComboBox") as ComboBox;
            InitializeSelectorComboBox(oldSelectorComboBox, SelectorComboBox);

            var oldRingPopup = RingPopup;
            RingPopup = GetTemplateChild("PART_RingPopup") as Popup;
            InitializeRingPopup(oldRingPopup, RingPopup);

            RingItemsControl = GetTemplateChild("PART_RingItemsControl") as ListBox;
            // This must run after the parts are assigned, because it binds their ItemsSource to
            // the backing list.
            InitializeTemplateParts();
        }

        /// <summary>
        /// Registers the class command bindings of the <see cref="LVSelector"/>.
        /// </summary>
        static void InitializeType()
        {
            var commandBindings = new[]
            {
                new CommandBinding(ControlCommands.IncrementCommand, LVSelectorInteractor.ExecuteCommand, LVSelectorInteractor.CanExecuteCommand),
                new CommandBinding(ControlCommands.DecrementCommand, LVSelectorInteractor.ExecuteCommand, LVSelectorInteractor.CanExecuteCommand)
            };
            FrameworkExtensions.RegisterClassCommandBindings(typeof(LVSelector), commandBindings);
        }

        /// <summary>
        /// Connects the template parts to the selector info items and looks up the rendered parts.
        /// </summary>
        void InitializeTemplateParts()
        {
            SelectorComboBox.IfNotNull(sc => sc.ItemsSource = BackingSelectorInfoItems);
            RingItemsControl.IfNotNull(ic => ic.ItemsSource = BackingSelectorInfoItems);

            _renderedGuidelinePanel = GetTemplateChild("PART_RenderedGuidelinePanel") as GuidelinePanel;
            _renderedTextElement = GetTemplateChild("PART_RenderedTextElement") as RenderedTextElement;
            _renderedNumericValue = GetTemplateChild("PART_RenderedNumericValue") as FrameworkElement;
            // A cached layout is dropped on every template change, so OnRender builds a fresh one.
            _layout = null;
        }

        /// <summary>
        /// Gets the combo box template part.
        /// </summary>
        protected ComboBox SelectorComboBox { get; private set; }

        /// <summary>
        /// Attaches the event handlers to the new combo box and detaches them from the old one.
        /// </summary>
        /// <param name="oldSelectorComboBox">The old combo box.</param>
        /// <param name="newSelectorComboBox">The new combo box.</param>
        void InitializeSelectorComboBox(ComboBox oldSelectorComboBox, ComboBox newSelectorComboBox)
        {
            if (oldSelectorComboBox != null)
            {
                oldSelectorComboBox.GotKeyboardFocus -= OnSelectorGotKeyboardFocus;
                oldSelectorComboBox.LostKeyboardFocus -= OnSelectorLostKeyboardFocus;
                oldSelectorComboBox.KeyDown -= OnComboBoxKeyDown;
            }
            if (newSelectorComboBox != null)
            {
                // An arrow cursor replaces the text I-beam over the combo box.
                newSelectorComboBox.Cursor = Cursors.Arrow;
                newSelectorComboBox.GotKeyboardFocus += OnSelectorGotKeyboardFocus;
                newSelectorComboBox.LostKeyboardFocus += OnSelectorLostKeyboardFocus;
                newSelectorComboBox.KeyDown += OnComboBoxKeyDown;
            }
        }

        /// <summary>
        /// Gets the ring popup template part.
        /// </summary>
        protected Popup RingPopup { get; private set; }

        /// <summary>
        /// Attaches the event handlers to the new ring popup and detaches them from the old one.
        /// </summary>
        /// <param name="oldRingPopup">The old ring popup.</param>
        /// <param name="newRingPopup">The new ring popup.</param>
        void InitializeRingPopup(Popup oldRingPopup, Popup newRingPopup)
        {
            if (oldRingPopup != null)
            {
                oldRingPopup.MouseLeftButtonUp -= OnPopupMouseUp;
            }
            if (newRingPopup != null)
            {
                newRingPopup.MouseLeftButtonUp += OnPopupMouseUp;
            }
        }

        /// <summary>
        /// Gets the list box template part shown in the ring popup.
        /// </summary>
        protected ListBox RingItemsControl { get; private set; }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the value of the selector.
        /// </summary>
        public object Value
        {
            get { return GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        static void ValueChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((LVSelector)d).OnValueChanged(e.OldValue, e.NewValue);
        }

        /// <summary>
        /// Gets the currently selected selector info.
        /// </summary>
        public SelectorInfo SelectedSelectorInfo
        {
            get { return (SelectorInfo)GetValue(SelectedSelectorInfoProperty); }
            protected set { SetValue(SelectedSelectorInfoPropertyKey, value); }
        }

        static void SelectedSelectorInfoChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((LVSelector)d).OnSelectedSelectorInfoChanged((SelectorInfo)e.OldValue, (SelectorInfo)e.NewValue);
        }

        /// <summary>
        /// Gets or sets the selector info items shown by the selector.
        /// </summary>
        public IEnumerable<SelectorInfo> SelectorInfoItemsSource
        {
            get { return (IEnumerable<SelectorInfo>)GetValue(SelectorInfoItemsSourceProperty); }
            set { SetValue(SelectorInfoItemsSourceProperty, value); }
        }

        static void SelectorInfoItemsSourceChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((LVSelector)d).OnSelectorInfoItemsSourceChanged((IEnumerable<SelectorInfo>)e.OldValue, (IEnumerable<SelectorInfo>)e.NewValue);
        }

        /// <summary>
        /// Gets or sets the collection of selector info items including a user defined value.
        /// </summary>
        RangeObservableCollection<SelectorInfo> BackingSelectorInfoItems
        {
            get { return (RangeObservableCollection<SelectorInfo>)GetValue(BackingSelectorInfoItemsProperty); }
            set { SetValue(BackingSelectorInfoItemsProperty, value); }
        }

        /// <summary>
        /// Gets or sets the value shown by the selector.
        /// </summary>
        public object DisplayValue
        {
            get { return GetValue(DisplayValueProperty); }
            set { SetValue(DisplayValueProperty, value); }
        }

        /// <summary>
        /// Gets or sets the indexes of the items that are disabled.
        /// </summary>
        public IEnumerable<int> DisabledIndexes
        {
            get { return (IEnumerable<int>)GetValue(DisabledIndexesProperty); }
            set { SetValue(DisabledIndexesProperty, value); }
        }

        static void DisabledIndexesChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((LVSelector)d).OnDisabledIndexesChanged((IEnumerable<int>)e.OldValue, (IEnumerable<int>)e.NewValue);
        }

        /// <summary>
        /// Gets or sets a value indicating whether values that are not in the selector info items can be entered.
        /// </summary>
        public bool AllowUndefinedValueEntry
        {
            get { return (bool)GetValue(AllowUndefinedValueEntryProperty); }
            set { SetValue(AllowUndefinedValueEntryProperty, value); }
        }

        static void AllowUndefinedValueEntryChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((LVSelector)d).OnAllowUndefinedValueEntryChanged((bool)e.OldValue, (bool)e.NewValue);
        }

        /// <summary>
        /// Called when the <see cref="AllowUndefinedValueEntry"/> property value changes.
        /// </summary>
        /// <param name="oldValue">The old value of the property.</param>
        /// <param name="newValue">The new value of the property.</param>
        protected virtual void OnAllowUndefinedValueEntryChanged(bool oldValue, bool newValue)
        {
            OnAllowUndefinedValueEntryChanged();
        }

        void OnAllowUndefinedValueEntryChanged()
        {
            // Turning undefined entry off while a user-defined value is shown moves the selection
            // to the first entry.
            if (!AllowUndefinedValueEntry && SelectedSelectorInfo != null && SelectedSelectorInfo.IsUserDefined)
            {
                SelectedIndex = 0;
                SelectedSelectorInfo = BackingSelectorInfoItems.ElementAt(0);
                UpdateDisplayValue();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether type ahead is enabled.
        /// </summary>
        public bool IsTypeAheadEnabled
        {
            get { return (bool)GetValue(IsTypeAheadEnabledProperty); }
            set { SetValue(IsTypeAheadEnabledProperty, value); }
        }

        /// <summary>
        /// Gets or sets the index of the selected item.
        /// </summary>
        public int SelectedIndex
        {
            get { return (int)GetValue(SelectedIndexProperty); }
            set { SetValue(SelectedIndexProperty, value); }
        }

        static void SelectedIndexChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((LVSelector)d).OnSelectedIndexChanged((int)e.OldValue, (int)e.NewValue);
        }

        /// <summary>
        /// Called when the <see cref="SelectedIndex"/> property value changes.
        /// </summary>
        /// <param name="oldValue">The old value of the property.</param>
        /// <param name="newValue">The new value of the property.</param>
        protected virtual void OnSelectedIndexChanged(int oldValue, int newValue)
        {
            OnSelectedIndexChanged();
        }

        void OnSelectedIndexChanged()
        {
            // The valid range is -1 (no selection) up to Count - 1 of the backing list, which
            // includes a user-defined entry if there is one.
            DalneLix.GuardValue(SelectedIndex, "Selected index of the control")
                .Satisfies(SelectedIndex < BackingSelectorInfoItems.Count && SelectedIndex >= -1, "The SelectedIndex value is out of range.");

            if (SelectedIndex != -1)
            {
                var selectorInfo = BackingSelectorInfoItems[SelectedIndex];
                // The guard avoids re-setting the same info, which would otherwise re-run the
                // subscription in OnSelectedSelectorInfoChanged.
                if (!selectorInfo.Equals(SelectedSelectorInfo))
                {
                    SelectedSelectorInfo = selectorInfo;
                }
                if (RingItemsControl?.Items != null && RingItemsControl.Items.Count > SelectedIndex)
                {
                    RingItemsControl.ScrollIntoView(RingItemsControl.Items[SelectedIndex]);
                }
                UpdateDisplayValue();
            }

            // While the user is typing, Value is not pushed on every selection change. It is set
            // when the text is committed.
            if (!_editingText)
            {
                TrySetValueFromSelectorInfo(SelectedSelectorInfo, false);
            }
        }

        /// <summary>
        /// Gets or sets the visual mode of the selector.
        /// </summary>
        public SelectorVisualMode VisualMode
        {
            get { return (SelectorVisualMode)GetValue(VisualModeProperty); }
            set { SetValue(VisualModeProperty, value); }
        }

        /// <summary>
        /// Gets or sets the ways the user can interact with the selector.
        /// </summary>
        public SelectorInteractionModes InteractionMode
        {
            get { return (SelectorInteractionModes)GetValue(InteractionModeProperty); }
            set { SetValue(InteractionModeProperty, value); }
        }

        /// <summary>
        /// Gets or sets the template used to show the numeric value.
        /// </summary>
        public DataTemplate NumericValueTemplate
        {
            get { return (DataTemplate)GetValue(NumericValueTemplateProperty); }
            set { SetValue(NumericValueTemplateProperty, value); }
        }

        /// <summary>
        /// Gets or sets the width of the numeric value.
        /// </summary>
        public double NumericValueWidth
        {
            get { return (double)GetValue(NumericValueWidthProperty); }
            set { SetValue(NumericValueWidthProperty, value); }
        }

        static void NumericValueWidthChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((LVSelector)d).OnNumericValueWidthChanged((double)e.OldValue, (double)e.NewValue);
        }

        /// <summary>
        /// Called when the <see cref="NumericValueWidth"/> property value changes.
        /// </summary>
        /// <param name="oldValue">The old value of the property.</param>
        /// <param name="newValue">The new value of the property.</param>
        protected virtual void OnNumericValueWidthChanged(double oldValue, double newValue)
        {
        }

        /// <summary>
        /// Gets or sets the format string used for the value.
        /// </summary>
        public string ValueFormatter
        {
            get { return (string)GetValue(ValueFormatterProperty); }
            set { SetValue(ValueFormatterProperty, value); }
        }

        static void ValueFormatterChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((LVSelector)d).OnValueFormatterChanged((string)e.OldValue, (string)e.NewValue);
        }

        /// <summary>
        /// Called when the <see cref="ValueFormatter"/> property value changes.
        /// </summary>
        /// <param name="oldValue">The old value of the property.</param>
        /// <param name="newValue">The new value of the property.</param>
        protected virtual void OnValueFormatterChanged(string oldValue, string newValue)
        {
        }

        /// <summary>
        /// Gets or sets a value indicating whether the popup is open.
        /// </summary>
        public bool IsPopupOpen
        {
            get { return (bool)GetValue(IsPopupOpenProperty); }
            set { SetValue(IsPopupOpenProperty, value); }
        }

        static void IsPopupOpenChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((LVSelector)d).OnIsPopupOpenChanged((bool)e.OldValue, (bool)e.NewValue);
        }

        #endregion

        #region Events

        /// <summary>
        /// Occurs when the value of the selector has changed.
        /// </summary>
        public event EventHandler<ValueChangedEventArgs<object>> ValueChanged;

        /// <summary>
        /// Raises the <see cref="ValueChanged"/> event.
        /// </summary>
        /// <param name="e">The event arguments.</param>
        protected virtual void OnValueChanged(ValueChangedEventArgs<object> e)
        {
            DalneLix.NotNull(DalneLix.GuardParam(e, nameof(e)));
            ValueChanged?.Invoke(this, e);
        }

        /// <summary>
        /// Occurs when the value of the selector is changing.
        /// </summary>
        public event EventHandler<ValueChangingEventArgs<object>> ValueChanging;

        /// <summary>
        /// Raises the <see cref="ValueChanging"/> event.
        /// </summary>
        /// <param name="e">The event arguments.</param>
        protected virtual void OnValueChanging(ValueChangingEventArgs<object> e)
        {
            DalneLix.NotNull(DalneLix.GuardParam(e, nameof(e)));
            ValueChanging?.Invoke(this, e);
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// Process LostKeyboardFocus event for the <see cref="SelectorComboBox"/>.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">A <see cref="KeyboardFocusChangedEventArgs" /> that contains the event data.</param>
        void OnSelectorLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            if (SelectorComboBox != null)
            {
                // The flag is cleared before CommitValue. That way the SelectedIndex change it
                // causes pushes Value through OnSelectedIndexChanged. The saved flag then forces
                // one more set only if the user actually typed.
                var editingText = _editingText;
                _editingText = false;
                CommitValue(ComboBoxText);
                TrySetValueFromSelectorInfo(SelectedSelectorInfo, editingText);
            }
            // A null _committedText makes IsChangePending false until focus returns.
            _committedText = null;
        }

        /// <summary>
        /// Process GotKeyboardFocus event for the <see cref="SelectorComboBox"/>.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">A <see cref="KeyboardFocusChangedEventArgs" /> that contains the event data.</param>
        void OnSelectorGotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            if (SelectorComboBox != null)
            {
                // The text at focus time is the baseline for IsChangePending and for cancelling.
                _committedText = ComboBoxText;
            }
        }

        /// <summary>
        /// Processes KeyDown event for the Selector Combo Box.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">A <see cref="KeyEventArgs" /> that contains the event data.</param>
        void OnComboBoxKeyDown(object sender, KeyEventArgs e)
        {
            // Once set, the flag stays set until a commit or focus loss clears it, so any typed
            // key marks the text as being edited.
            _editingText |= KeyboardHelpers.IsTextKey(e.Key);
        }

        /// <summary>
        /// Called when the cursor for this control is requested to be set.
        /// Determines the appropriate cursor depending on the interaction and visual mode that this 
        /// <see cref="LVSelector"/> is set to. Also sets the cursor over the Combo Box in
        /// ComboBox mode to an Arrow instead of an I-beam.
        /// </summary>
        protected override void OnQueryCursor(QueryCursorEventArgs e)
        {
            base.OnQueryCursor(e);

            if (_interactor.QueryCursor(e.OriginalSource, out var cursor))
            {
                e.Cursor = cursor;
                e.Handled = true;
            }
        }

        /// <summary>
        /// Called when <see cref="SelectorInfoItemsSource"/> has changed.
        /// </summary>
        /// <param name="oldInfoCollection"> The old selector info collection.</param>
        /// <param name="newInfoCollection"> The new selector info collection.</param>
        void OnSelectorInfoItemsSourceChanged(IEnumerable<SelectorInfo> oldInfoCollection, IEnumerable<SelectorInfo> newInfoCollection)
        {
            // The backing list is a copy of the source, so the user-defined entry is lost here and
            // re-added below if Value is set.
            BackingSelectorInfoItems.Clear();

            if (SelectorInfoItemsSource != null)
            {
                BackingSelectorInfoItems.AddRange(SelectorInfoItemsSource);
            }

            if (oldInfoCollection is INotifyCollectionChanged oldNotifier)
            {
                oldNotifier.CollectionChanged -= OnSelectorInfoItemsCollectionChanged;
            }
            if (newInfoCollection is INotifyCollectionChanged newNotifier)
            {
                newNotifier.CollectionChanged += OnSelectorInfoItemsCollectionChanged;
            }

            // With a Value already set, the selection follows that value. Without one, the first
            // entry is selected, if any.
            if (Value != null)
            {
                UpdateSelectorInfoItemsCollectionForCustomValue();
            }
            else
            {
                // set the initial selection to 0th index, if the selector info collection is not empty. Otherwise, do
                // nothing.
                SetInitialValue();
            }
        }

        /// <summary>
        /// Set the initial value of the <see cref="LVSelector"/>.
        /// </summary>
        private void SetInitialValue()
        {
            // An empty list leaves SelectedIndex at -1.
            if (BackingSelectorInfoItems.Count > 0)
            {
                SelectedIndex = 0;
                UpdateDisplayValue();
            }
        }

        /// <summary>
        /// Called when the selector info items collection for this control has changed.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The event args.</param>
        void OnSelectorInfoItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Any change in the source rebuilds the whole backing copy, then puts the user-defined
            // entry back for the current Value. This handler is attached only to the current
            // source, so SelectorInfoItemsSource is the collection that raised the event.
            BackingSelectorInfoItems.Clear();
            BackingSelectorInfoItems.AddRange(SelectorInfoItemsSource);
            UpdateSelectorInfoItemsCollectionForCustomValue();
        }

        /// <summary>
        /// Updates the <see cref="BackingSelectorInfoItems"/> if there are any updates to the <see cref="Value"/>.
        /// </summary>
        protected virtual void UpdateSelectorInfoItemsCollectionForCustomValue()
        {
            if (Value != null)
            {
                var valueMatchedInfo = BackingSelectorInfoItems.Where(t => t.Value.Equals(Value));
                var indexOfSelectorInfo = GetIndexOfSelectorInfoContainingValue(Value);
                var indexOfCustomValue = BackingSelectorInfoItems.IndexOf(ele => ele.IsUserDefined);

                // The custom entry now duplicates a defined entry with the same value. It is
                // dropped, and the defined entry is selected by looking it up again after the
                // removal.
                if (indexOfCustomValue != -1 && valueMatchedInfo.Count() > 1 && BackingSelectorInfoItems[indexOfCustomValue].Value.Equals(Value))
                {
                    //remove custom value
                    BackingSelectorInfoItems.RemoveAt(indexOfCustomValue);
                    SelectedIndex = GetIndexOfSelectorInfoContainingValue(Value);
                }
                else if (indexOfSelectorInfo != -1)
                {
                    // If the index is already selected, setting it again raises no change
                    // callback. In that case SelectedSelectorInfo is refreshed explicitly, because
                    // the backing list may now hold a new object at that index.
                    var isSelectedIndex = SelectedIndex == indexOfSelectorInfo;
                    // Setting this triggers an update of display value in OnSelectedIndexChanged
                    SelectedIndex = indexOfSelectorInfo;
                    if (isSelectedIndex)
                    {
                        SelectedSelectorInfo = BackingSelectorInfoItems[indexOfSelectorInfo];
                    }
                }
                else
                {
                    var displayTest = FormatUndefinedValue(Value);
                    SelectedSelectorInfo = new SelectorInfo(displayTest, Value, true, true);
                    // At most one user-defined entry exists. An existing one is replaced in place,
                    // otherwise a new one is appended at the end.
                    if (indexOfCustomValue != -1)
                    {
                        BackingSelectorInfoItems[indexOfCustomValue] = SelectedSelectorInfo;
                    }
                    else
                    {
                        BackingSelectorInfoItems.Add(SelectedSelectorInfo);
                        // Set the last point in Selector Info.
                        indexOfCustomValue = BackingSelectorInfoItems.Count - 1;
                    }
                    // Setting this triggers an update of display value in OnSelectedIndexChanged
                    SelectedIndex = indexOfCustomValue;
                }
                UpdateDisplayValue();
            }
        }

        /// <summary>
        /// Process the mouse up events that occur in the popup panel.
        /// </summary>
        void OnPopupMouseUp(object sender, MouseButtonEventArgs e)
        {
            // If the user has clicked on the item, close the Ring Popup
            var listBoxItem = e.OriginalSource.AssertType<DependencyObject>().GetAncestorInclusive<ListBoxItem>();
            // The popup closes only when the click lands on the item that is selected. The event
            // is marked handled either way.
            if (listBoxItem != null && listBoxItem.IsSelected)
            {
                ShowRingPopupCore(false);
            }
            e.Handled = true;
        }

        /// <summary>
        /// Called when the <see cref="IsPopupOpen" /> changes.
        /// </summary>
        /// <param name="oldValue">Old value of the IsPopupOpen</param>
        /// <param name="newValue">New value of the IsPopupOpen</param>
        void OnIsPopupOpenChanged(bool oldValue, bool newValue)
        {
            if (newValue)
            {
                // This snapshot is what CancelValueChange restores. It is dropped when the popup
                // closes, so cancelling later does not reach an old selection.
                _previousSelectedIndex = SelectedIndex;
            }
            else
            {
                _previousSelectedIndex = null;
            }
        }

        /// <summary>
        /// Called when the <see cref="SelectedSelectorInfo"/> has changed.
        /// </summary>
        /// <param name="oldValue">The old selector info.</param>
        /// <param name="newValue">The new selector info.</param>
        void OnSelectedSelectorInfoChanged(SelectorInfo oldValue, SelectorInfo newValue)
        {
            if (oldValue != null)
            {
                oldValue.PropertyChanged -= SelectedSelectorInfoPropertyChanged;
            }

            if (newValue != null)
            {
                newValue.PropertyChanged += SelectedSelectorInfoPropertyChanged;
            }
        }

        /// <summary>
        /// Called when the property of the selected selector info has changed.
        /// </summary>
        /// <param name="sender">The Selector whose property has changed.</param>
        /// <param name="e">The property changed arguments.</param>
        void SelectedSelectorInfoPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only one reaction per notification: a label change refreshes the display, and
            // otherwise a value change is copied to Value.
            if (!DisplayValue.Equals(SelectedSelectorInfo.DisplayValue))
            {
                UpdateDisplayValue();
            }
            else if (!Value.Equals(SelectedSelectorInfo.Value))
            {
                Value = SelectedSelectorInfo.Value;
            }
        }

        #endregion

        #region ILVSelectorInteractionTarget

        /// <summary>
        /// Returns true if the selector in read only mode, false otherwise.
        /// </summary>
        public bool IsReadOnly => InteractionMode == SelectorInteractionModes.ReadOnly;

        /// <summary>
        /// ButtonClicks is not mapped here. These members cover typing, arrow keys, mouse click and
        /// scroll wheel only.
        /// </summary>
        bool ILVSelectorInteractorTarget.IsKeyboardTypingEnabled
            => InteractionMode.HasFlag(SelectorInteractionModes.Keyboard);

        bool ILVSelectorInteractorTarget.IsKeyboardIncrementDecrementEnabled
            => InteractionMode.HasFlag(SelectorInteractionModes.ArrowKeys);

        bool ILVSelectorInteractorTarget.IsMouseClickEnabled
            => InteractionMode.HasFlag(SelectorInteractionModes.MouseClick);

        bool ILVSelectorInteractorTarget.IsScrollWheelIncrementDecrementEnabled
            => InteractionMode.HasFlag(SelectorInteractionModes.ScrollWheel);

        #endregion

        #region Overrides

        /// <summary>
        /// Provides the preprocessing for parsed undefined values. It can be overridden by the derived class to
        /// show undefined values as strings with some formatting, for example.
        /// </summary>
        /// <param name="undefinedValue"> The parsed undefined value.</param>
        /// <returns> Returns the processed (or categorized text) version of this value.</returns>
        protected virtual object FormatUndefinedValue(object undefinedValue)
        {
            // Default is the identity.
            return undefinedValue;
        }

        /// <summary>
        /// This method allows the User Defined value to be different than the entered text. For example,
        /// A string selector that only accepts number values would try to parse the text as a number, and if 
        /// unsuccessful, it would parse the text as a string.
        /// </summary>
        /// <param name="input">The value provided by the Numeric</param>
        /// <param name="result">The parsed user input value.</param>
        /// <returns> True is successfully parsed. False, otherwise.</returns>
        protected virtual bool TryParseUserInput(string input, out object result)
        {
            result = input;
            return true;
        }

        /// <summary>
        /// Override this method to process the value. This method can be used by
        /// inheritors to coerce the value to an accepted value in this class.
        /// </summary>
        /// <param name="value">The target value.</param>
        /// <returns>The processed value.</returns>
        protected virtual object CoerceValue(object value)
        {
            // Default impl is the identity.
            return value;
        }

        /// <summary>
        /// Override this method to provide layout information to the editor.
        /// </summary>
        /// <param name="constraint">Constraint size of the available space.</param>
        /// <returns> Required size by the selector.</returns>
        protected override Size MeasureOverride(Size constraint)
        {
            if (_renderedGuidelinePanel != null)
            {
                _renderedGuidelinePanel.RenderData = GetRenderDataForLayout();
                if (_renderedTextElement != null)
                {
                    return GuidelineLayout.BeginLayout(
                        _renderedGuidelinePanel.RenderData,
                        _renderedTextElement.ToEnumerable(),
                        GuidelineCollection.GetHorizontalGuidelines(this),
                        GuidelineCollection.GetVerticalGuidelines(this),
                        constraint).MeasureAll();
                }
            }
            return base.MeasureOverride(constraint);
        }

        /// <summary>
        /// When overridden in a derived class, positions child elements and determines a size for a
        /// <see cref="FrameworkElement"/> derived class.
        /// </summary>
        /// <returns>The actual size that is used after the element is arranged in layout.</returns>
        protected override Size ArrangeOverride(Size arrangeBounds)
        {
            var returnValue = base.ArrangeOverride(arrangeBounds);
            // The swap check runs after the base arrange, so it sees the final layout.
            RenderHelpers.TrySwapTemplatesIfNecessary(this);
            return returnValue;
        }

        /// <summary>
        /// Called when this element should draw itself.
        /// Does the rendering for the <see cref="LVSelector"/>.
        /// </summary>
        protected override void OnRender(DrawingContext drawingContext)
        {
            // A layout prepared earlier is used for one render and then discarded.
            if (_layout != null)
            {
                _layout.RenderAll(this, drawingContext);
                _layout = null;
            }
            else
            {
                var uiElements = new List<UIElement>();
                var renderData = GetRenderDataForLayout();

                if (_renderedTextElement != null)
                {
                    uiElements.Add(_renderedTextElement);
                }
                // The numeric element is laid out only when undefined entries are allowed. That
                // property is registered with AffectsRender, so toggling it re-renders.
                if (_renderedNumericValue != null && AllowUndefinedValueEntry)
                {
                    uiElements.Add(_renderedNumericValue);
                }

                if (_renderedTextElement != null)
                {
                    if (renderData.Any() || uiElements.Any())
                    {
                        GuidelineLayout.BeginLayout(
                            renderData,
                            uiElements,
                            GuidelineCollection.GetHorizontalGuidelines(this),
                            GuidelineCollection.GetVerticalGuidelines(this),
                            RenderSize).RenderAll(this, drawingContext);
                    }
                }
            }
            base.OnRender(drawingContext);
        }

        /// <summary>
        /// Gets the render data list from the fast template to generate the guideline layout
        /// 
        /// We need to create a list of all the RenderData elements because we need to include all
        /// the elements in the layout.  Eg: increment/decrement, text, numeric element, dropdownbutton.
        /// </summary>
        /// <returns>
        /// List of render data elements from the fast template.
        /// </returns>
        List<NineGridData> GetRenderDataForLayout()
        {
            var renderData = new List<NineGridData>();

            // Without a background image, nothing is collected.
            var fastCommonData = CommonRenderProperties.GetBackgroundImage(this);
            if (fastCommonData == null)
            {
                return renderData;
            }

            fastCommonData.DataSource.ForEach(x => renderData.Add(x as NineGridData));

            // In indicator mode only the common background is used. Otherwise, the increment,
            // decrement, drop-down background and drop-down button images are appended in that
            // order. Collection stops at the first one missing, so later ones are left out.
            if (!ViewAppearance.GetRenderIndicator(this))
            {
                var fastNumericData = NumericRenderProperties.GetIncrementBackgroundImage(this);
                if (fastNumericData == null)
                {
                    return renderData;
                }
                fastNumericData.DataSource.ForEach(x => renderData.Add(x as NineGridData));

                fastNumericData = NumericRenderProperties.GetDecrementBackgroundImage(this);
                if (fastNumericData == null)
                {
                    return renderData;
                }
                fastNumericData.DataSource.ForEach(x => renderData.Add(x as NineGridData));

                var sweepImageData = LVSelectorRenderProperties.GetDropDownButtonBackgroundImage(this);
                if (sweepImageData == null)
                {
                    return renderData;
                }
                sweepImageData.DataSource.ForEach(x => renderData.Add(x as NineGridData));

                var sweepData = LVSelectorRenderProperties.GetDropDownButtonImage(this);
                if (sweepData == null)
                {
                    return renderData;
                }
                sweepData.DataSource.ForEach(x => renderData.Add(x as NineGridData));
            }

            return renderData;
        }

        /// <inheritdoc/>
        bool IControlCommandDispatchTarget.EnableDispatch => true;

        /// <inheritdoc/>
        InputBindingCollection IControlCommandDispatchTarget.InputBindings => InputBindings;

        /// <inheritdoc/>
        bool IControlCommandDispatchTarget.CanExecute(ICommand command)
        {
            // The parameter is read from the scoped variable that DispatchInputCommands fills
            // during dispatch.
            var isKeyboardInteractionCommand = ControlCommands.IsKeyboardInteraction(_commandParameter.Value);
            return LVSelectorInteractor.CanExecuteCommandCore(this, isKeyboardInteractionCommand);
        }


        /// <inheritdoc/>
        void IControlCommandDispatchTarget.Execute(ICommand command)
        {
            LVSelectorInteractor.ExecuteCommandCore(this, command);
        }

        /// <summary>
        /// Called before the <see cref="KeyDown"/> event occurs.
        /// </summary>
        /// <param name="e"> The event arguments.</param>
        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            base.OnPreviewKeyDown(e);

            // Interactor key handling runs first. Command dispatch runs afterwards even if the key
            // was already handled.
            if (_interactor.ExecuteKeyInteraction(e.Key))
            {
                e.Handled = true;
            }
            ControlCommands.DispatchInputCommands(this, e, _commandParameter);
        }

        /// <summary>
        /// This event doesn't occur in the Selector Control. We should always mark the event as handled if the
        /// <see cref="RingPopup"/> is opened. This should avoid potential crashes caused by mismatched combo box item
        /// selection and control value.
        /// </summary>
        /// <param name="e">The key event arguments.</param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            // While the ring popup is open, every key that reaches here is marked handled so it
            // goes no further.
            if (RingPopup != null && RingPopup.IsOpen)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Called before the <see cref="MouseWheel"/> event occurs.
        /// </summary>
        /// <param name="e"> The event arguments.</param>
        protected override void OnPreviewMouseWheel(MouseWheelEventArgs e)
        {
            base.OnPreviewMouseWheel(e);

            // Ctrl or Shift with the wheel never steps the value. While the popup is open, the
            // wheel never steps the value either and is marked handled.
            if (KeyboardHelpers.IsCtrlKeyDown() || KeyboardHelpers.IsShiftKeyDown())
            {
                if (IsPopupOpen)
                {
                    e.Handled = true;
                }
            }
            else if (IsPopupOpen || _interactor.ExecuteScrollWheelInteractions(e.Delta))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Called before the <see cref="MouseLeftButtonUp"/> event occurs.
        /// </summary>
        /// <param name="e">The event arguments.</param>
        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonUp(e);
            _interactor.HandleRingTextBlockMouseDown();
            // Re-enabled only after the interactor has processed the release.
            _canSwitchToFastTemplateNow = true;
        }

        /// <summary>
        /// Called before the <see cref="OnMouseLeftButtonDown"/> event occurs.
        /// </summary>
        /// <param name="e">The event arguments.</param>
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            // Cleared before the base handler runs, so nothing arranged during the press reports
            // that the fast template can be swapped in.
            _canSwitchToFastTemplateNow = false;
            base.OnMouseLeftButtonDown(e);
        }

        /// <summary>
        /// Called when the value for this selector has changed.
        /// </summary>
        /// <param name="oldValue">The old value.</param>
        /// <param name="newValue">The new value.</param>
        protected virtual void OnValueChanged(object oldValue, object newValue)
        {
            // Selection and display are synced before ValueChanged is raised, so handlers see a
            // matching SelectedSelectorInfo and DisplayValue.
            UpdateSelectedSelectorInfo();
            UpdateDisplayValue();
            // This is Other unless the change was made inside ChangeValue.
            var valueChangeSource = _valueChangeSource.Value;
            var args = new ValueChangedEventArgs<object>(oldValue, newValue, valueChangeSource);
            OnValueChanged(args);
        }

        /// <summary>
        /// Sets the selection of the selector control in accordance to the <see cref="Value"/>.
        /// </summary>
        void UpdateSelectedSelectorInfo()
        {
            if (Value != null)
            {
                // No work is done when the selected info already carries this value. This stops
                // the loop through OnSelectedIndexChanged from re-running the lookup.
                if (SelectedSelectorInfo == null || !Value.Equals(SelectedSelectorInfo.Value))
                {
                    var indexOfSelectorInfo = GetIndexOfSelectorInfoContainingValue(Value);
                    if (indexOfSelectorInfo != -1)
                    {
                        SelectedIndex = indexOfSelectorInfo;
                    }
                    else
                    {
                        // Then create a new selector with the value.
                        var displayValue = FormatUndefinedValue(Value);
                        SelectedSelectorInfo = new SelectorInfo(displayValue, Value, true, true);

                        // As in UpdateSelectorInfoItemsCollectionForCustomValue, only one
                        // user-defined slot is kept, and it sits at the end.
                        var customValueIndex = BackingSelectorInfoItems.IndexOf(info => info.IsUserDefined);
                        if (customValueIndex != -1)
                        {
                            BackingSelectorInfoItems[customValueIndex] = SelectedSelectorInfo;
                        }
                        else
                        {
                            BackingSelectorInfoItems.Add(SelectedSelectorInfo);
                            // Set the last point in Selector Info.
                            customValueIndex = BackingSelectorInfoItems.Count - 1;
                        }
                        SelectedIndex = customValueIndex;
                    }
                    UpdateDisplayValue();
                }
            }
            else
            {
                // A null Value clears the selected info but leaves SelectedIndex untouched.
                SelectedSelectorInfo = null;
            }
        }

        /// <summary>
        /// Called when the <see cref="DisabledIndexes"/> property value changes.
        /// </summary>
        /// <param name="oldDisabledItems">The old value of the property.</param>
        /// <param name="newDisabledItems">The new value of the property.</param>
        void OnDisabledIndexesChanged(IEnumerable<int> oldDisabledItems, IEnumerable<int> newDisabledItems)
        {
            (oldDisabledItems as INotifyCollectionChanged)?.IfNotNull(t => t.CollectionChanged -= OnDisabledIndexesCollectionChanged);
            (newDisabledItems as INotifyCollectionChanged)?.IfNotNull(t => t.CollectionChanged += OnDisabledIndexesCollectionChanged);

            UpdateIndexesDisableStatus();
        }
        #endregion

        #region LVSelectorInteractorTarget

        LVSelectorInteractor ILVSelectorInteractorTarget.Interactor => _interactor;

        void ILVSelectorInteractorTarget.ShowRingPopup(bool popupVisible)
        {
            ShowRingPopupCore(popupVisible);
        }

        void ILVSelectorInteractorTarget.DoMultipleSelectorIncrement(int multiple)
        {
            var itemsCount = BackingSelectorInfoItems.Count;
            if (SelectedIndex == -1)
            {
                SelectedIndex = itemsCount > 0 ? 0 : -1;
            }
            else
            {
                SelectedIndex = CalculateNextIndex(itemsCount, multiple);
            }
        }

        void ILVSelectorInteractorTarget.CommitValueChange()
        {
            if (SelectorComboBox != null && IsChangePending)
            {
                _editingText = false;
                var text = ComboBoxText;
                CommitValue(text);
                // Recording the committed text makes IsChangePending false until the user edits
                // the text again.
                _committedText = text;
                TrySetValueFromSelectorInfo(SelectedSelectorInfo, true);
            }

            // On Mouse Click / Enter key event, Close the Ring Popup
            if (RingPopup != null && RingPopup.IsOpen)
            {
                ShowRingPopupCore(false);
            }
        }

        void ILVSelectorInteractorTarget.CancelValueChange()
        {
            // _previousSelectedIndex is non-null only while the popup is open, so cancelling
            // restores the selection from before it opened.
            if (_previousSelectedIndex != null)
            {
                SelectedIndex = _previousSelectedIndex.Value;
                IsPopupOpen = false;
            }

            if (SelectorComboBox != null && IsChangePending)
            {
                // Restores the combo box text as it was at focus or at the last commit.
                CommitValue(_committedText);
            }
        }
        #endregion

        #region Helper Methods

        /// <summary>
        /// Updates/Shows the Ring popup of the control.
        /// </summary>
        /// <param name="popupVisible">Sets the value of the Ring Popup's IsOpen property to the provided value.</param>
        protected virtual void ShowRingPopupCore(bool popupVisible)
        {
            if (RingPopup != null)
            {
                RingPopup.IsOpen = popupVisible;
                // StaysOpen false lets a click outside the popup close it.
                RingPopup.StaysOpen = false;
                if (RingItemsControl != null)
                {
                    // The list takes keyboard focus, so arrow keys act on the items inside the
                    // popup.
                    Keyboard.Focus(RingItemsControl);
                }
            }
        }

        /// <summary>
        /// Steps through the list by the absolute value of multiple, in the direction of its sign.
        /// Disabled and user-defined entries are skipped and not counted. The walk stops at either
        /// end of the list and never wraps. Example: items A(0), B(1, disabled), C(2), D(3), with
        /// SelectedIndex 0 and multiple +2: index 1 is skipped, index 2 counts as one step, index 3
        /// counts as two, so the result is 3. With multiple +5 the walk runs out at the end and
        /// returns 3 as well. With multiple 0 the index stays the same.
        /// </summary>
        int CalculateNextIndex(int itemsCount, int multiple)
        {
            var numberOfSteps = System.Math.Abs(multiple);
            var returnValue = SelectedIndex;
            var step = System.Math.Sign(multiple);

            // If the selected item is a custom value, then return the first enabled index, without decrementing the counter.
            // Otherwise, set the index to next enabled index decrement the counter by 1. So, untill we reach the target
            // index, we will continue the loop.
            var currentIndex = SelectedIndex;
            // A user-defined entry is only ever appended at the end of the backing list, so this
            // test sees it only in the last slot.
            if (currentIndex == itemsCount - 1 && BackingSelectorInfoItems[currentIndex].IsUserDefined)
            {
                currentIndex = 0;
                returnValue = currentIndex;
                numberOfSteps--;
            }

            var nextIndex = currentIndex + step;
            // returnValue only moves when an eligible entry is reached, so running out of entries
            // leaves it at the last one accepted.
            while (nextIndex >= 0 && nextIndex < itemsCount && numberOfSteps > 0)
            {
                if (BackingSelectorInfoItems[nextIndex].IsEnabled && !BackingSelectorInfoItems[nextIndex].IsUserDefined)
                {
                    returnValue = nextIndex;
                    numberOfSteps--;
                }

                nextIndex += step;
            }

            return returnValue;
        }

        /// <summary>
        /// Provides automation peer for UI automation of the <see cref="LVSelector"/>.
        /// </summary>
        protected override AutomationPeer OnCreateAutomationPeer()
        {
            return new LVSelectorAutomationPeer(this);
        }

        /// <summary>
        /// Update the value of the <see cref="Value"/>.
        /// </summary>
        /// <param name="newValue">The new value.</param>
        /// <param name="changeSource">The source of the change.</param>
        protected void ChangeValue(object newValue, PropertyChangeSource changeSource)
        {
            // The source is scoped to this one assignment and reverts when the scope is disposed,
            // so later changes report the default source.
            using (_valueChangeSource.SetValue(changeSource))
            {
                Value = newValue;
            }
        }
        /// <summary>
        /// Processes the value that does not exist in the Selector Info Collection. This method is reacheable when
        /// the <see cref="AllowUndefinedValueEntry"/> is true and the user types in a custom value or the developer
        /// sets the value to an undefined entry.
        /// </summary>
        /// <param name="undefinedValue">Input value.</param>
        protected void ProcessUndefinedValue(object undefinedValue)
        {
            var coercedValue = undefinedValue != null ? CoerceValue(undefinedValue) : null;
            if (coercedValue != null)
            {
                FormatUndefinedValue(coercedValue);
            }
            // Null input stays null and is not passed to CoerceValue.
            Value = coercedValue;
        }
        /// <summary>
        /// Called when the <see cref="INotifyCollectionChanged.CollectionChanged"/> event occurred for the DisabledIndexes.
        /// </summary>
        /// <param name="sender"> The source of the event.</param>
        /// <param name="e"> The event args.</param>
        void OnDisabledIndexesCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            UpdateIndexesDisableStatus();
        }

        /// <summary>
        /// Updates the Display Value with the value of the <see cref="SelectedSelectorInfo"/> disaply value.
        /// </summary>
        void UpdateDisplayValue()
        {
            if (SelectedSelectorInfo != null)
            {
                // The value is cleared first because a dependency property raises no change when
                // the new value equals the old one. Clearing makes bindings see a refresh even
                // when the label is unchanged.
                DisplayValue = null;
                DisplayValue = SelectedSelectorInfo.DisplayValue;
                if (VisualMode == SelectorVisualMode.ComboBoxStyle && SelectorComboBox != null)
                {
                    var comboBoxIndex = GetIndexOfSelectorInfoContainingKey(SelectedSelectorInfo.DisplayValue);
                    // If no entry has this label, the combo box falls back to the first row.
                    SelectorComboBox.SelectedIndex = comboBoxIndex != -1 ? comboBoxIndex : 0;
                }
            }
        }

        /// <summary>
        /// Set the <see cref="Value"/> of the <see cref="LVSelector"/> to the value of the <see cref="SelectorInfo"/>.
        /// </summary>
        /// <param name="selectorInfo">The <see cref="SelectorInfo"/> whose value is to be used to set the LVSelector's value.</param>
        /// <param name="forceSetValue">If true set value even though it is the same as current value else do not set value.</param>
        void TrySetValueFromSelectorInfo(SelectorInfo selectorInfo, bool forceSetValue)
        {
            if (selectorInfo != null)
            {
                if (forceSetValue || !Equals(selectorInfo.Value, Value))
                {
                    // SetCurrentValue changes the effective value without replacing a binding or
                    // local value set on Value.
                    this.SetCurrentValue(ValueProperty, selectorInfo.Value);
                }
            }
        }

        /// <summary>
        /// Returns the index of the <see cref="SelectorInfo"/> containing the value.
        /// </summary>
        /// <param name="value">Value whose corresponding <see cref="SelectorInfo"/> is to be found.</param>
        /// <returns>Index of the <see cref="SelectorInfo"/> containing the value.</returns>
        int GetIndexOfSelectorInfoContainingValue(object value)
        {
            // The first entry with an equal value wins.
            return BackingSelectorInfoItems.IndexOf(t => t.Value.Equals(value));
        }

        /// <summary>
        /// Returns the index of the <see cref="SelectorInfo"/> containing the key.
        /// </summary>
        /// <param name="value">Key whose corresponding <see cref="SelectorInfo"/> is to be found.</param>
        /// <returns>Index of the <see cref="SelectorInfo"/> containing the key.</returns>
        int GetIndexOfSelectorInfoContainingKey(object value)
        {
            // Matching is on the label, and the first entry with an equal label wins, so duplicate
            // labels always resolve to the earlier entry.
            return BackingSelectorInfoItems.IndexOf(t => t.DisplayValue.Equals(value));
        }

        /// <summary>
        /// Update the disable status of the selector info items based on the <see cref="DisabledIndexes"/>.
        /// </summary>
        void UpdateIndexesDisableStatus()
        {
            var itemsCnt = BackingSelectorInfoItems.Count;
            for (var i = 0; i < itemsCnt; i++)
            {
                // Indexes refer to positions in the backing list, user-defined entry included.
                // Indexes outside the list have no effect.
                BackingSelectorInfoItems[i].IsEnabled = DisabledIndexes == null || !DisabledIndexes.Contains(i);
            }
        }

        internal void CommitValue(string value)
        {
            // First try to locate the value in the Selector Info Collection
            var selectorInfoIndex = GetIndexOfSelectorInfoContainingKey(value);
            if (selectorInfoIndex >= 0)
            {
                SelectedIndex = selectorInfoIndex;
                return;
            }

            //If allow undefined entries is false, return with the displayvalue of the control unchanged.
            if (!AllowUndefinedValueEntry)
            {
                UpdateDisplayValue();
                return;
            }

            if (!TryParseUserInput(value, out var newValue))
            {
                UpdateDisplayValue();
                return;
            }

            // Parsed input can equal the value of an existing entry even when the text differs
            // from its label. In that case the existing entry is selected instead of a new custom
            // one being created.
            selectorInfoIndex = GetIndexOfSelectorInfoContainingValue(newValue);
            if (selectorInfoIndex >= 0)
            {
                SelectedIndex = selectorInfoIndex;
                return;
            }

            ProcessUndefinedValue(newValue);
            UpdateDisplayValue();
        }

        string ComboBoxText => SelectorComboBox?.Text;

        /// <summary>
        /// A change is pending only while focused (non-null baseline) and the text differs from
        /// that baseline.
        /// </summary>
        bool IsChangePending
            => _committedText != null && _committedText != ComboBoxText;

        /// <summary>
        /// Specifies if the control can switch to a FastTemplate now, exposed for links to check before switching.
        /// </summary>
        public bool CanSwitchToFastTemplateNow
        {
            get
            {
                // Switching is refused between a mouse press and release, while the ring popup is
                // open, focused or under the mouse, and whenever text alignment is not left.
                return _canSwitchToFastTemplateNow && (RingPopup == null || (!RingPopup.IsOpen && !RingPopup.IsKeyboardFocusWithin && !RingPopup.IsFocused && !IsMouseOver))
                    && Block.GetTextAlignment(this) == TextAlignment.Left;
            }
            set
            {
                _canSwitchToFastTemplateNow = value;
            }
        }

        #endregion Helper Methods

        #region IServiceProvider members

        /// <inheritdoc/>
        public object GetService(Type serviceType)
        {
            if (serviceType == typeof(IComparer))
            {
                return Comparer;
            }
            return null;
        }

        /// <summary>
        /// Gets the comparer that sorts based on the text shown in the editor, 
        /// instead of the underlying value.
        /// </summary>
        [SuppressMessage("CA1031", "CA1031", Justification = "Invalid values will not break control.")]
        protected virtual IComparer Comparer => new SelectorComparer(this);

        /// <summary>
        /// Gets comparer class for the LVSelector class. <see cref="IComparer" />.
        /// </summary>
        private sealed class SelectorComparer : IComparer
        {
            /// <summary>Dictionary of value (key = enum, value = displaystring).</summary>
            /// <info>Allows quick access to a value and its string.</info>
            private readonly Dictionary<object, object> _valueDictionary = new Dictionary<object, object>();

            /// <summary>
            /// Constructor for a value-based sort. Uses the Value property of selectorinfo in dropdown.
            /// </summary>
            /// <param name="selector">selector in use.</param>
            [SuppressMessage("CA1031", "CA1031", Justification = "We want a resilient sorting method, and a default compare sort of option")]

            public SelectorComparer(LVSelector selector)
            {
                // The label map is a snapshot of the source taken at construction. If two entries
                // share a value, the later label wins.
                if (selector?.SelectorInfoItemsSource != null) //if selector and its items exist
                {
                    foreach (var selectorInfo in selector.SelectorInfoItemsSource)
                    {
                        _valueDictionary[selectorInfo.Value] = selectorInfo.DisplayValue;
                    }//for every defined item in selector
                }//if selector set
            }

            /// <summary>
            /// Compares two keys.
            /// </summary>
            /// <param name="x">first key.</param>
            /// <param name="y">second key.</param>
            /// <returns>An integer representing <see cref="int" />.</returns>
            [SuppressMessage("CA1031", "CA1031", Justification = "We want a resilient sorting method, and a default compare sort of option")]
            public int Compare(object x, object y)
            {
                var returnVal = 0;

                _valueDictionary.TryGetValue(x, out var valueX);
                _valueDictionary.TryGetValue(y, out var valueY);

                // Entries with string labels sort by label in the current culture and come before
                // values without a string label. When neither has one, the raw values are compared
                // if both are IComparable, otherwise they are treated as equal. Example: labels
                // "Beta" and "Alpha" compare as positive, so "Alpha" sorts first.
                var strX = valueX as string;
                var strY = valueY as string;
                if (strX != null && strY != null)
                {
                    returnVal = string.Compare(strX, strY, StringComparison.CurrentCulture);
                }
                else if (strX == null && strY != null)
                {
                    returnVal = 1;
                }
                else if (strX != null)
                {
                    returnVal = -1;
                }
                else
                {
                    if (x is IComparable icX && y is IComparable icY)
                    {
                        returnVal = icX.CompareTo(icY);
                    }
                }
                return returnVal;
            }
        }
        #endregion

        #region ISelectorItemListenerTarget

        /// <summary>
        /// Virtual so derived classes can choose to respond to teh preview mouse down or not.
        /// </summary>
        protected virtual bool ListenToSelectorPreviewMouseDown => true;

        bool ISelectorItemListenerTarget.ListenToSelectorPreviewMouseDown => ListenToSelectorPreviewMouseDown;

        /// <summary>
        /// Virtual method needed for GSLVSelectors to recover from receding out of view.
        /// </summary>
        void ISelectorItemListenerTarget.CallValueChangingWithSameValue()
        {
            // Old and new values are the same, so listeners are notified without the value
            // changing.
            var eventArgs = new ValueChangingEventArgs<object>(Value, Value);
            OnValueChanging(eventArgs);
        }
        #endregion
    }
}

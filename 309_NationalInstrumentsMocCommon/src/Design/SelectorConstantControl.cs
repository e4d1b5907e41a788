/*
 * Keeps a selector's chosen value, its selected item and its editable text in step, using a combo
 * box found in the control template. Changes to SelectedValue refresh TextValue and the list's
 * user-defined entry, and changes to TextValue convert back into SelectedValue. Three re-entrancy
 * flags on the instance stop these callbacks from feeding each other in a loop. When the combo box
 * is editable, losing focus commits the typed text through CommitValue, which matches it against
 * ItemsSource and either selects an item, reverts, or stores the text as an undefined value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using NationalInstruments.Controls;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted;

namespace NationalInstruments.MocCommon.Design
{
    public class SelectorConstantControl : System.Windows.Controls.Control
    {
        /// <summary>
        /// Template part fetched in OnApplyTemplate; it is null until a template has been applied.
        /// </summary>
        private ComboBox _selectorComboBox;
        /// <summary>
        /// Set while OnSelectedValueChanged runs, so OnTextValueChanged does not write the
        /// refreshed text back into SelectedValue.
        /// </summary>
        private bool _inOnSelectedValueChanged;
        /// <summary>
        /// Set while OnTextValueChanged runs, so UpdateTextValue leaves the text the user just set
        /// untouched instead of replacing it with a reformatted value.
        /// </summary>
        private bool _inOnTextValueChanged;
        /// <summary>
        /// Set while OnTextConverterChanged runs, so recomputing TextValue there does not push a
        /// converted-back value into SelectedValue.
        /// </summary>
        private bool _inOnTextConverterChanged;

        public SelectorConstantControl()
        {
            PlatformInitialize();
        }

        /// <summary>
        /// Gets or sets the bindable view model.
        /// </summary>
        public object BindableViewModel
        {
            get
            {
                return GetValue(BindableViewModelProperty);
            }

            set
            {
                SetValue(BindableViewModelProperty, value);
            }
        }

        private void PlatformInitialize()
        {
            // Makes WPF look up the default style keyed by this type, which supplies the template
            // containing the combo box part.
            DefaultStyleKey = typeof(SelectorConstantControl);
        }

        /// <summary>
        ///     Gets/sets the collection of values that will appear in the selector.
        /// </summary>
        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        /// <summary>
        ///     Gets or sets the selected value.
        /// </summary>
        public object SelectedValue
        {
            get
            {
                return GetValue(SelectedValueProperty);
            }

            set
            {
                SetValue(SelectedValueProperty, value);
            }
        }

        /// <summary>
        ///     Gets or sets the selected item.
        /// </summary>
        public SelectorInfo SelectedItem
        {
            get { return (SelectorInfo)GetValue(SelectedItemProperty); }
            set { SetValue(SelectedItemProperty, value); }
        }

        /// <summary>
        ///     Determines whether undefined values may be entered.
        /// </summary>
        public bool AllowUndefinedValueEntry
        {
            get { return (bool)GetValue(AllowUndefinedValueEntryProperty); }
            set { SetValue(AllowUndefinedValueEntryProperty, value); }
        }

        /// <summary>
        ///     Gets or sets the text value. Setting this property changes the SelectedValue property
        ///     if the TextConverter property is specified. Otherwise, it has no effect on the SelectedValue property.
        /// </summary>
        public string TextValue
        {
            get { return (string)GetValue(TextValueProperty); }
            set { SetValue(TextValueProperty, value); }
        }

        /// <summary>
        ///     Gets or sets the value converter.
        /// </summary>
        public IValueConverter TextConverter
        {
            get { return (IValueConverter)GetValue(TextConverterProperty); }
            set { SetValue(TextConverterProperty, value); }
        }

        /// <summary>
        ///     Gets or sets whether the constant is selectable in a popup.
        /// </summary>
        public bool IsPopupSelectable
        {
            get { return (bool)GetValue(IsPopupSelectableProperty); }
            set { SetValue(IsPopupSelectableProperty, value); }
        }

        /// <summary>
        ///     Gets or sets a value indicating whether the combo box template includes an edit text box.
        /// </summary>
        public bool IsTextValueEditable { get; set; }

        /// <summary>
        ///     Gets or sets whether the text value synchronizes with the display value.
        /// </summary>
        public bool ForceSyncTextValue { get; set; }

        /// <summary>
        ///     Invoked whenever application code or internal processes (such as a rebuilding layout pass)
        ///     call ApplyTemplate. In simplest terms, this means the method is called just before a UI element
        ///     displays in an application. For more information, see remarks.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            var oldSelectorComboBox = _selectorComboBox;
            // The template must name its part "_selectorComboBox"; a part that is present but not
            // a ComboBox makes this cast throw.
            _selectorComboBox = (ComboBox)GetTemplateChild("_selectorComboBox");

            // set IsEditable property of the ComboBox instance based on the IsTextValueEditable property of the constant value
            if (IsTextValueEditable)
            {
                // Must happen before InitializeSelectorComboBox, because AddHandlerForComboBox
                // attaches the lost-focus commit handler only to an editable combo box.
                _selectorComboBox.IsEditable = true;
            }

            // Handlers are moved from the previous combo box to the new one, so a re-applied
            // template does not leave the old part still raising events into this control.
            InitializeSelectorComboBox(oldSelectorComboBox, _selectorComboBox);
        }

        /// <summary>
        /// add update handler for the comboBox.
        /// </summary>
        /// <param name="oldSelectorComboBox">old combobox</param>
        /// <param name="newSelectorComboBox">new combobox</param>
        private void InitializeSelectorComboBox(ComboBox oldSelectorComboBox, ComboBox newSelectorComboBox)
        {
            if (oldSelectorComboBox != null)
            {
                RemoveHandlerForComboBox(oldSelectorComboBox);
            }

            if (newSelectorComboBox != null)
            {
                AddHandlerForComboBox(newSelectorComboBox);
            }
        }

        private void RemoveHandlerForComboBox(ComboBox oldSelectorComboBox)
        {
            oldSelectorComboBox.KeyDown -= OnKeyDown;
            oldSelectorComboBox.PreviewMouseWheel -= OnPreviewMouseWheel;
            // The lost-focus handler is removed only when the old combo box is editable at this
            // moment, matching the condition under which it was added.
            if (oldSelectorComboBox.IsEditable)
            {
                oldSelectorComboBox.LostKeyboardFocus -= SelectorComboBoxOnLostKeyboardFocus;
            }
        }

        private void AddHandlerForComboBox(ComboBox newSelectorComboBox)
        {
            newSelectorComboBox.KeyDown += OnKeyDown;
            newSelectorComboBox.PreviewMouseWheel += OnPreviewMouseWheel;
            if (newSelectorComboBox.IsEditable)
            {
                newSelectorComboBox.LostKeyboardFocus += SelectorComboBoxOnLostKeyboardFocus;
            }
        }

        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            // Passes the combo box's key event through this control's own key handling before
            // deciding whether to mark it handled.
            base.OnKeyDown(e);
            if (_selectorComboBox.IsDropDownOpen)
            {
                // While the list is open, the key is marked handled so nothing further along the
                // route acts on it.
                e.Handled = true;
            }
        }

        private void OnPreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            if (!_selectorComboBox.IsDropDownOpen)
            {
                // With the list closed, the wheel is marked handled in the tunneling phase, so the
                // combo box does not act on it and the wheel cannot change the selection.
                e.Handled = true;
            }
        }

        private void SelectorComboBoxOnLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs keyboardFocusChangedEventArgs)
        {
            // LostKeyboardFocus also bubbles up from elements inside the combo box, so the commit
            // waits until focus has left the combo box entirely.
            if (_selectorComboBox != null && !_selectorComboBox.IsKeyboardFocusWithin)
            {
                CommitValue(_selectorComboBox.Text);
            }
        }

        /// <summary>
        /// Commit value from UI combo box to model
        /// </summary>
        /// <param name="value">current edits on the UI combo box</param>
        private void CommitValue(string value)
        {
            // ItemsSource is assumed to hold only SelectorInfo entries; the list is null when
            // there is no source.
            var list = ItemsSource?.Cast<SelectorInfo>().ToList();
            // Example: with items displaying "Red" and "Green", typing "Green" gives index 1 and
            // selects that item.
            int indexOfItemValue = GetIndexOfSelectorInfoContainingValue(this, list, value);
            if (indexOfItemValue >= 0)
            {
                // Only SelectedItem is set here; the shown callback for SelectedItem just moves
                // the PropertyChanged subscription.
                SelectedItem = list[indexOfItemValue];
                return;
            }

            // Typed text matching no item is rejected unless undefined entries are allowed.
            if (!AllowUndefinedValueEntry)
            {
                // Reverts to the item holding the current SelectedValue; e.g. typing "Blue" while
                // "Red" is selected puts the "Red" item back.
                int indexOfItemSelectedValue = GetIndexOfSelectorInfoContainingValue(this, list, SelectedValue);
                if (indexOfItemSelectedValue >= 0)
                {
                    SelectedItem = list[indexOfItemSelectedValue];
                    return;
                }

                // With no item to fall back on, the edit text is cleared.
                _selectorComboBox.Text = string.Empty;
                return;
            }

            // Undefined entry allowed: the raw text becomes the value, and TextValue is set to the
            // same string.
            SelectedValue = value;
            TextValue = value;
        }

        /// <summary>
        /// return the index of the selector info containing the value in the item collection. If not found, return -1
        /// <param name="control">The UI control</param>
        /// <param name="itemsList">A list of selector infos used by the combo box.</param>
        /// <param name="value">the value to select</param>
        /// </summary>
        private static int GetIndexOfSelectorInfoContainingValue(SelectorConstantControl control, List<SelectorInfo> itemsList, object value)
        {
            // The check is on the control's source rather than the list, so a null source returns
            // -1 before the list is used.
            if (control.ItemsSource == null)
            {
                return -1;
            }

            // A match on displayed text wins over a match on the underlying value; e.g. "Two"
            // finds the item displaying "Two" even if another item's Value is "Two".
            int index = itemsList.IndexOf(t => t.DisplayValue.Equals(value));
            if (index < 0)
            {
                // Second pass compares against each item's Value, so a typed value or a non-string
                // SelectedValue such as 2 can still be found.
                index = itemsList.IndexOf(t => value != null && value.Equals(t.Value));
            }

            return index;
        }

        private static void OnItemsSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            SelectorConstantControl control = d as SelectorConstantControl;
            // Acts only when a value is set but no item is selected, i.e. the value matched
            // nothing in the old source.
            if (control != null && control.SelectedItem == null && control.SelectedValue != null
                && control.ItemsSource != null)
            {
                // The first user-defined entry of the new source takes over the current value.
                SelectorInfo currentUserDefinedSelector = control.ItemsSource.OfType<SelectorInfo>().FirstOrDefault(p => p.IsUserDefined);
                if (currentUserDefinedSelector != null)
                {
                    currentUserDefinedSelector.Value = control.SelectedValue;
                    // The display text is wrapped in angle brackets unless the value is a string;
                    // e.g. 7 shows as "<7>".
                    currentUserDefinedSelector.DisplayValue = control.FormatUnlabeledValue(control.SelectedValue);
                    // Enabled here so the entry carrying the value can be chosen in the list.
                    currentUserDefinedSelector.IsEnabled = true;
                }
            }
        }

        private static void OnSelectedItemChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = d as SelectorConstantControl;
            if (control != null)
            {
                // Forwards to the instance overload, which moves the PropertyChanged subscription
                // from the old item to the new one.
                control.OnSelectedItemChanged((SelectorInfo)e.OldValue, (SelectorInfo)e.NewValue);
            }
        }

        private static void OnSelectedValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = d as SelectorConstantControl;
            control._inOnSelectedValueChanged = true;
            try
            {
                // Runs before the item lookup; it returns at once if the change came from
                // OnTextValueChanged, so the user's text is kept.
                UpdateTextValue(control, control.SelectedValue);

                if (control != null && control.ItemsSource != null)
                {
                    SelectorInfo selection = null;
                    if (e.NewValue != null)
                    {
                        // The first item whose Value equals the new value is taken; a null new
                        // value matches nothing here.
                        selection = control.ItemsSource.OfType<SelectorInfo>().FirstOrDefault(p => e.NewValue.Equals(p.Value));
                    }

                    // No predefined item holds the value, so the first user-defined entry stores
                    // it; a null value shows as "<null>".
                    if (selection == null)
                    {
                        SelectorInfo currentUserDefinedSelector = control.ItemsSource.OfType<SelectorInfo>().FirstOrDefault(p => p.IsUserDefined);
                        if (currentUserDefinedSelector != null)
                        {
                            currentUserDefinedSelector.Value = e.NewValue;
                            currentUserDefinedSelector.DisplayValue = control.FormatUnlabeledValue(e.NewValue);
                        }
                    }
                    else if (selection.IsUserDefined)
                    {
                        // Re-entered user-defined value: only its display text is refreshed.
                        selection.DisplayValue = control.FormatUnlabeledValue(e.NewValue);
                    }
                }
            }
            finally
            {
                control._inOnSelectedValueChanged = false;
            }
        }

        private static void UpdateTextValue(SelectorConstantControl control, object selectedValue)
        {
            // When TextValue itself started the change, rewriting it here would overwrite what was
            // just entered.
            if (control._inOnTextValueChanged)
            {
                return;
            }

            // The order of cases matters: the converter takes priority, then null gives empty
            // text, then a matching item's display text, then ToString.
            if (control.TextConverter != null && selectedValue != null)
            {
                // The converter is assumed to return a string; the target type comes from
                // GetValriTor().ValriTorToRuntimeType().
                control.TextValue = (string)control.TextConverter.Convert(
                    selectedValue,
                    control.GetValriTor().ValriTorToRuntimeType(),
                    null,
                    CultureInfo.CurrentCulture);
                return;
            }

            if (selectedValue == null)
            {
                control.TextValue = string.Empty;
                return;
            }

            List<SelectorInfo> allPredefinedItems = control.ItemsSource?.Cast<SelectorInfo>().ToList();
            int predefinedValueIndex = GetIndexOfSelectorInfoContainingValue(control, allPredefinedItems, selectedValue);
            // Example: value 2 with an item whose Value is 2 and DisplayValue "Two" gives
            // TextValue "Two".
            if (allPredefinedItems != null && predefinedValueIndex >= 0)
            {
                control.TextValue = allPredefinedItems[predefinedValueIndex].DisplayValue.ToString();
                return;
            }

            // A value matching no item is shown by its own ToString, without angle brackets.
            control.TextValue = selectedValue.ToString();
        }

        private static void OnTextConverterChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            SelectorConstantControl control = d as SelectorConstantControl;
            if (control == null)
            {
                return;
            }

            control._inOnTextConverterChanged = true;
            try
            {
                // The text is recomputed with the new converter, which is null when the converter
                // was removed.
                UpdateTextValue(control, control.SelectedValue);

                // A newly set converter also changes how a user-defined selection is shown, so its
                // angle-bracketed display text is rebuilt.
                if (e.NewValue is IValueConverter
                    && control.SelectedItem != null
                    && control.SelectedItem.IsUserDefined)
                {
                    control.SelectedItem.DisplayValue = control.FormatUnlabeledValue(control.SelectedValue);
                }
            }
            finally
            {
                control._inOnTextConverterChanged = false;
            }
        }

        private static void OnTextValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = d as SelectorConstantControl;
            control._inOnTextValueChanged = true;

            try
            {
                // Only text changes that come from outside the control write SelectedValue; a null
                // new text is ignored and SelectedValue is left as it was.
                if (!control._inOnSelectedValueChanged
                    && !control._inOnTextConverterChanged
                    && e.NewValue != null)
                {
                    if (control.TextConverter != null)
                    {
                        // The converter turns the text back into a value, asking for the target
                        // type object.
                        control.SelectedValue = control.TextConverter.ConvertBack(
                            e.NewValue,
                            typeof(object),
                            null,
                            CultureInfo.CurrentCulture);
                    }
                    else
                    {
                        // Without a converter the text itself becomes the selected value; e.g. "5"
                        // sets SelectedValue to "5".
                        control.SelectedValue = e.NewValue;
                    }
                }
            }
            finally
            {
                control._inOnTextValueChanged = false;
            }
        }

        private object FormatUnlabeledValue(object unlabeledValue)
        {
            // Strings are shown as they are, without angle brackets.
            if (unlabeledValue is string)
            {
                return unlabeledValue.ToString();
            }

            if (unlabeledValue != null)
            {
                if (TextConverter == null)
                {
                    // Example: 3 with no converter gives "<3>".
                    return "<" + unlabeledValue.ToString() + ">";
                }

                // With a converter, its string output is what goes inside the angle brackets.
                return "<"
                       + (string)TextConverter.Convert(
                           unlabeledValue,
                           this.GetValriTor().ValriTorToRuntimeType(),
                           null,
                           CultureInfo.CurrentCulture)
                       + ">";
            }

            // Null is shown by the shared DisplayValueForNull text.
            return DisplayValueForNull;
        }

        private void OnSelectedItemChanged(SelectorInfo oldValue, SelectorInfo newValue)
        {
            if (oldValue != null)
            {
                // Unsubscribing keeps the old item's later edits from updating this control.
                oldValue.PropertyChanged -= SelectedItemPropertyChanged;
            }

            if (newValue != null)
            {
                newValue.PropertyChanged += SelectedItemPropertyChanged;
            }
        }

        private void SelectedItemPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Value")
            {
                // A change to the selected item's Value is pushed into SelectedValue, which in
                // turn refreshes TextValue.
                SelectedValue = SelectedItem.Value;
            }
            else if (e.PropertyName == "DisplayValue" && ForceSyncTextValue && SelectedItem != null && !TextValue.Equals(SelectedItem.DisplayValue))
            {
                TextValue = SelectedItem.DisplayValue.ToString();
            }
        }

        /// <summary>
        /// Registered without metadata: no default beyond null and no change callback.
        /// </summary>
        public static readonly DependencyProperty BindableViewModelProperty =
            DependencyProperty.Register(
            "BindableViewModel",
            typeof(object),
            typeof(SelectorConstantControl));

        /// <summary>
        /// Text used by FormatUnlabeledValue for a null value.
        /// </summary>
        public static readonly string DisplayValueForNull = "<null>";

        public static readonly DependencyProperty ItemsSourceProperty =
            DependencyProperty.Register(
                "ItemsSource",
                typeof(IEnumerable),
                typeof(SelectorConstantControl),
                new PropertyMetadata(null, OnItemsSourceChanged));

        public static readonly DependencyProperty SelectedValueProperty =
            DependencyProperty.Register(
                "SelectedValue",
                typeof(object),
                typeof(SelectorConstantControl),
                new PropertyMetadata(null, OnSelectedValueChanged));

        public static readonly DependencyProperty SelectedItemProperty =
            DependencyProperty.Register(
                "SelectedItem",
                typeof(SelectorInfo),
                typeof(SelectorConstantControl),
                new PropertyMetadata(null, OnSelectedItemChanged));

        /// <summary>
        /// No metadata, so it defaults to false and undefined entries are rejected unless it is
        /// set.
        /// </summary>
        public static readonly DependencyProperty AllowUndefinedValueEntryProperty =
            DependencyProperty.Register(
                "AllowUndefinedValueEntry",
                typeof(bool),
                typeof(SelectorConstantControl));

        /// <summary>
        /// Defaults to an empty string rather than null.
        /// </summary>
        public static readonly DependencyProperty TextValueProperty =
            DependencyProperty.Register(
                "TextValue",
                typeof(string),
                typeof(SelectorConstantControl),
                new PropertyMetadata(string.Empty, OnTextValueChanged));

        public static readonly DependencyProperty TextConverterProperty =
            DependencyProperty.Register(
                "TextConverter",
                typeof(IValueConverter),
                typeof(SelectorConstantControl),
                new PropertyMetadata(null, OnTextConverterChanged));

        /// <summary>
        /// Defaults to true, unlike the other boolean properties here.
        /// </summary>
        public static readonly DependencyProperty IsPopupSelectableProperty =
            DependencyProperty.Register(
                "IsPopupSelectable",
                typeof(bool),
                typeof(SelectorConstantControl),
                new PropertyMetadata(true));
    }
}

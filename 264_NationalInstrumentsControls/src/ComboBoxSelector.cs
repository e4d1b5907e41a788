namespace NationalInstruments.Controls
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using System.Windows.Input;
    using Core;
    using Internal;

    using LocalizationHelpers = NationalInstruments.Controls.Internal.LocalizationHelpers;
    /// <summary>
    /// The LabVIEW ComboBox Selector.
    /// </summary>
    public partial class ComboBoxSelector : LVSelector, IInteractiveTemplateOwner
    {
        #region Members

        private sealed class ComboBoxComparer : IComparer
        {
            #region Private Members

            /// <summary>
            /// Keys are item values and entries are their display text; a repeated value keeps the
            /// display text of the last item.
            /// </summary>
            private readonly Dictionary<object, object> _valueDictionary = new Dictionary<object, object>();

            #endregion

            #region Constructor

            /// <summary>
            /// Initialize an instance of the <see cref="ComboBoxComparer"/> class.
            /// </summary>
            public ComboBoxComparer(ComboBoxSelector comboBoxSelector)
            {
                // With no selector the map stays empty and only values that are strings themselves
                // get ordered.
                if (comboBoxSelector != null)
                {
                    // The map is filled once per comparer from the current items source.
                    foreach (SelectorInfo item in comboBoxSelector.SelectorInfoItemsSource)
                    {
                        _valueDictionary[item.Value] = item.DisplayValue;
                    }
                }
            }

            #endregion

            #region IComparer Implementations

            /// <summary>
            /// Compares two objects and returns a value indicating whether one is less, equal or greater than the other.
            /// </summary>
            public int Compare(object x, object y)
            {
                var compareResult = 0;
                object xObj;
                // A value with no entry leaves the lookup null, so the comparison falls back to
                // the value itself when it is a string.
                _valueDictionary.TryGetValue(x, out xObj);
                object yObj;
                _valueDictionary.TryGetValue(y, out yObj);

                string xStr = xObj as string ?? x as string;
                string yStr = yObj as string ?? y as string;

                // If either side has no string form the pair counts as equal, so non-string values
                // keep no defined order among the others.
                if (xStr != null && yStr != null)
                {
                    compareResult = String.Compare(xStr, yStr, StringComparison.CurrentCulture);
                }
                return compareResult;
            }

            #endregion
        }

        #endregion

        #region Constructor

        static ComboBoxSelector()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ComboBoxSelector),
                new FrameworkPropertyMetadata(typeof(ComboBoxSelector)));
        }

        #endregion

        #region Protected Implementations

        protected override void OnGotKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            base.OnGotKeyboardFocus(e);

            // If the user does a shift tab into the string combo box, we need to set the whole control to have
            // keyboard focus but the actual focus needs to remain in the textbox. WPF does not handle this correctly
            // because of how our control is structured (WPF touches the textbox, calls refresh(), then the template
            // eventually makes the textbox visible...that causes the keyboard focus to be present on the control
            // but an exception is thrown saying none has it). So check for that case here.
            if (e.NewFocus == this
                && null != SelectorComboBox
                && SelectorComboBox.IsEditable)
            {
                SelectorComboBox.Focus();
                var textBox =
                    VisualTreeWalker.FindVisualChild<TextBox>(
                        SelectorComboBox,
                        tb => tb.Name.Equals(LocalizationHelpers.NotLocalizedControls("PART_EditableTextBox")));
                // The text box is searched for by its template part name; if the template has
                // none, focus stays on the combo box set above.
                if (SelectorComboBox.IsEditable && textBox != null)
                {
                    // In this case, the user wants to go the next keyboard focus point (the preceding selector).
                    if (e.OldFocus == textBox && e.KeyboardDevice.IsKeyDown(Key.Tab)
                        && KeyboardHelpers.IsShiftKeyDown())
                    {
                        // Have the control process tabbing behavior.
                        MoveFocus(new TraversalRequest(FocusNavigationDirection.Previous));
                    }
                    else
                    {
                        // The desired case.
                        textBox.Focus();
                    }
                }
            }
        }

        protected override void OnPreviewMouseWheel(MouseWheelEventArgs e)
        {
            base.OnPreviewMouseWheel(e);
            // Because LV prevents mouse wheel scrolling by default, let's Handle the event if scrolling is disabled
            if (!InteractionMode.HasFlag(SelectorInteractionModes.ScrollWheel))
            {
                // The wheel is swallowed only while focus is inside the combo box; otherwise it
                // still reaches outer scroll viewers.
                if (SelectorComboBox?.IsKeyboardFocusWithin == true)
                {
                    e.Handled = true;
                }
            }
        }

        #region IInteractiveTemplateOwner Implementation

        /// <summary>
        /// Returns whether the specified control is able to change to
        /// use the FastControlTemplate.
        /// </summary>
        public bool CanSwitchToFastTemplateNow
        {
            get
            {
                // Switching is allowed only when no drop-down, focus or hover state would be lost,
                // and only for left-aligned text.
                return (SelectorComboBox == null ||
                    (!(SelectorComboBox.IsDropDownOpen ||
                    SelectorComboBox.IsKeyboardFocusWithin ||
                    SelectorComboBox.IsFocused ||
                    IsMouseOver)))
                    && Block.GetTextAlignment(this) == TextAlignment.Left;
            }
            // The setter is empty, so assigning this property has no effect.
            set { }
        }

        #endregion

        #endregion

        #region Properties


        protected override IComparer Comparer
        {
            // A fresh comparer is built on every read, so it reflects the items present at that
            // moment rather than a cached snapshot.
            get { return new ComboBoxComparer(this); }
        }

        protected override bool ListenToSelectorPreviewMouseDown
        {
            // Returning false keeps the base selector from handling preview mouse-down for this
            // control.
            get { return false; }
        }

        #endregion
    }
}

/*
 * Keeps the bool Value property and the CheckBox's IsChecked in step in both directions. A new
 * Value is written to IsChecked, and the Checked, Unchecked and Indeterminate events write
 * IsChecked back to Value. The indeterminate state, where IsChecked is null, reads back as a false
 * Value. ContentVisibility only stores a visibility and defaults to Visible.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls.Internal;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// A LabVIEW-scoped check box.
    /// </summary>
    [DefaultProperty("Value")]
    public class LVCheckBox : CheckBox
    {
        #region Value

        /// <summary>
        /// Value dependency property.
        /// </summary>
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            "Value",
            typeof(bool),
            typeof(LVCheckBox),
            new PropertyMetadata(false, ValueChanged));

        /// <summary>
        /// Gets or sets a value indicating whether the checkbox is checked.
        /// </summary>
        [Category("Value")]
        [SuppressMessage("Microsoft.Naming", "CA1721:PropertyNamesShouldNotMatchGetMethods", Justification = "GetValue is distinct from Value")]
        public bool Value
        {
            // ReSharper disable UseIndexedProperty
            get
            {
                return (bool)GetValue(ValueProperty);
            }

            set
            {
                SetValue(ValueProperty, value);
            }

            // ReSharper restore UseIndexedProperty
        }

        /// <summary>
        /// Runs only when Value actually changes, so a write-back from UpdateValue with an equal
        /// value ends the round trip instead of looping.
        /// </summary>
        private static void ValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var checkBox = d.AssertType<LVCheckBox>();
            checkBox.UpdateIsChecked();
        }

        private void UpdateIsChecked()
        {
            // Setting IsChecked raises Checked or Unchecked, whose handler sets Value to the same
            // value, so ValueChanged is not called again.
            IsChecked = Value;
        }

        #endregion

        #region ContentVisibility

        /// <summary>
        /// ContentVisibility dependency property.
        /// </summary>
        public static readonly DependencyProperty ContentVisibilityProperty = DependencyProperty.Register(
            "ContentVisibility",
            typeof(System.Windows.Visibility),
            typeof(LVCheckBox),
            new PropertyMetadata(Visibility.Visible));

        /// <summary>
        /// Gets or sets the visibility of the check box label.
        /// </summary>
        [Category("Appearance")]
        public System.Windows.Visibility ContentVisibility
        {
            // ReSharper disable UseIndexedProperty
            get
            {
                return (Visibility)GetValue(ContentVisibilityProperty);
            }

            set
            {
                SetValue(ContentVisibilityProperty, value);
            }

            // ReSharper restore UseIndexedProperty
        }

        #endregion

        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "AUTOGEN: Initializes static members.")]
        static LVCheckBox()
        {
        }

        /// <summary>
        /// Constructs a LVCheckBox object.
        /// </summary>
        public LVCheckBox()
        {
            // Makes the control look up its default style under the LVCheckBox type rather than
            // the CheckBox type.
            DefaultStyleKey = typeof(LVCheckBox);
            Checked += UpdateValue;
            Unchecked += UpdateValue;
            Indeterminate += UpdateValue;
        }

        private void UpdateValue(object sender, EventArgs e)
        {
            // GetValueOrDefault maps null to false. For example, a three-state box moved to
            // indeterminate sets Value to false while IsChecked stays null.
            Value = IsChecked.GetValueOrDefault();
        }
    }
}

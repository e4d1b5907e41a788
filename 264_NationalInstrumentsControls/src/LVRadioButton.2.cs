using System;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls.Internal;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// A radio button.
    /// </summary>
    [System.ComponentModel.DefaultProperty("Value")]
    public class LVRadioButton : System.Windows.Controls.RadioButton
    {
        #region Public static dependency property members
        /// <summary>DependencyProperty for Value property.</summary>
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            "Value",
            typeof(bool),
            typeof(LVRadioButton),
            new PropertyMetadata(false, ValueChanged));

        /// <summary>DependencyProperty for ContentVisibility property.</summary>
        public static readonly DependencyProperty ContentVisibilityProperty = DependencyProperty.Register(
            "ContentVisibility",
            typeof(Visibility),
            typeof(LVRadioButton),
            new PropertyMetadata(Visibility.Visible));
        #endregion

        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        public LVRadioButton()
            : base()
        {
            DefaultStyleKey = typeof(LVRadioButton);
            // All three state events copy IsChecked into Value, so a check made by user input or
            // by group exclusion reaches bindings on Value.
            Checked += UpdateValue;
            Unchecked += UpdateValue;
            // An indeterminate state has no bool equivalent and is recorded as false.
            Indeterminate += UpdateValue;
        }

        private static void ValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Cast the instance to the type that owns the properties we're interested in.
            LVRadioButton lvrb = d.AssertType<LVRadioButton>();
            // Writing IsChecked raises Checked or Unchecked, which write the same bool back into
            // Value; the dependency property does not report a change when the value stays the
            // same, so the loop stops there.
            lvrb.UpdateIsChecked();
        }

        private void UpdateIsChecked()
        {
            IsChecked = Value;
        }

        private void UpdateValue(object sender, EventArgs e)
        {
            // A null IsChecked becomes false.
            Value = IsChecked.GetValueOrDefault();
        }

        /// <summary>
        /// Gets or sets the Value that represents whether the radio button is checked
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1721:PropertyNamesShouldNotMatchGetMethods", Justification = "GetValue is distinct from Value")]
        [System.ComponentModel.Category("Value")]
        public bool Value
        {
            get
            {
                return (bool)GetValue(ValueProperty);
            }
            set
            {
                SetValue(ValueProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the visibility of the radio button content.
        /// </summary>
        [System.ComponentModel.Category("Appearance")]
        public Visibility ContentVisibility
        {
            get
            {
                return (Visibility)GetValue(ContentVisibilityProperty);
            }
            set
            {
                SetValue(ContentVisibilityProperty, value);
            }
        }
    }
}

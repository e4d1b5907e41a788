using System;
using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// A Linear Progress Bar.
    /// </summary>
    public class LVLinearProgressBar : LVProgressBar
    {
        #region Public static dependency property members
        /// <summary>DependencyProperty for IsSegmented property.</summary>
        public static readonly DependencyProperty IsSegmentedProperty = DependencyProperty.Register(
            "IsSegmented",
            typeof(bool),
            typeof(LVLinearProgressBar),
            new PropertyMetadata(false));
        #endregion

        /// <summary>
        /// Initializes a new instance of the LVLinearProgressBar class.
        /// </summary>
        public LVLinearProgressBar()
        {
            // Selects the linear template, replacing the style key set by the base constructor.
            DefaultStyleKey = typeof(LVLinearProgressBar);
        }

        /// <summary>
        /// Gets or sets a value indicating whether to show a segmented fill.
        /// </summary>
        [System.ComponentModel.Category("Appearance")]
        public bool IsSegmented
        {
            get
            {
                return (bool)GetValue(IsSegmentedProperty);
            }
            set
            {
                // This flag only stores the choice; any segmented drawing is left to the template
                // that binds to it.
                SetValue(IsSegmentedProperty, value);
            }
        }
    }
}

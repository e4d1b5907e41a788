using System.Windows;

namespace NationalInstruments.Controls.Tables.View
{
    /// <summary>
    /// This class contains descriptions for all of the theme dependent properties that can be changed for the SCT Checkbox
    /// </summary>
    public static class CheckBoxThemeProperties
    {
        /// <summary>
        /// Default size of the checkbox for all themes
        /// </summary>
        public static readonly Size DefaultCheckboxSize = new Size(DefaultCheckboxWidth, DefaultCheckboxHeight);

        /// <summary>
        /// Default width of the checkbox
        /// </summary>
        public const double DefaultCheckboxWidth = 14;

        /// <summary>
        /// Default height of the checkbox
        /// </summary>
        public const double DefaultCheckboxHeight = 14;

        /// <summary>
        /// Identifies the @(System.Windows.DependencyProperty) for @(NationalInstruments.Controls.Tables.View.CheckBoxThemeProperties.CheckBoxSize).
        /// </summary>
        public static readonly DependencyProperty CheckBoxSizeProperty =
            DependencyProperty.RegisterAttached(
                "CheckBoxSize", typeof(double), typeof(CheckBoxThemeProperties),
                new FrameworkPropertyMetadata(DefaultCheckboxWidth));

        /// <summary>
        /// Gets the checkbox size
        /// </summary>
        public static double GetCheckBoxSize(DependencyObject dependencyObject)
        {
            // Returns 14 (DefaultCheckboxWidth) unless a value has been set. The property holds a
            // single length, not a width and height pair.
            return (double)dependencyObject.GetValue(CheckBoxSizeProperty);
        }

        /// <summary>
        /// Sets the checkbox size
        /// </summary>
        public static void SetCheckBoxSize(DependencyObject dependencyObject, double value)
        {
            // Stores a local value on this object only. The property is registered without
            // inheritance, so child elements keep the default.
            dependencyObject.SetValue(CheckBoxSizeProperty, value);
        }
    }
}

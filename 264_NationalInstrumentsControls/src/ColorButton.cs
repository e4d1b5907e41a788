using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// A ribbon color button. IsSelectedColor is a plain flag for styles and triggers to mark the
    /// current color, and no logic here reacts to it.
    /// </summary>
    public class ColorButton : Button
    {
        /// <summary>
        /// Identifies the IsSelectedColor dependency property
        /// </summary>
        public static readonly DependencyProperty IsSelectedColorProperty = DependencyProperty.Register("IsSelectedColor", typeof(bool), typeof(ColorButton), new PropertyMetadata(false));

        /// <summary>
        /// Gets and sets if this color is the Selected color
        /// </summary>
        public bool IsSelectedColor
        {
            get { return (bool)GetValue(IsSelectedColorProperty); }
            set
            {
                SetValue(IsSelectedColorProperty, value);
            }
        }
    }
}

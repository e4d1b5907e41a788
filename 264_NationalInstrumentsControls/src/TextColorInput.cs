using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// XAML based text color input control.
    /// </summary>
    public class TextColorInput : ContentControl
    {

        /// <summary>
        /// The <see cref="DependencyProperty"/> for SelectedColor property/
        /// </summary>
        public static readonly DependencyProperty SelectedColorProperty =
            DependencyProperty.Register("SelectedColor", typeof(System.Windows.Media.Color), typeof(TextColorInput), new PropertyMetadata(new System.Windows.Media.Color()));

        /// <summary>
        /// Registers this type as its own default style key so the control uses its XAML theme
        /// style for its appearance.
        /// </summary>
        static TextColorInput()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(TextColorInput), new FrameworkPropertyMetadata(typeof(TextColorInput)));
        }

        /// <summary>
        /// Gets or sets the selected color
        /// </summary>
        public System.Windows.Media.Color SelectedColor
        {
            get 
            { 
                // The default is a Color with every channel zero, so a fresh instance reports a
                // fully transparent black.
                return (System.Windows.Media.Color)GetValue(SelectedColorProperty); 
            }
            set 
            { 
                SetValue(SelectedColorProperty, value); 
            }
        }
    }
}

/*
 * Content control that adds two brush properties and an attached CornerRadius property.
 * Registering CornerRadius as attached lets it be read and set on any element through the static
 * accessors, not only on a ButtonHelper.
 */
using System.Windows;
using System.Windows.Media;

namespace NationalInstruments.X3.Plugins.ImageEditor
{
    public class ButtonHelper : System.Windows.Controls.ContentControl
    {
        /// <summary>
        /// Both brushes default to null, so anything bound to them gets no brush until a value is
        /// set.
        /// </summary>
        public static readonly DependencyProperty Foreground1Property =
            DependencyProperty.Register("Foreground1", typeof(Brush), typeof(ButtonHelper),
            new PropertyMetadata(null));
        public Brush Foreground1
        {
            get { return (Brush)GetValue(Foreground1Property); }
            set { SetValue(Foreground1Property, value); }
        }

        public static readonly DependencyProperty Foreground2Property =
            DependencyProperty.Register("Foreground2", typeof(Brush), typeof(ButtonHelper),
            new PropertyMetadata(null));
        public Brush Foreground2
        {
            get { return (Brush)GetValue(Foreground2Property); }
            set { SetValue(Foreground2Property, value); }
        }

        /// <summary>
        /// Because the property is attached, it can be set on any DependencyObject. It defaults to
        /// a radius of zero on every corner.
        /// </summary>
        public static readonly DependencyProperty CornerRadiusProperty =
        DependencyProperty.RegisterAttached("CornerRadius",
        typeof(CornerRadius),
        typeof(ButtonHelper),
        new PropertyMetadata(default(CornerRadius)));
        public static CornerRadius GetCornerRadius(DependencyObject obj)
        {
            return (CornerRadius)obj.GetValue(CornerRadiusProperty);
        }
        public static void SetCornerRadius(DependencyObject obj, CornerRadius value)
        {
            obj.SetValue(CornerRadiusProperty, value);
        }
    }
}

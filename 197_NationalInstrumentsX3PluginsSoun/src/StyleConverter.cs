using System;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Data;

namespace NationalInstruments.X3.Plugins.SoundEditor
{
    // Converter that changes the style of a button
    public class StyleConverter : DependencyObject, IValueConverter
    {
        // Style that will be applied if value returned is True
        public static readonly DependencyProperty Style1Property =
            DependencyProperty.Register("Style1", typeof(Style), typeof(StyleConverter), new PropertyMetadata(null));

        public Style Style1
        {
            // Backed by a dependency property so the style can be set from XAML resources or
            // bindings.
            get { return (Style)GetValue(Style1Property); }
            set { SetValue(Style1Property, value); }
        }

        //Style that will be applied if value returned if False
        public static readonly DependencyProperty Style2Property =
            DependencyProperty.Register("Style2", typeof(Style), typeof(StyleConverter), new PropertyMetadata(null));

        public Style Style2
        {
            get { return (Style)GetValue(Style2Property); }
            set { SetValue(Style2Property, value); }
        }

        // Convert function.  Gets new value of dependancy property.
        public Object Convert(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            // The cast throws if the bound value is null or not a bool, so the binding source must
            // always supply a bool.
            bool state = (bool)value;
            if (state)
                return Style1;
            else
                return Style2;
        }

        // Converting a style back is not supported.
        public Object ConvertBack(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            // One-way only; a two-way binding through this converter throws here.
            throw new NotSupportedException();
        }
    }
}

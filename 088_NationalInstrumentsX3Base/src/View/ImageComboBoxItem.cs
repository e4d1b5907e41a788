/*
 * A combo box item that carries three image sources as dependency properties, each registered
 * without metadata so it defaults to null, for a style or template to bind to.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace NationalInstruments.X3.Base.View
{
    public class ImageComboBoxItem : ComboBoxItem
    {
        public static readonly DependencyProperty ImageSourceProperty = DependencyProperty.Register("ImageSource", typeof(ImageSource), typeof(ImageComboBoxItem), null);
        public ImageSource ImageSource
        {
            get { return (ImageSource)GetValue(ImageSourceProperty); }
            set { SetValue(ImageSourceProperty, value); }
        }

        public static readonly DependencyProperty ImageSourceMouseOverProperty = DependencyProperty.Register("ImageSourceMouseOver", typeof(ImageSource), typeof(ImageComboBoxItem), null);
        public ImageSource ImageSourceMouseOver
        {
            get { return (ImageSource)GetValue(ImageSourceMouseOverProperty); }
            set { SetValue(ImageSourceMouseOverProperty, value); }
        }

        public static readonly DependencyProperty ImageSourceSelectedProperty = DependencyProperty.Register("ImageSourceSelected", typeof(ImageSource), typeof(ImageComboBoxItem), null);
        public ImageSource ImageSourceSelected
        {
            get { return (ImageSource)GetValue(ImageSourceSelectedProperty); }
            set { SetValue(ImageSourceSelectedProperty, value); }
        }

        public ImageComboBoxItem()
        {
            // Points the default style lookup at this type, so the item takes a style keyed to
            // ImageComboBoxItem instead of the one keyed to ComboBoxItem.
            this.DefaultStyleKey = typeof(ImageComboBoxItem);
        }
    }
}

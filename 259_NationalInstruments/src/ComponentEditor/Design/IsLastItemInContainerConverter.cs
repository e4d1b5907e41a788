using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// A converter to determine if an item is the last one in an <see cref="ItemsControl"/>.
    /// </summary>
    public class IsLastItemInContainerConverter : IValueConverter
    {
        /// <inheritdoc />
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // value must be an item container, or the cast throws. A container outside any
            // ItemsControl makes itemsControl null, and the next line throws.
            var obj = (DependencyObject)value;

            var itemsControl = ItemsControl.ItemsControlFromItemContainer(obj);
            var index = itemsControl.ItemContainerGenerator.IndexFromContainer(obj);
            // For example, with 3 items the container at index 2 gives true. An unknown container
            // gives -1, which matches only when there are no items.
            return index == itemsControl.Items.Count - 1;
        }

        /// <inheritdoc />
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The converter only works one way.
            throw new NotSupportedException();
        }
    }
}

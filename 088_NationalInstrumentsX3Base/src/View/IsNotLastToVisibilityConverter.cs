using System.Windows;
using System.Windows.Controls;
namespace NationalInstruments.X3.Base.View
{
    /// <summary>
    /// Input the current Index of the item in the slide overview.
    /// If we're not on the last item, we add the 'plus' connector
    /// to link to more content.
    /// </summary>
    public class IsNotLastToVisibilityConverter : IndexBasedValueConverter<ItemsControl, FrameworkElement, Visibility>
    {
        /// <summary>
        /// Construct an IsNotLast to Visibilty converter.
        /// </summary>
        public IsNotLastToVisibilityConverter()
        {
            // Hidden until Loaded sets the real value, and hidden for good when the index lookup
            // fails.
            Default = Visibility.Collapsed;
        }

        /// <summary>
        /// Sets Visibility ot <see cref="Visibility.Visible"/> or <see cref="Visibility.Collapsed"/>
        /// depending on if the element is the last element or not.
        /// </summary>
        protected override void SetValue(FrameworkElement fe, int index, int collectionSize)
        {
            // With 4 items, indices 0 to 2 are shown and index 3 is collapsed. With one item,
            // index 0 is both first and last and is collapsed.
            fe.Visibility = index == collectionSize - 1 ? Visibility.Collapsed : Visibility.Visible;
        }
    }
}

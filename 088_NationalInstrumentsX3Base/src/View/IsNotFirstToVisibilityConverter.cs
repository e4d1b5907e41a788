using System.Windows;
using System.Windows.Controls;
namespace NationalInstruments.X3.Base.View
{
    /// <summary>
    /// Given a DataSource binding, provide a <see cref="Visibility"/> property for a typical Slide Overview added item.
    /// </summary>
    public class IsNotFirstToVisibilityConverter : IndexBasedValueConverter<ItemsControl, FrameworkElement, Visibility>
    {
        /// <summary>
        /// Construct an IsNotFirst to Visibility converter.
        /// </summary>
        public IsNotFirstToVisibilityConverter()
            : base()
        {
            // Collapsed is returned by Convert until Loaded runs, so the element is hidden until
            // its position is known, and stays hidden if no index is found.
            Default = Visibility.Collapsed;
        }

        /// <summary>
        /// Sets Visibillity to <see cref="Visibility.Visible"/> or <see cref="Visibility.Collapsed"/>,
        /// depending on if the element is the first element or not.
        /// </summary>
        protected override void SetValue(FrameworkElement fe, int index, int collectionSize)
        {

            // Only index 0 is hidden; every later item, including the last, is made visible.
            fe.Visibility = index == 0 ? Visibility.Collapsed : Visibility.Visible;
        }
    }
}

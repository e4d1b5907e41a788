using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace NationalInstruments.Shell.Launcher.View
{
    /// <summary>
    /// Converter for getting the appropriate margins for the leaf.
    /// </summary>
    public class LeafMarginConverter : IMultiValueConverter
    {
        #region IMultiValueConverter Members

        /// <summary>
        /// Takes the provided values, and produces a new value for the target.
        /// </summary>
        /// <param name="values">The inputs to the converter.</param>
        /// <param name="targetType">The target type.</param>
        /// <param name="parameter">The converter parameter.</param>
        /// <param name="culture">The culture info for the converter.</param>
        /// <returns>The output of the converter, which in this case is the thickness.</returns>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // The bindings must supply the leaf view model first and the owning LeavesControl
            // second; any other types make these casts throw.
            var vm = (ILauncherLeafViewModel) values[0];
            var owner = (LeavesControl) values[1];

            // If the LeavesControl isn't visible, let's not crash.
            if (!owner.IsVisible)
            {
                // While hidden the wrap panel column count is not relied on, so the normal tile
                // margin is returned.
                return owner.TileMargin;
            }

            int numWrapPanelVisibleColumns = owner.WrapPanelLauncherItemsDimensions.Columns;

            // If we a the very last item in each row, then we should adjust the right border, else fall back on the owner's TileMargins.
            if (owner.GetWrapPanelCoordinatesOfViewModel(vm).Y == (numWrapPanelVisibleColumns - 1))
            {
                // Dropping only the right margin lets the last tile of a row sit flush with the
                // panel edge.
                return new Thickness(owner.TileMargin.Left, owner.TileMargin.Top, 0, owner.TileMargin.Bottom);
            }

            return owner.TileMargin;
        }

        /// <summary>
        /// Converting back is not supported.
        /// </summary>
        /// <param name="value">The value produced by the binding target.</param>
        /// <param name="targetTypes">The types to convert to.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>Never returns.</returns>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            // The binding is one-way only; a two-way binding with this converter throws.
            throw new NotSupportedException();
        }

        #endregion
    }
}

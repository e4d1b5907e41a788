/*
 * Chooses a 16-by-16 change icon from two bound values, a selection flag and a
 * CompareResultChangeType, by rendering one of six nine-grid resources: Added, Deleted or
 * Modified, each in a selected and an unselected variant. Every call loads and renders its
 * resource anew, so nothing is cached between conversions. Only one-way conversion is supported.
 */
using NationalInstruments.Comparison.ViewModel;
using NationalInstruments.Core;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace NationalInstruments.Restricted.Comparison.Shell
{
    /// <summary>
    /// Provide the ability to convert a compare result type and select status to an image brush for icon pane .
    /// </summary>
    public class IsSelectedAndChangeTypeToGeometryConverter : IMultiValueConverter
    {
        #region Public Method
        /// <summary>
        /// The convert function.
        /// </summary>
        /// <param name="values">The values converted.</param>
        /// <param name="targetType">The target type.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <returns></returns>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // The binding order is fixed: index 0 must hold the bool and index 1 the change type.
            // Both direct casts throw when a value has another type, such as
            // DependencyProperty.UnsetValue while a binding is still unresolved.
            bool isSelected = (bool)values[0];
            var type = (CompareResultChangeType)values[1];

            if (isSelected)
            {
                switch (type)
                {
                    case CompareResultChangeType.Added:
                        // The resource path is resolved relative to this converter's type, so the
                        // xml files must ship alongside it. The selected branch differs from the
                        // unselected one only by the _Selected suffix.
                        return RenderData.NineGridToImage(NineGridData.FromUri(ResourceHelpers.MakeResourceUri(typeof(IsSelectedAndChangeTypeToGeometryConverter), "Images/DiffIcons_Added_Selected.xml")), new Size(16, 16));
                    case CompareResultChangeType.Deleted:
                        return RenderData.NineGridToImage(NineGridData.FromUri(ResourceHelpers.MakeResourceUri(typeof(IsSelectedAndChangeTypeToGeometryConverter), "Images/DiffIcons_Deleted_Selected.xml")), new Size(16, 16));
                    case CompareResultChangeType.Modified:
                        return RenderData.NineGridToImage(NineGridData.FromUri(ResourceHelpers.MakeResourceUri(typeof(IsSelectedAndChangeTypeToGeometryConverter), "Images/DiffIcons_Modified_Selected.xml")), new Size(16, 16));
                }
            }
            else
            {
                switch (type)
                {
                    case CompareResultChangeType.Added:
                        return RenderData.NineGridToImage(NineGridData.FromUri(ResourceHelpers.MakeResourceUri(typeof(IsSelectedAndChangeTypeToGeometryConverter), "Images/DiffIcons_Added.xml")), new Size(16, 16));
                    case CompareResultChangeType.Deleted:
                        return RenderData.NineGridToImage(NineGridData.FromUri(ResourceHelpers.MakeResourceUri(typeof(IsSelectedAndChangeTypeToGeometryConverter), "Images/DiffIcons_Deleted.xml")), new Size(16, 16));
                    case CompareResultChangeType.Modified:
                        return RenderData.NineGridToImage(NineGridData.FromUri(ResourceHelpers.MakeResourceUri(typeof(IsSelectedAndChangeTypeToGeometryConverter), "Images/DiffIcons_Modified.xml")), new Size(16, 16));
                }
            }
            // Reached for any change type other than the three handled, in either branch, so the
            // bound target receives null.
            return null;
        }

        /// <summary>
        /// This function is not supported.
        /// </summary>
        /// <param name="value">The value generated.</param>
        /// <param name="targetTypes">The target type.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <exception cref="NotSupportedException"></exception>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            // An icon cannot be mapped back to a selection state and change type, so bindings that
            // use this converter must be one-way.
            throw new NotSupportedException();
        }

        #endregion
    }
}

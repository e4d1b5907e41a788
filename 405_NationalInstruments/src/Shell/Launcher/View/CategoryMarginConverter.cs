using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace NationalInstruments.Shell.Launcher.View
{
    /// <summary>
    /// This class determines the proper margin for a particular category in the launcher. The left, top, and bottom margins remain the same but the right margin can go to 0 if the category is in the far right column and if the categories wrap panel is visible.
    /// </summary>
    public class CategoryMarginConverter : IMultiValueConverter
    {
        /// <summary>
        /// Takes in both an ILauncherCategoryViewModel and the CategoriesControlView and returns the new category margin.
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // The binding must supply the category view model first and the categories control
            // second; other types throw InvalidCastException.
            ILauncherCategoryViewModel categoryViewModel = (ILauncherCategoryViewModel)values[0];
            CategoriesControl categoriesControlView = (CategoriesControl)values[1];
            // A hidden control has no meaningful wrap panel layout, so the default margin is kept.
            if (!categoriesControlView.IsVisible)
            {
                return categoriesControlView.CategoryMargin;
            }

            int columns = categoriesControlView.WrapPanelDimensions.Columns;
            // Y is compared against the column count here, so Y holds the column index of the
            // tile; for 4 columns, only tiles at Y == 3 lose their right margin.
            if ((int)categoriesControlView.GetWrapPanelCoordinatesOfLeafViewModel(categoryViewModel).Y == columns - 1)
            {
                // Only the right side drops to zero so the last column lines up with the panel
                // edge.
                return new Thickness(categoriesControlView.CategoryMargin.Left, categoriesControlView.CategoryMargin.Top, 0, categoriesControlView.CategoryMargin.Bottom);
            }
            else
            {
                return categoriesControlView.CategoryMargin;
            }
        }

        /// <summary>
        /// This method is not supported.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            // The margin is computed one way only.
            throw new NotSupportedException();
        }
    }
}

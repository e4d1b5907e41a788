/*
 * Converts a bound literal view model into the margin of its array panel, taking that margin from
 * the no-nub layout data in LiteralLayoutData and producing no value for anything else.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using NationalInstruments.Core;
using Thickness = System.Windows.Thickness;

namespace NationalInstruments.MocCommon.Design
{
    public class ElementTypeToArrayPanelMarginConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Any value that is not a literal view model gives DependencyProperty.UnsetValue, so
            // the binding falls back to its default.
            if (value is ILiteralViewModel elementViewModel)
            {
                var arrayPanelMargin = LiteralLayoutData.ArrayPanelMarginForNoNubVisual;
                return new Thickness(arrayPanelMargin.Left, arrayPanelMargin.Top, arrayPanelMargin.Right, arrayPanelMargin.Bottom);
            }

            return DependencyProperty.UnsetValue;
        }

        private bool IsArrayShowingNub(ILiteralViewModel elementViewModel)
        {
            // True only when the parent is an array constant view model whose ShowNub is set.
            return elementViewModel.ParentViewModel is ArrayConstantViewModel p && p.ShowNub;
        }

        private bool ShouldShowArrayTypeBar(ILiteralViewModel literalViewModel)
        {
            return LiteralViewModelHelpers.ShouldShowArrayTypeBar(literalViewModel);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return new NotSupportedException();
        }
    }
}

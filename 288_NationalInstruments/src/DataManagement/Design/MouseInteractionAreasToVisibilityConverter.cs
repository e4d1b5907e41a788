/*
 * Converts a range cursor's mouse interaction area flags to a visibility. The result is visible
 * when those flags share at least one flag with the areas in the thumb's DataContext, and
 * collapsed otherwise.
 */
using System;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.DataManagement.Controls;

namespace NationalInstruments.DataManagement.Design
{
    public class MouseInteractionAreasToVisibilityConverter : IValueConverter
    {
        /// <summary>
        /// Read on every Convert, so the thumb's current DataContext decides the result.
        /// </summary>
        private readonly GraphViewerThumb _graphThumb;

        public MouseInteractionAreasToVisibilityConverter(GraphViewerThumb graphThumb)
        {
            _graphThumb = graphThumb;
        }

        public object Convert(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            // Both casts throw if value or the thumb's DataContext is not a
            // RangeCursorMouseInteractionAreas, for example when it is null.
            var valueMouseInteractionAreas = (RangeCursorMouseInteractionAreas)value;
            var contextMouseInteractionAreas = (RangeCursorMouseInteractionAreas)_graphThumb.DataContext;
            // Bitwise AND of the two flag sets: if one side has two flags and the other has one of
            // them, the result is nonzero and the element is visible.
            if ((valueMouseInteractionAreas & contextMouseInteractionAreas) !=
                RangeCursorMouseInteractionAreas.None)
            {
                return Visibility.Visible;
            }
            return Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            // Converts one way only; any call back throws.
            throw new NotSupportedException();
        }
    }
}

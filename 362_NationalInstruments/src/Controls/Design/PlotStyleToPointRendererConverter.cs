using System;
using System.Diagnostics;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using NationalInstruments.Core;
using NationalInstruments.Controls.Rendering;

namespace NationalInstruments.Controls.Design
{
    /// <summary>
    /// Converts the combination of PlotStyle and PlotColor into a PointPlotRenderer that can be rendered from code. 
    /// </summary>
    public class PlotStyleToPointRendererConverter : IMultiValueConverter
    {
        #region IMultiValueConverter Members

        /// <summary>
        /// Converts a plot style to a point plot renderer.
        /// </summary>
        /// <param name="values">An array of values that have been converted.  We expect index 0 to be a
        /// <see cref="PointShape"/> and index 1 to be the fill <see cref="Brush"/>.</param>
        /// <param name="targetType">Not used.</param>
        /// <param name="parameter">Not used.</param>
        /// <param name="culture">Not used.</param>
        /// <returns>The point plot renderer corresponding to the plot style.</returns>
        public Object Convert(Object[] values,
                              Type targetType,
                              Object parameter,
                              CultureInfo culture)
        {
            // Index 0 is expected to be a PointShape and index 1 a Brush; a value of any other
            // type becomes null here.
            PointShape plotStyle = values[0] as PointShape;
            Brush fill = values[1] as Brush;
            // Zero stroke thickness draws the marker as fill only.
            PointPlotRenderer pointPlotRenderer = new PointPlotRenderer { Shape = plotStyle, Fill = fill, StrokeThickness = 0 };
            return pointPlotRenderer;
        }

        /// <summary>
        /// Not supported.
        /// </summary>
        public Object[] ConvertBack(Object value,
                                    Type[] targetTypes,
                                    Object parameter,
                                    CultureInfo culture)
        {
            // A debug assertion flags any unexpected call; a release build throws.
            Debug.Fail("This conversion is never called, throwing an exception would break the binding.");
            throw new NotSupportedException();
        }
        #endregion
    }

    /// <summary>
    /// Converts a <see cref="PointShape"/> to a WPF path geometry based on the PointShape.DrawShape method. 
    /// </summary>
    public class PointShapeToPathGeometryConverter : IValueConverter
    {
        #region IValueConverter Members

        /// <summary>
        /// Converts a point shape to a WPF path geometry based on the PointShape.DrawShape method.
        /// </summary>
        /// <param name="value">Should be a PointShape.</param>
        /// <param name="targetType">Not used.</param>
        /// <param name="parameter">Not used.</param>
        /// <param name="culture">Not used.</param>
        /// <returns>The WPF path geometry corresponding to the PointShape.</returns>
        public Object Convert(Object value,
                              Type targetType,
                              Object parameter,
                              CultureInfo culture)
        {
            PointShape pointShape = value as PointShape;

            if (pointShape != null)
            {
                // The shape is drawn into a 1 by 1 unit rectangle, so the consumer scales the
                // geometry to whatever size it needs.
                var result = new StreamGeometry();
                using (StreamGeometryContext context = result.Open())
                {
                    pointShape.DrawShape(context, new Rect(0, 0, 1, 1));
                }

                // Freezing makes the geometry read-only, which lets it be shared across bindings
                // and threads.
                result.Freeze();
                return result;
            }

            // A value that is not a PointShape gives a null geometry.
            return null;
        }

        /// <summary>
        /// Not supported.
        /// </summary>
        public Object ConvertBack(Object value,
                                  Type targetType,
                                  Object parameter,
                                  CultureInfo culture)
        {
            Debug.Fail("This conversion is never called, throwing an exception would break the binding.");
            throw new NotSupportedException();
        }
        #endregion
    }
}

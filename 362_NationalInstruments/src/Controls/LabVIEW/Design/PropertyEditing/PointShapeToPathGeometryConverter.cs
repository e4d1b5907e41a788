using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace NationalInstruments.Controls.LabVIEW.Design.PropertyEditing
{
    /// <summary>
    /// Value converter that converts the values in the PointShapeUnion to PathGeometry
    /// </summary>
    public class PointShapeToPathGeometryConverter : IValueConverter
    {
        /// <summary>
        /// Converts the PointShapeUnion values into a PathGeometry object
        /// </summary>
        /// <param name="value">the value produced by the binding source, expected to be a PointShape</param>
        /// <param name="targetType">the type of the binding target property</param>
        /// <param name="parameter">the converter parameter (unused)</param>
        /// <param name="culture">the current culture</param>
        /// <returns>if valid, a PathGeometry</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Any value that is not a PointShape, including null, yields null, so the bound target
            // shows no geometry instead of failing the binding.
            var shape = value as PointShape;
            if (shape != null)
            {
                // Create and return the geometry
                var figure = shape.CreateFigure();
                // The geometry holds exactly one figure, the one built by the shape itself.
                var pathGeometry = new PathGeometry {Figures = new PathFigureCollection {figure}};

                return pathGeometry;
            }

            return null;
        }

        /// <summary>
        /// ConvertBack method is not implemented
        /// </summary>
        /// <param name="value">the value produced by the binding target</param>
        /// <param name="targetType">the type to convert to</param>
        /// <param name="parameter">the converter parameter (unused)</param>
        /// <param name="culture">the current culture</param>
        /// <returns>Not implemented</returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Bindings that use this converter must be one-way; a two-way binding would throw here
            // when the target changes.
            throw new NotImplementedException();
        }
    }
}

using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace NationalInstruments.Controls.Converters
{
    /// <summary>
    /// Duplicates a brush, accepts SolidColorBrush, LinearGradientBrush, and RadialGradientBrush
    /// </summary>
    public sealed class BrushDuplicator : IValueConverter
    {
        /// <summary>
        /// The converter holds no state, so one shared instance serves every binding.
        /// </summary>
        [SuppressMessage("Microsoft.Security","CA2104:DoNotDeclareReadOnlyMutableReferenceTypes", Justification = "This class is stateless and therefore immutable")]
        static readonly BrushDuplicator _duplicatorInstance = new BrushDuplicator();
        /// <summary>
        /// Gets the singleton of this converter
        /// </summary>
        public static BrushDuplicator Instance
        {
            get { return _duplicatorInstance; }
        }

        /// <summary>
        /// Converts a generic object into a duplicated brush if it a brush.
        /// </summary>
        /// <param name="value">An instance of SolidColorBrush, LinearGradientBrush, or RadialGradientBrush</param>
        /// <returns>A duplicated brush if the value was a brush, or null</returns>
        public static object Convert(object value)
        {
            Brush br;
            // Anything other than the three supported brush types yields null, including null
            // input and other brush kinds.
            if (TryCopyBrush(value, out br)) return br;
            return null;
        }

        /// <summary>
        /// Converts a generic object into a duplicated brush if it a brush.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Convert(value);
        }

        /// <summary>
        /// Converts a generic object into a duplicated brush if it a brush.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // ConvertBack also copies, so a fresh brush is produced in both directions.
            return Convert(value);
        }

        private static bool TryCopyBrush(object original, out Brush brush)
        {
            var colorBrush = original as SolidColorBrush;
            if (colorBrush != null)
            {
                // create a copy of the original brush
                var newBrush = new SolidColorBrush();
                newBrush.Color = colorBrush.Color;
                newBrush.Opacity = colorBrush.Opacity;
                // Only the color and opacity are duplicated. The transform objects are assigned as
                // they are, not rebuilt.
                newBrush.RelativeTransform = colorBrush.RelativeTransform;
                newBrush.Transform = colorBrush.Transform;
                brush = newBrush;
                return true;
            }

            var linearGradientBrush = original as LinearGradientBrush;
            if (linearGradientBrush != null)
            {
                // create a copy of the original brush
                var newBrush = new LinearGradientBrush();
                newBrush.ColorInterpolationMode = linearGradientBrush.ColorInterpolationMode;
                newBrush.EndPoint = linearGradientBrush.EndPoint;
                // The stops are rebuilt rather than reused, so editing the copy's stops leaves the
                // original brush untouched.
                newBrush.GradientStops = CopyGradientStops(linearGradientBrush.GradientStops);
                newBrush.MappingMode = linearGradientBrush.MappingMode;
                newBrush.Opacity = linearGradientBrush.Opacity;
                newBrush.RelativeTransform = linearGradientBrush.RelativeTransform;
                newBrush.SpreadMethod = linearGradientBrush.SpreadMethod;
                newBrush.StartPoint = linearGradientBrush.StartPoint;
                newBrush.Transform = linearGradientBrush.Transform;
                brush = newBrush;
                return true;
            }

            var radialGradientBrush = original as RadialGradientBrush;
            if (radialGradientBrush != null)
            {
                // create a copy of the original brush
                var newBrush = new RadialGradientBrush();
                newBrush.Center = radialGradientBrush.Center;
                newBrush.ColorInterpolationMode = radialGradientBrush.ColorInterpolationMode;
                newBrush.GradientOrigin = radialGradientBrush.GradientOrigin;
                newBrush.GradientStops = CopyGradientStops(radialGradientBrush.GradientStops);
                newBrush.MappingMode = radialGradientBrush.MappingMode;
                newBrush.Opacity = radialGradientBrush.Opacity;
                newBrush.RadiusX = radialGradientBrush.RadiusX;
                newBrush.RadiusY = radialGradientBrush.RadiusY;
                newBrush.RelativeTransform = radialGradientBrush.RelativeTransform;
                newBrush.SpreadMethod = radialGradientBrush.SpreadMethod;
                newBrush.Transform = radialGradientBrush.Transform;
                brush = newBrush;
                return true;
            }
            brush = null;
            return false;
        }


        private static GradientStopCollection CopyGradientStops(GradientStopCollection oldStops)
        {
            var newStops = new GradientStopCollection();
            // Only Color and Offset are carried over to each new stop.
            foreach (var stop in oldStops)
                newStops.Add(new GradientStop {Color = stop.Color, Offset = stop.Offset});
            return newStops;
        }
    }
}

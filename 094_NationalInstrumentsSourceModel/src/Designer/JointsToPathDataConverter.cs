using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using NationalInstruments.SourceModel.Modeling;

namespace NationalInstruments.SourceModel.Designer
{
/// <summary>
/// Converts a list of WireJoints into a Path data string.
/// </summary>
public class JointsToPathDataConverter : IValueConverter
{
    /// <summary>
    /// Initializes a new instance of the <see cref="JointsToPathDataConverter"/> class.
    /// </summary>
    public JointsToPathDataConverter()
    {
    }

    /// <summary>
    /// Converts a list of WireJoints into a geometry.
    /// </summary>
    /// <param name="value">The value to convert, which is a list of joints.</param>
    /// <param name="targetType">Type of the target.</param>
    /// <param name="parameter">The parameter to use for customization of the conversion (of string type).</param>
    /// <param name="culture">The culture.</param>
    /// <returns>A Geometry object based on the path data.</returns>
    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        // see if we are converting into absolute points (with scale factor 1), or rounding off points to whole numbers
        bool round = false;
        // Only the string "True" or "true" turns this mode on. Other strings and non-string
        // parameters leave it off.
        string str = parameter as string;
        if (str != null)
        {
            if (str == "True" || str == "true")
            {
                round = true;
            }
        }

        // In this mode, every point is shifted by the smallest X and Y among the joints, so the
        // figure touches 0,0. For example, (12,40) and (30,25) become (0,15) and (18,0).
        var offset = new Point(0,0);
        
        var list = value as IList<WireJoint>;

        if (round && list != null)
        {
            // calculate the offsets
            double xOffset = Double.PositiveInfinity;
            double yOffset = Double.PositiveInfinity;
            foreach (WireJoint joint in list)
            {
                xOffset = Math.Min(xOffset, joint.Point.X);
                yOffset = Math.Min(yOffset, joint.Point.Y);
            }
            // An empty list leaves both values at infinity, so the offset stays 0,0.
            if (xOffset != Double.PositiveInfinity)
            {
                offset.X = xOffset;
            }
            if (yOffset != Double.PositiveInfinity)
            {
                offset.Y = yOffset;
            }   
        }

        // A null value returns UnsetValue, so the binding falls back to its default.
        if (value == null)
        {
            return DependencyProperty.UnsetValue;
        }

        var rep = new PathFigureCollection();

        // walk joints in the order they would render correctly
        // draw to contain a list of figures, that contain lists of points we need joined

        PathFigure current = null;
        foreach (AdjacentOrderedPair<WireJoint> pair in Wire.WalkJoints(list))
        {
            // A start joint opens a figure with no segment yet.
            if (pair.IsStart)
            {
                // start a new point list
                current = new PathFigure();
                current.StartPoint = new Point(pair.Current.X - offset.X, pair.Current.Y - offset.Y);
                rep.Add(current);
                continue;
            }
            // A branch opens a separate figure that begins at the previous joint. It then falls
            // through, so the current joint is added as its first segment.
            if (pair.IsBranch)
            {
                // start a new point list, and start it at the previous point
                current = new PathFigure();
                rep.Add(current);
                current.StartPoint = new Point(pair.Previous.X - offset.X, pair.Previous.Y - offset.Y);
            }

            // A segment is added only when there is a joint to draw from.
            if (pair.Previous != null)
            {
                // add this point
                var lineSeg = new LineSegment();
                lineSeg.Point = new Point(pair.Current.X - offset.X, pair.Current.Y - offset.Y);
                current.Segments.Add(lineSeg);
            }
        }
        return new PathGeometry
        {
            Figures = rep,
        };
    }

    /// <summary>
    /// Convert back
    /// </summary>
    /// <param name="value">The value to convert back.</param>
    /// <param name="targetType">Type of the target.</param>
    /// <param name="parameter">The parameter to use.</param>
    /// <param name="culture">The culture information to use.</param>
    /// <returns>Nothing.</returns>
    /// <exception cref="NotImplementedException">Always.</exception>
    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        throw new NotImplementedException();
    }
}
}

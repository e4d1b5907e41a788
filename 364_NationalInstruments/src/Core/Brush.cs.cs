using System;
using System.Collections.Generic;
using SWM = System.Windows.Media;

namespace NationalInstruments.Core
{
    /// <summary>
    /// A Brush should be immutable, which means once it is initialized, the client can't modify
    /// it. All of the Set methods don't actually set the properties, instead, they create a new
    /// Brush object based on the source Brush and return the target Brush to the client.
    /// </summary>
    public abstract class SMBrush
    {
        /// <summary>
        /// Compare two IList&lt;SMGradientStop&gt; and returns whether the two IList have the same
        /// length and all pairs of the GradientStops in them are equal.
        /// </summary>
        /// <param name="gradientStops">The first IList&lt;SMGradientStop&gt; that is used to compare.</param>
        /// <param name="otherGradientStops">The second IList&lt;SMGradientStop&gt; that is used to compare.</param>
        /// <returns>True if the two IList&lt;SMGradientStop&gt; are equal, otherwise return false.</returns>
        public static bool GradientStopsEquals(IList<SMGradientStop> gradientStops, IList<SMGradientStop> otherGradientStops)
        {
            // Lists of different length are never equal, even when one is a prefix of the other.
            if (gradientStops.Count != otherGradientStops.Count)
            {
                return false;
            }
            else
            {
                for (int index = 0; index < gradientStops.Count; index++)
                {
                    // Compares stops by colour and offset in order, so the same stops in another
                    // order count as different.
                    if (gradientStops[index] != otherGradientStops[index])
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Convert a SWM.Brush to an SMBrush
        /// </summary>
        /// <param name="brush">The SWM.Brush that is going to be converted.</param>
        /// <returns>An SMBrush</returns>
        public static SMBrush FromBrush(SWM.Brush brush)
        {
            SWM.SolidColorBrush solidColorBrush = brush as SWM.SolidColorBrush;
            SWM.LinearGradientBrush linearGradientBrush = brush as SWM.LinearGradientBrush;
            // Tried in order; a brush of any other type, or null, falls through to a null result.
            SWM.RadialGradientBrush radicalGradientBrush = brush as SWM.RadialGradientBrush;

            if (solidColorBrush != null)
            {
                return new SMSolidColorBrush(ToSMColor(solidColorBrush.Color));
            }
            else if (linearGradientBrush != null)
            {
                List<SMGradientStop> stops = new List<SMGradientStop>();
                foreach (SWM.GradientStop stop in linearGradientBrush.GradientStops)
                {
                    stops.Add(new SMGradientStop(ToSMColor(stop.Color), stop.Offset));
                }

                return new SMLinearGradientBrush(
                    stops,
                    ToSMPoint(linearGradientBrush.StartPoint),
                    ToSMPoint(linearGradientBrush.EndPoint));
            }
            else if (radicalGradientBrush != null)
            {
                List<SMGradientStop> stops = new List<SMGradientStop>();
                foreach (SWM.GradientStop stop in radicalGradientBrush.GradientStops)
                {
                    stops.Add(new SMGradientStop(ToSMColor(stop.Color), stop.Offset));
                }

                return new SMRadialGradientBrush(
                    stops,
                    ToSMPoint(radicalGradientBrush.Center),
                    ToSMPoint(radicalGradientBrush.GradientOrigin),
                    (float)radicalGradientBrush.RadiusX,
                    (float)radicalGradientBrush.RadiusY);
            }

            // Callers must handle null for unsupported brush types and for a null input.
            return null;
        }

        private static SMColor ToSMColor(SWM.Color color)
        {
            return new SMColor(color.A, color.R, color.G, color.B);
        }

        private static SMPoint ToSMPoint(System.Windows.Point point)
        {
            return new SMPoint((float)point.X, (float)point.Y);
        }

        /// <summary>
        /// Deeply compare to another object for equality.
        /// </summary>
        /// <remarks>
        /// The object must be a Brush object and all of its components must deep equal.
        /// </remarks>
        /// <param name="other">The other object to compare.</param>
        /// <returns>True if the other object deep equal to this Brush object.</returns>
        public abstract bool DeepEquals(object other);

        /// <summary>
        /// Converts an SMBrush object to a platform Brush object.
        /// </summary>
        public abstract SWM.Brush AsBrush { get; }

        /// <summary>
        /// Gets the WPF brush that this brush describes, as <see cref="AsBrush"/> does.
        /// </summary>
        public SWM.Brush ToBrush()
        {
            return AsBrush;
        }
    }
}

using System;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.WireRouting.HighTowerRouting
{
    /// <summary>
    /// This class holds the information regarding the crossing of 
    /// a face with a line segment.
    /// </summary>
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    internal class CrossingCoordinate : IComparable<CrossingCoordinate>
    {
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF004:InstanceFieldsArePrefixedWithUnderscore", Justification = "TODO")]
        internal double Coordinate { get; set; }

        /// <summary>
        /// For a face this is its constant coordinate; for a bare probe value it is Coordinate,
        /// letting a probe be searched against face crossings.
        /// </summary>
        internal double StartCoordinate
        {
            get 
            {
                if (Face == null)
                {
                    return Coordinate;
                }

                return Face.ConstantCoordinate;
            }
        }

        /// <summary>
        /// Extends the face by FrontCushion, e.g. ConstantCoordinate 10 with cushion 4 gives 14; a
        /// bare probe has zero width.
        /// </summary>
        internal double EndCoordinate
        {
            get
            {
                if (Face == null)
                {
                    return Coordinate;
                }

                return Face.ConstantCoordinate + Face.FrontCushion;
            }
        }

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "TODO")]
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF004:InstanceFieldsArePrefixedWithUnderscore", Justification = "TODO")]
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "TODO")]
        internal int Weight { get; set; }

        internal Face Face { get; private set; }

        /// <summary>
        /// Creates an instance of the <see cref="CrossingCoordinate"/> class.
        /// </summary>
        /// <param name="face">Face associated with this coordinate.</param>
        public CrossingCoordinate(Face face)
        {
            Face = face;
            // Face must not be null here; the face's coordinate and weight are copied at
            // construction and not refreshed if the face changes later.
            Coordinate = Face.ConstantCoordinate;
            Weight = Face.Weight;
        }

        /// <summary>
        /// Creates an instance of the <see cref="CrossingCoordinate"/> class.
        /// </summary>
        /// <param name="coordinate">Coordinate of the point at which the face is cut while 
        /// the line segment is travelling forwards.</param>
        public CrossingCoordinate(double coordinate)
        {
            // A null Face marks a search probe, so StartCoordinate and EndCoordinate both collapse
            // to Coordinate.
            Face = null;
            Coordinate = coordinate;
            Weight = 0;
        }

        public int CompareTo(CrossingCoordinate other)
        {
            if (other == null)
            {
                throw new ArgumentNullException("other");
            }

            // Orders only by Coordinate; the face cushion is ignored, unlike in the two crossing
            // comparers.
            double difference = this.Coordinate - other.Coordinate;
            if (difference < 0)
            {
                return -1;
            }

            if (difference != 0)
            {
                return 1;
            }

            return 0;
        }
    }
}

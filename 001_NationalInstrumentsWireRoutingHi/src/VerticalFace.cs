using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.WireRouting.HighTowerRouting
{
    /// <summary>
    /// Vertical face: X is the constant coordinate, End1 is YTop and End2 is YBottom.
    /// </summary>
    [DebuggerDisplay("VerticalFace, X = {ConstantCoordinate}, YTop = {End1}, YBottom = {End2} ")]
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    internal class VerticalFace : Face, IComparable<VerticalFace>
    {
        /*************************************************************************/
        /*                                Properties                             */
        /*************************************************************************/
        #region Public Properties

        /// <summary>
        /// Gets or sets the horizontal X coordinate.
        /// </summary>
        internal double X { get { return this.ConstantCoordinate; } set { this.ConstantCoordinate = value; } }

        /// <summary>
        /// Gets the minimum Y coordinate.
        /// </summary>
        internal double YBottom { get { return this.End2; } }

        /// <summary>
        /// Gets the maximum Y coordinate.
        /// </summary>
        internal double YTop { get { return this.End1; } }


        #endregion

        /// <summary>
        /// This constructor takes dead space before cushion, but the base takes cushion before dead
        /// space. The call swaps them so each value lands in its own property.
        /// </summary>
        internal VerticalFace(double x, double top, double bottom, double deadSpace, double cushion
            , TunnelableWeight tunnelable, int weight, string ownerId)
            : base(x, top, bottom, tunnelable, weight, cushion, deadSpace, ownerId)
        {
        }

        internal VerticalFace()
        { }

        /// <summary>
        /// Determines whether instances of this class equal another instance of this class.
        /// </summary>
        /// <param name="other">The other instance of this class to compare to.</param>
        /// <returns>
        ///     1 if this instance is greater than the specified other instance.
        ///     0 if this instance equals the specified other instance.
        ///    -1 if this instance is less than the specified other instance.
        /// </returns>
        public int CompareTo(VerticalFace other)
        {
            if (other == null)
            {
                throw new ArgumentNullException("other");
            }
            // Orders by X only, using exact double equality. Faces at the same X compare equal
            // whatever their Y extents, so a sort leaves their relative order unspecified.
            if (this.X == other.X)
            {
                return 0;
            }
            if (this.X > other.X)
            {
                return 1;
            }
            return -1;
        }
    }
}

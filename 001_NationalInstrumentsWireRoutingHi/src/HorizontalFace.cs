using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.WireRouting.HighTowerRouting
{
    /// <summary>
    /// Horizontal face: Y is the constant coordinate, End1 is the left X and End2 is the right X.
    /// </summary>
    [DebuggerDisplay("HorizontalFace, Y = {ConstantCoordinate}, XLeft = {End1}, XRight = {End2} ")]
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    internal class HorizontalFace : Face, IComparable<HorizontalFace>
    {
        /*************************************************************************/
        /*                                Properties                             */
        /*************************************************************************/
        #region Public Properties

        /// <summary>
        /// Gets or sets the vertical Y coordinate.
        /// </summary>
        internal double Y { get { return this.ConstantCoordinate; } set { this.ConstantCoordinate = value; } }

        /// <summary>
        /// Gets the right X coordinate.
        /// </summary>
        internal double XRight { get { return this.End2; } }

        /// <summary>
        /// Gets the left X coordinate.
        /// </summary>
        internal double XLeft { get { return this.End1; } }
        #endregion

        /// <summary>
        /// This constructor takes dead space before cushion, but the base takes cushion before dead
        /// space. The call swaps them so each value lands in its own property.
        /// </summary>
        internal HorizontalFace(double y, double left, double right, double deadspace, double cushion, TunnelableWeight tunnelable, int weight, string ownerId)
            : base(y, left, right, tunnelable, weight, cushion, deadspace, ownerId)
        {
        }

        internal HorizontalFace()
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
        public int CompareTo(HorizontalFace other)
        {
            if (other == null)
            {
                throw new ArgumentNullException("other");
            }
            // Orders by Y only, using exact double equality. Faces at the same Y compare equal
            // whatever their X extents, so a sort leaves their relative order unspecified.
            if (this.Y == other.Y)
            {
                return 0;
            }
            if (this.Y > other.Y)
            {
                return 1;
            }
            return -1;
        }
    }
}

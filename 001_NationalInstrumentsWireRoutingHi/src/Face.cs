using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.WireRouting.HighTowerRouting
{
    /// <summary>
    /// Base for horizontal and vertical obstacle faces. ConstantCoordinate is the fixed axis value
    /// and End1/End2 bound the span along the other axis. Subclasses only rename these three
    /// values.
    /// </summary>
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    internal class Face
    {
        /*************************************************************************/

        /*                                Properties                             */

        /*************************************************************************/
        #region Public Properties

        /// <summary>
        /// Gets or sets the coordinate.
        /// </summary>
        internal double ConstantCoordinate { get; set; }

        /// <summary>
        /// Gets or sets the coordinate at the bottom end point of the face.
        /// </summary>
        internal double End2 { get; set; }

        /// <summary>
        /// Gets or sets the coordinate at the top end point of the face.
        /// </summary>
        internal double End1 { get; set; }

        /// <summary>
        /// Gets or sets the specific tunnelable weights of the face.
        /// "Unknown" is used while deciding goal face.
        /// "Transparent" is used while calculating cushion.
        /// </summary>
        internal virtual TunnelableWeight Tunnelable { get; set; }
        #endregion

        /// <summary>
        /// Gets the weight.
        /// </summary>
        /// <value>The weight.</value>
        public int Weight { get; set; }

        /// <summary>
        /// Gets or sets the front cushion.
        /// </summary>
        /// <value>The front cushion.</value>
        internal double FrontCushion { get; set; }

        /// <summary>
        /// Gets or sets the dead space.
        /// </summary>
        /// <value>The dead space.</value>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "TODO")]
        internal double DeadSpace { get; set; }

        #region Utility Fields

        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "TODO")]
        internal bool SourceEscapePointGenerated { get; set; }

        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "TODO")]
        internal bool DestinationEscapePointGenerated { get; set; }
        #endregion

        /// <summary>
        /// used if goal is destination face.
        /// </summary>
        internal string OwnerId { get; private set; }

        /// <summary>
        /// Tunnelable is virtual, so an override in a subclass would run here before that
        /// subclass's constructor body has run.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification = "TODO")]
        internal Face(double coordinate, double end1, double end2, TunnelableWeight tunnelable, int weight,
            double frontCushion, double deadSpace, string ownerId)
            : this()
        {
            ConstantCoordinate = coordinate;
            End1 = end1;
            End2 = end2;
            Tunnelable = tunnelable;
            // Opaque and TunnelEntryOnly faces ignore the supplied weight and always get 999.
            // Every other tunnelable value keeps the caller's weight.
            if (tunnelable == TunnelableWeight.Opaque || tunnelable == TunnelableWeight.TunnelEntryOnly)
            {
                Weight = 999;
            }
            else
            {
                Weight = weight;
            }
            FrontCushion = frontCushion;
            DeadSpace = deadSpace;
            // Both flags start false, so no escape point counts as generated yet for a new face.
            SourceEscapePointGenerated = false;
            DestinationEscapePointGenerated = false;
            OwnerId = ownerId;
        }

        /// <summary>
        /// Leaves every member at its default value, with OwnerId null, until the caller fills it
        /// in.
        /// </summary>
        internal Face()
        {
        }

        /// <summary>
        /// Moves or resizes the face only. Tunnelable, Weight, cushion, dead space, owner and the
        /// escape flags stay as they were.
        /// </summary>
        internal void UpdateFaceWithCoordinates(double constantCoordinate, double end1, double end2)
        {
            ConstantCoordinate = constantCoordinate;
            End1 = end1;
            End2 = end2;
        }

        /// <summary>
        /// Determines whether this face can be tunneled or we need to pay penalty to tunnel.
        /// </summary>
        /// <param name="constantCoordinate">The constant coordinate.</param>
        /// <param name="snapSize">Size of the snap.</param>
        /// <returns>True, if tunnel entry is faster than tunneling</returns>
        internal bool IsTunnelable(double constantCoordinate, double snapSize)
        {
            // Opaque is never tunnelable. TunnelEntryOnly is tunnelable only where
            // HighTowerHelper.IsTunnelablePosition accepts the coordinate for this snap size. Any
            // other value is tunnelable at every position.
            return
                Tunnelable != TunnelableWeight.Opaque &&
                (Tunnelable != TunnelableWeight.TunnelEntryOnly || HighTowerHelper.IsTunnelablePosition(constantCoordinate, snapSize));
        }
    }
}

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A class for storing the information about one internal connection within a Manhattan
    /// wire route.
    /// </summary>
    internal class ManhattanConnection
    {
        /// <summary>
        /// Stores the first joint in the range of joints spanned by the connection.
        /// </summary>
        public WireJoint Joint1 { get; set; }

        /// <summary>
        /// Stores the second joint in the range of joints spanned by the connection.
        /// </summary>
        public WireJoint Joint2 { get; set; }

        /// <summary>
        /// Constructor for a new internal ManhattanConnection storing the two joint path segments
        /// comprising a range.
        /// </summary>
        /// <param name="joint">The beginning joint of the connection, inclusive.</param>
        /// <param name="adjacentJoint">The end joint of the connection, inclusive.</param>
        public ManhattanConnection(WireJoint joint,WireJoint adjacentJoint)
        {
            Joint1 = joint;
            Joint2 = adjacentJoint;
        }

        /// <summary>
        /// Get the other joint in the connection (given one of the joints). 
        /// </summary>
        /// <param name="joint">
        /// Has to be either joint in the connection.
        /// </param>
        /// <returns>The joint in the connection that is <b>not</b> <paramref name="joint"/>.</returns>
        public WireJoint GetOtherJoint(WireJoint joint)
        {
            if (joint == Joint1)
            {
                return Joint2;
            }
            else if (joint == Joint2)
            {
                return Joint1;
            }
            // Null when the joint is neither end of this connection.
            return null;
        }

        /// <summary>
        /// Query whether this connection contains the given joint as either of its beginning or end points.
        /// </summary>
        /// <param name="joint">The given joint.</param>
        /// <returns>True if this connection contains the given <b>joint</b>; otherwise, False.</returns>
        public bool Contains(WireJoint joint)
        {
            if (joint == Joint1 || joint == Joint2)
            {
                return true;
            }
            return false;
        }
    }
}

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A border node paired with its distance from a point or another border node, for choosing the nearest.
    /// Written new: declared in no part; 351's flat sequence picks the tunnel nearest the one being deleted with it
    /// (the member names are the caller's).
    /// </summary>
    /// <typeparam name="TBorderNode">The border node type.</typeparam>
    /// <typeparam name="TDistance">The distance type.</typeparam>
    public sealed class BorderNodeDistance<TBorderNode, TDistance>
        where TBorderNode : BorderNode
    {
        /// <summary>Initializes a new instance.</summary>
        /// <param name="borderNode">The border node.</param>
        /// <param name="euclideanDistance">Its distance.</param>
        public BorderNodeDistance(TBorderNode borderNode, TDistance euclideanDistance)
        {
            BordeNode = borderNode;
            EuclideanDistance = euclideanDistance;
        }

        /// <summary>Gets the border node.</summary>
        public TBorderNode BordeNode { get; }

        /// <summary>Gets its distance.</summary>
        public TDistance EuclideanDistance { get; }
    }
}

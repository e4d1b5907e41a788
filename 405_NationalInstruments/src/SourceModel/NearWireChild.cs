namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A segment or joint of a wire found near a point (<see cref="Wire.GetNearWireChildren"/>), with its distance.
    /// </summary>
    public sealed class NearWireChild
    {
        /// <summary>Initializes a new instance of the <see cref="NearWireChild"/> class.</summary>
        public NearWireChild(Content child, float distance)
        {
            Child = child;
            Distance = distance;
        }

        /// <summary>Gets the segment or joint.</summary>
        public Content Child { get; }

        /// <summary>Gets its distance from the point.</summary>
        public float Distance { get; }
    }
}

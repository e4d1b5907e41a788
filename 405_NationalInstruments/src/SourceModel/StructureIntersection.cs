using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Where a wire crosses a structure's border: the point of the crossing and the side of the border it is on (a
    /// structure's <see cref="Structure.MakeDefaultBorderNode"/> may place the new border node there).
    /// Written new: declared in no part of this generation; the VI model's structures (351, 381) take it.
    /// </summary>
    public sealed class StructureIntersection
    {
        /// <summary>Initializes a new instance.</summary>
        /// <param name="point">The crossing point, in the structure's coordinates.</param>
        /// <param name="side">The side of the border crossed.</param>
        public StructureIntersection(SMPoint point, BorderNodeDocking side)
        {
            Point = point;
            Side = side;
        }

        /// <summary>Gets the crossing point, in the structure's coordinates.</summary>
        public SMPoint Point { get; }

        /// <summary>Gets the side of the border crossed.</summary>
        public BorderNodeDocking Side { get; }
    }
}

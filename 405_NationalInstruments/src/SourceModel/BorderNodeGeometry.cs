using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The bounds of a border node together with the side it is docked on.
    /// Written new: declared in no part of this generation; the form 351's guides construct and read.
    /// </summary>
    public struct BorderNodeGeometry
    {
        /// <summary>Initializes a new instance.</summary>
        /// <param name="bounds">The bounds, in the structure's coordinates.</param>
        /// <param name="docking">The docking.</param>
        public BorderNodeGeometry(SMRect bounds, BorderNodeDocking docking)
        {
            Bounds = bounds;
            Docking = docking;
        }

        /// <summary>Gets the bounds, in the structure's coordinates.</summary>
        public SMRect Bounds { get; }

        /// <summary>Gets the docking.</summary>
        public BorderNodeDocking Docking { get; }
    }
}

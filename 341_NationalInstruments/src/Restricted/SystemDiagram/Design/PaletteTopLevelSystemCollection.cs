using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    /// <summary>
    /// Represents a list of <see cref="PaletteTopLevelSystem">PaletteTopLevelSystems</see>
    /// which comprise a palette
    /// </summary>
    internal class PaletteTopLevelSystemCollection : IEnumerable<PaletteTopLevelSystem>
    {
        private readonly IEnumerable<PaletteTopLevelSystem> _paletteTopLevelSystems;

        /// <summary>
        /// Creates a new <see cref="PaletteTopLevelSystemCollection"/>
        /// </summary>
        /// <param name="paletteTopLevelSystems">List of <see cref="PaletteTopLevelSystem"/> to add to the collection</param>
        /// <param name="paletteMergeScript">The PaletteMergeScript associated with this collection</param>
        /// <exception cref="System.ArgumentNullException">If paletteTopLevelSystems or one of its downstream objects is null</exception>
        public PaletteTopLevelSystemCollection(IEnumerable<PaletteTopLevelSystem> paletteTopLevelSystems, string paletteMergeScript)
        {
            // The check fails on a null sequence or any null element, so later code such as the
            // Sum can read each element without a null check.
            Verifier.VerifyArgumentIsNotNullOrContainsNull(paletteTopLevelSystems, nameof(paletteTopLevelSystems));
            // The sequence is copied into a read-only list, so callers can no longer change the
            // contents after construction, and a lazy query runs only once.
            _paletteTopLevelSystems = paletteTopLevelSystems.ToList().AsReadOnly();
            PaletteMergeScript = paletteMergeScript;
        }

        /// <summary>
        /// The PaletteMergeScript associated with this collection.
        /// </summary>
        public string PaletteMergeScript { get; }

        /// <summary>
        /// Returns the total count of all connected components, among all top level systems
        /// </summary>
        public int ConnectedComponentCount => _paletteTopLevelSystems.Sum(tls => tls.ConnectedComponentCount);

        /// <summary>
        /// This enumerates the snapshot taken in the constructor. When there are no systems,
        /// ConnectedComponentCount is 0.
        /// </summary>
        public IEnumerator<PaletteTopLevelSystem> GetEnumerator() => _paletteTopLevelSystems.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}

/*
 * Palette entry for a system controller together with the connected components shown beneath it.
 */
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    internal class PaletteTopLevelSystem : PaletteBaseComponent
    {
        public PaletteTopLevelSystem(
            string uniqueId,
            string modelName,
            string hardwareAlias,
            string paletteMergeScript,
            string paletteIconPath,
            string helpId,
            IEnumerable<PaletteConnectedComponent> connectedComponents)
            : base(uniqueId, modelName, hardwareAlias, paletteMergeScript, paletteIconPath, helpId)
        {
            Verifier.VerifyArgumentIsNotNullOrContainsNull(connectedComponents, nameof(connectedComponents));
            // Null elements are rejected first, then the components are copied into a read-only
            // list, so the set is fixed at construction.
            ConnectedComponents = connectedComponents.ToList().AsReadOnly();
        }
      
        public IReadOnlyList<PaletteConnectedComponent> ConnectedComponents { get; private set; }

        /// <summary>
        /// Equals ConnectedComponents.Count, because the backing list is fully built in the
        /// constructor.
        /// </summary>
        public int ConnectedComponentCount => ConnectedComponents.Count();
    }
}

/*
 * Walks the root diagram breadth-first and checks that each element's model content is rooted,
 * skipping elements excluded by ShouldSkipSanityCheck. A terminal with no content of its own is
 * checked through its backing port. An unrooted item only raises an assertion when assert is true
 * and never stops the walk. The model facade is then checked with the same flag.
 */
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel.Envoys;
using System.Linq;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    /// <summary>
    /// Sanity checks for system diagram definitions.
    /// </summary>
    public static class DocumentModelSanityCheck
    {
        /// <summary>
        /// Does sanity check.
        /// </summary>
        /// <param name="definition">The system diagram definition to check.</param>
        /// <param name="assert">Whether to assert on invalid content.</param>
        public static void SanityCheck(Definition definition, bool assert)
        {
            // The direct cast throws InvalidCastException when definition is not a
            // SystemDiagramDefinition.
            var systemDiagram = (SystemDiagramDefinition)definition;
            foreach (var systemDiagramContent in ((Element)systemDiagram.RootDiagram).GetSelfAndDescendantsBreadthFirst()
                .OfType<ISystemDiagramContent>().Where(x => !ShouldSkipSanityCheck(x)))
            {
                var systemModelContent = systemDiagramContent.SystemModelContent ?? (systemDiagramContent as ISystemDiagramTerminal)?.BackingPort;
                // Check that none of the elements have unrooted content
                if (!systemModelContent.IsRooted())
                {
                    if (assert)
                    {
                        // With assert false, unrooted content is passed over silently.
                        Log.Assert(3899186417, false, "Invalid systemModelContent");
                    }
                }
            }

            // Runs whether or not any diagram element failed above.
            ResourceModelSanityCheck.SanityCheck(systemDiagram.SystemModelFacade, assert);
        }

        private static bool ShouldSkipSanityCheck(ISystemDiagramContent systemDiagramContent)
        {
            // Skips elements not generated on save, nested diagrams, and cable wires with null
            // model content.
            return ((systemDiagramContent as Element)?.DoNotGenerateThisElement(new ElementGenerationOptions(GenerationReason.Save)) ?? false) ||
                systemDiagramContent is SystemDiagramNestedDiagram ||
                systemDiagramContent is CableWire cableWire && cableWire.SystemModelContent == null;
        }
    }
}

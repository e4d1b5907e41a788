using System.Collections.Generic;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Shell
{
    // Written new (declared in no part): 341's system diagram offers to open a target's software in each editor its
    // document has.

    /// <summary>Finds the editors of an envoy's document.</summary>
    public static class DocumentManagerEditorInfos
    {
        /// <summary>
        /// Gets the editors the envoy's document offers (its document is bound: opened when it is not open yet).
        /// </summary>
        /// <param name="documentManager">The document manager.</param>
        /// <param name="envoy">The envoy.</param>
        /// <returns>The editors; null when the envoy has no document that offers editors (its default editor opens it).</returns>
        public static IEnumerable<IDocumentEditControlInfo> GetEditorInfos(this IDocumentManager documentManager, Envoy envoy)
        {
            return envoy == null ? null : (documentManager?.BindDocument(envoy) as SourceFileDocument)?.EditControlInfos;
        }
    }
}

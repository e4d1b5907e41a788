using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SourceModel
{
    // Written new (declared in no part): the merge scripts of dropped or pasted merge script data, which the component
    // editor (259, 390) and the class member editor (309) merge from a files-pane drop.

    /// <summary>Reads merge scripts from merge script data.</summary>
    public static class MergeScriptParser
    {
        /// <summary>Reads the merge script of each merge script data that a filter asks for, in their order.</summary>
        /// <param name="host">The composition host the scripts' elements would be made in.</param>
        /// <param name="mergeScriptData">The merge script data.</param>
        /// <param name="filter">The palette and clipboard format asked for, or null for all of the data.</param>
        /// <returns>The merge scripts.</returns>
        /// <exception cref="System.Xml.XmlException">A script's text is not XML.</exception>
        /// <exception cref="Persistence.InvalidParseException">A script's text is XML but not a merge script.</exception>
        public static IEnumerable<MergeScript> CreateMergeScriptsFromMergeScriptData(ICompositionHost host, IEnumerable<MergeScriptData> mergeScriptData, IMergeScriptFilter filter = null)
        {
            return mergeScriptData
                .Where(data => filter == null || data.Matches(filter))
                .Select(data => MergeScript.FromString(data.MergeText, host))
                .ToList();
        }
    }
}

using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SourceModel
{
    // Written new: the elements of a merge script, parsed by the host's factories (MergeScriptResolver.Merge; 318's
    // PanelConvertClipboardDataHelper gathers a drop's elements from its files' palette scripts).
    public partial class MergeScript
    {
        /// <summary>Parses the elements of a merge script's text.</summary>
        /// <param name="xml">The text of the script.</param>
        /// <param name="host">The host whose factories make the elements.</param>
        /// <returns>The elements the host could make, in the script's order.</returns>
        public static IEnumerable<Element> ElementsFromString(string xml, ICompositionHost host)
        {
            return FromString(xml, host).ParseElements(host);
        }

        /// <summary>Parses the script's elements as copies, by the host's factories.</summary>
        /// <param name="host">The host whose factories make the elements.</param>
        /// <returns>The elements the host could make, in the script's order.</returns>
        internal List<Element> ParseElements(ICompositionHost host)
        {
            var options = new ModelParserOptions { ParseReason = ParseReason.Copy };
            return Root.Elements()
                .Select(element => UniversalParser.ParseRoot(host, element.CreateReader(), options))
                .Where(element => element != null)
                .ToList();
        }
    }
}

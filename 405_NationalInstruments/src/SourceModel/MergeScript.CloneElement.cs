using System.Linq;
using NationalInstruments.Composition;

namespace NationalInstruments.SourceModel
{
    // Written new (no part of this generation declares it): a deep copy of an element through a merge script (309's
    // breakpoint conditions and icon caches, 390's configuration references).
    public partial class MergeScript
    {
        /// <summary>Copies an element: writes it into a merge script and parses the script back as a copy.</summary>
        /// <param name="element">The element.</param>
        /// <param name="host">The host whose factories make the copy; the element's own host when null.</param>
        /// <returns>The copy (in no tree, it keeps the host that made it, so that it can be copied in turn, as 309's icon
        /// cache copies its copy of a type's icon), or null when no factory makes it.</returns>
        public static Element CloneElement(Element element, ICompositionHost host = null)
        {
            host = host ?? element.Host;
            var copy = ElementsFromString(MergeScriptBuilder.Create(new[] { element }, host).ToString(), host).FirstOrDefault();
            if (copy != null && copy.Host == null)
            {
                copy.Host = host;
            }
            return copy;
        }
    }
}

/*
 * Lists the catalog items a system model content can be swapped to: it starts from the items the
 * parent process's factory says it can adopt, or every catalog entry when there is no such list,
 * and keeps only published entries whose kind is compatible with the content's kind.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using System.Xml.Linq;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    /// <summary>Default implementation used in HwDesign.</summary>
    public class HardwareModelSwapInfoService : IModelSwapInfoService
    {
        public IEnumerable<XName> GetSwappableCatalogItems(ISystemModelContent content)
        {
            if (content == null)
            {
                // A null content yields an empty sequence rather than throwing.
                return Enumerable.Empty<XName>();
            }
            var catalog = content.FindCatalog();

            var oldProcess = content.Parent;
            var items = oldProcess?.ProcessFactory?.AdoptableCatalogItems(oldProcess);
            if (items == null)
            {
                items = catalog.GetMetadata().Keys;
            }

            var swappableCatalogItems = new List<XName>();
            foreach (var xName in items)
            {
                var metadata = catalog.GetMetadata(xName);
                var discoverable = metadata.AccessModifier == CatalogAccessModifier.Published;
                // Kinds match when either is a kind of the other, so both broader and narrower
                // kinds qualify; entries with no kind are skipped.
                var kindsAreCompatible = metadata.Kind != null && (metadata.Kind.IsKind(content.Kind) || content.Kind.IsKind(metadata.Kind));
                if (discoverable && kindsAreCompatible)
                {
                    swappableCatalogItems.Add(xName);
                }
            }
            return swappableCatalogItems;
        }
    }
}

using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// This class implements an SCT row that represents a chassis target in the Structure view.
    /// It contains any addition nodes required by the chassis target.
    /// </summary>
    public class TargetSctRowContent : HardwareSctRowContent
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TargetSctRowContent"/> class.
        /// </summary>
        /// <param name="systemModelContent">The system model content.</param>
        /// <param name="dataSource">The data source.</param>
        /// <param name="path">The path.</param>
        public TargetSctRowContent(ISystemModelContent systemModelContent, SystemDocumentSctDataSource dataSource, PathData path)
            : base(systemModelContent, dataSource, path)
        {
            // If the catalog item for the target tree can adopt software than add a child row for software placeholder.
            if (CanAdoptSoftwareKind(systemModelContent.GetInternalsIfDefinedOrDesktopHost() as IProcess))
            {
                // The software row path is nested under this target row's path.
                var softwarePath = new PathData(path, LocalizedStrings.CategoryName_Software);
                var softwareRowContent = new SoftwareCategorySctRowContent(systemModelContent, DataSource, softwarePath);
                
                // Add the software as a child row.
                Children.Add(softwareRowContent);
                // CanAddSoftware is set only when the placeholder row was added, so the two always
                // agree.
                CanAddSoftware = true;
            }
        }

        /// <summary>
        /// Gets a value indicating whether we can add software to the target.
        /// </summary>
        public bool CanAddSoftware
        {
            get;
        }

        /// <summary>
        /// Checks to see if the specified target can adopt software type targets as siblings.
        /// </summary>
        /// <param name="targetProcess">The target process.</param>
        /// <returns>True if a software kind can be adopted, false otherwise.</returns>
        private static bool CanAdoptSoftwareKind(IProcess targetProcess)
        {
            // A null process, or a factory that returns no list, both lead to false below.
            var adoptableItems = targetProcess?.ProcessFactory.AdoptableCatalogItems(targetProcess);

            if (adoptableItems == null)
            {
                return false;
            }

            // True when at least one adoptable catalog item is of software kind; an empty list
            // gives false.
            return adoptableItems.Any(item => IsSoftwareCatalogItem(item, targetProcess.Curator.Catalog));
        }

        /// <summary>
        /// Checks to see if the specified catalog item is a software catalog item.
        /// </summary>
        /// <param name="catalogName">The catalogItem name.</param>
        /// <param name="catalog">The catalog.</param>
        /// <returns>True if it a software catalog item, false otherwise.</returns>
        private static bool IsSoftwareCatalogItem(XName catalogName, ICatalog catalog)
        {
            // The catalog item's kind is looked up through its metadata rather than by creating
            // the item.
            var catalogItem = catalog.GetMetadata(catalogName).Kind;

            return catalogItem.IsKind<SoftwareKind>();
        }
    }
}

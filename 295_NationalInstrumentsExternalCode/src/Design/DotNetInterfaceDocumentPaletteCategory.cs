/*
 * Builds the palette category for one opened .NET interface document and keeps its child namespace
 * categories in step with the document's model. InitializeAsync registers the category as an
 * observer of the definition's scope. After that, ComponentAdded and ComponentRemoved add or
 * remove namespace categories as envoys come and go, and a rename of the library envoy rewrites
 * the id and display text and repopulates. PopulatePaletteAsync clears the children and, when the
 * selected assembly is present, builds one populated namespace category per initialized namespace
 * model, awaiting them all together. ModelDetached clears the children and removes this category
 * from its palette by its unique id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.ExternalCode.SourceModel;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

using NationalInstruments.ExternalCode.DotNetInterface.SourceModel;

namespace NationalInstruments.ExternalCode.Design
{
    /// <summary>
    /// DotNet Interface ExternalLibraryPaletteCategory for an opened "NationalInstruments.ExternalCode.SourceModel.DotNetInterfaceDefinition".
    /// </summary>
    public sealed class DotNetInterfaceDocumentPaletteCategory : ExternalLibraryPaletteCategory
    {
        /// <summary>
        /// Resolved from the library envoy on each access, so it is null when there is no envoy or
        /// when its reference definition is of another type.
        /// </summary>
        private DotNetInterfaceDefinition Definition
        {
            get { return LibraryEnvoy?.ReferenceDefinition as DotNetInterfaceDefinition; }
        }

        /// <summary>
        /// Resource path of the category icon; it is resolved once per type and turned into a URI
        /// in CreatePaletteImage.
        /// </summary>
        private static readonly string _dotNetInterfaceDocumentCategoryIconPath =
            ResourceHelpers.MakeResourceString(typeof(ExternalLibraryDefinition),
                "DotNetInterface/Resources/DotNetInterfaceDocumentPaletteCategory_40x40.xml");

        /// <summary>
        /// Constructor for the DotNetInterfaceDocumentPaletteCategory Class
        /// </summary>
        /// <param name="name">Name of the DotNetInterfaceDocumentPaletteCategory</param>
        /// <param name="uniqueId">The unique id for the DotNetInterfaceDocumentPaletteCategory</param>
        /// <param name="paletteIdentifier">The paletteIdentifier for the DotNetInterfaceDocumentPaletteCategory</param>
        /// <param name="weight">The weighting for the DotNetInterfaceDocumentPaletteCategory</param>
        /// <param name="envoy">The envoy for the DotNetInterfaceDocumentPaletteCategory</param>
        public DotNetInterfaceDocumentPaletteCategory(string name, string uniqueId, string paletteIdentifier, double weight, Envoy envoy)
            : base(name, string.Empty, uniqueId, paletteIdentifier, weight, envoy)
        {
            Collapsible = false;
        }

        /// <inheritdoc cref="ExternalLibraryPaletteCategory" />
        public override Task InitializeAsync()
        {
            // Subscribes to the definition's scope so the ComponentAdded, ComponentRemoved,
            // ModelPropertyChanged and ModelDetached overrides get called; if there is no
            // definition or scope, registration is skipped without error.
            Definition?.Scope?.AddObserver(this);

            return base.InitializeAsync();
        }

        /// <inheritdoc cref="ExternalLibraryPaletteCategory" />
        public override void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
            if (newComponent is Envoy newEnvoy)
            {
                var namespaceModel = Definition.GetNamespaceModelForNamescope(newEnvoy);
                // This callback cannot await, so the namespace category for the added envoy is
                // built and added in the background through IgnoreAwait.
                AsyncHelpers.IgnoreAwait(CreateAndAddNamespaceCategoryPaletteItemAsync(namespaceModel), "ComponentAdded");
            }
        }

        /// <inheritdoc cref="ExternalLibraryPaletteCategory" />
        public override void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
            if (oldComponent is Envoy oldEnvoy)
            {
                RemoveNamespacePaletteElementsForEnvoy(oldEnvoy);
            }
        }

        /// <inheritdoc cref="ExternalLibraryPaletteCategory" />
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            // Only a rename of this category's own library envoy matters; name changes on any
            // other element are ignored.
            if (propertyName.Equals(Envoy.NamePropertySymbol.Name) && LibraryEnvoy != null && modelElement == LibraryEnvoy)
            {
                // The new display text is the last name segment without its extension, so a
                // document renamed to "Lib.ext" shows "Lib".
                string newName = LongPath.GetFileNameWithoutExtension(LibraryEnvoy.Name.Last);

                // Display still holds the old name at this point, so every occurrence of it in the
                // id is swapped before Display is overwritten; for example, id "x/Lib" with old
                // name "Lib" and new name "Lib2" becomes "x/Lib2".
                UniqueId = UniqueId.Replace(Display, newName);
                Display = newName;

                // Children are rebuilt because their unique ids are derived from UniqueId in
                // CreateAndAddNamespaceCategoryPaletteItemAsync and would otherwise keep the old
                // name.
                AsyncHelpers.IgnoreAwait(PopulatePaletteAsync(), "ModelPropertyChanged");
            }
        }

        /// <inheritdoc cref="ExternalLibraryPaletteCategory" />
        public override bool ModelDetached(Element modelElement)
        {
            if (LibraryEnvoy != null && modelElement == LibraryEnvoy)
            {
                // Returns true only when the detached element is this category's library envoy,
                // after its children are cleared and it is removed from the palette.
                ClearPaletteElements();
                Palette?.RemovePaletteElement(UniqueId);
                return true;
            }

            return false;
        }

        /// <inheritdoc cref="ExternalLibraryPaletteCategory" />
        protected override Task PopulatePaletteAsync()
        {
            // Children are cleared first, so repopulating, for example after a rename, does not
            // stack duplicates of earlier namespace categories.
            ClearPaletteElements();

            if (LibraryEnvoy == null)
            {
                return AsyncHelpers.CompletedTask;
            }

            var namespaceCategoryTaskList = new List<Task>();
            // Namespace categories are built only when the selected assembly is present; otherwise
            // the category stays empty.
            if (Definition.IsSelectedAssemblyPresent)
            {
                foreach (var originNamespaceModel in LibraryEnvoy.ReferenceDefinition.Components.OfType<DotNetNamespaceModel>()
                             .Where(x => x.IsInitialized()))
                {
                    // Uninitialized namespace models are skipped, and each remaining model gets
                    // its own category task, and these tasks run concurrently.
                    namespaceCategoryTaskList.Add(CreateAndAddNamespaceCategoryPaletteItemAsync(originNamespaceModel));
                }
            }
            
            // Completes once every namespace category has been populated and added; with no
            // models, it completes at once.
            return Task.WhenAll(namespaceCategoryTaskList);
        }

        /// <inheritdoc />
        public override PlatformImage CreatePaletteImage(IViewModel destination, ICompositionHost host, SMSize renderSize)
        {
            var images = new List<NineGridData>();

            var platformImageData = new PaletteNineGridData(destination);
            var basePaletteIconUri = ResourceHelpers.MakeResourceUri(null, _dotNetInterfaceDocumentCategoryIconPath);
            // If no URI can be made, the list stays empty and the base image is used; otherwise
            // the icon's own size replaces the requested render size.
            if (basePaletteIconUri != null)
            {
                platformImageData.LoadImage(basePaletteIconUri);
                renderSize = new SMSize(platformImageData.ImageSize.Width, platformImageData.ImageSize.Height);
                images.Add(platformImageData);
            }
            
            if (images.Count == 0)
            {
                return base.CreatePaletteImage(destination, host, renderSize);
            }

            return RenderData.NineGridToImage(images, (System.Windows.Size)renderSize);
        }

        private async Task<DotNetInterfaceNamespacePaletteCategory> CreateAndAddNamespaceCategoryPaletteItemAsync(
            DotNetNamespaceModel namespaceModel)
        {
            var namespaceDisplayName = namespaceModel.DotNetNamespace;

            var dotNetInterfaceNamespaceCategory = new DotNetInterfaceNamespacePaletteCategory(
                namespaceDisplayName,
                DotNetInterfacePaletteUtilities.GetUniqueId(UniqueId, namespaceModel.DotNetNamespace),
                PaletteIdentifier,
                0.5,
                namespaceModel
            );

            // The namespace category is filled before it is added, so it never appears here empty.
            await dotNetInterfaceNamespaceCategory.PopulatePaletteAsync(namespaceModel);

            AddElement(dotNetInterfaceNamespaceCategory);

            return dotNetInterfaceNamespaceCategory;
        }

        private void RemoveNamespacePaletteElementsForEnvoy(Envoy envoy)
        {
            // Matching is by display text: a namespace category whose Display equals the envoy's
            // last name segment is treated as belonging to that envoy.
            var elementsReferencingEnvoy = GetPaletteElementsForEnvoy(envoy);

            // The matches are copied into a list first, because RemoveElement changes the Elements
            // collection that the lazy query reads from.
            foreach (var elementToRemove in elementsReferencingEnvoy.ToList())
            {
                // Each matched category's own children are cleared before it is detached from this
                // category.
                elementToRemove.ClearPaletteElements();
                RemoveElement(elementToRemove);
            }
        }

        private IEnumerable<DotNetInterfaceNamespacePaletteCategory> GetPaletteElementsForEnvoy(Envoy envoy)
        {
            return Elements.OfType<DotNetInterfaceNamespacePaletteCategory>()
                .Where(e => e.Display == envoy?.Name.Last);
        }

        private void ClearPaletteElements()
        {
            // Each namespace category clears its own children before this category's element list
            // is emptied.
            foreach (var firstLevelNamespaceCategory in Elements.OfType<DotNetInterfaceNamespacePaletteCategory>())
            {
                firstLevelNamespaceCategory.ClearPaletteElements();
            }

            ClearElements();
        }
    }
}

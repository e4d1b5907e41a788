/*
 * Provides the GAC page of the assembly selection dialog for .NET Interface documents. The
 * exported factory creates the service through the composition host, and the service turns each
 * assembly name from the imported GacAssemblyManager into a flat tree item whose display text is
 * the full name. Selecting an item writes that full name into the view model of the document's
 * .NET Interface editor. No file loading or dependency check happens on this page.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.ExternalCode.Resources;
using NationalInstruments.ExternalCode.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ExternalCode.Design
{
    [ExportEnvoyServiceFactory(typeof(IAssemblySelectionPageProvider)), BindsToModelDefinitionType("DotNetInterface", "http://www.ni.com/LabVIEW.NativeBackEndCompiler")]
    class GacPageProviderEnvoyServiceFactory : EnvoyServiceFactory
    {
        protected override EnvoyService CreateService()
        {
            // Created through the host rather than with new, which is what lets the imported
            // GacAssembliesProvider property below be filled.
            return Host.CreateInstance<GacPageProviderEnvoyService>();
        }

        class GacPageProviderEnvoyService : EnvoyService, IAssemblySelectionPageProvider
        {
            /// <inheritdoc />
            public string PageTitle => Resources.DotNetInterfaceDocument.DotNetInterfaceDocument_GacPageTitle;

            /// <inheritdoc />
            public double Weight => 0.0;

            /// <inheritdoc />
            public string AssemblySearchLocation => Resources.DotNetInterfaceDocument.AssemblySelectionDialog_SearchHintForGacPage;

            public string AssemblyLocationType => "GAC";

            [Import(typeof(GacAssemblyManager))]
            IDotNetAssemblyListProvider GacAssembliesProvider { get; set; }

            /// <inheritdoc />
            public Task<IEnumerable<IFilteredTreeViewDataItem>> GetFilteredTreeViewDataItemsOfAssembliesAsync()
            {
                // The list is built synchronously and returned as an already completed task.
                return Task.FromResult<IEnumerable<IFilteredTreeViewDataItem>>(GetFilteredTreeViewDataItemsOfGacAssemblies());
            }

            IEnumerable<IFilteredTreeViewDataItem> GetFilteredTreeViewDataItemsOfGacAssemblies()
            {
                var filteredTreeViewDataItems = new List<IFilteredTreeViewDataItem>();
                // Return GAC assemblies from shared caches.
                foreach (AssemblyName assemblyName in GacAssembliesProvider.AssemblyNames)
                {
                    // FullName includes version, culture and public key token, and the item's
                    // search text later trims this to the simple name.
                    filteredTreeViewDataItems.Add(new DotNetAssemblyFilteredTreeViewItem(assemblyName.FullName));
                }

                return filteredTreeViewDataItems;
            }

            private DotNetInterfaceViewModel GetDotNetInterfaceViewModel(Document activeDocument)
            {
                // Requires the document to be a DotNetInterfaceDocument with at least one
                // DotNetInterfaceDocumentEditorView. Otherwise the cast gives null and the chain
                // throws, or First throws.
                return (activeDocument as DotNetInterfaceDocument)
                    .Editors
                    .OfType<DotNetInterfaceDocumentEditorView>()
                    .First()
                    .DotNetInterfaceViewModel;
            }

            /// <inheritdoc />
            public bool TryConfigureDotNetInterfaceDocumentWithSelectedAssembly(IFilteredTreeViewDataItem selectedItem, Document activeDocument)
            {
                // A null selection sets the assembly name to null, and the method reports success
                // in every case.
                GetDotNetInterfaceViewModel(activeDocument).FullyQualifiedAssemblyName = selectedItem?.DisplayContent;
                return true;
            }
        }
    }
}

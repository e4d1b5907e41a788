/*
 * Provides the project page of the assembly selection dialog. It lists every external-file envoy
 * in the source file whose path is a valid assembly, as items that keep the path and a relative
 * dependency name. On selection it loads the assembly through reflection, resolving the target
 * from the item's own path and its dependencies from the component's assembly paths. Only when
 * every non-GAC dependency is found does it map each dependency back to a project envoy and pass
 * the target and dependencies to the editor's view model. Otherwise it shows an error dialog for
 * blocked or missing assemblies and reports failure.
 */
using System.ComponentModel.Composition;
using System.Reflection;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.ExternalCode.Resources;
using NationalInstruments.ExternalCode.SourceModel;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.ComponentEditor.SourceModel;

namespace NationalInstruments.ExternalCode.Design
{
    [ExportEnvoyServiceFactory(typeof(IAssemblySelectionPageProvider)), BindsToModelDefinitionType("DotNetInterface", "http://www.ni.com/LabVIEW.NativeBackEndCompiler")]
    class ProjectPageProviderEnvoyServiceFactory : EnvoyServiceFactory
    {
        protected override EnvoyService CreateService()
        {
            return new ProjectPageProviderEnvoyService();
        }

        class ProjectPageProviderEnvoyService : EnvoyService, IAssemblySelectionPageProvider
        {
            /// <summary>
            /// Root envoy of the associated envoy's manager. Both the item listing and the
            /// dependency search paths start from it, so they cover the same component.
            /// </summary>
            private Envoy EnvoyManager => AssociatedEnvoy.GetEnvoyManager().EnvoyManagerRootEnvoy;

            /// <inheritdoc />
            public string PageTitle => Resources.DotNetInterfaceDocument.DotNetInterfaceDocument_ProjectPageTitle;

            /// <inheritdoc />
            public double Weight => 0.5;

            public string AssemblySearchLocation
            {
                get
                {
                    var owningComponentEnvoy = AssociatedEnvoy.GetOwningComponentDefinitionEnvoy();
                    // A default component means the page lists a project's assemblies, so a fixed
                    // hint is used. Otherwise the component's user-visible name is formatted into
                    // the hint.
                    if (owningComponentEnvoy.IsDefaultComponent())
                    {
                        // This is a project.
                        return Resources.DotNetInterfaceDocument.AssemblySelectionDialog_SearchHintForProject;
                    }
                    // This is a top-level component file.
                    return string.Format(CultureInfo.CurrentCulture,
                        Resources.DotNetInterfaceDocument.AssemblySelectionDialog_SearchHintFormatForGcomp,
                        owningComponentEnvoy.Name.ToUserVisibleString());
                }
            }

            public string AssemblyLocationType => "Project";

            /// <inheritdoc />
            public Task<IEnumerable<IFilteredTreeViewDataItem>> GetFilteredTreeViewDataItemsOfAssembliesAsync()
            {
                return Task.FromResult(
                    GetProjectFilteredTreeViewItemsFromCurrentComponent(EnvoyManager));
            }

            /// <inheritdoc />
            public bool TryConfigureDotNetInterfaceDocumentWithSelectedAssembly(IFilteredTreeViewDataItem selectedItem,
                Document activeDocument)
            {
                // Only project items carry a file path and a qualified name. Any other item type
                // skips to the final return false without showing a dialog.
                if (selectedItem is ProjectAssemblyFilteredTreeViewItem selectedProjectItem)
                {
                    // The first path list holds only the chosen file, so the target resolves to
                    // that exact file. Dependencies are then searched for among all assembly paths
                    // of the current component.
                    var assemblySearchOptions = new AssemblySearchOptions(
                        new AssemblyName(selectedProjectItem.DisplayContent),
                        AssemblyResolveOption.ResolveByComparingWithSearchPaths,
                        new List<string>() {selectedProjectItem.FilePath}, true,
                        AssemblyResolveOption.ResolveByComparingWithSearchPaths,
                        DotNetReflector.GetAssemblyPathsFromCurrentComponent(EnvoyManager)
                    );

                    var result = DotNetReflector.TryLoadAssemblyAndGetDependencyInformation(
                        assemblySearchOptions, true);

                    // The checks run in this order, so if some assemblies are both blocked from a
                    // remote source and missing, only the blocked-assembly dialog appears. If
                    // neither list has entries, no dialog is shown at all.
                    if (result.AreAllNonGacDependencyAssembliesFound)
                    {
                        var referencedAssemblies = result.NonGacDependencyAssemblies;
                        // Dependencies are turned back into envoys by matching their simple names
                        // against the same search paths that were used to resolve them.
                        var referencedAssemblyEnvoys = GetReferencedAssemblyEnvoys(referencedAssemblies,
                            assemblySearchOptions.SearchPathsForDependencyAssemblies);
                        ConfigureDotNetInterfaceDocumentWithSelectedProjectItem(activeDocument, selectedProjectItem,
                            referencedAssemblyEnvoys);
                        return true;
                    }
                    else if (result.AssembliesFromRemoteSource.Any())
                    {
                        // Show a dialog to inform about assemblies blocked from remote source.
                        ErrorDialogWithNonEmptyListBox.Show(
                            Resources.DotNetInterfaceDocument.DotNetInterfaceDocument_BlockedAssemblyErrorMessage,
                            Resources.DotNetInterfaceDocument.DotNetInterfaceDocument_ErrorLoadingAssemblyCaption,
                            Resources.DotNetInterfaceDocument.DotNetInterfaceDocument_BlockedAssemblyErrorLabel,
                            result.AssembliesFromRemoteSource);
                    }
                    else if (result.MissingOrInvalidNonGacDependencyAssemblies.Any())
                    {
                        // Show a dialog to inform about missing or invalid assemblies.
                        ErrorDialogWithNonEmptyListBox.Show(
                            Resources.DotNetInterfaceDocument.DotNetInterfaceDocument_ErrorMissingOrInvalidDependencies,
                            Resources.DotNetInterfaceDocument.DotNetInterfaceDocument_ErrorLoadingAssemblyCaption,
                            Resources.DotNetInterfaceDocument.DotNetInterfaceDocument_MissingOrInvalidDependenciesLabel,
                            result.MissingOrInvalidNonGacDependencyAssemblies
                        );
                    }
                }

                // Reached for items that are not project items and for every failed load, whether
                // or not a dialog was shown.
                return false;
            }

            /// <summary>
            /// Finds all assemblies in the current component and returns them as filtered tree view items.
            /// </summary>
            /// <param name="envoyManager">
            /// The default envoy in the envoy manager in source file.
            /// </param>
            /// <returns>
            /// A collection of filtered tree view items of project assemblies in a component.
            /// </returns>
            IEnumerable<IFilteredTreeViewDataItem> GetProjectFilteredTreeViewItemsFromCurrentComponent(Envoy envoyManager)
            {
                // If the root envoy has no envoy manager, the null-conditional falls back to an
                // empty sequence and an empty list is returned.
                var filteredTreeViewDataItems = new List<IFilteredTreeViewDataItem>();
                // Return assemblies from previously imported projects or from components.
                foreach (var envoy in envoyManager.EnvoyManager?.EnvoysInSourceFile.Where(e => e.IsExternalFile()) ??
                                      Enumerable.Empty<Envoy>())
                {
                    var filePath = envoy.GetFilePath();
                    // Screens out external files that are not .NET assemblies before
                    // GetAssemblyName, which throws on such files.
                    if (FileUtilities.IsValidAssembly(filePath))
                    {
                        var assemblyName = AssemblyName.GetAssemblyName(filePath);
                        // This relative name later becomes the view model's target, and its
                        // encoded form is the item's info tip.
                        var qualifiedName = envoy.MakeRelativeDependencyName();
                        filteredTreeViewDataItems.Add(
                            new ProjectAssemblyFilteredTreeViewItem(assemblyName.FullName, filePath, qualifiedName));
                    }
                }

                return filteredTreeViewDataItems;
            }

            private void ConfigureDotNetInterfaceDocumentWithSelectedProjectItem(Document activeDocument,
                ProjectAssemblyFilteredTreeViewItem selectedProjectItem,
                IEnumerable<Envoy> referencedAssemblyEnvoys)
            {
                // The view model receives the item's qualified name, not its file path, together
                // with the dependency envoys.
                GetDotNetInterfaceViewModel(activeDocument).UpdateTargetAndSetDependencies(
                    selectedProjectItem.QualifiedName, referencedAssemblyEnvoys);
            }

            private DotNetInterfaceViewModel GetDotNetInterfaceViewModel(Document activeDocument)
            {
                // Same precondition as on the GAC page: the document must be a
                // DotNetInterfaceDocument with at least one DotNetInterfaceDocumentEditorView, or
                // this throws.
                return (activeDocument as DotNetInterfaceDocument)
                    .Editors
                    .OfType<DotNetInterfaceDocumentEditorView>()
                    .First()
                    .DotNetInterfaceViewModel;
            }

            /// <summary>
            /// Gets the envoys from the assembly names.
            /// </summary>
            /// <param name="referencedAssemblies">Assembly to get reference from</param>
            /// <param name="searchPathsForReferencedAssemblies">Search Paths for the referenced assemblies</param>
            /// <returns>Envoys of the references file</returns>
            private IEnumerable<Envoy> GetReferencedAssemblyEnvoys(IEnumerable<AssemblyName> referencedAssemblies, IEnumerable<string> searchPathsForReferencedAssemblies)
            {
                // One entry is added per dependency, in the order given. A dependency whose path
                // is not found still adds an entry, holding whatever GetEnvoyFromPath returns for
                // a null path.
                var environmentReferencedAssemblies = new List<Envoy>();
                foreach (var assemblyName in referencedAssemblies)
                {
                    var assemblyPath = GetPathFromAssemblyName(searchPathsForReferencedAssemblies, assemblyName);
                    environmentReferencedAssemblies.Add(GetEnvoyFromPath(assemblyPath));
                }
                return environmentReferencedAssemblies;
            }

            /// <summary>
            /// Gets the Path from the assembly name.
            /// </summary>
            /// <param name="assemblySearchPaths">List of assembly paths</param>
            /// <param name="assemblyName">AssemblyName to find the path from</param>
            /// <returns>Referenced Assembly Path</returns>
            private string GetPathFromAssemblyName(IEnumerable<string> assemblySearchPaths, AssemblyName assemblyName)
            {
                // Matches by simple name only, so version and culture are ignored. For example,
                // with search paths a\Foo.dll and b\Foo.dll both named Foo, the one that comes
                // first wins. Each path's metadata is read until a match is found, and null is
                // returned when none matches.
                return assemblySearchPaths.FirstOrDefault(path => AssemblyName.GetAssemblyName(path).Name == assemblyName.Name);
            }

            /// <summary>
            /// Gets the envoy from the assembly path
            /// </summary>
            /// <param name="assemblyPath">assembly Path</param>
            /// <returns>Returns the envoy for the given assembly</returns>
            private Envoy GetEnvoyFromPath(string assemblyPath)
            {
                // Only external-file envoys with a valid assembly path are considered, and paths
                // are compared by exact string equality, so the same file written with different
                // casing or separators does not match. Returns null when there is no envoy manager
                // or no envoy matches.
                return AssociatedEnvoy.GetEnvoyManager()?
                    .EnvoysInSourceFile.Where(e => e.IsExternalFile() && FileUtilities.IsValidAssembly(e.GetFilePath())).
                    FirstOrDefault(e => e.GetFilePath() == assemblyPath);
            }
        }
    }
}

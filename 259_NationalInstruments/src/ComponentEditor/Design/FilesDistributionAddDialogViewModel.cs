/*
 * Supplies the items and the footer Browse action for the distribution "add files" dialog. Items
 * are components found under the project's build target, plus external and package files when the
 * distribution UX feature toggle is on; anything already in the distribution is shown with a
 * locked selection. Browse runs the document manager's add-documents flow and adds the chosen
 * component or external files straight to the distribution inside one transaction, closing the
 * dialog if any were picked. Initialize must run before Browse, because Browse uses the stored
 * dialog as the message-box owner and to close it. A member's content type id comes from the
 * member-item exports matched on file extension, falling back to the support-file export.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Restricted.ComponentEditor.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel.Envoys;
using EnumerableHelper = NationalInstruments.Restricted.EnumerableExtensions;
using NationalInstruments.FeatureToggles;
using System.Collections;
using NationalInstruments.PackageManagement.SourceModel;
using NationalInstruments.ProjectExplorer.Design;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using NationalInstruments.MocCommon.SourceModel;

namespace NationalInstruments.ComponentEditor.Design
{
    internal class FilesDistributionAddDialogViewModel : DistributionMemberAddDialogViewModel
    {
        /// <summary>
        /// Set by Initialize; Browse uses it as the owner of its error message box and closes it
        /// after files are added.
        /// </summary>
        private NationalInstruments.Controls.Shell.FilteredTreeViewDialog _dialog;

        public FilesDistributionAddDialogViewModel(DocumentEditSite site, DistributionDefinition distribution)
            : base(site, distribution)
        {
        }

        protected override bool ShowNoBuildTargetErrorOnAdd => true;

        public override string DialogTitle
        {
            get
            {
                // The title follows the same feature toggle that decides whether the dialog lists
                // other files.
                if (ComponentEditorFeatureToggles.IsDistributionDocumentUxImprovementsFeatureEnabled)
                {
                    return LocalizedStrings.DistributionDocument_AddFilesDialogTitle;
                }
                return LocalizedStrings.DistributionDocument_AddComponentDialog;
            }
        }
        #region Browse Button
        /// <summary>
        /// One static command serves every instance; FooterCommand binds the current view model
        /// through SetParameter, and ExecuteBrowse reads it back from parameter.Parameter.
        /// </summary>
        private static readonly ICommandEx _browseCommand = new NationalInstruments.Controls.Shell.ShellRelayCommand(ExecuteBrowse)
        {
            UniqueId = $"{DistributionCommands.DistributionCommandsUniqueIdPrefix}AddDialogBrowseButton"
        };

        public override ICommand FooterCommand => _browseCommand.SetParameter(this);

        public override string FooterCommandLabel => LocalizedStrings.DistributionDocument_AddDialogBrowseButton;

        private static void ExecuteBrowse(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // Parameters of any other type are ignored and the browse never starts.
            if (parameter.Parameter is FilesDistributionAddDialogViewModel viewModel)
            {
                // The browse runs without being awaited; IgnoreAwait takes the method name, so the
                // command returns at once.
                BrowseForFilesAndAddToDistributionAsync(viewModel, host).IgnoreAwait(nameof(ExecuteBrowse));
            }
        }

        private static async Task BrowseForFilesAndAddToDistributionAsync(FilesDistributionAddDialogViewModel viewModel, ICompositionHost host)
        {
            // Each pair holds an envoy and an exception; pairs whose Envoy is null are dropped on
            // the next line.
            IEnumerable<EnvoyExceptionPair> channels = await host.GetSharedExportedValue<IDocumentManager>().AddDocumentsAsync();
            var isAnyFileAdded = false;
            IEnumerable<Envoy> exploredFileChannelsListToAdd = channels.Select(e => e.Envoy).WhereNotNull();
            // If any chosen file is neither an external file nor a component definition, the
            // message box is shown and nothing is added, not even the valid files.
            if (exploredFileChannelsListToAdd.Any(e => e.ModelDefinitionType != (BindingKeyword)"NationalInstruments.ProjectExplorer.ExternalFileSupport.Modeling.ExternalFileType" &&
!e.IsComponentDefinitionEnvoy()))
            {
                NationalInstruments.Core.NIMessageBox.Show(viewModel._dialog, LocalizedStrings.DistributionDocument_CannotAddFileType);
                return;
            }
            // All additions share one transaction, which is committed once after the loop.
            using (var transaction = viewModel.Distribution.TransactionManager.BeginTransaction("Adding files to distribution"))
            {
                IEnumerable<Lazy<DistributionMemberItemGroupBinding, IDistributionMemberItemViewModelInfo>> distributionComponentFileExports = host.GetExports<DistributionMemberItemGroupBinding, IDistributionMemberItemViewModelInfo>();
                foreach (Envoy file in exploredFileChannelsListToAdd)
                {
                    QualifiedName fileName = file.MakeAbsoluteQualifiedName();
                    // Files that are already members are skipped but still set isAnyFileAdded, so
                    // the dialog closes even when every chosen file was already present.
                    if (viewModel.Distribution.FindMatchingMember(fileName) == null)
                    {
                        // The first export whose FileExtension equals the file's extension wins;
                        // when none matches, the support-file export supplies the content type id.
                        var compatibleExport = distributionComponentFileExports.FirstOrDefault(e => e.Metadata.FileExtension.Equals(LongPath.GetExtension(file.Name.Last))) ??
                            distributionComponentFileExports.GetSupportFileExport();
                        viewModel.Distribution.AddItemToDistribution(fileName, compatibleExport.Metadata.MemberContentTypeId);
                    }
                    isAnyFileAdded = true;
                }
                transaction.Commit();
            }
            // If nothing usable was chosen, for example the picker was cancelled or returned only
            // null envoys, the dialog stays open.
            if (isAnyFileAdded)
            {
                viewModel._dialog.Close();
            }
        }
        #endregion
        
        protected override void Initialize(FilteredTreeViewDialog dialog)
        {
            // The dialog is stored before base.Initialize runs.
            _dialog = dialog;
            base.Initialize(dialog);
        }

        protected override Task<IEnumerable<IFilteredTreeViewDataItem<DistributionAddableItem>>> GetDialogItemsAsync()
        {
            // Component items come first, then other files if the toggle is on.
            var items = new List<IFilteredTreeViewDataItem<DistributionAddableItem>>();
            items.AddRange(GetComponentItems());
            if (ComponentEditorFeatureToggles.IsDistributionDocumentUxImprovementsFeatureEnabled)
            {
                items.AddRange(GetOtherFilesItems(Distribution));
            }
            // The list is built synchronously and returned as an already completed task.
            return Task.FromResult(items.AsEnumerable());
        }

        private IEnumerable<IFilteredTreeViewDataItem<DistributionAddableItem>> GetComponentItems()
        {
            // If the build target cannot be resolved, no component group appears at all.
            var targetEnvoy = Project.Resolve(BuildTargetName).FirstOrDefault();
            if (targetEnvoy == null)
            {
                return Enumerable.Empty<IFilteredTreeViewDataItem<DistributionAddableItem>>();
            }

            var potentialMemberEnvoys = GetPotentialComponentMemberEnvoys(targetEnvoy);
            // All components sit under one parent node named with the target scope's full display
            // name.
            var targetDataItem = CreateTreeViewDataItem(targetEnvoy.GetSelfOwningTargetScope().GetFullScopeDisplayName());
            var currentMemberNameList = Distribution.ComponentMemberItems.Select(member => member.GetDependencyTargetName()).ToList();
            foreach (var componentEnvoy in potentialMemberEnvoys)
            {
                var childDataItem = CreateComponentTreeViewItem(componentEnvoy);
                // Existing members are matched by comparing their dependency target names with
                // each component's absolute qualified name; a match is shown locked.
                childDataItem.IsSelectionStateUnchangeable =
                    currentMemberNameList.Contains(componentEnvoy.MakeAbsoluteQualifiedName());
                targetDataItem.AddChild(childDataItem);
            }
            // A target with no candidate components gets a locked, empty node.
            if (!potentialMemberEnvoys.Any())
            {
                targetDataItem.IsSelectionStateUnchangeable = true;
            }
            return targetDataItem.ToEnumerable();
        }

        private static IReadOnlyCollection<Envoy> GetPotentialComponentMemberEnvoys(Envoy targetEnvoy)
        {
            if (targetEnvoy == null)
            {
                return Array.Empty<Envoy>();
            }
            // Takes the breadth-first descendants that are component definitions, leaves out the
            // default component, and removes duplicates with a hash set.
            return targetEnvoy.GetDescendantsBreadthFirst()
                              .OfType<Envoy>()
                              .Where(envoy => envoy.IsComponentDefinitionEnvoy() &&
                                              envoy.Name != DefaultComponentHelpers.DefaultComponentName).ToHashSet();
        }

        private static FilteredTreeViewDataItem<DistributionAddableItem> CreateComponentTreeViewItem(Envoy componentEnvoy)
        {
            // A component whose type cannot be read is shown as a Library.
            if (!componentEnvoy.TryGetComponentTypeUnsafe(out var componentType))
            {
                componentType = ComponentType.Library;
            }

            var name = componentEnvoy.MakeAbsoluteQualifiedName();
            // The label is the last name segment, the category is the component type's display
            // name, and the payload's content type id is always "Component".
            var item = CreateLeafDataItem(
                componentEnvoy.Name.Last,
                componentType.GetComponentDisplayName(),
                new DistributionAddableItem(name, "Component"));

            var imagePath = componentType.GetComponentIconResourcePath();
            // The icon path is the type's resource path with "_16x16.png" appended.
            item.Icon = ResourceHelpers.LoadBitmapImage(new ResourceUri(
                typeof(ComponentType),
                $"{imagePath}_16x16.png")
            );
            return item;
        }

        private static IEnumerable<IFilteredTreeViewDataItem<DistributionAddableItem>> GetOtherFilesItems(DistributionDefinition distribution)
        {
            // Candidates come from the project that references the distribution, not from the
            // build target, and items are produced lazily as the caller enumerates.
            var potentialMemberEnvoys = GetPotentialOtherFilesEnvoys(distribution.ReferencingEnvoy.Project);
            var currentMemberNameList = distribution.OtherFileMemberItems.Select(member => member.GetDependencyTargetName()).ToList();
            foreach (var fileEnvoy in potentialMemberEnvoys)
            {
                var name = fileEnvoy.MakeAbsoluteQualifiedName();
                var item = CreateOtherFileTreeViewItem(fileEnvoy);
                // Files already listed as other-file members are shown locked.
                item.IsSelectionStateUnchangeable = currentMemberNameList.Contains(name);
                yield return item;
            }
        }

        /// <summary>
        /// Returns a hash set of possible file member content,
        /// including external files in the current build target,
        /// and the compiled (default) target if it exists,
        /// and all package dependencies.
        /// </summary>
        private static IReadOnlyCollection<Envoy> GetPotentialOtherFilesEnvoys(Project project)
        {
            // External files under the project's NullTarget come first, joined by those of the
            // default compiled target when one exists; package dependency envoys are then added,
            // and the hash set drops repeats.
            var buildTargetFiles = project.NullTarget.Envoy.GetDescendantsBreadthFirst().OfType<Envoy>().Where(envoy => envoy.IsExternalFile());
            var defaultCompiledTargetFiles = project.FindDefaultCompiledTarget()?.Envoy.GetDescendantsBreadthFirst().OfType<Envoy>().Where(envoy => envoy.IsExternalFile());
            var visibleFiles = defaultCompiledTargetFiles == null ? buildTargetFiles.ToHashSet() : buildTargetFiles.Concat(defaultCompiledTargetFiles).ToHashSet();
            var packageFiles = project.GetPackageDependenciesEnvoys();
            visibleFiles.AddRange(packageFiles);
            return visibleFiles;
        }

        private static FilteredTreeViewDataItem<DistributionAddableItem> CreateOtherFileTreeViewItem(Envoy file)
        {
            var compatibleExports = file.Project.Host.GetExports<DistributionMemberItemGroupBinding, IDistributionMemberItemViewModelInfo>();
            var fileName = file.Name.Last;
            var extension = LongPath.GetExtension(fileName);
            // The matching rule is the same as in Browse: an extension match or the support-file
            // fallback.
            var export = compatibleExports.FirstOrDefault(x => MemberItemExportMatchesFileExtension(x, extension)) ?? compatibleExports.GetSupportFileExport();
            var distributionMemberTypeId = export.Metadata.MemberContentTypeId;
            // The category is null when the export's value is not a
            // DistributionMemberItemViewModelInfo; reading Value also creates the lazy export.
            var groupName = (export.Value as DistributionMemberItemViewModelInfo)?.AddDialogSearchCategory;
            var name = file.MakeAbsoluteQualifiedName();
            var item = CreateLeafDataItem(fileName, groupName, new DistributionAddableItem(name, distributionMemberTypeId));
            // Every other-file item uses the same external-document icon, whatever its type.
            item.Icon = ResourceHelpers.LoadBitmapImage(new ResourceUri(typeof(ProjectItemViewModel),
                "ProjectExplorer/Images/ExternalDocument_16x16.png"));
            return item;
        }

        private static bool MemberItemExportMatchesFileExtension(Lazy<DistributionMemberItemGroupBinding, IDistributionMemberItemViewModelInfo> export, string extension)
        {
            // The comparison is ordinal and case-sensitive, so an extension that differs only in
            // letter case falls through to the support-file export.
            return extension == export.Metadata.FileExtension;
        }
    }
}

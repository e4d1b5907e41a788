/*
 * Runs the dialog that adds files to a distribution, along two paths. The tree path starts in
 * GetDialogItemsAsync, which asks each content provider in the files group to feed envoys into a
 * private builder. The builder groups them by target and Build turns them into sorted tree items.
 * UpdateItemsInDistribution later maps the selected leaves back to new members and clears the
 * builder. The browse path runs from the footer command. It prompts for files, adds them to the
 * project, puts the resulting root envoys that are not yet members into the distribution in one
 * transaction, and closes the dialog stored by Initialize.
 */
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.Components.Resources;
using NationalInstruments.MocCommon.Distributions.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Shell;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;

namespace NationalInstruments.MocCommon.Distributions.Design
{
    internal class FilesDistributionAddDialogViewModel : DistributionMemberAddDialogViewModel
    {
        public FilesDistributionAddDialogViewModel(DocumentEditSite site, DistributionViewModel distributionViewModel) : base(site, distributionViewModel)
        {
        }

        protected override bool ShowNoBuildTargetErrorOnAdd => true;

        public override string DialogTitle => LocalizedStrings.DistributionDocument_AddFilesDialogTitle;

        /// <summary>
        /// The shared static command gets this instance as its parameter each time the property is
        /// read, which is how the static ExecuteBrowse finds the view model to work on.
        /// </summary>
        public override ICommand FooterCommand => _browseCommand.SetParameter(this);
        public override string FooterCommandLabel => LocalizedStrings.DistributionDocument_AddDialogBrowseButton;
        /// <summary>
        /// A single command instance serves every dialog; its UniqueId is the distribution command
        /// prefix plus a fixed suffix.
        /// </summary>
        private static readonly ICommandEx _browseCommand = new ShellRelayCommand(ExecuteBrowse)
        {
            UniqueId = DistributionCommands.DistributionCommandsUniqueIdPrefix + "AddDialogBrowseButton"
        };
        /// <summary>
        /// Any parameter that is not this view model type is ignored. The browse work is started
        /// with IgnoreAwait, so the command returns before the file prompt finishes.
        /// </summary>
        private static void ExecuteBrowse(ICommandParameter parameter, NationalInstruments.Composition.ICompositionHost host, DocumentEditSite site)
        {
            if (parameter.Parameter is FilesDistributionAddDialogViewModel viewModel)
            {
                BrowseForFilesAndAddToDistributionAsync(viewModel, host).IgnoreAwait();
            }
        }

        /// <summary>
        /// First adds the chosen files to the project, then adds to the distribution only the
        /// resulting envoys that are not already members, and finally closes the dialog.
        /// </summary>
        private static async Task BrowseForFilesAndAddToDistributionAsync(FilesDistributionAddDialogViewModel viewModel, NationalInstruments.Composition.ICompositionHost host)
        {
            var documentManager = host.GetSharedExportedValue<IDocumentManager>();
            var results = await AddDocumentsAsync(documentManager, host);
            bool closeDialog = false;
            // Results with a null Envoy are dropped, and each success is mapped to its root envoy.
            // Distinct keeps two results that share a root from being added twice.
            var successfulEnvoys = results.Where(e => e.Envoy != null)
                                          .Select(e => e.Envoy.RootEnvoyToAdd())
                                          .Distinct();

            // The dialog closes when at least one file reached the project, even if every one of
            // them is already a member and nothing new is added below.
            closeDialog = successfulEnvoys.Any();
            // Roots whose absolute qualified name already matches a distribution member are
            // skipped, so re-browsing the same file does not duplicate it.
            var filesToAdd = successfulEnvoys.Where(e => viewModel.Distribution.FindMatchingMember(e.MakeAbsoluteQualifiedName()) == null).ToList();
            // Initialization infos are created concurrently. Task.WhenAll returns them in the same
            // order as filesToAdd.
            var itemInitializationInfo = await Task.WhenAll(filesToAdd.Select(e => viewModel.DistributionViewModel.CreateItemInitializationInfoAsync(e)));
            // All additions share one transaction that is committed after the loop. If
            // AddItemToDistribution throws, Commit is not reached and the using block disposes the
            // uncommitted transaction.
            using (var t = viewModel.Distribution.TransactionManager.BeginTransaction("Adding files to distribution"))
            {
                foreach (var contentTypeInitializationInfo in itemInitializationInfo)
                {
                    viewModel.Distribution.AddItemToDistribution(contentTypeInitializationInfo);
                    closeDialog = true;
                }

                t.Commit();
            }

            if (closeDialog)
            {
                // _dialog is assigned in Initialize, so browsing relies on the dialog having been
                // initialized first.
                viewModel._dialog.Close();
            }
        }

        /// <summary>
        /// Wraps the callback-based storage prompt in an awaitable task, filters the chosen paths
        /// by extension, and hands the rest to the document manager.
        /// </summary>
        private static async Task<IEnumerable<EnvoyExceptionPair>> AddDocumentsAsync(IDocumentManager documentManager, NationalInstruments.Composition.ICompositionHost host)
        {
            var pathsToAdd = Enumerable.Empty<string>();
            // The prompt opens no stream and allows multiple selection and import. It starts in
            // the project root, or in an empty directory string when the root is null.
            var options = new PromptForStorageNameOptions(null)
            {
                Title = LocalizedStrings.DistributionDocument_AddFilesDialogTitle,
                Pattern = documentManager.GetOpenDocumentFilter(OpenDocumentFilterOptions.AllSupportedSourceModel),
                OpenStream = PromptForStorageNameOptions.OpenStreamOption.DoNotOpenStream,
                MultiSelect = true,
                PromptForOpen = true,
                AllowImport = true,
                TargetStorageManager = documentManager.ActiveProject.StorageManager,
                InitialDirectory = documentManager.ActiveProject.RootDirectoryPath ?? string.Empty
            };
            // The completion source turns the prompt's callback into an awaitable result. The
            // callback keeps only each storage name and ignores its second argument.
            var completionSource = new NITaskCompletionSource<IEnumerable<string>>("BrowseForFilesAndAddToDistributionAsync");
            documentManager.ActiveProject.StorageManager.PromptForStorageName(options, host.Dispatcher,
               (f, e) => completionSource.SetResult(f.Select(i => i.StorageName)));
            pathsToAdd = await completionSource.Task;

            // If all selected paths are blacklisted, then allow them since the user chose them
            var blacklistManager = documentManager.ActiveProject.Host.GetSharedExportedValue<FileAndFolderBlacklistManager>();
            // Example: selecting one.abc and two.xyz, where only .xyz is blacklisted, leaves just
            // one.abc. Selecting only two.xyz leaves no non-blacklisted path, so two.xyz is kept.
            var nonBlacklistedPaths = pathsToAdd.Where(p => !blacklistManager.IsBlacklistedFileExtension(LongPath.GetExtension(p)));
            if (nonBlacklistedPaths.Any())
                pathsToAdd = nonBlacklistedPaths;

            // With nothing selected, the document manager is not called and an empty result makes
            // the caller leave the dialog open.
            if (!pathsToAdd.Any())
                return Enumerable.Empty<EnvoyExceptionPair>();
            return await documentManager.AddDocumentsAsync(pathsToAdd);
        }

        /// <summary>
        /// The dialog is stored before base initialization so the browse command can close it
        /// later.
        /// </summary>
        protected override void Initialize(FilteredTreeViewDialog dialog)
        {
            _dialog = dialog;
            base.Initialize(dialog);
        }

        protected override async Task<IEnumerable<IFilteredTreeViewDataItem<DistributionAddableItem>>> GetDialogItemsAsync()
        {
            // NOTE faux-optimization
            // We know that we can only add envoys to the distribution
            // so we only need to consider the content providers for this
            // dialog model.
            var distributionFileProviders = Distribution.Host
                .GetExports<IDistributionMemberContentTypeContentProvider, IDistributionMemberContentTypeContentProviderMetadata>()
                .Where(p => p.Metadata.GroupId == nameof(FilesDistributionGroupViewModel))
                .Select(p => p.Value);

            // A fresh builder on each call discards any groups gathered earlier;
            // UpdateItemsInDistribution depends on this field being set here.
            _builder = new FilesAddDialogBuilder(DistributionViewModel);
            foreach (var provider in distributionFileProviders)
            {
                provider.AddDialogItems(_builder, DistributionViewModel, BuildTargetName);
            }

            return _builder.Build();
        }

        protected override IEnumerable<Element> UpdateItemsInDistribution()
        {
            // ToList is required: CreateItemsToAdd reads _dialogItems lazily. Without it,
            // enumerating after Reset would yield nothing, and each enumeration would create new
            // member elements.
            var itemsToAdd = _builder.CreateItemsToAdd(SelectedLeafItems).ToList();
            DistributionViewModel.AddItemsToDistribution(itemsToAdd);
            _builder.Reset();

            return itemsToAdd;
        }

        /// <summary>
        /// Collects provider and envoy pairs per target, builds the dialog tree from them, and
        /// later turns the selected names back into new distribution members.
        /// </summary>
        private class FilesAddDialogBuilder : IDistributionGroupAddDialogBuilder<Envoy>
        {
            public FilesAddDialogBuilder(DistributionViewModel distributionViewModel)
            {
                DistributionViewModel = distributionViewModel;
            }

            private DistributionViewModel DistributionViewModel { get; }
            /// <summary>
            /// Keyed by target name. QualifiedName.Empty holds items that have no target and are
            /// shown at the top level.
            /// </summary>
            private Dictionary<QualifiedName, HashSet<DialogItemCreationInfo>> _dialogItems = new Dictionary<QualifiedName, HashSet<DialogItemCreationInfo>>();
            /// <summary>
            /// Re-read from the distribution definition on every access, so it reflects members
            /// added since the builder was filled.
            /// </summary>
            private IEnumerable<QualifiedName> CurrentMembers => DistributionViewModel.DistributionDefinition.MemberItems.Select(p => p.GetDependencyTargetName());

            public void AddItem(IDistributionMemberContentTypeContentProvider provider, QualifiedName target, Envoy item)
            {
                if (!_dialogItems.TryGetValue(target, out HashSet<DialogItemCreationInfo> children))
                {
                    // Each target's set uses DialogItemInfoEquatable, so the same file reached
                    // through different default compiled targets counts once.
                    children = new HashSet<DialogItemCreationInfo>(new DialogItemInfoEquatable());
                    _dialogItems[target] = children;
                }

                // The provider is cast to the concrete provider type; a provider of any other type
                // throws InvalidCastException here.
                var itemInfo = new DialogItemCreationInfo((DistributionMemberContentTypeContentProvider)provider, item);
                children.Add(itemInfo);
            }

            void IDistributionGroupAddDialogBuilder.AddItem(IDistributionMemberContentTypeContentProvider provider, QualifiedName target, object item)
            {
                // Non-generic interface entry point; the item must be an Envoy or the cast throws.
                AddItem(provider, target, (Envoy)item);
            }

            public IEnumerable<IFilteredTreeViewDataItem<DistributionAddableItem>> Build()
            {
                var project = DistributionViewModel.DistributionDefinition.ReferencingEnvoy.Project;
                var givenTreeViewItems = new List<IFilteredTreeViewDataItem<DistributionAddableItem>>();
                foreach (var kvp in _dialogItems)
                {
                    QualifiedName target = kvp.Key;
                    HashSet<DialogItemCreationInfo> itemInfos = kvp.Value;
                    if (!target.IsEmpty)
                    {
                        // The target is resolved without auto-resolving. The first envoy found
                        // supplies the scope whose full display name labels the group node.
                        var envoysForTarget = project.Resolve(target, new ResolveOptions(AutoResolveModes.None));
                        var parentScope = (IQualifiedScopeService)TargetScopeServiceHelpers.GetSelfOwningTargetScope(envoysForTarget.FirstOrDefault());
                        var treeViewEntry = CreateTreeViewDataItem(parentScope.GetFullScopeDisplayName());
                        foreach (var itemInfo in itemInfos)
                        {
                            var itemDataItem = itemInfo.CreateLeafItem(DistributionViewModel, CurrentMembers, target);
                            treeViewEntry.ChildItems.Add(itemDataItem);
                        }
                        if (treeViewEntry.ChildItems.Count == 0)
                        {
                            treeViewEntry.IsSelectionStateUnchangeable = true;
                        }
                        givenTreeViewItems.Add(treeViewEntry);
                    }
                    else
                    {
                        // Items without a target become top-level leaves with no group node.
                        foreach (var itemInfo in itemInfos)
                        {
                            givenTreeViewItems.Add(itemInfo.CreateLeafItem(DistributionViewModel, CurrentMembers, QualifiedName.Empty));
                        }
                    }
                }
                // Group nodes and top-level leaves are sorted together by DialogItemComparer.
                givenTreeViewItems.Sort(new DialogItemComparer());
                return givenTreeViewItems;
            }

            public void Reset() => _dialogItems.Clear();

            public IEnumerable<DistributionMemberDependencySource> CreateItemsToAdd(IEnumerable<DistributionAddableItem> selectedItems)
            {
                // Selected items are matched to stored envoys by absolute qualified name. Both
                // queries are lazy, so the names are re-scanned for every candidate.
                var selectedItemNames = selectedItems.Select(i => i.Name);
                var chosenItems = _dialogItems.SelectMany(e => e.Value).Where(i => selectedItemNames.Contains(i.Envoy.MakeAbsoluteQualifiedName()));
                foreach (var itemCreationInfo in chosenItems)
                {
                    yield return itemCreationInfo.CreateMemberContent(DistributionViewModel.DistributionDefinition);
                }
            }

            /// <summary>
            /// Pairs an envoy with the provider that offered it, so the leaf and the member content
            /// can use that provider's content type, icon and search category.
            /// </summary>
            private class DialogItemCreationInfo
            {
                public DialogItemCreationInfo(DistributionMemberContentTypeContentProvider provider, Envoy envoy)
                {
                    Provider = provider;
                    Envoy = envoy;
                }

                public Envoy Envoy { get; }
                private DistributionMemberContentTypeContentProvider Provider { get; }

                public IFilteredTreeViewDataItem<DistributionAddableItem> CreateLeafItem(DistributionViewModel viewModel,
                    IEnumerable<QualifiedName> currentMembers,
                    QualifiedName underTarget)
                {
                    var searchCategory = Provider.GetAddDialogSearchCategory(null, Envoy);
                    var itemId = new DistributionAddableItem(Envoy.MakeAbsoluteQualifiedName(), Provider.MemberContentTypeId.ToString());
                    // The leaf shows only the last segment of the envoy's name. Its
                    // DistributionAddableItem carries the full absolute name, which
                    // CreateItemsToAdd later matches on.
                    var item = CreateLeafDataItem(Envoy.Name.Last, searchCategory, itemId);
                    item.Icon = Provider.GetIcon(null, viewModel.EditSite, Envoy, false);

                    // A leaf is locked when the envoy is already in the distribution. Targetless
                    // items ask the definition for a matching member.
                    if (underTarget.IsEmpty)
                    {
                        item.IsSelectionStateUnchangeable = viewModel.DistributionDefinition.FindMatchingMember(Envoy.MakeAbsoluteQualifiedName()) != null;
                    }
                    else
                    {
                        var itemName = Envoy.MakeAbsoluteQualifiedName();
                        // Targeted items also check the name retargeted to the default compiled
                        // target. This locks a file that is already a member under that target's
                        // name.
                        var retargetItemName = DistributionExtensions.RetargetToDefaultCompiledTarget(Envoy.Project, itemName);
                        item.IsSelectionStateUnchangeable = currentMembers.Contains(itemName) || currentMembers.Contains(retargetItemName);
                    }

                    return item;
                }

                public DistributionMemberDependencySource CreateMemberContent(DistributionDefinition distribution)
                {
                    // The member is created new from the envoy's absolute name. Its content type
                    // info is built for this distribution and tagged with the provider's content
                    // type id.
                    var content = DistributionMemberDependencySource.Create(Envoy.MakeAbsoluteQualifiedName(),
                        ElementCreateInfo.ForNew);
                    DistributionMemberContentTypeInitializationInfo creationInfo = DistributionMemberContentTypeInitializationInfo.Create(Envoy, distribution);
                    creationInfo.MemberContentTypeId = Provider.MemberContentTypeId;
                    content.SetMemberContentType(creationInfo);
                    return content;
                }
            }

            private class DialogItemInfoEquatable : EqualityComparer<DialogItemCreationInfo>
            {
                /// <summary>
                /// Items are equal when they share the same envoy reference or absolute name.
                /// Otherwise, when both sit under a null or default compiled target, they are equal
                /// if their names relative to their target scope match.
                /// </summary>
                public override bool Equals(DialogItemCreationInfo x, DialogItemCreationInfo y)
                {
                    if (x.Envoy == y.Envoy)
                    {
                        return true;
                    }

                    var xFullName = x.Envoy.MakeAbsoluteQualifiedName();
                    var yFullName = y.Envoy.MakeAbsoluteQualifiedName();
                    bool areEqual = xFullName == yFullName;
                    if (!areEqual)
                    {
                        // Compiled targets require an extra step because an item under
                        // multiple compiled targets will have the same file resource name
                        // under each default compiled target, and its name will be the same
                        // except for the first part (containing the target name).
                        var xIsUnderDefaultCompiledTarget = x.Envoy.IsUnderNullTarget() || DistributionExtensions.IsUnderDefaultCompiledTarget(Project.GetProject(x.Envoy), xFullName);
                        var yIsUnderDefaultCompiledTarget = y.Envoy.IsUnderNullTarget() || DistributionExtensions.IsUnderDefaultCompiledTarget(Project.GetProject(y.Envoy), yFullName);
                        if (xIsUnderDefaultCompiledTarget && yIsUnderDefaultCompiledTarget)
                        {
                            // Example: the same file under two default compiled targets has
                            // absolute names that differ only in the leading target part, but the
                            // same name relative to its target's scope, so the two items count as
                            // equal.
                            var xRelativeName = x.Envoy.MakeRelativeQualifiedName(((IQualifiedScopeService)x.Envoy.Target).Scope);
                            var yRelativeName = y.Envoy.MakeRelativeQualifiedName(((IQualifiedScopeService)y.Envoy.Target).Scope);
                            areEqual = xRelativeName == yRelativeName;
                        }
                    }

                    return areEqual;
                }

                public override int GetHashCode(DialogItemCreationInfo obj) => obj.Envoy.Name.GetHashCode();
            }

            private class DialogItemComparer : Comparer<IFilteredTreeViewDataItem<DistributionAddableItem>>
            {
                /// <summary>
                /// Items with null Content sort before those with Content. The rest sort naturally
                /// by display text, ignoring case in the current culture.
                /// </summary>
                public override int Compare(IFilteredTreeViewDataItem<DistributionAddableItem> x, IFilteredTreeViewDataItem<DistributionAddableItem> y)
                {
                    if (x.Content == null && y.Content != null) return -1;
                    if (x.Content != null && y.Content == null) return 1;
                    return NaturalSort.Compare(x?.DisplayContent, y?.DisplayContent, StringComparison.CurrentCultureIgnoreCase);
                }
            }
        }

        /// <summary>
        /// Set by Initialize and closed by the browse path once files are added.
        /// </summary>
        private NationalInstruments.Controls.Shell.FilteredTreeViewDialog _dialog;
        /// <summary>
        /// Created by GetDialogItemsAsync and reset after UpdateItemsInDistribution has used it.
        /// </summary>
        private FilesAddDialogBuilder _builder;
    }
}

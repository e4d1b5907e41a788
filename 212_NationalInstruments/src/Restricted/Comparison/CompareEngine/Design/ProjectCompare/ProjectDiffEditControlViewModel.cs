/*
 * Builds one side's tree of file and folder view models for a project compare and flattens it for
 * display. OnInitialized builds the tree once: a root named after the project file, artificial
 * folders as nested nodes, and one node per reported file envoy. Each Refresh strips the previous
 * placeholders and resets per-item state. It then stamps change types and sort names from the
 * compare results, adds empty placeholder blocks for items that exist only on the other side or
 * don't align, sorts every level, numbers the groups and rebuilds AllFileViewModelsInOrder.
 * Initialize must set the side before Refresh, because folder matching looks in the opposite
 * direction for each side.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using NationalInstruments;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Comparison.CompareEngine;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Comparison.Matching;
using NationalInstruments.Comparison.ViewModel;
using NationalInstruments.ComponentEditor;
using NationalInstruments.Controls.LabVIEW.Design;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.ProjectExplorer.Design;
using NationalInstruments.Restricted.Comparison.CompareEngine.ProjectCompare;
using NationalInstruments.Restricted.Comparison.CompareEngine.ThirdParty;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using Project = NationalInstruments.SourceModel.Envoys.Project;
using NationalInstruments.PackageManagement.SourceModel;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.Design.ProjectCompare
{
    public class ProjectDiffEditControlViewModel : ElementViewModel
    {
        private Project _project;
        private CompareSide _side;
        /// <summary>
        /// Root of the tree; created by PopulateEnvoys and required by every Refresh step.
        /// </summary>
        private ProjectDiffFileViewModel _topLevelProjectFileViewModel;
        
        /// <summary>
        /// Pre-order flattening of the whole tree with the root first; it is cleared and refilled
        /// after the initial build and after each sort.
        /// </summary>
        public ObservableCollection<ProjectDiffFileViewModel> AllFileViewModelsInOrder { get; } = new ObservableCollection<ProjectDiffFileViewModel>();

        public ProjectDiffEditControlViewModel(Project project)
            : base(project)
        {
            _project = project;
        }

        /// <summary>
        /// The side chooses whether folder matches are looked up with FindMatchedTarget or
        /// FindMatchedSource.
        /// </summary>
        internal void Initialize(CompareSide side)
        {
            _side = side;
        }

        protected override void OnInitialized()
        {
            base.OnInitialized();
            // The project is registered before PopulateEnvoys registers each folder and file node
            // against its envoy.
            EditControl.RegisterDesignerItem(this, _project);

            PopulateEnvoys();
        }

        public ProjectInformation ProjectInfo => _project?.GetProjectInfo();

        #region Sorting and TextDiff for the File Differences View

        /// <summary>
        /// Sort style used by the public Refresh overload; the internal overload lets callers
        /// choose another.
        /// </summary>
        public static FileSortingStyle DefaultFileSortingStyle { get; } = FileSortingStyle.SortSourceAndAlignTarget;

        public string Title
        {
            // Returns an empty string when there is no project or no custom title is set.
            get => _project?.GetProjectInfo().CustomTitle ?? string.Empty;
            set
            {
                if (_project != null)
                {
                    _project.TransactionManager.TransactUser("Change Project Custom Title", () => _project.GetProjectInfo().CustomTitle = value);
                }
            }
        }

        public void Refresh(IEnumerable<OneSideGroupViewModel> groupViewModels)
        {
            Refresh(groupViewModels, DefaultFileSortingStyle);
        }

        internal void Refresh(IEnumerable<OneSideGroupViewModel> groupViewModels, FileSortingStyle sortingStyle)
        {
            // Flattening must follow sorting, or the displayed list keeps the old order.
            ApplyChangesAndSort(groupViewModels, sortingStyle);
            UpdateFlatViewModels();
        }

        private void ApplyChangesAndSort(IEnumerable<OneSideGroupViewModel> groupViewModels, FileSortingStyle sortingStyle)
        {
            // Placeholders from the previous Refresh are removed first, so repeated refreshes
            // don't stack duplicates. Sorting reads GroupNumber values left by the previous pass,
            // since SetGroupNumbers only runs after the sort.
            RemoveEmptyBlockViewModels(_topLevelProjectFileViewModel.ChildItems);
            ApplyChangesToFileViewModels(groupViewModels, sortingStyle);
            SortChildItemsRecursively(_topLevelProjectFileViewModel);
            SetGroupNumbers();
        }

        private void UpdateFlatViewModels()
        {
            AllFileViewModelsInOrder.Clear();

            foreach (var viewModel in GetAllFileViewModelsInOrder(_topLevelProjectFileViewModel.ToEnumerable()))
            {
                AllFileViewModelsInOrder.Add(viewModel);
            }
        }

        #endregion Sorting and TextDiff for the File Difference View

        /// <summary>
        /// Depth-first; each node's children are cleaned, even those of an empty block that is
        /// about to be removed.
        /// </summary>
        private void RemoveEmptyBlockViewModels(IList<ProjectDiffFileViewModel> viewModels)
        {
            var emptyBlockViewModels = new List<ProjectDiffFileViewModel>();
            foreach (var viewModel in viewModels)
            {
                if (viewModel.IsEmptyBlock)
                {
                    emptyBlockViewModels.Add(viewModel);
                }
                RemoveEmptyBlockViewModels(viewModel.ChildItems);
            }
            foreach (var viewModel in emptyBlockViewModels)
            {
                viewModels.Remove(viewModel);
            }
        }

        private void PopulateEnvoys()
        {
            // The root has indentation 0; files and folders start at 1.
            _topLevelProjectFileViewModel = ProjectDiffFileViewModel.CreateProjectRoot(LongPath.GetFileName(_project.StoragePath), this);

            var envoysProcessed = new HashSet<LinkId>();
            foreach (var envoy in FilesCompareEngine.GetFileEnvoysToReport(_project))
            {
                // Artificial folders are skipped here because CreateFileViewModel creates them
                // from each file's ancestors. A LinkId seen earlier is ignored, so an envoy
                // reported twice gets only one node.
                if (!EnvoyWrapper.IsEnvoyAnArtificialFolder(envoy) && !envoysProcessed.Contains(envoy.LinkId))
                {
                    envoysProcessed.Add(envoy.LinkId);
                    CreateFileViewModel(envoy);
                }
            }

            UpdateFlatViewModels();
        }

        private void SortChildItemsRecursively(ProjectDiffFileViewModel viewModel)
        {
            // The sort runs on a copy and is written back, because ChildItems is an IList.
            // List.Sort is not stable, so items that compare equal may change order.
            var sortedList = new List<ProjectDiffFileViewModel>(viewModel.ChildItems);
            sortedList.Sort(CompareViewModels);
            viewModel.ChildItems.Clear();
            viewModel.ChildItems.AddRange(sortedList);

            foreach (var childItem in viewModel.ChildItems)
            {
                SortChildItemsRecursively(childItem);
            }
        }

        private ProjectDiffFileViewModel CreateFileViewModel(Envoy envoy)
        {
            // Ancestors run innermost first. TakeWhile stops at the first one that isn't an
            // artificial folder, and Reverse makes the order outermost first. Example: for a file
            // under A/B with ancestors B, A, project, this yields A then B. A gets indentation 1,
            // B gets 2 and the file gets 3.
            var folderEnvoysInOrder = envoy.GetAncestors().OfType<Envoy>().TakeWhile(EnvoyWrapper.IsEnvoyAnArtificialFolder).Reverse();

            var parent = _topLevelProjectFileViewModel;
            var folderIndentation = 1;
            foreach (var folder in folderEnvoysInOrder)
            {
                // An existing folder node with the same last name segment is reused, so files in
                // one folder share a single node.
                var child = parent.ChildItems.FirstOrDefault(vm => vm.Name == folder.Name.Last);
                if (child == null)
                {
                    child = ProjectDiffFileViewModel.CreateFolder(folder, parent, folderIndentation);
                    parent.ChildItems.Add(child);
                    EditControl.RegisterDesignerItem(child, folder);
                }

                parent = child;
                ++folderIndentation;
            }

            var viewModel = ProjectDiffFileViewModel.CreateFile(envoy, parent, folderIndentation);
            parent.ChildItems.Add(viewModel);
            EditControl.RegisterDesignerItem(viewModel, envoy);

            return viewModel;
        }

        /// <summary>
        /// Lazy pre-order walk: each node is yielded before its descendants.
        /// </summary>
        private static IEnumerable<ProjectDiffFileViewModel> GetAllFileViewModelsInOrder(IEnumerable<ProjectDiffFileViewModel> viewModels)
        {
            foreach (var viewModel in viewModels)
            {
                yield return viewModel;
                foreach (var childViewModel in GetAllFileViewModelsInOrder(viewModel.ChildItems))
                {
                    yield return childViewModel;
                }
            }
        }

        private static bool ShouldDisplayResultInFilesView(OneSideObjectViewModel viewModel)
        {
            // An item present only on the other side has no wrapper here, so the other side's
            // wrapper is used to decide.
            var contentWrapper = viewModel.ContentWrapper ?? viewModel.OtherSideObjectViewModel.ContentWrapper;

            if (IsOwnedByPackageReferencesDefinition(contentWrapper))
            {
                return false;
            }

            // Only envoy results whose group owner is a Project are shown; items owned by a
            // package references definition were excluded above.
            return contentWrapper is EnvoyWrapper && viewModel.GroupViewModel.GroupOwner is Project;
        }

        private static bool IsOwnedByPackageReferencesDefinition(ContentWrapper contentWrapper)
        {
            var parentEnvoy = contentWrapper.Content.Owner as Envoy;

            if (parentEnvoy == null)
            {
                return false;
            }

            return parentEnvoy.IsPackageReferencesDefinition();
        }

        /// <summary>
        /// Applies changes from compare results to the existing list of file view models created from the envoys.
        /// Updates some fields in the view models to ensure they are sorted correctly (the NameForSorting rather than the Name, and the GroupNumber).
        /// Additionally, determines where the view models need to shift for the "Align" option selected by users.
        /// </summary>
        private void ApplyChangesToFileViewModels(IEnumerable<OneSideGroupViewModel> groupViewModels, FileSortingStyle sortingStyle)
        {
            // The snapshot is taken before any placeholders are added, so placeholders created in
            // this pass are never matched as corresponding view models.
            var viewModels = GetAllFileViewModelsInOrder(_topLevelProjectFileViewModel.ChildItems).ToList();
            foreach (var viewModel in viewModels)
            {
                ResetChangeTypeAndNameForSorting(viewModel);
            }
            IMatchResultSet matchResults = null;
            foreach (var viewModel in groupViewModels)
            {
                foreach (var objectViewModel in viewModel.ObjectResults.Where(ShouldDisplayResultInFilesView))
                {
                    // The project match result set is fetched lazily from the first displayable
                    // result; it stays null when nothing is displayable.
                    if (matchResults == null)
                    {
                        matchResults = objectViewModel.CompareDocument.OverviewCompareResult.DefinitionCompareResult.GetMatchResultSet(typeof(Project));
                    }

                    // A null ContentWrapper casts to null, leaving envoy null when this side lacks
                    // the item.
                    var envoy = (((EnvoyWrapper)objectViewModel.ContentWrapper)?.Envoy);
                    var otherEnvoy = ((EnvoyWrapper)objectViewModel.OtherSideObjectViewModel.ContentWrapper)?.Envoy;

                    // A placeholder is planned whenever the other side has an envoy, unless
                    // ApplyChangeResult finds the pair aligned. Example: an item added only on the
                    // other side has a null envoy here, so a placeholder is created. A modified
                    // pair whose owner chains match gets none.
                    var renameEnvoyNameForOtherName = (otherEnvoy != null);

                    if (envoy != null)
                    {
                        var correspondingViewModel = viewModels.FirstOrDefault(f => f.Envoy == envoy);
                        if (correspondingViewModel != null)
                        {
                            ApplyChangeResult(objectViewModel, correspondingViewModel, sortingStyle, matchResults, ref renameEnvoyNameForOtherName);
                        }
                    }

                    if (renameEnvoyNameForOtherName)
                    {
                        CreateEmptyBlocksForOtherSideEnvoy(otherEnvoy, matchResults);
                    }
                }
            }
        }

        private void CreateEmptyBlocksForOtherSideEnvoy(Envoy envoy, IMatchResultSet matchResults)
        {
            // Every path segment except the last becomes a folder placeholder, or reuses a
            // matching one. Example: other-side A/B/f gives blocks A, then B, then f under B.
            var segmentsOfPath = EnvoyWrapper.SplitPathToFileOrFolder(envoy);
            var parent = _topLevelProjectFileViewModel;
            foreach (var segment in segmentsOfPath.Take(segmentsOfPath.Count - 1))
            {
                parent = AddEmptyBlockForItemIfNoEmptyBlockWithNameAlreadyAdded(matchResults, parent, segment, ProjectDiffFileViewModelType.Folder);
            }
            RecursivelyCreateEmptyBlocksForOtherSideEnvoy(envoy, parent, matchResults);
        }

        private void RecursivelyCreateEmptyBlocksForOtherSideEnvoy(Envoy envoy, ProjectDiffFileViewModel parent, IMatchResultSet matchResults)
        {
            var segmentsOfPath = EnvoyWrapper.SplitPathToFileOrFolder(envoy);
            var addingFolder = EnvoyWrapper.IsEnvoyAnArtificialFolder(envoy);
            // A folder envoy's descendants each get placeholders nested under the folder's own
            // block.
            parent = AddEmptyBlockForItemIfNoEmptyBlockWithNameAlreadyAdded(matchResults, parent, segmentsOfPath.Last(), addingFolder ? ProjectDiffFileViewModelType.Folder : ProjectDiffFileViewModelType.File);
            foreach(var childEnvoy in envoy.Envoys)
            {
                RecursivelyCreateEmptyBlocksForOtherSideEnvoy(childEnvoy, parent, matchResults);
            }
        }

        private ProjectDiffFileViewModel AddEmptyBlockForItemIfNoEmptyBlockWithNameAlreadyAdded(IMatchResultSet matchResults, ProjectDiffFileViewModel parent, string nameForMatch, ProjectDiffFileViewModelType otherSideType)
        {
            // Reuses an empty block with this name, or a real folder whose matched counterpart has
            // this name, so placeholders nest inside the existing structure instead of duplicating
            // it.
            var emptyBlock = parent.ChildItems.FirstOrDefault(vm => IsEmptyBlockOrFolderMatchingPathSegment(vm, matchResults, nameForMatch));
            if (emptyBlock == null)
            {
                emptyBlock = ProjectDiffFileViewModel.CreateEmptyBlock(nameForMatch, parent, otherSideType);
                parent.ChildItems.Add(emptyBlock);
            }
            return emptyBlock;
        }

        private bool IsEmptyBlockOrFolderMatchingPathSegment(ProjectDiffFileViewModel viewModel, IMatchResultSet matchResults, string segment)
        {
            if (viewModel.IsEmptyBlock)
            {
                return viewModel.NameForSorting == segment;
            }
            if (viewModel.IsFolder)
            {
                // A folder matches when its envoy's counterpart on the opposite side carries the
                // segment name.
                var otherObject = _side == CompareSide.Source ? matchResults.FindMatchedTarget(viewModel.Envoy) : matchResults.FindMatchedSource(viewModel.Envoy);
                if (otherObject is EnvoyWrapper otherEnvoy)
                {
                    return otherEnvoy.Envoy.Name.Last == segment;
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// Numbers consecutive items in pre-order; the root is excluded. A new group starts when
        /// the change type differs from the previous item, on every Modified item, and when
        /// switching between empty and real items. Example: null, null, Modified, Modified, then an
        /// empty block with a null type yields groups 0, 0, 1, 2, 3.
        /// </summary>
        private void SetGroupNumbers()
        {
            int group = 0;
            CompareResultChangeType? lastChangeType = null;
            bool lastIsEmpty = false;
            foreach (var viewModel in GetAllFileViewModelsInOrder(_topLevelProjectFileViewModel.ChildItems))
            {
                if (lastChangeType != viewModel.ChangeType 
                    || viewModel.ChangeType == CompareResultChangeType.Modified
                    || lastIsEmpty != viewModel.IsEmptyBlock)
                {
                    ++group;
                }
                viewModel.GroupNumber = group;
                lastChangeType = viewModel.ChangeType;
                lastIsEmpty = viewModel.IsEmptyBlock;
            }
        }

        private void ResetChangeTypeAndNameForSorting(ProjectDiffFileViewModel fileViewModel)
        {
            fileViewModel.ChangeType = null;
            fileViewModel.NameForSorting = fileViewModel.Name;
            fileViewModel.FileNameDiff = null;
        }

        /// <summary>
        /// For Modified items whose owner chains align, both sides sort on the same name and no
        /// placeholder is added. The name is the source's or the target's, depending on the style;
        /// any other style keeps this side's Name. A per-character diff of the names is kept only
        /// when they differ.
        /// </summary>
        private void ApplyChangeResult(OneSideObjectViewModel objectViewModel, ProjectDiffFileViewModel fileViewModel, FileSortingStyle sortingStyle, IMatchResultSet matchResults, ref bool needEmptySlot)
        {
            fileViewModel.ChangeType = objectViewModel.ChangeType;
            fileViewModel.IsSource = objectViewModel.IsSource;

            if (objectViewModel.ChangeType == CompareResultChangeType.Modified)
            {
                var compareResult = objectViewModel.ObjectResult.CompareResult;
                var source = (EnvoyWrapper)compareResult.Source;
                var target = (EnvoyWrapper)compareResult.Target;
                var sourceName = source.Envoy.Name.Last;
                var targetName = target.Envoy.Name.Last;

                if (this.ItemsShouldAlign(source, target, matchResults))
                {
                    var nameForSorting = fileViewModel.Name;

                    if (sortingStyle == FileSortingStyle.SortSourceAndAlignTarget)
                    {
                        nameForSorting = sourceName;
                    }
                    else if (sortingStyle == FileSortingStyle.SortTargetAndAlignSource)
                    {
                        nameForSorting = targetName;
                    }

                    fileViewModel.NameForSorting = nameForSorting;
                    needEmptySlot = false;
                }

                fileViewModel.FileNameDiff = null;
                if (sourceName != targetName)
                {
                    var textDiff = new TextDiffer();
                    var differencesInFileName = textDiff.DiffText(sourceName, targetName);
                    fileViewModel.FileNameDiff = differencesInFileName;
                }
            }
        }

        /// <summary>
        /// Walks both owner chains together, requiring each source level to be matched to the
        /// target at the same level. It returns true only if both chains end together. Example:
        /// P/A/f against P/B/f with A matched to B aligns, while a file moved one folder deeper
        /// does not.
        /// </summary>
        private bool ItemsShouldAlign(EnvoyWrapper source, EnvoyWrapper target, IMatchResultSet matchResults)
        {
            do
            {
                if (matchResults.FindMatchedTarget(source) != target)
                {
                    return false;
                }
                source = source.Owner as EnvoyWrapper;
                target = target.Owner as EnvoyWrapper;
            }
            while (source != null && target != null);
            return source == null && target == null;
        }

        /// <summary>
        /// Ordering keys: change-type rule, then package dependencies, then natural name order,
        /// then empty-block position. Same change types order by GroupNumber, and Deleted sorts
        /// after other types; other differing types fall through. A package dependencies envoy
        /// sorts first, and this check is skipped when either item has no envoy. Names are compared
        /// with natural order, ignoring case, in the current culture.
        /// </summary>
        private static int CompareViewModels(ProjectDiffFileViewModel x, ProjectDiffFileViewModel y)
        {
            var comparisonResult = x.CompareTypesForSorting(y);
            if (comparisonResult != 0)
            {
                return comparisonResult;
            }

            var xIsPackageDependencies = x.Envoy?.IsPackageDependenciesEnvoy();
            var yIsPackageDependencies = y.Envoy?.IsPackageDependenciesEnvoy();

            if (xIsPackageDependencies != null && yIsPackageDependencies != null)
            {
                var comparePackageDependencies = yIsPackageDependencies.Value.CompareTo(xIsPackageDependencies.Value);

                if (comparePackageDependencies != 0)
                {
                    return comparePackageDependencies;
                }
            }

            var compareNames = NaturalSort.Compare(x.NameForSorting, y.NameForSorting, StringComparison.CurrentCultureIgnoreCase);
            if (compareNames != 0)
            {
                return compareNames;
            }

            // Sort empty blocks on the other side first
            if (x.IsSource || y.IsSource)
            {
                // On the source side, false sorts before true, so a real item comes before an
                // empty block of the same name. The target side below reverses this.
                return x.IsEmptyBlock.CompareTo(y.IsEmptyBlock);
            }
            return y.IsEmptyBlock.CompareTo(x.IsEmptyBlock);
        }
    }
}

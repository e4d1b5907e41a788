/*
 * Drives the dialog for picking hardware to add to a distribution, tied to one build target.
 * GetDialogItemsAsync builds a map of the distribution's existing members, uses it to build the
 * system designer tree and an optional non-project tree, and caches the leaves that can be
 * toggled. UpdateItemsInDistribution first removes the unselected leaves, then adds the selected
 * ones, creating categories and parent members as needed. It records newly created members in a
 * second map, so later lookups in the same pass reuse them. The reset-default command compares the
 * cached leaves against the current selection.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Distributions.Design;
using NationalInstruments.MocCommon.Distributions.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// View model for the hardware distribution add dialog
    /// </summary>
    internal partial class HardwareDistributionAddDialogViewModel : DistributionAddDialogViewModel<HardwareSelectionItemInfo>
    {
        /// <summary>
        /// A reset default command
        /// </summary>
        private readonly ICommandEx _resetDefaultCommand;
        /// <summary>
        /// Keep track of existing hardware mappings and corressponding targets.
        /// This collection is updated when the distribution member gets updated.
        /// </summary>
        private HardwareToDistributionMemberMap _existingHardware;
        /// <summary>
        /// A key used to lookup item the template for egg tree view items.
        /// </summary>
        public static readonly ResourceKey AddDialogItemTemplateKey = new
            ComponentResourceKey(typeof(HardwareDistributionGroupGridView), "HardwareDistributionAddDialogItemTemplateKey");
        /// <summary>
        /// Members created during the current UpdateItemsInDistribution pass, keyed by mapping.
        /// GetMatchingDistributionMember checks this map after _existingHardware, so a parent
        /// shared by several selected items is created only once.
        /// </summary>
        private IDictionary<HardwareToTargetMapping, SystemModelDistributionMember> _addedHardware;
        /// <summary>
        /// Stays null until GetDialogItemsAsync resolves the build target, so DialogTitle falls
        /// back to the plain title.
        /// </summary>
        private string _buildTargetDisplayName;
        /// <summary>
        /// Starts empty so the reset command can run before the items load: it then has nothing to
        /// change, and CanExecuteResetDefault returns false.
        /// </summary>
        private IList<IFilteredTreeViewDataItem<HardwareSelectionItemInfo>> _selectableLeafItems = new List<IFilteredTreeViewDataItem<HardwareSelectionItemInfo>>();

        /// <summary>
        /// Initializes a new instance of the <see cref="HardwareDistributionAddDialogViewModel"/> class.
        /// </summary>
        public HardwareDistributionAddDialogViewModel(DocumentEditSite site, DistributionViewModel distributionViewModel) : base(site, distributionViewModel)
        {
            _resetDefaultCommand = new RelayCommandEx(ExecuteResetDefault, CanExecuteResetDefault) { UniqueId = "HardwareDistributionAddDialogCommands:ResetDefault" };
        }

        protected override bool ShowNoBuildTargetErrorOnAdd => true;

        /// <inheritdoc />
        public override string DialogTitle
        {
            get
            {
                // Uses the title that names the build target only after GetDialogItemsAsync has
                // set the display name.
                if (_buildTargetDisplayName != null)
                {
                    return string.Format(
                        CultureInfo.CurrentCulture,
                        Restricted.SystemDesigner.Resources.LocalizedStrings.HardwareDistributionGroup_AddDialogTitleWithBuildTargetName,
                        _buildTargetDisplayName);
                }
                return Restricted.SystemDesigner.Resources.LocalizedStrings.HardwareDistributionGroup_AddDialogTitle;
            }
        }

        /// <inheritdoc />
        public override ICommand ResetDefaultCommand => _resetDefaultCommand;

        /// <inheritdoc/>
        public override HierarchicalDataTemplate TreeViewItemTemplate => (HierarchicalDataTemplate)Application.Current.TryFindResource(AddDialogItemTemplateKey);

        protected override void HandleInvalidBuildTarget()
        {
            // Marks every hardware category and all of its descendants as having no build target
            // before the base class handles the error.
            foreach (var system in Distribution.GetHardwareCategories())
            {
                system.UpdateStatusRecursive(HardwareDistributionMemberStatus.NoBuildTarget);
            }

            base.HandleInvalidBuildTarget();
        }

        /// <inheritdoc />
        protected override async Task<IEnumerable<IFilteredTreeViewDataItem<HardwareSelectionItemInfo>>> GetDialogItemsAsync()
        {
            // First() throws if the build target name resolves to nothing in the project. The name
            // comes from the first naming-scope service found; if there is none, it falls back to
            // BuildTargetName.Last.
            _buildTargetDisplayName = Project
                .LocalResolve(BuildTargetName)
                .First()
                .QueryService<IProvideNameScopingInfo>()
                .FirstOrDefault()?.TargetScopeDisplayName ?? BuildTargetName.Last;

            // Limits the map to members for this build target. Member errors are refreshed from it
            // before the tree uses it.
            _existingHardware = HardwareToDistributionMemberMap.FromDistribution(Distribution, BuildTargetName);
            SystemModelDistributionMemberObserver.UpdateMemberErrorsFromMapTransacted(Distribution, _existingHardware);

            // An item counts as already present when a member matches its mapping, looking in the
            // existing map and then in the added map.
            var systemDesignerRootItem = HardwareFilteredTreeViewDataItem.CreateSystemDesignerItems(_existingHardware, x => GetMatchingDistributionMember(x) != null);
            // Snapshot of the toggleable leaves. Both reset-command methods go through only this
            // list.
            _selectableLeafItems = GetSelectableLeafItems(systemDesignerRootItem).ToList();

            var existingNonProjectMembers = Distribution.GetRootNonProjectDistributionMembers().ToList();

            // A found non-project item counts as present when any existing root non-project member
            // matches it.
            var nonProjectItemsRoot = await HardwareFilteredTreeViewDataItem.CreateNonProjectItemsAsync(
                Project.Host, item => existingNonProjectMembers.Any(x => x.MatchesFoundHardware(item)));

            UpdateNonProjectItemStatus(nonProjectItemsRoot);

            // Shows the non-project root only when it has at least one child; otherwise only the
            // system designer root is returned.
            return nonProjectItemsRoot.ChildItems.Count > 0
                ? new[] { systemDesignerRootItem, nonProjectItemsRoot }
                : systemDesignerRootItem.ToEnumerable();
        }

        /// <summary>
        /// Returns the selectable leaves among the direct children first, then those found deeper
        /// by recursion. Only children of type HardwareFilteredTreeViewDataItem are searched.
        /// </summary>
        private IEnumerable<IFilteredTreeViewDataItem<HardwareSelectionItemInfo>> GetSelectableLeafItems(HardwareFilteredTreeViewDataItem item)
        {
            var childItems = item.ChildItems.OfType<HardwareFilteredTreeViewDataItem>();

            return childItems.Where(IsSelectableLeafItem)
                .Concat(childItems.SelectMany(GetSelectableLeafItems)
                    .Where(IsSelectableLeafItem));
        }

        /// <summary>
        /// A leaf is an item with no children whose selection state the user can change.
        /// </summary>
        private bool IsSelectableLeafItem(IFilteredTreeViewDataItem<HardwareSelectionItemInfo> item) =>
            !item.IsSelectionStateUnchangeable && item.ChildItems.Count == 0;

        /// <summary>
        /// Only the direct children of the non-project root are passed on, as the set each existing
        /// root member checks its status against.
        /// </summary>
        private void UpdateNonProjectItemStatus(FilteredTreeViewDataItem<HardwareSelectionItemInfo> nonProjectRootItem)
        {
            var existingMembers = Distribution.GetRootNonProjectDistributionMembers();
            var nonProjectItems = nonProjectRootItem.ChildItems.OfType<IFilteredTreeViewDataItem<HardwareSelectionItemInfo>>()
                .Select(x => x.Content.NonProjectHardwareItem);

            foreach (var existingMember in existingMembers)
            {
                existingMember.UpdateStatus(nonProjectItems);
            }
        }

        /// <summary>
        /// Looks in the existing map first, then in the added map. The null-conditional calls
        /// return null when a map is not set yet, for example before the dialog items load.
        /// </summary>
        private SystemModelDistributionMember GetMatchingDistributionMember(HardwareToTargetMapping mapping)
        {
            SystemModelDistributionMember distributionMember = null;

            _existingHardware?.TryGetDistributionMemberContent(mapping, out distributionMember);
            if (distributionMember == null)
            {
                _addedHardware?.TryGetValue(mapping, out distributionMember);
            }
            return distributionMember;
        }

        /// <inheritdoc />
        protected override IEnumerable<Element> UpdateItemsInDistribution()
        {
            // Taken before any deletion, so this list may still hold members that RemoveItems
            // deletes. Only unselected items are deleted, so no selected item is matched against
            // them.
            var existingNonProjectItems = Distribution.GetRootNonProjectDistributionMembers().ToList();
            // Removal runs before addition. Deleting a parent that has children is skipped, so a
            // parent still needed by a selected child stays.
            RemoveItems(AllLeafItems.Except(SelectedLeafItems), existingNonProjectItems);

            var addedCategories = new List<HardwareCategoryDistributionMember>();
            var addedNonProjectItems = new List<NonProjectDistributionMember>();
            // A new map for each pass, so the returned members are only those created in this
            // call.
            _addedHardware = new Dictionary<HardwareToTargetMapping, SystemModelDistributionMember>();
            foreach (var item in SelectedLeafItems)
            {
                if (item.Mapping != null)
                {
                    var systemDesignerCategory = GetOrCreateSystemDesignerCategory(addedCategories);
                    AddSystemDiagramItemToDistribution(item.Mapping, systemDesignerCategory);
                }
                else if (item.NonProjectHardwareItem != null &&
                    existingNonProjectItems.All(x => !x.MatchesFoundHardware(item.NonProjectHardwareItem)))
                {
                    var distributionMember = new NonProjectDistributionMember(item.NonProjectHardwareItem);

                    GetOrCreateNonProjectCategory(addedCategories).AddChildMember(distributionMember);
                    addedNonProjectItems.Add(distributionMember);
                }
            }

            // Recomputes the status of the whole changed distribution, not just the build target's
            // part.
            UpdateItemsStatus(Distribution);

            // Returns only elements created in this pass: new hardware members, categories that
            // did not exist before, and new non-project members.
            return _addedHardware.Values.OfType<HardwareDistributionMember>()
                .Concat(addedCategories)
                .Concat(addedNonProjectItems);
        }

        private HardwareCategoryDistributionMember GetOrCreateSystemDesignerCategory(IList<HardwareCategoryDistributionMember> addedCategories)
        {
            // A category is recorded in addedCategories only when GetSystemDesignerCategory
            // returned null, so an existing category is never reported as added.
            var systemDesignerCategory = Distribution.GetSystemDesignerCategory();

            if (systemDesignerCategory == null)
            {
                systemDesignerCategory = Distribution.GetOrCreateSystemDesignerCategory();
                addedCategories.Add(systemDesignerCategory);
            }

            return systemDesignerCategory;
        }

        private HardwareCategoryDistributionMember GetOrCreateNonProjectCategory(IList<HardwareCategoryDistributionMember> addedCategories)
        {
            var nonProjectCategory = Distribution.GetNonProjectCategory();

            if (nonProjectCategory == null)
            {
                nonProjectCategory = Distribution.GetOrCreateNonProjectCategory();
                addedCategories.Add(nonProjectCategory);
            }

            return nonProjectCategory;
        }

        private void UpdateItemsStatus(DistributionDefinition distribution)
        {
            // Unlike GetDialogItemsAsync, this builds the map over the whole distribution with no
            // build-target filter, then refreshes status from each top-level member down.
            _existingHardware = HardwareToDistributionMemberMap.FromDistribution(distribution);
            foreach (var topLevel in _existingHardware.TopLevelDistributionContent)
            {
                topLevel.UpdateStatusRecursive(_existingHardware);
            }
        }

        private void RemoveItems(IEnumerable<HardwareSelectionItemInfo> itemsToRemove, IEnumerable<NonProjectDistributionMember> existingNonProjectItems)
        {
            // The input is a lazy Except over the dialog's items. ToList fixes the set before any
            // member is deleted.
            foreach (var item in itemsToRemove.ToList())
            {
                // Both checks run on their own, so an item carrying both a mapping and a
                // non-project item is removed in both ways.
                if (item.Mapping != null)
                {
                    DeleteSystemModelMemberFromDistribution(item.Mapping);
                }
                if (item.NonProjectHardwareItem != null)
                {
                    existingNonProjectItems
                        .FirstOrDefault(x => x.MatchesFoundHardware(item.NonProjectHardwareItem))?.Delete();
                }
            }
        }

        /// <summary>
        /// Adds a system diagram item to a distribution for a given mapping.
        /// </summary>
        /// <param name="mapping">The mapping to add.</param>
        /// <param name="category">The category that contains the mapping.</param>
        /// <returns>The SystemModelDistributionMember that is added.</returns>
        private SystemModelDistributionMember AddSystemDiagramItemToDistribution(HardwareToTargetMapping mapping, HardwareCategoryDistributionMember category)
        {
            // Recurses up the mapping's Parent chain so ancestors exist first. For C under B under
            // A, the call for C reaches A, which is added to the category if it has no owner. B is
            // then attached to A and C to B, each only if it has no parent yet, and the member for
            // C is returned.
            SystemModelDistributionMember member = GetOrCreateDistributionMember(mapping);
            if (mapping.Parent == null)
            {
                if (member.Owner == null)
                {
                    category.AddChildMember(member);
                }

                return member;
            }

            var memberParent = AddSystemDiagramItemToDistribution(mapping.Parent, category);
            if (member.Parent == null)
            {
                memberParent.AddChildMember(member);
            }

            return member;
        }

        /// <summary>
        /// Delete a SystemModelDistributionMember from the distribution given a mapping, if it has no children.
        /// </summary>
        /// <param name="mapping">The mapping of the item to remove.</param>
        private void DeleteSystemModelMemberFromDistribution(HardwareToTargetMapping mapping)
        {
            var systemModel = GetMatchingDistributionMember(mapping);

            // A member with children is kept, so deselecting a parent leaf never removes its
            // descendants.
            if (systemModel == null || systemModel.Children.Any())
            {
                return;
            }

            systemModel.Delete();
        }

        /// <summary>
        /// Gets the SystemModelDistributionMemeber in the distribution if there is a match for the mapping. Otherwise,
        /// creates the distribution member and adds it to the maping list.
        /// </summary>
        /// <param name="mapping">The mapping that may or may not have a matching distribution member.</param>
        /// <returns>The matching distribution member or a new one that's added to the map.</returns>
        private SystemModelDistributionMember GetOrCreateDistributionMember(HardwareToTargetMapping mapping)
        {
            var systemModel = GetMatchingDistributionMember(mapping);

            // Create a distribution member and keep track of this item in the added mapping list.
            if (systemModel == null)
            {
                systemModel = new SystemModelDistributionMember(mapping.Process, mapping.PathToTarget);
                // No duplicate-key exception is possible here: the lookup above found nothing in
                // either map for this mapping.
                _addedHardware.Add(mapping, systemModel);
            }

            return systemModel;
        }

        /// <summary>
        /// Puts the choice back to its default (the state <see cref="CanExecuteResetDefault"/> compares with): the hardware
        /// connected to the specified build target chosen, the rest not.
        /// </summary>
        private void ExecuteResetDefault(object parameter)
        {
            foreach (var item in _selectableLeafItems)
            {
                // The default selection is exactly the items whose mapping is connected to the
                // specified build target. Items without a mapping, such as non-project hardware,
                // default to not selected.
                bool chosenByDefault = item.Content.Mapping?.ConnectionType == HardwareToTargetConnectionType.ConnectedToSpecifiedTarget;
                if (chosenByDefault && !SelectedItems.Contains(item))
                {
                    SelectedItems.Add(item);
                }
                else if (!chosenByDefault && SelectedItems.Contains(item))
                {
                    SelectedItems.Remove(item);
                }
            }
        }

        private bool CanExecuteResetDefault(object parameter)
        {
            foreach (var item in _selectableLeafItems)
            {
                // Enable state with default unless it is the case that the item is connected to specified target and is unchecked OR
                // it is the case that it is not connected to specified target and it is checked. 
                if ((item.Content.Mapping?.ConnectionType == HardwareToTargetConnectionType.ConnectedToSpecifiedTarget) ^
                    SelectedItems.Contains(item))
                {
                    return true;
                }
            }

            // Every cached leaf already matches the default, so the command stays disabled.
            return false;
        }
    }
}

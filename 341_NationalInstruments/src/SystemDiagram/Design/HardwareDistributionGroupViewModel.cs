/*
 * Lists hardware members in a distribution group and keeps them in hardware tree order even when
 * they are added one at a time. Each item after the first goes right after the nearest earlier
 * member already in the list. That member is found by walking the tree backwards in depth-first
 * order, through the previous category, the previous sibling's deepest last descendant, or the
 * parent. The group also puts a remove-errors command in its header and opens a hardware add
 * dialog.
 */
using System.Globalization;
using System.Linq;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.MocCommon.Distributions.Design;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.SystemDiagram.Design
{
    internal class HardwareDistributionGroupViewModel : DistributionGroupViewModel
    {
        public const string UniqueId = "HardwareDistributionGroup";

        public override ICommandEx HeaderRootCommand { get; } = new ShellRelayCommand { UniqueId = "HardwareDistributionGroupViewModelRootCommand" };
        public static double WeightConstant => 0.15;

        public override string DisplayName => LocalizedStrings.HardwareDistributionGroup_DisplayName;
        public override string GroupId => UniqueId;
        public override double Weight => WeightConstant;

        protected override void AddItemCore(DistributionItemViewModel viewModel)
        {
            // The first item is added without a cast, so only later items must be
            // HardwareDistributionMemberViewModel; any other type fails the cast.
            if (!Items.Any())
            {
                Items.Add(viewModel);
                return;
            }

            var hardwareViewModel = (HardwareDistributionMemberViewModel)viewModel;
            InsertSorted(hardwareViewModel);
        }

        /// <summary>
        /// Example: category A has children a1 and a2. Adding a2 while the list holds A and a1
        /// finds a1 at index 1 and inserts at 2. If a1 is absent, the walk steps from a1 to A at
        /// index 0 and inserts at 1.
        /// </summary>
        private void InsertSorted(HardwareDistributionMemberViewModel hardwareViewModel)
        {
            HardwareDistributionMember previousMember = GetPreviousMember(hardwareViewModel.Member);
            while (previousMember != null)
            {
                var insertIndex = Items.FindIndex(x => x.Element == previousMember);
                if (insertIndex >= 0)
                {
                    Items.Insert(insertIndex + 1, hardwareViewModel);
                    return;
                }
                else
                {
                    previousMember = GetPreviousMember(previousMember);
                }
            }

            // Default to inserting at the beginning if nothing else preceded it
            Items.Insert(0, hardwareViewModel);
        }

        private HardwareDistributionMember GetPreviousMember(HardwareDistributionMember member)
        {
            // A category's predecessor is the deepest last descendant of the previous category;
            // the first category has none, so the item goes to index 0.
            var maybeCategory = member as HardwareCategoryDistributionMember;
            if (maybeCategory != null)
            {
                var previousCategory = maybeCategory.GetPreviousCategory();
                return previousCategory != null ? GetLastDescendantRecursive(previousCategory) : null;
            }

            var parent = member.Parent;
            if (parent == null)
            {
                return null;
            }

            // The last of the siblings before this member is its nearest previous sibling; with
            // none, the parent comes right before it.
            var maybePreviousSibling = parent.OrderedChildren.TakeWhile(x => x != member).LastOrDefault();
            if (maybePreviousSibling != null)
            {
                return GetLastDescendantRecursive(maybePreviousSibling);
            }
            return parent;
        }

        private static HardwareDistributionMember GetLastDescendantRecursive(HardwareDistributionMember member)
        {
            var lastChild = member.OrderedChildren.LastOrDefault();
            if (lastChild != null)
            {
                return GetLastDescendantRecursive(lastChild);
            }
            return member;
        }

        protected override bool ShouldAddRemoveErrorsCommandToHeader => true;
        protected override bool ShouldShowRemoveErrorsCommand => true;

        protected override string RemoveErrorsLabel =>
            string.Format(CultureInfo.CurrentCulture, LocalizedStrings.HardwareDistributionGroup_RemoveErrorsLabel, ErrorCount);

        public override FilteredTreeViewDialogViewModel CreateAddDialogViewModel(DocumentEditSite editSite, DistributionViewModel distribution)
        {
            return new HardwareDistributionAddDialogViewModel(editSite, distribution);
        }
        public override string AddButtonLabel => LocalizedStrings.HardwareDistributionGroup_AddButtonLabel;

        protected override bool ElementMatchesViewModel(Element oldComponent, DistributionItemViewModel viewModel)
        {
            // A view model also matches when the element is its ancestor, so one component matches
            // the view models of its descendants too.
            return oldComponent == viewModel.Element || oldComponent.IsAncestorOf(viewModel.Element);
        }
    }
}

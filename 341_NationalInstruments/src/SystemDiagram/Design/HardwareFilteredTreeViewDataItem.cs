/*
 * Builds the tree items for the hardware selection dialog. CreateSystemDesignerItems makes a root
 * named after the application and adds a recursive subtree for each visible, unrestricted
 * top-level mapping, deciding default selection as it goes. CreateNonProjectItemsAsync makes a
 * second root for hardware supplied by a non-project provider and keeps the provider's order. Each
 * item wraps a HardwareSelectionItemInfo built from a category name, a mapping or a non-project
 * item. Ambiguous mappings are locked from selection and given an info tip. Other mappings with a
 * custom warning get a warning tooltip and icon.
 */
#nullable enable

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Media;
using NationalInstruments.Composition;
using NationalInstruments.ContextualHelp;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// A filtered tree view data item that understands hardware.
    /// </summary>
    internal sealed class HardwareFilteredTreeViewDataItem : FilteredTreeViewDataItem<HardwareSelectionItemInfo>
    {
        /// <summary>
        /// All items share one search string. isLeaf is passed through to the base so that only
        /// items without children count as leaves.
        /// </summary>
        private HardwareFilteredTreeViewDataItem(string displayName, HardwareSelectionItemInfo model, bool isLeaf, bool leaveItemsInOriginalOrder = false)
            : base(displayName, LocalizedStrings.Distribution_AddDialog_HardwareSearchString, model, isLeaf)
        {
            // by default, hardware items are sorted by name (via the comparer). For certain types of lists, we want to leave it in the original order
            Comparer = leaveItemsInOriginalOrder ? null : base.Comparer;
        }

        // These are the types of dependencies that should be displayed for distribution.
        // E.g. Don't include "ConnectedToParentIgnored" -- that would be confusing to the user
        public static IReadOnlyList<HardwareToTargetConnectionType> VisibleConnectionTypes { get; } =
            new[] { HardwareToTargetConnectionType.ConnectedToSpecifiedTarget, HardwareToTargetConnectionType.Ambiguous };

        private static readonly string _hardwareDistributionHelpIdDomain = "HardwareDistribution";
        /// <summary>
        /// Help ids are composed once, at type initialization, from the shared
        /// "HardwareDistribution" domain. ConvertStatusToHelpId picks among them by status.
        /// </summary>
        private static readonly string _ambiguousItemErrorHelpId = HelpCommonHelpers.CreateFullHelpId(_hardwareDistributionHelpIdDomain, "AmbiguousItemError");
        private static readonly string _missingItemErrorHelpId = HelpCommonHelpers.CreateFullHelpId(_hardwareDistributionHelpIdDomain, "MissingItemError");
        private static readonly string _noBuildTargetErrorHelpId = HelpCommonHelpers.CreateFullHelpId(_hardwareDistributionHelpIdDomain, "NoBuildTargetError");
        private static readonly string _connectedToOtherErrorTargetHelpId = HelpCommonHelpers.CreateFullHelpId(_hardwareDistributionHelpIdDomain, "ConnectedToOtherTargetError");
        private static readonly string _nonDeployableConfigurationWarningHelpId = HelpCommonHelpers.CreateFullHelpId(_hardwareDistributionHelpIdDomain, "NonDeployableConfigurationWarning");

        /// <summary>
        /// Holds the model name for mapped hardware and the item type name for non-project
        /// hardware. Category items leave it null.
        /// </summary>
        public string? SecondaryDisplayContent { get; private set; }

        /// <summary>
        /// Assigned once in the constructor, either to the base comparer or to null.
        /// </summary>
        protected override IComparer<FilteredTreeViewDataItem<HardwareSelectionItemInfo>> Comparer { get; }

        /// <summary>
        /// Builds a tree view item representing the Distribution root. Each child item is a project build target configuration.
        /// </summary>
        public static HardwareFilteredTreeViewDataItem CreateSystemDesignerItems(HardwareToTargetMap mapping)
        {
            // The always-true predicate makes autoSelectHardware true whenever any visible
            // top-level item exists. Every selectable item then defaults to selected.
            return CreateSystemDesignerItems(mapping, _ => true);
        }

        public static HardwareFilteredTreeViewDataItem CreateSystemDesignerItems(HardwareToTargetMap mapping, Func<HardwareToTargetMapping, bool> shouldSelectItem)
        {
            // The root name comes from the application feature set on the host of the first
            // top-level process, taken before filtering. It is empty when there is no top-level
            // hardware.
            string isvRootName = mapping.TopLevelHardware.FirstOrDefault()?.Process.Curator.Host.GetSharedExportedValue<IApplicationFeatureSet>().ApplicationDisplayName ?? string.Empty;
            var rootItem = CreateCategoryItem(isvRootName);

            // Filter out the restricted context items
            IEnumerable<HardwareToTargetMapping> topLevelItems = mapping.TopLevelHardware
                        .Where(h => VisibleConnectionTypes.Contains(h.ConnectionType) && h.Process.GetMetadata().AccessModifier != CatalogAccessModifier.Restricted);
            // When the predicate accepts at least one visible top-level item, it decides selection
            // for every item in the tree. Otherwise, only items ConnectedToSpecifiedTarget default
            // to selected. Children are not checked here, so a predicate that matches only
            // children leaves the fallback in force.
            bool autoSelectHardware = topLevelItems.Any(shouldSelectItem);
            foreach (var hardwareMapping in topLevelItems)
            {
                var hardwareItem = CreateHardwareTreeViewItem(hardwareMapping, autoSelectHardware, shouldSelectItem);
                rootItem.AddChild(hardwareItem);
            }
            return rootItem;
        }

        /// <summary>
        /// With an always-false predicate, no non-project item is preselected.
        /// </summary>
        public static Task<HardwareFilteredTreeViewDataItem> CreateNonProjectItemsAsync(ICompositionHost host) => CreateNonProjectItemsAsync(host, _ => false);

        public static async Task<HardwareFilteredTreeViewDataItem> CreateNonProjectItemsAsync(ICompositionHost host, Func<NonProjectHardwareItemInfo, bool> shouldSelectByDefault)
        {
            // The true argument keeps children in the order given by FilterAndSortItems instead of
            // re-sorting them by name.
            var rootItem = CreateCategoryItem(LocalizedStrings.HardwareDistributionGroup_AddDialog_NonProjectRootDisplayName, true);

            var helper = new DistributableNonProjectHardwareItemProviderHelper(host);
            var items = await helper.GetNonProjectItemsFromProviderAsync();
            // A null result leaves the root childless, and the view model then omits it.
            if (items is not null)
            {
                foreach (var nonProjectHardware in NonProjectHardwareItemInfo.FilterAndSortItems(items))
                {
                    var item = CreateItemFromNonProjectHardware(nonProjectHardware);
                    item.IsSelectedByDefault = shouldSelectByDefault(nonProjectHardware);
                    rootItem.AddChild(item);
                }
            }

            return rootItem;
        }

        private static HardwareFilteredTreeViewDataItem CreateCategoryItem(string displayName, bool leaveItemsInOriginalOrder = false)
        {
            var model = new HardwareSelectionItemInfo(displayName);
            // Category items are non-leaf, carry only a display name, and stay selectable.
            return new HardwareFilteredTreeViewDataItem(displayName, model, false, leaveItemsInOriginalOrder) { IsSelectionStateUnchangeable = false };
        }

        private static FilteredTreeViewDataItem<HardwareSelectionItemInfo> CreateHardwareTreeViewItem(HardwareToTargetMapping mapping, bool autoSelectHardware, Func<HardwareToTargetMapping, bool> shouldSelectItem)
        {
            var treeViewItem = CreateItemFromMapping(mapping);
            // Locked items, which are the ambiguous ones, are never selected by default, whatever
            // the predicate says.
            treeViewItem.IsSelectedByDefault = !treeViewItem.IsSelectionStateUnchangeable &&
                                                (autoSelectHardware
                                                    ? shouldSelectItem(mapping)
                                                    : mapping.ConnectionType == HardwareToTargetConnectionType.ConnectedToSpecifiedTarget);
            // Each child is built recursively with the same autoSelectHardware flag that was
            // decided at the top level.
            foreach (var child in mapping.Children)
            {
                treeViewItem.AddChild(CreateHardwareTreeViewItem(child, autoSelectHardware, shouldSelectItem));
            }
            return treeViewItem;
        }

        private static HardwareFilteredTreeViewDataItem CreateItemFromMapping(HardwareToTargetMapping mapping)
        {
            var hardwareSelectionItemInfo = new HardwareSelectionItemInfo(mapping);
            // A mapping with no children becomes a leaf item.
            var item = new HardwareFilteredTreeViewDataItem(GetDisplayName(mapping), hardwareSelectionItemInfo, mapping.Children.Any() == false);

            item.SecondaryDisplayContent = SystemDocumentContentUtilities.GetModelName(mapping.Process);

            // Custom warnings are only checked for non-ambiguous mappings, because the ambiguous
            // tip takes their place.
            if (mapping.ConnectionType == HardwareToTargetConnectionType.Ambiguous)
            {
                item.IsSelectionStateUnchangeable = true;
                string helpId = ConvertStatusToHelpId(HardwareDistributionMemberStatus.Ambiguous);
                item.InfoTipProvider = new InfoTipProvider(
                    LocalizedStrings.AddHardwareDependenciesDialog_DuplicateItem_InfoTipTitle, null,
                    () => helpId);
            }
            else
            {
                var customStatus = mapping.GetAnyCustomWarning();
                if (customStatus != null)
                {
                    item.InfoTipProvider = CreateCustomWarningTooltip(customStatus);
                    // The cast assumes the loaded warning image is a PlatformImage.
                    item.Icon = (PlatformImage)WarningIcon.Value;
                }
            }

            return item;
        }

        /// <summary>
        /// The warning image is loaded on first use and then shared by every warned item.
        /// </summary>
        internal static readonly Lazy<ImageSource> WarningIcon = new Lazy<ImageSource>(() => (ImageSource)ResourceHelpers.LoadImage(typeof(PlatformFrameworkResourceKey), "SourceModel/Shell/Images/warning_orange_16x16.png")!);

        private static string GetDisplayName(HardwareToTargetMapping mapping)
        {
            var process = mapping.Process;
            var parent = process.Parent;
            // A slot prefix is added only when the process sits directly in a slot. Otherwise the
            // name is just the hardware alias.
            string slotDisplayName = parent is not null && parent.IsKind<SlotKind>() ? GetSlotDisplayName(parent) : string.Empty;
            // The HardwareAlias symbol value, or its provided default, is passed along with the
            // process alias as the fallback.
            return slotDisplayName + SystemDiagramViewModelUtilities.GetDisplayNameOrDefault(process.GetValueOrProvidedSymbolDefault(DiscoverySymbols.HardwareAlias), process.AliasName);
        }

        private static string GetSlotDisplayName(IProcess processParent)
        {
            string processName;
            // Accessory slots are labelled by their alias, and other slots by their SlotNumber. A
            // slot with neither gets no prefix at all.
            if (processParent.IsKind<AccessorySlotKind>())
            {
                processName = processParent.AliasName;
            }
            else if (processParent.TryGetValue(Symbols.SlotNumber, out int number))
            {
                // Example: slot number 3 is formatted with SlotLabel and 3 through
                // SlotSctRowDisplayName, then wrapped by LabelFormat at the end.
                processName = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.SlotSctRowDisplayName, LocalizedStrings.SlotLabel, number);
            }
            else
            {
                return string.Empty;
            }
            return string.Format(CultureInfo.CurrentCulture, LocalizedStrings.LabelFormat, processName);
        }

        private static InfoTipProvider CreateCustomWarningTooltip(HardwareDistributionMemberCustomStatus customWarning)
        {
            // A help id supplied with the custom warning takes priority over the one derived from
            // its status.
            var helpId = string.IsNullOrEmpty(customWarning.HelpId) ? ConvertStatusToHelpId(customWarning.Status) : customWarning.HelpId;
            return new InfoTipProvider(
                LocalizedStrings.AddHardwareDependenciesDialog_Warning_InfoTipTitle, null,
                () => helpId);
        }

        private static HardwareFilteredTreeViewDataItem CreateItemFromNonProjectHardware(NonProjectHardwareItemInfo info)
        {
            var hardwareSelectionItemInfo = new HardwareSelectionItemInfo(info);
            // Non-project items are always leaves, keep their own name and stay selectable.
            var item = new HardwareFilteredTreeViewDataItem(info.Name, hardwareSelectionItemInfo, true)
            {
                SecondaryDisplayContent = info.ItemTypeDisplayName,
                IsSelectionStateUnchangeable = false
            };
            return item;
        }

        private static string? ConvertStatusToHelpId(HardwareDistributionMemberStatus status)
        {
            switch (status)
            {
                case HardwareDistributionMemberStatus.Ambiguous:
                    return _ambiguousItemErrorHelpId;
                case HardwareDistributionMemberStatus.ConnectedToOtherTarget:
                    return _connectedToOtherErrorTargetHelpId;
                case HardwareDistributionMemberStatus.Missing:
                    return _missingItemErrorHelpId;
                case HardwareDistributionMemberStatus.NoBuildTarget:
                    return _noBuildTargetErrorHelpId;
                case HardwareDistributionMemberStatus.WarningNonDeployableConfiguration:
                    return _nonDeployableConfigurationWarningHelpId;
                default:
                    // Statuses not listed above have no help id, so the info tip callback returns
                    // null.
                    return null;
            }
        }
    }
}

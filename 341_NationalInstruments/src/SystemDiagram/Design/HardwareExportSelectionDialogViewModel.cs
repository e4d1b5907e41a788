/*
 * A dialog view model that lists hardware for export as a filtered tree. GetDialogItemsAsync maps
 * the build target's hardware with HardwareToTargetMap and builds a project tree from it. It adds
 * a second tree of non-project hardware only when the target is not in a remote system and that
 * tree has children. GetAllSelectedItems expands the leaves the user checked into the full export
 * list by adding every ancestor mapping, so the parents of selected hardware are exported with it.
 */
#nullable enable

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// View model for the dialog that selects the hardware to export.
    /// </summary>
    public class HardwareExportSelectionDialogViewModel : FilteredTreeViewDialogViewModel<HardwareSelectionItemInfo>
    {
        public HardwareExportSelectionDialogViewModel(DocumentEditSite site, ISystemModelContent target)
            : base(site)
        {
            BuildTarget = target;
        }

        public static readonly ResourceKey ExportDialogItemTemplateKey = new ComponentResourceKey(typeof(HardwareExportSelectionDialogViewModel), "HardwareExportDialogItemTemplateKey");

        private ISystemModelContent BuildTarget { get; }

        public override string DialogTitle => LocalizedStrings.HardwareDistributionGroup_AddDialogTitle;

        /// <summary>
        /// The item template is looked up by ExportDialogItemTemplateKey in the application
        /// resources each time it is read.
        /// </summary>
        public override HierarchicalDataTemplate TreeViewItemTemplate => (HierarchicalDataTemplate)Application.Current.TryFindResource(ExportDialogItemTemplateKey);

        /// <inheritdoc/>
        public override ICommand? ResetDefaultCommand => null;

        /// <inheritdoc />
        protected override async Task<IEnumerable<IFilteredTreeViewDataItem<HardwareSelectionItemInfo>>>
            GetDialogItemsAsync()
        {
            var hardwareMap = new HardwareToTargetMap();
            hardwareMap.MapHardware(BuildTarget);
            var projectHardwareItem = HardwareFilteredTreeViewDataItem.CreateSystemDesignerItems(hardwareMap);

            // Non-project hardware is only offered for local systems. The check uses the matching
            // discovery content when there is one, otherwise the target itself.
            if (!BuildTarget.GetMatchingDiscoveryContentOrSelf().IsContentInRemoteSystem())
            {
                var nonProjectItems = await HardwareFilteredTreeViewDataItem.CreateNonProjectItemsAsync(((Element)BuildTarget).Host);
                // An empty non-project root is dropped, so the dialog then shows only the project
                // tree.
                if (nonProjectItems.ChildItems.Count > 0)
                {
                    return new HardwareFilteredTreeViewDataItem[] { projectHardwareItem, nonProjectItems };
                }
            }

            return projectHardwareItem.ToEnumerable();
        }

        /// <inheritdoc />
        protected override IEnumerable<HardwareSelectionItemInfo>
            GetAllSelectedItems(IEnumerable<HardwareSelectionItemInfo> selectedLeafItems)
        {
            // Example: if leaf C's mapping chain is A→B→C, GetAncestors yields A then B. Distinct
            // removes repeats when several leaves share ancestors, and the leaves are appended
            // after the ancestors. Non-project leaves have no mapping, so they add no ancestors
            // but are still kept by the Concat.
            return selectedLeafItems.Select(x => x.Mapping).WhereNotNull().SelectMany(GetAncestors)
                                        .Distinct()
                                        .Select(x => new HardwareSelectionItemInfo(x))
                                        .Concat(selectedLeafItems);
        }

        private IEnumerable<HardwareToTargetMapping> GetAncestors(HardwareToTargetMapping mapping)
        {
            if (mapping.Parent is null)
            {
                return Enumerable.Empty<HardwareToTargetMapping>();
            }
            // Recursing before appending the parent yields ancestors in root-first order.
            return GetAncestors(mapping.Parent).Concat(mapping.Parent.ToEnumerable());
        }
    }
}

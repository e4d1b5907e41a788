using System;
using System.Globalization;
using System.Linq;
using System.Windows.Media;
using NationalInstruments.ContextualHelp;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.PackageManagement;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Either a <see cref="HardwareToTargetMapping"/> or a wrapper for a hardware item that is not part of the project.
    /// </summary>
    /// <remarks>
    /// This class exists to wrap the <see cref="HardwareToTargetMapping"/> so we can provide hardware which cannot
    /// be automatically imported into the system.
    /// </remarks>
    internal class HardwareDistributionAddDialogItem
    {
        /// <summary>
        /// Lazy loading means the bitmap is read only when the first warning item is built, and
        /// then shared by all items.
        /// </summary>
        internal static readonly Lazy<ImageSource> WarningIcon = new Lazy<ImageSource>(
            () => ResourceHelpers.LoadBitmapImage(typeof(PlatformFrameworkResourceKey), "SourceModel/Shell/Images/warning_orange_16x16.png"));

        /// <summary>
        /// Constructor for a <see cref="HardwareDistributionAddDialogItem"/> that represents a category.
        /// </summary>
        /// <param name="categoryName">The name of the category.</param>
        public HardwareDistributionAddDialogItem(string categoryName)
        {
            // A category is always a container, never a leaf.
            DisplayName = categoryName;
            IsLeaf = false;
            IsSelectionStateUnchangeable = false;
        }

        /// <summary>
        /// Constructor for a <see cref="HardwareDistributionAddDialogItem"/> that represents a local hardware item.
        /// </summary>
        /// <param name="mapping">The local hardware item being wrapped.</param>
        public HardwareDistributionAddDialogItem(HardwareToTargetMapping mapping)
        {
            Mapping = mapping;
            DisplayName = GetDisplayName(mapping);
            // An item with no children is a leaf.
            IsLeaf = !mapping.Children.Any();
            SecondaryDisplayContent = mapping.Process.GetModelName();

            // ReSharper disable once PossibleNullReferenceException
            if (mapping.ConnectionType == HardwareToTargetConnectionType.Ambiguous)
            {
                // An ambiguous mapping has a fixed selection state and shows the duplicate tip,
                // with no custom warning check.
                IsSelectionStateUnchangeable = true;
                var helpId = HardwareDistributionMemberViewModel.ConvertStatusToHelpId(HardwareDistributionMemberStatus.Ambiguous);
                InfoTipProvider = new InfoTipProvider(
                    LocalizedStrings.AddHardwareDependenciesDialog_DuplicateItem_InfoTipTitle,
                    () => helpId);
            }
            else
            {
                // Custom warnings are checked only for non-ambiguous mappings and add both a tip
                // and the warning icon.
                var customWarning = mapping.GetAnyCustomWarning();
                if (customWarning != null)
                {
                    InfoTipProvider = CreateCustomWarningTooltip(customWarning);
                    Icon = WarningIcon.Value;
                }
            }
        }

        private string GetDisplayName(HardwareToTargetMapping mapping)
        {
            var process = mapping.Process;
            var slotParent = ((ISystemModelContent)process).Parent;
            // A slot prefix is added only when the direct parent is a slot.
            var isInSlot = slotParent != null && ((ISystemModelContent)slotParent).IsKind<SlotKind>();
            var slotName = isInSlot ? GetSlotDisplayName(slotParent) : string.Empty;

            // Example: a process in slot 3 gets the formatted slot label in front of its alias, or
            // the default name when the alias is empty.
            return slotName + SystemDiagramViewModelUtilities.GetDisplayNameOrDefault(process.GetValueOrProvidedSymbolDefault<string>(SystemManagement.DiscoverySymbols.HardwareAlias), ((ISystemModelContent)process).AliasName);
        }

        private static string GetSlotDisplayName(IProcess processParent)
        {
            var parentContent = (ISystemModelContent)processParent;
            string slotName;
            if (parentContent.IsKind<AccessorySlotKind>())
            {
                // An accessory slot uses its alias as its name instead of a number.
                slotName = parentContent.AliasName;
            }
            else
            {
                int slotValue;
                if (!parentContent.TryGetValue(SystemModel.Symbols.SlotNumber, out slotValue))
                {
                    // Without a slot number no prefix is shown, so the plain name is used.
                    return string.Empty;
                }

                slotName = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.SlotSctRowDisplayName,
                    LocalizedStrings.SlotLabel, slotValue);
            }

            // The label format wraps the slot name so it reads as a prefix.
            return string.Format(CultureInfo.CurrentCulture, LocalizedStrings.LabelFormat, slotName);
        }

        /// <summary>
        /// Constructor for a <see cref="HardwareDistributionAddDialogItem"/> that represents a PackageManagement hardware item.
        /// </summary>
        /// <param name="hardwareItem">The non local hardware item being wrapped.</param>
        public HardwareDistributionAddDialogItem(NonProjectHardwareItemInfo hardwareItem)
        {
            // Non-project items have no mapping, so they are always selectable and have no tip or
            // icon.
            NonProjectHardwareItem = hardwareItem;
            DisplayName = hardwareItem.Name;
            SecondaryDisplayContent = hardwareItem.ItemTypeDisplayName;
            IsSelectionStateUnchangeable = false;
        }

        /// <summary>
        /// The wrapped mapping, or null if the item is local/a category.
        /// </summary>
        public HardwareToTargetMapping Mapping { get; }

        /// <summary>
        /// The wrapped hardware item, or null if the item is local/a category.
        /// </summary>
        public NonProjectHardwareItemInfo NonProjectHardwareItem { get; }

        /// <summary>
        /// The display name of the item.
        /// </summary>
        public string DisplayName { get; }

        /// <summary>
        /// Whether the item should not be a container.
        /// </summary>
        public bool IsLeaf { get; }

        /// <summary>
        /// The secondary display content - often type.
        /// </summary>
        public string SecondaryDisplayContent { get; }

        /// <summary>
        /// Whether the selection state can be toggled.
        /// </summary>
        public bool IsSelectionStateUnchangeable { get; }

        /// <summary>
        /// This specifies the content of the Information Area.
        /// </summary>
        public InfoTipProvider InfoTipProvider { get; }

        /// <summary>
        /// An icon that can be used to provide additional information about the child.
        /// </summary>
        public PlatformImage Icon { get; }

        private InfoTipProvider CreateCustomWarningTooltip(HardwareDistributionMemberCustomStatus customWarning)
        {
            // A help id on the warning takes precedence; otherwise one is derived from the status.
            var helpId = string.IsNullOrEmpty(customWarning.HelpId) ? HardwareDistributionMemberViewModel.ConvertStatusToHelpId(customWarning.Status) : customWarning.HelpId;
            return new InfoTipProvider(
                LocalizedStrings.AddHardwareDependenciesDialog_Warning_InfoTipTitle,
                () => helpId);
        }
    }
}

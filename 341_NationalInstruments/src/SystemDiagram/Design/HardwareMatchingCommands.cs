/*
 * Builds the shell commands that show and act on how system-diagram hardware matches discovered
 * hardware. Text commands compute labels, and the icon and intelliglyph commands send the first
 * selected content through UpdateIcon, which fills the nine-grid render data and the info tip from
 * a pair of selector delegates. The update commands pair a Can callback, which sets parameter
 * visibility, with an On callback that first checks whether software could be reparented and then
 * runs ChildContentMatchUpdater. Simulated content gets an empty detection label, and UpdateIcon
 * returns true for it without setting icon data. The class keeps no mutable state; every member is
 * a constant, a static readonly field or a static method.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Composition;
using NationalInstruments.ContextualHelp;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Contains commands for matching.
    /// </summary>
    public static class HardwareMatchingCommands
    {
        /// <summary>
        /// The weight of the UpdateChassisModulesContextMenu command.
        /// </summary>
        public const double UpdateChassisModulesContextMenuWeight = 0.55;

        /// <summary>
        /// The weight of the UpdateModuleContextMenu command.
        /// </summary>
        public const double UpdateModuleContextMenuWeight = 0.56;

        /// <summary>
        /// The weight of the UpdateAccessoryContextMenu command.
        /// </summary>
        public const double UpdateAccessoryContextMenuWeight = UpdateModuleContextMenuWeight + 0.01;

        /// <summary>
        /// The weight of the MatchStatusSubgroup command.
        /// </summary>
        public const double MatchStatusSubgroupWeight = 0.9;

        /// <summary>
        /// The weight of the UpdateChassisModules command.
        /// </summary>
        public const double UpdateChassisModulesWeight = MatchStatusSubgroupWeight + 0.01;

        /// <summary>
        /// A command for updating the hardware detection display.
        /// </summary>
        public static readonly ICommandEx HardwareDetectionDisplay = new TextCommandBuilder()
            .WithUniqueId(nameof(HardwareMatchingCommands), nameof(HardwareDetectionDisplay))
            .WithCustomGetValue(GetDisplayTextForHardwareDetection)
            .ToCommand();

        /// <summary>
        /// A command for updating the hardware detection icon.
        /// </summary>
        public static readonly ICommandEx HardwareDetectionIcon = new ShellSelectionRelayCommand(null, UpdateHardwareDetectionIcon)
        {
            UniqueId = ContextHelpHelper.CreateCommandHelpId(nameof(HardwareMatchingCommands), nameof(HardwareDetectionIcon)),
            MultipleSelectionBehavior = MultipleSelectionSupport.FirstElementOnly
        };

        /// <summary>
        /// The shared layout factory for the valid-invalid icon and text.
        /// </summary>
        public static readonly NColumnLayoutFactory StatusLayoutFactory = new NColumnLayoutFactory
        {
            ColumnDefinitions = new List<ColumnDefinition>
            {
                new ColumnDefinition {Width = new GridLength(1, GridUnitType.Star)},
                new ColumnDefinition {Width = GridLength.Auto}
            },
            ColumnSpacing = 5,
            CreateLabel = true,
            LabelVerticalAlignment = VerticalAlignment.Center,
            Margin = SystemDocumentCommands.HeaderChildrenStandardMargin,
            InnerGridMargin = new SMThickness(-20, 0, 0, 0)
        };

        /// <summary>
        /// A command for showing whether the model is in a valid or invalid state.
        /// </summary>
        public static readonly ICommandEx MatchStateIntelliglyph = new ShellSelectionRelayCommand(null, UpdateMatchStateIntelliglyph)
        {
            UniqueId = ContextHelpHelper.CreateCommandHelpId(nameof(HardwareMatchingCommands), nameof(MatchStateIntelliglyph)),
            RequiredKeywords = SystemDiagramCommandHelpers.DesignViewSpecificKeywords,
            MultipleSelectionBehavior = MultipleSelectionSupport.FirstElementOnly
        };

        /// <summary>
        /// A command for showing the match status.
        /// </summary>
        public static readonly ICommandEx MatchStatusIcon = new ShellSelectionRelayCommand(null, UpdateHardwareMatchStatusIcon)
        {
            UniqueId = ContextHelpHelper.CreateCommandHelpId(nameof(HardwareMatchingCommands), nameof(MatchStatusIcon)),
            MultipleSelectionBehavior = MultipleSelectionSupport.FirstElementOnly
        };

        /// <summary>
        /// A command for showing the match status.
        /// </summary>
        public static readonly ICommandEx MatchStatusText = new TextCommandBuilder()
            .WithUniqueId(nameof(HardwareMatchingCommands), nameof(MatchStatusText))
            .WithCustomGetValue(GetDisplayTextForMatchState)
            .ToCommand();

        /// <summary>
        /// A command for updating the chassis modules.
        /// </summary>
        public static readonly ICommandEx UpdateChassisModules = new ShellSelectionRelayCommand(OnUpdateChassisModules, CanUpdateChassisModules)
        {
            LabelTitle = LocalizedStrings.HardwareMatchingCommands_UpdateChassisModulesButtonText,
            UniqueId = ContextHelpHelper.CreateCommandHelpId(nameof(HardwareMatchingCommands), nameof(UpdateChassisModules)),
            RequiredKeywords = SystemDiagramCommandHelpers.DesignViewSpecificKeywords,
            MultipleSelectionBehavior = MultipleSelectionSupport.FirstElementOnly,
            Weight = UpdateChassisModulesWeight
        };

        /// <summary>
        /// A command for updating the chassis modules.
        /// </summary>
        public static readonly ICommandEx UpdateChassisModulesContextMenu = new ShellSelectionRelayCommand(OnUpdateChassisModules, CanUpdateChassisModules)
        {
            LabelTitle = LocalizedStrings.HardwareMatchingCommands_UpdateChassisModulesButtonText,
            UniqueId = ContextHelpHelper.CreateCommandHelpId(nameof(HardwareMatchingCommands), nameof(UpdateChassisModulesContextMenu)),
            RequiredKeywords = SystemDiagramCommandHelpers.DesignViewSpecificKeywords,
            MultipleSelectionBehavior = MultipleSelectionSupport.FirstElementOnly,
            Weight = UpdateChassisModulesContextMenuWeight
        };

        /// <summary>
        /// A command for updating hardware that isn't case-hardware.
        /// </summary>
        public static readonly ICommandEx UpdateModuleContextMenu = new ShellSelectionRelayCommand(OnUpdateChildContent, CanUpdateChildContent)
        {
            LabelTitle = LocalizedStrings.HardwareMatchingCommands_UpdateModuleCommandText,
            UniqueId = ContextHelpHelper.CreateCommandHelpId(nameof(HardwareMatchingCommands), nameof(UpdateModuleContextMenu)),
            RequiredKeywords = SystemDiagramCommandHelpers.DesignViewSpecificKeywords,
            MultipleSelectionBehavior = MultipleSelectionSupport.FirstElementOnly,
            Weight = UpdateModuleContextMenuWeight
        };

        /// <summary>
        /// A command for updating hardware that isn't case-hardware.
        /// </summary>
        public static readonly ICommandEx UpdateAccessoryContextMenu = new ShellSelectionRelayCommand(OnUpdateChildContent, CanUpdateChildContent)
        {
            LabelTitle = LocalizedStrings.HardwareMatchingCommands_UpdateAccessoryCommandText,
            UniqueId = ContextHelpHelper.CreateCommandHelpId(nameof(HardwareMatchingCommands), nameof(UpdateAccessoryContextMenu)),
            RequiredKeywords = SystemDiagramCommandHelpers.DesignViewSpecificKeywords,
            MultipleSelectionBehavior = MultipleSelectionSupport.FirstElementOnly,
            Weight = UpdateAccessoryContextMenuWeight
        };

        /// <summary>
        /// The "Status" Command. This extra ShellRelayCommand is so we can add it once and make it show in multiple locations at will\need.
        /// </summary>
        public static readonly ICommandEx MatchStatusSubgroup = new ShellRelayCommand
        {
            LabelTitle = LocalizedStrings.SystemDiagramCommands_Status,
            UniqueId = ContextHelpHelper.CreateCommandHelpId(nameof(HardwareMatchingCommands), $"{nameof(MatchStatusSubgroup)}Command"),
            Weight = MatchStatusSubgroupWeight,
            RequiredKeywords = SystemDiagramCommandHelpers.DesignViewSpecificKeywords
        };

        /// <summary>
        /// A command for updating the hardware detection intelliglyph.
        /// </summary>
        public static readonly ICommandEx HardwareDetectionIntelliglyph = new ShellSelectionRelayCommand(null, UpdateHardwareDetectionIntelliglyph)
        {
            UniqueId = ContextHelpHelper.CreateCommandHelpId(nameof(HardwareMatchingCommands), nameof(HardwareDetectionIntelliglyph)),
            RequiredKeywords = SystemDiagramCommandHelpers.LiveViewSpecificKeywords,
            MultipleSelectionBehavior = MultipleSelectionSupport.FirstElementOnly
        };

        /// <summary>
        /// Custom getter for HardwareDetectionDisplay, also used as the tooltip selector for the
        /// detection icon and intelliglyph. Simulated content gets an empty string, so no detection
        /// mode is shown for it.
        /// </summary>
        private static string GetDisplayTextForHardwareDetection(ISystemModelContent systemModelContent)
        {
            if (systemModelContent.GetValueOrProvidedSymbolDefault(DiscoverySymbols.IsSimulated))
            {
                return string.Empty;
            }
            return ConvertHardwareDetectionEnumToLabel(systemModelContent.GetHardwareDetectionOrDefaultForKind());
        }

        /// <summary>
        /// Maps each of the three known detection modes to its localized label. Any other value
        /// logs an internal error and returns an empty string instead of throwing, so a new enum
        /// member shows a blank label until a case is added here.
        /// </summary>
        internal static string ConvertHardwareDetectionEnumToLabel(HardwareDetection hardwareDetection)
        {
            switch (hardwareDetection)
            {
                case HardwareDetection.Automatic:
                    return LocalizedStrings.HardwareMatchingCommands_HardwareDetection_Automatic;
                case HardwareDetection.Assisted:
                    return LocalizedStrings.HardwareMatchingCommands_HardwareDetection_Assisted;
                case HardwareDetection.Manual:
                    return LocalizedStrings.HardwareMatchingCommands_HardwareDetection_Manual;
                default:
                    Log.ReportErrorInternal(1426184266u, "The code needs to be updated to be able to handle a new discovery type.");
                    return string.Empty;
            }
        }

        /// <summary>
        /// State callback for HardwareDetectionIcon, which is built with a null execute action. It
        /// pairs the detection icon with the detection label as the tooltip, and it returns
        /// whatever UpdateIcon returns.
        /// </summary>
        private static bool UpdateHardwareDetectionIcon(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            return UpdateIcon(parameter, selection, GetIconResourceForHardwareDetection, GetDisplayTextForHardwareDetection);
        }

        /// <summary>
        /// Extension form that resolves the content's detection mode, or the default for its kind,
        /// and delegates to the enum overload. It does not check IsSimulated itself; UpdateIcon
        /// returns before calling its selector for simulated content.
        /// </summary>
        internal static VectorSourceColorizer GetIconResourceForHardwareDetection(this ISystemModelContent systemModelContent)
        {
            return GetIconResourceForHardwareDetection(systemModelContent.GetHardwareDetectionOrDefaultForKind());
        }

        /// <summary>
        /// Automatic and Assisted share the success-green brush and differ only in image, while
        /// Manual is drawn in black. An unknown mode logs and returns the default vector source
        /// with a null brush, so nothing visible is drawn.
        /// </summary>
        internal static VectorSourceColorizer GetIconResourceForHardwareDetection(HardwareDetection hardwareDetection)
        {
            switch (hardwareDetection)
            {
                case HardwareDetection.Automatic:
                    return new VectorSourceColorizer(SystemDiagramCommandImages.HardwareDetectionAutomatic, SystemDiagramBrushes.SDSuccessGreen);
                case HardwareDetection.Assisted:
                    return new VectorSourceColorizer(SystemDiagramCommandImages.HardwareDetectionAssisted, SystemDiagramBrushes.SDSuccessGreen);
                case HardwareDetection.Manual:
                    return new VectorSourceColorizer(SystemDiagramCommandImages.HardwareDetectionManual, SystemDiagramBrushes.SDNIBlack);
                default:
                    Log.ReportErrorInternal(3587981816u, "The code needs to be updated to be able to handle a new discovery type.");
                    return new VectorSourceColorizer(LazyVectorSource.Default, PlatformBrush.NullBrush);
            }
        }

        /// <summary>
        /// State callback for MatchStateIntelliglyph. It goes through the root-level gate, so only
        /// hardware with root border treatment shows the glyph, and it uses the tooltip wording
        /// rather than the short label.
        /// </summary>
        private static bool UpdateMatchStateIntelliglyph(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            return UpdateIconForRootLevelHardware(parameter, selection, GetIconForMatchStatus, GetTooltipTextForMatchState);
        }

        /// <summary>
        /// Fixes forTooltip to false so the method fits the Func&lt;ISystemModelContent, string&gt;
        /// shape that MatchStatusText expects.
        /// </summary>
        internal static string GetDisplayTextForMatchState(ISystemModelContent systemModelContent)
        {
            return GetDisplayTextForMatchState(systemModelContent, false);
        }

        /// <summary>
        /// Fixes forTooltip to true; it is passed as the tooltip selector for the match-status icon
        /// and intelliglyph.
        /// </summary>
        internal static string GetTooltipTextForMatchState(ISystemModelContent systemModelContent)
        {
            return GetDisplayTextForMatchState(systemModelContent, true);
        }

        /// <summary>
        /// Checks whether matching is disabled before asking HardwareMatchmaker for a state.
        /// Disabled content therefore never reports a match state; it gets its own disabled label
        /// or tooltip.
        /// </summary>
        internal static string GetDisplayTextForMatchState(ISystemModelContent content, bool forTooltip)
        {
            if (!content.GetHardwareMatchingEnabled())
            {
                return forTooltip ? LocalizedStrings.Tooltip_HardwareMatchingDisabled : LocalizedStrings.HardwareMatchingCommands_MatchStatus_HardwareMatchingDisabled;
            }

            return GetDisplayTextForMatchState(HardwareMatchmaker.GetMatchState(content), forTooltip);
        }

        /// <summary>
        /// Only ExtraChild and MissingChild depend on forTooltip. For example, ExtraChild with
        /// false gives the generic "not matched" label, and with true gives the extra-hardware
        /// tooltip. None, PartiallyMatched and ExactlyMatched return the same text either way. An
        /// unrecognized state returns null without logging, unlike the icon switches.
        /// </summary>
        internal static string GetDisplayTextForMatchState(HardwareMatchStates state, bool forTooltip)
        {
            switch (state)
            {
                case HardwareMatchStates.None:
                    return LocalizedStrings.HardwareMatchingCommands_MatchStatus_NotMatched;
                case HardwareMatchStates.ExtraChild:
                    return forTooltip ? LocalizedStrings.SlotMatchStates_ExtraTooltip : LocalizedStrings.HardwareMatchingCommands_MatchStatus_NotMatched;
                case HardwareMatchStates.MissingChild:
                    return forTooltip ? LocalizedStrings.SlotMatchStates_MissingTooltip : LocalizedStrings.HardwareMatchingCommands_MatchStatus_NotMatched;
                case HardwareMatchStates.PartiallyMatched:
                    return LocalizedStrings.HardwareMatchingCommands_MatchStatus_PartiallyMatched;
                case HardwareMatchStates.ExactlyMatched:
                    return LocalizedStrings.HardwareMatchingCommands_MatchStatus_Matched;
                default:
                    return null;
            }
        }

        /// <summary>
        /// State callback for MatchStatusIcon. It is the same as the intelliglyph path but skips
        /// the root-level gate, so any selected content gets the icon.
        /// </summary>
        private static bool UpdateHardwareMatchStatusIcon(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            return UpdateIcon(parameter, selection, GetIconForMatchStatus, GetTooltipTextForMatchState);
        }

        /// <summary>
        /// The disabled check comes first, so disabled content always shows the disabled image
        /// whatever its match state.
        /// </summary>
        internal static VectorSourceColorizer GetIconForMatchStatus(this ISystemModelContent systemModelContent)
        {
            if(!systemModelContent.GetHardwareMatchingEnabled())
            {
                return new VectorSourceColorizer(SystemDiagramCommandImages.HardwareMatchingDisabled, PlatformBrush.NullBrush);
            }

            var matchState = HardwareMatchmaker.GetMatchState(systemModelContent);
            // The detection mode is needed only to choose the exactly-matched image; the other
            // states ignore it.
            var hardwareDetection = systemModelContent.GetHardwareDetectionOrDefaultForKind();
            switch (matchState)
            {
                case HardwareMatchStates.ExactlyMatched:
                    // Only Automatic gets the auto-synchronized image. Assisted and Manual both
                    // fall to the manually-synchronized image, and both images use green.
                    return hardwareDetection == HardwareDetection.Automatic
                        ? new VectorSourceColorizer(SystemDiagramCommandImages.MatchStateAutoSynchronizedMatch, SystemDiagramBrushes.SDSuccessGreen)
                        : new VectorSourceColorizer(SystemDiagramCommandImages.MatchStateManuallySynchronizedMatch, SystemDiagramBrushes.SDSuccessGreen);

                case HardwareMatchStates.PartiallyMatched:
                    return new VectorSourceColorizer(SystemDiagramCommandImages.MatchStatePartialMatch, SystemDiagramBrushes.SDNIWarning);

                case HardwareMatchStates.None:
                    return new VectorSourceColorizer(SystemDiagramCommandImages.MatchStateNotMatched, SystemDiagramBrushes.SDNIBlack);

                case HardwareMatchStates.ExtraChild:
                    return new VectorSourceColorizer(SystemDiagramCommandImages.MatchStateExtraHardware, SystemDiagramBrushes.SDNIBlack);

                case HardwareMatchStates.MissingChild:
                    return new VectorSourceColorizer(SystemDiagramCommandImages.MatchStateMissingHardware, SystemDiagramBrushes.SDNIBlack);

                // Reached only by a state not handled above. It logs and returns an empty icon, so
                // the selector never returns null.
                default:
                    Log.ReportErrorInternal(2195212262u, "The code needs to be updated to be able to handle new HardwareMatchStates.");
                    return new VectorSourceColorizer(LazyVectorSource.Default, PlatformBrush.NullBrush);
            }
        }

        /// <summary>
        /// Slot-level variant that takes a match state directly, so it has no matching-enabled
        /// check. It uses the same images as GetIconForMatchStatus for None, ExtraChild,
        /// MissingChild and PartiallyMatched. ExactlyMatched is not listed, so it falls to the
        /// default and returns an empty icon without logging.
        /// </summary>
        internal static VectorSourceColorizer GetIconForSlotContentMatchStatus(this HardwareMatchStates childContentMatchState)
        {
            switch (childContentMatchState)
            {
                case HardwareMatchStates.None:
                    return new VectorSourceColorizer(SystemDiagramCommandImages.MatchStateNotMatched, SystemDiagramBrushes.SDNIBlack);

                case HardwareMatchStates.ExtraChild:
                    return new VectorSourceColorizer(SystemDiagramCommandImages.MatchStateExtraHardware, SystemDiagramBrushes.SDNIBlack);

                case HardwareMatchStates.MissingChild:
                    return new VectorSourceColorizer(SystemDiagramCommandImages.MatchStateMissingHardware, SystemDiagramBrushes.SDNIBlack);

                case HardwareMatchStates.PartiallyMatched:
                    return new VectorSourceColorizer(SystemDiagramCommandImages.MatchStatePartialMatch, SystemDiagramBrushes.SDNIWarning);

                default:
                    return new VectorSourceColorizer(LazyVectorSource.Default, PlatformBrush.NullBrush);
            }
        }

        /// <summary>
        /// Can callback for both chassis update commands. It returns false early when the selection
        /// has no root process; in that case parameter.Visible is not assigned here. Otherwise,
        /// visibility and enablement are both tied to the same test.
        /// </summary>
        private static bool CanUpdateChassisModules(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var diagramSelection = SystemDiagramCommandHelpers.GetFirstSelectedSystemModelContent(selection);
            // Walks to the root of the selected content. The as-cast gives null when the root is
            // not an IProcess, so that case is handled by the null check.
            var diagram = diagramSelection?.GetRootAncestorOrSelf() as IProcess;
            if (diagram == null)
            {
                return false;
            }

            // The command is offered only when the root diagram has discovery content that matches
            // it partially.
            var canUpdateChassisModules = diagram.HasPartiallyMatchingDiscoveryContent();
            parameter.Visible = canUpdateChassisModules;
            return canUpdateChassisModules;
        }

        /// <summary>
        /// Execute callback for both chassis update commands. It reads the selection again instead
        /// of trusting the Can result. The software-reparenting check runs before any change, so a
        /// blocked update leaves the diagram untouched.
        /// </summary>
        private static void OnUpdateChassisModules(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var diagramSelection = SystemDiagramCommandHelpers.GetFirstSelectedSystemModelContent(selection);
            if (diagramSelection == null)
            {
                return;
            }
            // If any slot's software could not move to its matched target, the update stops here
            // with an error dialog.
            if (UpdatingChassisWouldPutSoftwareOnRoot(diagramSelection))
            {
                DisplaySoftwareWouldBeForcedOntoRootError();
                return;
            }
            // Uses a direct cast to IProcess, unlike the as-cast in CanUpdateChassisModules. The
            // updater works on the root, so all child hardware is updated, not just the selected
            // item.
            var updater = new ChildContentMatchUpdater((IProcess)diagramSelection.GetRootAncestorOrSelf());
            updater.UpdateAllChildHardware(true);
        }

        private static bool UpdatingChassisWouldPutSoftwareOnRoot(ISystemModelContent diagramContent)
        {
            // Checks each slot-kind subprocess of the root. A single slot that would strand
            // software blocks the whole chassis update, and Any stops at the first such slot.
            return ((IProcess)diagramContent.GetRootAncestorOrSelf()).Subprocesses.OfKind<SlotKind>().Any(UpdatingSlotWouldPutSoftwareOnRoot);
        }

        /// <summary>
        /// Returns true when the slot, or content under it, holds software and either the matching
        /// discovered slot has no target or that target's process factory refuses at least one
        /// piece. For example, with two software items, a target found and CanAdopt true for the
        /// first but false for the second, the result is true and the error is shown.
        /// </summary>
        private static bool UpdatingSlotWouldPutSoftwareOnRoot(IProcess diagramSlot)
        {
            // Materialized with ToList because the list is enumerated twice: once for the
            // emptiness check and again in the CanAdopt test.
            var diagramSoftware = diagramSlot.SelfAndDescendantProcesses.OfKind<SoftwareKind>().ToList();
            if (!diagramSoftware.Any())
            {
                // No software, so no problem with updating.
                return false;
            }
            var hwSlot = HardwareMatchmaker.GetMatchingDiscoveryContent<IProcess>(diagramSlot);
            // The new parent is the first target-kind process at or below the matched discovered
            // slot.
            var newParent = hwSlot.SelfAndDescendantProcesses.OfKind<TargetKind>().FirstOrDefault();
            var processFactory = newParent?.ProcessFactory;
            // The || short-circuit means processFactory is only used when newParent is not null,
            // so the null-conditional above cannot lead to a null call here.
            return newParent == null
                || diagramSoftware.Any(software => !processFactory.CanAdopt(newParent, software));
        }

        private static void DisplaySoftwareWouldBeForcedOntoRootError()
        {
            NIMessageBox.Show(LocalizedStrings.HardwareMatchingCommands_SoftwareCannotBeReparented_Text, LocalizedStrings.HardwareMatchingCommands_SoftwareCannotBeReparented_Title, NIMessageBoxButton.OK);
        }

        /// <summary>
        /// Can callback for the module and accessory context menus. It is enabled only when the
        /// item is not exactly matched and its parent matches in some way. For example, a missing
        /// module in a matched chassis is offered, while an item whose parent is unmatched is
        /// hidden. Visible is assigned on every path, including false.
        /// </summary>
        private static bool CanUpdateChildContent(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var enabled = false;
            // The as-cast makes a selection that is not an IProcess leave the command disabled and
            // hidden.
            var diagramContent = SystemDiagramCommandHelpers.GetFirstSelectedSystemModelContent(selection) as IProcess;
            if (diagramContent != null)
            {
                var matchState = HardwareMatchmaker.GetMatchState(diagramContent);
                // The cast to ISystemModelContent is used to reach Parent, whose match state
                // decides whether an update below it makes sense.
                var parentMatchState = HardwareMatchmaker.GetMatchState(((ISystemModelContent)diagramContent).Parent);
                enabled = !matchState.IsExactlyMatched() && parentMatchState.IsMatchedAny();
            }
            parameter.Visible = enabled;
            return enabled;
        }

        /// <summary>
        /// Execute callback shared by the module and accessory context menus. Unlike the chassis
        /// command, it updates only the selected content.
        /// </summary>
        private static void OnUpdateChildContent(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var diagramContent = SystemDiagramCommandHelpers.GetFirstSelectedSystemModelContent(selection) as IProcess;
            if (diagramContent == null)
            {
                return;
            }

            // The guard uses the selected item if it is a slot, or else its nearest slot ancestor.
            // When there is no slot at all, the software check is skipped and the update goes
            // ahead.
            var slot = GetSlotOrParentSlot(diagramContent);
            if (slot != null && UpdatingSlotWouldPutSoftwareOnRoot(slot))
            {
                DisplaySoftwareWouldBeForcedOntoRootError();
                return;
            }

            // The updater is rooted at the selected content, so only that content is updated.
            var updater = new ChildContentMatchUpdater(diagramContent);
            updater.UpdateChildContent();
        }

        /// <summary>
        /// Returns null for null content so callers can pass a parent chain without checking it
        /// first.
        /// </summary>
        private static IProcess GetSlotOrParentSlot(ISystemModelContent content)
        {
            if (content == null)
            {
                return null;
            }
            // SelfAndAncestorContent starts at the content itself, so a selected slot is returned
            // before any enclosing slot.
            return content.SelfAndAncestorContent.OfType<IProcess>().OfKind<SlotKind>().FirstOrDefault();
        }

        /// <summary>
        /// State callback for HardwareDetectionIntelliglyph, whose keywords tie it to the live
        /// view. It shows the detection icon only on root-level hardware.
        /// </summary>
        private static bool UpdateHardwareDetectionIntelliglyph(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            return UpdateIconForRootLevelHardware(parameter, selection, GetIconResourceForHardwareDetection, GetDisplayTextForHardwareDetection);
        }

        /// <summary>
        /// Gate for the intelliglyphs. It takes the first selected view model that provides system
        /// document content and requires that content to be SystemHardware with root border
        /// treatment. Otherwise it returns false and sets no icon data.
        /// </summary>
        private static bool UpdateIconForRootLevelHardware(ICommandParameter parameter, IEnumerable<IViewModel> selection, Func<ISystemModelContent, VectorSourceColorizer> iconSelector, Func<ISystemModelContent, string> tooltipSelector)
        {
            // FirstOrDefault is applied after the SystemHardware cast. If the first provider's
            // content is not SystemHardware, the result is null and the gate fails, even when
            // later selected items are hardware.
            var hardware = selection
                .OfType<IProvideSystemDocumentContent>()
                .Select(c => c.SystemDocumentContent as SystemHardware)
                .FirstOrDefault();
            if (hardware == null || !hardware.HasRootBorderTreatment)
            {
                return false;
            }

            return UpdateIcon(parameter, selection, iconSelector, tooltipSelector);
        }

        /// <summary>
        /// Shared body of all icon commands. It picks the first selected system model content,
        /// builds nine-grid render data from the icon selector, and attaches the tooltip text as an
        /// info tip. It returns false only when nothing suitable is selected.
        /// </summary>
        private static bool UpdateIcon(ICommandParameter parameter, IEnumerable<IViewModel> selection, Func<ISystemModelContent, VectorSourceColorizer> iconSelector, Func<ISystemModelContent, string> tooltipSelector)
        {
            var content = SystemDiagramCommandHelpers.GetFirstSelectedSystemModelContent(selection);
            if (content == null)
            {
                return false;
            }
            // Simulated content returns true before the selectors run. The command stays active,
            // but no new icon data or tooltip is set for it.
            if (content.GetValueOrProvidedSymbolDefault(DiscoverySymbols.IsSimulated))
            {
                return true;
            }
            var source = iconSelector.Invoke(content);
            // The colorizer's image and brush are turned into nine-grid data and stored on the
            // command parameter, where the shell reads them to render.
            NineGridCommandParameter.SetData(parameter, new RenderDataCollection(source.BuildNineGridData()));
            // The tooltip is attached only when the associated visual is a FrameworkElement. Other
            // visuals still get the icon data but no info tip.
            if (parameter.AssociatedVisual is FrameworkElement frameworkElement)
            {
                InfoTipFramework.SetupInfoTip(frameworkElement, new ExplicitTooltipProvider(tooltipSelector.Invoke(content)));
            }
            return true;
        }
    }
}

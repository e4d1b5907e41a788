using NationalInstruments.Composition;
using NationalInstruments.ContextualHelp;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Execution;
using NationalInstruments.MachineModel;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Model;
using NationalInstruments.Restricted.MetaDiagram.Design;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.Restricted.SystemManagement;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemManagement;
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interactivity;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    /// <summary>
    /// This object defines all of the commands associated with hardware matching
    /// </summary>
    public static class HardwareMatchingCommands
    {
        #region Group weights
        // These are defined publicly to be referenced in tests
        /// <summary>
        /// This constant defines the weight of the Update Chassis Modules Context Menu command
        /// </summary>
        public const double UpdateChassisModulesContextMenuWeight = 0.55;
        /// <summary>
        /// This constant defines the weight of the Update Module Context Menu command
        /// </summary>
        public const double UpdateModuleContextMenuWeight = 0.56;
        /// <summary>
        /// This constant defines the weight of the Update Accessory Context Menu command
        /// </summary>
        public const double UpdateAccessoryContextMenuWeight = 0.5700000000000001;
        /// <summary>
        /// This constant defines the weight of the Match Status Subgroup command
        /// </summary>
        public const double MatchStatusSubgroupWeight = 0.9;
        /// <summary>
        /// This constant defines the weight of the Update Chassis Modules command
        /// </summary>
        public const double UpdateChassisModulesWeight = 0.91;
        #endregion

        /// <summary>
        /// Gets the command for the text in the hardware detection column header
        /// </summary>
        public static readonly ICommandEx HardwareDetectionDisplay = new ShellSelectionRelayCommand(updateChildCommand: UpdateHardwareDetection)
        {
            UniqueId = ContextHelpHelper.CreateCommandHelpId(nameof(HardwareMatchingCommands), nameof(HardwareDetectionDisplay)),
            SupportsMultipleSelection = false
        };

        /// <summary>
        /// Gets the command for the icon in the hardware detection column header
        /// </summary>
        public static readonly ICommandEx HardwareDetectionIcon = new ShellSelectionRelayCommand(updateChildCommand: UpdateHardwareDetectionIcon)
        {
            UniqueId = ContextHelpHelper.CreateCommandHelpId(nameof(HardwareMatchingCommands), nameof(HardwareDetectionIcon)),
            SupportsMultipleSelection = false
        };

        /// <summary>
        /// The column layout factory for the status column title/intelliglpyh combination.
        /// </summary>
        public static readonly NColumnLayoutFactory StatusLayoutFactory = new NColumnLayoutFactory()
        {
            ColumnDefinitions = new List<ColumnDefinition>()
            {
                new ColumnDefinition() {Width = new GridLength(1, GridUnitType.Star)},
                new ColumnDefinition() {Width = GridLength.Auto},
            },
            ColumnSpacing = 5.0,
            CreateLabel = true,
            LabelVerticalAlignment = VerticalAlignment.Center,
            Margin = SystemDocumentCommandContentUtilities.HeaderChildrenStandardMargin,
            //Shift the title to the left to align with the rest of the columns.
            InnerGridMargin = new SMThickness(-20, 0, 0, 0)
        };

        /// <summary>
        /// Gets the command for the icon that reflects the match status.
        /// </summary>
        public static readonly ICommandEx MatchStateIntelliglyph = new ShellSelectionRelayCommand(updateChildCommand: UpdateMatchStateIntelliglyph)
        {
            UniqueId = ContextHelpHelper.CreateCommandHelpId(nameof(HardwareMatchingCommands), nameof(MatchStateIntelliglyph)),
            RequiredKeywords = SystemDesignDefinition.ModelDefinitionTypeKeyword.ToEnumerable(),
            SupportsMultipleSelection = false,
        };

        /// <summary>
        /// Gets the command for the icon in the match status column header
        /// </summary>
        public static readonly ICommandEx MatchStatusIcon = new ShellSelectionRelayCommand(updateChildCommand: UpdateHardwareMatchStatusIcon)
        {
            UniqueId = ContextHelpHelper.CreateCommandHelpId(nameof(HardwareMatchingCommands), nameof(MatchStatusIcon)),
            SupportsMultipleSelection = false
        };

        /// <summary>
        /// Gets the command for the text in the hardware match status column header
        /// </summary>
        public static readonly ICommandEx MatchStatusText = new ShellSelectionRelayCommand(updateChildCommand: UpdateHardwareMatchStatusText)
        {
            UniqueId = ContextHelpHelper.CreateCommandHelpId(nameof(HardwareMatchingCommands), nameof(MatchStatusText)),
            SupportsMultipleSelection = false
        };

        /// <summary>
        /// Gets the command for the Update Chassis Modules command
        /// </summary>
        public static readonly ICommandEx UpdateChassisModules = new ShellSelectionRelayCommand(OnUpdateChassisModules, CanUpdateChassisModules)
        {
            LabelTitle = LocalizedStrings.HardwareMatchingCommands_UpdateChassisModulesButtonText,
            UniqueId = ContextHelpHelper.CreateCommandHelpId(nameof(HardwareMatchingCommands), nameof(UpdateChassisModules)),
            RequiredKeywords = SystemDesignDefinition.ModelDefinitionTypeKeyword.ToEnumerable(),
            SupportsMultipleSelection = false,
            Weight = UpdateChassisModulesWeight,
        };

        /// <summary>
        /// Gets the command for the Update Chassis Modules Context Menu command
        /// </summary>
        public static readonly ICommandEx UpdateChassisModulesContextMenu = new ShellSelectionRelayCommand(OnUpdateChassisModules, CanUpdateChassisModules)
        {
            LabelTitle = LocalizedStrings.HardwareMatchingCommands_UpdateChassisModulesButtonText,
            UniqueId = ContextHelpHelper.CreateCommandHelpId(nameof(HardwareMatchingCommands), nameof(UpdateChassisModulesContextMenu)),
            RequiredKeywords = SystemDesignDefinition.ModelDefinitionTypeKeyword.ToEnumerable(),
            SupportsMultipleSelection = false,
            Weight = UpdateChassisModulesContextMenuWeight
        };

        /// <summary>
        /// Gets the command for the Update Module Context Menu command
        /// </summary>
        public static readonly ICommandEx UpdateModuleContextMenu = new ShellSelectionRelayCommand(OnUpdateChildContent, CanUpdateChildContent)
        {
            LabelTitle = LocalizedStrings.HardwareMatchingCommands_UpdateModuleCommandText,
            UniqueId = ContextHelpHelper.CreateCommandHelpId(nameof(HardwareMatchingCommands), nameof(UpdateModuleContextMenu)),
            RequiredKeywords = SystemDesignDefinition.ModelDefinitionTypeKeyword.ToEnumerable(),
            SupportsMultipleSelection = false,
            Weight = UpdateModuleContextMenuWeight
        };

        /// <summary>
        /// Gets the command for the Update Accessory Context Menu command
        /// </summary>
        public static readonly ICommandEx UpdateAccessoryContextMenu = new ShellSelectionRelayCommand(OnUpdateChildContent, CanUpdateChildContent)
        {
            LabelTitle = LocalizedStrings.HardwareMatchingCommands_UpdateAccessoryCommandText,
            UniqueId = ContextHelpHelper.CreateCommandHelpId(nameof(HardwareMatchingCommands), nameof(UpdateAccessoryContextMenu)),
            RequiredKeywords = SystemDesignDefinition.ModelDefinitionTypeKeyword.ToEnumerable(),
            SupportsMultipleSelection = false,
            Weight = UpdateAccessoryContextMenuWeight
        };

        /// <summary>
        /// Gets the command for the Match Status Subgroup command
        /// </summary>
        public static readonly ICommandEx MatchStatusSubgroupCommand = new ShellRelayCommand()
        {
            LabelTitle = LocalizedStrings.SystemDiagramCommands_Status,
            UniqueId = ContextHelpHelper.CreateCommandHelpId(nameof(HardwareMatchingCommands), nameof(MatchStatusSubgroupCommand)),
            Weight = MatchStatusSubgroupWeight,
            RequiredKeywords = SystemDesignDefinition.ModelDefinitionTypeKeyword.ToEnumerable()
        };

        /// <summary>
        /// Gets the command for the icon in the hardware detection column header
        /// </summary>
        public static readonly ICommandEx HardwareDetectionIntelliglyph = new ShellSelectionRelayCommand(updateChildCommand: UpdateHardwareDetectionIntelliglyph)
        {
            UniqueId = ContextHelpHelper.CreateCommandHelpId(nameof(HardwareMatchingCommands), nameof(HardwareDetectionIntelliglyph)),
            RequiredKeywords = SystemManagementDefinition.ModelDefinitionTypeKeyword.ToEnumerable(),
            SupportsMultipleSelection = false
        };

        #region From: SystemDiagramCommandContent.cs
        /// <summary>
        /// Update callback for the hardware detection header text. It returns false without
        /// touching the parameter when the selection yields no system model content.
        /// </summary>
        private static bool UpdateHardwareDetection(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Only the first selected content is read, which fits the command's
            // SupportsMultipleSelection being false.
            var firstContent = selection.GetSelectedSystemModelContents().FirstOrDefault();
            if (firstContent == null)
                return false;

            var displayText = GetDisplayTextForHardwareDetection(firstContent);
            // The label is written through TextCommandParameter, so the header shows whatever
            // ConvertHardwareDetectionEnumToLabel produced, including an empty string for an
            // unhandled mode.
            TextCommandParameter.SetText(parameter, displayText);

            return true;
        }

        /// <summary>
        /// Reads the content's detection mode through GetHardwareDetectionOrDefault and converts it
        /// to a label. Both the header text and the detection icon tooltips use it.
        /// </summary>
        private static string GetDisplayTextForHardwareDetection(ISystemModelContent systemModelContent)
        {
            return ConvertHardwareDetectionEnumToLabel(systemModelContent.GetHardwareDetectionOrDefault());
        }

        /// <summary>
        /// Maps each of the three known detection modes to its localized label. Any other value
        /// logs an internal error and returns an empty string, so an enum member added later shows
        /// a blank label instead of throwing.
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
                    // The error id is a fixed tag for this switch; the detection icon switch below
                    // logs under a different id.
                    Log.ReportErrorInternal(0x5501D84Au, @"The code needs to be updated to be able to handle a new discovery type.");
                    return String.Empty;
            }
        }

        /// <summary>
        /// Update callback for the hardware detection header icon. Its tooltip reuses the same
        /// label text the header shows.
        /// </summary>
        private static bool UpdateHardwareDetectionIcon(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            return UpdateIcon(parameter, selection, GetIconResourceForHardwareDetection, GetDisplayTextForHardwareDetection);
        }

        /// <summary>
        /// Chooses the detection icon and brush. Automatic and Assisted are both drawn in the
        /// success green, while Manual is drawn in black. For example, Assisted yields the
        /// HardwareDetectionAssisted image in SDSuccessGreen. An unknown mode logs an error and
        /// returns the default vector source with a null brush, so the caller still gets an icon to
        /// render.
        /// </summary>
        internal static VectorSourceColorizer GetIconResourceForHardwareDetection(ISystemModelContent systemModelContent)
        {
            switch (systemModelContent.GetHardwareDetectionOrDefault())
            {
                case HardwareDetection.Automatic:
                    return new VectorSourceColorizer(SystemDiagramCommandImages.HardwareDetectionAutomatic, SystemDiagramBrushes.SDSuccessGreen);
                case HardwareDetection.Assisted:
                    return new VectorSourceColorizer(SystemDiagramCommandImages.HardwareDetectionAssisted, SystemDiagramBrushes.SDSuccessGreen);
                case HardwareDetection.Manual:
                    return new VectorSourceColorizer(SystemDiagramCommandImages.HardwareDetectionManual, SystemDiagramBrushes.SDNIBlack);
                default:
                    Log.ReportErrorInternal(0xD5DC41F8u, @"The code needs to be updated to be able to handle a new discovery type.");
                    return new VectorSourceColorizer(LazyVectorSource.Default, PlatformBrush.NullBrush);
            }
        }

        /// <summary>
        /// Updates command content related to the Match State
        /// </summary>
        /// <param name="parameter">The icon parameter for the selected hardware match state</param>
        /// <param name="selection">The selected hardware</param>
        /// <param name="host">The composition host</param>
        /// <param name="site">The site</param>
        /// <returns><c>true</c> on success, <c>false</c> on failure</returns>
        private static bool UpdateMatchStateIntelliglyph(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Per-row match-state intelliglyph. Unlike the header icon, it is drawn only for
            // root-level hardware (checked in UpdateIconForRootLevelHardware), and its tooltip
            // uses the tooltip wording of the match-state text.
            return UpdateIconForRootLevelHardware(parameter, selection, GetIconForMatchStatus, GetTooltipTextForMatchState);
        }

        /// <summary>
        /// Short label form used by the match status header text.
        /// </summary>
        internal static string GetDisplayTextForMatchState(ISystemModelContent systemModelContent)
        {
            return GetDisplayTextForMatchState(systemModelContent, forTooltip: false);
        }

        /// <summary>
        /// Tooltip form, which separates extra hardware from missing hardware where the short label
        /// does not.
        /// </summary>
        internal static string GetTooltipTextForMatchState(ISystemModelContent systemModelContent)
        {
            return GetDisplayTextForMatchState(systemModelContent, forTooltip: true);
        }

        /// <summary>
        /// The disabled check comes first: when hardware matching is off for the content, the
        /// disabled message is returned and HardwareMatchmaker.GetMatchState is never called.
        /// </summary>
        internal static string GetDisplayTextForMatchState(ISystemModelContent content, bool forTooltip)
        {
            if (!SystemDiagramCommandHelpers.GetHardwareMatchingEnabled(content))
            {
                return forTooltip ?
                    LocalizedStrings.Tooltip_HardwareMatchingDisabled :
                    LocalizedStrings.HardwareMatchingCommands_MatchStatus_HardwareMatchingDisabled ;
            }

            return GetDisplayTextForMatchState(HardwareMatchmaker.GetMatchState(content), forTooltip);
        }

        /// <summary>
        /// Display labels merge states that tooltips keep apart. ExtraChild and MissingChild both
        /// read as not matched unless forTooltip is set, and linked and unlinked variants share one
        /// label. For example, MissingChild gives the NotMatched label with forTooltip false and
        /// SlotMatchStates_MissingTooltip with forTooltip true. An unknown state returns null
        /// without logging, unlike the detection mapping.
        /// </summary>
        internal static string GetDisplayTextForMatchState(HardwareMatchStates state, bool forTooltip)
        {
            switch (state)
            {
                // None gives the same not-matched text whether or not a tooltip is requested.
                case HardwareMatchStates.None:
                    return LocalizedStrings.HardwareMatchingCommands_MatchStatus_NotMatched;

                case HardwareMatchStates.ExtraChild:
                    return forTooltip ?
                        LocalizedStrings.SlotMatchStates_ExtraTooltip :
                        LocalizedStrings.HardwareMatchingCommands_MatchStatus_NotMatched;

                case HardwareMatchStates.MissingChild:
                    return forTooltip ?
                        LocalizedStrings.SlotMatchStates_MissingTooltip :
                        LocalizedStrings.HardwareMatchingCommands_MatchStatus_NotMatched;

                // Both partial states, linked or not, map to one partial label.
                case HardwareMatchStates.PartiallyMatched:
                case HardwareMatchStates.PartiallyMatchedAndLinked:
                    return LocalizedStrings.HardwareMatchingCommands_MatchStatus_PartiallyMatched;

                // Exact and linked matches are treated alike as fully matched.
                case HardwareMatchStates.ExactlyMatched:
                case HardwareMatchStates.MatchedAndLinked:
                    return LocalizedStrings.HardwareMatchingCommands_MatchStatus_Matched;

                default:
                    return null;
            }
        }

        /// <summary>
        /// Update callback for the match status header icon. Unlike UpdateMatchStateIntelliglyph,
        /// it makes no root-level hardware check.
        /// </summary>
        private static bool UpdateHardwareMatchStatusIcon(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            return UpdateIcon(parameter, selection, GetIconForMatchStatus, GetTooltipTextForMatchState);
        }

        /// <summary>
        /// Chooses the match-status icon. A disabled content gets the disabled image before any
        /// state is computed. Otherwise full matches pick an image from the detection mode, partial
        /// matches use the warning brush, and the three unmatched states use black.
        /// </summary>
        internal static VectorSourceColorizer GetIconForMatchStatus(ISystemModelContent systemModelContent)
        {
            if (!SystemDiagramCommandHelpers.GetHardwareMatchingEnabled(systemModelContent))
            {
                return new VectorSourceColorizer(SystemDiagramCommandImages.HardwareMatchingDisabled, PlatformBrush.NullBrush);
            }
            var state = HardwareMatchmaker.GetMatchState(systemModelContent);
            var hardwareDetection = systemModelContent.GetHardwareDetectionOrDefault();
            switch (state)
            {
                case HardwareMatchStates.ExactlyMatched:
                case HardwareMatchStates.MatchedAndLinked:
                    // Any detection mode other than Automatic, including Assisted, selects the
                    // manually synchronized image. For example, an ExactlyMatched module under
                    // Manual detection shows MatchStateManuallySynchronizedMatch in green.
                    return hardwareDetection != HardwareDetection.Automatic ?
                        new VectorSourceColorizer(SystemDiagramCommandImages.MatchStateManuallySynchronizedMatch, SystemDiagramBrushes.SDSuccessGreen) :
                        new VectorSourceColorizer(SystemDiagramCommandImages.MatchStateAutoSynchronizedMatch, SystemDiagramBrushes.SDSuccessGreen);

                case HardwareMatchStates.PartiallyMatched:
                case HardwareMatchStates.PartiallyMatchedAndLinked:
                    return new VectorSourceColorizer(SystemDiagramCommandImages.MatchStatePartialMatch, SystemDiagramBrushes.SDNIWarning);

                case HardwareMatchStates.None:
                    return new VectorSourceColorizer(SystemDiagramCommandImages.MatchStateNotMatched, SystemDiagramBrushes.SDNIBlack);

                case HardwareMatchStates.ExtraChild:
                    return new VectorSourceColorizer(SystemDiagramCommandImages.MatchStateExtraHardware, SystemDiagramBrushes.SDNIBlack);

                case HardwareMatchStates.MissingChild:
                    return new VectorSourceColorizer(SystemDiagramCommandImages.MatchStateMissingHardware, SystemDiagramBrushes.SDNIBlack);

                // A state this switch does not list logs an internal error and falls back to an
                // empty icon with a null brush.
                default:
                    Log.ReportErrorInternal(0x82D847E6u, @"The code needs to be updated to be able to handle new HardwareMatchStates.");
                    return new VectorSourceColorizer(LazyVectorSource.Default, PlatformBrush.NullBrush);
            }
        }

        /// <summary>
        /// Icon for a slot's child content, based only on the given state. It makes no disabled
        /// check and does not look at the detection mode.
        /// </summary>
        internal static VectorSourceColorizer GetIconForSlotContentMatchStatus(HardwareMatchStates childContentMatchState)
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
                case HardwareMatchStates.PartiallyMatchedAndLinked:
                    return new VectorSourceColorizer(SystemDiagramCommandImages.MatchStatePartialMatch, SystemDiagramBrushes.SDNIWarning);

                // ExactlyMatched and MatchedAndLinked have no case here, so they fall to this
                // default and produce an empty icon with a null brush, and nothing is logged.
                default:
                    return new VectorSourceColorizer(LazyVectorSource.Default, PlatformBrush.NullBrush);
            }
        }

        /// <summary>
        /// Updates command content related to the Match Status
        /// </summary>
        /// <param name="parameter">The text parameter for the selected hardware match state</param>
        /// <param name="selection">The selected hardware</param>
        /// <param name="host">The composition host</param>
        /// <param name="site">The site</param>
        /// <returns><c>true</c> on success, <c>false</c> on failure</returns>
        private static bool UpdateHardwareMatchStatusText(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Only the first selected content is used, and the method returns false when there is
            // none.
            var firstContent = selection.GetSelectedSystemModelContents().FirstOrDefault();
            if (firstContent == null)
                return false;

            // Uses the short, non-tooltip wording, so the hardware-matching-disabled case shows
            // the header form of that message.
            var displayText = GetDisplayTextForMatchState(firstContent);
            TextCommandParameter.SetText(parameter, displayText);
            return true;
        }

        /// <summary>
        /// Shared Can handler for the toolbar and context-menu chassis update commands. It resolves
        /// the root ancestor of the first selected content as the chassis. The command becomes
        /// visible, and reports true, only when that chassis has partially matching discovery
        /// content, so a hidden command is also reported as unavailable.
        /// </summary>
        private static bool CanUpdateChassisModules(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var chassis = selection.GetSelectedSystemModelContents().FirstOrDefault()?.GetRootAncestorOrSelf() as IProcess;
            // On this early return, parameter.Visible is left as it was, unlike the path below,
            // which always writes it.
            if (chassis == null)
                return false;

            var visible = chassis.HasPartiallyMatchingDiscoveryContent();

            parameter.Visible = visible;
            return visible;
        }

        /// <summary>
        /// Shared execute handler for both chassis update commands. The software re-parenting check
        /// runs over every slot before ChildContentMatchUpdater is created, so a problem slot stops
        /// the whole update with only a message box shown.
        /// </summary>
        private static void OnUpdateChassisModules(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var firstContent = selection.GetSelectedSystemModelContents().FirstOrDefault();
            if (firstContent == null)
                return;

            // If any slot's software could not be moved onto the matched hardware's target, the
            // user gets the shared error dialog and nothing is updated.
            if (UpdatingChassisWouldPutSoftwareOnRoot(firstContent))
            {
                DisplaySoftwareWouldBeForcedOntoRootError();
                return;
            }

            // The direct cast throws if the root ancestor is not an IProcess;
            // CanUpdateChassisModules returns false in that same case.
            var updater = new ChildContentMatchUpdater((IProcess)firstContent.GetRootAncestorOrSelf());
            updater.UpdateAllChildHardware(true);
        }

        /// <summary>
        /// Checks every slot-kind direct subprocess of the root process. Any stops at the first
        /// slot that fails, so later slots are not examined.
        /// </summary>
        private static bool UpdatingChassisWouldPutSoftwareOnRoot(ISystemModelContent diagramContent)
        {
            return ((IProcess)diagramContent.GetRootAncestorOrSelf()).Subprocesses.OfKind<SlotKind>().Any(UpdatingSlotWouldPutSoftwareOnRoot);
        }

        /// <summary>
        /// Reports whether updating one diagram slot would leave its software without a target able
        /// to hold it. A slot with no software at itself or below returns false at once. Otherwise
        /// the first target-kind process inside the matched discovery slot is the would-be new
        /// parent. The result is true when there is no such target, or when its factory refuses any
        /// of the software items. For example, with two software items and a target whose factory
        /// adopts only one of them, the result is true.
        /// </summary>
        private static bool UpdatingSlotWouldPutSoftwareOnRoot(IProcess diagramSlot)
        {
            // ToList materializes the software once, because it is enumerated twice: once by Any
            // and once inside the adoption check.
            var software = diagramSlot.SelfAndDescendantProcesses.OfKind<SoftwareKind>().ToList();
            if (!software.Any()) return false;
            var hardwareSlot = diagramSlot.GetMatchingDiscoveryContent<IProcess>();
            var newParent = hardwareSlot.SelfAndDescendantProcesses.OfKind<TargetKind>().FirstOrDefault();
            var newParentFactory = newParent?.ProcessFactory;
            // The || short-circuits, so newParentFactory is used only once newParent is known to
            // be non-null.
            return newParent is null || software.Any(sw => !newParentFactory.CanAdopt(newParent, sw));
        }

        /// <summary>
        /// Shared by the chassis and child-content update paths, so both show the same modal dialog
        /// with a single OK button.
        /// </summary>
        private static void DisplaySoftwareWouldBeForcedOntoRootError()
        {
            NIMessageBox.Show(LocalizedStrings.HardwareMatchingCommands_SoftwareCannotBeReparented_Text, LocalizedStrings.HardwareMatchingCommands_SoftwareCannotBeReparented_Title, NIMessageBoxButton.Ok);
        }

        /// <summary>
        /// Shared Can handler for the module and accessory context-menu commands. The command is
        /// visible when the selected process is not exactly matched while HardwareMatchmaker
        /// reports any matched state for its parent. For example, a partially matched module inside
        /// a matched chassis shows it, and an exactly matched module hides it. Visible is always
        /// written here, and is set to false when the first selected content is not an IProcess.
        /// </summary>
        private static bool CanUpdateChildContent(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var visible = false;

            var visContent = selection.GetSelectedSystemModelContents().FirstOrDefault() as IProcess;
            if (visContent != null)
            {
                var myState = HardwareMatchmaker.GetMatchState(visContent);
                var parentState = HardwareMatchmaker.GetMatchState(visContent.Parent);

                if (!myState.IsExactlyMatched() && parentState.IsMatchedAny())
                    visible = true;
            }

            parameter.Visible = visible;
            return visible;
        }

        /// <summary>
        /// Execute handler for the module and accessory update commands. It checks the nearest slot
        /// at or above the selection for software that could not be re-parented, and then updates
        /// the selected process itself, not the slot.
        /// </summary>
        private static void OnUpdateChildContent(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var firstContent = selection.GetSelectedSystemModelContents().FirstOrDefault() as IProcess;
            if (firstContent == null)
                return;

            var slot = GetSlotOrParentSlot(firstContent);
            // When no slot lies at or above the selection, the software check is skipped and the
            // update goes ahead directly.
            if (slot != null && UpdatingSlotWouldPutSoftwareOnRoot(slot))
            {
                DisplaySoftwareWouldBeForcedOntoRootError();
                return;
            }
            var updater = new ChildContentMatchUpdater(firstContent);
            updater.UpdateChildContent();
        }

        /// <summary>
        /// Returns the first slot-kind process in SelfAndAncestorContent order, so a selected slot
        /// is returned as itself. Null content returns null.
        /// </summary>
        private static IProcess GetSlotOrParentSlot(ISystemModelContent content)
        {
            if (content is null)
                return null;
            return content.SelfAndAncestorContent.OfType<IProcess>().OfKind<SlotKind>().FirstOrDefault();
        }
        #endregion

        #region From: SystemManagementCommandContent.cs
        /// <summary>
        ///     Updates command content related to the HardwareDetection Intelliglyph.
        /// </summary>
        /// <param name="parameter">The icon parameter for the selected hardware match state</param>
        /// <param name="selection">The selected hardware</param>
        /// <param name="host">The composition host</param>
        /// <param name="site">The site</param>
        /// <returns><c>true</c> on success, <c>false</c> on failure</returns>
        private static bool UpdateHardwareDetectionIntelliglyph(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Intelliglyph for the system management view. It shows the same icon and label as the
            // detection column, but only for root-level hardware.
            return UpdateIconForRootLevelHardware(parameter, selection, GetIconResourceForHardwareDetection, GetDisplayTextForHardwareDetection);
        }

        /// <summary>
        /// Gate for the root-level icons. Only the first item that provides system document content
        /// is considered; if its content is not SystemHardware (the as cast gives null) or lacks
        /// root border treatment, it returns false and leaves the parameter untouched. When the
        /// gate passes, the content is looked up again from the whole selection by the UpdateIcon
        /// overload below.
        /// </summary>
        private static bool UpdateIconForRootLevelHardware(ICommandParameter parameter, IEnumerable<IViewModel> selection, Func<ISystemModelContent, VectorSourceColorizer> iconSelector, Func<ISystemModelContent, string> tooltipSelector)
        {
            var hardware = selection.OfType<IProvideSystemDocumentContent>().Select(c => c.SystemDocumentContent as SystemHardware).FirstOrDefault();
            if (hardware == null || !hardware.HasRootBorderTreatment)
                return false;

            return UpdateIcon(parameter, selection, iconSelector, tooltipSelector);
        }

        /// <summary>
        /// Resolves the first selected system model content and returns false when there is none.
        /// Otherwise it passes the content to the overload that renders the icon.
        /// </summary>
        private static bool UpdateIcon(ICommandParameter parameter, IEnumerable<IViewModel> selection, Func<ISystemModelContent, VectorSourceColorizer> iconSelector, Func<ISystemModelContent, string> tooltipSelector)
        {
            var content = selection.GetSelectedSystemModelContents().FirstOrDefault();
            if (content == null)
                return false;

            return UpdateIcon(parameter, content, iconSelector, tooltipSelector);
        }

        /// <summary>
        ///     Updates the content and tooltip of the row's icon.
        /// </summary>
        private static bool UpdateIcon(ICommandParameter parameter, ISystemModelContent systemModelContent, Func<ISystemModelContent, VectorSourceColorizer> iconSelector, Func<ISystemModelContent, string> tooltipSelector)
        {
            // The colorizer chosen by iconSelector is turned into nine-grid render data and stored
            // on the parameter; this is what the icon column draws.
            var data = iconSelector(systemModelContent).BuildNineGridData();
            NineGridCommandParameter.SetData(parameter, new RenderDataCollection(data));

            // The tooltip is attached only when the associated visual is a FrameworkElement.
            // Otherwise the icon is still set and the method still returns true, since this
            // overload never returns false.
            var element = parameter.AssociatedVisual as FrameworkElement;
            if (element != null)
                InfoTipFramework.SetupInfoTip(element, new ExplicitTooltipProvider(tooltipSelector(systemModelContent)));

            return true;
        }
        #endregion
    }
}

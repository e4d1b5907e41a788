/*
 * Declares three pieces of VI diagram editor support: an options object for find operations, an
 * edit-control info type that binds the diagram view model to its control, and a static set of
 * shared shell commands. The command set is built once in a static constructor. Each command is a
 * ShellRelayCommand wired to ShellDocumentCommandHelpers.HandleNoop and identified by a fixed
 * UniqueId string and a localized label. Only the loop condition group also loads images, through
 * the class's own LoadVIResource helper.
 */
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.Resources;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Options passed to find operations; it holds a single flag.
    /// </summary>
    public class VIFindOptions
    {
        public VIFindOptions() { }
        /// <summary>
        /// Auto-property with no initializer, so it is false unless a caller sets it.
        /// </summary>
        public bool SwitchToFrame { get; set; }
    }
    
    /// <summary>
    /// The generic arguments fix which view model type and which diagram control type the base
    /// class pairs for this edit control.
    /// </summary>
    internal class VIDiagramDocumentEditControlInfo : NationalInstruments.MocCommon.Design.DiagramDocumentEditControlInfo<VIDiagramDocumentEditControlViewModel, VIDiagramControl>
    {
        /// <summary>
        /// Every argument except paletteIconPath goes straight to the base constructor in the same
        /// order. paletteIconPath is the only value this type handles itself.
        /// </summary>
        public VIDiagramDocumentEditControlInfo(string uniqueId, NationalInstruments.Shell.Document document, Element rootElement, System.Func<Element> determineRootElement, string name, string paletteIdentifier, string largeImagePath, string mediumImagePath, string smallImagePath, string paletteIconPath) : base(uniqueId, document, rootElement, determineRootElement, name, paletteIdentifier, largeImagePath, mediumImagePath, smallImagePath)
        {
            // This is assigned only after the base constructor has finished, so code running
            // inside the base constructor still sees PaletteIconPath unset.
            PaletteIconPath = paletteIconPath;
        }
    }

    /// <summary>
    /// Fields are static readonly, so they can only be assigned in the static constructor below,
    /// and every user shares the same instances.
    /// </summary>
    public static class VIDiagramNodeCommands
    {
        public static readonly ICommandEx LoopMenu;
        public static readonly ICommandEx CreateFromTerminalGroup;
        public static readonly ICommandEx ReplaceGroup;
        public static readonly ICommandEx TunnelModeGroup;
        public static readonly ICommandEx LoopTunnelGroup;
        public static readonly ICommandEx CaseTunnelGroup;
        public static readonly ICommandEx DisableTunnelGroup;
        public static readonly ICommandEx StackedStructureTunnelGroup;
        public static readonly ICommandEx SequenceTunnelGroup;
        public static readonly ICommandEx ShiftRegisterGroup;
        public static readonly ICommandEx LoopCreateGroup;
        public static readonly ICommandEx StructureGroup;
        public static readonly ICommandEx LoopConditionGroup;
        public static readonly ICommandEx CaseStructureGroup;
        public static readonly ICommandEx DisableStructureGroup;
        
        /// <summary>
        /// Runs once, before the class is first used. The fields are assigned one after another, so
        /// the LoopConditionGroup images are loaded during type initialization, and a failure there
        /// surfaces when the class is first accessed.
        /// </summary>
        static VIDiagramNodeCommands()
        {
            // LoopMenu is the only command here that sets MenuParent, which places it under the
            // Edit menu. The others leave it unset.
            LoopMenu = new ShellRelayCommand(ShellDocumentCommandHelpers.HandleNoop) { UniqueId = "NI.VIDiagramNodeCommands:LoopMenu", LabelTitle = LocalizedStrings.VIDiagramNodeCommands_LoopMenuName, MenuParent = MenuPathCommands.EditMenu };
            CreateFromTerminalGroup = new ShellRelayCommand(ShellDocumentCommandHelpers.HandleNoop) { UniqueId = "NI.VIDiagramNodeCommands:CreateFromTerminalGroup", LabelTitle = LocalizedStrings.VIDiagramNodeCommands_CreateFromTerminalGroupName };
            ReplaceGroup = new ShellRelayCommand(ShellDocumentCommandHelpers.HandleNoop) { UniqueId = "NI.VIDiagramNodeCommands:ReplaceGroup", LabelTitle = LocalizedStrings.VIDiagramNodeCommands_ReplaceGroupName };
            TunnelModeGroup = new ShellRelayCommand(ShellDocumentCommandHelpers.HandleNoop) { UniqueId = "NI.VIDiagramNodeCommands:TunnelModeGroup", LabelTitle = LocalizedStrings.VIDiagramNodeCommands_TunnelModeGroupName };
            LoopTunnelGroup = new ShellRelayCommand(ShellDocumentCommandHelpers.HandleNoop) { UniqueId = "NI.VIDiagramNodeCommands:LoopTunnelGroup", LabelTitle = LocalizedStrings.VIDiagramNodeCommands_LoopTunnelGroupName };
            CaseTunnelGroup = new ShellRelayCommand(ShellDocumentCommandHelpers.HandleNoop) { UniqueId = "NI.VIDiagramNodeCommands:CaseTunnelGroup", LabelTitle = LocalizedStrings.VIDiagramNodeCommands_CaseTunnelGroupName };
            DisableTunnelGroup = new ShellRelayCommand(ShellDocumentCommandHelpers.HandleNoop) { UniqueId = "NI.VIDiagramNodeCommands:DisableTunnelGroup", LabelTitle = LocalizedStrings.VIDiagramNodeCommands_DisableTunnelGroupName };
            StackedStructureTunnelGroup = new ShellRelayCommand(ShellDocumentCommandHelpers.HandleNoop) { UniqueId = "NI.VIDiagramNodeCommands:StackedStructureTunnelGroup", LabelTitle = LocalizedStrings.VIDiagramNodeCommands_StackedStructureTunnelGroupName };
            SequenceTunnelGroup = new ShellRelayCommand(ShellDocumentCommandHelpers.HandleNoop) { UniqueId = "NI.VIDiagramNodeCommands:SequenceTunnelGroup", LabelTitle = LocalizedStrings.VIDiagramNodeCommands_SequenceTunnelGroupName };
            ShiftRegisterGroup = new ShellRelayCommand(ShellDocumentCommandHelpers.HandleNoop) { UniqueId = "NI.VIDiagramNodeCommands:ShiftRegisterGroup", LabelTitle = LocalizedStrings.VIDiagramNodeCommands_ShiftRegisterGroupName };
            // The UniqueId and label resource use the name CreateGroup rather than the field name
            // LoopCreateGroup, so any lookup by id must use
            // "NI.VIDiagramNodeCommands:CreateGroup".
            LoopCreateGroup = new ShellRelayCommand(ShellDocumentCommandHelpers.HandleNoop) { UniqueId = "NI.VIDiagramNodeCommands:CreateGroup", LabelTitle = LocalizedStrings.VIDiagramNodeCommands_CreateGroupName };
            StructureGroup = new ShellRelayCommand(ShellDocumentCommandHelpers.HandleNoop) { UniqueId = "NI.VIDiagramNodeCommands:StructureGroup", LabelTitle = LocalizedStrings.VIDiagramNodeCommands_StructureGroupName };
            // Besides its id and label, this command sets both a 32x32 large image and a 16x16
            // small image. The PlatformImage returned by LoadVIResource is cast to ImageSource to
            // fit those properties.
            LoopConditionGroup = new ShellRelayCommand(ShellDocumentCommandHelpers.HandleNoop)
            {
                UniqueId = "NI.VIDiagramNodeCommands:LoopConditionGroup",
                LabelTitle = LocalizedStrings.VIDiagramNodeCommands_LoopConditionGroupName,
                LargeImageSource = (System.Windows.Media.ImageSource)LoadVIResource("Designer/Resources/BlockDiagram/Continue_if_True_32x32.png"),
                SmallImageSource = (System.Windows.Media.ImageSource)LoadVIResource("Designer/Resources/BlockDiagram/Continue_if_True_16x16.png")
            };
            CaseStructureGroup = new ShellRelayCommand(ShellDocumentCommandHelpers.HandleNoop) { UniqueId = "NI.VIDiagramNodeCommands:CaseStructureGroup", LabelTitle = LocalizedStrings.VIDiagramNodeCommands_CaseStructureGroupName };
            DisableStructureGroup = new ShellRelayCommand(ShellDocumentCommandHelpers.HandleNoop) { UniqueId = "NI.VIDiagramNodeCommands:DisableStructureGroup", LabelTitle = LocalizedStrings.VIDiagramNodeCommands_DisableStructureGroupName };
        }

        /// <summary>
        /// Callers pass a relative path such as
        /// "Designer/Resources/BlockDiagram/Continue_if_True_16x16.png". The helper receives this
        /// class's type together with that path.
        /// </summary>
        public static PlatformImage LoadVIResource(string path)
        {
            return ResourceHelpers.LoadImage(typeof(VIDiagramNodeCommands), path);
        }
    }
}

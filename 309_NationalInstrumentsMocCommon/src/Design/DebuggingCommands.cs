using Microsoft.Win32.SafeHandles;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO.Compression;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using NationalInstruments.ContextualHelp;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Resources;
using NationalInstruments;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.SourceModel;
using System.Xml;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.DataManagement.Design;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.DataManagement;
using System.Runtime.InteropServices;
using NationalInstruments.Internal;
using NationalInstruments.Compiler;
using NationalInstruments.Search;
using NationalInstruments.Restricted.MocCommon.Design;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Static class containing debugging commands.
    /// </summary>
    public static class DebuggingCommands
    {
        /// <summary>
        /// This prefix is prepended to every command's UniqueId here. Changing it changes every
        /// command's identity.
        /// </summary>
        private static readonly string _debuggingCommandsUniqueIdPrefix = "NI.DebuggingCommands:";

        /// <summary>
        /// Written new (238's multirate diagram names it): adds the debugging commands a diagram's context menu offers,
        /// toggling a breakpoint and a probe on the selection.
        /// </summary>
        /// <param name="context">The context menu's content.</param>
        public static void AddDebuggingCommandsForContextMenu(ICommandPresentationContext context)
        {
            context.Add(ToggleBreakpoint);
            context.Add(ToggleProbe);
        }

        /// <summary>
        /// The debug options command group.
        /// </summary>
        public static readonly ICommandEx DebugTab = new ShellRelayCommand(ShellDocumentCommandHelpers.HandleNoop)
        {
            LabelTitle = LocalizedStrings.DebuggingCommands_DebugTabName,
            UniqueId = $"{_debuggingCommandsUniqueIdPrefix}DebugTab",
        };

        /// <summary>
        /// The breakpoint menu.
        /// </summary>
        public static readonly ICommandEx BreakpointMenu = new ShellRelayCommand(ShellDocumentCommandHelpers.HandleNoop)
        {
            LabelTitle = LocalizedStrings.DebuggingCommands_BreakpointMenuName,
            LargeImageSource = ResourceHelpers.LoadImage(typeof(PlatformFrameworkResourceKey), "SourceModel/Images/addBreakpoint_32x32.png"),
            SmallImageSource = ResourceHelpers.LoadImage(typeof(PlatformFrameworkResourceKey), "SourceModel/Images/addBreakpoint_16x16.png"),
            PopupMenuParent = MenuPathCommands.RootMenu,
            MenuParent = MenuPathCommands.RunMenu,
            UniqueId = $"{_debuggingCommandsUniqueIdPrefix}BreakpointMenu",
            Weight = .8,
            Shortcut = new ShellKeyGesture(Key.OemOpenBrackets, PlatformModifierKeys.Control),
        };

        /// <summary>
        /// The probe menu.
        /// </summary>
        public static readonly ICommandEx ProbeMenu = new ShellRelayCommand(ShellDocumentCommandHelpers.HandleNoop)
        {
            LabelTitle = LocalizedStrings.DebuggingCommands_ProbeMenuName,
            LargeImageSource = ResourceHelpers.LoadImage(typeof(PlatformFrameworkResourceKey), "SourceModel/Images/addProbe_32x32.png"),
            SmallImageSource = ResourceHelpers.LoadImage(typeof(PlatformFrameworkResourceKey), "SourceModel/Images/addProbe_16x16.png"),
            PopupMenuParent = MenuPathCommands.RootMenu,
            MenuParent = MenuPathCommands.RunMenu,
            UniqueId = $"{_debuggingCommandsUniqueIdPrefix}ProbeMenu",
            Weight = .6,
            Shortcut = new ShellKeyGesture(Key.OemCloseBrackets, PlatformModifierKeys.Control),
        };

        /// <summary>
        /// The call stack menu.
        /// </summary>
        public static readonly ICommandEx CallStackMenu = new ShellRelayCommand(ShellDocumentCommandHelpers.HandleNoop)
        {
            LabelTitle = LocalizedStrings.DebuggingCommands_CallStackMenuName,
            LargeImageSource = ResourceHelpers.LoadImage(typeof(PlatformFrameworkResourceKey), "SourceModel/Images/callStack_32x32.png"),
            SmallImageSource = ResourceHelpers.LoadImage(typeof(PlatformFrameworkResourceKey), "SourceModel/Images/callStack_16x16.png"),
            UniqueId = $"{_debuggingCommandsUniqueIdPrefix}CallStackMenu"
        };

        /// <summary>
        /// The options drop down.
        /// </summary>
        public static readonly ICommandEx OptionsDropDown = new ShellRelayCommand(ShellDocumentCommandHelpers.HandleNoop)
        {
            LabelTitle = LocalizedStrings.DebuggingCommands_OptionsDropDownName,
            UniqueId = $"{_debuggingCommandsUniqueIdPrefix}OptionsDropDown"
        };

        /// <summary>
        /// Command to remove a probe.
        /// </summary>
        public static readonly ShellRoutedCommand RemoveProbe = new ShellRoutedCommand()
        {
            UniqueId = $"{_debuggingCommandsUniqueIdPrefix}RemoveProbe",
            LabelTitle = LocalizedStrings.DebuggingCommands_RemoveProbe,
            LargeImageSource = ResourceHelpers.LoadImage(typeof(PlatformFrameworkResourceKey), "SourceModel/Shell/Images/Delete_32x32.png"),
            SmallImageSource = ResourceHelpers.LoadImage(typeof(PlatformFrameworkResourceKey), "SourceModel/Shell/Images/Delete_16x16.png"),
            MenuParent = BreakpointMenu
        };

        /// <summary>
        /// Command to select all the probes.
        /// </summary>
        public static readonly ShellRoutedCommand SelectAllProbes = (ShellRoutedCommand)DocumentCommands.CreateShellCommand($"{_debuggingCommandsUniqueIdPrefix}SelectAllProbes",
                                                                                                            LocalizedStrings.DebuggingCommands_SelectAll,
                                                                                                            typeof(ShellCommands),
                                                                                                            "SourceModel/Shell/Images/SelectAll_32x32.png",
                                                                                                            "SourceModel/Shell/Images/SelectAll_16x16.png");

        /// <summary>
        /// Command to remove a debugging item.
        /// </summary>
        internal static readonly ShellRoutedCommand RemoveDebuggingItem = new ShellRoutedCommand()
        {
            UniqueId = $"{_debuggingCommandsUniqueIdPrefix}RemoveDebuggingItem",
            LabelTitle = LocalizedStrings.DebuggingCommands_RemoveDebuggingItem
        };

        /// <summary>
        /// Command to remove a breakpoint.
        /// </summary>
        public static readonly ShellRoutedCommand RemoveBreakpoint = new ShellRoutedCommand()
        {
            UniqueId = $"{_debuggingCommandsUniqueIdPrefix}RemoveBreakpoints",
            LabelTitle = LocalizedStrings.DebuggingCommands_RemoveBreakpoint,
            LargeImageSource = ResourceHelpers.LoadImage(typeof(PlatformFrameworkResourceKey), "SourceModel/Shell/Images/Delete_32x32.png"),
            SmallImageSource = ResourceHelpers.LoadImage(typeof(PlatformFrameworkResourceKey), "SourceModel/Shell/Images/Delete_16x16.png"),
            MenuParent = BreakpointMenu
        };

        /// <summary>
        /// Command to select all the breakpoints.
        /// </summary>
        public static readonly ShellRoutedCommand SelectAllBreakpoints = (ShellRoutedCommand)DocumentCommands.CreateShellCommand($"{_debuggingCommandsUniqueIdPrefix}SelectAllBreakpoints",
                                                                                                            LocalizedStrings.DebuggingCommands_SelectAll,
                                                                                                            typeof(ShellCommands),
                                                                                                            "SourceModel/Shell/Images/SelectAll_32x32.png",
                                                                                                            "SourceModel/Shell/Images/SelectAll_16x16.png");

        /// <summary>
        /// Command to enable a breakpoint.
        /// </summary>
        [Obsolete("Use SetBreakpointToAlwaysPause or SetBreakpointToPauseOnCondition instead. (4/9/2020) (SUSTAINING 1006062)")]
        public static readonly ShellRoutedCommand EnableBreakpoint = new ShellRoutedCommand();

        /// <summary>
        /// Command to disable the breakpoint.
        /// </summary>
        [Obsolete("Use SetBreakpointToDisabled instead. (4/9/2020) (SUSTAINING 1006062)")]
        public static readonly ShellRoutedCommand DisableBreakpoint = new ShellRoutedCommand();

        /// <summary>
        /// Command to set the state of a breakpoint to disabled.
        /// </summary>
        public static readonly ShellRoutedCommand SetBreakpointToDisabled = new ShellRoutedCommand()
        {
            LabelTitle = LocalizedStrings.DebuggingCommands_SetBreakpointToDisabled,
            MenuParent = BreakpointMenu,
            UniqueId = $"{_debuggingCommandsUniqueIdPrefix}SetBreakpointToDisabled",
            UIType = "checkBox"
        };

        /// <summary>
        /// Command to set the state of a breakpoint to enabled.
        /// </summary>
        public static readonly ShellRoutedCommand SetBreakpointToAlwaysPause = new ShellRoutedCommand()
        {
            LabelTitle = LocalizedStrings.DebuggingCommands_SetBreakpointToAlwaysPause,
            MenuParent = BreakpointMenu,
            UniqueId = $"{_debuggingCommandsUniqueIdPrefix}SetBreakpointToAlwaysPause",
            UIType = "checkBox"
        };

        /// <summary>
        /// Command to set the state of a breakpoint to PausOnCondition.
        /// </summary>
        public static readonly ShellRoutedCommand SetBreakpointToPauseOnCondition = new ShellRoutedCommand()
        {
            LabelTitle = LocalizedStrings.DebuggingCommands_SetBreakpointToPauseOnCondition,
            MenuParent = BreakpointMenu,
            UniqueId = $"{_debuggingCommandsUniqueIdPrefix}SetBreakpointToPauseOnCondition",
            UIType = "checkBox"
        };

        /// <summary>
        /// Command to toggle a breakpoint.
        /// </summary>
        public static readonly ICommandEx ToggleBreakpoint = new ShellRoutedCommand
        {
            LabelTitle = LocalizedStrings.DebuggingCommands_AddBreakpoint,
            UniqueId = $"{_debuggingCommandsUniqueIdPrefix}ToggleBreakpoint",
            LargeImageSource = ResourceHelpers.LoadImage(typeof(PlatformFrameworkResourceKey), "SourceModel/Images/addBreakpoint_32x32.png"),
        };

        /// <summary>
        /// Command to add a breakpoint.
        /// </summary>
        public static readonly ShellRoutedCommand AddBreakpoint = new ShellRoutedCommand()
        {
            UniqueId = $"{_debuggingCommandsUniqueIdPrefix}AddBreakpoint",
            LabelTitle = LocalizedStrings.DebuggingCommands_AddBreakpoint,
            LargeImageSource = ResourceHelpers.LoadImage(typeof(PlatformFrameworkResourceKey), "SourceModel/Images/addBreakpoint_32x32.png"),
            SmallImageSource = ResourceHelpers.LoadImage(typeof(PlatformFrameworkResourceKey), "SourceModel/Images/addBreakpoint_16x16.png"),
            MenuParent = BreakpointMenu
        };

        /// <summary>
        /// Command to toggle an probe.
        /// </summary>
        public static readonly ShellRoutedCommand ToggleProbe = (ShellRoutedCommand)DocumentCommands.CreateShellCommand($"{_debuggingCommandsUniqueIdPrefix}ToggleProbe",
                                                                                                             LocalizedStrings.DebuggingCommands_AddProbe,
                                                                                                             typeof(ShellCommands),
                                                                                                             "SourceModel/Images/addProbe_32x32.png",
                                                                                                             "SourceModel/Images/addProbe_16x16.png")
                                                                            .WithWeight(1.01);

        /// <summary>
        /// Command to add a probe.
        /// </summary>
        public static readonly ShellRoutedCommand AddProbe = new ShellRoutedCommand()
        {
            UniqueId = $"{_debuggingCommandsUniqueIdPrefix}AddProbe",
            LabelTitle = LocalizedStrings.DebuggingCommands_AddProbe,
            LargeImageSource = ResourceHelpers.LoadImage(typeof(PlatformFrameworkResourceKey), "SourceModel/Images/addProbe_32x32.png"),
            SmallImageSource = ResourceHelpers.LoadImage(typeof(PlatformFrameworkResourceKey), "SourceModel/Images/addProbe_16x16.png"),
            Weight = .1,
            MenuParent = ProbeMenu
        };

        /// <summary>
        /// No-op command to allow forming a top-level "Switch Probe" menu.
        /// </summary>
        [Obsolete("No longer used with the BooleanConditionalBreakpoints toggle enabled. (4/9/2020) (SUSTAINING 1006062)")]
        public static readonly ICommandEx SwitchProbeGroupCommand = new ShellRelayCommand();

        /// <summary>
        /// Command to switch probe window.
        /// </summary>
        public static readonly ICommandEx SwitchProbeCommand = new ShellRelayCommand(
            HandleSwitchProbe, CanSwitchProbe)
        {
            UniqueId = $"{_debuggingCommandsUniqueIdPrefix}SwitchProbe",
            LabelTitle = LocalizedStrings.DebuggingCommands_SwitchProbeCommandName,
        };

        /// <summary>
        /// Command to switch the probe display format.
        /// </summary>
        public static readonly ICommandEx SwitchDisplayFormatCommand = new ShellRelayCommand(
            HandleSwitchDisplayFormat, CanSwitchDisplayFormat)
        {
            UniqueId = $"{_debuggingCommandsUniqueIdPrefix}SwitchDisplayFormat"
        };

        /// <summary>
        /// Command to show in diagram.
        /// </summary>
        public static readonly ShellRoutedCommand ShowInDiagram = (ShellRoutedCommand)DocumentCommands.CreateShellCommand($"{_debuggingCommandsUniqueIdPrefix}ShowInDiagram",
                                                                                                             GetLabelForShowInDiagramCommand(),
                                                                                                             typeof(ShellCommands),
"Resources/ShowMe_16x16.png",
                                                                                                             "Resources/ShowMe_16x16.png");

        /// <summary>
        /// Command to show in debugging pane.
        /// </summary>
        public static readonly ShellRelayCommand ShowInDebuggingPane = new ShellRelayCommand(
            HandleShowInDebuggingPane, HandleCanShowInDebuggingPane)
        {
            UniqueId = $"{_debuggingCommandsUniqueIdPrefix}ShowInDebugging",
            LabelTitle = LocalizedStrings.DebuggingCommands_ShowInDebugging
        };

        /// <summary>
        /// The ID of the debugging window.
        /// </summary>
        public static readonly Guid DebuggingWindowId = new Guid(DebuggingWindowIdValue);
        /// <summary>
        /// <see cref="DebuggingWindowId"/>.
        /// </summary>
        public const string DebuggingWindowIdValue = "{EF8E9C49-58C8-42F3-B808-8B7AE53B5293}";

        /// <summary>
        /// Command for breakpoint manager.
        /// </summary>
        public static readonly ICommandEx BreakpointManager = new ShellRelayCommand(
            (parameter, host, site) => site.ShowToolWindow(DebuggingWindowId, true), OnCanShowManagerPanes)
        {
            LabelTitle = NationalInstruments.PlatformFramework.Resources.LocalizedStrings.BreakpointPane,
            LargeImageSource = ResourceHelpers.LoadImage(typeof(ShellCommands), "SourceModel/Images/breakpointManager_32x32.png"),
            SmallImageSource = ResourceHelpers.LoadImage(typeof(ShellCommands), "SourceModel/Images/breakpointManager_16x16.png"),
            UniqueId = $"{_debuggingCommandsUniqueIdPrefix}BreakpointManager",
            MenuParent = BreakpointMenu
        };

        /// <summary>
        /// Command for probe manager.
        /// </summary>
        public static readonly ICommandEx ProbeManager = new ShellRelayCommand(
            (parameter, host, site) => site.ShowToolWindow(DebuggingWindowId, true), OnCanShowManagerPanes)
        {
            LabelTitle = NationalInstruments.PlatformFramework.Resources.LocalizedStrings.ProbePane,
            LargeImageSource = ResourceHelpers.LoadImage(typeof(ShellCommands), "SourceModel/Images/probeManager_32x32.png"),
            SmallImageSource = ResourceHelpers.LoadImage(typeof(ShellCommands), "SourceModel/Images/probeManager_16x16.png"),
            UniqueId = $"{_debuggingCommandsUniqueIdPrefix}ProbeManager",
            MenuParent = ProbeMenu
        };

        /// <summary>
        /// Command to perform step in.
        /// </summary>
        public static readonly ShellRoutedCommand StepIn = (ShellRoutedCommand)DocumentCommands.CreateShellCommand($"{_debuggingCommandsUniqueIdPrefix}StepIn",
                                                                                                        LocalizedStrings.DebuggingCommands_StepIn,
                                                                                                        typeof(ShellCommands),
                                                                                                        "SourceModel/Images/stepIn_16x16.xml",
                                                                                                        "SourceModel/Images/stepIn_16x16.xml")
                                                                        .WithMenuPath(MenuPathCommands.RunMenu)
                                                                        .WithAccelerator("Down", PlatformModifierKeys.Control);

        /// <summary>
        /// Command to perform step out.
        /// </summary>
        public static readonly ShellRoutedCommand StepOut = (ShellRoutedCommand)DocumentCommands.CreateShellCommand($"{_debuggingCommandsUniqueIdPrefix}StepOut",
                                                                                                        LocalizedStrings.DebuggingCommands_StepOut,
                                                                                                        typeof(ShellCommands),
                                                                                                        "SourceModel/Images/stepOut_16x16.xml",
                                                                                                        "SourceModel/Images/stepOut_16x16.xml")
                                                                        .WithMenuPath(MenuPathCommands.RunMenu)
                                                                        .WithAccelerator("Up", PlatformModifierKeys.Control);

        /// <summary>
        /// Command to perform step over.
        /// </summary>
        public static readonly ShellRoutedCommand StepOver = (ShellRoutedCommand)DocumentCommands.CreateShellCommand($"{_debuggingCommandsUniqueIdPrefix}StepOver",
                                                                                                         LocalizedStrings.DebuggingCommands_StepOver,
                                                                                                         typeof(ShellCommands),
                                                                                                         "SourceModel/Images/stepOver_16x16.xml",
                                                                                                         "SourceModel/Images/stepOver_16x16.xml")
                                                                        .WithMenuPath(MenuPathCommands.RunMenu)
                                                                        .WithAccelerator("Right", PlatformModifierKeys.Control);

        /// <summary>
        /// Command to highlight execution.
        /// </summary>
        public static readonly ShellRoutedCommand HighlightExecution = (ShellRoutedCommand)DocumentCommands.CreateShellCommand(
                $"{_debuggingCommandsUniqueIdPrefix}HighlightExecution",
                LocalizedStrings.DebuggingCommands_HighlightExecution,
                typeof(ShellCommands),
                "SourceModel/Images/highlightExecution_16x16.xml",
                "SourceModel/Images/highlightExecution_16x16.xml").WithMenuPath(MenuPathCommands.RunMenu)
                                                                  .WithWeight(.1);

        /// <summary>
        /// Command to set automatic error handling.
        /// </summary>
        public static readonly ShellRoutedCommand AutomaticErrorHandling = (ShellRoutedCommand)DocumentCommands.CreateShellCommand(
                $"{_debuggingCommandsUniqueIdPrefix}AutomaticErrorHandling",
                LocalizedStrings.DebuggingCommands_AutomaticErrorHandling,
                typeof(DebuggingCommands),
                "Resources/AutomaticErrorHandling_16x16.xml",
                "Resources/AutomaticErrorHandling_16x16.xml").WithMenuPath(MenuPathCommands.RunMenu);

        /// <summary>
        /// Command to set retain wire values.
        /// </summary>
        public static readonly ShellRoutedCommand RetainWireValues = (ShellRoutedCommand)DocumentCommands.CreateShellCommand(
                $"{_debuggingCommandsUniqueIdPrefix}RetainWireValues",
                LocalizedStrings.DebuggingCommands_RetainWireValues,
                typeof(DebuggingCommands),
                "Resources/RetainWireValues_16x16.xml",
                "Resources/RetainWireValues_16x16.xml").WithWeight(.1);

        /// <summary>
        /// Command to run the VI.
        /// </summary>
        public static readonly ShellRoutedCommand Run = (ShellRoutedCommand)DocumentCommands.CreateShellCommand($"{_debuggingCommandsUniqueIdPrefix}Run",
                                                                                                   LocalizedStrings.DebuggingCommands_RunLabel,
                                                                                                   typeof(ShellCommands),
                                                                                                         /*large*/"Resources/RunIdle_16x16.xml",
                                                                                                         /*small*/"Resources/RunIdle_16x16.xml")
                                                                 .WithAccelerator("R", PlatformModifierKeys.Control)
                                                                 .WithMenuPath(MenuPathCommands.RunMenu)
                                                                 .WithWeight(.1);

        /// <summary>
        /// Command to run or resume the VI.
        /// </summary>
        public static readonly ShellRoutedCommand RunOrResume = (ShellRoutedCommand)DocumentCommands.CreateShellCommand(
                $"{_debuggingCommandsUniqueIdPrefix}RunOrResume",
                LocalizedStrings.DebuggingCommands_RunOrResumeLabel,
                typeof(ShellCommands),
                /*large*/null,
                /*small*/null).WithAccelerator("R", PlatformModifierKeys.Control).WithWeight(.1);

        /// <summary>
        /// Command to resume the VI.
        /// </summary>
        public static readonly ShellRoutedCommand Resume = (ShellRoutedCommand)DocumentCommands.CreateShellCommand(
                $"{_debuggingCommandsUniqueIdPrefix}Resume",
                LocalizedStrings.DebuggingCommands_ResumeLabel,
                typeof(ShellCommands),
                /*large*/null,
                /*small*/null).WithWeight(.1);

        /// <summary>
        /// Run Idle small image.
        /// </summary>
        public static readonly PlatformImage RunIdleSmallImage = ResourceHelpers.LoadImage(typeof(PlatformFrameworkResourceKey), "Resources/RunIdle_16x16.xml");

        /// <summary>
        /// Run Broken small image.
        /// </summary>
        public static readonly PlatformImage RunBrokenSmallImage = ResourceHelpers.LoadImage(typeof(PlatformFrameworkResourceKey), "Resources/RunBroken_16x16.xml");

        /// <summary>
        /// Run Busy small image.
        /// </summary>
        public static readonly PlatformImage RunBusySmallImage = ResourceHelpers.LoadImage(typeof(PlatformFrameworkResourceKey), "Resources/RunBusy_16x16.xml");

        /// <summary>
        /// Run Reserved small image.
        /// </summary>
        public static readonly PlatformImage RunReservedSmallImage = ResourceHelpers.LoadImage(typeof(PlatformFrameworkResourceKey), "Resources/RunReserved_16x16.xml");

        /// <summary>
        /// Running small image.
        /// </summary>
        public static readonly PlatformImage RunningSmallImage = ResourceHelpers.LoadImage(typeof(PlatformFrameworkResourceKey), "Resources/RunRunning_16x16.xml");

        /// <summary>
        /// Run Blocked small image.
        /// </summary>
        public static readonly PlatformImage RunDisabledSmallImage = ResourceHelpers.LoadImage(typeof(PlatformFrameworkResourceKey), "Resources/RunDisabled_16x16.xml");

        /// <summary>
        /// Run Broken image Label.
        /// </summary>
        public static readonly string RunBrokenLabel = LocalizedStrings.DebuggingCommands_RunBrokenLabel;

        /// <summary>
        /// Run Busy image Label.
        /// </summary>
        public static readonly string RunBusyLabel = LocalizedStrings.DebuggingCommands_RunBusyLabel;

        /// <summary>
        /// Run Reserved image Label.
        /// </summary>
        public static readonly string RunReservedLabel = LocalizedStrings.DebuggingCommands_RunReservedLabel;

        /// <summary>
        /// Running image label.
        /// </summary>
        public static readonly string RunningLabel = LocalizedStrings.DebuggingCommands_RunningLabel;

        /// <summary>
        /// Run Blocked image label.
        /// </summary>
        public static readonly string RunDisabledLabel = LocalizedStrings.DebuggingCommands_RunDisabledLabel;

        /// <summary>
        /// Resume small image.
        /// </summary>
        public static readonly PlatformImage ResumeSmallImage = ResourceHelpers.LoadImage(typeof(PlatformFrameworkResourceKey), "SourceModel/Images/Resume_16x16.xml");

        /// <summary>
        /// Command to abort the VI.
        /// </summary>
        public static readonly ShellRoutedCommand Abort = (ShellRoutedCommand)DocumentCommands.CreateShellCommand($"{_debuggingCommandsUniqueIdPrefix}Abort",
                                                                                                   LocalizedStrings.DebuggingCommands_Abort,
                                                                                                   typeof(ShellCommands),
                                                                                                   "SourceModel/Images/Abort_16x16.xml",
                                                                                                   "SourceModel/Images/Abort_16x16.xml")
                                                                 .WithMenuPath(MenuPathCommands.RunMenu).WithWeight(.1)
                                                                 .WithAccelerator("OemPeriod", PlatformModifierKeys.Control, LocalizedStrings.ControlPeriodShortcut);

        /// <summary>
        /// Command to pause the VI.
        /// </summary>
        public static readonly ShellRoutedCommand Pause = (ShellRoutedCommand)DocumentCommands.CreateShellCommand($"{_debuggingCommandsUniqueIdPrefix}Pause",
                                                                                                    LocalizedStrings.DebuggingCommands_PauseLabel,
                                                                                                    typeof(ShellCommands),
                                                                                                    "SourceModel/Images/Pause_16x16.xml",
                                                                                                    "SourceModel/Images/Pause_16x16.xml")
                                                                  .WithMenuPath(MenuPathCommands.RunMenu)
                                                                  .WithWeight(.1);

        /// <summary>
        /// Command to continue.
        /// </summary>
        public static readonly ShellRoutedCommand Continue = (ShellRoutedCommand)DocumentCommands.CreateShellCommand($"{_debuggingCommandsUniqueIdPrefix}Continue",
                                                                                                    LocalizedStrings.DebuggingCommands_Continue,
                                                                                                    typeof(ShellCommands),
                                                                                                    "SourceModel/Images/Continue_32x32.png",
                                                                                                    "SourceModel/Images/Continue_16x16.png")
                                                                  .WithWeight(.1);

        /// <summary>
        /// Abort small image.
        /// </summary>
        public static readonly PlatformImage AbortSmallImage = ResourceHelpers.LoadImage(typeof(PlatformFrameworkResourceKey), "SourceModel/Images/Abort_16x16.xml");

        /// <summary>
        /// Pause small image.
        /// </summary>
        public static readonly PlatformImage PauseSmallImage = ResourceHelpers.LoadImage(typeof(PlatformFrameworkResourceKey), "SourceModel/Images/Pause_16x16.xml");

        private static string GetLabelForShowInDiagramCommand()
        {
            return LocalizedStrings.DebuggingCommands_ShowInDiagram;
        }

        /// <summary>
        /// Shows on a checkable command's parameter whether the breakpoint it stands for is enabled (the enable command
        /// appears checked for an enabled breakpoint); other parameters are left as they are.
        /// </summary>
        /// <param name="parameter">The parameter of the command being queried.</param>
        /// <param name="enabled">Whether the breakpoint is enabled.</param>
        public static void UpdateEnableBreakpointParameter(object parameter, bool enabled)
        {
            if (parameter is ICheckableCommandParameter checkableParameter)
            {
                checkableParameter.IsChecked = enabled;
            }
        }

        private static bool OnCanShowManagerPanes(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // The manager panes are unavailable while the launcher is showing.
            return !site.IsLauncherVisible;
        }

        /// <summary>
        /// Adds the basic set of commands required for run, abort, and pause.
        /// </summary>
        /// <param name="context">The context to add commands to.</param>
        /// <param name="commandPopulator">A function for adding any additional commands
        /// within the run group.</param>
        public static void AddRunButton(this ICommandPresentationContext context,
            Action<ICommandPresentationContext> commandPopulator)
        {
            AddRunButton(context, commandPopulator, null);
        }

        /// <summary>
        /// Adds the basic set of commands required for run, abort, and pause.
        /// </summary>
        /// <param name="context">The context to add commands to.</param>
        /// <param name="commandPopulator">A function for adding any additional commands
        /// within the run group.</param>
        /// <param name="editControlToRouteTo">When specified, routes the run commands through the comamnd targets (e.g. the main diagram, the panel.)</param>
        public static void AddRunButton(
            this ICommandPresentationContext context,
            Action<ICommandPresentationContext> commandPopulator,
            DocumentEditControl editControlToRouteTo)
        {
            SplitButtonLayoutFactory layout = new SplitButtonLayoutFactory()
            {
                CreateLabel = false,
                ShowContentLabel = false,
                ShowToolTip = true,
                RenderImageAsMask = false,
                DropDownItemsIconVisibility = System.Windows.Visibility.Hidden
            };

            ICommandEx routedCommand = GetRoutedRunCommand(editControlToRouteTo);

            // The group is keyed by the possibly routed Run command. Commands that
            // commandPopulator adds go inside the same split button, and a null populator leaves
            // Run on its own.
            using (context.AddGroup(routedCommand, layout))
            {
                commandPopulator?.Invoke(context);
            }
        }

        private static ICommandEx GetRoutedRunCommand(DocumentEditControl editControlToRouteTo)
        {
            // Without an edit control the shared Run command is returned unchanged. Otherwise a
            // fresh ShellCommandInstance wraps it, so routing through the designer never alters
            // the static Run; the weight is copied so the group sorts the same either way.
            return editControlToRouteTo == null ? Run : RouteCommandsThroughTarget.RouteThroughDesigner(new ShellCommandInstance(Run) { Weight = Run.Weight }, editControlToRouteTo);
        }

        /// <summary>
        /// Creates the debugging commands.
        /// </summary>
        /// <param name="document">The document being presented in.</param>
        /// <param name="context">The context being presented to.</param>
        public static void CreateDebuggingCommands(Document document, ICommandPresentationContext context)
        {
            // The execution and stepping commands are routed through the active editor so that
            // they act on its document. The menu and manager commands are added as they are.
            context.Add(RouteCommandsThroughTarget.RouteThroughActiveDocumentEditor(Run, document));
            context.Add(RouteCommandsThroughTarget.RouteThroughActiveDocumentEditor(Pause, document));
            context.Add(RouteCommandsThroughTarget.RouteThroughActiveDocumentEditor(Abort, document));
            context.Add(RouteCommandsThroughTarget.RouteThroughActiveDocumentEditor(StepIn, document));
            context.Add(RouteCommandsThroughTarget.RouteThroughActiveDocumentEditor(StepOver, document));
            context.Add(RouteCommandsThroughTarget.RouteThroughActiveDocumentEditor(StepOut, document));
            context.Add(HighlightExecution);
            context.Add(BreakpointMenu);
            context.Add(AddBreakpoint);
            context.Add(RemoveBreakpoint);
            context.Add(BreakpointManager);
            context.Add(ProbeMenu);
            context.Add(AddProbe);
            context.Add(RemoveProbe);
            context.Add(ProbeManager);
        }

        /// <summary>
        /// Adds the toolbar debugging commands.
        /// </summary>
        /// <param name="context">The context to add commands to.</param>
        /// <param name="editControl">The DocumentEditControl.</param>
        public static void CreateToolBarDebuggingCommands(ICommandPresentationContext context, DocumentEditControl editControl)
        {
            // A fresh instance with its own weight is used, so the shared HighlightExecution
            // weight of .1 is left untouched for the Run menu.
            ICommandEx highlightCommand = new ShellCommandInstance(HighlightExecution).SetWeight(.3);
            // The separator is tied to the highlight command's weight of .3, which places it next
            // to the toggle.
            ICommandEx separatorCommand = highlightCommand.CreateAdjacentSeparator();
            context.Add(separatorCommand);
            context.Add(RouteCommandsThroughTarget.RouteThroughDesigner(highlightCommand, editControl), ToggleButtonFactory.ForToolBar);
        }

        /// <summary>
        /// Populates the commands to switch to probe windows.
        /// </summary>
        /// <param name="probeViewModel">The probe view model instance</param>
        /// <param name="probeDropDown">Drop down to which commands need to be added</param>
        /// <param name="commandTarget">The command target.</param>
        internal static IEnumerable<ICommandEx> AddSwitchProbeCommands(
            ProbeViewModel probeViewModel, ShellDropDownButton probeDropDown, PlatformVisual commandTarget)
        {
            IEnumerable<SwitchProbeCommandParameter> switchProbeCommandParameters =
                GetSwitchProbeCommandParameters(probeViewModel);

            List<ICommandEx> addedCommands = new List<ICommandEx>();

            foreach (var switchProbeCommandParameter in switchProbeCommandParameters)
            {
                ShellCommandInstance command = AddDebuggingCommand(
                    SwitchProbeCommand, probeDropDown, commandTarget, switchProbeCommandParameter, probeViewModel, switchProbeCommandParameter.LabelTitle);
                addedCommands.Add(command);
            }

            return addedCommands;
        }

        /// <summary>
        /// Returns all parameters that can be used to switch probe to various windows.
        /// </summary>
        /// <param name="probeViewModel">The probe view model instance</param>
        /// <returns>The enumerator containing all parameters to switch probe to various windows</returns>
        private static IEnumerable<SwitchProbeCommandParameter> GetSwitchProbeCommandParameters(
            ProbeViewModel probeViewModel)
        {
            ICompositionHost compositionHost = probeViewModel?.Host;
            IDataElementInfo dataElementInfo = probeViewModel?.QueryService<IDataElementInfo>().FirstOrDefault();

            // A missing host, view model or data element info all give an empty list rather than
            // an exception. The null-conditional calls above keep a null view model from throwing
            // first.
            if (dataElementInfo == null || compositionHost == null || probeViewModel == null)
                return Enumerable.Empty<SwitchProbeCommandParameter>();

            var factoryList = DataViewHelpers
                .FindFactories(compositionHost, probeViewModel.Envoy, probeViewModel.DataType, dataElementInfo)
                .ToList();

            var switchProbeCommandParameters = new List<SwitchProbeCommandParameter>();

            // When the view model has no data view identifier yet, the first factory found is
            // treated as checked. Otherwise only the factory whose identifier matches is checked.
            // If none match, no entry is checked.
            var thereAreNoCheckedFactories = string.IsNullOrEmpty(probeViewModel.DataViewIdentifier);
            foreach (var factory in factoryList)
            {
                // IndexOf is called once per factory, so this loop is quadratic in the number of
                // factories. With duplicate entries, only the first copy of a repeated factory can
                // be checked.
                var isChecked = thereAreNoCheckedFactories
                    ? factoryList.IndexOf(factory) == 0
                    : factory.Identifier == probeViewModel.DataViewIdentifier;

                SwitchProbeCommandParameter switchProbeCommandParameter = CreateSwitchProbeCommandParameter(factory,
                    probeViewModel, dataElementInfo, isChecked);

                switchProbeCommandParameters.Add(switchProbeCommandParameter);
            }

            return switchProbeCommandParameters;
        }

        private static SwitchProbeCommandParameter CreateSwitchProbeCommandParameter(IDataViewFactory factory,
            ProbeViewModel probeViewModel, IDataElementInfo dataElementInfo, bool isChecked)
        {
            var probe = probeViewModel.QueryService<MocCommon.SourceModel.Probe>().FirstOrDefault();

            var switchProbeCommandParameter =
                new SwitchProbeCommandParameter(factory, probeViewModel, probe, dataElementInfo);

            // Checking a factory also writes its identifier back to the view model. So when
            // nothing was chosen, building the menu quietly records the first factory as the
            // current view.
            if (isChecked)
            {
                switchProbeCommandParameter.IsChecked = true;
                probeViewModel.DataViewIdentifier = factory.Identifier;
            }

            return switchProbeCommandParameter;
        }

        /// <summary>
        /// Populates the commands to switch to different display format.
        /// </summary>
        /// <param name="probeViewModel">The probe view model instance</param>
        /// <param name="probeDropDown">Drop down to which commands need to be added</param>
        /// <param name="commandTarget">The command target.</param>
        internal static IEnumerable<ICommandEx> AddSwitchDisplayFormatCommands(
            ProbeViewModel probeViewModel, ShellDropDownButton probeDropDown, PlatformVisual commandTarget)
        {
            var addedCommands = new List<ICommandEx>();

            var displayFormatCommandsFactoryProvider =
                new ProbeDisplayFormatCommandsFactoryProvider(probeViewModel.Host);

            // Data types without a display-format factory get no entries, and an empty list is
            // returned.
            if (displayFormatCommandsFactoryProvider.TryGetDisplayFormatCommandsFactory(probeViewModel.DataType, out var displayFormatCommandsFactory))
            {
                var availableDisplayFormatCommands = displayFormatCommandsFactory.CreateCommands(probeViewModel);
                foreach (var availableDisplayFormatCommand in availableDisplayFormatCommands)
                {
                    ShellCommandInstance command = AddDebuggingCommand(
                        SwitchDisplayFormatCommand, probeDropDown, commandTarget, availableDisplayFormatCommand,
                        probeViewModel, availableDisplayFormatCommand.LabelTitle);
                    addedCommands.Add(command);
                }
            }

            return addedCommands;
        }

        /// <summary>
        /// Adds command to dropdown defined by 'probeDropDown' parameter
        /// </summary>
        /// <param name="command">Command to be added to drop down.</param>
        /// <param name="probeDropDown">Drop to which command need to be added.</param>
        /// <param name="commandTarget">The command target.</param>
        /// <param name="parameter">Command parameter.</param>
        internal static void AddDebuggingCommand(ICommandEx command, ShellDropDownButton probeDropDown, PlatformVisual commandTarget, object parameter)
        {
            // The same object serves as both the command parameter and the attached source
            // parameter. The empty title keeps the wrapped command's label.
            AddDebuggingCommand(command, probeDropDown, commandTarget, parameter, parameter, string.Empty);
        }

        /// <summary>
        /// The parameter goes into the instance, and sourceCommandParameter is attached as a
        /// service on the drop-down item's own parameter. This is how the handlers reach the
        /// ProbeViewModel. When title is null or empty, the label is inherited from the wrapped
        /// command.
        /// </summary>
        private static ShellCommandInstance AddDebuggingCommand(ICommandEx command, ShellDropDownButton probeDropDown, PlatformVisual commandTarget, object parameter, object sourceCommandParameter, string title)
        {
            ShellCommandInstance shellCommandInstance = new ShellCommandInstance(command, parameter);

            if (!string.IsNullOrEmpty(title))
                shellCommandInstance.LabelTitle = title;

            // We need to add original command parameter to derived command parameter so that
            // switch probe or switch display format command can get the data from ProbeViewModel.
            // This has been added here due to a limitation in command extensibility.
            // If the same vendor extension could add instances of commands then a command
            // parameter could've been given to them directly.
            AddDropDownCommand(shellCommandInstance, probeDropDown, commandTarget)
                .CommandParameter.AttachService(sourceCommandParameter);

            return shellCommandInstance;
        }

        private static ICommandSourceEx AddDropDownCommand(ICommandEx command, ShellDropDownButton probeDropDown, PlatformVisual commandTarget)
        {
            ICommandSourceEx commandSource = probeDropDown.AddItem(command);

            // Checked state in these menus is set per item through IsChecked rather than drawn as
            // a highlight.
            if (commandSource is PopupMenuItem popupMenuItem)
                popupMenuItem.HighlightCheckedStyle = false;

            // Every added item routes to the given target's framework element. commandTarget must
            // not be null, or this line throws.
            commandSource.CommandTarget = commandTarget.AsFrameworkElement;
            return commandSource;
        }

        private static bool HandleCanShowInDebuggingPane(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            if (site.ActiveDocumentEditor == null)
                return false;

            var diagram = site.ActiveDocumentEditor.Designer;

            var model = SelectionToolViewModel.GetSingleSelectedModel(parameter, diagram);

            // Enabled only when exactly one model is selected and it carries a probe or a
            // breakpoint.
            return model?.GetDiagramFlag() != null;
        }

        private static void HandleShowInDebuggingPane(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // This assumes HandleCanShowInDebuggingPane has already returned true. With no active
            // editor, or no single selected model carrying a flag, it dereferences null.
            var diagram = site.ActiveDocumentEditor.Designer;

            var modelToScrollTo = SelectionToolViewModel.GetSingleSelectedModel(parameter, diagram);

            // The pane is opened without awaiting the task, so the command handler returns at
            // once. Exceptions from the task are not seen here.
            AsyncHelpers.IgnoreAwait(ShowDiagramFlagInDebuggingPaneAsync(modelToScrollTo.GetDiagramFlag(), site));
        }

        private static async Task ShowDiagramFlagInDebuggingPaneAsync(
            DiagramFlag diagramFlagToShow, DocumentEditSite editSite)
        {
            IDebuggingPane debuggingPane = await DebuggingPaneHelpers.GetDebuggingPaneAsync(editSite, createIfNeeded: true, activate: true);
            // The previous selection is cleared so that only the shown flag ends up selected in
            // the pane.
            var findViewModelOptions = new FindViewModelOptions(showWindow: true, selectItem: true, clearSelectionFirst: true);
            debuggingPane.FindViewModelForModelElement(diagramFlagToShow, findViewModelOptions);
        }

        private static DiagramFlag GetDiagramFlag(this Connectable connectable)
        {
            if (connectable == null)
                return null;
            // When a connectable has both a probe and a breakpoint, the probe wins. Only the first
            // of each kind is considered.
            DiagramFlag diagramFlag = connectable.GetProbe();
            diagramFlag = diagramFlag ?? connectable.GetBreakpoint();
            return diagramFlag;
        }

        private static MocCommon.SourceModel.Breakpoint GetBreakpoint(this Connectable connectable)
        {
            return connectable.GetBreakpoints<MocCommon.SourceModel.Breakpoint>().FirstOrDefault();
        }

        private static MocCommon.SourceModel.Probe GetProbe(this Connectable connectable)
        {
            return connectable.GetProbes<MocCommon.SourceModel.Probe>().FirstOrDefault();
        }

        private static void HandleSwitchProbe(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // First() throws when no SwitchProbeCommandParameter is attached. CanSwitchProbe gates
            // this by checking the direct Parameter instead.
            var commandParameter = parameter.QueryService<SwitchProbeCommandParameter>().First();

            // The old identifier is captured before the overwrite so the usage log can report both
            // the previous and the new view.
            string previousProbeWindowIdentifier = commandParameter.ProbeViewModel.DataViewIdentifier;

            commandParameter.ProbeViewModel.DataViewIdentifier = commandParameter.Factory.Identifier;

            LogSwitchProbe(commandParameter, previousProbeWindowIdentifier);
        }

        private static bool CanSwitchProbe(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var commandParameter = parameter.Parameter as SwitchProbeCommandParameter;

            if (commandParameter == null)
                return false;

            // The debug item view model comes from the service attached by AddDebuggingCommand. If
            // it is missing, the next line throws on null.
            var iDebugItemViewModel = parameter.QueryService<IDebugItemViewModel>().FirstOrDefault();
            // The checked state is recomputed on every can-execute query. This keeps the check
            // mark in step when the view is switched from elsewhere.
            commandParameter.IsChecked = (commandParameter.Factory.Identifier == iDebugItemViewModel.DataViewIdentifier);
            CheckableCommandParameter.SetChecked(parameter, commandParameter.IsChecked);

            return true;
        }

        private static void LogSwitchProbe(SwitchProbeCommandParameter parameter,
            string previousProbeWindowIdentifier)
        {
            var properties = new Dictionary<string, string>
            {
                { "ProbeType", parameter.ProbeViewModel.DataType.AsRedactedString() },
                { "SwitchFrom", previousProbeWindowIdentifier },
                { "SwitchTo", parameter.Factory.Identifier },
            };
            CoreEventSource.Log.LogUsage("NG_PROBE_SWITCH", properties);
        }

        private static void HandleSwitchDisplayFormat(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // This is a direct cast, so it throws if the parameter is not an
            // IProbeDisplayFormatParameter. CanSwitchDisplayFormat uses "as" to keep that case
            // disabled.
            var IProbeDisplayFormatParameter = (IProbeDisplayFormatParameter)parameter.Parameter;
            IProbeDisplayFormatParameter.SetProbeDisplayFormatForParameter();
        }

        private static bool CanSwitchDisplayFormat(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var IProbeDisplayFormatParameter = parameter.Parameter as IProbeDisplayFormatParameter;

            if (IProbeDisplayFormatParameter == null)
                return false;

            IProbeDisplayFormatParameter.SetIsCheckedParameterForProbeDisplayFormat(parameter);
            return true;
        }

        /// <summary>
        /// The first call creates the provider and attaches it to the parameter. Later calls only
        /// update its State. Creation needs a selection parameter with a site; without one, null is
        /// returned and no info tip is set.
        /// </summary>
        private static T SetMultiStateButtonProviderState<T>(ICommandParameter commandParameter, Enum state, Func<DocumentEditSite, Enum, T> providerCreator)
            where T : MultiStateButtonInfoTipProvider
        {
            T provider = commandParameter.QueryService<T>().FirstOrDefault();
            if (provider == null)
            {
                var selectionParam = commandParameter.QueryService<SelectionCommandParameter>().FirstOrDefault();
                var visual = PlatformVisual.CastToVisual(commandParameter.AssociatedVisual);
                if (selectionParam != null && selectionParam.Site != null)
                {
                    provider = providerCreator(selectionParam.Site, state);
                    commandParameter.AttachService(provider);
                    InfoTipFramework.SetupInfoTip(visual, provider);
                }
            }
            else
            {
                provider.State = state;
            }
            return provider;
        }

        /// <summary>
        /// Manages the state of the run image depending on the current run state.
        /// </summary>
        /// <param name="commandParameter">The command parameter representing the run command.</param>
        /// <param name="state">The state the run is in.</param>
        /// <param name="isSimulation">If true,causes info tip to indicate that pressing Run will activate simulation.</param>
        [Obsolete("Use UpdateRunCommand instead.")]
        public static void UpdateRunImage(ICommandParameter commandParameter, RunImageState state, bool isSimulation)
        {
            UpdateRunCommand(commandParameter, state, isSimulation);
        }

        /// <summary>
        /// Manages the state of the run command depending on the current run state.
        /// </summary>
        /// <param name="commandParameter">The command parameter representing the run command.</param>
        /// <param name="state">The state the run is in.</param>
        /// <param name="isSimulation">If true,causes info tip to indicate that pressing Run will activate simulation.</param>
        public static void UpdateRunCommand(ICommandParameter commandParameter, RunImageState state, bool isSimulation)
        {
            // The order is info tip, then image, then label. The label and image switches throw
            // ArgumentOutOfRangeException for an unknown state, and by then the info tip has
            // already been updated.
            UpdateRunCommandInfoTip(commandParameter, state, isSimulation);
            UpdateRunCommandImage(commandParameter, state);
            UpdateRunCommandLabel(commandParameter, state);
        }

        /// <summary>
        /// Manages the tool tip text of the run command depending on the current run state.
        /// </summary>
        /// <param name="commandParameter">The command parameter representing the run command.</param>
        /// <param name="state">The state the run is in.</param>
        /// <param name="isSimulation">If true,causes info tip to indicate that pressing Run will activate simulation.</param>
        public static void UpdateRunCommandInfoTip(ICommandParameter commandParameter, RunImageState state, bool isSimulation)
        {
            if (commandParameter == null)
                return;
            var runProvider = SetMultiStateButtonProviderState(commandParameter, state,
                (site, s) => new RunButtonInfoTipProvider(site, (RunImageState)s));
            // The simulation title is applied after the state update. A provider created on an
            // earlier call keeps any title already set on it.
            if (isSimulation && runProvider != null)
                runProvider.Title = NationalInstruments.PlatformFramework.Resources.LocalizedStrings.DebuggingCommands_RunInSimulation;
        }

        /// <summary>
        /// Manages the label of the run command depending on the current run state.
        /// </summary>
        /// <param name="commandParameter">The command parameter representing the run command.</param>
        /// <param name="state">The state the run is in.</param>
        public static void UpdateRunCommandLabel(ICommandParameter commandParameter, RunImageState state)
        {
            if (commandParameter == null)
                return;

            switch (state)
            {
                case RunImageState.Broken:
                    commandParameter.LabelTitle = RunBrokenLabel;
                    break;
                case RunImageState.Busy:
                    commandParameter.LabelTitle = RunBusyLabel;
                    break;
                // CheckingDependencies reuses the busy label, just as the image switch reuses the
                // busy image.
                case RunImageState.CheckingDependencies:
                    commandParameter.LabelTitle = RunBusyLabel;
                    break;
                case RunImageState.Idle:
                    // Idle restores the static Run command's own label rather than a separate idle
                    // string.
                    commandParameter.LabelTitle = Run.LabelTitle;
                    break;
                case RunImageState.Reserved:
                    commandParameter.LabelTitle = RunReservedLabel;
                    break;
                case RunImageState.Running:
                    commandParameter.LabelTitle = RunningLabel;
                    break;
                // RunningOthers and RunDisabled look the same.
                case RunImageState.RunningOthers:
                case RunImageState.RunDisabled:
                    commandParameter.LabelTitle = RunDisabledLabel;
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(state));
            }
        }

        /// <summary>
        /// Manages the command parameter image of the run command depending on the current run state.
        /// </summary>
        /// <param name="commandParameter">The command parameter representing the run command.</param>
        /// <param name="state">The new state.</param>
        public static void UpdateRunCommandImage(ICommandParameter commandParameter, RunImageState state)
        {
            if (commandParameter == null)
                return;
            switch (state)
            {
                case RunImageState.Broken:
                    // Both large and small sources get the 16x16 image, since the run button has
                    // only one size of image.
                    commandParameter.LargeImageSource = RunBrokenSmallImage;
                    commandParameter.SmallImageSource = RunBrokenSmallImage;
                    break;
                case RunImageState.Busy:
                    commandParameter.LargeImageSource = RunBusySmallImage;
                    commandParameter.SmallImageSource = RunBusySmallImage;
                    break;
                case RunImageState.CheckingDependencies:
                    commandParameter.LargeImageSource = RunBusySmallImage;
                    commandParameter.SmallImageSource = RunBusySmallImage;
                    break;
                case RunImageState.Idle:
                    commandParameter.LargeImageSource = Run.LargeImageSource;
                    commandParameter.SmallImageSource = Run.SmallImageSource;
                    break;
                case RunImageState.Reserved:
                    commandParameter.LargeImageSource = RunReservedSmallImage;
                    commandParameter.SmallImageSource = RunReservedSmallImage;
                    break;
                case RunImageState.Running:
                    commandParameter.LargeImageSource = RunningSmallImage;
                    commandParameter.SmallImageSource = RunningSmallImage;
                    break;
                case RunImageState.RunningOthers:
                case RunImageState.RunDisabled:
                    commandParameter.LargeImageSource = RunDisabledSmallImage;
                    commandParameter.SmallImageSource = RunDisabledSmallImage;
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(state));
            }
        }

        /// <summary>
        /// Manages the state of the pause image depending on the current run state.
        /// </summary>
        /// <param name="commandParameter">The command parameter representing the pause command.</param>
        /// <param name="state">The state the pause is in.</param>
        public static void UpdatePauseCommand(ICommandParameter commandParameter, PauseImageState state)
        {
            if (commandParameter == null)
                return;
            SetMultiStateButtonProviderState(commandParameter, state,
                (site, s) => new PauseButtonInfoTipProvider(site, (PauseImageState)s));
            switch (state)
            {
                case PauseImageState.Pause:
                    commandParameter.LargeImageSource = PauseSmallImage;
                    commandParameter.SmallImageSource = PauseSmallImage;
                    commandParameter.LabelTitle = LocalizedStrings.DebuggingCommands_PauseLabel;
                    // Pause.Shortcut belongs to the shared static command, so this changes the
                    // shortcut for every place Pause appears, not only this parameter. While
                    // paused, Ctrl+R resumes through Pause. While running, Pause has no shortcut.
                    Pause.Shortcut = null;
                    break;
                case PauseImageState.Resume:
                    commandParameter.LargeImageSource = ResumeSmallImage;
                    commandParameter.SmallImageSource = ResumeSmallImage;
                    commandParameter.LabelTitle = LocalizedStrings.DebuggingCommands_ResumeLabel;
                    Pause.Shortcut = new ShellKeyGesture(Key.R, PlatformModifierKeys.Control);
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(state));
            }
        }

        /// <summary>
        /// Manages the state of the info tip of the abort command.
        /// </summary>
        /// <param name="commandParameter">The command parameter representing the abort command.</param>
        public static void UpdateAbortCommand(ICommandParameter commandParameter)
        {
            if (commandParameter == null)
                return;
            // The abort info tip is found by its localized title, so any other InfoTipProvider
            // attached to the same parameter is ignored. That also means at most one abort tip is
            // ever added.
            InfoTipProvider provider = commandParameter.QueryService<InfoTipProvider>().Where(p => p.Title == LocalizedStrings.AbortButtonInfoTipProvider_AbortTip).FirstOrDefault();

            if (provider == null)
            {
                var selectionParam = commandParameter.QueryService<SelectionCommandParameter>().FirstOrDefault();
                PlatformVisual visualParam = PlatformVisual.CastToVisual(commandParameter.AssociatedVisual);
                if (selectionParam != null && selectionParam.Site != null)
                {
                    provider = new InfoTipProvider(LocalizedStrings.AbortButtonInfoTipProvider_AbortTip,
                                                                        null,
                                                                        () => NationalInstruments.ContextualHelp.InfoTipFramework.GetFullHelpIdFromCommand(commandParameter.AssociatedVisual.Command));
                    commandParameter.AttachService(provider);
                    NationalInstruments.ContextualHelp.InfoTipFramework.SetupInfoTip(visualParam, provider);
                }
            }
        }

        /// <summary>
        /// Manages the display of the toggle breakpoint command.
        /// </summary>
        /// <param name="parameter">The Command Parameter for the toggle breakpoint command.</param>
        /// <param name="hasBreakpoint">True if the element has a breakpoint attached.</param>
        public static void UpdateCanToggleBreakpointCommand(object parameter, bool hasBreakpoint)
        {
            ICommandParameter commandParameter = parameter as ICommandParameter;
            if (commandParameter == null)
                return;

            string labelTitle = hasBreakpoint
                ? RemoveBreakpoint.LabelTitle
                : AddBreakpoint.LabelTitle;

            commandParameter.LabelTitle = labelTitle;
        }

        /// <summary>
        /// Manages the display of the toggle probe command.
        /// </summary>
        /// <param name="parameter">The Command Parameter for the toggle probe command.</param>
        /// <param name="hasProbe">True if the element has a probe attached.</param>
        public static void UpdateCanToggleProbeCommand(object parameter, bool hasProbe)
        {
            ICommandParameter commandParameter = parameter as ICommandParameter;
            if (commandParameter == null)
                return;

            string labelTitle = hasProbe
                ? RemoveProbe.LabelTitle
                : AddProbe.LabelTitle;

            commandParameter.LabelTitle = labelTitle;
        }

        /// <summary>
        /// Requests setting a probe on an item via a view model.
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        /// <param name="position">The position of the probe.</param>
        public static void RequestSetProbe(IElementViewModel viewModel, UIPosition position)
        {
            if (viewModel == null)
                return;

            // When the view model has no platform-specific view, the edit control stands in as the
            // command target, so the routed command still has a place to execute.
            var view = viewModel.View.AsPlatformSpecificView;
            if (view == null)
                view = viewModel.EditControl.EditControl;

            var parameter = new BaseCommandParameter();
            parameter.SetService<IViewElementViewModel>(viewModel);
            parameter.SetService<MousePositionInfo>(new MousePositionInfo(position));
            // The mouse position tells the probe handler where to place the probe.
            AddProbe.Execute(parameter, view);
        }

        /// <summary>
        /// Determines whether we allow going into the toggle probe command based on the given view model.
        /// </summary>
        /// <param name="viewModel">The element view model.</param>
        /// <returns>true if the toggle probe command can be executed; otherwise, false.</returns>
        public static bool CanToggleProbe(IElementViewModel viewModel)
        {
            return CanExecuteCommand(ToggleProbe, viewModel);
        }

        /// <summary>
        /// Determines whether we allow going into the toggle breakpoint command based on the given view model and breakpoint.
        /// </summary>
        /// <param name="viewModel">The element view model.</param>
        /// <returns>true if the toggle breakpoint command can be executed; otherwise, false.</returns>
        public static bool CanToggleBreakpoint(IElementViewModel viewModel)
        {
            return CanExecuteCommand(ToggleBreakpoint, viewModel);
        }

        /// <summary>
        /// Determines whether we allow going into the enable breakpoint command based on the given view model and breakpoint.
        /// </summary>
        /// <param name="viewModel">The element view model.</param>
        /// <returns>true if the enable breakpoint command can be executed; otherwise, false.</returns>
        [Obsolete("Use " + nameof(CanToggleBreakpoint) + " instead. (4/9/2020) (SUSTAINING 1006062)")]
        public static bool CanToggleEnableBreakpoint(IElementViewModel viewModel)
        {
            return CanExecuteCommand(EnableBreakpoint, viewModel);
        }

        private static bool CanSetBreakpointToDisabled(IElementViewModel viewModel)
        {
            return CanExecuteCommand(SetBreakpointToDisabled, viewModel);
        }

        private static bool CanSetBreakpointToAlwaysPause(IElementViewModel viewModel)
        {
            return CanExecuteCommand(SetBreakpointToAlwaysPause, viewModel);
        }

        private static bool CanSetBreakpointToPauseOnCondition(IElementViewModel viewModel)
        {
            return CanExecuteCommand(SetBreakpointToPauseOnCondition, viewModel);
        }

        private static bool CanShowInDebuggingPane(IElementViewModel viewModel)
        {
            return CanExecuteCommand(ShowInDebuggingPane, viewModel);
        }

        private static bool CanExecuteCommand(ICommandEx command, IElementViewModel viewModel)
        {
            if (viewModel == null)
                return false;

            var view = viewModel.View.AsPlatformSpecificView;
            if (view == null)
                view = viewModel.EditControl.EditControl;

            // The view model itself is passed as the parameter, and the view acts as the routing
            // target.
            return command.CanExecute(viewModel, view);
        }

        /// <summary>
        /// Adds the context menu debugging commands for an attached breakpoint or probe model.
        /// </summary>
        /// <param name="context">The command presentation context.</param>
        public static void AddContextMenuDebuggingCommands(ICommandPresentationContext context)
        {
            var viewModel = context.Selection.FirstOrDefault() as IElementViewModel;
            AddContextMenuDebuggingCommands(context, viewModel);
        }

        /// <summary>
        /// Adds the context menu debugging commands for an attached breakpoint or probe model.
        /// </summary>
        /// <param name="context">The command presentation context.</param>
        internal static void AddContextMenuDebuggingCommandsForDebuggingElement(ICommandPresentationContext context)
        {
            var viewModel = context.Selection.FirstOrDefault() as IElementViewModel;
            AddContextMenuDebuggingCommandsForDebuggingElement(context, viewModel);
        }

        [Obsolete("The can execute check is not per envoy anymore, please use CanExecuteDebuggingCommands instead.")]
        public static bool CanExecuteDebuggingCommandsForEnvoy(Envoy envoy)
        {
            // This method always throws. It is kept only so that the public API stays the same.
            throw new InvalidOperationException("No client is calling this specific method, but Type Inspector reports " +
                "API breaking on class level, so I have to keep this API so that Type Inspector won't error out.");
        }

        /// <summary>
        /// Check if the commands of debugging groups are enabled for execution.
        /// </summary>
        /// <param name="sender">The source of communication where this method is called from.</param>
        /// <param name="commandParameter">The command parameter. Usually given by the source when click command item or hit a shortcut.</param>
        /// <param name="editSite">The site object.</param>
        public static bool CanExecuteDebuggingCommands(object sender, object commandParameter, DocumentEditSite editSite)
        {
            Envoy envoy = editSite.ActiveDocument.Envoy;

            // An envoy with no compiler service or target compiler counts as supporting debugging.
            // Only a target compiler that reports no support disables the commands.
            if (!DoesTargetCompilerSupportsDebugging(envoy))
            {
                return false;
            }

            // Compiler support is checked before the availability services, so those services are
            // never asked about targets that cannot debug.
            if (!AllDebuggingAvailabilityServicesAvailable(sender, commandParameter, editSite))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Check if the commands of debugging groups are enabled for execution.
        /// </summary>
        /// <param name="diagramFlag">The diagram flag.</param>
        public static bool CanExecuteDebuggingCommands(DiagramFlag diagramFlag)
        {
            // diagramFlag must not be null, because its Envoy is read with no check.
            if (!DoesTargetCompilerSupportsDebugging(diagramFlag.Envoy))
            {
                return false;
            }
            if (!AllDebuggingAvailabilityServicesAvailable(diagramFlag))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Toggles the breakpoint using an existing or new breakpoint.
        /// </summary>
        /// <param name="content">The content into which the breakpoint will be added or removed.</param>
        /// <param name="breakpoint">If non-null, the breakpoint will be toggled.</param>
        /// <param name="create">If the breakpoint is null, use a new one to toggle.</param>
        /// <param name="editSite">The edit site, used to show the new breakpoint in the debugging pane.</param>
        public static async Task ToggleBreakpointAsync(Content content, MocCommon.SourceModel.Breakpoint breakpoint, Func<MocCommon.SourceModel.Breakpoint> create, DocumentEditSite editSite)
        {
            Verifier.VerifyArgumentIsNotNull(content, nameof(content));

            if (breakpoint != null)
            {
                var breakpointManager = MocCommon.SourceModel.BreakpointManager.GetBreakpointManager(breakpoint);
                // Removal runs inside a user transaction so it can be undone. The addition below
                // is not wrapped in a transaction here.
                breakpointManager.TransactionManager.Transact("Delete Breakpoint", TransactionPurpose.User, () => breakpointManager.ClearBreakpoint(breakpoint));
            }
            else
            {
                // create is only required when there is no existing breakpoint to remove.
                Verifier.VerifyArgumentIsNotNull(create, nameof(create));
                var newBreakpoint = create();
                content.AddBreakpoint(newBreakpoint);

                // Usage is logged only when adding, never when removing.
                BreakpointUsageEvent.LogAddBreakpoint(newBreakpoint);

                if (editSite != null)
                {
                    // A null edit site skips showing the pane, but the breakpoint is still added.
                    var debuggingPane = await ShowDebuggingPaneIfItNotPreviouslyShownAsync(editSite);
                    if (debuggingPane != null)
                    {
                        await DebuggingPaneHelpers.FindViewModelForModelElementAsync(debuggingPane, newBreakpoint, new FindViewModelOptions() { Show = true, SelectItem = true, ClearSelectionFirst = true });
                    }
                }
            }
        }

        /// <summary>
        /// Toggles the probe using an existing or new probe.
        /// </summary>
        /// <param name="element">The element into which the probe will be added or removed.</param>
        /// <param name="probe">If non-null, the probe will be toggled.</param>
        /// <param name="create">If the probe is null, use a new one to toggle.</param>
        /// <param name="editSite">The edit site, used to show the new probe in the debugging pane.</param>
        public static async Task ToggleProbeAsync(Content element, MocCommon.SourceModel.Probe probe, Func<MocCommon.SourceModel.Probe> create, DocumentEditSite editSite)
        {
            Verifier.VerifyArgumentIsNotNull(element, nameof(element));

            if (probe != null)
            {
                var probeManager = MocCommon.SourceModel.ProbeManager.GetProbeManager(probe);
                probeManager.TransactionManager.Transact("Delete Probe", TransactionPurpose.User, () => probeManager.DeleteProbe(probe));
            }
            else
            {
                Verifier.VerifyArgumentIsNotNull(create, nameof(create));
                probe = create();
                // As with breakpoints, adding a probe is not wrapped in a transaction here and is
                // not usage-logged.
                element.AddProbe(probe);

                if (editSite != null)
                {
                    var debuggingPane = await ShowDebuggingPaneIfItNotPreviouslyShownAsync(editSite);
                    if (debuggingPane != null)
                    {
                        await DebuggingPaneHelpers.FindViewModelForModelElementAsync(debuggingPane, probe, new FindViewModelOptions() { Show = true, SelectItem = true, ClearSelectionFirst = true });
                    }
                }
            }
        }

        private static bool DoesTargetCompilerSupportsDebugging(Envoy envoy)
        {
            var compilerService = CompilerServiceHelper.GetCompilerService(envoy);
            var targetCompiler = compilerService?.TargetCompiler;
            if (targetCompiler == null)
            {
                // With no target compiler the answer defaults to true.
                return true;
            }
            return targetCompiler.SupportsDebugging;
        }

        private static bool AllDebuggingAvailabilityServicesAvailable(object sender, object commandParameter, DocumentEditSite editSite)
        {
            return AllDebuggingAvailabilityServicesAvailableCore(editSite.ActiveDocument.Envoy,
                service => service.CanExecuteDebuggingCommands(sender, commandParameter, editSite));
        }

        private static bool AllDebuggingAvailabilityServicesAvailable(DiagramFlag diagramFlag)
        {
            return AllDebuggingAvailabilityServicesAvailableCore(diagramFlag.Envoy,
                service => service.CanExecuteDebuggingCommands(diagramFlag));
        }

        private static bool AllDebuggingAvailabilityServicesAvailableCore(Envoy envoy, Func<IDebuggingCommandsAvailability, bool> canExecuteDebuggingCommands)
        {
            // A deleted or null envoy disables every debugging command.
            if (envoy == null || envoy.IsDeleted)
            {
                return false;
            }
            // A missing project is treated the same as one that is closing.
            if (envoy.Project?.IsClosing ?? true)
            {
                return false;
            }

            // Every inherited availability service must agree, and the loop stops at the first one
            // that refuses. With no services at all, the answer is true.
            foreach (var availabilityService in envoy.QueryInheritedService<IDebuggingCommandsAvailability>())
            {
                if (!canExecuteDebuggingCommands(availabilityService))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Checks if the commands of execution groups are enabled for execution for the given envoy.
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        public static bool CanExecuteExecutionCommandsForEnvoy(Envoy envoy)
        {
            // This is true when no services are registered. Unlike the debugging check, it does
            // not look at deleted envoys or closing projects, and envoy must not be null.
            return envoy.QueryInheritedService<IExecutionCommandsAvailability>().All(service => service.CanExecuteExecutionCommands(envoy));
        }

        /// <summary>
        /// Adds the context menu debugging commands for the given selection.
        /// </summary>
        /// <param name="context">The command presentation context.</param>
        /// <param name="selection">The selected element view model.</param>
        public static void AddContextMenuDebuggingCommands(ICommandPresentationContext context, IElementViewModel selection)
        {
            AddContextMenuDebuggingCommands(context, selection, false, false);
        }

        internal static void AddContextMenuDebuggingCommandsForDebuggingElement(ICommandPresentationContext context, IElementViewModel selection)
        {
            AddContextMenuDebuggingCommands(context, selection, true, true);
        }

        private static void AddContextMenuDebuggingCommands(ICommandPresentationContext context, IElementViewModel selection, bool includeBreakpointConfigurationCommands, bool includeShowInDebuggingPaneCommands)
        {
            if (selection == null)
                return;

            var model = (selection as IViewModel).Model as Connectable;
            // Diagrams themselves get no debugging context-menu entries.
            if (model == null || model is Diagram)
                return;

            bool currentUpdated = false;
            // On a right-click, the current context-menu info is attached for the duration of the
            // can-execute checks below. It is removed at the end only if this method added it, so
            // a caller's own attachment is left in place.
            if (context is CreateContextMenuRoutedEventArgs ce && ce.FromRightClick)
            {
                var currentMenu = selection.QueryService<ContextMenuInfo>().FirstOrDefault();
                if (currentMenu == null)
                {
                    selection.SetService<ContextMenuInfo>(ContextMenuInfo.Current);
                    currentUpdated = true;
                }
            }

            if (CanToggleProbe(selection))
            {
                context.Add(new ShellCommandInstance(ToggleProbe)
                {
                    CommandParameter = selection,
                    Weight = .39,
                    SmallImageSource = null,   //No image needed in context menu
                });

                // The probe and breakpoint blocks add separators with the same weight, .46. When
                // both blocks run, both separators land at one position after the toggles.
                context.Add(new ShellCommandInstance(CommandHelpers.SeparatorItem.SetWeight(.46)));
            }

            if (includeBreakpointConfigurationCommands)
            {
                bool addedSeparator = false;
                // The group's closing separator, at .43, depends only on the disabled entry being
                // available. If only the pause entries appear, no separator follows them.
                if (CanSetBreakpointToDisabled(selection))
                {
                    context.Add(new ShellCommandInstance(SetBreakpointToDisabled) { CommandParameter = selection, Weight = .4 });
                    addedSeparator = true;
                }
                if (CanSetBreakpointToAlwaysPause(selection))
                {
                    context.Add(new ShellCommandInstance(SetBreakpointToAlwaysPause) { CommandParameter = selection, Weight = .41 });
                }
                if (CanSetBreakpointToPauseOnCondition(selection))
                {
                    context.Add(new ShellCommandInstance(SetBreakpointToPauseOnCondition) { CommandParameter = selection, Weight = .42 });
                }
                if (addedSeparator)
                {
                    context.Add(new ShellCommandInstance(CommandHelpers.SeparatorItem.SetWeight(.43)));
                }
            }

            if (CanToggleBreakpoint(selection))
            {
                context.Add(new ShellCommandInstance(ToggleBreakpoint)
                {
                    CommandParameter = selection,
                    Weight = .44,
                });
                context.Add(new ShellCommandInstance(CommandHelpers.SeparatorItem.SetWeight(.46)));
            }

            // The pane entry appears only for debugging-element menus. The can-execute check runs
            // first even when the entry is not wanted.
            if (CanShowInDebuggingPane(selection) && includeShowInDebuggingPaneCommands)
            {
                context.Add(new ShellCommandInstance(ShowInDebuggingPane)
                {
                    CommandParameter = selection,
                    Weight = .5,
                });
            }

            if (currentUpdated)
            {
                // The removal here is passed ContextMenuInfo.Current, the same object that was set
                // above.
                selection.RemoveService(ContextMenuInfo.Current);
            }
        }

        internal static Task<IDebuggingPane> ShowDebuggingPaneIfItNotPreviouslyShownAsync(DocumentEditSite editSite)
        {
            Verifier.VerifyArgumentIsNotNull(editSite, nameof(editSite));

            // This is a shared export, so the "has been shown" state is shared across every
            // document in the host.
            var debuggingPaneHasBeenShown = editSite.Host.GetSharedExportedValue<DebuggingPaneHasBeenShown>();
            // The flag is read before it is set, so only the very first call in this composition
            // host activates the pane. Later calls find the pane without activating it.
            var isTheFirstTimeDebugPaneIsShown = !debuggingPaneHasBeenShown.HasBeenShown;

            if (!debuggingPaneHasBeenShown.HasBeenShown)
                debuggingPaneHasBeenShown.HasBeenShown = true;

            return DebuggingPaneHelpers.GetDebuggingPaneAsync(editSite, createIfNeeded: true, activate: isTheFirstTimeDebugPaneIsShown);
        }
    }
}

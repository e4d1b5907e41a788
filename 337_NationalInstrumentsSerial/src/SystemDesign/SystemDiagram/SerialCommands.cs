/*
 * Exposes one static command, shared by all callers, that locates a utility through a registry
 * entry and launches it with the argument "true" through a RecoverPortsLauncher built by the
 * custom factory.
 */
using Microsoft.Win32;
using NationalInstruments.Serial.SystemDesign.Resources;
using NationalInstruments.SystemDiagram.Design;

namespace NationalInstruments.Serial.SystemDesign.SystemDiagram
{
    /// <summary>
    /// Provides a collection of serial system commands.
    /// </summary>
    public static class SerialCommands
    {
        /// <summary>
        /// The key is read in the 32-bit registry view. The command is hidden when the located
        /// executable does not exist, and it starts the utility with the runas shell verb, which
        /// asks Windows for elevation.
        /// </summary>
        internal const string RecoverPortsKey = @"SOFTWARE\National Instruments\UIXML\LaunchableApps\{D96C601D-0674-46F6-B2E7-88812ED489EA}";
        /// <summary>
        /// Gets the command that launches the registered RecoverPorts utility.
        /// </summary>
        public static readonly NationalInstruments.Core.ICommandEx RecoverPortsCommand = new UtilityLauncherCommandBuilder()
            .WithUniqueId("Serial", "RecoverPortsCommand")
            .WithLabelTitle(LocalizedStrings.RecoverPorts)
            .WithRequiredKeywords(NationalInstruments.Core.OSInformation.WindowsKeyword)
            .WithArguments("true")
            .WithRegistryPath(RecoverPortsKey)
            .WithRegistryView(RegistryView.Registry32)
            .WithShellVerb("runas")
            .WithCustomLauncherFactory(p => { return new RecoverPortsLauncher(p); })
            .AsHiddenWhen(s => !s.ExecutableExists)
            .ToCommand();
    }
}

/*
 * Defines the shell commands for the .NET Interface document: one shows or hides the assembly and
 * dependency viewer, one heads an assembly properties group, and three are read-only text boxes.
 * Each text box command has an update callback that receives the edit site, casts its active
 * document to a DotNetInterfaceDocument, and writes the library's assembly version, culture or
 * public key token into the command parameter. Every command's unique id is built from one shared
 * prefix followed by the command's name, so the ids stay distinct.
 */
using System.Reflection;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.ExternalCode.DotNetInterface.Resources;
using NationalInstruments.ExternalCode.SourceModel;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.Shell;

namespace NationalInstruments.ExternalCode.Design
{
    /// <summary>
    /// Class containing the commands and related callbacks, properties for .NET Interface creation workflow.
    /// </summary>
    public static class DotNetInterfaceCommands
    {
        /// <summary>
        /// Update callback for the version text box. If the active document is not a
        /// DotNetInterfaceDocument, or its library is not a DotNetInterfaceDefinition, the
        /// null-conditional chain passes null as the text instead of throwing.
        /// </summary>
        private static bool UpdateAssemblyVersionLabelText(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            DotNetInterfaceDocument dotNetInterfaceDocument = site.ActiveDocument as DotNetInterfaceDocument;
            TextCommandParameter.SetText(parameter, (dotNetInterfaceDocument?.Library as DotNetInterfaceDefinition)?.AssemblyVersion);
            return true;
        }

        /// <summary>
        /// Same lookup as the version callback, reading AssemblyCulture instead.
        /// </summary>
        private static bool UpdateAssemblyCultureLabelText(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            DotNetInterfaceDocument dotNetInterfaceDocument = site.ActiveDocument as DotNetInterfaceDocument;
            TextCommandParameter.SetText(parameter, (dotNetInterfaceDocument?.Library as DotNetInterfaceDefinition)?.AssemblyCulture);
            return true;
        }

        /// <summary>
        /// Same lookup as the version callback, reading AssemblyPublicKeyToken instead.
        /// </summary>
        private static bool UpdateAssemblyPublicKeyTokenLabelText(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            DotNetInterfaceDocument dotNetInterfaceDocument = site.ActiveDocument as DotNetInterfaceDocument;
            TextCommandParameter.SetText(parameter, (dotNetInterfaceDocument?.Library as DotNetInterfaceDefinition)?.AssemblyPublicKeyToken);
            return true;
        }

        /// <summary>
        /// Internal, so other types in this assembly can build ids with the same prefix.
        /// </summary>
        internal static readonly string DotNetInterfaceUniqueIdPrefix = "NI.DotNetInterface:";
        /// <summary>
        /// Must stay declared above the commands. Static field initializers run in textual order,
        /// so if this field came after them it would still be null when their ids are built, and
        /// the ids would lose the prefix. In the current order, the version command's id is
        /// "NI.DotNetInterface:DotNetInterfaceCommands.AssemblyVersionLabelCommand".
        /// </summary>
        private static readonly string _dotNetCommandsUniqueIdPrefix = DotNetInterfaceUniqueIdPrefix + $"{nameof(DotNetInterfaceCommands)}.";
        /// <summary>
        /// Command to show or hide assemblies/dependencies dialog.
        /// </summary>
        public static readonly ICommandEx DotNetTypeTreeViewerCommand = new ShellRelayCommand
        {
            UniqueId = _dotNetCommandsUniqueIdPrefix + nameof(DotNetTypeTreeViewerCommand)
        };

        /// <summary>
        /// Command to create assembly properties group.
        /// </summary>
        public static readonly ICommandEx CreateAssemblyPropertiesGroupCommand = new ShellRelayCommand()
        {
            LabelTitle = DotNetInterfaceCommandsDescriptions.AssemblyPropertiesGroupTitle,
            UniqueId = _dotNetCommandsUniqueIdPrefix + "AssemblyPropertiesGroupCommand",
            Weight = 0.5
        };

        /// <summary>
        /// Command related to callbacks which populates the label with text.
        /// </summary>
        public static readonly ICommandEx AssemblyVersionLabelCommand = new ShellRelayCommand(
            null,
            UpdateAssemblyVersionLabelText)
        {
            UIType = "textBox",
            UniqueId = _dotNetCommandsUniqueIdPrefix + nameof(AssemblyVersionLabelCommand),
            LabelTitle = DotNetInterfaceCommandsDescriptions.AssemblyVersionLabelTitle
        };

        /// <summary>
        /// Command related to callbacks which populates the label with text.
        /// </summary>
        public static readonly ICommandEx AssemblyCultureLabelCommand = new ShellRelayCommand(
            null,
            UpdateAssemblyCultureLabelText)
        {
            UIType = "textBox",
            UniqueId = _dotNetCommandsUniqueIdPrefix + nameof(AssemblyCultureLabelCommand),
            LabelTitle = DotNetInterfaceCommandsDescriptions.AssemblyCultureLabelTitle
        };

        /// <summary>
        /// Command related to callbacks which populates the label with text.
        /// </summary>
        public static readonly ICommandEx AssemblyPublicKeyTokenLabelCommand = new ShellRelayCommand(
            null,
            UpdateAssemblyPublicKeyTokenLabelText)
        {
            UIType = "textBox",
            UniqueId = _dotNetCommandsUniqueIdPrefix + nameof(AssemblyPublicKeyTokenLabelCommand),
            LabelTitle = DotNetInterfaceCommandsDescriptions.AssemblyPublicKeyTokenLabelTitle
        };
    }
}

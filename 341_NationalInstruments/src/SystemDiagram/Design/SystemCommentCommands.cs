/*
 * Defines the system comment commands: a labelled group and two text commands bound to the
 * user-comment discovery symbol. Both text commands are built from the same builder, so they share
 * a unique id, a weight and read/write behaviour. The controller variant also retargets the
 * command to the matching discovery system controller. The static constructor creates every
 * command once, on first use of the class.
 */
using System;
using NationalInstruments.Core;
using NationalInstruments.Controls.Shell;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.Design;

namespace NationalInstruments.SystemDiagram.Design;

public static class SystemCommentCommands
{
    public static readonly ICommandEx Group;
    public static readonly ICommandEx NetworkDeviceComments;
    public static readonly ICommandEx SystemControllerComments;

    public const double Weight = 0.1;

    /// <summary>
    /// The value is read as stored. On write, each `Environment.NewLine` becomes "\n"; on Windows,
    /// "\r\n" is stored as "\n". A missing symbol shows an empty text and disables the command.
    /// </summary>
    private static TextCommandBuilder CreateCommentsBuilder() => new TextCommandBuilder()
        .WithUniqueId(nameof(SystemCommentCommands), "SystemComments")
        .WithWeight(Weight)
        .WithReadWriteSymbol<string>(DiscoverySymbols.SystemUserComment, t => t, t => t.Replace(Environment.NewLine, "\n"))
        .WithDefaultValue(string.Empty)
        .AsDisabledWhenValueNotFound();

    static SystemCommentCommands()
    {
        // The group's weight of 0.2 is separate from the 0.1 that the comment commands use.
        Group = new ShellRelayCommand()
        {
            LabelTitle = LocalizedStrings.SystemDiagramCommands_SystemCommentsGroupLabelTitle,
            UniqueId = ContextHelpHelper.CreateCommandHelpId(nameof(SystemCommentCommands), nameof(Group)),
            Weight = 0.2,
        };
        NetworkDeviceComments = CreateCommentsBuilder().ToCommand();
        // The content selector makes the command read and write the comment of the discovery
        // controller that matches the selection, not the selected content itself.
        SystemControllerComments = CreateCommentsBuilder().WithContentSelector(DiagramDiscoveryUtilities.FindMatchingDiscoverySystemController).ToCommand();
    }
}

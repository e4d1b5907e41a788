using NationalInstruments.PlatformFramework.Resources;

namespace NationalInstruments.ProjectExplorer
{
    // Written new (declared in no part): the project explorer's commands, with the members 288's data pane uses (the
    // label of its expand command; the type locates the assembly of the explorer's command images).

    /// <summary>
    /// The project explorer's commands.
    /// </summary>
    public static class ProjectExplorerCommands
    {
        /// <summary>Gets the label of the command that expands every item.</summary>
        public static string ExpandAllCommandLabel => LocalizedStrings.ProjectExplorerCommands_ExpandAll;
    }
}

namespace NationalInstruments.PanelCommon.Design
{
    // Written new (declared in no part of this generation; the VI panel's windowed panel commands (351) name its prefix
    // beside GuidelineLayoutCommands'): the unique id prefix of a panel's execution-mode commands.

    /// <summary>
    /// The panel layout commands' shared names.
    /// </summary>
    public static class PanelLayoutCommands
    {
        /// <summary>The prefix of the unique ids of the panel layout commands.</summary>
        public const string CommandsUniqueIdPrefix = "NI.PanelLayoutCommands:";
    }
}

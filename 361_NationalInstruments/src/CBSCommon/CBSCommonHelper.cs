namespace NationalInstruments.CBSCommon
{
    // Written new (declared in no part): the prefix of the ids of the common library's commands (the data files pane's
    // commands are named "<prefix>DataFilesPaneCommands:<name>"), as its data export commands name theirs.

    /// <summary>
    /// Names shared by the common library's commands.
    /// </summary>
    public static class CBSCommonHelper
    {
        /// <summary>The prefix of the common library's command ids.</summary>
        public const string CommandNameSpace = "NI.CBSCommon.";
    }
}

namespace NationalInstruments.Shell
{
    // Written new: the message window's id, which 318's VisualDefinitionDocumentCommands shows (the UniqueID the
    // older generation's 094 and 059 give the message window).
    public static partial class StandardToolWindowIDs
    {
        /// <summary>The message window.</summary>
        public const string MessageWindowID = "{72562866-AA95-49b2-BE38-4C78FE7C2B1A}";
    }
}

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Contains unique ID strings for commands introduced and used by the VIDocumentEditor.
    /// The IDs match the UniqueID property of the Command associated with the ID.
    /// </summary>
    public static class VIDocumentCommandUniqueIds
    {
        /// <summary>
        /// Unique ID for the group command containing Overloaded VI specific Commands
        /// to be placed into the Solution Explorer context menu.
        /// </summary>
        public static string OverloadGroupCommandUniqueId
        {
            get
            {
                // Built from the shared VI command prefix, so this ID changes if that prefix
                // changes; it has to stay equal to the UniqueID of the command it names.
                return VIDocument.VICommandsUniqueIdPrefix + "OverloadGroup";
            }
        }
    }
}

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Specifies where this item belongs in the debug item group.
    /// </summary>
    public enum DebugItemGroupLocation
    {
        /// <summary>
        /// Associated with no data, or with no valid group.
        /// </summary>
        None,

        /// <summary>
        /// At the root of this group.
        /// </summary>
        Root,

        /// <summary>
        /// Under another debug item in the group.
        /// </summary>
        SubItem,
    }
}

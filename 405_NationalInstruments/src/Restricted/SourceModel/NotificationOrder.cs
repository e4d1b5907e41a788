namespace NationalInstruments.Restricted.SourceModel
{
    /// <summary>
    /// The order in which the notifications of a transaction go out.
    /// </summary>
    public enum NotificationOrder
    {
        /// <summary>In the order the changes were made.</summary>
        Forward,

        /// <summary>In the reverse order (undo).</summary>
        Reverse
    }
}

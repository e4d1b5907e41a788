namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Defines the various mode of the front panel with regards to the active property state
    /// for a frontpanel entity.
    /// </summary>
    public enum ActivePropertyMode
    {
        /// <summary>
        /// The front panel is the wire
        /// </summary>
        Wire,

        /// <summary>
        /// The front panel is in the DefaultUnwired mode
        /// </summary>
        DefaultUnwired,

        /// <summary>
        /// A graphical Control is selected on the front Panel
        /// </summary>
        Select
    }
}

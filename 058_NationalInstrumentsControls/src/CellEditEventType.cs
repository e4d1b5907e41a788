namespace NationalInstruments.Controls
{
    /// <summary>
    /// Tells which step of a cell edit a <see cref="CellEditEventArgs"/> reports.
    /// </summary>
    public enum CellEditEventType
    {
        /// <summary>The cell is prepared for, or enters, edit mode.</summary>
        Begin,

        /// <summary>The edit ended and its value is kept.</summary>
        EndWithCommit,

        /// <summary>The edit ended and its value is dropped.</summary>
        EndWithNoCommit
    }
}

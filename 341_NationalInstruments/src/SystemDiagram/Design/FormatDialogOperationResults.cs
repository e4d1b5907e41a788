namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Contains the results from the FormatDialog operation on the supplied content,
    /// in case any special operations need to be done afterwards.
    /// </summary>
    public class FormatDialogOperationResults
    {
        #region Properties

        /// <summary>
        /// Gets whether the user requested a change in the base system image for the supplied content.
        /// </summary>
        public bool ChangeBaseSystemImageRequested { get; }

        #endregion

        #region Constructors

        /// <summary>
        /// Creates a new FormatDialogOperationResults, setting whether the user requested a change
        /// in the base system image for the supplied content.
        /// </summary>
        public FormatDialogOperationResults(bool changeBaseSystemImageRequested)
        {
            // The flag is fixed at construction, so the results object cannot change after the
            // dialog returns.
            ChangeBaseSystemImageRequested = changeBaseSystemImageRequested;
        }

        #endregion
    }
}

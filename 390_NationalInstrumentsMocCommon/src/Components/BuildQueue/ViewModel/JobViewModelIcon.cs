namespace NationalInstruments.MocCommon.Components.BuildQueue.ViewModel
{
    /// <summary>
    /// Defines the set of icons that a job can display in the collection.
    /// </summary>
    public enum JobViewModelIcon
    {
        /// <summary>
        /// The expanded icon.
        /// </summary>
        Expanded,

        /// <summary>
        /// The collapsed icon.
        /// </summary>
        Collapsed
    }
}

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Available run button states.
    /// </summary>
    public enum RunImageState
    {
        /// <summary>
        /// Run button is in a broken state.
        /// </summary>
        Broken,
        /// <summary>
        /// Run button is in a busy state.
        /// </summary>
        Busy,
        /// <summary>
        /// Run button is in a checking dependencies state.
        /// </summary>
        CheckingDependencies,
        /// <summary>
        /// Run button is in an idle state.
        /// </summary>
        Idle,
        /// <summary>
        /// Run button is in a reserved state.
        /// </summary>
        Reserved,
        /// <summary>
        /// Run button is in a runing state.
        /// </summary>
        Running,
        /// <summary>
        /// Run button is in a running others state.
        /// </summary>
        RunningOthers,
        /// <summary>
        /// Run button is in a disabled state.
        /// </summary>
        RunDisabled,
        /// <summary>
        /// Run button is in a running state for a top-level run.
        /// </summary>
        RunTopLevel,
    }
}

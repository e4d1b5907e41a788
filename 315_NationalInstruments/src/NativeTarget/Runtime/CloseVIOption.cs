namespace NationalInstruments.NativeTarget.Runtime
{
    /// <summary>
    /// Option on whether VI should be closed after being run
    /// </summary>
    public enum CloseVIOption
    {
        /// <summary>
        /// Do not close the VI
        /// </summary>
        DoNotCloseVI = 0,
        /// <summary>
        /// Close the VI
        /// </summary>
        CloseVI = 1
    }
}

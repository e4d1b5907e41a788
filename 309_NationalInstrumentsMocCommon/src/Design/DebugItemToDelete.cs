namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Enum that specifies if we should search for BreakPointAnnotations, ProbeAnnotations, or Both 
    /// </summary>
    public enum DebugItemToDelete
    {
        /// <summary>
        /// Search for BreakpointAnnotations
        /// </summary>
        Breakpoint,

        /// <summary>
        /// Search for Probe Annotations
        /// </summary>
        Probe,

        /// <summary>
        /// Search for both Probe and Breakpoint Annotations
        /// </summary>
        Both
    }
}

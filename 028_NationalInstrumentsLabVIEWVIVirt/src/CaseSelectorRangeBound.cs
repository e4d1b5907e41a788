namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Compiler
{
    /// <summary>
    /// Specifies which bound to use in generating range comparisons from case ranges.
    /// </summary>
    public enum CaseSelectorRangeBound
    {
        /// <summary>
        /// Use the low bound of a case range.
        /// </summary>
        Low,      

        /// <summary>
        /// Use the high bound of a case range.
        /// </summary>
        High                
    }
}

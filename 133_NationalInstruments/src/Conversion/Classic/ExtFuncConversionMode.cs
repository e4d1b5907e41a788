namespace NationalInstruments.Conversion.Classic
{
    /// <summary>
    /// Specifies how External Functions are converted.
    /// </summary>
    public enum ExtFuncConversionMode
    {
        /// <summary>
        /// Specifies that External Functions should be converted into methods on the Shared Library VI being called.
        /// </summary>
        ToSharedLibraryMethodCall,

        /// <summary>
        /// Specifies that External Functions should be converted into explicit Call Library Function Nodes.
        /// </summary>
        ToIntermediateCallLibraryNode
    }
}


namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// Enumeration of all valid values for CLFN node Call Library Function Load setting.
    /// </summary>
    public enum CallByReferenceLoadType
    {
        /// <summary>
        /// None.
        /// </summary>
        None,
        /// <summary>
        /// Load and discard on each call.
        /// </summary>
        ReloadForEachCall,
        /// <summary>
        /// Load once and retain until library is unloaded.
        /// </summary>
        LoadAndRetain
    }

    /// <summary>
    /// Enumeration of all valid values for CLFN node Call Library Style setting.
    /// </summary>
    public enum CallByReferenceStyle
    {
        /// <summary>
        /// None.
        /// </summary>
        None,
        /// <summary>
        /// Start asynchronous call.
        /// </summary>
        /// <remarks>
        /// No LabVIEW term ... "launch asynchronous call".
        /// </remarks>
        ForkNode,
        /// <summary>
        /// Wait until completion.
        /// </summary>
        /// <remarks>
        /// No LabVIEW term ... "rendevous for asynchronous call".
        /// </remarks>
        JoinNode
    }
}

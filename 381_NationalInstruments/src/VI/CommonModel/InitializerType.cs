using NationalInstruments.DataTypes;

namespace NationalInstruments.VI.CommonModel
{
    /// <summary>
    /// Represents the initializer type of the Initializer node.
    /// </summary>
    public enum InitializerType
    {
        /// <summary>
        /// Initialize on VI load and recompile 
        /// (statically assigned or dynamically assigned (LabVIEW driver))
        /// </summary>
        OnCompileOrLoad = 0,

        /// <summary>
        /// Initialize on first call to Initializer node.
        /// </summary>
        OnFirstCall = 1
    }
}

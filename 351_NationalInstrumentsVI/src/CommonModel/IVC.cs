using NationalInstruments.SourceModel;
using NationalInstruments.Compiler;
using NationalInstruments.Linking;
using NationalInstruments.Design;
using NationalInstruments.DataTypes;

namespace NationalInstruments.VI.CommonModel
{
    /// <summary>
    /// How to accumulate values for a StaticVar or GlobalVar.
    /// </summary>
    public enum AccumulatorMode
    {
        /// <summary>Accumulate by addition.</summary>
        Add,
        /// <summary>Accumulate by subtraction.</summary>
        Subtract
    }

    /// <summary>
    /// How to initialize a StaticVar or GlobalVar.
    /// </summary>
    public enum InitializerType
    {
        /// <summary>Initialize when the VI gets loaded or compiled.</summary>
        OnCompileOrLoad,
        /// <summary>Initialize when the VI is called for the first time.</summary>
        OnFirstCall
    }
}

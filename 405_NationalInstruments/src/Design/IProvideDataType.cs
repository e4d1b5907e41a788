using NationalInstruments.DataTypes;

namespace NationalInstruments.Design
{
    /// <summary>
    /// An envoy service that provides the data type of what its envoy stands for (the type a type definition's cache
    /// holds); envoys are asked for it through their query service.
    /// </summary>
    public interface IProvideDataType
    {
        /// <summary>Gets the data type.</summary>
        ValriTor DataType { get; }
    }
}

using NationalInstruments.DataTypes;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Provides the default type to use when converting from one type to another.
    /// </summary>
    public interface IDefaultTypeConfiguration
    {
        /// <summary>
        /// Gets the default type for a conversion from <paramref name="fromType"/> to <paramref name="toType"/>.
        /// </summary>
        ValriTor DefaultType(ValriTor fromType, ValriTor toType);
    }
}

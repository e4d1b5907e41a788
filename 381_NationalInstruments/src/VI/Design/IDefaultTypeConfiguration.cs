using NationalInstruments.DataTypes;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Interface that determines the the default value resolution behavior of the PropertyData. The VI data properties should child this interface in the editor and if they need default data display. 
    /// Only UI properties which drive compilation behavior should implement as with resettable data properties.
    /// </summary>
    public interface IDefaultTypeConfiguration
    {
        /// <summary>
        /// Determines the default type as to what should be returned when the type data needs reset to default.
        /// </summary>
        /// <param name="fromType">The type from which conversion is supposed to take place.</param>
        /// <param name="toType">The type to which conversion is supposed to take place.</param>
        /// <returns>The ValriTor to which the default must be restored to.</returns>
        ValriTor DefaultType(ValriTor fromType, ValriTor toType);
    }
}

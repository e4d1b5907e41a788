using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Conversion.Classic
{
    /// <summary>
    /// Converts classic user defined tag types.
    /// </summary>
    public interface IUserDefinedTagConverter
    {
        /// <summary>
        /// Converts the specified tag type.
        /// </summary>
        ValriTor ConvertTagType(UserDefinedTagType tagType, IMessageLog errorLog);

        /// <summary>
        /// Determines whether the tag type with the specified class name is supported.
        /// </summary>
        bool SupportsTagType(string className);
    }
}

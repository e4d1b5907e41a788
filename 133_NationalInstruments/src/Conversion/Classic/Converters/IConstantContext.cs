using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.SourceModel;

namespace NationalInstruments.Conversion.Classic.Converters
{
    /// <summary>
    /// Configures converted constants.
    /// </summary>
    public interface IConstantContext
    {
        /// <summary>
        /// Gets or sets the data type of the constant.
        /// </summary>
        ValriTor ConstantDataType { get; set; }

        /// <summary>
        /// Configures the specified literal from the classic data display.
        /// </summary>
        Task ConfigureConstantAsync(BasicObjectConversionContext context, Literal literal, DataDisplay dataDisplay);
    }
}

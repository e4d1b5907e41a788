using NationalInstruments.Annotations;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Interface for displays showing multiple precisions
    /// </summary>
    public interface IDataDisplayFormatProvider
    {
        /// <summary>
        /// The display format of the data
        /// </summary>
        [NotNull]
        DataDisplayFormat DisplayFormat { get; }
    }
}

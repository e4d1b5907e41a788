using System.Threading.Tasks;

namespace NationalInstruments.Conversion.Classic.Converters
{
    /// <summary>
    /// Converts signature definitions.
    /// </summary>
    public interface ISignatureDefinitionConverter
    {
        /// <summary>
        /// Converts the signature definition before linker updates.
        /// </summary>
        Task ConvertSignatureDefinitionBeforeLinkerUpdates();

        /// <summary>
        /// Converts the signature definition after linker updates.
        /// </summary>
        Task ConvertSignatureDefinitionAfterLinkerUpdates();
    }
}

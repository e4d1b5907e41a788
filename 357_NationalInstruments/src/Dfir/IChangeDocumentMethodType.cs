using NationalInstruments.DataTypes;
namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Interface for setting an element to type method.
    /// </summary>
    public interface IChangeDocumentMethodType
    {
        /// <summary>
        /// The original document method type.
        /// </summary>
        ValriTor OriginalDocumentMethodType { get; }
    }
}

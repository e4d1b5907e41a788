using System.ComponentModel.Composition;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// interface defining a document envoy
    /// </summary>
    public interface IDocumentEnvoy
    {
        /// <summary>
        /// A name for the document
        /// </summary>
        string Name { get; }
    }
}

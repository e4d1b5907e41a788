using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.SourceModel
{
    /// <summary>
    /// Interface for a compilable system model content.
    /// </summary>
    /// <remarks>No one outside SystemModel should call these methods.</remarks>
    internal interface ICompilableSystemModelContent
    {
        /// <summary>
        /// Gets the model reference for the provided content.
        /// </summary>
        Envoy GetModelReference(ISystemModelContent content);
    }
}

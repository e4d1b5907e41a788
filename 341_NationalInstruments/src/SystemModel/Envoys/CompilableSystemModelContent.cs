/*
 * Implements the model-reference lookup by handing the content to the envoy management utilities
 * and returning the envoy they associate with it.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SystemModel.Envoys
{
    internal class CompilableSystemModelContent : ICompilableSystemModelContent
    {
        /// <inheritdoc />
        public Envoy GetModelReference(ISystemModelContent content)
        {
            return EnvoyManagementUtilities.GetAssociatedEnvoy(content);
        }
    }
}

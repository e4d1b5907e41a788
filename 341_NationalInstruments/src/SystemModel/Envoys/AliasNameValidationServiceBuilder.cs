using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemModel.Envoys
{
    /// <summary>
    /// This service builder registers instances of the AliasNameValidationService on Process kinds and
    /// and Port kinds that allow them.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ProcessServiceBuilder("http://www.ni.com/SystemDesigner/SystemModelCore")]
    internal sealed class AliasNameValidationServiceBuilder : IProcessServiceBuilder
    {
        public void Build(IProcessServiceBuilderHelper helper)
        {
            // Two separate instances are registered, one for process kinds and one for port kinds.
            helper.RegisterService<ValidationService, ProcessKind>(new AliasNameValidationService());
            helper.RegisterService<ValidationService, PortKind>(new AliasNameValidationService());
        }
    }
}

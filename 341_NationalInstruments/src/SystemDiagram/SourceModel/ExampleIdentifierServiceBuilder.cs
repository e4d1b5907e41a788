/*
 * Registers one ExampleIdentifierService for hardware processes whenever process services are
 * built for the system model namespace.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using System.ComponentModel.Composition;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    [ProcessServiceBuilder("http://www.ni.com/SystemDesigner/SystemModel")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class ExampleIdentifierServiceBuilder : IProcessServiceBuilder
    {
        /// <inheritdoc/>
        public void Build(IProcessServiceBuilderHelper helper)
        {
            // The service holds no fields, so this single instance can answer for every
            // HardwareKind process.
            helper.RegisterService<ExampleIdentifierService, HardwareKind>(new ExampleIdentifierService());
        }
    }
}

/*
 * Registers SoftwareProcessSerializationStrategy for the software kind, so persistence decisions
 * for software content go through it.
 */
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ProcessServiceBuilder(@"http://www.ni.com/SystemDesigner/SystemModel")]
    internal sealed class SoftwareProcessSerializationStrategyServiceBuilder : IProcessServiceBuilder
    {
        /// <inheritdoc />
        public void Build(IProcessServiceBuilderHelper helper)
        {
            // A single strategy instance is registered and serves all software content.
            helper.RegisterService<ISystemModelContentSerializationStrategy, SoftwareKind>(
                new SoftwareProcessSerializationStrategy());
        }
    }
}

using System.ComponentModel.Composition;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Process service builder to register the property to column mappings for the System Management clock model using programmatic service registration.
    /// </summary>
    [ProcessServiceBuilder("http://www.ni.com/SystemDesigner/Common/SystemModel")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class ClockPropertyMapperServiceBuilder : IProcessServiceBuilder
    {
        /// <inheritdoc />
        public void Build(IProcessServiceBuilderHelper helper)
        {
            // Registers the clock column and card mappings for every process of ClockKind.
            helper.RegisterService<IPropertyMapperService, ClockKind>(ClockPropertyMapperService.CreateService());
        }
    }
}

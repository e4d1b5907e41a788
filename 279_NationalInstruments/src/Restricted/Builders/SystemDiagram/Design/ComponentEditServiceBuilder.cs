/*
 * Registers an EnvoyEditService as the IEditService for ComponentKind content when process
 * services are built for the system model namespace given in the attribute. The part is shared, so
 * MEF creates one builder instance.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Builders.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Restricted.Builders.SystemDiagram.Design
{
    /// <summary>
    /// Service builder for the Component system diagram edit service
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ProcessServiceBuilder("http://www.ni.com/Builders/SystemDesigner/SystemModel")]
    internal class ComponentEditServiceBuilder : IProcessServiceBuilder
    {
        /// <inheritdoc/>
        public void Build(IProcessServiceBuilderHelper helper)
        {
            helper.RegisterService<IEditService, ComponentKind>(new EnvoyEditService());
        }
    }
}

/*
 * Registers context help process services on the system model process for five element kinds when
 * the builder runs. Process and channel kinds each get a default service. The target kind's
 * service is given two delegates: one returns the content's name and the other the fixed text
 * "Device".
 */
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemDiagram.Design
{
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ProcessServiceBuilder("http://www.ni.com/SystemDesigner/SystemModel")]
    internal sealed class ContextHelpServiceBuilder : IProcessServiceBuilder
    {
        public void Build(IProcessServiceBuilderHelper helper)
        {
            ContextHelpService.RegisterContextHelpService<ProcessKind>(helper, new ContextHelpProcessService());
            ContextHelpService.RegisterContextHelpService<ChannelKind>(helper, new ContextHelpProcessService());
            ContextHelpService.RegisterContextHelpService<TargetKind>(helper, new ContextHelpProcessService((domain, content) =>
            {
                return content.Name;
            }, (content) =>
            {
                return "Device";
            }));
            // Ports and connectors get no help of their own; their service delegates to the parent
            // element.
            ContextHelpService.RegisterContextHelpService<PortKind>(helper, new DelegatingContextHelpProcessService((p) => p.Parent));
            ContextHelpService.RegisterContextHelpService<ConnectorKind>(helper, new DelegatingContextHelpProcessService((c) => c.Parent));
        }
    }
}

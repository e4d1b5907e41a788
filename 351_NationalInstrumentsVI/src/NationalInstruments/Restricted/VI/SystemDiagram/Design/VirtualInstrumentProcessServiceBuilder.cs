using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.VI.SystemModel;


namespace NationalInstruments.Restricted.VI.SystemDiagram.Design
{
    /// <summary>
    /// Instances of classes with this attribute will be used to build services for the specified process.
    /// </summary>
    [ProcessServiceBuilder("http://www.ni.com/SystemDesigner/Vi")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class VirtualInstrumentProcessServiceBuilder : IProcessServiceBuilder
    {
        /// <summary>
        /// Build(IProcessServiceBuilderHelper helpers) allows for building and registering arbitrary process services.
        /// </summary>
        public void Build(IProcessServiceBuilderHelper helper)
        {
            // Registers context help for VI content. Every request maps to
            // ContextHelpHelper.DomainId and the "VIDiagram" help key, whatever the domain or
            // content.
            ContextHelpService.RegisterContextHelpService<VIKind>(helper, new ContextHelpProcessService(
                (domain, content) => ContextHelpHelper.DomainId,
                content => "VIDiagram"));
        }
    }
}

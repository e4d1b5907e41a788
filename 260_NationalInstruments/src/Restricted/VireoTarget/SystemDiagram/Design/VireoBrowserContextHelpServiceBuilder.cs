/*
 * Registers the context help service for processes of VireoTargetKind, as one of the process
 * service builders bound to the VireoBrowser system model key; the Shared creation policy gives
 * one builder instance per container.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.VireoTarget.SystemModel;

namespace NationalInstruments.Restricted.VireoTarget.SystemDiagram.Design
{
    /// <summary>
    /// Registers the ContextHelp service builder for Web Application.
    /// </summary>
    [ProcessServiceBuilder("http://www.ni.com/SystemDesigner/VireoBrowser/SystemModel")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class VireoBrowserContextHelpServiceBuilder : IProcessServiceBuilder
    {
        /// <inheritdoc/>
        public void Build(IProcessServiceBuilderHelper helper)
        {
            // The first delegate ignores both arguments and always returns
            // ContextHelpHelper.DomainId; the second maps each content to its Name.
            ContextHelpService.RegisterContextHelpService<VireoTargetKind>(helper, new ContextHelpProcessService(
                    (domain, content) => ContextHelpHelper.DomainId,
                    content => content.Name)
            );
        }
    }
}

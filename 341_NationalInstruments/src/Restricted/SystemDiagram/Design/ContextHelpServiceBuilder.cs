/*
 * Registers context help process services for four system model kinds when the process service
 * builder runs. Process and channel kinds get a parameterless service. Target and port kinds get
 * one built from two delegates: the first takes a domain and the content, and the second takes the
 * content only.
 */
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    /// <summary>
    /// Process service builder for the context help services.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ProcessServiceBuilder("http://schemas.example/SystemDesigner/SystemModel")]
    internal class ContextHelpServiceBuilder : IProcessServiceBuilder
    {
        /// <inheritdoc />
        public void Build(IProcessServiceBuilderHelper helper)
        {
            ContextHelpService.RegisterContextHelpService<ProcessKind>(helper, new ContextHelpProcessService());
            ContextHelpService.RegisterContextHelpService<ChannelKind>(helper, new ContextHelpProcessService());
            ContextHelpService.RegisterContextHelpService<TargetKind>(helper, new ContextHelpProcessService(
                (domain, content) => content.Name,
                content => ("Device").NotLocalized()));
            ContextHelpService.RegisterContextHelpService<PortKind>(helper, new ContextHelpProcessService(
                (domain, content) => domain,
                content =>
                {
                    // A port with a parent gets the parent's name and a dot before its own name,
                    // so parent "Slot1" and port "AI0" give "Slot1.AI0". A port without a parent
                    // returns its bare name.
                    var parent = content.Parent;
                    var contentName = content.Name;
                    if (parent != null)
                    {
                        contentName = parent.Name + "." + contentName;
                    }

                    return contentName;
                }));
        }
    }
}

/*
 * Registers the design-time services a clock needs when the common system model namespace builds
 * its process services: hardware group, SCT content, command display info, context help,
 * configuration pane commands and the diagram icon. Each registration is keyed by ClockKind, so
 * these services apply to clock content only.
 */
using System.ComponentModel.Composition;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemDiagram.Design
{
    [ProcessServiceBuilder("http://www.ni.com/SystemDesigner/Common/SystemModel")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class ClockProcessServiceBuilder : IProcessServiceBuilder
    {
        public void Build(IProcessServiceBuilderHelper helper)
        {
            helper.RegisterService<ISystemHardwareGroupService, ClockKind>(new SystemHardwareGroupService(SystemHardwareConstants.ClockSystemHardwareGroup));
            helper.RegisterService<ISystemDocumentSctContentService, ClockKind>(ClockSctContentService.Create(helper.GetKind<ClockKind>()));
            helper.RegisterService<ISystemDocumentCommandDisplayInfo, ClockKind>(new ClockSystemDocumentCommandDisplayInfo());

            ContextHelpService.RegisterContextHelpService<ClockKind>(helper, new ContextHelpProcessService(
                (domain, content) => ContextHelpHelper.DomainId,
                content =>
                {
                    // The help topic is "Clock." followed by the content's default alias when it
                    // has one, else its name; an alias of Onboard gives "Clock.Onboard".
                    string alias;
                    return "Clock." + (content.TryGetValue(Symbols.DefaultAliasName, out alias) ? alias : content.Name);
                }));

            helper.RegisterService<CommandContentService, ClockKind>(new ClockCommandContentService());

            // Uses the same icon path as ClockSystemDocumentCommandDisplayInfo.IconUri.
            var defaultIconUri = ResourceHelpers.MakeResourceUri(typeof(ClockProcessServiceBuilder),
                                                                 @"SystemDiagram/Design/Images/Sct/ClockSctIcon_16x16.xml");
            helper.RegisterService<SystemDiagramIconService, ClockKind>(new SystemDiagramIconService(defaultIconUri));
        }
    }
}

/*
 * Registers the design-time services for ClockKind content: its hardware group, its SCT content,
 * its command display info, its context help and its configuration pane commands. The builder is
 * exported as one shared MEF part and runs when the helper builds services for the common system
 * model namespace named in its attribute.
 */
using System.ComponentModel.Composition;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel;
using static NationalInstruments.Core.LocalizationHelpers;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
   [Export(typeof(IProcessServiceBuilder))]
   [PartCreationPolicy(CreationPolicy.Shared)]
   [ProcessServiceBuilder("http://www.ni.com/SystemDesigner/Common/SystemModel")]
   internal class ClockProcessServiceBuilder : IProcessServiceBuilder
   {
      public void Build(IProcessServiceBuilderHelper helper)
      {
         helper.RegisterService<ISystemHardwareGroupService, ClockKind>(new SystemHardwareGroupService(SystemHardwareConstants.ClockSystemHardwareGroup));
         helper.RegisterService<ISystemDocumentSctContentService, ClockKind>(ClockSctContentService.Create(helper.GetKind<ClockKind>()));
         helper.RegisterService<ISystemDocumentCommandDisplayInfo, ClockKind>(new ClockSystemDocumentCommandDisplayInfo());
         // Context help returns the common domain id whatever the domain and content, and uses a
         // topic key made of a fixed prefix plus the default alias when one is present, otherwise
         // the content name; content named Osc with no alias yields Clock.Osc.
         ContextHelpService.RegisterContextHelpService<ClockKind>(helper,
                                                                  new ContextHelpProcessService((domain, content) => ContextHelpHelper.DomainId,
                                                                                                content =>
                                                                                                      {
                                                                                                         string alias;
                                                                                                         return NotLocalized("Clock.") + (content.TryGetValue(Symbols.DefaultAliasName, out alias) ? alias : content.Name);
                                                                                                      }));
         helper.RegisterService<CommandContentService, ClockKind>(new ClockCommandContentService());
      }
   }
}

/*
 * Wires up the design-time services for the IO port kinds and defines the configuration pane
 * commands they show. Build registers one IO hardware group service for six port kinds, context
 * help for IOPortKind, an IoCommandContentService for each of five kinds, and the SCT content and
 * command display info for IOPortKind only. IoCommandContentService builds the pane from a header,
 * a collapsed system diagram group and a collapsed code generation group of sync register
 * commands; its constructor flag decides whether the output enable command appears.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
   [Export(typeof(IProcessServiceBuilder))]
   [ProcessServiceBuilder("http://www.ni.com/SystemDesigner/Common/SystemModel")]
   [PartCreationPolicy(CreationPolicy.Shared)]
   internal class IoProcessServiceBuilder : IProcessServiceBuilder
   {
      public void Build(IProcessServiceBuilderHelper helper)
      {
         // A single instance serves every kind registered below, so each of them reports the same
         // IO group.
         SystemHardwareGroupService groupService = new SystemHardwareGroupService(SystemHardwareConstants.IoSystemHardwareGroup);
         helper.RegisterService<ISystemHardwareGroupService, IOPortKind>(groupService);
         helper.RegisterService<ISystemHardwareGroupService, DigitalInputPortKind>(groupService);
         helper.RegisterService<ISystemHardwareGroupService, DigitalInputAndOutputIntTristatePortKind>(groupService);
         helper.RegisterService<ISystemHardwareGroupService, AnalogInputPortKind>(groupService);
         helper.RegisterService<ISystemHardwareGroupService, AnalogOutputPortKind>(groupService);
         helper.RegisterService<ISystemHardwareGroupService, TriggerInputAndOutputIntTristateKind>(groupService);
         // Topic keys are IO. plus the content name, so a port named P0 maps to IO.P0; the domain
         // is the common id whatever the arguments.
         ContextHelpService.RegisterContextHelpService<IOPortKind>(helper,
                                                                   new ContextHelpProcessService((domain, content) => ContextHelpHelper.DomainId,
                                                                                                 content => "IO." + content.Name));

         // Use IO context command for IO. When this is used as a dependency by FPGA Terminal, those commands will be displayed instead.
         helper.RegisterService<CommandContentService, IOPortKind>(new IoCommandContentService(false));
         // The digital kinds pass true so their pane also lists the output enable sync register
         // command, which the generic IOPortKind registration above leaves out.
         helper.RegisterService<CommandContentService, DigitalInputPortKind>(new IoCommandContentService(true));
         helper.RegisterService<CommandContentService, DigitalInputAndOutputIntTristatePortKind>(new IoCommandContentService(true));
         helper.RegisterService<CommandContentService, DigitalOutputPortKind>(new IoCommandContentService(true));
         helper.RegisterService<CommandContentService, DigitalOutputWithReadBackPortKind>(new IoCommandContentService(true));

         helper.RegisterService<ISystemDocumentSctContentService, IOPortKind>(PortIoSctContentService.Create(helper.GetKind<IOPortKind>()));
         helper.RegisterService<ISystemDocumentCommandDisplayInfo, IOPortKind>(new PortIoSystemDocumentCommandDisplayInfo());
      }
   }

   /// <summary>
   /// Supplies the configuration pane commands for an IO port; one class serves every kind, and
   /// instances differ only in the output enable flag.
   /// </summary>
   internal sealed class IoCommandContentService : CommandContentService
   {
      private readonly bool _showOutputEnable;

      public IoCommandContentService(bool showOutputEnable)
      {
         _showOutputEnable = showOutputEnable;
      }

      /// <summary>
      /// Each using scope collects the commands added inside it into that pane or group and closes
      /// it on dispose, so the label and the sync register commands all land in the code generation
      /// group.
      /// </summary>
      protected override void CreateConfigurationPaneCommandContentCore(ICommandPresentationContext context, ISystemModelContent content)
      {
         context.CreateHeaderAndDocumentationContent(content);

         using (context.AddConfigurationPaneContent())
         {
            using (context.AddGroup(ResourceCommands.SystemDiagramGroup, CategoryLayoutFactory.ForConfigurationPaneCollapsed))
            {
               context.Add(ResourceCommands.SetShowInPaletteProperty);
            }
            using (context.AddGroup(CodeGenerationGroupCommand, CategoryLayoutFactory.ForConfigurationPaneCollapsed))
            {
               context.Add(SyncRegistersLabelCommand, StaticTextFactory.ForConfigurationPane);
               context.Add(ResourceCommands.SetOutputDataSyncRegisters);
               if (_showOutputEnable)
               {
                  context.Add(ResourceCommands.SetOutputEnableSyncRegisters);
               }
               context.Add(ResourceCommands.SetInputDataSyncRegisters);
            }
         }
      }

      /// <summary>
      /// Label-only entry, added as static text ahead of the sync register commands.
      /// </summary>
      public static readonly ICommandEx SyncRegistersLabelCommand = new ShellSelectionRelayCommand(null)
      {
         LabelTitle = LocalizedStrings.IoSyncRegistersCommand_LabelTitle,
         UniqueId = "IoCommandContentService.SyncRegistersLabelCommand"
      };

      /// <summary>
      /// Names and identifies the collapsed code generation group.
      /// </summary>
      public static readonly ICommandEx CodeGenerationGroupCommand = new ShellRelayCommand
      {
         LabelTitle = LocalizedStrings.IoCodeGenerationGroup_Label,
         UniqueId = "IoCommandContentService.CodeGenerationGroupCommand"
      };
   }
}

using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemDiagram.Design;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin
{
   /// <summary>
   /// Command content service that shows IDE commands in the configuration pane when used for connected RTSI cables.
   /// </summary>
   internal sealed class ConnectedRtsiCommandContentService : CommandContentService
   {
      /// <inheritdoc/>
      protected override void CreateConfigurationPaneCommandContentCore(ICommandPresentationContext context, ISystemModelContent content)
      {
         // Base content is created first so the RTSI group is added after the standard
         // configuration pane commands.
         base.CreateConfigurationPaneCommandContentCore(context, content);

         // A connected cable takes priority, so a module with a cable never also shows the
         // add-cable command.
         if (!string.IsNullOrEmpty(RtsiCommandContentService.GetConnectedRtsiCableName(content)))
         {
            // If the content is connected to an RTSI cable, add the cable name control.
            using (context.AddConfigurationPaneContent())
            using (context.AddGroup(ConnectedRtsiCommands.Group))
            {
               context.Add(ConnectedRtsiCommands.CableName, ConnectedRtsiControlFactory.Value);
            }
         }
         else if (RtsiCommandContentService.DoesModuleSupportRtsi(content))
         {
            // Only modules that support RTSI reach this lookup, so unsupported hardware never
            // shows an add-cable option.
            IEnumerable<ISystemModelContent> rtsiCablesInSameDesktop = RtsiCommandHelpers.GetRtsiCablesInSameDesktop(content);

            // The add command is offered only while no RTSI cable exists in the same desktop; one
            // existing cable anywhere there hides it.
            if (!rtsiCablesInSameDesktop.Any())
            {
               // If the RTSI cable doesn't already exist and the content is a module that supports RTSI, show the add RTSI cable command.
               using (context.AddConfigurationPaneContent())
               using (context.AddGroup(ConnectedRtsiCommands.Group))
               {
                  context.Add(ConnectedRtsiCommands.AddRtsiCableFromDeviceCommand);
               }
            }
         }
      }
   }
}

/*
 * Pushes one intelliglyph command into documents bound to the SystemManagementDefinition keyword.
 * Its canExecute callback runs for the selected module. If that module is connected to an RTSI
 * cable, the callback sets the RTSI nine-grid icon and an info tip naming the cable alias and the
 * aliases of all devices on that cable. If it is not connected, the callback clears the icon and
 * the tip and returns false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.ContextualHelp;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin
{
   /// <summary>
   /// Defines a software part that shows an IntelliGlyph on modules connected to RTSI cables.
   /// </summary>
   [ExportPushCommandContent]
   [BindsToKeyword("SystemManagementDefinition")]
   internal class ConnectedRtsiIntelliglyphPushCommandContent : PushCommandContent
   {
      /// <summary>
      /// Command for providing an intelliglyph to modules connected to an RTSI cable.
      /// </summary>
      public static readonly ICommandEx ConnectedRtsiCableIntelliglyph =
         new ShellSelectionRelayCommand(canExecute: UpdateConnectedRtsiCableIntelliglyph)
         {
            UniqueId = ContextHelpHelper.CreateCommandHelpId(@"ConnectedRtsiCableGroup", @"ConnectedRtsiCableIntelliglyph"),
            MultipleSelectionBehavior = MultipleSelectionSupport.SingleSelectionOnly
         };

      /// <summary>
      /// The icon resource is loaded once, on first use, and the same render data is reused for
      /// every module.
      /// </summary>
      private static readonly Lazy<RenderDataCollection> _rtsiCableIcon = new Lazy<RenderDataCollection>(
         () => ResourceHelpers.LoadNineGridResource(typeof(ConnectedRtsiIntelliglyphPushCommandContent), @"Resources/NineGridImages/TableView_RTSI_16x16.xml"));

      /// <inheritdoc />
      public override void CreateCommandContentForDocument(ICommandPresentationContext context, Document document)
      {
         base.CreateCommandContentForDocument(context, document);

         using (context.AddIntelliglyphContent())
         {
            // The command is registered inside the intelliglyph scope, so it appears as a glyph
            // rather than as pane content.
            context.Add(ConnectedRtsiCableIntelliglyph, ImageFactory.ForConfigurationPane);
         }
      }

      private static bool UpdateConnectedRtsiCableIntelliglyph(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
      {
         var module = selection.GetSelectedSystemModelContents().FirstOrDefault();
         if (module == null)
         {
            return false;
         }

         // If the visual is not a FrameworkElement, no icon or tip is set, but the method still
         // returns true for a selected module.
         var visual = parameter.AssociatedVisual as FrameworkElement;
         if (visual != null)
         {
            var cable = RtsiCommandHelpers.GetRtsiCableConnectedToDevice(module);
            if (cable == null)
            {
               // Clears the icon and tip a previous module with a cable may have left on this
               // visual.
               NineGridCommandParameter.SetData(parameter, null);
               InfoTipFramework.RemoveInfoTip(visual);
               return false;
            }

            NineGridCommandParameter.SetData(parameter, _rtsiCableIcon.Value);

            var cableName = cable.GetDiscoveryContentHardwareAlias();
            // The Select is deferred. It is enumerated once when the ConnectedRtsiTooltipProvider
            // constructor builds its text, so the device names reflect the connections at that
            // moment.
            var connectedDevicesNames = RtsiCommandHelpers.GetDevicesConnectedToRtsiCable(cable).Select(x => x.GetDiscoveryContentHardwareAlias());
            InfoTipFramework.SetupInfoTip(visual, new ConnectedRtsiTooltipProvider(cableName, connectedDevicesNames));
         }

         return true;
      }
   }
}

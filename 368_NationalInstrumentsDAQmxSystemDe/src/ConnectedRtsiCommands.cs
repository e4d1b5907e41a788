/*
 * Defines the shell commands used in the configuration pane for RTSI cables: a group, a cable-name
 * command and a command that adds a cable for the selected module. The cable-name command's
 * canExecute callback also refreshes its control. Each evaluation looks up the cable connected to
 * the selected module and writes the cable's alias and the module into the control's
 * ConnectedRtsiData. That data carries a shared find command, which re-queries the cable and
 * flashes it on the document. Adding a cable resolves the module's desktop and the selection's
 * envoy, then hands both to RtsiCommandHelpers.AddRtsiCableAsync.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using NationalInstruments.Desktop.SystemModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin
{
   using Task = System.Threading.Tasks.Task;
   /// <summary>
   /// Holds commands for connected RTSI cables.
   /// </summary>
   internal static class ConnectedRtsiCommands
   {
      /// <summary>
      /// Command group for command content for connected RTSI cables.
      /// </summary>
      public static readonly ICommandEx Group = new ShellRelayCommand
      {
         LabelTitle = Resources.LocalizedStrings.ConnectedRtsiCableGroup,
         UniqueId = ContextHelpHelper.CreateCommandHelpId(@"ResourceCommands", @"ConnectedRtsiCableGroup")
      };

      /// <summary>
      /// Command for displaying a control to edit the properties of an RTSI cable.
      /// </summary>
      public static readonly ICommandEx CableName = new ShellSelectionRelayCommand(canExecute: UpdateConnectedRtsiCableName)
      {
         LabelTitle = Resources.LocalizedStrings.ConnectedRtsiCableNameLabel,
         UniqueId = ContextHelpHelper.CreateCommandHelpId(@"ConnectedRtsiCableGroup", @"ConnectedRtsiCableName"),
         MultipleSelectionBehavior = MultipleSelectionSupport.SingleSelectionOnly
      };

      /// <summary>
      /// Command for adding an RTSI cable that is connected to the specified device.
      /// </summary>
      public static readonly ICommandEx AddRtsiCableFromDeviceCommand = new ShellSelectionRelayCommand(OnAddRtsiCableFromDevice)
      {
         LabelTitle = Resources.LocalizedStrings.AddRtsiCable,
         RequiredKeywords = SystemDiagramCommandHelpers.LiveViewSpecificKeywords,
         Weight = 0.75,
         UniqueId = "NI.DAQmx.SystemDesigner.AddRtsiCableFromModule",
         MultipleSelectionBehavior = MultipleSelectionSupport.SingleSelectionOnly
      };

      /// <summary>
      /// One instance is shared by every ConnectedRtsiData created here. It holds no fields, and
      /// the module it acts on arrives as the Execute parameter.
      /// </summary>
      private static readonly ICommand _onFindCable = new FindRtsiCableCommand();

      /// <summary>
      /// The add operation is started and not awaited, so the command handler returns before the
      /// cable is added.
      /// </summary>
      private static void OnAddRtsiCableFromDevice(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
      {
         AsyncHelpers.IgnoreAwait(AddRtsiCableFromDeviceAsync(selection, host));
      }

      private static Task AddRtsiCableFromDeviceAsync(IEnumerable<IViewModel> selection, ICompositionHost host)
      {
         // Only the first selected discovery content is used, which matches the command's
         // single-selection behavior.
         var module = SystemDiagramCommandHelpers.FindSelectedDiscoveryContents(selection).FirstOrDefault();
         if (module != null)
         {
            // Takes the nearest desktop among the module and its ancestors; if there is none, null
            // is passed on as is.
            var desktop = module.SelfAndAncestorContent.OfKind<DesktopKind>().FirstOrDefault();
            // The selection is non-empty here because a module was found in it. The envoy is null
            // when the first item is not an ElementViewModel or has no element.
            Envoy envoy = (selection.First() as ElementViewModel)?.Element?.ElementServices.ReferencingEnvoy;
            return RtsiCommandHelpers.AddRtsiCableAsync(desktop, envoy, host);
         }

         // When nothing suitable is selected, a finished task is returned rather than null.
         return Task.CompletedTask;
      }

      /// <summary>
      /// Returns true only when a single selected module has a connected RTSI cable. Each call also
      /// updates the control, so it refreshes the control as well as deciding whether the command
      /// can run.
      /// </summary>
      private static bool UpdateConnectedRtsiCableName(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
      {
         var module = selection.GetSelectedSystemModelContents().FirstOrDefault();
         if (module == null)
         {
            return false;
         }

         var cable = RtsiCommandHelpers.GetRtsiCableConnectedToDevice(module);
         if (cable == null)
         {
            return false;
         }

         // A cable with no alias still returns true, but the control keeps whatever data it had
         // before.
         string cableName = cable.GetDiscoveryContentHardwareAlias();
         if (cableName != null)
         {
            // Assumes the visual is the ShellContentControl built by ConnectedRtsiControlFactory,
            // which wraps a ConnectedRtsiControl. Any other visual makes these casts throw
            // InvalidCastException.
            var control = (ConnectedRtsiControl) ((ShellContentControl) parameter.AssociatedVisual).Content;
            var data = control.DataContext as ConnectedRtsiData;
            // The first evaluation creates the data object. Later evaluations only update its
            // name, so any bindings keep pointing at the same object.
            if (data == null)
            {
               data = new ConnectedRtsiData(cableName, _onFindCable);
               control.DataContext = data;
            }
            else
            {
               data.CableName = cableName;
            }

            // The module is written on every pass so the find command acts on the module currently
            // selected.
            data.Module = module;
         }

         return true;
      }

      /// <summary>
      /// A command used to find all RTSI cables associated with a specified module.
      /// </summary>
      private class FindRtsiCableCommand : ICommand
      {
         /// <inheritdoc />
         public event EventHandler CanExecuteChanged
         {
            // CanExecute is always true, so no change is ever raised, and subscriptions are simply
            // dropped.
            add { }
            remove { }
         }

         /// <inheritdoc />
         public bool CanExecute(object parameter) => true;

         /// <inheritdoc />
         public void Execute(object parameter)
         {
            // A null parameter yields a null module through the null-conditional operator. A
            // parameter of another type throws on the cast.
            var cableModel = ((ConnectedRtsiData) parameter)?.Module;
            if (cableModel == null)
            {
               return;
            }

            // The cable is looked up again when the command runs rather than reusing the stored
            // name. If it has since been disconnected, the lookup gives null and nothing is
            // flashed.
            var cable = RtsiCommandHelpers.GetRtsiCableConnectedToDevice(cableModel);

            // The cable and its envoy are null-checked together through the null-conditional
            // chain.
            var envoy = ((Element) cable)?.ElementServices.ReferencingEnvoy;
            if (envoy != null)
            {
               // The flash is started without awaiting it, so Execute returns right away.
               AsyncHelpers.IgnoreAwait(SystemDiagramViewModelUtilities.FlashMatchingContentsOnDocumentAsync(EnumerableHelper.ToEnumerable(cable), envoy));
            }
         }
      }
   }
}

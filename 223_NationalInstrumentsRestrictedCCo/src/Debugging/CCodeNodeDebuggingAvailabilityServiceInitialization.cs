namespace NationalInstruments.Restricted.CCode.Debugging
{
   using NationalInstruments.Compiler;
   using NationalInstruments.Core;
   using NationalInstruments.MocCommon.Design;
   using NationalInstruments.Restricted.CCode.Design;
   using NationalInstruments.Shell;
   using NationalInstruments.SourceModel;
   using NationalInstruments.SourceModel.Envoys;

   /// <summary>
   /// Service to disable the debug toolbar actions when the CNode editor is being used
   /// </summary>
   [BindsToKeyword("BuiltApplicationDebugTarget", "NationalInstruments.RemoteNativeTarget.SourceModel")]
   [ExportEnvoyServiceFactory(typeof(IDebuggingCommandsAvailability))]
   internal class CCodeNodeDebuggingAvailabilityServiceInitialization : EnvoyServiceFactory
   {
      /// <summary>
      /// CNode node Debugging availability service class.
      /// </summary>
      private class CCodeNodeDebuggingAvailabilityService : EnvoyService, IDebuggingCommandsAvailability
      {
         /// <summary>
         /// Determines if commands can be executed.
         /// </summary>
         /// <param name="sender">The sender.</param>
         /// <param name="commandParameter">The command parameter.</param>
         /// <param name="editSite">The edit site.</param>
         /// <returns>true if commands can be executed; otherwise false.</returns>
         public bool CanExecuteDebuggingCommands(object sender, object commandParameter, DocumentEditSite editSite)
         {
            // Debug commands are disabled only when the parameter is a CNodeViewModel and the
            // click falls inside its editor; everything else is allowed.
            var cNode = commandParameter as CNodeViewModel;
            if (cNode != null && cNode.IsMouseClickInsideEditor(commandParameter))
            {
               return false;
            }
            return true;
         }

         /// <summary>
         /// Determines whether [can execute debugging commands].
         /// </summary>
         /// <param name="diagramFlag">The flag.</param>
         /// <returns><c>true</c> if [can execute debugging commands]; otherwise, <c>false</c>.</returns>
         public bool CanExecuteDebuggingCommands(DiagramFlag diagramFlag)
         {
            // CBreakpoint flags are excluded from debugging commands, while every other flag is
            // allowed.
            return !(diagramFlag is CBreakpoint);
         }

         /// <summary>
         /// Gets a value indicating whether this instance can retain wire values across VIs in the debug targets.
         /// </summary>
         /// <returns><c>true</c> if this instance can retain wire values.</returns>
         public DebuggingCommandsAvailability CanRetainWireValues()
         {
            // Wire values are never retained for this target.
            return DebuggingCommandsAvailability.NotSupported;
         }
      }
      /// <summary>
      /// Each call returns a new service instance.
      /// </summary>
      protected override EnvoyService CreateService()
      {
         return new CCodeNodeDebuggingAvailabilityService();
      }
   }
}

using NationalInstruments.NativeTarget.Runtime;
using System;
using System.Collections.Generic;
using System.Windows;

namespace NationalInstruments.PanelRuntime.Native
{
   /// <summary>
   /// Derives from MarshalByRefObject so CreateInstanceAndUnwrap returns a proxy, and every method
   /// runs in the app domain the instance was created in.
   /// </summary>
   internal class CrossAppDomainPanelCall : MarshalByRefObject
   {
      public bool LoadFrontPanel(string frontPanelXml, VIRuntimeInfo viRuntimeInfo, IEnumerable<string> assemblyPaths, bool isModal)
      {
         bool result = false;
         // Requires the UI application to exist already, as EnsureRuntimeExecutionTargetCreated
         // arranges. Invoke blocks until the call finishes, so result is set before it is
         // returned.
         Application.Current.Dispatcher.Invoke(() =>
         {
            result = NativePanelRuntime.CreateAndShowPanel(frontPanelXml, viRuntimeInfo, isModal);
         });
         return result;
      }

      public bool CloseFrontPanel(uint viReference)
      {
         bool result = false;
         // When no application is running there is no window to close, so the call is skipped and
         // false is returned.
         Application.Current?.Dispatcher?.Invoke(() =>
         {
            result = NativePanelRuntime.FindAndCloseFrontPanel(viReference);
         });
         return result;
      }

      public bool EnsureRuntimeExecutionTargetCreated(IntPtr context, IEnumerable<string> assemblyPaths)
      {
         bool result = false;
         // Must run before the Invoke below, since it starts the UI application that
         // Application.Current refers to.
         NativePanelRuntime.EnsureManagedApplicationExists();
         // CR-494160: A workaround for Brave New World assembly loading issue.
         // This helps to preload the native runtime dll assemblies, NativeRuntimeExecutionLibrary, NcgLibrary,
         // NetworkPublishingHandlerLibrary, before the Application.Current job is enqueued.
         // This avoids the rare deadlock issue during the initializaiton of NativeRuntimeExecutionTarget, like MEF or
         // Csharp constructors, where recursive loading of same assemblies to different app domains is not allowed.
         _ = NativeRuntimeExecutionLibrary.Instance;
         Application.Current.Dispatcher.Invoke(() =>
         {
            result = NativePanelRuntime.GetOrCreateRuntimeExecutionTarget(context, assemblyPaths) != null;
         });
         return result;
      }

      public void EnableEvaluationMode(IntPtr context)
      {
         NativePanelRuntime.EnableEvaluationMode(context);
      }

      public void Uninitialize()
      {
         NativePanelRuntime.Uninitialize();
      }
   }
}

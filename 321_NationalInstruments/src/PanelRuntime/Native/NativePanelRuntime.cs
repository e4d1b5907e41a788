using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.NativeTarget.Runtime;
using NationalInstruments.Restricted.PanelRuntime.Native.EventTracing;
using NationalInstruments.RuntimeSerialization;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows;

namespace NationalInstruments.PanelRuntime.Native
{
   /// <summary>
   /// A helper class that hooks up with external callers like a driver VI to load and show the front panel window.
   /// </summary>
   public static class NativePanelRuntime
   {
      /// <summary>
      /// Guards starting and shutting down the UI application, so concurrent callers start at most
      /// one UI thread.
      /// </summary>
      private static readonly object _accessLock = new object();
      /// <summary>
      /// Set by OnStartup once the UI thread's dispatcher is running;
      /// EnsureManagedApplicationExists waits on it.
      /// </summary>
      private static readonly ManualResetEventSlim _onStartupEvent = new ManualResetEventSlim();
      private static Application _application;

      #region Public apis

      /// <summary>
      /// Tries to create and show a front panel window. It first depserializes application object from the input xml,
      /// then with the application object and VI information to create a new PanelExecutionWindow object inside an Application.Current
      /// dispatcher thread.
      /// </summary>
      /// <param name="frontPanelXml">An Xml string that contains application object information from Front Panel editor.</param>
      /// <param name="viRuntimeInfo">VI information structure.</param>
      /// <param name="assemblyPaths">The assembly paths that should be included when creating NativeRuntimeExecutionTarget for front/block diagram data value reference</param>
      /// <param name="isModal">True if this is a modal window.</param>
      /// <returns>True if sucessfully created and shown the window.</returns>
      public static bool LoadFrontPanel(string frontPanelXml, VIRuntimeInfo viRuntimeInfo, IEnumerable<string> assemblyPaths, bool isModal)
      {
         // Forwards the call into the app domain that owns the VI reference; a null domain falls
         // back to the current one.
         AppDomain vi_app_domain = NativeRuntimeExecutionLibrary.Instance.GetVIReferenceAppDomain((VIReference)viRuntimeInfo.VIReference);

         CrossAppDomainPanelCall app_domain_call = CreateCrossDomainCall(vi_app_domain);
         return app_domain_call.LoadFrontPanel(frontPanelXml, viRuntimeInfo, assemblyPaths, isModal);
      }

      /// <summary>
      /// Tries to find whether there is an existing front panel window and close it. 
      /// </summary>
      /// <param name="viReference">The reference that VI runtime engine provides.</param>
      /// <returns>True if sucessfully found and closed the window.</returns>
      public static bool CloseFrontPanel(uint viReference)
      {
         AppDomain vi_app_domain = NativeRuntimeExecutionLibrary.Instance.GetVIReferenceAppDomain((VIReference)viReference);

         CrossAppDomainPanelCall app_domain_call = CreateCrossDomainCall(vi_app_domain);
         return app_domain_call.CloseFrontPanel(viReference);
      }

      /// <summary>
      /// Creates a local runtime execution target (project and composition host), and sets it up to support a native runtime VI. This should be called by 
      /// external callers before querying back the Project for the runtime front panel XML, and the block diagram reference that has a BDV data value
      /// reference connecton in the front panel.
      /// </summary>
      /// <param name="context">The native context of this native runtime target. This is used to identify a native caller's domain app for type isolation.</param>
      /// <param name="appDomainHandle">The app domain handle to back up a VI reference. This is used to identify a native caller's domain app for type isolation.</param>
      /// <param name="assemblyPaths">The assembly paths that should be included when creating NativeRuntimeExecutionTarget for front/block diagram data value reference</param>
      /// <returns>True if sucessfully created a native runtime execution target, registered in the NativeRuntimeExecutionTarget class</returns>
      public static bool EnsureRuntimeExecutionTargetCreated(IntPtr context, IntPtr appDomainHandle, IEnumerable<string> assemblyPaths)
      {
         CrossAppDomainPanelCall app_domain_call = CreateCrossDomainCall(appDomainHandle);
         return app_domain_call.EnsureRuntimeExecutionTargetCreated(context, assemblyPaths);
      }

      /// <summary>
      /// Enables Evaluation mode for the given panel.
      /// </summary>
      /// <param name="context">The native context of this native runtime target.</param>
      /// <param name="appDomainHandle">The app domain handle to back up a VI reference. This is used to identify a native caller's domain app for type isolation.</param>
      public static void EnableEvaluationMode(IntPtr context, IntPtr appDomainHandle)
      {
         var app_domain_call = CreateCrossDomainCall(appDomainHandle);
         app_domain_call.EnableEvaluationMode(context);
      }

      /// <summary>
      /// Shuts down managed runtime engine.
      /// </summary>
      public static void Uninitialize(IntPtr appDomainHandle)
      {
         CrossAppDomainPanelCall app_domain_call = CreateCrossDomainCall(appDomainHandle);
         app_domain_call.Uninitialize();
      }

      static CrossAppDomainPanelCall CreateCrossDomainCall(IntPtr appDomainHandle)
      {
         // A zero handle is rejected, while a null AppDomain in the overload below falls back to
         // the current domain.
         if (appDomainHandle == IntPtr.Zero)
         {
            throw new ArgumentNullException("appDomainHandle");
         }

         // The handle is a COM IUnknown pointer to the AppDomain object.
         AppDomain appDomain = (AppDomain)Marshal.GetObjectForIUnknown(appDomainHandle);
         return CreateCrossDomainCall(appDomain);
      }

      static CrossAppDomainPanelCall CreateCrossDomainCall(AppDomain appDomain)
      {
         if (appDomain == null)
         {
            appDomain = AppDomain.CurrentDomain;
         }
         // Creates the instance inside the target domain and returns a proxy to it.
         return (CrossAppDomainPanelCall)appDomain.CreateInstanceAndUnwrap(typeof(CrossAppDomainPanelCall).Assembly.FullName, typeof(CrossAppDomainPanelCall).FullName);
      }
      #endregion

      #region Internal apis

      internal static bool CreateAndShowPanel(string frontPanelXml, VIRuntimeInfo viRuntimeInfo, bool isModal)
      {
         bool startLogged = false;
         try
         {
            // Throws RuntimePanelException when the XML does not parse; the catch below turns that
            // into false.
            var runtimePanel = new RuntimePanel(frontPanelXml, viRuntimeInfo);

            // Expects EnsureRuntimeExecutionTargetCreated to have registered a target for this
            // context.
            var executionTarget = GetRuntimeExecutionTarget(viRuntimeInfo.Context);

            var panelExecutable = executionTarget.GetOrCreateRuntimeVI((VIReference)viRuntimeInfo.VIReference,
               viRuntimeInfo.RuntimeName, runtimePanel.FrontPanel, runtimePanel.DataItemMap, runtimePanel.DataItemStorageArray,
               executionTarget.Host.Dispatcher);

            // An existing window for the same executable is reused, so repeated calls never open a
            // second one. When ShowPanelWindow is false, only the runtime VI is created.
            if (viRuntimeInfo.ShowPanelWindow && !TryFindFrontPanelWindow(panelExecutable, out var window))
            {
               window = new PanelExecutionWindow(panelExecutable, null, null);

               // Stop is written in finally only when this Start was logged, so each Stop has a
               // matching Start.
               NativePanelRuntimeEventSource.Log.CreateAndShowPanelStart(viRuntimeInfo.RuntimeName, isModal);
               startLogged = true;

               if (isModal)
               {
                  window.ShowModal(null, null, null, executionTarget.Host);
               }
               else
               {
                  window.ShowModeless(null, null, null, executionTarget.Host);
               }
            }

            // Also true when the window already existed or ShowPanelWindow is false.
            return true;
         }
         catch (RuntimePanelException)
         {
            return false;
         }
         finally
         {
            if (startLogged)
            {
               NativePanelRuntimeEventSource.Log.CreateAndShowPanelStop(viRuntimeInfo.RuntimeName);
            }
         }
      }

      internal static bool FindAndCloseFrontPanel(uint viReference)
      {
         try
         {
            // Null means no panel executable was registered for this reference, so there is
            // nothing to close.
            var panelExecutable = LocalNativeRuntimeExecutionTarget.TryGetPanelExecutable((VIReference)viReference);
            if (panelExecutable == null)
            {
               return false;
            }

            if (TryFindFrontPanelWindow(panelExecutable, out var window))
            {
               window.Close();
               return true;
            }

            return false;
         }
         catch (RuntimePanelException)
         {
            return false;
         }
      }

      private static bool TryFindFrontPanelWindow(IPanelExecutable panelExecutable, out PanelExecutionWindow executionWindow)
      {
         // Matches on the executable object itself. Must run on the application's dispatcher
         // thread, because Application.Windows belongs to it.
         executionWindow = Application.Current.Windows.OfType<PanelExecutionWindow>().FirstOrDefault(w => w.ExecutableFunction == panelExecutable);
         return executionWindow != null;
      }

      /// <summary>
      /// Uninitializes all execution targets.
      /// </summary>
      public static void Uninitialize()
      {
         // Targets are torn down while the dispatcher is still running.
         lock (_accessLock)
         {
            NativeRuntimeExecutionTarget.UninitializeAllTargets();

            if (_application != null)
            {
               // Ending the dispatcher makes Run return on the UI thread, which then cleans up
               // input hooks and logs BuiltAppStop. This call is needed because ShutdownMode is
               // OnExplicitShutdown.
               _application.Dispatcher.InvokeShutdown();
               _application = null;
            }
         }
      }
      #endregion

      #region Private helpers

      /// <summary>
      /// Gets an existing NativeRuntimeExecutionTarget associated to the given context pointer, or creates one instead.
      /// </summary>
      /// <param name="context">A context pointer to the VI</param>
      /// <param name="assemblyPaths">The assembly paths that the NativeRuntimeExecutionTarget should include if this function creates a new one</param>
      internal static LocalNativeRuntimeExecutionTarget GetOrCreateRuntimeExecutionTarget(IntPtr context,
         IEnumerable<string> assemblyPaths)
      {
         // Callers reach this through the UI dispatcher, which serialises them, so one context
         // never gets two targets.
         LocalNativeRuntimeExecutionTarget executionTarget = GetRuntimeExecutionTarget(context);

         if (executionTarget == null)
         {
            ICompositionHost host = CreateHost(assemblyPaths);
            executionTarget = LocalNativeRuntimeExecutionTarget.CreateInstance(host, () => false);
            var nativeLVContext = new NativeLVContext(context);
            NativeDialogSupport.SetNativeDialogHelper(new NativeDialogHelper(host.Dispatcher));
            executionTarget.Initialize(nativeLVContext);
            // Registered only after Initialize, so a lookup by context never finds an
            // uninitialised target.
            NativeRuntimeExecutionTarget.AddToTargetContextMap(nativeLVContext.Value, executionTarget);
         }

         return executionTarget;
      }

      private static LocalNativeRuntimeExecutionTarget GetRuntimeExecutionTarget(IntPtr context)
      {
         return NativeRuntimeExecutionTarget.GetTargetFromContext(context) as LocalNativeRuntimeExecutionTarget;
      }

      private static ICompositionHost GetHost(IntPtr context) => GetRuntimeExecutionTarget(context).Host;

      internal static void EnableEvaluationMode(IntPtr context)
      {
         var host = GetHost(context);

         // Precondition: EnsureRuntimeExecutionTargetCreated has already run for this context.
         Log.Assert(host != null && Application.Current != null,
            "Turning on evaluation banner should happen after calling EnsureRuntimeExecutionTargetCreated");

         // First throws if the host composes no EvaluationBannerRuntimePanelInitializer.
         host.GetSharedExportedValues<IInitializeRuntimePanel>()
             .OfType<EvaluationBannerRuntimePanelInitializer>()
             .First()
             .IsEvaluationModeEnabled = true;
      }

      internal static void EnsureManagedApplicationExists()
      {
         lock (_accessLock)
         {
            // Checked under the lock, so only one caller starts the UI thread.
            if (Application.Current == null)
            {
               // Reset before starting the thread, so Wait blocks for this startup and not for a
               // Set left over from an earlier one.
               _onStartupEvent.Reset();
               
               var thread = new Thread(CreateManagedApplication);
               thread.Name = "Native Panel Runtime WPF UI";
               // WPF requires an STA thread for its UI objects.
               thread.SetApartmentState(ApartmentState.STA);
               thread.Start();
               // Blocks while still holding the lock until OnStartup runs, so Application.Current
               // is set and its dispatcher is running when this returns.
               _onStartupEvent.Wait();
            }
         }
      }

      private static void CreateManagedApplication()
      {
         NativePanelRuntimeEventSource.Log.BuiltAppStart();

         try
         {
            // This prevents the application from prematurely shutting down
            // after LabVIEW has closed.
            NcgLibrary.ShouldInitializeUnmanagedRuntime = false;

            // Install input hooks
            InputEventManager.Initialize();

            // The Application constructor sets Application.Current, which other callers check.
            _application = new Application();
            // Closing the last panel window must not end the UI thread; only Uninitialize does
            // that.
            _application.ShutdownMode = ShutdownMode.OnExplicitShutdown;

            // CreateResourceDictionary should be called here (inside the background thread execution scope)
            // Otherwise, all the controls from any vi with UsePackUriScheme=true will break
            _application.Resources = CreateResourceDictionary();
            // Startup fires from inside Run once the dispatcher is processing, which is when
            // waiters may proceed.
            _application.Startup += OnStartup;
            _application.Run();

            // Cleanup input hooks
            InputEventManager.Cleanup();
         }
         finally
         {
            NativePanelRuntimeEventSource.Log.BuiltAppStop();
         }
      }

      private static void OnStartup(object sender, EventArgs e)
      {
         // Unsubscribed so the handler runs only once per application.
         _application.Startup -= OnStartup;
         _onStartupEvent.Set();
      }

      private static ResourceDictionary CreateResourceDictionary()
      {
         return new ResourceDictionary { MergedDictionaries = { 
             new ResourceDictionary { Source = new Uri("pack://application:,,,/NationalInstruments.Core;component/Themes/Colors.xaml", UriKind.Absolute) },
             new ResourceDictionary { Source = new Uri("pack://application:,,,/NationalInstruments.Core;component/Themes/ImplicitStyles.xaml", UriKind.Absolute) } } };
      }

      private static ICompositionHost CreateHost(IEnumerable<string> assemblyPaths)
      {
         // Invoke runs synchronously, so host is assigned before it is returned; host stays null
         // if no application exists.
         Log.Assert(Application.Current != null, "CreateHost requires a valid Application.Current");

         ICompositionHost host = null;
         // CreateHost requires being invoked in the Application.Current's dispatcher thread
         Application.Current?.Dispatcher.Invoke(() =>
         {
            var componentLocations = assemblyPaths.Select(path => new ComponentLocation(path));
            host = CompositionHost.InitializeNewHost(null, componentLocations);
            var compositionBatch = new CompositionBatch();
            // RuntimeWindowManager is marked PartNotDiscoverable, so this explicit batch is how
            // this host exports it as IWindowManager.
            compositionBatch.AddExportedValue<IWindowManager>(new RuntimeWindowManager());
            host.Compose(compositionBatch);
         });
         return host;
      }
      #endregion
   }
}

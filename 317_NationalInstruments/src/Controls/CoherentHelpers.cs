using System;
using System.Diagnostics;
using System.Globalization;
using Coherent.UI;
using Coherent.UI.Windows.Controls;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Restricted.Controls;

namespace NationalInstruments.Controls
{
   /// <summary>
   /// Public access to properties that influence the the underlying chromium rendering engine.
   /// </summary>
   public static class CoherentHelpers
   {
      /// <summary>
      /// The filepath to access to CookieFile.js. This file is required to be part of your project
      /// with the its "Copy to Output Directory" property set to "Copy Always" or "Copy if newer".
      ///
      /// Examples of acceptable resource paths are (replace <ProjectName> with the proper project name):
      /// "<ProjectName>.Resources.Source.CookieFile.js" for non-WinForms projects
      /// "Resources.Source.CookieFile.js" for WinForms projects
      /// </summary>
      public static string CookieFileResourcePath { get; set; }

      private const string CoherentKey = "YOUR_COHERENT_UI_LICENSE_KEY";

      private static BrowserViewContext _browserViewContext;
      private static CoherentLogger _logger;
      private static bool _initializationFailed;
      private static bool? _chromiumFxDependenciesAvailable;

      internal static bool ChromiumFxDependenciesAvailable
      {
         get
         {
            if (!_chromiumFxDependenciesAvailable.HasValue)
            {
               // Probed once and cached; a library added or removed after the first check is not
               // seen until restart.
               _chromiumFxDependenciesAvailable = LongPathFile.Exists(LongPath.Combine(AppDomain.CurrentDomain.BaseDirectory, "ChromiumFX", "libcfx64.dll")); 
            }
            return _chromiumFxDependenciesAvailable.Value;
         }
      }

      private static readonly string _coherentLocation = LongPath.Combine( AppDomain.CurrentDomain.BaseDirectory , "Coherent" );

      /// <summary>
      /// Returns a <see cref="BrowserViewContext"/> that can be used as a <see cref="BrowserView.ContextProperty"/>.
      /// </summary>
      public static BrowserViewContext BrowserViewContext
      {
         get
         {
            // Getting the context lazily creates it, so reading this property can throw on first
            // use outside test code.
            SetupContext();
            return _browserViewContext;
         }
      }

      /// <summary>
      /// Forces the renderer to initialize. The renderer will initialize when the first <see cref="WellaVan"/> is created,
      /// but can be force if default behaviors are not acceptable.
      /// </summary>
      public static void Initialize()
      {
          // Tests skip engine startup entirely, so neither ChromiumFX nor Coherent is touched
          // there.
          if (GlobalTestingState.IsInTestCode)
          {
              return;
          }

         // ChromiumFX is preferred whenever its native library ships next to the application;
         // Coherent is the fallback.
         if (ChromiumFxDependenciesAvailable)
         {
            WellaVanChromiumFx.InitializeIfNeeded();
         }
         else
         {
            SetupContext();
         }
      }

      private static void SetupContext()
      {
         // A failed setup is never retried; once flagged, later calls do nothing and the context
         // stays null.
         if (_browserViewContext == null && !_initializationFailed)
         {
            try
            {
               // Global engine settings are applied before the context is built so the context
               // picks up the host folder, logging and license.
               CoherentUI.LicenseKey = CoherentKey;
               CoherentUI.HostDirectory = _coherentLocation;
               CoherentUI.LogSeverity = Severity.Debug ;
               _logger = new CoherentLogger();
               CoherentUI.LogHandler = _logger;

               _browserViewContext = new BrowserViewContext();
               _browserViewContext.AllowCookies = true;
               _browserViewContext.UpdateInterval = 8;
               _browserViewContext.CookiesResource = CookieFileResourcePath;
               _browserViewContext.EnableProxy = true;
               // The debug port is fixed when the context is created; changing the preference
               // later has no effect until a new context.
               if (WellaVanDebuggerMode)
               {
                  _browserViewContext.DebuggerPort = WellaVanDebuggerPort;
               }

               
               // Handlers are added only on a successful setup, so they are registered once per
               // process; Uninitialize tolerates repeat calls because it nulls what it disposes.
               AppDomain.CurrentDomain.ProcessExit += (sender, args) => { Uninitialize(); };
               AppDomain.CurrentDomain.UnhandledException += (sender, args) => { Uninitialize(); }; 
            }
            catch (TypeInitializationException)
            {
               // Test code swallows the failure so tests run without the engine; elsewhere the
               // exception still propagates after the flag is set.
               _initializationFailed = true;
               if (!GlobalTestingState.IsInTestCode)
               {
                  throw;
               }
            }
            catch (ApplicationException)
            {
               _initializationFailed = true;
               if (!GlobalTestingState.IsInTestCode)
               {
                  throw;
               }
            }
         }
      }

      /// <summary>
      /// Uninitializes any allocation resources. Applications typically do not need to use this.
      /// </summary>
      public static void Uninitialize()
      {
         // Fields are nulled after disposal so a second call, from exit and then an unhandled
         // exception, is a no-op.
         if ( _browserViewContext != null )
         {
            _browserViewContext.Dispose();
            _browserViewContext = null;
         }
         if (_logger != null)
         {
            _logger.Dispose();
            _logger = null;
         }
      }
      /// <summary>
      /// Gets the Process that contains the coherent host process for chromium 
      /// </summary>
      /// <returns>Chromium Host process</returns>
      public static Process GetCoherentProcess()
      {
         try
         {
            // Only direct children of this process are searched, matched by exact executable name;
            // a host started by another process is not found.
            using (var coherentProcessSearcher = new System.Management.ManagementObjectSearcher(string.Format(CultureInfo.InvariantCulture, "SELECT * FROM Win32_Process WHERE ParentProcessID={0}", Process.GetCurrentProcess().Id)))
            {
               foreach (var item in coherentProcessSearcher.Get())
               {
                  if (item["Name"].ToString() == "CoherentUI_Host.exe")
                  {
                     // The process may exit between the query and this call; the resulting
                     // exception is handled below and null returned.
                     return Process.GetProcessById(Convert.ToInt32(item["ProcessId"], CultureInfo.InvariantCulture));
                  }
               }
            }
         }
         catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
         {
         }

         // Null means no matching child process or a query failure filtered as catchable.
         return null;
      }
    
      /// <summary>
      /// When enabled, the NationalInstruments.NorteTix assembly will provide additional debugging information to help resolve technical support issues.
      /// Using this setting requires running your executable as an Administrator application. The default value is false.
      /// The recommended process for debugging is
      /// 1. Enable WellaVanDebugMode
      /// 2. Run your executable as an Administrator Application
      /// 3. Open your browser to http://localhost:9999/ (This assumes WellaVanDebugPort is set to 9999, the default setting)
      /// </summary>
      public static bool WellaVanDebuggerMode
      {
         get { return PreferencesHelper.GetPreference(typeof(WellaVan), DiagnosticPreferenceName, false); }
         set
         {
            // Writes only on a real change, leaving an unchanged preference unwritten.
            if (PreferencesHelper.GetPreference(typeof(WellaVan), DiagnosticPreferenceName, false) != value)
            {
               PreferencesHelper.SetPreference(typeof(WellaVan), DiagnosticPreferenceName, value);
            }
         }
      }
        
        /// <summary>
        /// Controls the port that WellaVanDebugMode uses to launch Coherent Inspector. The default value of 9999 is recommended. 
        /// Requires WellaVanDebugMode and NIDebugWebBrowser to be enabled and running as Administrator. 
        /// </summary>
      public static int WellaVanDebuggerPort
      {
         // 9999 is used when no preference is stored.
         get { return PreferencesHelper.GetPreference(typeof(WellaVan), DiagnosticPortPreferenceName, 9999); }
         set
         {
            if (PreferencesHelper.GetPreference(typeof(WellaVan), DiagnosticPortPreferenceName, 9999) != value)
            {
               PreferencesHelper.SetPreference(typeof(WellaVan), DiagnosticPortPreferenceName, value);
            }
         }
      }

      /// <summary>
      /// Defines the preference name for the WellaVanDebugMode property when used in a config file.
      /// </summary>
      public static readonly string DiagnosticPreferenceName = LocalizationHelpers.NotLocalized("WellaVanDebugMode");
      /// <summary>
      /// Defines the preference name for the WellaVanDebugPort property when used in a config file.
      /// </summary>
      public static readonly string DiagnosticPortPreferenceName = LocalizationHelpers.NotLocalized("WellaVanDebugPort");
   }
}

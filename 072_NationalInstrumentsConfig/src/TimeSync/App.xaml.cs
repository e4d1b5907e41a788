using System;
using System.Diagnostics;
using System.Threading;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Threading;
using NationalInstruments.Config.MAX;

namespace NationalInstruments.Config.TimeSync
{
    public partial class App : Application
    {

        public static void Initialize()
        {
        }

        public App()
        {
            this.Startup += this.Application_Startup;
            this.Exit += this.Application_Exit;
            this.UnhandledException += this.Application_UnhandledException;

            InitializeComponent();
        }

        /// Silverlight UI Specific Code ///
        ///////////////////////////////////

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            // Makes resource lookups follow the regional format culture instead of the installed
            // UI language.
            Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;
            var page = new TimeConfigPage();

            // Script in the hosting page reaches the page under the name "RemoteView", so renaming
            // it breaks those callers.
            HtmlPage.RegisterScriptableObject("RemoteView", page);
            
            // Set before communication starts so the setting is in effect from the first exchange.
            ExternalHostApp.Current.ExternalHostHandlesFailover = true;
            ExternalHostApp.Current.StartExternalCommunication();

            // if running on LabVIEW Linux RT, we have a special build and can provided local connection settings
            if (ExternalHostApp.Current.IsHostedOutsideWIF)
            {
                page.SetMaxSpecificSettings();
            }

            // This is a hack to get the correct format of text for multiple languages
            // String format style for each language 

            // Increase the font size for those locales where the text appears big, compare to other locales 
            var localeLanguage = Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName;
            // Two-letter codes match every regional variant of these languages.
            if (localeLanguage == "ja" || 
                localeLanguage == "ko" || 
                localeLanguage == "zh")
            {
                page.FontSize = 12;
            }

            // Assigned last, after the page is fully configured.
            this.RootVisual = page;
        }

        private void Application_Exit(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// With a debugger attached, the exception is left unhandled so it reaches the debugger.
        /// </summary>
        private void Application_UnhandledException(object sender, ApplicationUnhandledExceptionEventArgs e)
        {
            // Catch all top-level exceptions so the world doesn't implode
            if (!Debugger.IsAttached)
            {
                e.Handled = true;
                // Deferred to the dispatcher so reporting happens outside the handler.
                Deployment.Current.Dispatcher.BeginInvoke(delegate { ReportErrorToDOM(e); });
            }
        }

        private void ReportErrorToDOM(ApplicationUnhandledExceptionEventArgs e)
        {
            try
            {
                var errorMsg = e.ExceptionObject.Message + e.ExceptionObject.StackTrace;

                MessageBox.Show("Unhandled exception in the Time Settings page\n\n" + errorMsg, "Unhandled Exception", MessageBoxButton.OK);

                // Escapes the text for a double-quoted JavaScript string. Backslashes are doubled
                // first so the \n escapes added afterward are not doubled. "\r\n" is replaced
                // before lone "\n" and "\r" so one line break yields one escape.
                errorMsg = errorMsg.Replace("\\", "\\\\").Replace('"', '\'').Replace("\r\n", "\\n").Replace("\n", "\\n").Replace("\r", "\\n");
                HtmlPage.Window.Eval("alert(\"Unhandled Error in Silverlight Application\\n\\n" + errorMsg + "\");");
            }
            catch (Exception)
            { }
        }
    }
}

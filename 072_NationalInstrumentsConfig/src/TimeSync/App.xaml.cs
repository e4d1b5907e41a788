using System;
using System.Diagnostics;
using System.Threading;
using System.Windows;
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
            this.DispatcherUnhandledException += this.Application_UnhandledException;
        }

        /// Silverlight UI Specific Code ///
        ///////////////////////////////////

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            // Makes resource lookups follow the regional format culture instead of the installed
            // UI language.
            Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;
            var page = new TimeConfigPage();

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
            this.MainWindow = new Window { Content = page };
            this.MainWindow.Show();
        }

        private void Application_Exit(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// With a debugger attached, the exception is left unhandled so it reaches the debugger.
        /// </summary>
        private void Application_UnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            // Catch all top-level exceptions so the world doesn't implode
            if (!Debugger.IsAttached)
            {
                e.Handled = true;
                // Deferred to the dispatcher so reporting happens outside the handler.
                Dispatcher.BeginInvoke(new Action(delegate { ReportErrorToDOM(e); }));
            }
        }

        private void ReportErrorToDOM(DispatcherUnhandledExceptionEventArgs e)
        {
            try
            {
                var errorMsg = e.Exception.Message + e.Exception.StackTrace;

                MessageBox.Show("Unhandled exception in the Time Settings page\n\n" + errorMsg, "Unhandled Exception", MessageBoxButton.OK);
            }
            catch (Exception)
            { }
        }
    }
}

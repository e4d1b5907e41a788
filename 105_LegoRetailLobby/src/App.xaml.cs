/*
 * Shows a window whose content is a MainPage when the application starts, and reports unhandled
 * dispatcher exceptions as a script error in the hosting page. The constructor wires the startup,
 * exit and exception handlers before InitializeComponent runs.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Threading;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace Lego.Retail.Lobby
{
    public partial class App : Application
    {

        public App()
        {
            this.Startup += this.Application_Startup;
            this.Exit += this.Application_Exit;
            this.DispatcherUnhandledException += this.Application_UnhandledException;

            InitializeComponent();
        }

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            new Window { Content = new MainPage() }.Show();
        }

        private void Application_Exit(object sender, EventArgs e)
        {

        }
        // Code to execute if a program-unhandled exception is
        // thrown in your application.
        private void Application_UnhandledException(object sender,
          DispatcherUnhandledExceptionEventArgs e)
        {
            // With a debugger attached the exception stays unhandled so it breaks there; otherwise
            // it is marked handled so the app keeps running, and the report is queued on the
            // dispatcher rather than raised inside the failing call.
            if (!Debugger.IsAttached)
            {
                e.Handled = true;
                Dispatcher.BeginInvoke(new Action(delegate { ReportErrorToDOM(e); }));
            }
        }
        private void ReportErrorToDOM(DispatcherUnhandledExceptionEventArgs e)
        {
            try
            {
                String errorMsg = e.Exception.Message + e.Exception.StackTrace;
                // Double quotes become single quotes and CRLF pairs become a literal backslash-n,
                // so the text fits inside the double-quoted literal of the script built below.
                errorMsg = errorMsg.Replace('"', '\'').Replace("\r\n", @"\n");

                // The page that hosts the application, when a browser hosts it; none does on the desktop.
                ((dynamic)BrowserInteropHelper.HostScript).eval("throw new Error(\"Unhandled Error in Silverlight Application " + errorMsg + "\");");
            }
            catch (Exception)
            {
            }
        }
    }
}

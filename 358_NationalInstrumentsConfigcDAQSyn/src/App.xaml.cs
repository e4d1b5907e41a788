using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using System.Windows.Browser;
using NationalInstruments.Config.DAQSharedData;
using NationalInstruments.Config.DAQAsync;
using NationalInstruments.Config.MAX;

namespace NationalInstruments.Config.cDAQSync
{
	public partial class App : Application
	{

		public App()
		{
			this.Startup += this.Application_Startup;
			this.Exit += this.Application_Exit;
			this.UnhandledException += this.Application_UnhandledException;

			InitializeComponent();
		}

		private void Application_Startup(object sender, StartupEventArgs e)
		{
			// Connect CurrentUICulture to CurrentCulture for formatting DateTime readings.
			System.Threading.Thread.CurrentThread.CurrentUICulture = System.Threading.Thread.CurrentThread.CurrentCulture;

			// These names are how page script calls back into the managers' ScriptableMember
			// methods, so they must match what the host uses.
			HtmlPage.RegisterScriptableObject("DAQmxData", DAQSharedDataManager.Instance);
			HtmlPage.RegisterScriptableObject("DAQmxAsync", DAQAsyncJobManager.Instance);
			// External communication starts before MainPage is created, because the page reads
			// shared data through the host.
			ExternalHostApp.Current.StartExternalCommunication();
			this.RootVisual = new MainPage();
		}

		private void Application_Exit(object sender, EventArgs e)
		{

		}

		private void Application_UnhandledException(object sender, ApplicationUnhandledExceptionEventArgs e)
		{
			// If the app is running outside of the debugger then report the exception using
			// the browser's exception mechanism. On IE this will display it a yellow alert 
			// icon in the status bar and Firefox will display a script error.
			if (!System.Diagnostics.Debugger.IsAttached)
			{
				// Marking the exception handled keeps the plugin running; the report is deferred
				// to the dispatcher.
				e.Handled = true;
				Deployment.Current.Dispatcher.BeginInvoke(() => { ReportErrorToDOM(e); });
			}
		}

		private void ReportErrorToDOM(ApplicationUnhandledExceptionEventArgs e)
		{
			try
			{
				string errorMsg = e.ExceptionObject.Message + e.ExceptionObject.StackTrace;
				// Double quotes and CRLF are escaped so the message can be embedded in the
				// JavaScript string literal below.
				errorMsg = errorMsg.Replace('"', '\'').Replace("\r\n", @"\n");

				// Throwing from script surfaces the error through the browser's own script error
				// reporting.
				HtmlPage.Window.Eval("throw new Error(\"Unhandled Error in Silverlight Application " + errorMsg + "\");");
			}
			catch (Exception)
			{
			}
		}
	}
}

using System;
using System.Globalization;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using NationalInstruments.Core;
using NationalInstruments.InteractiveDocumentation.Design;
using NationalInstruments.InteractiveDocumentation.Model;
using NationalInstruments.InteractiveDocumentation.View;
using NationalInstruments.PlatformFramework.Resources;
using NationalInstruments.Restricted.Shell;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Shell;

namespace NationalInstruments.Restricted.InteractiveDocumentation.View
{
	/// <summary>
	/// Interaction logic for GuidedHelpReaderControl.xaml
	/// </summary>
	public partial class GuidedHelpReaderControl : UserControl, IDisposable
	{
		/// <summary>
		///     Gets the view model for the GuidedHelpReaderControl
		/// </summary>
		public HtmlGuidedHelpReaderViewModel ViewModel { get; private set; }

		/// <summary>
		///     Gets the WebBrowserControl that renders the contents of the guided help
		/// </summary>
		internal GuidedHelpWebBrowserControl BrowserControl { get; private set; }

		private int _initialPageNumber = -1;

		/// <summary>
		///     Sets the initial page to display for the Guided Help
		/// </summary>
		public int InitialPageNumber
		{
			get
			{
				return _initialPageNumber;
			}
			set
			{
				_initialPageNumber = value;
				// Before the workbook has loaded the view model is null and this call does
				// nothing.
				NavigateToInitialPage();
			}
		}

		/// <summary>
		///     Constructs a new GuidedHelpReaderControl
		/// </summary>
		/// <param name="envoy">The workbook envoy</param>
		/// <param name="editSite">The IToolWindowEditSite</param>
		public GuidedHelpReaderControl(Envoy envoy, ToolWindowEditSite editSite)
		{
			// Stays disabled until the binding to IsGuidedHelpReady replaces this value, and stays
			// disabled for good if loading fails.
			IsEnabled = false;
			InitializeComponent();

			// A constructor cannot await, so loading runs in the background and reports failure
			// through the status message.
			AsyncHelpers.IgnoreAwait(InitializeReaderControlAsync(envoy, editSite));
		}

		/// <summary>
		///     Closes the contol
		/// </summary>
		public void Close()
		{
			// Only closes when hosted in a PluginToolWindowWrapper; otherwise nothing happens.
			if (Parent is PluginToolWindowWrapper wrapper)
				wrapper.Close();
		}

		/// <summary>
		///     Initialize the GuidedHelpReaderControl
		/// </summary>
		/// <param name="workbookEnvoy">The workbook envoy</param>
		/// <param name="editSite">The IToolWindowEditSite</param>
		private async Task InitializeReaderControlAsync(Envoy workbookEnvoy, ToolWindowEditSite editSite)
		{
			Task<ILockedSourceFile> loadTask = null;
			var failedToLoad = false;
			try
			{
				loadTask = workbookEnvoy.LoadAsync();
				await loadTask;
			}
			catch (EnvoyLoadException)
			{
				// This happens if the GH file is corrupt
				failedToLoad = true;
			}

			// Something went wrong when loading
			if (failedToLoad || loadTask.Exception != null || loadTask.Result == null)
			{
				// Shows the workbook name, for example "Intro", in the localized load-failure
				// text.
				WorkbookStatusMessage.Text = string.Format(CultureInfo.CurrentCulture,
					LocalizedStrings.HtmlGuidedHelpViewModelBase_Error_FailedToLoadWorkbookFormat,
					workbookEnvoy.Name.Last);
				return;
			}

			// The loaded file is disposed once the view model and browser are set up.
			using (var workbookFile = loadTask.Result)
			{
				var guidedHelp = workbookFile.Envoy.ReferenceDefinition as HtmlGuidedHelp;

				HtmlGuidedHelpProjectService.UpdateWorkbookReaderTitle(workbookEnvoy);

				// Create view model and set this control's datacontext
				ViewModel = HtmlGuidedHelpReaderViewModel.CreateReaderViewModel(guidedHelp, editSite);
				DataContext = ViewModel;
				this.GetCommandBindings().AddRange(ViewModel.CommandBindings);
				var binding = new Binding("IsGuidedHelpReady") { Source = ViewModel };
				SetBinding(IsEnabledProperty, binding);

				// Create web browser control
				if (BrowserControl != null)
					BrowserControl.Dispose();
				// A previous browser is disposed before it is replaced.
				BrowserControl = new GuidedHelpWebBrowserControl(ViewModel, editSite.Host);
				BrowserBorder.Child = BrowserControl;

				// Applies a page number set before loading finished; the setter only navigates
				// once the view model exists, so either order works.
				NavigateToInitialPage();
			}
		}

		/// <summary>
		///     Navigates to the initial page depending on the initial page number set.
		/// </summary>
		private void NavigateToInitialPage()
		{
			if (ViewModel != null)
			{
				// The default of -1 means no initial page; any number outside the page list is
				// ignored.
				if (InitialPageNumber >= 0 && InitialPageNumber < ViewModel.Pages.Count)
				{
					ViewModel.LoadReaderPage(ViewModel.Pages[InitialPageNumber]);
				}
			}
		}

		#region IDisposable Members

		/// <summary>
		///     Disposes the object
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		///     Disposes this control
		/// </summary>
		/// <param name="disposeAll">If the dispose was called by the IDisposable interface</param>
		protected virtual void Dispose(bool disposeAll)
		{
			if (BrowserControl != null)
				BrowserControl.Dispose();
		}

		#endregion
	}
}

using System;
using System.Windows.Controls;
using NationalInstruments.Composition;
using NationalInstruments.InteractiveDocumentation.View;

namespace NationalInstruments.Restricted.InteractiveDocumentation.View
{
    // Written new (declared in no part): the workbook reader's browser, which shows the HTML of the page its view
    // model asks to load.

    /// <summary>
    /// The browser of the workbook reader: shows the HTML of the reader's page each time the view model asks for it.
    /// </summary>
    internal sealed class GuidedHelpWebBrowserControl : ContentControl, IDisposable
    {
        private readonly HtmlGuidedHelpReaderViewModel _viewModel;
        private readonly WebBrowser _browser = new WebBrowser();

        /// <summary>Initializes a new instance of the <see cref="GuidedHelpWebBrowserControl"/> class.</summary>
        /// <param name="viewModel">The reader's view model.</param>
        /// <param name="host">The composition host.</param>
        public GuidedHelpWebBrowserControl(HtmlGuidedHelpReaderViewModel viewModel, ICompositionHost host)
        {
            _viewModel = viewModel;
            Host = host;
            Content = _browser;
            _viewModel.PageLoadRequested += OnPageLoadRequested;
            OnPageLoadRequested(_viewModel, EventArgs.Empty);
        }

        /// <summary>Gets the composition host.</summary>
        public ICompositionHost Host { get; }

        /// <inheritdoc />
        public void Dispose()
        {
            _viewModel.PageLoadRequested -= OnPageLoadRequested;
            _browser.Dispose();
        }

        private void OnPageLoadRequested(object sender, EventArgs e)
        {
            var page = _viewModel.CurrentPage;
            if (page != null)
            {
                _browser.NavigateToString(string.IsNullOrEmpty(page.Html) ? "<html></html>" : page.Html);
            }
        }
    }
}

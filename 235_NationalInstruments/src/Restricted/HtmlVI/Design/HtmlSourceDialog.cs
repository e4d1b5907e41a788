/*
 * Hosts an HTML source editor for an HTML VI's front panel inside a WellaVan control, talking to
 * page script through an IHtmlBridge with named events. When the browser is ready, it sends the
 * panel's current source as a JSON string. The page reports edits through "ReceivedChanges", which
 * are reparsed to update the error list, the OK button, the title and the edit count. OK asks the
 * page to "ApplyChanges", and the page's "ReceivedFinalChanges" reply writes the parsed HTML back
 * into the panel model and closes the dialog. Every close path goes through CloseHtmlSourceDialog,
 * which disposes the browser and logs usage metadata.
 */
using HtmlAgilityPack;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.HtmlControls.Design;
using NationalInstruments.HtmlVI.SourceModel;
using NationalInstruments.LabVIEW.HtmlVI.Resources;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.UsageDataLogging;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.WebServer;
using HtmlGenerationHelpers = NationalInstruments.HtmlVI.SourceModel.HtmlGenerationHelpers;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Json;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace NationalInstruments.Restricted.HtmlVI.Design
{
    /// <summary>
    /// HTML (source) Editor dialog
    /// </summary>
    public partial class HtmlSourceDialog : BaseWindow
    {
        /// <summary>
        /// Logged as the CloseMode metadata; only Ok sets DialogResult to true.
        /// </summary>
        internal enum CloseMode
        {
            Ok,
            Cancel,
            Close
        }

        private HtmlVIDocument Document { get; }

        /// <summary>
        /// The casts assume the document's definition is a VirtualInstrument whose front panel is
        /// an HtmlFrontPanel; any other type throws InvalidCastException.
        /// </summary>
        private HtmlFrontPanel SourcePanelModel => (HtmlFrontPanel)((VirtualInstrument)Document.Definition).FrontPanel;

        internal WellaVan Browser { get; set; }

        internal IHtmlBridge Bridge { get; set; }

        private bool HasError { get; set; } = false;

        private bool HasChanges { get; set; } = false;

        /// <summary>
        /// Counts change messages that reported pending changes, not distinct edits.
        /// </summary>
        private uint NumberOfEdits { get; set; } = 0;

        /// <summary>
        /// Size comes from the main window before InitializeComponent; for example, a 1000 by 800
        /// owner gives a 600 by 600 dialog.
        /// </summary>
        public HtmlSourceDialog(HtmlVIDocument document)
        {
            Document = document;
            Owner = Application.Current.MainWindow;
            Width = Owner.ActualWidth * 0.6;
            Height = Owner.ActualHeight * 0.75;
            Title = CreateDialogTitle();

            // Must run before CreateAndInitializeBrowser, which reads PART_WebBrowserGrid.
            InitializeComponent();

            Browser = CreateAndInitializeBrowser();
            PART_WebBrowserGrid.Children.Add(Browser);
            // Bridge must exist before RegisterToReceiveSource, because that method uses
            // null-conditional calls and would otherwise register nothing.
            Bridge = new HtmlBridge(Browser);

            RegisterToReceiveSource(ReceiveSource, ReceiveFinalSource);
        }

        private WellaVan CreateAndInitializeBrowser()
        {
            WellaVan browser = new WellaVan();
            WellaVan.SetExcludeDefaultJavaScriptUtilities(browser, true);
            browser.InitialUrlForCreation = Document.Host.GetSharedExportedValue<NationalInstruments.VI.WebServer.VIHttpContentProvider>().SourcePanelUri.AbsoluteUri;
            browser.Focusable = true;
            browser.InitialViewWidthForCreation = (int)PART_WebBrowserGrid.ActualWidth;
            browser.InitialViewHeightForCreation = (int)PART_WebBrowserGrid.ActualHeight;

            // The ready handler is attached before ActivateBrowser, so it is already in place when
            // activation starts.
            browser.BrowserReady += SourceBrowserViewCreated;
            browser.ActivateBrowser();

            AssignKeysToFilters(browser);

            VisualTreeWalker.SetHitTestStop(browser, true);
            Panel.SetZIndex(browser, -1);

            return browser;
        }

        /// <summary>
        /// Each event is unregistered before it is registered, so calling this again replaces the
        /// handlers instead of stacking them.
        /// </summary>
        internal void RegisterToReceiveSource(
            Action<IHtmlBridge, string> receiveSource,
            Action<IHtmlBridge, string> receiveFinalSource
          )
        {
            Bridge?.UnregisterEvent("ReceivedChanges");
            Bridge?.RegisterEvent<string>("ReceivedChanges", receiveSource);

            Bridge?.UnregisterEvent("ReceivedFinalChanges");
            Bridge?.RegisterEvent<string>("ReceivedFinalChanges", receiveFinalSource);
        }

        /// <summary>
        /// A null or empty source sends nothing. Otherwise the send is dispatched on the host
        /// dispatcher, and JsonPrimitive turns the source into a quoted, escaped JSON string
        /// literal.
        /// </summary>
        private void SourceBrowserViewCreated(object sender, EventArgs eventArgs)
        {
            string code = SourcePanelModel.Source;

            if (!string.IsNullOrEmpty(code))
            {
                Document.Host.Dispatcher.BeginInvokeIfNecessary(PlatformDispatcher.AsyncOperationAlwaysValid, () =>
                {
                    string sourceAsJsonString = new JsonPrimitive(code).ToString();
                    Bridge?.SendEventToJS("SourcePanelInitialize", sourceAsJsonString);
                }, nameof(SourceBrowserViewCreated));
            }
        }

        /// <summary>
        /// Adds the shared panel-editor keys and then a fixed list of extra gestures to the
        /// browser's filter.
        /// </summary>
        private static void AssignKeysToFilters(WellaVan browser)
        {
            foreach (KeyGesture key in PanelDocumentEditControl.FilteredKeys)
            {
                browser.AddKeyToFilter(key);
            }

            browser.AddKeyToFilter(new KeyGesture(Key.R, ModifierKeys.Control | ModifierKeys.Shift));
            browser.AddKeyToFilter(new KeyGesture(Key.F, ModifierKeys.Control | ModifierKeys.Shift));
            browser.AddKeyToFilter(new KeyGesture(Key.Tab)); // Removes focus from web browser on tab
            browser.AddKeyToFilter(new KeyGesture(Key.F, ModifierKeys.Control));
            browser.AddKeyToFilter(new KeyGesture(Key.G, ModifierKeys.Control));
            browser.AddKeyToFilter(new KeyGesture(Key.G, ModifierKeys.Control | ModifierKeys.Shift));
            browser.AddKeyToFilter(new KeyGesture(Key.F3));
            browser.AddKeyToFilter(new KeyGesture(Key.F3, ModifierKeys.Shift));
        }

        /// <summary>
        /// Expects a JSON object with a string "source" and a bool "hasPendingChanges"; a missing
        /// or mistyped field makes the cast throw. Any parse error disables OK. For example,
        /// messages with hasPendingChanges true, true, false leave NumberOfEdits at 2 and
        /// HasChanges false.
        /// </summary>
        internal void ReceiveSource(IHtmlBridge bridge, string jsonChanges)
        {
            JsonValue mappedMessage = JsonValue.Parse(jsonChanges);
            string document = (string)mappedMessage["source"];
            bool hasPendingChanges = (bool)mappedMessage["hasPendingChanges"];
            HtmlDocument htmlDocument = HtmlGenerationHelpers.CreateHtmlDocument();
            htmlDocument.LoadHtml(document);
            IEnumerable<HtmlParseError> errors = htmlDocument.ParseErrors;
            if (errors.Any())
            {
                UpdateHtmlErrors(errors);
                _okButton.IsEnabled = false;
                HasError = true;
            }
            else
            {
                ClearHtmlErrors();
                _okButton.IsEnabled = true;
                HasError = false;
            }

            UpdateDialogOnPendingChanges(hasPendingChanges);
            NumberOfEdits = hasPendingChanges ? NumberOfEdits+1 : NumberOfEdits;
            HasChanges = hasPendingChanges;
        }

        /// <summary>
        /// A trailing " *" in the title and the visible text block both mark unapplied edits.
        /// </summary>
        private void UpdateDialogOnPendingChanges(bool hasPendingChanges)
        {
            if (hasPendingChanges)
            {
                Title = CreateDialogTitle() + " *";

                _pendingEditsTextBlock.Visibility = Visibility.Visible;
            }
            else
            {
                Title = CreateDialogTitle();
                _pendingEditsTextBlock.Visibility = Visibility.Collapsed;
            }
        }

        private string CreateDialogTitle()
        {
            return string.Format(
                CultureInfo.CurrentCulture,
                HtmlSourceDialogStrings.HtmlSourcePanelDialog_Title,
                Document.DocumentName);
        }

        /// <summary>
        /// The panel model is rewritten only when the page reports pending changes, but the dialog
        /// always closes as Ok, so OK with no edits closes without touching the model.
        /// </summary>
        internal void ReceiveFinalSource(IHtmlBridge bridge, string jsonChanges)
        {
            JsonValue mappedMessage = JsonValue.Parse(jsonChanges);
            string document = (string)mappedMessage["source"];
            if ((bool)mappedMessage["hasPendingChanges"])
            {
                HtmlDocument htmlDocument = HtmlGenerationHelpers.CreateHtmlDocument();
                htmlDocument.LoadHtml(document);
                SourcePanelModel.UpdateFromModifiedPage(htmlDocument);
            }
            CloseHtmlSourceDialog(CloseMode.Ok);
        }

        /// <summary>
        /// Each parse error becomes an object with Line, LinePosition and Reason, and all of them
        /// are sent as one JSON array; ClearHtmlErrors sends an empty array.
        /// </summary>
        internal void UpdateHtmlErrors(IEnumerable<HtmlParseError> errors)
        {
            IList<JsonValue> errorList = new List<JsonValue>();
            foreach (HtmlParseError error in errors)
            {
                JsonObject newError = new JsonObject();
                newError.Add("Line", error.Line);
                newError.Add("LinePosition", error.LinePosition);
                newError.Add("Reason", error.Reason);
                errorList.Add(newError);
            }
            Bridge.SendEventToJS("UpdateErrors", new JsonArray(errorList).ToString());
        }

        private void ClearHtmlErrors()
        {
            Bridge.SendEventToJS("UpdateErrors", new JsonArray(Enumerable.Empty<JsonValue>()).ToString());
        }

        /// <summary>
        /// The dialog does not close here; ReceiveFinalSource closes it once the page replies. OK
        /// is re-enabled only by a later ReceiveSource with no errors.
        /// </summary>
        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            // A change was triggered, the OK button should be disabled until the new message arrives
            _okButton.IsEnabled = false;

            Bridge.SendEventToJS("ApplyChanges");
        }
        private void CancelButton_Click(object sender, RoutedEventArgs e) => CloseHtmlSourceDialog(CloseMode.Cancel);

        protected override void OnCloseButtonClick()
        {
            CloseHtmlSourceDialog(CloseMode.Close);
        }

        internal void CloseHtmlSourceDialog(CloseMode closeMode)
        {
            // The bounds are read before the window is closed, and the other logged values are
            // read from state that Close and Cleanup leave in place.
            Rect windowSize = this.RestoreBounds;
            this.DialogResult = closeMode == CloseMode.Ok;
            Close();
            Cleanup();

            // Every logged value is formatted with the invariant culture where a culture applies.
            UserActionMetadata logData = UserActionMetadataHelper.Create("Close", CommandSourceType.None, "HtmlSourceDialog");
            logData.AddCustomMetadata("CloseMode", closeMode.ToString());
            logData.AddCustomMetadata("WindowBounds", windowSize.ToString(CultureInfo.InvariantCulture));
            logData.AddCustomMetadata("WindowState", this.WindowState.ToString());
            logData.AddCustomMetadata("HasError", HasError.ToString(CultureInfo.InvariantCulture));
            logData.AddCustomMetadata("HasChanges", HasChanges.ToString(CultureInfo.InvariantCulture));
            logData.AddCustomMetadata("NumberOfEdits", NumberOfEdits.ToString(CultureInfo.InvariantCulture));
            UserActionUsageEvent.LogUserAction(logData);
        }

        /// <summary>
        /// The bridge is dropped before the browser is disposed; the null check on Browser means a
        /// second call does nothing.
        /// </summary>
        private void Cleanup()
        {
            Bridge = null;
            if (Browser != null)
            {
                Browser.Dispose();
                Browser = null;
            }
        }
    }
}

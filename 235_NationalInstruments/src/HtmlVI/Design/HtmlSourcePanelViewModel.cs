using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.HtmlVI.SourceModel;
using NationalInstruments.Restricted.HtmlVI.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using System;
using System.Json;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.HtmlVI.Design
{
    /// <summary>
    /// ViewModel for the Html Source Panel
    /// </summary>
    public class HtmlSourcePanelViewModel : NonVisualUIViewModel
    {
        private readonly HtmlFrontPanel _model;
        private string _source;
        /// <summary>
        /// Resolved through the edit control on every use; this is null when DocumentEditor is
        /// unset.
        /// </summary>
        private IHtmlBridge Bridge => DocumentEditor?.QueryService<IHtmlBridge>().FirstOrDefault();

        /// <summary>
        /// Constructor for the Html source panel ViewModel
        /// </summary>
        /// <param name="model">The model to be viewed by this view model</param>
        public HtmlSourcePanelViewModel(HtmlFrontPanel model) : base(model)
        {
            _model = model;
            // A weak listener, so the front panel does not keep this view model alive; Removed
            // detaches it.
            WeakEventManagerBase<HtmlFrontPanel, HtmlFrontPanelSourcePropertyChangedEventManager>.AddListener(_model, this);
        }

        /// <inheritdoc/>
        public new DocumentEditControl DocumentEditor { get; set; }

        /// <inheritdoc/>
        public override object CreateView()
        {
            return new Canvas() { Name = "SourceCanvas" };
        }

        /// <inheritdoc/>
        public override void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
        }

        /// <inheritdoc/>
        public override void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
        }

        /// <inheritdoc/>
        public override void Removed()
        {
            base.Removed();
            WeakEventManagerBase<HtmlFrontPanel, HtmlFrontPanelSourcePropertyChangedEventManager>.RemoveListener(_model, this);
        }

        /// <inheritdoc/>
        public override bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            if (managerType == typeof(HtmlFrontPanelSourcePropertyChangedEventManager))
            {
                HandleFrontPanelSourcePropertyChange();
                return true;
            }
            return base.ReceiveWeakEvent(managerType, sender, e);
        }

        /// <summary>
        /// Handles initialization of the Html source panel
        /// </summary>
        public void Initialize()
        {
            OnInitialized();
            HandleFrontPanelSourcePropertyChange();
            // The source comes back from the page as a JSON-encoded string.
            Bridge?.RegisterEvent<string>("SendSourceBack", ReceiveSource);
        }

        /// <summary>
        /// Javascript's, means of updating the source model
        /// You can see this by editing the html source panel's source and seeing it update the front panel. 
        /// </summary>
        /// <param name="bridge">The designer bridge for communication to javascript that's been sent back from the source panel </param>
        /// <param name="sourceJSON">The Source updates sent from Javascript</param>
        private void ReceiveSource(IHtmlBridge bridge, string sourceJSON)
        {
            // The payload is a JSON string literal, and the cast unescapes it.
            JsonValue parsedSource = JsonValue.Parse(sourceJSON);
            // Caching the text before updating the model means a resulting source change equal to
            // it is not sent back to the page.
            _source = (string)parsedSource;

            var source = HtmlGenerationHelpers.CreateHtmlDocument();
            source.LoadHtml(_source);
            _model.UpdateFromModifiedPage(source);
        }

        // Pushes updates to the source panel
        private void HandleFrontPanelSourcePropertyChange()
        {
            string source = _model.Source;
            // Empty source, or source that matches what the page last sent, is not pushed.
            if (!string.IsNullOrEmpty(source) && source != _source)
            {
                // The push runs on the host dispatcher.
                DocumentEditor?.Host.Dispatcher.BeginInvokeIfNecessary(PlatformDispatcher.AsyncOperationAlwaysValid, () =>
                {
                    // This string manipulation is some trick to keep JSON on Javascript's side from treating our escape characters as actual escape characters.
                    // JSON's Parse() takes the string and will parse them into characters that have munged up Javascript into not knowing what to do and throwing.
                    string modifiableSource = new JsonPrimitive(source).ToString();
                    Bridge?.SendEventToJS("SourcePanelUpdate", modifiableSource);
                },
                "HandleFrontPanelSourcePropertyChange");
            }
        }

        /// <summary>
        /// Applies whatever changes are made to the HTML source panel and sends it to Javascript.
        /// </summary>
        public void ApplyChanges()
        {
            Bridge.SendEventToJS("ApplyChanges");
        }
    }
}

/*
 * Keeps a hyperlink control, drawn by the editor's HTML browser, in step with its source model at
 * design time. Property, font and read-only changes become JSON through HtmlGenerator and are sent
 * through an HtmlConnectionHelper. The constructor creates that helper, and visual-tree, insertion
 * and user-interaction events are forwarded to it too. The WPF side is an empty Control wrapped in
 * an HtmlContentPresenter bound to the design browser. SetProperty passes only the four position
 * and size properties to the base class, text editing is off, and the control resizes in all
 * directions.
 */
using System.Json;
using System.Linq;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Design;
using NationalInstruments.Controls.LabVIEW.Design;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.HtmlControls.Resources;
using NationalInstruments.HtmlVI.Design;
using NationalInstruments.HtmlVI.SourceModel;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.PanelCommon;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.HtmlControls.Design
{
    public class HtmlHyperlinkControlViewModel : HyperlinkControlViewModel, IHtmlViewModel, IAllowedInHtmlArrays
    {
        /// <summary>
        /// Created once in the constructor and never replaced, so ConnectionHelper returns the same
        /// instance for the whole lifetime.
        /// </summary>
        private HtmlConnectionHelper _connectionHelper;

        private object _specialView;

        /// <summary>
        /// Set before the base call on add and cleared after the base call on removal, so base code
        /// sees true during both transitions.
        /// </summary>
        private bool _isInVisualTree;

        public bool IsInVisualTree
        {
            get { return _isInVisualTree; }
        }

        public IHtmlConnectionHelper ConnectionHelper
        {
            get { return _connectionHelper; }
        }

        /// <summary>
        /// Throws InvalidCastException unless the element is a HyperlinkControlModel;
        /// AddElementToHtml and UserInteractionChanged later need the narrower
        /// HtmlHyperlinkControlModel.
        /// </summary>
        public HtmlHyperlinkControlViewModel(Element model)
            : base(((HyperlinkControlModel)model))
        {
            _connectionHelper = new HtmlConnectionHelper((IHtmlComponentViewModel)this);
        }

        protected override void OnInitialized()
        {
            base.OnInitialized();

            // FirstOrDefault gives null when the editor offers no bounds update service, and then
            // the control is not registered.
            IHtmlBoundsUpdateEventService boundsUpdateEventService = this.DocumentEditor.QueryService<IHtmlBoundsUpdateEventService>().FirstOrDefault();
            if (boundsUpdateEventService != null)
            {
                boundsUpdateEventService.RegisterForBoundsUpdates(this);
            }
        }

        public override object CreateView()
        {
            // The field is cleared before the test, so every call builds and returns a fresh empty
            // Control; visible content comes from the browser through CreateEditingPresenter.
            _specialView = null;
            if (_specialView == null)
            {
                _specialView = new Control();
            }

            return _specialView;
        }

        public void UpdateReadOnly()
        {
            JsonObject propertyJson;
            HtmlGenerationContext context = new HtmlGenerationContext(HtmlGenerationHints.LVIConsumingRuntime);
            // If generation fails, nothing is sent and the browser keeps its previous read-only
            // state.
            if (HtmlGenerator.TryGenerateReadOnlyJson(Model, context, out propertyJson))
            {
                ConnectionHelper.UpdateProperty(propertyJson);
            }
        }

        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            // Only a directionality change on this control's own model refreshes the read-only
            // JSON, and that happens before the base handles the change.
            if (modelElement == Model && propertyName == IDirectionalControlConstants.DirectionalityName)
            {
                UpdateReadOnly();
            }

            // Set true just before the test, so the base handler runs for every change.
            _callBaseModelPropertyChanged = true;

            if (_callBaseModelPropertyChanged)
            {
                base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
            }
        }

        /// <summary>
        /// Steps run in order: send the property's JSON to the browser, let OnSetProperty act with
        /// the helper, then give layout properties to the base. For example, Width is sent as JSON
        /// and also updates the base view, while any other property goes only to the browser.
        /// </summary>
        protected override void SetProperty(PropertySymbol identifier, object value)
        {
            JsonObject propertyJson;
            HtmlGenerationContext context;

            // ExtrasSymbol is never sent, and nothing is sent while the proxied object is still
            // initializing.
            if (identifier != HtmlHyperlinkControlModel.ExtrasSymbol && !IsInitializingProxiedObject)
            {
                context = new HtmlGenerationContext(HtmlGenerationHints.LVIConsumingRuntime);
                if (HtmlGenerator.TryGeneratePropertyJson(Model, identifier, context, out propertyJson))
                {
                    ConnectionHelper.UpdateProperty(propertyJson);
                }
            }

            this.OnSetProperty(identifier, value, ConnectionHelper);

            // Exact, case-sensitive name comparison.
            if (identifier.Name == "Width" || identifier.Name == "Height" || identifier.Name == "Left" || identifier.Name == "Top")
            {
                // setting these would override css definitions coming from the browser
                base.SetProperty(identifier, value);
            }
        }
        bool _callBaseModelPropertyChanged;

        /// <summary>
        /// Skips the JSON push and the name filter, so any property reaches base.SetProperty
        /// directly.
        /// </summary>
        public void DoSetProperty(PropertySymbol identifier, object value)
        {
            base.SetProperty(identifier, value);
        }

        public bool CanSetToControl
        {
            get
            {
                return true;
            }
        }

        public void AddElementToHtml()
        {
            // Throws for any element that is not an HtmlHyperlinkControlModel.
            HtmlHyperlinkControlModel element = (HtmlHyperlinkControlModel)Element;
            _connectionHelper.AddElementToHtml(element);
        }

        protected override void OnAddedToVisualTree()
        {
            _isInVisualTree = true;
            base.OnAddedToVisualTree();
            // The helper hears of the addition only after the base has finished it.
            _connectionHelper.OnAddedToVisualTree();
        }

        public override void BeginInteractiveOperation(InteractiveOperationKind kind)
        {
            // The base operation starts before the browser is told; EndInteractiveOperation keeps
            // the same base-first order.
            base.BeginInteractiveOperation(kind);
            UserInteractionChanged(kind, ConnectionHelperUserInteractionEvent.Start);
        }

        public override void EndInteractiveOperation(InteractiveOperationKind kind)
        {
            base.EndInteractiveOperation(kind);
            UserInteractionChanged(kind, ConnectionHelperUserInteractionEvent.End);
        }

        // Used if the hyperlink control has an associated label.  Let it know to send an update when user interaction begins or ends.
        private void UserInteractionChanged(InteractiveOperationKind operationKind, ConnectionHelperUserInteractionEvent eventType)
        {
            // The control's own helper is told first; the label is told afterwards, and only if it
            // can be found.
            _connectionHelper.UserInteractionChanged(operationKind, eventType);

            HtmlHyperlinkControlModel hyperlinkControlModel = (HtmlHyperlinkControlModel)this.Element;
            IPanelLabel labelControl = hyperlinkControlModel.ToPanelControl().Label;
            // Yields null when there is no label or it is not an HtmlLabelModel; if no
            // IHtmlComponentViewModel results, only the control itself is notified.
            HtmlLabelModel labelModel = labelControl as HtmlLabelModel;
            IHtmlComponentViewModel labelViewModel = EditControl.TryGetViewModelForModel(labelModel) as IHtmlComponentViewModel;
            if (labelViewModel != null)
            {
                labelViewModel.ConnectionHelper.UserInteractionChanged(operationKind, eventType);
            }
        }

        protected override PlatformVisual CreateEditingPresenter(PlatformVisual proxiedElement)
        {
            IHtmlBrowser editorBrowser = null;
            // Without a document editor or an IHtmlBrowser service, the presenter gets a null
            // browser.
            if (DocumentEditor != null)
            {
                editorBrowser = DocumentEditor.QueryService<IHtmlBrowser>().FirstOrDefault();
            }
            return new HtmlContentPresenter((editorBrowser != null) ? editorBrowser.DesignBrowser : null, proxiedElement);
        }

        protected override void SetViewFontFromModel()
        {
            // The font is applied by sending JSON to the browser, not by setting WPF font
            // properties.
            HtmlGenerationContext context = new HtmlGenerationContext(HtmlGenerationHints.LVIConsumingRuntime);
            JsonObject propertyJson;
            if (HtmlGenerator.TryGenerateFontJson(Model, context, out propertyJson))
            {
                ConnectionHelper.UpdateProperty(propertyJson);
            }
        }

        // No editing
        public override bool CanEditText(PlatformVisual source)
        {
            return false;
        }

        /// <summary>
        /// Both EditText overloads return NullVisual and FinishEdit returns false, matching
        /// CanEditText, so no inline text editor opens.
        /// </summary>
        public override PlatformVisual EditText(PlatformVisual source)
        {
            return PlatformVisual.NullVisual;
        }

        public override PlatformVisual EditText(PlatformVisual source, TextEditorNavigation navigate)
        {
            return PlatformVisual.NullVisual;
        }

        public override bool FinishEdit(PlatformVisual source, TextEntryEditResult result)
        {
            return false;
        }

        public override void PreRemovedFromVisualTree()
        {
            base.PreRemovedFromVisualTree();
            _isInVisualTree = false;
            // The helper is notified after the base removal and after the flag is cleared.
            _connectionHelper.PreRemovedFromVisualTree();
        }

        /// <summary>
        /// Events raised by the browser element are accepted and ignored.
        /// </summary>
        public void HandleHtmlEvent(string eventName, JsonValue eventData)
        {
            // nothing to do
        }

        public ContentId Identifier
        {
            get
            {
                // Throws InvalidCastException if the element is not a Content; ElementServices
                // relies on the same cast.
                return ((Content)Element).Identifier;
            }
        }

        public IElementServices ElementServices
        {
            get
            {
                return ((Content)Element).ElementServices;
            }
        }

        public bool IsAllowedInArrays
        {
            get
            {
                // Keeps this control out of HTML arrays.
                return false;
            }
        }
        public override bool CanCustomize
        {
            get
            {
                return false;
            }
        }

        public override bool Resizable { get { return true; } } // The default view for HyperlinkControlViewModel is non resizable for LV builtin. But HTML can be resizable.

        /// <summary>
        /// Together with Resizable, this allows resizing in every direction.
        /// </summary>
        public override ResizeDirections ResizeDirections { get { return ResizeDirections.All; } }

        /// <summary>
        /// Auto-sizing is off, which fits a control the user resizes freely.
        /// </summary>
        protected override bool ViewAutoSize { get { return false; } } 
        
        public override ViewSizeMode ViewSizeMode 
        {
            get { return ViewSizeMode.AllowUserInteraction; }
        }
    }
}

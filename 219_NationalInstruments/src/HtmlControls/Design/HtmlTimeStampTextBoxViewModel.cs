/*
 * Presents a time stamp text box on the design surface as an HTML element, with a plain Control as
 * the WPF view. SetProperty turns property changes into JSON and sends them through
 * HtmlConnectionHelper, and forwards only position and size to the base view model. Visual tree
 * entry, removal and interactive operations are passed to the helper and to the helper of the
 * control's label, and the font is sent only to HTML. Several base features are switched off,
 * among them fractional seconds and the format and interval configuration commands.
 */
using System.Collections.Generic;
using System.Json;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls.Design;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.HtmlVI.Design;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.PanelCommon;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using HtmlLabelModel = NationalInstruments.VI.SourceModel.HtmlLabelModel;

namespace NationalInstruments.HtmlControls.Design
{
    public class HtmlTimeStampTextBoxViewModel : TimeStampTextBoxViewModel, IHtmlViewModel, IAllowedInHtmlArrays
    {
        /// <summary>
        /// Link to the HTML element; it is created in the constructor and used for all updates and
        /// events.
        /// </summary>
        private HtmlConnectionHelper _connectionHelper;
        private bool _isInVisualTree;
        private object _specialView;
        private bool _callBaseModelPropertyChanged;

        public bool IsInVisualTree => _isInVisualTree;

        public IHtmlConnectionHelper ConnectionHelper => _connectionHelper;

        public HtmlTimeStampTextBoxViewModel(Element model)
            : base(model)
        {
            _connectionHelper = new HtmlConnectionHelper(this);
        }

        protected override void OnInitialized()
        {
            base.OnInitialized();
            // Registration is skipped when the editor offers no bounds update service.
            IHtmlBoundsUpdateEventService service = DocumentEditor.QueryService<IHtmlBoundsUpdateEventService>().FirstOrDefault();
            if (service != null)
            {
                service.RegisterForBoundsUpdates(this);
            }
        }

        /// <summary>
        /// Always returns a new empty Control as the WPF view; no text box is built on the WPF
        /// side.
        /// </summary>
        public override object CreateView()
        {
            _specialView = null;

            if (_specialView == null)
            {
                _specialView = new Control();
            }
            return _specialView;
        }

        public void UpdateReadOnly()
        {
            JsonObject json;
            var hgc = new HtmlGenerationContext(HtmlGenerationHints.IncludeElementDependencies);
            if (HtmlGenerator.TryGenerateReadOnlyJson(Model, hgc, out json))
            {
                ConnectionHelper.UpdateProperty(json);
            }
        }

        public override void ModelPropertyChanged(Element modelElement, string propertyName,
            TransactionItem transactionItem)
        {
            // A directionality change on this control refreshes the read-only JSON; the base
            // handler then runs for every change.
            if ((modelElement == Model) && (propertyName == IDirectionalControlConstants.DirectionalityName))
            {
                UpdateReadOnly();
            }
            _callBaseModelPropertyChanged = true;
            if (_callBaseModelPropertyChanged)
            {
                base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
            }
        }

        /// <summary>
        /// Sends JSON for every property except the Extras symbol and those set while the proxied
        /// object is being initialized. Only Width, Height, Left and Top then reach the base, so
        /// other properties change only the HTML element on this path.
        /// </summary>
        protected override void SetProperty(PropertySymbol identifier, object value)
        {
            if (identifier != NationalInstruments.VI.SourceModel.HtmlTimeStampTextBoxModel.ExtrasSymbol
                && !IsInitializingProxiedObject)
            {
                JsonObject result;
                var hgc = new HtmlGenerationContext(HtmlGenerationHints.IncludeElementDependencies);
                if (HtmlGenerator.TryGeneratePropertyJson(Model, identifier, hgc, out result))
                {
                    ConnectionHelper.UpdateProperty(result);
                }
            }

            // Shared HTML handling runs for every property, after the JSON has been sent.
            HtmlViewModelExtensions.OnSetProperty(this, identifier, value, ConnectionHelper);

            switch (identifier.Name)
            {
                case "Width":
                case "Height":
                case "Left":
                case "Top":
                    base.SetProperty(identifier, value);
                    break;
            }
        }

        /// <summary>
        /// Direct path to the base for callers that must apply a property the override would filter
        /// out.
        /// </summary>
        public void DoSetProperty(PropertySymbol identifier, object value)
        {
            base.SetProperty(identifier, value);
        }

        public bool CanSetToControl
        {
            get { return true; }
        }

        public void AddElementToHtml()
        {
            // Element must be an HtmlTimeStampTextBoxModel or the cast throws.
            HtmlTimeStampTextBoxModel hnm = (HtmlTimeStampTextBoxModel)Element;
            _connectionHelper.AddElementToHtml(hnm);
        }

        protected override void OnAddedToVisualTree()
        {
            _isInVisualTree = true;
            base.OnAddedToVisualTree();
            _connectionHelper.OnAddedToVisualTree();
        }

        public override void BeginInteractiveOperation(InteractiveOperationKind kind)
        {
            base.BeginInteractiveOperation(kind);
            UserInteractionChanged(kind, ConnectionHelperUserInteractionEvent.Start);
        }

        public override void EndInteractiveOperation(InteractiveOperationKind kind)
        {
            base.EndInteractiveOperation(kind);
            UserInteractionChanged(kind, ConnectionHelperUserInteractionEvent.End);
        }

        /// <summary>
        /// The start and end of an interactive operation go to this helper. When the control's
        /// label has an IHtmlViewModel, they also go to the label's helper, so both HTML elements
        /// receive the same interaction events.
        /// </summary>
        private void UserInteractionChanged(InteractiveOperationKind operationKind, ConnectionHelperUserInteractionEvent eventType)
        {
            _connectionHelper.UserInteractionChanged(operationKind, eventType);
            HtmlLabelModel labelModel;
            labelModel = ((HtmlTimeStampTextBoxModel)Element).ToPanelControl().Label as HtmlLabelModel;
            var viewModelForModel = EditControl.TryGetViewModelForModel(labelModel) as IHtmlViewModel;
            viewModelForModel?.ConnectionHelper.UserInteractionChanged(operationKind, eventType);
        }

        protected override PlatformVisual CreateEditingPresenter(PlatformVisual proxiedElement)
        {
            // Null when there is no editor or no browser service, and the presenter then gets a
            // null design browser.
            IHtmlBrowser htmlBrowser = null;
            if (DocumentEditor != null)
            {
                htmlBrowser = DocumentEditor.QueryService<IHtmlBrowser>().FirstOrDefault();
            }
            return new HtmlContentPresenter(htmlBrowser?.DesignBrowser, (FrameworkElement)proxiedElement);
        }

        /// <summary>
        /// The base method is not called, so the font is sent only to the HTML element as JSON, and
        /// only when generation succeeds.
        /// </summary>
        protected override void SetViewFontFromModel()
        {
            JsonObject result;
            var hgc = new HtmlGenerationContext(HtmlGenerationHints.IncludeElementDependencies);
            if (HtmlGenerator.TryGenerateFontJson(Model, hgc, out result))
            {
                ConnectionHelper.UpdateProperty(result);
            }
        }

        public override void PreRemovedFromVisualTree()
        {
            base.PreRemovedFromVisualTree();
            // Cleared after the base removal, the reverse of OnAddedToVisualTree, which sets it
            // before the base runs.
            _isInVisualTree = false;
            _connectionHelper.PreRemovedFromVisualTree();
        }

        /// <summary>
        /// Events raised by the HTML element are accepted and not acted on.
        /// </summary>
        public void HandleHtmlEvent(string eventName, JsonValue eventData)
        {
        }

        public ContentId Identifier => ((Content) Element).Identifier;

        public IElementServices ElementServices => ((Element) ((Content) Element)).ElementServices;

        public bool IsAllowedInArrays => true;

        /// <summary>
        /// These overrides turn off customizing, fractional seconds, the base view helper and
        /// height changes that follow font size.
        /// </summary>
        public override bool CanCustomize => false;
        protected override bool SupportsFractionalSeconds => false;
        protected override bool ShouldCreateViewHelper => false;
        protected override bool ShouldUpdateHeightWhenFontSizeChanges => false;

        /// <summary>
        /// Builds the base commands, then removes the interval binding command and the format
        /// command from the configuration pane content.
        /// </summary>
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);
            using (context.AddConfigurationPaneContent())
            {
                context.Remove(NumericDesignerCommands.BindTimeStampIntervalCommand);
                context.Remove(NumericDesignerCommands.TimeStampTextBoxFormatCommand);
            }
        }
    }
}

/*
 * Shows an image loaded from a URL in the editor's HTML browser, driven from its source model at
 * design time. It follows the pattern of the other HTML view models: model property, read-only and
 * interaction changes become JSON or notifications sent through an HtmlConnectionHelper. That
 * helper is created in the constructor and told when the control enters or leaves the visual tree.
 * The WPF view is an empty Control inside an HtmlContentPresenter, with a simple-image resource as
 * foreground. The configuration pane extends the base pane: the font subgroup is removed, and an
 * alternate-text field and a four-way stretch mode choice are added.
 */
using System.Json;
using System.Linq;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.HtmlVI.Design;
using NationalInstruments.HtmlVI.SourceModel;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.PanelCommon;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.Controls.Shell;
using NationalInstruments.HtmlControls.Resources;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer;
using NationalInstruments.Shell;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.HtmlControls.Design
{
    public class HtmlUrlImageViewModel : PanelControlViewModel, IHtmlViewModel, IAllowedInHtmlArrays
    {
        /// <summary>
        /// Created once in the constructor and kept for the whole lifetime, so every forwarded
        /// event reaches the same helper.
        /// </summary>
        private HtmlConnectionHelper _connectionHelper;

        private object _specialView;

        /// <summary>
        /// Binds AlternateSymbol to a text box in the configuration pane; CreateCommandContent
        /// places it in the Settings group.
        /// </summary>
        public static readonly PropertySymbolCommand BindHtmlUrlImageAlternateCommand =
            new PropertySymbolCommand(HtmlUrlImageModel.AlternateSymbol, NationalInstruments.Shell.UIModelPropertySymbolDataModel.GetCreator())
            {
                LabelTitle = LocalizedStrings.HtmlUrlImageCommands_AlternateTitle,
                UIType = "textBox",
                UniqueId = "NI.StringCommands:BindHTMLUrlImageAlternateCommand"
            };
      
        /// <summary>
        /// Set true before the base add and cleared only after the base removal completes.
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
        /// The cast accepts any PanelControlModel, but AddElementToHtml and UserInteractionChanged
        /// later cast to HtmlUrlImageModel and throw for other panel controls.
        /// </summary>
        public HtmlUrlImageViewModel(Element model)
            : base(((PanelControlModel)model))
        {
            _connectionHelper = new HtmlConnectionHelper((IHtmlComponentViewModel)this);
        }

        protected override void OnInitialized()
        {
            base.OnInitialized();

            // When no bounds update service is registered, FirstOrDefault yields null and the
            // control does not subscribe.
            IHtmlBoundsUpdateEventService boundsUpdateEventService = this.DocumentEditor.QueryService<IHtmlBoundsUpdateEventService>().FirstOrDefault();
            if (boundsUpdateEventService != null)
            {
                boundsUpdateEventService.RegisterForBoundsUpdates(this);
            }
        }

        public override object CreateView()
        {
            // The reset makes the null test always pass, so a new empty Control is returned on
            // each call.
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
            // Sends read-only JSON only when the generator succeeds; otherwise the browser state
            // is left as it was.
            if (HtmlGenerator.TryGenerateReadOnlyJson(Model, context, out propertyJson))
            {
                ConnectionHelper.UpdateProperty(propertyJson);
            }
        }

        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            // The read-only refresh runs only for a directionality change on this control's own
            // model, before the base sees it.
            if (modelElement == Model && propertyName == IDirectionalControlConstants.DirectionalityName)
            {
                UpdateReadOnly();
            }

            // Because it is set just before the test, the base handler is always invoked.
            _callBaseModelPropertyChanged = true;

            if (_callBaseModelPropertyChanged)
            {
                base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
            }
        }

        /// <summary>
        /// First the property's JSON goes to the browser, then OnSetProperty runs with the helper,
        /// and last only layout properties reach the base. For example, changing Left reaches both
        /// the browser and the base, while any other property reaches only the browser.
        /// </summary>
        protected override void SetProperty(PropertySymbol identifier, object value)
        {
            JsonObject propertyJson;
            HtmlGenerationContext context;

            // Skips ExtrasSymbol and anything set while the proxied object is still initializing.
            if (identifier != HtmlUrlImageModel.ExtrasSymbol && !IsInitializingProxiedObject)
            {
                context = new HtmlGenerationContext(HtmlGenerationHints.LVIConsumingRuntime);
                if (HtmlGenerator.TryGeneratePropertyJson(Model, identifier, context, out propertyJson))
                {
                    ConnectionHelper.UpdateProperty(propertyJson);
                }
            }

            this.OnSetProperty(identifier, value, ConnectionHelper);
            
		    // Case-sensitive comparison against the four layout property names.
		    if (identifier.Name == "Width" || identifier.Name == "Height" || identifier.Name == "Left" || identifier.Name == "Top")
            {
                // setting these would override css definitions coming from the browser
                base.SetProperty(identifier, value);
            }
        }
        bool _callBaseModelPropertyChanged;

        /// <summary>
        /// Direct route to the base setter that bypasses both the JSON push and the name filter.
        /// </summary>
        public void DoSetProperty(PropertySymbol identifier, object value)
        {
            base.SetProperty(identifier, value);
        }

        public bool CanSetToControl
        {
            get
            {
                // Returns false, whereas the hyperlink and path selector view models return true.
                return false;
            }
        }

        public void AddElementToHtml()
        {
            // Throws InvalidCastException for any element other than HtmlUrlImageModel.
            HtmlUrlImageModel element = (HtmlUrlImageModel)Element;
            _connectionHelper.AddElementToHtml(element);
        }

        protected override void OnAddedToVisualTree()
        {
            _isInVisualTree = true;
            base.OnAddedToVisualTree();
            // The helper hears about the addition only after the base has completed it.
            _connectionHelper.OnAddedToVisualTree();
        }

        public override void BeginInteractiveOperation(InteractiveOperationKind kind)
        {
            base.BeginInteractiveOperation(kind);
            // Base operation first, browser notification second; EndInteractiveOperation mirrors
            // this.
            UserInteractionChanged(kind, ConnectionHelperUserInteractionEvent.Start);
        }

        public override void EndInteractiveOperation(InteractiveOperationKind kind)
        {
            base.EndInteractiveOperation(kind);
            UserInteractionChanged(kind, ConnectionHelperUserInteractionEvent.End);
        }


        private void UserInteractionChanged(InteractiveOperationKind operationKind, ConnectionHelperUserInteractionEvent eventType)
        {
            // The image's own helper is updated first, then its label's helper if one is
            // reachable.
            _connectionHelper.UserInteractionChanged(operationKind, eventType);


            HtmlUrlImageModel hyperlinkControlModel = (HtmlUrlImageModel)this.Element;
            IPanelLabel labelControl = hyperlinkControlModel.ToPanelControl().Label;
            // Null when there is no label or it is not an HtmlLabelModel; the label is then
            // skipped, as it is when the looked-up view model is not an IHtmlComponentViewModel.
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
            // With no editor or IHtmlBrowser service, the presenter is created with a null
            // browser.
            if (DocumentEditor != null)
            {
                editorBrowser = DocumentEditor.QueryService<IHtmlBrowser>().FirstOrDefault();
            }
            return new HtmlContentPresenter((editorBrowser != null) ? editorBrowser.DesignBrowser : null, proxiedElement);
        }

        protected override ResourceUri ForegroundUri
        {
            get
            {
                // The foreground comes from a fixed framework image resource, not from the URL.
                return new ResourceUri(typeof(PlatformFrameworkResourceKey), "Resources/Panel/SimpleImage");
            }
        }
        public override void PreRemovedFromVisualTree()
		{
			base.PreRemovedFromVisualTree();
			_isInVisualTree = false;
			// The helper is notified last, after the base removal and the flag reset.
			_connectionHelper.PreRemovedFromVisualTree();
		}

        /// <summary>
        /// Browser events are accepted without any action.
        /// </summary>
        public void HandleHtmlEvent(string eventName, JsonValue eventData)
        {
            // nothing to do
        }

        public ContentId Identifier
        {
            get
            {
                // Throws InvalidCastException when the element is not a Content; ElementServices
                // uses the same cast.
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
                // Keeps the URL image out of HTML arrays.
                return false;
            }
        }
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            // The base commands are added first, so the Remove below can take out the font
            // subgroup they contribute.
            base.CreateCommandContent(context);
            using (context.AddConfigurationPaneContent())
            {
                context.Remove(ContentFontSettingCommand.ContentFontSubgroupCommand);
                using (context.AddGroup(MocCommonCommands.SettingsRibbonGroupCommand))
                {
                    context.Add(BindHtmlUrlImageAlternateCommand);
                }
                using (context.AddGroup(ConfigurationPaneCommands.LayoutGroupCommand))
                {
                    // The four stretch modes appear as one combo box in the Layout group, in the
                    // order added.
                    using (context.AddGroup(ImageCommands.StretchModeCommand, ComboBoxLayoutFactory.ForConfigurationPane))
                    {
                        context.Add(ImageCommands.StretchModeNoneCommand);
                        context.Add(ImageCommands.StretchModeUniformCommand);
                        context.Add(ImageCommands.StretchModeUniformToFillCommand);
                        context.Add(ImageCommands.StretchModeFillCommand);
                    }
                }
            }
        }
    }
}

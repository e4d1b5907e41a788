/*
 * Keeps a path selector, rendered by the editor's HTML browser, in step with its source model at
 * design time. Model edits are turned into JSON by HtmlGenerator and pushed through an
 * HtmlConnectionHelper. The constructor creates that helper, and visual-tree entry and removal,
 * element insertion and interactive operations are passed on to it. The WPF side is only an empty
 * Control inside an HtmlContentPresenter, and SetProperty passes nothing but the four layout
 * properties to the base class. The control may appear in HTML arrays, and its configuration pane
 * is built from scratch around a single path-value binding command.
 */
using System.Json;
using System.Linq;
using System.Resources;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Xml;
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
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.HtmlControls.Design
{
    public class HtmlPathSelectorViewModel : PathSelectorViewModel, IHtmlViewModel, IAllowedInHtmlArrays
    {
        /// <summary>
        /// Assigned once in the constructor and never reassigned, so ConnectionHelper always
        /// returns this one instance.
        /// </summary>
        private HtmlConnectionHelper _connectionHelper;

        private object _specialView;

        // Command Unique IDs

        public static readonly PropertySymbolCommand BindPathValueCommand =
            new PropertySymbolCommand(PathSelectorModel.PathSymbol, NationalInstruments.Controls.Design.PropertySymbolDataItemModel.GetCurrentAndDefaultCreator())
            {
                // This LabelTitle is needed because the PathSelectorModel is not as strictly typed as the corresponding built-in controls
                LabelTitle = LocalizedStrings.PathCommands_PathValueCommandName,
                UniqueId = "NI.StringCommands:BindPathValueCommand"
            };

        /// <summary>
        /// True from the start of OnAddedToVisualTree until after the base removal in
        /// PreRemovedFromVisualTree.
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
        /// Throws InvalidCastException unless the element is a PathSelectorModel; AddElementToHtml
        /// and UserInteractionChanged further require HtmlPathSelectorModel.
        /// </summary>
        public HtmlPathSelectorViewModel(Element model)
            : base(((PathSelectorModel)model))
        {
            _connectionHelper = new HtmlConnectionHelper((IHtmlComponentViewModel)this);
        }

        protected override void OnInitialized()
        {
            base.OnInitialized();

            // Registration happens only when the editor supplies a bounds update service;
            // otherwise FirstOrDefault returns null and the step is skipped.
            IHtmlBoundsUpdateEventService boundsUpdateEventService = this.DocumentEditor.QueryService<IHtmlBoundsUpdateEventService>().FirstOrDefault();
            if (boundsUpdateEventService != null)
            {
                boundsUpdateEventService.RegisterForBoundsUpdates(this);
            }
        }

        public override object CreateView()
        {
            // Clearing the field first makes the test always true, so each call returns a new
            // empty Control and none is reused.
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
            // Read-only JSON is built with the LVIConsumingRuntime hint and sent only when
            // generation succeeds.
            if (HtmlGenerator.TryGenerateReadOnlyJson(Model, context, out propertyJson))
            {
                ConnectionHelper.UpdateProperty(propertyJson);
            }
        }

        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            // Directionality changes on this control's own model trigger a read-only refresh ahead
            // of the base handler.
            if (modelElement == Model && propertyName == IDirectionalControlConstants.DirectionalityName)
            {
                UpdateReadOnly();
            }

            // The flag is assigned true right before it is read, so base.ModelPropertyChanged is
            // reached on every call.
            _callBaseModelPropertyChanged = true;

            if (_callBaseModelPropertyChanged)
            {
                base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
            }
        }

        /// <summary>
        /// The browser gets the property's JSON first, then OnSetProperty runs with the helper,
        /// then only Width, Height, Left or Top go to the base. For example, setting Top updates
        /// both the browser and the base view, while any other property stays browser-only.
        /// </summary>
        protected override void SetProperty(PropertySymbol identifier, object value)
        {
            JsonObject propertyJson;
            HtmlGenerationContext context;

            // ExtrasSymbol and changes made while the proxied object initializes are not sent to
            // the browser.
            if (identifier != HtmlPathSelectorModel.ExtrasSymbol && !IsInitializingProxiedObject)
            {
                context = new HtmlGenerationContext(HtmlGenerationHints.LVIConsumingRuntime);
                if (HtmlGenerator.TryGeneratePropertyJson(Model, identifier, context, out propertyJson))
                {
                    ConnectionHelper.UpdateProperty(propertyJson);
                }
            }

            this.OnSetProperty(identifier, value, ConnectionHelper);

            // Matching is by exact property name, case-sensitive.
            if (identifier.Name == "Width" || identifier.Name == "Height" || identifier.Name == "Left" || identifier.Name == "Top")
            {
                // setting these would override css definitions coming from the browser
                base.SetProperty(identifier, value);
            }
        }
        bool _callBaseModelPropertyChanged;

        /// <summary>
        /// Gives callers the base setter without the JSON push or the layout-name filter.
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
            // The cast fails with InvalidCastException for any element other than
            // HtmlPathSelectorModel.
            HtmlPathSelectorModel element = (HtmlPathSelectorModel)Element;
            _connectionHelper.AddElementToHtml(element);
        }

        protected override void OnAddedToVisualTree()
        {
            _isInVisualTree = true;
            base.OnAddedToVisualTree();
            // The helper is told last, once the flag is set and the base addition is done.
            _connectionHelper.OnAddedToVisualTree();
        }

        public override void BeginInteractiveOperation(InteractiveOperationKind kind)
        {
            // Base first, then the browser; the matching End override keeps that order.
            base.BeginInteractiveOperation(kind);
            UserInteractionChanged(kind, ConnectionHelperUserInteractionEvent.Start);
        }

        public override void EndInteractiveOperation(InteractiveOperationKind kind)
        {
            base.EndInteractiveOperation(kind);
            UserInteractionChanged(kind, ConnectionHelperUserInteractionEvent.End);
        }

        // Used if the path selector has an associated label.  Let it know to send an update when user interaction begins or ends.
        private void UserInteractionChanged(InteractiveOperationKind operationKind, ConnectionHelperUserInteractionEvent eventType)
        {
            // Notifies this control's helper, then its label's helper when a label view model can
            // be found.
            _connectionHelper.UserInteractionChanged(operationKind, eventType);

            HtmlPathSelectorModel pathSelectorModel = (HtmlPathSelectorModel)this.Element;
            IPanelLabel labelControl = pathSelectorModel.ToPanelControl().Label;
            // Null when the label is missing or is not an HtmlLabelModel; the null check below
            // then skips the label, as it does for any view model lacking IHtmlComponentViewModel.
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
            // DocumentEditor is checked here, so the presenter may receive a null browser when no
            // editor or IHtmlBrowser service exists.
            if (DocumentEditor != null)
            {
                editorBrowser = DocumentEditor.QueryService<IHtmlBrowser>().FirstOrDefault();
            }
            return new HtmlContentPresenter((editorBrowser != null) ? editorBrowser.DesignBrowser : null, proxiedElement);
        }

        protected override void SetViewFontFromModel()
        {
            // Font settings travel to the browser as JSON; when generation fails, no update is
            // sent.
            HtmlGenerationContext context = new HtmlGenerationContext(HtmlGenerationHints.LVIConsumingRuntime);
            JsonObject propertyJson;
            if (HtmlGenerator.TryGenerateFontJson(Model, context, out propertyJson))
            {
                ConnectionHelper.UpdateProperty(propertyJson);
            }
        }

        public override void PreRemovedFromVisualTree()
        {
            base.PreRemovedFromVisualTree();
            _isInVisualTree = false;
            // Runs after the base removal, once the flag is already false.
            _connectionHelper.PreRemovedFromVisualTree();
        }

        /// <summary>
        /// Browser events for this control are received and dropped.
        /// </summary>
        public void HandleHtmlEvent(string eventName, System.Json.JsonValue eventData)
        {
            // nothing to do
        }

        public ContentId Identifier
        {
            get
            {
                // Throws InvalidCastException if the element is not a Content, as does
                // ElementServices.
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
                // True allows the path selector inside HTML arrays, unlike the hyperlink and URL
                // image controls.
                return true;
            }
        }

        public override bool CanCustomize
        {
            get
            {
                // Customization is not offered for this control.
                return false;
            }
        }
		/// <summary>
		/// The base is not called, so the pane holds only the header content and a Behavior group
		/// containing BindPathValueCommand, which is drawn by PathSelectorFactory. Each using block
		/// closes its header, pane or group before the next one opens.
		/// </summary>
		public override void CreateCommandContent(ICommandPresentationContext context)
        {
            using (context.AddConfigurationPaneHeaderContent())
            {
                this.AddConfigurationPanelHeaderContent(context);
            }
            using (context.AddConfigurationPaneContent())
            {
                using (context.AddGroup(ConfigurationPaneCommands.BehaviorGroupCommand))
                {
                    context.Add(BindPathValueCommand, PathSelectorFactory.ForConfigurationPane);
                }
            }
        }
    }
}

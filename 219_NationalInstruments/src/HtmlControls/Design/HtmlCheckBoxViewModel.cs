/*
 * Design-time view model for an HTML checkbox. It keeps the inherited LVCheckBoxViewModel
 * behaviour, but sends model changes to the HTML side as JSON through an HtmlConnectionHelper
 * instead of drawing a native checkbox. Property writes go through HtmlGenerator and the helper,
 * and only Width, Height, Left and Top reach the base setter. Entering and leaving the visual tree
 * toggles IsInVisualTree and notifies the helper. The start and end of interactive operations
 * reach both this control's helper and its label's helper. Text editing is refused throughout.
 */
using System.Json;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls.LabVIEW;
using NationalInstruments.Controls.LabVIEW.Design;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.HtmlControls;
using NationalInstruments.HtmlVI.Design;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.PanelCommon;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.Controls.SourceModel;

namespace NationalInstruments.HtmlControls.Design
{
    public class HtmlCheckBoxViewModel : LVCheckBoxViewModel, IHtmlViewModel, IAllowedInHtmlArrays
    {
        /// <summary>
        /// Created in the constructor and never reassigned, so ConnectionHelper is non-null for the
        /// whole life of the view model. Every JSON update and visual-tree notification goes
        /// through it.
        /// </summary>
        private HtmlConnectionHelper _connectionHelper;
        /// <summary>
        /// True between OnAddedToVisualTree and PreRemovedFromVisualTree; read through
        /// IsInVisualTree.
        /// </summary>
        private bool _isInVisualTree;
        private object _specialView;
        private bool _callBaseModelPropertyChanged = false;

        public bool IsInVisualTree => _isInVisualTree;
        public IHtmlConnectionHelper ConnectionHelper => _connectionHelper;

        public HtmlCheckBoxViewModel(Element model) : base((LVCheckBoxModel)model)
        {
            _connectionHelper = new HtmlConnectionHelper(this);
        }

        protected override void OnInitialized()
        {
            base.OnInitialized();

            // Registration is optional: when the editor offers no IHtmlBoundsUpdateEventService,
            // the control is simply not registered for bounds updates.
            IHtmlBoundsUpdateEventService eventService = DocumentEditor.QueryService<IHtmlBoundsUpdateEventService>().FirstOrDefault();
            if(eventService != null)
            {
                eventService.RegisterForBoundsUpdates(this);
            }
        }

        /// <summary>
        /// The native view is a bare Control, which gives the proxy an element to wrap; the
        /// checkbox's appearance is driven by the JSON pushed through the connection helper.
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

        /// <summary>
        /// The JSON is sent only when the generator reports success; a false result leaves the HTML
        /// side unchanged.
        /// </summary>
        public void UpdateReadOnly()
        {
            var generationContext = new HtmlGenerationContext(HtmlGenerationHints.HasConnectionHelper);
            JsonObject json;
            if (HtmlGenerator.TryGenerateReadOnlyJson(Model, generationContext, out json))
            {
                ConnectionHelper.UpdateProperty(json);
            }
        }

        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            // Only a Directionality change on this view model's own model refreshes the read-only
            // JSON; changes reported for other elements skip it but still reach the base handler.
            if (modelElement == Model && propertyName == IDirectionalControlConstants.DirectionalityName)
            {
                UpdateReadOnly();
            }

            _callBaseModelPropertyChanged = true;
            if (_callBaseModelPropertyChanged)
            {
                base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
            }
        }

        protected override void SetProperty(PropertySymbol identifier, object value)
        {
            // Extras is never translated to JSON here, and writes made while the proxied object is
            // initializing are not pushed.
            if (identifier != HtmlCheckBoxModel.ExtrasSymbol && !IsInitializingProxiedObject)
            {
                var generationContext = new HtmlGenerationContext(HtmlGenerationHints.HasConnectionHelper);
                JsonObject json;
                if(HtmlGenerator.TryGeneratePropertyJson(Model, identifier, generationContext, out json))
                {
                    ConnectionHelper.UpdateProperty(json);
                }
            }

            // Runs for every identifier, including Extras and writes made during initialization.
            this.OnSetProperty(identifier, value, ConnectionHelper);
            // Only position and size reach the base setter, so the native proxy keeps its bounds;
            // this method applies no other property to the native view.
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
        /// Public route straight to the base setter for any property, bypassing both the JSON push
        /// and the bounds-only filter in SetProperty.
        /// </summary>
        public void DoSetProperty(PropertySymbol identifier, object value)
        {
            base.SetProperty(identifier, value);
        }

        public bool CanSetToControl => true;

        public void AddElementToHtml()
        {
            // Requires Element to be an HtmlCheckBoxModel; any other element type throws
            // InvalidCastException here.
            var checkBox = (HtmlCheckBoxModel)Element;
            _connectionHelper.AddElementToHtml(checkBox);
        }

        protected override void OnAddedToVisualTree()
        {
            // The flag is set before the base call so code reached from base.OnAddedToVisualTree
            // already sees IsInVisualTree as true; the helper is notified last.
            _isInVisualTree = true;
            base.OnAddedToVisualTree();
            _connectionHelper.OnAddedToVisualTree();
        }

        public override void BeginInteractiveOperation(NationalInstruments.SourceModel.InteractiveOperationKind kind)
        {
            base.BeginInteractiveOperation(kind);
            UserInteractionChanged(kind, ConnectionHelperUserInteractionEvent.Start);
        }

        public override void EndInteractiveOperation(NationalInstruments.SourceModel.InteractiveOperationKind kind)
        {
            base.EndInteractiveOperation(kind);
            UserInteractionChanged(kind, ConnectionHelperUserInteractionEvent.End);
        }

        /// <summary>
        /// Sends the start or end of an interactive operation to this control's helper and, when
        /// the label has an HTML view model, to the label's helper too, so both follow the same
        /// operation.
        /// </summary>
        void UserInteractionChanged(InteractiveOperationKind operationKind, ConnectionHelperUserInteractionEvent eventType)
        {
            _connectionHelper.UserInteractionChanged(operationKind, eventType);

            HtmlLabelModel label = ((HtmlCheckBoxModel)Element).ToPanelControl().Label as HtmlLabelModel;
            // When the label has no view model implementing IHtmlViewModel, the cast yields null
            // and the label step is skipped.
            IHtmlViewModel labelViewModel = EditControl.TryGetViewModelForModel(label) as IHtmlViewModel;
            if (labelViewModel != null)
            {
                labelViewModel.ConnectionHelper.UserInteractionChanged(operationKind, eventType);
            }
        }

        protected override Core.PlatformVisual CreateEditingPresenter(Core.PlatformVisual proxiedElement)
        {
            // The browser stays null when there is no DocumentEditor or no IHtmlBrowser service,
            // and the presenter then receives a null DesignBrowser.
            IHtmlBrowser htmlBrowser = null;
            if (DocumentEditor != null)
            {
                htmlBrowser = DocumentEditor.QueryService<IHtmlBrowser>().FirstOrDefault();
            }
            return new HtmlContentPresenter(htmlBrowser?.DesignBrowser, (FrameworkElement)proxiedElement);
        }

        protected override void SetViewFontFromModel()
        {
            // We need to override the font behavior to push to the HTML DOM using our connectionHelper instead of acting directly.
            var generationContext = new HtmlGenerationContext(HtmlGenerationHints.HasConnectionHelper);
            JsonObject json;
            if (HtmlGenerator.TryGenerateFontJson(Model, generationContext, out json))
            {
                ConnectionHelper.UpdateProperty(json);
            }
        }

        /// <summary>
        /// In-place text editing is turned off: CanEditText is false, both EditText overloads
        /// return NullVisual, and FinishEdit reports false.
        /// </summary>
        public override bool CanEditText(Core.PlatformVisual source)
        {
            return false;
        }

        public override Core.PlatformVisual EditText(Core.PlatformVisual source)
        {
            return Core.PlatformVisual.NullVisual;
        }

        public override Core.PlatformVisual EditText(Core.PlatformVisual source, TextEditorNavigation navigate)
        {
            return Core.PlatformVisual.NullVisual;
        }

        public override bool FinishEdit(Core.PlatformVisual source, TextEntryEditResult result)
        {
            return false;
        }

        public override void PreRemovedFromVisualTree()
        {
            base.PreRemovedFromVisualTree();
            // Cleared after the base call, the reverse of OnAddedToVisualTree, so base removal
            // code still sees the control as being in the tree.
            _isInVisualTree = false;
            _connectionHelper.PreRemovedFromVisualTree();
        }

        public void HandleHtmlEvent(string eventName, JsonValue eventData)
        {
        }

        /// <summary>
        /// Identifier requires Element to be an HtmlCheckBoxModel; ElementServices comes from the
        /// same element.
        /// </summary>
        public NationalInstruments.Core.ContentId Identifier => ((HtmlCheckBoxModel)Element).Identifier;
        public NationalInstruments.SourceModel.IElementServices ElementServices => ((Element)Element).ElementServices;

        public bool IsAllowedInArrays => true;

        public override bool CanCustomize => false;
        public override bool Resizable => true;
        public override ResizeDirections ResizeDirections => ResizeDirections.All;

        public override bool SupportsCheckBoxGradient => false;
    }
}

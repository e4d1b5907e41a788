using System;
using System.Json;
using System.Linq;
using System.Windows;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.HtmlVI;
using NationalInstruments.HtmlVI.Design;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.PanelCommon;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.HtmlControls.Design
{
    /// <summary>
    /// <para type="description">The view model for an HTML Boolean Switch control.</para>
    /// </summary>
    public class HtmlBooleanSwitchViewModel : BooleanSwitchViewModel,
                                              IHtmlViewModel,
                                              IAllowedInHtmlArrays
    {
        /// <summary>
        /// Created in the constructor and used for every push of property, font and read-only JSON
        /// to the browser element of this control.
        /// </summary>
        private HtmlConnectionHelper _connectionHelper;
        private bool _isInVisualTree;
        private object _specialView;
        private bool _callBaseModelPropertyChanged;

        /// <inheritdoc/>
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);
        }

        /// <inheritdoc/>
        public bool IsInVisualTree
        {
            get { return _isInVisualTree; }
        }

        /// <inheritdoc/>
        public IHtmlConnectionHelper ConnectionHelper
        {
            get { return _connectionHelper; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HtmlBooleanSwitchViewModel"/> class.
        /// </summary>
        /// <param name="model">The model.</param>
        public HtmlBooleanSwitchViewModel(Element model)
            : base((BooleanSwitchModel)model)
        {
            _connectionHelper = new HtmlConnectionHelper(this);
        }

        /// <inheritdoc/>
        protected override void OnInitialized()
        {
            base.OnInitialized();
            // Registration happens only when the editor offers the bounds update service. Without
            // it the control is not registered for bounds updates, and no error is raised.
            var boundsUpdateService = DocumentEditor.QueryService<IHtmlBoundsUpdateEventService>().FirstOrDefault() ;
            if (boundsUpdateService != null)
            {
                boundsUpdateService.RegisterForBoundsUpdates(this);
            }
        }

        /// <inheritdoc/>
        public override object CreateView()
        {
            _specialView = null;
            if (_specialView == null)
            {
                _specialView = new System.Windows.Controls.Control();
            }

            return _specialView;
        }

        /// <inheritdoc/>
        public void UpdateReadOnly()
        {
            HtmlGenerationContext context = new HtmlGenerationContext(HtmlGenerationHints.ForEditor);

            JsonObject json;
            // The browser is updated only when read-only JSON can be generated for the model.
            // Otherwise the browser element keeps its previous state.
            if (HtmlGenerator.TryGenerateReadOnlyJson(Model, context, out json))
            {
                ConnectionHelper.UpdateProperty(json);
            }
        }

        /// <inheritdoc/>
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            // Only changes on this control's own model are checked here. A directionality change
            // re-sends the read-only JSON so the browser element follows it.
            if (ReferenceEquals(modelElement, Model))
            {
                if (propertyName == IDirectionalControlConstants.DirectionalityName)
                {
                    UpdateReadOnly();
                }
            }

            // This class has originally copied the code from base.ModelPropertyChanged method, therefore calling base wasn't the correct behavior for this class (it was calling the grand-parent's ModelPropertyChanged).
            // In order not to change existing code, I left the behavior as it was via a bool flag.
            _callBaseModelPropertyChanged = true;

            if (_callBaseModelPropertyChanged)
            {
                base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
            }
        }

        /// <inheritdoc/>
        protected override void SetProperty(PropertySymbol identifier, object value)
        {
            // Property JSON is never pushed for the Extras symbol or while the proxied object is
            // being initialized. It is sent only when the generator produces JSON for the
            // property.
            if (identifier != HtmlBooleanSwitchModel.ExtrasSymbol && !IsInitializingProxiedObject)
            {
                HtmlGenerationContext context = new HtmlGenerationContext(HtmlGenerationHints.ForEditor);
                JsonObject json;
                if (HtmlGenerator.TryGeneratePropertyJson(Model, identifier, context, out json))
                {
                    ConnectionHelper.UpdateProperty(json);
                }
            }

            // The following just handles special cases like Zorder and Left/Top/Height/Width.
            HtmlViewModelExtensions.OnSetProperty(this, identifier, value, ConnectionHelper);

            // Only position and size reach the base class and the WPF proxy. Every other property
            // is shown only through the browser element.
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

        /// <inheritdoc/>
        public void DoSetProperty(PropertySymbol identifier, object value)
        {
            // Exposes the protected SetProperty so outside callers take the same path, including
            // the JSON push to the browser.
            this.SetProperty(identifier, value);
        }

        /// <inheritdoc/>
        public bool CanSetToControl
        {
            get { return true; }
        }

        /// <inheritdoc/>
        public void AddElementToHtml()
        {
            // The element must be an HtmlBooleanSwitchModel, because any other element type makes
            // this cast throw.
            HtmlBooleanSwitchModel model = (HtmlBooleanSwitchModel)Element;
            _connectionHelper.AddElementToHtml(model);
        }

        /// <inheritdoc/>
        protected override void OnAddedToVisualTree()
        {
            // The flag is set before the base call and the helper run, so IsInVisualTree already
            // reads true while they execute.
            _isInVisualTree = true;
            base.OnAddedToVisualTree();
            _connectionHelper.OnAddedToVisualTree();
        }

        /// <inheritdoc/>
        public override void BeginInteractiveOperation(InteractiveOperationKind kind)
        {
            base.BeginInteractiveOperation(kind);
            // The base class handles the operation first, and then the browser element and its
            // label are told it began.
            UserInteractionChanged(kind, ConnectionHelperUserInteractionEvent.Start);
        }

        /// <inheritdoc/>
        public override void EndInteractiveOperation(InteractiveOperationKind kind)
        {
            base.EndInteractiveOperation(kind);
            UserInteractionChanged(kind, ConnectionHelperUserInteractionEvent.End);
        }

        private void UserInteractionChanged(InteractiveOperationKind operationKind, ConnectionHelperUserInteractionEvent eventType)
        {
            // The label gets the same begin and end notices as the switch. The null-conditional
            // call skips it when no view model is returned for the label.
            _connectionHelper.UserInteractionChanged(operationKind, eventType);

            // In VI reference, there is only visual view model so Editcontrol.TryGetViewModelForModel returns visual view model.
            // In VI, html switch child labels are html labels always. In non VI, child labels can be simple text labels, therefore there is no need to take care interaction on labels.
            var html = (((HtmlBooleanSwitchModel)Element).ToPanelControl().Label) as HtmlLabelModel;
            ((IHtmlViewModel) EditControl.TryGetViewModelForModel(html))?.ConnectionHelper.UserInteractionChanged(operationKind, eventType);
        }

        /// <inheritdoc/>
        protected override PlatformVisual CreateEditingPresenter(PlatformVisual proxiedElement)
        {
            IHtmlBrowser browser = null;
            if (DocumentEditor != null)
            {
                // With no document editor or no browser service, the presenter is built with a
                // null design browser.
                browser = DocumentEditor.QueryService<IHtmlBrowser>().FirstOrDefault();
            }

            return new HtmlContentPresenter(browser?.DesignBrowser, (FrameworkElement)proxiedElement);
        }

        /// <inheritdoc/>
        protected override void SetViewFontFromModel()
        {
            // Fonts reach the browser as JSON and are not applied to a WPF view. Nothing is sent
            // if no font JSON is generated.
            HtmlGenerationContext context = new HtmlGenerationContext(HtmlGenerationHints.ForEditor);

            JsonObject json;
            if (HtmlGenerator.TryGenerateFontJson(Model, context, out json))
            {
                ConnectionHelper.UpdateProperty(json);
            }
        }

        /// <inheritdoc/>
        public override bool CanEditText(PlatformVisual source)
        {
            // Do not allow any text editing to be initiated for this control.
            return false;
        }

        /// <inheritdoc/>
        public override PlatformVisual EditText(PlatformVisual source)
        {
            // Matches CanEditText returning false, so no text editor is ever created for this
            // control.
            return PlatformVisual.NullVisual;
        }

        /// <inheritdoc/>
        public override PlatformVisual EditText(PlatformVisual source, TextEditorNavigation navigate)
        {
            return PlatformVisual.NullVisual;
        }

        /// <inheritdoc/>
        public override bool FinishEdit(PlatformVisual source, TextEntryEditResult result)
        {
            return false;
        }

        /// <inheritdoc/>
        public override void PreRemovedFromVisualTree()
        {
            // The base class runs while the flag is still true. The flag is cleared before the
            // helper is told about the removal.
            base.PreRemovedFromVisualTree();
            _isInVisualTree = false;
            _connectionHelper.PreRemovedFromVisualTree();
        }

        /// <inheritdoc/>
        public void HandleHtmlEvent(string eventName, JsonValue eventData)
        {
            // Switches don't currently handle events.
        }

        /// <summary>
        /// <para type="description">Gets the Identifier for this element view model.</para>
        /// </summary>
        public ContentId Identifier
        {
            get { return ((Content)Element).Identifier; }
        }

        /// <summary>
        /// <para type="description">Gets the ElementServices for this element view model.</para>
        /// </summary>
        public IElementServices ElementServices
        {
            get { return Element.ElementServices; }
        }

        /// <summary>
        /// <para type="description">Gets a value indicating whether the element can be added to an html array.</para>
        /// </summary>
        public bool IsAllowedInArrays
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// <para type="description">Gets a value indicating whether the element is customizable.</para>
        /// </summary>
        public override bool CanCustomize
        {
            get { return false; }
        }
    }
}

using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Json;

using NationalInstruments.Controls.Design;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.PanelCommon;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.HtmlControls.Design
{
    /// <summary>
    /// View model for the Html tree control.
    /// </summary>
    public class HtmlTreeControlViewModel : PanelControlViewModel, IHtmlViewModel, IAllowedInHtmlArrays, IClusterable
    {
        private HtmlConnectionHelper _connectionHelper;
        private bool _isInVisualTree;
        private object _specialView;
        /// <summary>
        /// Gets the render data for the VI Hierarchy.
        /// </summary>
        public override IEnumerable<RenderData> RenderData
        {
            get
            {
                yield return new ViewModelIconData(this)
                {
                    ImageUri = new ResourceUri(typeof(TreeControlViewModel), "Resources/FrontPanel/NeutralTreeControl")
                };
            }
        }


        /// <summary>
        /// Determine if the ViewModel is currently in visual tree
        /// </summary>
        public bool IsInVisualTree
        {
            get { return _isInVisualTree; }
        }

        /// <summary>
        /// Gets the helper that connects this view model to its Html proxy.
        /// </summary>
        public IHtmlConnectionHelper ConnectionHelper
        {
            get { return _connectionHelper; }
        }

        /// <summary>
        /// Creates an instance of <see cref="HtmlTreeControlViewModel"/>.
        /// </summary>
        /// <param name="model"><see cref="Element"/> to create view model for.</param>
        public HtmlTreeControlViewModel(Element model)
            : base((TreeControlModel)model)
        {
            _connectionHelper = new HtmlConnectionHelper(this);
        }

        /// <summary>
        /// Override of <see cref="ElementViewModel.OnInitialized"/>.
        /// </summary>
        protected override void OnInitialized()
        {
            base.OnInitialized();
            // The bounds service is optional; without it no bounds registration happens and
            // initialization still continues.
            var htmlBoundsUpdateEventService = this.DocumentEditor.QueryService<IHtmlBoundsUpdateEventService>().FirstOrDefault();
            if (htmlBoundsUpdateEventService != null)
            {
                htmlBoundsUpdateEventService.RegisterForBoundsUpdates(this);
            }

            // Runs after the bounds registration so the attached common tree service is added
            // last.
            OnInitializedCore();
        }

        private void OnInitializedCore()
        {

            // Throws InvalidCastException if the model is not a TreeControlModel, as the
            // constructor cast does.
            var treeControlCommonViewModel = new TreeControlCommonViewModel((TreeControlModel)this.Model, this);
            this.AttachService(treeControlCommonViewModel);

 
        }

        /// <summary>
        /// Creates the view for this view-model.
        /// </summary>
        public override object CreateView()
        {

            _specialView = null;

            if (_specialView == null)
            {
                _specialView = new System.Windows.Controls.Control();
            }

            return _specialView;

        }

        /// <summary>
        /// Updates the Readonly property of Html proxy.
        /// </summary>
        public void UpdateReadOnly()
        {
            JsonObject ReadOnlyValue;
            var generationContext = new HtmlGenerationContext(HtmlGenerationHints.SetViaCachedPropertyQueue);
            // Nothing is sent when the generator produces no read-only JSON.
            if (HtmlGenerator.TryGenerateReadOnlyJson(this.Model, generationContext, out ReadOnlyValue))
            {
                this.ConnectionHelper.UpdateProperty(ReadOnlyValue);
            }
        }



        /// <summary>
        /// Called to handle any changes not handled by <see cref="AttachedModels"/>,
        /// </summary>
        /// <param name="modelElement">The modified element.</param>
        /// <param name="propertyName">The name of the modified property.</param>
        /// <param name="transactionItem">The detailed state of the element.</param>
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            // A directionality change on this control's own model can change its read-only state,
            // so the read-only JSON is regenerated and pushed to the proxy.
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


        /// <summary>
        /// Set the value of a dynamic property.
        /// </summary>
        /// <param name="identifier">Identifier of the dynamic property.</param>
        /// <param name="value">The new value of the property.</param>
        protected override void SetProperty(PropertySymbol identifier, object value)
        {
            // While the proxied object is still initializing, no JSON is sent to the proxy, but
            // OnSetProperty and the geometry routing below still run.
            if (!IsInitializingProxiedObject)
            {
                JsonObject jsonToSend;
                // Property updates go through the cached property queue rather than being applied
                // at once.
                var generationContext = new HtmlGenerationContext(HtmlGenerationHints.SetViaCachedPropertyQueue);
                if (HtmlGenerator.TryGeneratePropertyJson(this.Model, identifier, generationContext, out jsonToSend))
                {
                    ConnectionHelper.UpdateProperty(jsonToSend);
                }
            }

            // Runs whether or not property JSON was generated, including when generation returns
            // false.
            this.OnSetProperty(identifier, value, ConnectionHelper);

            // Only the geometry properties reach the base implementation; every other property is
            // carried by the Html proxy and OnSetProperty alone, so adding a case here also routes
            // that property through the base setter.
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
        /// Set the value of a dynamic property.
        /// This function is used by proxy object to call back to set related html properties (e.g. interactivity).
        /// </summary>
        /// <param name="identifier">Identifier of the dynamic property.</param>
        /// <param name="value">The new value of the property.</param>
        public void DoSetProperty(PropertySymbol identifier, object value)
        {
            // call base implementation, skipping the html property routing
            base.SetProperty(identifier, value);
        }

        /// <summary>
        /// Indicate if this view model supports push property value to designed control.
        /// </summary>
        public bool CanSetToControl
        {
            get
            {
                // Returning false means property values reach the control only through the Html
                // proxy.
                return false;
            }
        }



        /// <summary>
        /// Add the element and view model to the Html tank proxy.
        /// Called right after this view model is created.
        /// </summary>
        public void AddElementToHtml()
        {
            // Throws InvalidCastException if the element is not a TreeControlModel.
            TreeControlModel treeControlModel = (TreeControlModel)Element;

            _connectionHelper.AddElementToHtml(treeControlModel);
        }


        /// <summary>
        /// Called when the view model is added to the visual tree.
        /// </summary>
        protected override void OnAddedToVisualTree()
        {
            // The flag is set before the base call and the helper notification, so both already
            // see IsInVisualTree as true.
            _isInVisualTree = true;
            base.OnAddedToVisualTree();
            _connectionHelper.OnAddedToVisualTree();
        }


        /// <summary>
        /// Called to flag the beginning of some interactive operation in the front panel editor.
        /// For example, clicking on a control.
        /// </summary>
        /// <param name="kind">The kind of interactive/cosmetic changes that are about to happen.</param>
        public override void BeginInteractiveOperation(InteractiveOperationKind kind)
        {
            base.BeginInteractiveOperation(kind);
            // The base operation starts before the proxies are notified, so they see the begin
            // event after the editor does.
            UserInteractionChanged(kind, ConnectionHelperUserInteractionEvent.Start);
        }

        /// <summary>
        /// Called to flag the end of some interactive operation in the front panel editor.
        /// For example, releasing the mouse button on a control.
        /// </summary>
        /// <param name="kind">The kind of interactive/cosmetic changes that are about to happen.</param>
        public override void EndInteractiveOperation(InteractiveOperationKind kind)
        {
            base.EndInteractiveOperation(kind);
            // The base operation ends before the proxies are notified, mirroring the begin order.
            UserInteractionChanged(kind, ConnectionHelperUserInteractionEvent.End);
        }

        private void UserInteractionChanged(InteractiveOperationKind operationKind, ConnectionHelperUserInteractionEvent eventType)
        {
            _connectionHelper.UserInteractionChanged(operationKind, eventType);

            // The label may not be an Html label or may have no view model; in either case only
            // this control's proxy is told about the interaction.
            var htmlLabelModel = ((TreeControlModel)Element).ToPanelControl().Label as HtmlLabelModel;
            var htmlViewModel = EditControl.TryGetViewModelForModel(htmlLabelModel) as IHtmlViewModel;
            if (htmlViewModel != null)
            {
                htmlViewModel.ConnectionHelper.UserInteractionChanged(operationKind, eventType);
            }
        }

        /// <summary>
        /// Create an editing presenter for this view-model.
        /// </summary>
        protected override PlatformVisual CreateEditingPresenter(PlatformVisual proxiedElement)
        {
            IHtmlBrowser htmlBrowser = null;
            // With no editor or no browser service, the presenter is created with a null design
            // browser.
            if (this.DocumentEditor != null)
            {
                htmlBrowser = this.DocumentEditor.QueryService<IHtmlBrowser>().FirstOrDefault();
            }

            return new HtmlVI.Design.HtmlContentPresenter(htmlBrowser?.DesignBrowser, proxiedElement);
        }

        /// <summary>
        /// Set the font property of Html proxy from our own model.
        /// </summary>
        protected override void SetViewFontFromModel()
        {
            JsonObject fontValue;
            var generationContext = new HtmlGenerationContext(HtmlGenerationHints.SetViaCachedPropertyQueue);
            // Nothing is sent when the generator produces no font JSON.
            if (HtmlGenerator.TryGenerateFontJson(this.Model, generationContext, out fontValue))
            {
                this.ConnectionHelper.UpdateProperty(fontValue);
            }
        }

        /// <summary>
        /// Called just before this view model is removed from the visual tree.
        /// </summary>
        public override void PreRemovedFromVisualTree()
        {
            base.PreRemovedFromVisualTree();
            // The flag is cleared after the base call but before the helper is told, so the helper
            // already sees IsInVisualTree as false.
            _isInVisualTree = false;
            _connectionHelper.PreRemovedFromVisualTree();
        }

        private bool _callBaseModelPropertyChanged;


        /// <summary>
        /// Handles an event raised by the Html proxy.
        /// </summary>
        public void HandleHtmlEvent(string eventName, JsonValue eventData)
        {
        }

        #region Content members
        /// <inheritdoc />
        public ContentId Identifier
        {
            get { return ((Content)this.Element).Identifier; }
        }

        /// <inheritdoc />
        public IElementServices ElementServices
        {
            get { return ((Content)this.Element).ElementServices; }
        }

        #endregion

        /// <summary>
        /// Indicates this view model is allowed to be placed inside arrays
        /// </summary>
        public bool IsAllowedInArrays
        {
            // Keeps the tree control out of arrays.
            get { return false; }
        }

        /// <summary>
        /// Indicates this view model is allowed to be placed inside clusters
        /// </summary>
        public bool IsClusterable
        {
            // Keeps the tree control out of clusters.
            get { return false; }
        }

    }
}

using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls.Design;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.PanelCommon;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using System.Collections.Generic;
using System.Json;
using System.Linq;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.HtmlControls.Design
{
    /// <summary>
    /// Design-time view model for a slider drawn by the embedded browser. Value-type-dependent
    /// properties go through EntangledPropertiesHelper. Desired-size events from the page resize
    /// the model.
    /// </summary>
    public class HtmlSliderViewModel : SliderViewModel, IHtmlViewModel, IAllowedInHtmlArrays
    {
        private HtmlConnectionHelper _connectionHelper;
        private EntangledPropertiesHelper _entangledPropertiesHelper;
        /// <summary>
        /// These flags are static, so they are shared by every slider view model. While any slider
        /// is replacing or creating a view, ReplaceHtmlView on all sliders does nothing.
        /// </summary>
        private static bool _replacingView = false;
        private static bool _creatingView = false;
        private bool _isInVisualTree;
        private object _specialView;
        private bool _callBaseModelPropertyChanged;

        public bool IsInVisualTree => _isInVisualTree;
        
        /// <summary>
        /// The connection for JS to HTML communication.
        /// </summary>
        public IHtmlConnectionHelper ConnectionHelper => _connectionHelper;

        public HtmlSliderViewModel(Element model)
            : base((SliderModel)model)
        {
            _connectionHelper = new HtmlConnectionHelper(this);

            RegisterEntangledProperties();
        }

        private void RegisterEntangledProperties()
        {
            // Value, range, interval and label presenter depend on the value type. They are
            // handled together by the helper instead of being sent one by one.
            _entangledPropertiesHelper = new EntangledPropertiesHelper(
                this,
                NumericControlModel.ValueTypeSymbol,
                new PropertySymbol[]
                {
                    NumericControlModel.ValueSymbol,
                    NumericControlModel.MinimumSymbol,
                    NumericControlModel.MaximumSymbol,
                    NumericControlModel.IntervalSymbol,
                    NumericPointerModel.LabelPresenterSymbol
                });
        }

        protected override void OnInitialized()
        {
            base.OnInitialized();
            var service = DocumentEditor.QueryService<IHtmlBoundsUpdateEventService>().FirstOrDefault();
            if (service != null)
            {
                service.RegisterForBoundsUpdates(this);
            }

            OnInitializedCore();
        }

        /// <summary>
        /// Listens for desired-size events from the page. HandleHtmlEvent routes them to
        /// LinearNumericPointerSizeHelper.
        /// </summary>
        private void OnInitializedCore()
        {
            var htmlPanelEventService = DocumentEditor.QueryService<NationalInstruments.PanelCommon.Design.IHtmlPanelEventDispatcher>().FirstOrDefault();
            htmlPanelEventService?.RegisterEventListener(LinearNumericPointerSizeHelper.DesiredSizeChangedEventName, this);
        }

        public void ReplaceHtmlView()
        {
            // Guards against re-entry and against replacing a view while one is being created.
            if (!_replacingView && !_creatingView)
            {
                // AddElementToHtml passes this flag to the connection helper, so an element added
                // during the replacement is marked as such.
                _replacingView = true;
                var visual = (FrameworkElement)CreateView();
                base.ReplaceView(visual);
                _replacingView = false;
            }
        }

        protected override PlatformVisual CreateVisualControl(PlatformVisual parent)
        {
            // Marks the base creation so ReplaceHtmlView calls made during it are ignored.
            _creatingView = true;
            var visual = base.CreateVisualControl(parent);
            _creatingView = false;
            return visual;
        }

        /// <summary>
        /// Creates the view.
        /// </summary>
        /// <returns>Returns an object for the new view.</returns>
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
            JsonObject property;
            var context = new HtmlGenerationContext(HtmlGenerationHints.PreviewMode);
            if (HtmlGenerator.TryGenerateReadOnlyJson(Model, context, out property))
            {
                this.ConnectionHelper.UpdateProperty(property);
            }
        }

        /// <summary>
        /// Called whenever the model property changes.
        /// </summary>
        /// <param name="modelElement">The model element that the modification occurred on.</param>
        /// <param name="propertyName">The name of the property that changed.</param>
        /// <param name="transactionItem">A transaction item can contain custom information about the change.
        /// If a transaction item is null, it means the action was done by undo/redo.</param>
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            if (modelElement == this.Model && propertyName == IDirectionalControlConstants.DirectionalityName)
            {
                this.UpdateReadOnly();
            }

            // The base handler is always called here.
            _callBaseModelPropertyChanged = true;

            if (_callBaseModelPropertyChanged)
            {
                base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
            }
        }

        protected override void UserModificationComplete()
        {
            // Base completes first, then deferred entangled changes are applied.
            base.UserModificationComplete();
            _entangledPropertiesHelper.HandleUserModificationComplete();
        }

        protected override void SetProperty(PropertySymbol identifier, object value)
        {
            // An entangled property is held by the helper. No JSON is sent and OnSetProperty is
            // skipped. The completion request makes UserModificationComplete apply it later.
            if (_entangledPropertiesHelper.HandleSetProperty(identifier, value))
            {
                NeedUserModificationComplete();
                return;
            }

            // Extras are never pushed to the page. While the proxied object is initializing, no
            // JSON is sent, but OnSetProperty still runs.
            if(identifier != HtmlSliderModel.ExtrasSymbol && !IsInitializingProxiedObject)
            {
                JsonObject property;
                var context = new HtmlGenerationContext(HtmlGenerationHints.PreviewMode);
                if (HtmlGenerator.TryGeneratePropertyJson(Model, identifier, context, out property))
                {
                    this.ConnectionHelper.UpdateProperty(property);
                }
            }

            this.OnSetProperty(identifier, value, ConnectionHelper);

            // Only position and size reach the base view model. DoSetProperty bypasses this
            // filter.
            switch(identifier.Name)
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
        /// Call the proxied base set property.
        /// </summary>
        /// <param name="identifier">The identifier.</param>
        /// <param name="value">The value.</param>
        public void DoSetProperty(PropertySymbol identifier, object value)
        {
            base.SetProperty(identifier, value);
        }

        /// <summary>
        /// Returns whether a given property can be set to the HTML control
        /// </summary>
        public bool CanSetToControl => true;

        public void AddElementToHtml()
        {
            var model = (HtmlSliderModel)Element;
            _connectionHelper.AddElementToHtml(model, _replacingView);
        }

        /// <summary>
        /// Called when the model element has been added to the visual tree.
        /// </summary>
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
        /// Notifies the connection helpers of the control and of its label that a user interaction began or ended.
        /// </summary>
        /// <param name="operationKind">Operation kind.</param>
        /// <param name="eventType">Event.</param>
        private void UserInteractionChanged(InteractiveOperationKind operationKind, ConnectionHelperUserInteractionEvent eventType)
        {
            _connectionHelper.UserInteractionChanged(operationKind, eventType);

            // The label is null when it is missing or is not an HtmlLabelModel. The
            // null-conditional call skips it when no view model is found.
            var label = ((HtmlSliderModel)Element).ToPanelControl().Label as HtmlLabelModel;

            ((IHtmlViewModel)EditControl.TryGetViewModelForModel(label))?.ConnectionHelper.UserInteractionChanged(operationKind, eventType);
        }

        /// <summary>
        /// Create an editing presenter for this element.
        /// </summary>
        /// <param name="proxiedElement">A PlatformVisual that this view model has defined.  This will most likely be set as the Source of the
        /// returned editing presenter.
        /// </param>
        /// <returns>The created editing presenter for this view model</returns>
        protected override PlatformVisual CreateEditingPresenter(PlatformVisual proxiedElement)
        {
            IHtmlBrowser browser = null;
            if (DocumentEditor != null)
            {
                browser = DocumentEditor.QueryService<IHtmlBrowser>().FirstOrDefault();
            }
            return new HtmlVI.Design.HtmlContentPresenter(browser?.DesignBrowser, proxiedElement);
        }

        protected override void SetViewFontFromModel()
        {
            JsonObject property;
            var context = new HtmlGenerationContext(HtmlGenerationHints.PreviewMode);
            if (HtmlGenerator.TryGenerateFontJson(Model, context, out property))
            {
                this.ConnectionHelper.UpdateProperty(property);
            }
        }

        /// <summary>
        /// Called just before the element is removed from the visual tree.
        /// </summary>
        public override void PreRemovedFromVisualTree()
        {
            base.PreRemovedFromVisualTree();
            _isInVisualTree = false;
            _connectionHelper.PreRemovedFromVisualTree();
        }

        /// <summary>
        /// Handle html event request from browser
        /// </summary>
        /// <param name="eventName">Name of the event to handle</param>
        /// <param name="eventData">Incoming event data</param>
        /// <remarks>
        /// <note type="note">
        /// This method should not access any UI thread resource,
        /// as it's going to be called on CEF UI thread.(which is not the same with the .Net UI thread)
        /// </note>
        /// </remarks>
        private void OnHtmlEvent(string eventName, JsonValue eventData)
        {
            // Only desired-size changes are handled. Other event names are ignored.
            switch (eventName)
            {
                case LinearNumericPointerSizeHelper.DesiredSizeChangedEventName:
                    LinearNumericPointerSizeHelper.HandleDesiredSizeChanged(Model, eventData);
                    break;
            }
        }

        /// <summary>
        /// Handle html event request from browser
        /// </summary>
        /// <param name="eventName">Name of the event to handle</param>
        /// <param name="eventData">Incoming event data</param>
        /// <remarks>
        /// <note type="note">
        /// This method should not access any UI thread resource,
        /// as it's going to be called on CEF UI thread.(which is not the same with the .Net UI thread)
        /// </note>
        /// </remarks>
        public void HandleHtmlEvent(string eventName, JsonValue eventData)
        {
            OnHtmlEvent(eventName, eventData);
        }
        
        /// <summary>
        /// Gets a <see cref="ContentId"/> for the View Model's ProxiedElement's Model, if it has one.
        /// </summary>
        public ContentId Identifier => ((Content)Element).Identifier;

        /// <summary>
        /// Gets the <see cref="IElementServices" /> that has information about the Element.
        /// </summary>
        public IElementServices ElementServices => Element.ElementServices;

        /// <summary>
        /// Gets whether this control can be added to an array.
        /// </summary>
        public bool IsAllowedInArrays => true;

        /// <summary>
        /// Specifies whether the designer can customize this viewmodel.
        /// </summary>
        public override bool CanCustomize => false;

        /// <summary>
        /// Gets a value indicating in which directions this view can be resized.
        /// </summary>
        public override ResizeDirections ResizeDirections => ResizeDirections.Default;

        /// <summary>
        /// Gets a collection of numeric formats which are supported by the slider.
        /// </summary>
        /// <param name="type">The type for which supported formats will be returned.</param>
        public override IEnumerable<NumericDisplayFormat> GetFormatsSupported(ValriTor type)
        {
            // Formats are limited to those the HTML numeric display supports for this type.
            return HtmlNumericDisplayFormats.GetFormatsSupported(type);
        }

        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            // Base adds its commands first, so the removals below find them. The tooltip command
            // is then added under the behavior group.
            base.CreateCommandContent(context);

            // Remove not supported commands 
            using(context.AddConfigurationPaneContent())
            {
                context.Remove(NumericDesignerCommands.LinearNumericPointerInvertScaleCommand);
                context.Remove(NumericDesignerCommands.TextLabelsCommand);
                context.Remove(NumericDesignerCommands.EditTextLabelItemsCommand);
                context.Remove(NumericDesignerCommands.SetScaleMappingCommandInstance);
                context.Remove(NumericDesignerCommands.ScaleColorCommand);

                using (context.AddGroup(ConfigurationPaneCommands.BehaviorGroupCommand))
                {
                    context.Add(SliderCommands.ShowTooltipCommand);
                }
            }
        }

        protected override bool ListensForRangeProperty => false;

        // Allow all resizing behavior since we hub.js automatically resizes the control based on Width/Height and content.
        public override ViewSizeMode ViewSizeMode => ViewSizeMode.Local;

        protected override bool ShouldCreateViewHelper => false;
        /// <summary>
        /// Font size changes do not resize the control's height.
        /// </summary>
        protected override bool ShouldUpdateHeightWhenFontSizeChanges => false;
    }
}

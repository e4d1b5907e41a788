using System;
using System.Json;
using System.Linq;
using System.Windows;
using NationalInstruments.Controls;
using NationalInstruments.Controls.LabVIEW.Design;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.PanelCommon;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer;
using NationalInstruments.Shell;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.HtmlControls.Design
{
    /// <summary>
    /// The HTML view model for a CartesianPlot.
    /// </summary>
    public class HtmlCartesianPlotViewModel : CartesianPlotViewModel, IHtmlViewModel, IAllowedInHtmlArrays
    {
        /// <summary>
        /// Created once in the constructor. Every JSON update, add, remove and interaction notice
        /// for this plot goes through this helper to the embedded browser.
        /// </summary>
        private HtmlConnectionHelper _connectionHelper;
        private bool _isInVisualTree;
        private object _specialView;
        private bool _callBaseModelPropertyChanged;

        /// <summary>
        /// Whether this component is in the visual tree.
        /// </summary>
        public bool IsInVisualTree => _isInVisualTree;

        /// <inheritdoc />
        public IHtmlConnectionHelper ConnectionHelper => _connectionHelper;

        /// <summary>
        /// Initializes a new instance of the <see cref="HtmlCartesianPlotViewModel"/> class.
        /// </summary>
        /// <param name="model">An element of a Source Model.</param>
        public HtmlCartesianPlotViewModel(Element model)
            : base((CartesianPlotModel)model)
        {
            // The helper must exist before any SetProperty or visual-tree callback, because those
            // callbacks use it without a null check.
            _connectionHelper = new HtmlConnectionHelper(this);
        }

        /// <inheritdoc/>
        protected override void OnInitialized()
        {
            base.OnInitialized();
        }

        /// <summary>
        /// Creates the view for the proxied control
        /// </summary>
        /// <remarks>Called by the editor implementation since the ViewModel doesn't provide a CreateView implementation.</remarks>
        /// <returns>The view object.</returns>
        public override object CreateView()
        {
            //Each time this method gets called, we want to start afresh so we can prevent our ViewModel from
            //being exposed in the Document Model. Since this element is a special case, it shouldn't be exposed.
            //See CR-305562 for details.
            _specialView = null;

            //Since this element does not extend LVVisualElement, view creation in the Design model is fundamentally 
            //broken, so we use this work-around. See CR-301448 for details.
            if (_specialView == null)
            {
                // A plain WPF Control is the view, and the plot itself is drawn by the browser. A
                // new instance is made on every call, so no earlier view is handed out again.
                _specialView = new System.Windows.Controls.Control();
            }

            return _specialView;
        }

        /// <summary>
        /// Updates html with a model's readonly property state. This is necessary for connecting output only controls, which
        /// are always on the back diagram.
        /// </summary>
        public void UpdateReadOnly()
        {
            JsonObject jsonUpdate;
            // The context is marked design time because the JSON goes to the editor's browser.
            var context = new HtmlGenerationContext(HtmlGenerationHints.ForEditor);
            // Nothing is sent when the generator produces no read-only JSON for this model.
            if (HtmlGenerator.TryGenerateReadOnlyJson(Model, context, out jsonUpdate))
            {
                ConnectionHelper.UpdateProperty(jsonUpdate);
            }
        }

        /// <inheritdoc />
        public override void ModelPropertyChanged(Element modelElement, string propertyName,
            TransactionItem transactionItem)
        {
            // For cases where the model's readonly status changes after the html models are created for connector pane reasons.
            if (modelElement == Model && propertyName == IDirectionalControlConstants.DirectionalityName)
            {
                // A directionality change can turn the control into an output, so the browser's
                // read-only state is refreshed before the base handler runs.
                UpdateReadOnly();
            }

            _callBaseModelPropertyChanged = true;

            if (_callBaseModelPropertyChanged)
            {
                // The base handler runs for every property change, including directionality.
                base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
            }
        }

        /// <inheritdoc />
        protected override void SetProperty(PropertySymbol identifier, object value)
        {
            // Extras, and any change made while the proxied object is being initialized, send no
            // JSON. This keeps the design's initial JSON in the browser from being overwritten.
            if (identifier != HtmlCartesianPlotModel.ExtrasSymbol && !IsInitializingProxiedObject)// We don't change the JSON that the Design sets during model initialization
            {
                JsonObject jsonUpdate;
                var context = new HtmlGenerationContext(HtmlGenerationHints.ForEditor);
                // Only properties that the generator can map produce JSON; other properties send
                // nothing.
                if (HtmlGenerator.TryGeneratePropertyJson(Model, identifier, context, out jsonUpdate))
                {
                    ConnectionHelper.UpdateProperty(jsonUpdate);
                }
            }

            // Every property reaches OnSetProperty, including Extras and changes made during
            // initialization.
            this.OnSetProperty(identifier, value, ConnectionHelper);

            // If we don't call the base of SetProperty, we need to set specific non-JSON updating properties.
            switch (identifier.Name)
            {
                // Only size and position reach the base SetProperty, so the WPF placeholder keeps
                // its layout. The base never sees any other property.
                case "Width":
                case "Height":
                case "Left":
                case "Top":
                    base.SetProperty(identifier, value);
                    return;
            }
        }

        /// <summary>
        /// Allows a derived class to change a property without pushing back the change to the model
        /// </summary>
        /// <param name="identifier">The symbol associated with the property.</param>
        /// <param name="value">The new value for the property.</param>
        public void DoSetProperty(PropertySymbol identifier, object value)
        {
            // Skips the JSON and OnSetProperty steps in SetProperty and calls the base
            // implementation directly.
            base.SetProperty(identifier, value);
        }

        /// <inheritdoc />
        public bool CanSetToControl => true;

        private void AddChildComponentsToHtml()
        {
            // Nothing is added while no HtmlPlotRendererViewModel has been given to AddComponent.
            _renderer?.AddToHtml();
        }

        /// <inheritdoc />
        public void AddElementToHtml()
        {
            // Throws InvalidCastException if the element is not an HtmlCartesianPlotModel.
            var element = (HtmlCartesianPlotModel)Element;
            _connectionHelper.AddElementToHtml(element);

            // The plot element is added first, then its renderer.
            AddChildComponentsToHtml();
        }

        /// <inheritdoc />
        protected override void OnAddedToVisualTree()
        {
            // The flag is set before the base and the helper run, so anything they call already
            // sees the plot as in the tree.
            _isInVisualTree = true;

            base.OnAddedToVisualTree();

            // The helper is told last, after the base has done its own handling.
            _connectionHelper.OnAddedToVisualTree();
        }

        /// <inheritdoc />
        public override void BeginInteractiveOperation(InteractiveOperationKind kind)
        {
            base.BeginInteractiveOperation(kind);
            // The base runs first; then the helper and the label's helper get the same operation
            // kind and phase.
            UserInteractionChanged(kind, ConnectionHelperUserInteractionEvent.Start);
        }

        /// <inheritdoc />
        public override void EndInteractiveOperation(InteractiveOperationKind kind)
        {
            base.EndInteractiveOperation(kind);
            UserInteractionChanged(kind, ConnectionHelperUserInteractionEvent.End);
        }

        private void UserInteractionChanged(InteractiveOperationKind operationKind,
            ConnectionHelperUserInteractionEvent eventType)
        {
            // The plot's own helper is told first, then the label's.
            _connectionHelper.UserInteractionChanged(operationKind, eventType);

            // These controls have an associated label that needs to get the same property values issued
            var label = ((HtmlCartesianPlotModel)Element).ToPanelControl().Label as HtmlLabelModel;
            // A label that is not an HtmlLabelModel, or one with no view model, ends as null here
            // and is skipped. The hard cast throws if the label's view model does not implement
            // IHtmlViewModel.
            IHtmlViewModel labelViewModel = (IHtmlViewModel)EditControl.TryGetViewModelForModel(label);
            labelViewModel?.ConnectionHelper.UserInteractionChanged(operationKind, eventType);
        }

        /// <summary>
        /// Handles the arrival of an event from html.
        /// </summary>
        /// <param name="eventName">The name of the event.</param>
        /// <param name="eventData">The data for the event.</param>
        public void HandleHtmlEvent(string eventName, JsonValue eventData)
        {
        }

        /// <summary>
        /// The Unique identifier for this view model.
        /// This should not return Guid.Empty.
        /// </summary>
        public ContentId Identifier => ((Content)Element).Identifier;

        /// <summary>
        /// Element services associated with view model when the element is connected to a hierarchy. Needed to get contextual parent.
        /// Null if the element is not connected to a hierarchy.
        /// </summary>
        public IElementServices ElementServices => Element.ElementServices;

        /// <summary>
        /// Whether a view model is allowed in arrays.
        /// </summary>
        public bool IsAllowedInArrays => true;



        /// <inheritdoc />
        public SMRect Bounds
        {
            // Plain storage; nothing in this class reads or writes it.
            get; set;
        }

        /// <summary>
        /// Show more colors in the Edit Plot dialog. The plot color box that the base's plot commands add already
        /// shows no more colors, and nothing reads this member.
        /// </summary>
        protected bool ShowMorePlotColors => false;

        /// <inheritdoc />
        public void AddToHtml()
        {
            // Unlike AddElementToHtml, this does not add the renderer.
            ConnectionHelper.AddToHtml();
        }

        /// <summary>
        /// Holds at most one renderer. Each AddComponent call replaces it.
        /// </summary>
        private HtmlPlotRendererViewModel _renderer;

        /// <inheritdoc />
        public override void AddComponent(IUIViewModel componentViewModel)
        {
            // Any other component type gives null here, and that clears a renderer kept earlier.
            var ourComponentViewModel = componentViewModel as HtmlPlotRendererViewModel;
            // The renderer's view is created before the renderer is kept.
            ourComponentViewModel?.EnsureViewCreated();

            _renderer = ourComponentViewModel;
        }

        /// <inheritdoc />
        public void PreRemovedFromVisualTree()
        {
            // The renderer is detached before the plot's own helper.
            _renderer?.PreRemovedFromVisualTree();
            _connectionHelper.PreRemovedFromVisualTree();
            _isInVisualTree = false;
        }

        /// <inheritdoc />
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            // The base content comes first. The hover settings then go into the configuration
            // pane's visual style group.
            base.CreateCommandContent(context);
            using (context.AddConfigurationPaneContent())
            {
                using (context.AddGroup(ConfigurationPaneCommands.VisualStyleGroupCommand))
                {
                    context.Add(HtmlGraphCommands.EnableHoverCommand, CheckBoxFactory.ForConfigurationPane);
                    context.Add(HtmlGraphCommands.HoverFormatCommand, TextBoxFactory.ForConfigurationPane);
                }
            }
        }
    }
}

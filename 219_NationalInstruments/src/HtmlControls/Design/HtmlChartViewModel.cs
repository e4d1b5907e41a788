using System;
using System.Json;
using System.Linq;
using System.Windows;
using NationalInstruments.Controls;
using NationalInstruments.Controls.LabVIEW.Design;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.HtmlVI.Design;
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
    /// The HTML view model for a Chart.
    /// </summary>
    public class HtmlChartViewModel : ChartViewModel, IHtmlViewModel, IAllowedInHtmlArrays
    {
        /// <summary>
        /// Created once in the constructor. Every JSON update, add, remove and interaction notice
        /// for this chart goes through this helper to the embedded browser.
        /// </summary>
        private HtmlConnectionHelper _connectionHelper;
        /// <summary>
        /// True between OnAddedToVisualTree and PreRemovedFromVisualTree. While it is false,
        /// components added or removed are not sent to the browser.
        /// </summary>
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
        /// Initializes a new instance of the <see cref="HtmlChartViewModel"/> class.
        /// </summary>
        /// <param name="model">An element of a Source Model.</param>
        public HtmlChartViewModel(Element model)
            : base((ChartModel)model)
        {
            // The helper must exist before any SetProperty or visual-tree callback, because those
            // callbacks use it without a null check.
            _connectionHelper = new HtmlConnectionHelper(this);
        }

        /// <inheritdoc/>
        protected override void OnInitialized()
        {
            base.OnInitialized();

            // Only the first registered bounds update service is used. If none is registered, the
            // chart gets no bounds updates.
            IHtmlBoundsUpdateEventService htmlUpdater = DocumentEditor.QueryService<IHtmlBoundsUpdateEventService>().FirstOrDefault();
            htmlUpdater?.RegisterForBoundsUpdates(this);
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
                // A plain WPF Control is the view, and the chart is drawn by the browser. A new
                // instance is made on every call, so no earlier view is handed out again.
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
            var context = new HtmlGenerationContext(HtmlGenerationHints.ForEditor);
            // The generator takes a UIModel; a model of any other type makes this cast throw.
            if (HtmlGenerator.TryGenerateReadOnlyJson((UIModel)Model, context, out jsonUpdate))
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
                base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
            }
        }

        /// <inheritdoc />
        protected override void SetProperty(PropertySymbol identifier, object value)
        {
            // Extras, and any change made while the proxied object is being initialized, send no
            // JSON. This keeps the design's initial JSON in the browser from being overwritten.
            if (identifier != HtmlChartModel.ExtrasSymbol && !IsInitializingProxiedObject)// We don't change the JSON that the Design sets during model initialization
            {
                JsonObject jsonUpdate;
                var context = new HtmlGenerationContext(HtmlGenerationHints.ForEditor);
                if (HtmlGenerator.TryGeneratePropertyJson((UIModel)Model, identifier, context, out jsonUpdate))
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

        /// <inheritdoc />
        public void AddElementToHtml()
        {
            var element = (HtmlChartModel)Element;
            _connectionHelper.AddElementToHtml(element);
        }

        /// <inheritdoc />
        protected override void OnAddedToVisualTree()
        {
            _isInVisualTree = true;

            base.OnAddedToVisualTree();

            // The helper is told last, after the base has done its own handling.
            _connectionHelper.OnAddedToVisualTree();
        }

        /// <inheritdoc />
        public override void BeginInteractiveOperation(InteractiveOperationKind kind)
        {
            base.BeginInteractiveOperation(kind);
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
            _connectionHelper.UserInteractionChanged(operationKind, eventType);

            // These controls have an associated label that needs to get the same property values issued
            var chart = ((HtmlChartModel)Element);
            var panel = chart.ToPanelControl();
            var label = panel.Label as HtmlLabelModel;
            IHtmlViewModel labelViewModel = (IHtmlViewModel)EditControl.TryGetViewModelForModel(label);
            labelViewModel?.ConnectionHelper.UserInteractionChanged(operationKind, eventType);

            // Follower controls get the same begin and end notices as the chart and its label. A
            // follower with no view model is skipped.
            foreach (var followerControl in chart.FollowerControls)
            {
                // The hard cast throws if a follower's view model does not implement
                // IHtmlViewModel.
                IHtmlViewModel htmlViewModel = (IHtmlViewModel)EditControl.TryGetViewModelForModel((Element)followerControl);
                htmlViewModel?.ConnectionHelper.UserInteractionChanged(operationKind, eventType);
            }
        }

        /// <summary>
        /// Creates the visual that shows the proxied element during editing when a PlatformEditControl is used.
        /// </summary>
        /// <param name="proxiedElement">The element that is proxied.</param>
        /// <returns>A <see cref="PlatformVisual"/> that can be displayed.</returns>
        protected override PlatformVisual CreateEditingPresenter(PlatformVisual proxiedElement)
        {
            IHtmlBrowser htmlBrowser = null;
            if (DocumentEditor != null)
            {
                // Without a document editor or a browser service, a null design browser is passed
                // to the presenter.
                htmlBrowser = this.DocumentEditor.QueryService<IHtmlBrowser>().FirstOrDefault();
            }

            return new HtmlContentPresenter(htmlBrowser?.DesignBrowser, proxiedElement);
        }

        /// <summary>
        /// Set the font for the underlying proxied view control based on the model's settings.
        /// </summary>
        protected override void SetViewFontFromModel()
        {
            JsonObject jsonUpdate;
            var context = new HtmlGenerationContext(HtmlGenerationHints.ForEditor);
            // The font goes to the browser as JSON instead of being set on the WPF view. If no
            // font JSON is generated, nothing is sent.
            if(HtmlGenerator.TryGenerateFontJson((UIModel)Model, context, out jsonUpdate))
            {
                ConnectionHelper.UpdateProperty(jsonUpdate);
            }
        }

        private void OnPreRemovedFromVisualTree()
        {
            // Removes every component's HTML when the chart leaves the tree. PostAddedToVisualTree
            // adds them all back.
            foreach (var component in AllComponents)
            {
                HtmlGraphViewModelHelper.RemoveComponentHtml(component);
            }
        }

        /// <inheritdoc />
        public override void PreRemovedFromVisualTree()
        {
            base.PreRemovedFromVisualTree();

            // The flag is cleared before the components are removed, so any component change from
            // here on skips the browser.
            _isInVisualTree = false;

            OnPreRemovedFromVisualTree();

            // The chart's own helper is detached last, after all of its components.
            _connectionHelper.PreRemovedFromVisualTree();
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
        public bool IsAllowedInArrays => false;

        /// <inheritdoc />
        public override bool CanCustomize => false;

        /// <summary>
        /// Called after an element is inserted in the visual tree.
        /// </summary>
        public override void PostAddedToVisualTree()
        {
            base.PostAddedToVisualTree();
            // Components that arrived while the chart was out of the tree were never sent, so all
            // of them are added once the chart is in place.
            foreach (var component in AllComponents)
            {
                HtmlGraphViewModelHelper.AddComponentToHtml(Element, component);
            }
        }

        /// <inheritdoc />
        protected override void AddComponentToGraph(IUIViewModel componentViewModel)
        {
            if (_isInVisualTree)
            {
                // Before the chart is in the tree, nothing is sent here; PostAddedToVisualTree
                // adds the component later.
                HtmlGraphViewModelHelper.AddComponentToHtml(Element, componentViewModel);
            }
        }

        /// <inheritdoc />
        protected override void RemoveComponentFromGraph(IUIViewModel componentViewModel)
        {
            if (_isInVisualTree)
            {
                HtmlGraphViewModelHelper.RemoveComponentHtml(componentViewModel);
            }
        }

        /// <inheritdoc />
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);
            // Commands the HTML graph does not support are taken out of the base content before
            // the axes, plots and cursors editors are added.
            HtmlGraphCommands.RemoveUnsupportedCommands(context);
            using (context.AddConfigurationPaneContent())
            {
                using (context.AddGroup(HtmlGraphCommands.AxesPropertyGridTabCommand))
                {
                    context.Add(HtmlGraphCommands.VerticalAxesCollectionCommand, new CollectionEditorFactory());
                    context.Add(HtmlGraphCommands.HorizontalAxesCollectionCommand, new CollectionEditorFactory());
                }
                using (context.AddGroup(HtmlGraphCommands.PlotsPropertyGridTabCommand))
                {
                    context.Add(HtmlGraphCommands.PlotsCollectionCommand, new CollectionEditorFactory());
                }
                using (context.AddGroup(HtmlGraphCommands.CursorsPropertyGridTabCommand))
                {
                    context.Add(HtmlGraphCommands.CursorsCollectionCommand, new CollectionEditorFactory());
                }
            }
        }

        /// <inheritdoc />
        public override Thickness PlotAreaMargin => (Thickness)((CartesianGraphModel)Model).PlotAreaMargin;
    }
}

/*
 * Mirrors a Cartesian graph and its components into an HTML page, with an empty WPF Control as its
 * native view. Property changes become JSON through HtmlGenerator and go out through the
 * HtmlConnectionHelper made in the constructor. Only Width, Height, Left and Top also reach the
 * base SetProperty. The _isInVisualTree flag controls component traffic. PostAddedToVisualTree
 * adds HTML for all components, AddComponentToGraph and RemoveComponentFromGraph act only while
 * the flag is set, and PreRemovedFromVisualTree clears the flag and removes each component's HTML
 * before the helper detaches. Interactive operations go to the graph, its label and each follower
 * control.
 */
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.HtmlVI.Design;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.PanelCommon;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using System.Json;
using System.Linq;
using System.Windows;

namespace NationalInstruments.HtmlControls.Design
{
    /// <summary>
    /// Html Implementation of cartesian graph view model.
    /// </summary>
    public class HtmlCartesianGraphViewModel : Restricted.Controls.LabVIEW.Design.Designer.CartesianGraphViewModel, IHtmlViewModel, IAllowedInHtmlArrays
    {
        /// <summary>
        /// Created in the constructor; carries every JSON update and HTML add or remove for the
        /// graph itself.
        /// </summary>
        private HtmlConnectionHelper _connectionHelper;
        /// <summary>
        /// Controls whether component additions and removals are passed on to the HTML.
        /// </summary>
        private bool _isInVisualTree;
        /// <summary>
        /// This variable is used as a CNView place holder, as we do not want to see any view
        /// </summary>
        private object _specialView;

        /// <summary>
        /// Indicates if the component is in the visual tree.
        /// </summary>
        public bool IsInVisualTree
        {
            get { return _isInVisualTree; }
        }

        /// <inheritdoc />
        public IHtmlConnectionHelper ConnectionHelper
        {
            get { return _connectionHelper; }
        }

        /// <inheritdoc />
        public HtmlCartesianGraphViewModel(Element model)
            : base((CartesianGraphModel)model)
        {
            _connectionHelper = new HtmlConnectionHelper(this);
        }

        /// <inheritdoc />
        protected override void OnInitialized()
        {
            base.OnInitialized();

            // Registers with the first IHtmlBoundsUpdateEventService the editor provides. If there
            // is none, no registration is made.
            var mgr = DocumentEditor.QueryService<IHtmlBoundsUpdateEventService>().FirstOrDefault();
            mgr?.RegisterForBoundsUpdates(this);
        }

        /// <inheritdoc />
        public override object CreateView()
        {
            // Each call returns a new, empty Control.
            _specialView = null;
            if (_specialView == null)
                _specialView = new System.Windows.Controls.Control(); // Control object that does nothing.
            return _specialView;
        }

        /// <inheritdoc />
        public void UpdateReadOnly()
        {
            var generationContext = new HtmlGenerationContext(HtmlGenerationHints.IncludeAllDispatchables);
            if (HtmlGenerator.TryGenerateReadOnlyJson(Model, generationContext,
                out var readOnlyJson))
                ConnectionHelper.UpdateProperty(readOnlyJson);
        }

        private bool _callBaseModelPropertyChanged;

        /// <inheritdoc />
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            // Directionality changes on the graph model itself resend the read-only JSON before
            // the base handler runs.
            if (ReferenceEquals(modelElement, Model) && propertyName == IDirectionalControlConstants.DirectionalityName)
                UpdateReadOnly();

            _callBaseModelPropertyChanged = true;

            if (_callBaseModelPropertyChanged)
                base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
        }

        /// <summary>
        /// Sets a model property.
        /// We override SetProperty so that commands can set properties without being public.
        /// </summary>
        /// <param name="identifier">the property identifier</param>
        /// <param name="value">the value</param>
        protected override void SetProperty(PropertySymbol identifier, object value)
        {
            JsonObject jsonOutput;

            // Extras and changes made while the proxied object is initializing get no JSON push;
            // OnSetProperty and the layout switch still run for them.
            if (identifier != HtmlCartesianGraphModel.ExtrasSymbol && !IsInitializingProxiedObject)
            {
                var generationContext = new HtmlGenerationContext(HtmlGenerationHints.IncludeAllDispatchables);
                var generated = HtmlGenerator.TryGeneratePropertyJson(Model, identifier, generationContext,
                    out jsonOutput);
                if (generated)
                {
                    ConnectionHelper.UpdateProperty(jsonOutput);
                }
            }

            this.OnSetProperty(identifier, value, ConnectionHelper);

            // Only layout properties also reach the base SetProperty. Any other property, for
            // example a title change, updates only the HTML side.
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

        /// <inheritdoc />
        public void DoSetProperty(PropertySymbol identifier, object value)
        {
            // Sends the value directly to the base SetProperty, with no JSON push and no layout
            // filter.
            base.SetProperty(identifier, value);
        }

        /// <inheritdoc />
        public bool CanSetToControl
        {
            get { return true; }
        }

        /// <inheritdoc />
        public void AddElementToHtml()
        {
            var cartesianGraphModel = (HtmlCartesianGraphModel)Element;
            _connectionHelper.AddElementToHtml(cartesianGraphModel);
        }

        /// <inheritdoc />
        protected override void OnAddedToVisualTree()
        {
            // Only the flag and the helper are handled here. Component HTML is added later, in
            // PostAddedToVisualTree.
            _isInVisualTree = true;
            base.OnAddedToVisualTree();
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

        private void UserInteractionChanged(InteractiveOperationKind operationKind, ConnectionHelperUserInteractionEvent eventType)
        {
            _connectionHelper.UserInteractionChanged(operationKind, eventType);

            // Also send the label resizing notifications
            var model = (HtmlCartesianGraphModel)Element;
            // A label that is not an HtmlLabelModel, or that has no HTML view model, is skipped
            // without error.
            var label = model.ToPanelControl().Label as HtmlLabelModel;
            var labelVM = EditControl.TryGetViewModelForModel(label) as IHtmlComponentViewModel;
            labelVM?.ConnectionHelper.UserInteractionChanged(operationKind, eventType);

            // Also send the followerControl resizing notifications
            foreach (var followerControl in model.FollowerControls)
            {
                // Each follower whose view model is an IHtmlComponentViewModel gets the same Start
                // or End. With a label and two followers, one interaction sends up to four
                // notices: graph, label and two followers.
                var followerControlVM = EditControl.TryGetViewModelForModel(followerControl as Element) as IHtmlComponentViewModel;
                followerControlVM?.ConnectionHelper.UserInteractionChanged(operationKind, eventType);
            }
        }

        /// <inheritdoc />
        protected override Core.PlatformVisual CreateEditingPresenter(Core.PlatformVisual proxiedElement)
        {
            // Each step is null-conditional, so a missing DocumentEditor, service or browser
            // produces a presenter built with a null DesignBrowser.
            var browsers = DocumentEditor?.QueryService<IHtmlBrowser>();
            var browser = browsers?.FirstOrDefault();
            return new HtmlContentPresenter(browser?.DesignBrowser, (FrameworkElement)proxiedElement);
        }

        #region ContentFont support
        /// <summary>
        /// Overrides the behavior of this function when we update the font on the font object.
        /// </summary>
        protected override void SetViewFontFromModel()
        {
            // Fonts are sent as a single generated font JSON. If generation fails, nothing is
            // sent.
            var generationContext = new HtmlGenerationContext(HtmlGenerationHints.IncludeAllDispatchables);
            if (HtmlGenerator.TryGenerateFontJson(Model, generationContext,
                out var fontJson))
            {
                ConnectionHelper.UpdateProperty(fontJson);
            }
        }
        #endregion

        private void OnPreRemovedFromVisualTree()
        {
            // Remove the HTML of every component of the graph
            foreach (var component in AllComponents)
                HtmlGraphViewModelHelper.RemoveComponentHtml(component);
        }

        /// <inheritdoc />
        public override void PreRemovedFromVisualTree()
        {
            // Order: base first, then the flag is cleared, so later AddComponentToGraph or
            // RemoveComponentFromGraph calls are ignored. Next the component HTML is removed, and
            // last the graph's helper detaches.
            base.PreRemovedFromVisualTree();

            _isInVisualTree = false;
            OnPreRemovedFromVisualTree();

            _connectionHelper.PreRemovedFromVisualTree();
        }

        /// <inheritdoc />
        public void HandleHtmlEvent(string eventName, JsonValue eventData)
        {
        }

        /// <inheritdoc />
        public ContentId Identifier
        {
            get { return ((Content)Element).Identifier; }
        }

        /// <inheritdoc />
        public IElementServices ElementServices
        {
            get { return Element.ElementServices; }
        }

        /// <inheritdoc />
        public bool IsAllowedInArrays
        {
            // Unlike the axis view model, a graph reports that it may not be placed in HTML
            // arrays.
            get { return false; }
        }
        
        /// <inheritdoc />
        public override bool CanCustomize
        {
            // We do not want to any customization of this multi element class.  However, some commands work off this element, such as title.
            get { return false; }
        }

        /// <inheritdoc />
        public override void PostAddedToVisualTree()
        {
            base.PostAddedToVisualTree();

            // After the base runs, each component's HTML is added with the graph Element passed as
            // its owner. This covers components that were added while the graph was outside the
            // tree.
            foreach (var component in AllComponents)
                HtmlGraphViewModelHelper.AddComponentToHtml(Element, component);
        }

        /// <inheritdoc />
        protected override void AddComponentToGraph(IUIViewModel componentViewModel)
        {
            // Outside the visual tree nothing is added; PostAddedToVisualTree adds the component
            // later.
            if (_isInVisualTree)
                HtmlGraphViewModelHelper.AddComponentToHtml(Element, componentViewModel);
        }

        /// <inheritdoc />
        protected override void RemoveComponentFromGraph(IUIViewModel componentViewModel)
        {
            // Outside the visual tree nothing is removed here.
            if (_isInVisualTree)
                HtmlGraphViewModelHelper.RemoveComponentHtml(componentViewModel);
        }

        /// <inheritdoc/>
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);
            // Unsupported commands are removed first, then the axes, plots and cursors groups are
            // added to the configuration pane, each with a collection editor.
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

        /// <summary>
        /// Gets the margin of the plot area in device-independent pixels.
        /// </summary>
        public override Thickness PlotAreaMargin
        {
            // Taken from the graph model rather than measured from a view, since the view is an
            // empty Control.
            get { return GraphModel.PlotAreaMargin; }
        }
    }
}

using System;
using System.Json;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.Design;
using PlatformVisual = NationalInstruments.Core.PlatformVisual;
using IHtmlViewModel = NationalInstruments.PanelCommon.Design.IHtmlViewModel;
using HtmlParentViewModelPositionMonitor = NationalInstruments.PanelCommon.Design.HtmlParentViewModelPositionMonitor;
using HtmlConnectionHelper = NationalInstruments.PanelCommon.Design.HtmlConnectionHelper;

namespace NationalInstruments.HtmlVI.Design
{
    /// <summary>
    /// The view model for HTML components. Name is
    /// "FrontPanel" for backward compatibility as the actual front panel
    /// view model for HTML panels is handled by the generic ControlPanelViewModel
    /// as the generic view model is backed by ControlPanelModel.
    /// </summary>
    public class HtmlFrontPanelViewModel : FrontPanelViewModel, IHtmlViewModel
    {
        /// <summary>
        /// The flexible-layout services are created on first request, and the same instance is
        /// returned for every later query.
        /// </summary>
        private readonly Lazy<IPanelLayoutSelectionService> _flexiblePanelLayoutSelectionService;
        private readonly Lazy<IDesignerSelectionBehavior> _flexibleSelectionBehavior;
        /// <summary>
        /// This is assigned in OnInitialized, so the position, size and atomic-action callbacks
        /// rely on initialization having run first.
        /// </summary>
        private HtmlParentViewModelPositionMonitor _positionMonitor;
        /// <summary>
        /// Set in ModelPropertyChanged and consumed in UserModificationComplete, so the page reload
        /// waits for the edit to finish.
        /// </summary>
        private bool _updatedRootPage;

        /// <summary>
        /// Initializes a new instance of the <see cref="HtmlFrontPanelViewModel"/> class.
        /// </summary>
        /// <param name="model">The model.</param>
        public HtmlFrontPanelViewModel(Element model)
            : base(model)
        {
            // Created in the constructor because CreateVisualControl, SetProperty and
            // ModelPropertyChanged all use it.
            ConnectionHelper = new HtmlConnectionHelper(this);
            _flexiblePanelLayoutSelectionService = new Lazy<IPanelLayoutSelectionService>(CreateFlexiblePanelLayoutSelectionService);
            _flexibleSelectionBehavior = new Lazy<IDesignerSelectionBehavior>(CreateFlexibleSelectionBehavior);
        }

        /// <summary>
        /// Gets the designer service to reload the front panel HTML.
        /// </summary>
        private IReloadHtmlEditPanel EditPanelReloader => DocumentEditor.QueryService<IReloadHtmlEditPanel>().First();

        /// <inheritdoc />
        public override bool SupportsSkinning => true;

        /// <summary>
        /// Called after creating the corresponding view model for this view model.
        /// </summary>
        protected override void OnInitialized()
        {
            base.OnInitialized();
            _positionMonitor = new HtmlParentViewModelPositionMonitor(this);
        }

        /// <summary>
        /// Override the CreateVisualControl method to add the JavaScript element event handler
        /// for child elements in the panel tree.
        /// </summary>
        /// <param name="parent">Parent visual for this form.</param>
        /// <returns>Created visual control.</returns>
        protected override PlatformVisual CreateVisualControl(PlatformVisual parent)
        {
            // Called both here, before the base creates the visual, and again in
            // OnAddedToVisualTree when the visual joins the tree.
            ConnectionHelper.AddOrUpdateHtmlElement();

            return base.CreateVisualControl(parent);
        }

        /// <inheritdoc />
        protected override void OnAddedToVisualTree()
        {
            base.OnAddedToVisualTree();

            ConnectionHelper.AddOrUpdateHtmlElement();
        }

        /// <inheritdoc />
        public override void UpdateChildViewPosition(ViewElementViewModel childViewModel)
        {
            base.UpdateChildViewPosition(childViewModel);
            _positionMonitor.OnUpdateChildViewPosition(childViewModel);
        }

        /// <inheritdoc />
        public override void UpdateChildViewSize(ViewElementViewModel childViewModel)
        {
            base.UpdateChildViewSize(childViewModel);
            _positionMonitor.OnUpdateChildViewSize(childViewModel);
        }

        /// <inheritdoc />
        protected override void HandleAtomicActionComplete(object sender, AtomicActionCompleteEventArgs args)
        {
            base.HandleAtomicActionComplete(sender, args);
            _positionMonitor.OnAtomicActionComplete(args);
        }

        /// <summary>
        /// Queries a service using a type as the argument. Base will get any base services for this view. Derived types can override to add services not provided by the base version.
        /// </summary>
        /// <typeparam name="T">Type of the service to query.</typeparam>
        /// <returns>The results of the query.</returns>
        public override QueryResult<T> QueryService<T>()
        {
            // Layout is checked on every query, so switching a panel to or from flexible layout
            // changes the service returned without recreating this view model.
            if (typeof(T) == typeof(IPanelLayoutSelectionService) && FrontPanelModel.IsFlexibleLayout())
            {
                return new QueryResult<T>(_flexiblePanelLayoutSelectionService.Value as T);
            }

            if (typeof(T) == typeof(IDesignerSelectionBehavior) && FrontPanelModel.IsFlexibleLayout())
            {
                return new QueryResult<T>(_flexibleSelectionBehavior.Value as T);
            }

            return base.QueryService<T>();
        }

        #region IHtmlComponentViewModel methods

        /// <summary>
        /// Model element property changed occurs.
        /// </summary>
        /// <param name="modelElement">The model element.</param>
        /// <param name="propertyName">Name of the property that changed.</param>
        /// <param name="transactionItem">The transaction item.</param>
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);

            switch (propertyName)
            {
                case ControlPanelModel.UpdatedRootPageName:
                    _updatedRootPage = true;
                    // The reload is deferred to UserModificationComplete so that several changes
                    // within one transaction lead to a single page load.
                    NeedUserModificationComplete(); // trigger UserModificationComplete
                    break;
                case nameof(ControlPanelModel.LayoutSystem):
                    // A layout system change is pushed to the browser as JSON. When generation
                    // fails, nothing is sent.
                    var html = HtmlGenerator.TryGeneratePropertyJson(Model, ControlPanelModel.LayoutSystemSymbol, new HtmlGenerationContext(HtmlGenerationHints.HtmlBrowser), out var newValue);
                    if (html)
                    {
                        ConnectionHelper.UpdateProperty(newValue);
                    }

                    break;
            }
        }

        /// <inheritdoc />
        protected override void UserModificationComplete()
        {
            base.UserModificationComplete();

            // message is delayed until the end of an outermost editing transaction, so here we use the delayed message to reload the panel we set the flag in ModelPropertyChanged
            if (_updatedRootPage)
            {
                // The flag is cleared before loading, so each UpdatedRootPage change gives at most
                // one reload.
                _updatedRootPage = false;
                var editEnvoy = ((ElementViewModel)this).Element.ServiceScopingEnvoy;
                // EditPanelReloader takes First() of the query, so an IReloadHtmlEditPanel service
                // must be registered on the document editor.
                EditPanelReloader.LoadPage(editEnvoy, this);
            }
        }
        #endregion

        /// <summary>
        /// Called by client to set the value of a property
        /// </summary>
        /// <param name="identifier">The override dynamic property identifier.</param>
        /// <param name="value">The new value.</param>
        protected override void SetProperty(PropertySymbol identifier, object value)
        {
            // While the proxied object is initializing, no JSON is sent to the browser, but the
            // base still stores the value.
            if (!IsInitializingProxiedObject)
            {
                var html = HtmlGenerator.TryGeneratePropertyJson(Model, identifier, new HtmlGenerationContext(HtmlGenerationHints.HtmlBrowser), out var newValue);
                if (html)
                {
                    ConnectionHelper.UpdateProperty(newValue);
                }
            }

            // The browser is updated before the base stores the new value.
            base.SetProperty(identifier, value);
        }

        private IPanelLayoutSelectionService CreateFlexiblePanelLayoutSelectionService()
        {
            return new HtmlFlexiblePanelLayoutSelectionService();
        }

        private IDesignerSelectionBehavior CreateFlexibleSelectionBehavior()
        {
            return new HtmlFlexibleLayoutDesignerSelectionBehavior();
        }

        #region IHtmlViewModel methods

        /// <inheritdoc />
        public IElementServices ElementServices => Element.ElementServices;

        /// <inheritdoc />
        public ContentId Identifier => ((Content)Element).Identifier;

        /// <inheritdoc />
        public IHtmlConnectionHelper ConnectionHelper { get; }

        /// <inheritdoc />
        public void HandleHtmlEvent(string eventName, JsonValue eventData)
        {
        }

        /// <inheritdoc />
        public void DoSetProperty(PropertySymbol identifier, object value)
        {
            base.SetProperty(identifier, value);
        }

        /// <inheritdoc />
        public void AddElementToHtml()
        {
            // An element that is already present in the HTML is kept rather than replaced.
            ConnectionHelper.AddElementToHtml(Model, removeExistingIfPresent: false);
        }

        /// <inheritdoc />
        public void UpdateReadOnly()
        {
        }

        /// <inheritdoc />
        public bool CanSetToControl { get; } = false;
        #endregion
    }
}

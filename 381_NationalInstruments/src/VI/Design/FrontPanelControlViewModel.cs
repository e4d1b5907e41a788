using NationalInstruments.ContextualHelp;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.DataManagement.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using System.Threading.Tasks;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Provides the main point of design time interaction for controls on the front panel.
    /// </summary>
    public class FrontPanelControlViewModel : VITypeDefinitionControlViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FrontPanelControlViewModel"/> class for the
        /// specified <see cref="UIModel"/> and primary <see cref="IUIViewModel"/> (optional).
        /// </summary>
        /// <param name="model">Source model element this class represents.</param>
        /// <param name="primaryViewModel">The primary view model that is the primary point of UI.</param>
        public FrontPanelControlViewModel(Element model, IUIViewModel primaryViewModel) : base(model, primaryViewModel)
        {
        }

        /// <summary>
        /// Creates the configuration pane UI for this element when it has been dragged to the
        /// palette as a referencing element. Derived classes should override this method to
        /// add content to the provided command presentation context for the informal element's
        /// configuration and then call this method on the base.
        /// </summary>
        /// <param name="context">The command presentation context to populate.</param>
        protected override void AddConfigurationPaneContentForTypeDefinitionInstance(
            ICommandPresentationContext context)
        {
            base.AddConfigurationPaneContentForTypeDefinitionInstance(context);
            PanelSelectionCommandContentHelper.AddControlStateIfNeeded(context);
            PanelSelectionCommandContentHelper.AddDataItemContentIfNeeded(context);
        }

        /// <summary>
        /// Creates the configuration pane UI for this element that has been added to the
        /// panel. This may be dropped on a VI's panel, dropped on the Connector Pane, copied
        /// and pasted on the panel, etc. Derived classes should override this method to
        /// add content to the provided command presentation context for the informal element's
        /// configuration and then call this method on the base.
        /// </summary>
        /// <param name="context">The command presentation context to populate.</param>
        protected override void AddConfigurationPaneContentForInstance(
            ICommandPresentationContext context)
        {
            base.AddConfigurationPaneContentForInstance(context);
            PanelSelectionCommandContentHelper.AddControlStateIfNeeded(context);
            PanelSelectionCommandContentHelper.AddDataItemContentIfNeeded(context);
        }

        /// <summary>
        /// Allows the element view model to create any context help services and set them
        /// on this element view model. The consumer of this method is the corresponding
        /// element view for this element view model and should call this method upon the
        /// view's construction.
        /// </summary>
        public override void CreateContextHelpServices()
        {
            base.CreateContextHelpServices();

            // Help is only attached when the primary view model is an element on the panel; the
            // canvas itself and labels get no per-control help from here.
            ElementViewModel ev = this.PrimaryViewModel as ElementViewModel;
            if (ev == null || this.PrimaryViewModel is CanvasViewModel ||
                this.PrimaryViewModel is NationalInstruments.PanelCommon.Design.LabelViewModel)
            {
                return;
            }

            string fullHelpIdForElement = ElementViewModel.CreateFullHelpIdForElement(ev);

            // The help id is built from the primary view model, not from this one, so help follows
            // the element the user actually sees.
            var contextHelpInfoService = new ElementDataItemContextHelpInfoService(ev, fullHelpIdForElement, ev.Element.Documentation.InstanceName, true);
            this.SetService<IContextHelpInfoService>(contextHelpInfoService);
        }

        private sealed class ElementDataItemContextHelpInfoService : DefaultContextHelpInfoService
        {
            private readonly ElementViewModel _viewModel;

            public ElementDataItemContextHelpInfoService(ElementViewModel viewModel, string helpId, string displayName, bool providesContextHelp)
                : base (helpId, displayName, providesContextHelp)
            {
                _viewModel = viewModel;
                // Set in the constructor so user-written documentation takes precedence over the
                // XML documentation for every query this service answers.
                OverridesXmlDocumentationWithUserCreatedDocumentation = true;
            }

            public override Task<string> RetrieveUserCreatedDocumentationAsync(string type, UIPosition mousePosition)
            {
                string userCreatedDocumentation = null;
                // Only UIModel elements can carry a bindable data item; any other model yields no
                // user documentation.
                var uiModel = _viewModel.Model as UIModel;
                var bindable = uiModel?.ToBindable();

                if (bindable != null)
                {
                    userCreatedDocumentation = UserCreatedDocumentation.GetDocumentationForHelpType(bindable.GetDefaultPropertyDataItem(), type);
                }

                // The result is produced synchronously and wrapped in a completed task; null is
                // turned into an empty string so callers never receive null.
                var source = new TaskCompletionSource<string>();
                source.SetResult(userCreatedDocumentation ?? string.Empty);
                return source.Task;
            }

            public override string GetHelpId()
            {
                string broadHelpId = base.GetHelpId();
                ClusterModel cluster = _viewModel.Model as ClusterModel;
                // Error clusters share help by direction, e.g. a domain named "X" gives
                // "X:ErrorIn" for an input and "X:ErrorOut" otherwise, replacing the
                // element-specific id.
                if (cluster != null && cluster.ClusterType.IsError())
                {
                    broadHelpId = cluster.DomainName + ":";
                    broadHelpId += cluster.Directionality == Directionality.Input ? "ErrorIn" : "ErrorOut";
                }
                return broadHelpId;
            }
        }
    }
}

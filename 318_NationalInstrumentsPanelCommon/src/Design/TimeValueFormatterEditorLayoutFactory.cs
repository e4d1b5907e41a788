using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Shell;

namespace NationalInstruments.PanelCommon.Design
{
    /// <summary>
    /// Edits the Time Value Formatter.
    /// </summary>
    public class TimeValueFormatterEditorLayoutFactory : VisualLayoutFactory
    {
        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="TimeValueFormatterEditorLayoutFactory"/> class.
        /// </summary>
        public TimeValueFormatterEditorLayoutFactory()
        {
            // The editor itself has no label, while each child row gets one with 3 units of
            // vertical spacing.
            CreateLabel = false;
            ChildrenShouldHaveLabels = true;
            MarginForChildren = new Thickness(0.0, 3.0, 0.0, 3.0);
        }

        /// <summary>Attaches the factory to the <paramref name="visual" />.</summary>
        public override void Attach(ICommandEx command, PlatformVisual visual, ICommandAttachContext context)
        {
            base.Attach(command, visual, context);
            var viewModel = GetOrCreateViewModel(visual, context);
            if (viewModel != null)
            {
                // The parameter is the one created in CreateVisual, so the cast holds for visuals
                // this factory produced.
                var commandParam = (EditTimeValueFormatterCommandParameter)GetCommandSourceForVisual(visual).CommandParameter;
                viewModel.CommandParameter = commandParam;
                // Null when the selection has no ElementViewModel, leaving the view model without
                // a transaction manager.
                viewModel.TransactionManager = context.Selection.OfType<ElementViewModel>().FirstOrDefault()?.TransactionManager;
            }
        }

        /// <summary>Detaches the factory from the visual.</summary>
        public override void Detach(PlatformVisual visual)
        {
            base.Detach(visual);
            var element = (FrameworkElement)GetCommandSourceForVisual(visual);

            var viewModel = element.DataContext as TimeValueFormatterEditorViewModel;
            if (viewModel != null)
            {
                // Clearing the transaction manager and DataContext lets the view model be released
                // along with the detached visual.
                viewModel.TransactionManager = null;
            }

            element.DataContext = null;
        }

        /// <summary>Called when a visual is being produced for a descendant command.</summary>
        public override void DescendantAttaching(PlatformVisual visual, ICommandEx descendantCommand, PlatformVisual descendantVisual,
            ICommandVisualFactory descendantVisualFactory)
        {
            // A visual whose DataContext is not the editor view model gets nothing injected into
            // its children.
            var element = GetCommandSourceForVisual(visual) as FrameworkElement;
            var viewModel = element.DataContext as TimeValueFormatterEditorViewModel;
            if (viewModel != null)
            {
                var commandSource = descendantVisualFactory.GetCommandSourceForVisual(descendantVisual);
                if (commandSource != null)
                {
                    var serviceAggregator = commandSource.CommandParameter as IServiceAggregator;
                    // Child commands reach the shared view model through their parameter, which
                    // only works when that parameter is an IServiceAggregator.
                    serviceAggregator?.SetService<TimeValueFormatterEditorViewModel>(viewModel);
                }
            }
        }

        /// <summary>
        /// Returns a provider that returns a collection of visuals to be iterated when the command changes.
        /// </summary>
        /// <param name="visual">The visual.</param>
        /// <returns>
        /// By default, returns null, which indicates that IterateVisuals will not be called. If not null,
        /// IterateVisuals is called whenever the CanExecuteChanged event is fired for the associated command.
        /// The result of the provider is cached and will be cleared only when the result is null or the CanExecuteChanged
        /// is fired.
        /// </returns>
        public override IVisualCollectionProvider GetVisualCollectionProvider(PlatformVisual visual)
        {
            // Children are iterated in the order they sit in the StackPanel created by
            // CreateVisual.
            var panel = (StackPanel)((ShellContentControl)GetCommandSourceForVisual(visual)).Content;
            return new CollectionOrderVisualCollectionProvider(panel.Children);
        }

        /// <summary>
        /// Creates a visual used to host child commands.
        /// </summary>
        protected override PlatformVisual CreateVisual()
        {
            var root = new ShellContentControl
            {
                Content = new StackPanel(),
                CommandParameter = new EditTimeValueFormatterCommandParameter()
            };
            return root;
        }
        #endregion

        #region Static Overloads
        /// <summary>
        /// Gets the <see cref="TimeValueFormatterEditorLayoutFactory"/> singleton instance.
        /// </summary>
        public static ICommandVisualLayoutFactory ForConfigurationPane => _forConfigurationPaneInstance.Value;
        /// <summary>
        /// One shared factory instance for the configuration pane, created lazily on first use.
        /// </summary>
        private static readonly System.Lazy<TimeValueFormatterEditorLayoutFactory> _forConfigurationPaneInstance =
            new System.Lazy<TimeValueFormatterEditorLayoutFactory>(() => new TimeValueFormatterEditorLayoutFactory());
        /// <summary>
        /// Gets the existing <see cref="TimeValueFormatterEditorViewModel"/> in the visual's
        /// <see cref="FrameworkElement.DataContext"/> if it exists; otherwise a new
        /// <see cref="TimeValueFormatterEditorViewModel"/> is instantiated one is
        /// created and set.
        /// </summary>
        /// <param name="visual">The visual.</param>
        /// <param name="context">The context.</param>
        private static TimeValueFormatterEditorViewModel GetOrCreateViewModel(PlatformVisual visual, ICommandVisualFactoryContext context)
        {
            var documentEditSite = context.QueryService<DocumentEditSite>().FirstOrDefault();
            if (documentEditSite != null)
            {
                // Accepts either the control itself or a container wrapping it.
                var element = (visual.AsType<ShellContentControl>() ?? visual.GetVisualFromContainer().AsType<ShellContentControl>());
                if (element != null)
                {
                    var viewModel = element.DataContext as TimeValueFormatterEditorViewModel;
                    if (viewModel == null)
                    {
                        // An existing view model is reused across attaches; only a visual with no
                        // view model gets a new one from the host.
                        viewModel = documentEditSite.Host.CreateInstance<TimeValueFormatterEditorViewModel>();
                        element.DataContext = viewModel;
                    }
                    // Called on every attach so a reused view model follows the current selection.
                    viewModel.SetupViewModelForSelection(context.Selection);
                    return viewModel;
                }
            }

            // Without a document edit site or a ShellContentControl no view model is created and
            // Attach skips its setup.
            return null;
        }
        #endregion
    }
}

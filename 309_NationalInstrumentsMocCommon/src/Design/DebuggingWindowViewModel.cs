using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.Design
{
    // Written new: the view model of the debugging tool window (DebuggingWindowControlType makes it). It is the window's
    // data context, the IDebuggingPane that DebuggingPaneHelpers hands to the debugging commands: its items are the
    // rows of the window's probes and breakpoints pane; other elements are asked of the watch expressions.

    /// <summary>
    /// View model of the debugging tool window.
    /// </summary>
    public class DebuggingWindowViewModel : ToolWindowViewModelBase, IDebuggingPane
    {
        private readonly VisualRecycler _commandVisuals = new VisualRecycler();
        private DebuggingWindowControl _view;

        /// <summary>
        /// Initializes a new instance of the <see cref="DebuggingWindowViewModel"/> class.
        /// </summary>
        /// <param name="host">The composition host.</param>
        /// <param name="editSite">The site of the tool window.</param>
        public DebuggingWindowViewModel(ICompositionHost host, ToolWindowEditSite editSite)
        {
            Host = host;
            EditSite = editSite;
            CreateViewHandler = () =>
            {
                var view = new DebuggingWindowControl { Host = Host };
                view.Initialize(this);
                _view = view;
                return view;
            };
        }

        /// <summary>Gets the composition host.</summary>
        public ICompositionHost Host { get; }

        /// <summary>Gets or sets the view model of the call stack (the debugging context).</summary>
        public DebuggingContextViewModel CallStackViewModel { get; set; }

        /// <summary>Gets or sets the view model of the watch expressions, if one is exported.</summary>
        public IWatchExpressionsViewModel WatchExpressionsViewModel { get; set; }

        private ProbesAndBreakpointsViewModel ProbesAndBreakpoints => _view?.ProbesAndBreakpointsControl?.ViewModel;

        /// <inheritdoc />
        public IEnumerable<DebuggingItemViewModel> Items => ProbesAndBreakpoints?.Items ?? Enumerable.Empty<DebuggingItemViewModel>();

        /// <inheritdoc />
        public IEnumerable<DebuggingItemViewModel> SelectedItems => ProbesAndBreakpoints?.SelectedItems ?? Enumerable.Empty<DebuggingItemViewModel>();

        /// <inheritdoc />
        public void SelectItem(DebuggingItemViewModel item)
        {
            ProbesAndBreakpoints?.SelectItem(item, true);
        }

        /// <inheritdoc />
        public bool EditsModelElement(Element modelElement)
        {
            return ProbesAndBreakpoints?.FindItem(modelElement) != null
                || ((WatchExpressionsViewModel as ISearchablePresentation)?.EditsModelElement(modelElement) ?? false);
        }

        /// <inheritdoc />
        public void FindViewModelForModelElement(Element modelElement, FindViewModelOptions options, Action<IViewModel> findComplete)
        {
            var row = ProbesAndBreakpoints?.FindItem(modelElement);
            if (row != null)
            {
                if (options?.SelectItem ?? false)
                {
                    ProbesAndBreakpoints.SelectItem(row, options.ClearSelectionFirst);
                }
                findComplete?.Invoke(row.Find(modelElement) as IViewModel);
                return;
            }

            var watchExpressions = WatchExpressionsViewModel as ISearchablePresentation;
            if (watchExpressions != null)
            {
                watchExpressions.FindViewModelForModelElement(modelElement, options, findComplete);
                return;
            }
            findComplete?.Invoke(null);
        }

        /// <summary>
        /// Fills the window's panel with the debugging window content the application's command providers push
        /// (the root built by <see cref="DebuggingToolContentHelper.AddDebuggingWindowContent"/>).
        /// </summary>
        public void PopulateCommandContent()
        {
            var panel = _view?.Panel;
            var context = RootEditSite?.CommandContentManager.ApplicationContext;
            if (panel == null || context == null)
            {
                return;
            }
            var content = context.CommandContents.OfType<RootCommandContent>()
                .FirstOrDefault(root => root.Command == DebuggingToolContentBuilder.IdentifierCommand);
            _commandVisuals.PopulateVisuals(new CollectionOrderVisualCollectionProvider(panel.Children), content?.Content ?? Enumerable.Empty<CommandContent>(), context);
        }

        /// <summary>
        /// Finds the visual that shows a command in the window: on its tool bar or in its panel.
        /// </summary>
        /// <param name="command">The command.</param>
        /// <param name="editSite">The edit site.</param>
        /// <param name="show">Whether the visual is shown.</param>
        /// <returns>The command's visual, or null.</returns>
        public ICommandSourceEx FindCommandSource(ICommandEx command, DocumentEditSite editSite, bool show)
        {
            return _view?.ToolBar?.ViewModel?.FindCommandSource(command, show) ?? _commandVisuals.FindCommandSource(command, show);
        }
    }
}

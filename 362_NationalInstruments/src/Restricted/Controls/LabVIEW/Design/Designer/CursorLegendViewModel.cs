/*
 * Design-time view model that connects a cursor legend control to its source model and to the
 * graph whose cursors it lists. Model property changes come in through SetProperty, which writes
 * them onto the CursorLegend view while the nested monitor's notifications are switched off, so
 * those writes do not flow back into the model. In the other direction, the nested monitor watches
 * the legend's three column widths and writes them back to the model. It also opens an interactive
 * transaction on a left mouse press, which is ended on release or through CompleteTransaction.
 * Static ribbon commands read and set header visibility and header texts on every selected legend
 * model inside transactions, and SetProperty relies on the monitor that CreateView creates.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Converters;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Controls.LabVIEW.Design.Resources;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelRuntime;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using System.Linq;
using System.Windows.Controls;
using NationalInstruments.Controls;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer
{
    /// <summary>
    /// A view model class for the CursorLegend.
    /// </summary>
    public class CursorLegendViewModel : GraphLegendViewModel, IInteractiveTransactionOwner
    {
        /// <summary>
        /// Created in CreateView. Removed and SetProperty switch its view notifications off, and
        /// SetProperty switches them back on.
        /// </summary>
        private CursorLegendViewMonitor _cursorLegendMonitor;

        #region Command Definitions
        /// <summary>
        /// Represents the header visibility configuration pane command.
        /// </summary>
        public static readonly ShellSelectionRelayCommand HeaderVisibilityCommand =
            new ShellSelectionRelayCommand(SetHeaderVisibility, CanSetHeaderVisibility)
            {
                LabelTitle = LocalizedStrings.CursorLegendRibbonCommands_HeaderVisibilityCommandName,
                UIType = "checkBox",
                UniqueId = "NI.CursorLegendCommands:HeaderVisibilityCommand"
            };

        /// <summary>
        /// Represents the Name header command.
        /// </summary>
        public static readonly ShellSelectionRelayCommand NameHeaderCommand =
            new ShellSelectionRelayCommand(SetNameHeader, CanSetNameHeader)
            {
                LabelTitle = LocalizedStrings.CursorLegendRibbonCommands_NameHeaderContentCommandName,
                UIType = "textBox",
                UniqueId = "NI.CursorLegendCommands:NameHeaderCommand"
            };

        /// <summary>
        /// Represents the X header command.
        /// </summary>
        public static readonly ShellSelectionRelayCommand XHeaderCommand =
            new ShellSelectionRelayCommand(SetXHeader, CanSetXHeader)
            {
                LabelTitle = LocalizedStrings.CursorLegendRibbonCommands_XHeaderContentCommandName,
                UIType = "textBox",
                UniqueId = "NI.CursorLegendCommands:XHeaderCommand"
            };

        /// <summary>
        /// Represents the Y header command.
        /// </summary>
        public static readonly ShellSelectionRelayCommand YHeaderCommand =
            new ShellSelectionRelayCommand(SetYHeader, CanSetYHeader)
            {
                LabelTitle = LocalizedStrings.CursorLegendRibbonCommands_YHeaderContentCommandName,
                UIType = "textBox",
                UniqueId = "NI.CursorLegendCommands:YHeaderCommand"
            };

        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="CursorLegendViewModel"/> class.
        /// </summary>
        /// <param name="model">The source model for this view model.</param>
        public CursorLegendViewModel(Element model)
            : base(model)
        {
        }

        #endregion

        #region Private Properties

        /// <summary>
        /// Gets the cursor legend model.
        /// </summary>
        private CursorLegendModel CursorLegendModel => (CursorLegendModel)Model;

        #endregion

        #region Protected Properties

        /// <inheritdoc/>
        protected override ResourceUri ForegroundUri
        {
            get
            {
                // The resource is identified by this type together with the relative path, and the
                // path selects which foreground resource is used.
                return new ResourceUri(typeof(CursorLegendViewModel), @"Resources/FrontPanel/NeutralCursorLegend");
            }
        }

        #endregion

        #region Public Properties

        /// <inheritdoc/>
        public override bool SnapTo => false;

        /// <inheritdoc/>
        public override ResizeDirections ResizeDirections => ResizeDirections.Any;

        /// <inheritdoc/>
        public override ViewSizeMode ViewSizeMode => ViewSizeMode.None;

        #endregion

        #region Public Methods

        /// <inheritdoc/>
        public override object CreateView()
        {
            // The next line casts this result to CursorLegend, so the base view must be the legend
            // control itself and not a wrapper around it.
            var view = base.CreateView();
            // Creating the monitor starts column-width tracking and mouse-button transaction
            // handling on this legend view.
            _cursorLegendMonitor = new CursorLegendViewMonitor(this, (CursorLegend)view);
            return view;
        }

        /// <summary>
        /// Does nothing unless both the graph view model and the legend exist, as happens before
        /// Graph is set or when ProxiedElement is not a CursorLegend.
        /// </summary>
        private void TryHookUpCursorLegendToGraphContextMenu(CursorLegend legend)
        {
            if (GraphModel != null && legend != null)
            {
                GraphModel.HookUpCursorLegendToContextMenu(legend);
            }
        }

        /// <inheritdoc/>
        protected override IEnumerable<UIComponentViewModel> LegendItems => ((IGraphViewModelWithCursors)GraphModel).Cursors;

        /// <inheritdoc/>
        public override void Removed()
        {
            base.Removed();
            // Removed can run before CreateView, and the null check covers that case. Turning
            // notifications off stops the monitor from writing later view changes into the model.
            if (_cursorLegendMonitor != null)
            {
                ((IViewMonitor)_cursorLegendMonitor).DisableViewNotifications = true;
            }
        }

        /// <inheritdoc/>
        protected override void SetProperty(PropertySymbol identifier, object value)
        {
            ((IViewMonitor)_cursorLegendMonitor).DisableViewNotifications = true;
            // Notifications stay off for the whole switch so view values set here are not echoed
            // back as model edits. They are switched back on after every branch, including the
            // default one.
            switch (identifier.Name)
            {
                // A null graph leaves the view unchanged.
                case"Graph":
                    if (value != null)
                    {
                        // The graph's view must exist before its proxied element is read on the
                        // lines below.
                        GraphModel.EnsureViewCreated();
                        TryHookUpCursorLegendToGraphContextMenu(ProxiedElement as CursorLegend);
                        // The legend lists the LayeredGraph's child elements as its cursors.
                        CursorLegendElement.CursorsSource = ((LayeredGraph)GraphModel.ProxiedElement).Children;
                        var pathMember = LayeredGraph.PlotAreaBackgroundProperty;
                        // Binding the item background to the graph's plot area background keeps
                        // the legend rows in step with that background without further calls from
                        // here.
                        var binding = new Binding
                        {
                            Path = new PropertyPath(pathMember),
                            Source = GraphModel.ProxiedElement
                        };

                        CursorLegendElement.SetBinding(CursorLegend.ItemBackgroundProperty, binding);
                    }
                    break;
                case"DefaultCursorForeground":
                    if (value != null)
                    {
                        // The brush is read from the model, not from value, and value only decides
                        // whether the update happens.
                        CursorLegendElement.DefaultCursorForeground =
                            CursorLegendModel.DefaultCursorForeground.AsBrush;
                    }
                    break;
                case "DefaultCursorValuePresenter":
                    // The value is converted into a ValuePresenter. A null result passes the cast,
                    // and any other type makes the cast throw.
                    var converter = new ValuePresenterConverter();
                    CursorLegendElement.DefaultCursorValuePresenter =
                        (ValuePresenter)converter.ConvertFrom(value);
                    break;
                case "LegendHeaderVisibility":
                    // Converts the model's SMVisibility into a WPF Visibility for the control.
                    CursorLegendElement.LegendHeaderVisibility = NationalInstruments.Controls.Runtime.SMVisibilityConverter.ToVisibility((SMVisibility)value);
                    break;
                case "NameHeaderName":
                    // Header texts are copied unchanged, and a null string passes straight
                    // through.
                    CursorLegendElement.NameHeaderName = (string)value;
                    break;
                case "XHeaderName":
                    CursorLegendElement.XHeaderName = (string)value;
                    break;
                case "YHeaderName":
                    CursorLegendElement.YHeaderName = (string)value;
                    break;
                case "NameColumnWidth":
                    // Column widths are unboxed directly to double, so value must be a boxed
                    // double, or the cast throws.
                    CursorLegendElement.NameColumnWidth = (double) value;
                    break;
                case "XColumnWidth":
                    CursorLegendElement.XColumnWidth = (double)value;
                    break;
                case "YColumnWidth":
                    CursorLegendElement.YColumnWidth = (double)value;
                    break;
                default:
                    // Any other property is handled by the base view model.
                    base.SetProperty(identifier, value);
                    break;
            }
            ((IViewMonitor)_cursorLegendMonitor).DisableViewNotifications = false;
        }

        /// <see cref="IInteractiveTransactionOwner.CompleteTransaction"/>
        public void CompleteTransaction(bool cancel)
        {
            // Kept in a local so the null check and the calls below use the same manager.
            var transactionManager = TransactionManager;
            if (transactionManager != null)
            {
                // Only the current owner ends the transaction. If another owner holds it, nothing
                // happens.
                if (transactionManager.InteractiveTransactionOwner == this)
                {
                    // The end call runs inside an atomic action scope that closes when the using
                    // block exits.
                    using (transactionManager.BeginAtomicAction())
                    {
                        transactionManager.EndInteractiveTransaction(this, cancel);
                    }
                }
            }
        }

        /// <inheritdoc />
        public TransactionTransferPolicy NewTransactionStarting(IInteractiveTransactionOwner newTransaction)
        {
            // Any other owner that starts a transaction takes it over at once, without this owner
            // holding on to it.
            return TransactionTransferPolicy.ImmediatelyTransfer;
        }

        /// <inheritdoc/>
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            // Base content is added first. Then the configuration pane gets a layout group holding
            // only the X and Y header commands.
            base.CreateCommandContent(context);

            using (context.AddConfigurationPaneContent())
            {
                using (context.AddGroup(ConfigurationPaneCommands.LayoutGroupCommand))
                {
                    context.Add(XHeaderCommand);
                    context.Add(YHeaderCommand);
                }
            }
        }

        /// <inheritdoc/>
        public override void OnRunFinished(PlatformVisual runtimeVisual)
        {
            // After a run, the column widths the runtime legend ended with are copied into the
            // model so the designer keeps them.
            base.OnRunFinished(runtimeVisual);
            // runtimeVisual is converted to a FrameworkElement and then cast to CursorLegend,
            // which throws if the runtime visual is not a legend.
            var legend = (CursorLegend)(FrameworkElement)runtimeVisual;
            CursorLegendModel.XColumnWidth = legend.XColumnWidth;
            CursorLegendModel.YColumnWidth = legend.YColumnWidth;
            CursorLegendModel.NameColumnWidth = legend.NameColumnWidth;
        }

        /// <summary>
        /// For a checkable parameter, the checkbox state is computed from whether the selected
        /// cursor legend models have a Visible header. Other parameter types are left untouched.
        /// </summary>
        private static bool CanSetHeaderVisibility(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            ICheckableCommandParameter checkableParameter = parameter as ICheckableCommandParameter;
            if (checkableParameter != null)
            {
                var models = selection.GetSelectedModels<CursorLegendModel>();     
                checkableParameter.IsChecked = models.GetCheckedState(model => model.LegendHeaderVisibility == SMVisibility.Visible);
            }

            // Always allow the command to be interacted with
            return true;
        }

        private static void SetHeaderVisibility(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var models = selection.GetSelectedModels<CursorLegendModel>();
            // With no cursor legend models selected, the command does nothing.
            if (models.Any())
            {
                var checkedState = models.GetCheckedState(model => model.LegendHeaderVisibility == SMVisibility.Visible);
                // Toggle rule traced: if the computed state has a value and it is false, every
                // selected header becomes Visible. If it is true or has no value, every header
                // becomes Collapsed.
                var visibility = checkedState.HasValue && !checkedState.Value ? SMVisibility.Visible : SMVisibility.Collapsed;
                // All selected models are changed under the first model's transaction manager and
                // committed together in one transaction.
                using (var transaction = models.First().TransactionManager.BeginTransaction("Set LegendHeaderVisibility"))
                {
                    models.SafeForEach(model => { model.LegendHeaderVisibility = visibility; });

                    transaction.Commit();
                }
            }
        }

        private static void SetNameHeader(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var textParameter = parameter as TextCommandParameter;
            if (textParameter != null)
            {
                var header = textParameter.Text;
                // Null or empty text is ignored, so this command cannot clear the header to an
                // empty string.
                if (string.IsNullOrEmpty(header))
                {
                    return;
                }
                // Only CursorLegendViewModel items in the selection count. Each of their models
                // gets the same header inside one named transaction.
                selection.OfType<CursorLegendViewModel>().WhereNotNull()
                    .GetSelectedModels<CursorLegendModel>().TransactOnElements("Set name header content", model => { model.NameHeaderName = header; });
            }
        }

        private static bool CanSetNameHeader(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // The text box is filled from the selected legends' name header. When this yields
            // null, the parameter text is left as it was.
            string theHeader = selection.OfType<CursorLegendViewModel>().WhereNotNull()
                .GetSelectedValueClass<CursorLegendModel, string>(model => model.NameHeaderName);

            if (theHeader != null)
            {
                var textParameter = parameter as TextCommandParameter;

                if (textParameter != null)
                {
                    textParameter.Text = theHeader;
                }
            }

            // The command is always enabled, whatever the selection holds.
            return true;
        }

        private static void SetXHeader(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var textParameter = parameter as TextCommandParameter;
            if (textParameter != null)
            {
                var header = textParameter.Text;
                // Same rule as the name header: null or empty text leaves every X header
                // unchanged.
                if (string.IsNullOrEmpty(header))
                {
                    return;
                }
                // Every selected legend model gets the same X header in one transaction.
                selection.OfType<CursorLegendViewModel>().WhereNotNull()
                    .GetSelectedModels<CursorLegendModel>().TransactOnElements("Set X header content", model => { model.XHeaderName = header; });
            }
        }

        private static bool CanSetXHeader(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Fills the text box from the selected legends' X header, unless that yields null.
            string theHeader = selection.OfType<CursorLegendViewModel>().WhereNotNull()
                .GetSelectedValueClass<CursorLegendModel, string>(model => model.XHeaderName);

            if (theHeader != null)
            {
                var textParameter = parameter as TextCommandParameter;

                if (textParameter != null)
                {
                    textParameter.Text = theHeader;
                }
            }
            // Always enabled.
            return true;
        }

        private static void SetYHeader(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var textParameter = parameter as TextCommandParameter;
            if (textParameter != null)
            {
                var header = textParameter.Text;
                // Same rule as the other headers: null or empty text leaves every Y header
                // unchanged.
                if (string.IsNullOrEmpty(header))
                {
                    return;
                }
                // Every selected legend model gets the same Y header in one transaction.
                selection.OfType<CursorLegendViewModel>().WhereNotNull()
                    .GetSelectedModels<CursorLegendModel>().TransactOnElements("Set Y header content", model => { model.YHeaderName = header; });
            }
        }

        private static bool CanSetYHeader(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Fills the text box from the selected legends' Y header, unless that yields null.
            string theHeader = selection.OfType<CursorLegendViewModel>().WhereNotNull()
                .GetSelectedValueClass<CursorLegendModel, string>(model => model.YHeaderName);

            if (theHeader != null)
            {
                var textParameter = parameter as TextCommandParameter;

                if (textParameter != null)
                {
                    textParameter.Text = theHeader;
                }
            }
            // Always enabled.
            return true;
        }

        /// <inheritdoc/>
        public override bool IsSelectable(PlatformVisual source)
        {
            // The legend can be selected only when the control exists and is Visible. A Hidden or
            // Collapsed legend cannot be selected.
            var au = (UIElement)CursorLegendElement;

            if (au == null)
            {
                return false;
            }
            return au.Visibility == Visibility.Visible;
        }

        #endregion

        #region Private Properties
        private CursorLegend CursorLegendElement
        {
            get
            {
                // Direct cast, so a non-legend proxied element throws, while null passes through.
                return (CursorLegend)ProxiedElement;
            }
        }
        #endregion

        #region Private Methods

        /// <inheritdoc/>
        protected override object CreateLegendView()
        {
            // Supplies a new, empty CursorLegend as the legend control.
            return new CursorLegend();
        }

        private void InitializeView(CursorLegend legend)
        {
            // OnBoundViewChanged removes this handler from the old view's legend when the bound
            // view changes.
            legend.MouseMove += LegendOnMouseMove;
            // Turns on the legend command host's context menu for this control.
            CursorLegendCommandHost.SetAttachContextMenu(legend, true);
        }

        private bool CanDeleteCursor()
        {
            // Always reports that a cursor cannot be deleted from the legend.
            return false;
        }

        /// <summary>
        /// Finds the cursor's position in the legend's source list and recolors the graph model
        /// cursor at the same index, so both lists must share one order. For example, a cursor at
        /// index 2 in CursorsSource changes graph.Cursors[2].
        /// </summary>
        private void LegendHandleChangeCursorColor(CursorBase cursor, Brush brush)
        {
            var legend = ProxiedElement as CursorLegend;
            var graph = CursorLegendModel.Graph as CartesianGraphModel;
            var index = legend.CursorsSource.IndexOf(cursor);

            // A graph that is not a CartesianGraphModel, or a cursor missing from the legend's
            // list (index -1), leaves everything unchanged.
            if (graph != null && index != -1)
            {
                using (var transaction = graph.Cursors[index].TransactionManager.BeginTransaction("Changing style of crosshair"))
                {
                    // The crosshair color always changes. The target color follows only when the
                    // cursor's Fill is set, and both changes are committed in one transaction.
                    graph.Cursors[index].CrosshairColor = (SMSolidColorBrush)SMBrush.FromBrush(brush);
                    if (graph.Cursors[index].Fill)
                    {
                        graph.Cursors[index].TargetColor = (SMSolidColorBrush)SMBrush.FromBrush(brush);
                    }
                    transaction.Commit();
                }
            }
        }


        private void LegendOnMouseMove(object sender, MouseEventArgs mouseEventArgs)
        {
            // Forwards the mouse event to the base hook, typed for cursor models, multi-plot
            // cursors and data grid rows, and passes the two null arguments on unchanged.
            TryHookUpItemViewModelToViewOnMouseMove<CursorModel, LVMultiPlotCursor, DataGridRow>(
                     mouseEventArgs, null, null);
        }

        /// <inheritdoc/>
        protected override void OnBoundViewChanged(PlatformVisual oldView)
        {
            // Handlers come off the old view before they go onto the new one, so the old view
            // stops writing its size into this model.
            base.OnBoundViewChanged(oldView);

            if (oldView != null)
            {
                oldView.AsFrameworkElement.SizeChanged -= OnSizeChanged;

                // The old legend is looked up among the old view's direct children.
                var legend = oldView.Children.OfType<CursorLegend>().FirstOrDefault();
                if (legend != null)
                {
                    legend.MouseMove -= LegendOnMouseMove;
                }
            }

            if (View != null)
            {
                // Every size change of the new view writes its width into the model.
                View.AsFrameworkElement.SizeChanged += OnSizeChanged;

                if (CursorLegendElement != null)
                {
                    // The legend is also hooked up when Graph is set. Doing it here as well covers
                    // the case where the view is bound after the graph, since the hook-up needs
                    // both to exist.
                    TryHookUpCursorLegendToGraphContextMenu(CursorLegendElement);
                    InitializeView(CursorLegendElement);
                }
            }
        }

        private void OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Runs as a top-level NonUser transaction and stores only the width, narrowed from
            // double to float, for example 120.5 becoming 120.5f. Height is not written.
            TransactionManager.TransactTopLevel("Update cursor legend model size", TransactionPurpose.NonUser, () =>
            {
                Model.Width = (float)e.NewSize.Width;
            });
        }
        #endregion

        /// <summary>
        /// A view monitor implementation for linking the model and view of a legend view model instance.
        /// </summary>
        private class CursorLegendViewMonitor : ViewMonitor<CursorLegend, CursorLegendModel>
        {
            #region DependencyPropertys

            /// <summary>
            /// Registered under the legend's own property names. SetProperty below switches on
            /// those same nameof values, so the names must stay identical. All three are passed to
            /// the base constructor and report changes through OnPropertyChanged.
            /// </summary>
            public static readonly DependencyProperty NameColumnWidthProperty =
                DependencyProperty.Register(nameof(CursorLegend.NameColumnWidth),
                    typeof(object), typeof(CursorLegendViewMonitor),
                    new PropertyMetadata(OnPropertyChanged));

            public static readonly DependencyProperty XColumnWidthProperty =
                DependencyProperty.Register(nameof(CursorLegend.XColumnWidth),
                    typeof(object), typeof(CursorLegendViewMonitor),
                    new PropertyMetadata(OnPropertyChanged));

            public static readonly DependencyProperty YColumnWidthProperty =
                DependencyProperty.Register(nameof(CursorLegend.YColumnWidth),
                    typeof(object), typeof(CursorLegendViewMonitor),
                    new PropertyMetadata(OnPropertyChanged));

            #endregion

            /// <summary>
            /// Typed owner, used by the dispatcher check and by EndInteractionTransaction.
            /// </summary>
            private readonly CursorLegendViewModel _legendViewModel;

            /// <summary>
            /// Initializes a new instance of the <see cref="CursorLegendViewMonitor"/> class.
            /// </summary>
            public CursorLegendViewMonitor(CursorLegendViewModel owner, CursorLegend legend)
                : base(owner, legend, NameColumnWidthProperty, XColumnWidthProperty, YColumnWidthProperty)
            {
                // Preview (tunneling) events reach the monitor before the legend's child elements
                // handle the press or release.
                legend.PreviewMouseLeftButtonDown += CursorLegendOnMouseLeftButtonDown;
                legend.PreviewMouseLeftButtonUp += CursorLegendOnMouseLeftButtonUp;
                _legendViewModel = owner;
            }

            private void CursorLegendOnMouseLeftButtonUp(object sender, MouseButtonEventArgs mouseButtonEventArgs)
            {
                // Queues EndInteractionTransaction on the dispatcher together with a check that
                // the legend element and model still exist. Work already underway for this release
                // finishes first, while the transaction is still open.
                PlatformDispatcher.Current.BeginInvoke(
                    () => _legendViewModel.ProxiedElement != null && _legendViewModel.Model != null,
                    EndInteractionTransaction, "CursorLegendOnMouseLeftButtonUp");
            }

            private void CursorLegendOnMouseLeftButtonDown(object sender, MouseButtonEventArgs mouseButtonEventArgs)
            {
                // A transaction starts only when the press came from inside a CursorLegend.
                // OriginalSource must be a UIElement for the casts to succeed.
                var legend = ((PlatformVisual)(UIElement)mouseButtonEventArgs.OriginalSource).FindSelfOrAncestorOfType<CursorLegend>();
                if (legend != null)
                {
                    // This view model owns the transaction until EndInteractionTransaction or
                    // CompleteTransaction ends it, or until another owner takes it over.
                    Owner.TransactionManager.BeginInteractiveTransaction("cursor value change", (CursorLegendViewModel)Owner);
                }
            }

            private void EndInteractionTransaction()
            {
                // The ownership check keeps a transaction that has passed to another owner from
                // being ended here.
                if (_legendViewModel.TransactionManager.InteractiveTransactionOwner == _legendViewModel)
                {
                    // Passes false, so the interactive transaction is ended without cancelling.
                    _legendViewModel.TransactionManager.EndInteractiveTransaction(_legendViewModel, false);
                }
            }

            /// <inheritdoc/>
            protected override CursorLegendModel GetModel(ElementViewModel owner, CursorLegend view)
            {
                // Yields null when the owner's model is not a CursorLegendModel.
                return ((CursorLegendViewModel)owner).Model as CursorLegendModel;
            }

            /// <inheritdoc/>
            protected override void SetProperty(CursorLegendModel model, string propertyName, object value)
            {
                // Maps the three monitored property names back onto the model. Any other name is
                // ignored, and each value must be a boxed double.
                switch (propertyName)
                {
                    case nameof(CursorLegend.NameColumnWidth):
                        model.NameColumnWidth = (double) value;
                        break;
                    case nameof(CursorLegend.XColumnWidth):
                        model.XColumnWidth = (double) value;
                        break;
                    case nameof(CursorLegend.YColumnWidth):
                        model.YColumnWidth = (double) value;
                        break;
                    default:
                        return;
                }
            }

            /// <inheritdoc/>
            protected override TransactionPurpose GetTransactionPurpose(CursorLegendModel model)
            {
                // Width edits that come from the view are recorded as NonUser whether or not this
                // view model owns the interactive transaction.
                return Owner.TransactionManager.InteractiveTransactionOwner != Owner ?
                    TransactionPurpose.NonUser :
                    TransactionPurpose.NonUser;
            }
        }
    }
}

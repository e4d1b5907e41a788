/*
 * Mirrors edits made on a graph cursor's view (an LVMultiPlotCursor) back onto its CursorModel.
 * CursorViewModel creates one monitor per view in InitializeView and passes it the dependency
 * properties to watch. SetProperty then turns each changed view value into its model form, keyed
 * by the name each property was registered under. Mouse presses on the cursor wrap a drag in one
 * interactive transaction: the press opens it and the release closes it later through the
 * dispatcher. Crosshair length changes are held back on the dispatcher, so a quick run of changes
 * collapses into fewer model writes and no transaction opens inside another.
 */
using System;
using System.Collections;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Converters;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.PanelRuntime;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer
{
    public partial class CursorViewModel
    {
        /// <summary>
        /// The generic arguments pair the watched view type with its model type; GetModel gets the
        /// model from the owning view model rather than from the view.
        /// </summary>
        private sealed class CursorViewMonitor : GraphComponentViewMonitor<LVMultiPlotCursor, CursorModel>
        {
            /// <summary>
            /// Each property below is registered on the monitor with the shared OnPropertyChanged
            /// callback, and its registered name string is the key SetProperty switches on.
            /// </summary>
            public static readonly DependencyProperty LabelProperty =
                DependencyProperty.Register(
                    "Label",
                    typeof(object),
                    typeof(CursorViewMonitor),
                    new PropertyMetadata(OnPropertyChanged));

            public static readonly DependencyProperty SnapToDataProperty =
                DependencyProperty.Register(
                    "SnapToData",
                    typeof(bool),
                    typeof(CursorViewMonitor),
                    new PropertyMetadata(OnPropertyChanged));

            public static readonly DependencyProperty SnapToWatchedPlotsOnlyProperty =
                DependencyProperty.Register(
                    "SnapToWatchedPlotsOnly",
                    typeof(bool),
                    typeof(CursorViewMonitor),
                    new PropertyMetadata(OnPropertyChanged));

            public static readonly DependencyProperty VisibilityProperty =
                DependencyProperty.Register(
                    "Visibility",
                    typeof(Visibility),
                    typeof(CursorViewMonitor),
                    new PropertyMetadata(OnPropertyChanged));

            public static readonly DependencyProperty ValueProperty =
                DependencyProperty.Register(
                    "Value",
                    typeof(IList),
                    typeof(CursorViewMonitor),
                    new PropertyMetadata(OnPropertyChanged));

            public static readonly DependencyProperty ValueVisibilityProperty =
                DependencyProperty.Register(
                    "ValueVisibility",
                    typeof(Visibility),
                    typeof(CursorViewMonitor),
                    new PropertyMetadata(OnPropertyChanged));

            public static readonly DependencyProperty LabelVisibilityProperty =
                DependencyProperty.Register(
                    "LabelVisibility",
                    typeof(Visibility),
                    typeof(CursorViewMonitor),
                    new PropertyMetadata(OnPropertyChanged));

            /// <summary>
            /// Registered as "TargetBrush", not "TargetColor", so SetProperty and
            /// CursorViewModel.SetProperty both handle it under "TargetBrush".
            /// </summary>
            public static readonly DependencyProperty TargetColorProperty =
                DependencyProperty.Register(
                    "TargetBrush",
                    typeof(Brush),
                    typeof(CursorViewMonitor),
                    new PropertyMetadata(OnPropertyChanged));

            public static readonly DependencyProperty HorizontalCrosshairLengthProperty =
                DependencyProperty.Register(
                    "HorizontalCrosshairLength",
                    typeof(double),
                    typeof(CursorViewMonitor),
                    new PropertyMetadata(OnPropertyChanged));

            public static readonly DependencyProperty VerticalCrosshairLengthProperty =
                DependencyProperty.Register(
                    "VerticalCrosshairLength",
                    typeof(double),
                    typeof(CursorViewMonitor),
                    new PropertyMetadata(OnPropertyChanged));

            public static readonly DependencyProperty TargetShapeProperty =
                DependencyProperty.Register(
                    "TargetShape",
                    typeof(PointShape),
                    typeof(CursorViewMonitor),
                    new PropertyMetadata(OnPropertyChanged));

            /// <summary>
            /// Registered as "CrosshairBrush"; the field name differs from the key used in
            /// SetProperty.
            /// </summary>
            public static readonly DependencyProperty CursorColorProperty =
                DependencyProperty.Register(
                    "CrosshairBrush",
                    typeof(Brush),
                    typeof(CursorViewMonitor),
                    new PropertyMetadata(OnPropertyChanged));
            
            /// <summary>
            /// Holds a PlotsToSearch filter, not a plot list; SetProperty resolves it against the
            /// graph's plots to build the model's plot array.
            /// </summary>
            public static readonly DependencyProperty AllowablePlotsProperty =
                DependencyProperty.Register(
                    "AllowablePlots",
                    typeof(PlotsToSearch), 
                    typeof(CursorViewMonitor),
                    new PropertyMetadata(OnPropertyChanged));

            public static readonly DependencyProperty VerticalScaleProperty =
                DependencyProperty.Register(
                    "VerticalScale",
                    typeof(IScale),
                    typeof(CursorViewMonitor),
                    new PropertyMetadata(OnPropertyChanged));

            /// <summary>
            /// Holds the horizontal scale; GetModelValue answers "Axis" from the model's
            /// HorizontalScale, so both directions use the same model property.
            /// </summary>
            public static readonly DependencyProperty AxisProperty =
                DependencyProperty.Register(
                    "Axis",
                    typeof(IScaleObserver),
                    typeof(CursorViewMonitor),
                    new PropertyMetadata(OnPropertyChanged));

            /// <summary>
            /// Typed reference to the owner, kept so the handlers can reach CursorElement, Model
            /// and TransactionManager without casting the base Owner each time.
            /// </summary>
            private readonly CursorViewModel _cursorViewModel;
            /// <summary>
            /// The last deferred crosshair-length write; it is kept so a newer change can run it at
            /// once after aborting its queued copy.
            /// </summary>
            private Action _changeCrosshairAction;
            /// <summary>
            /// Queue handle of the deferred write; its Pending status shows whether the earlier
            /// change has run yet.
            /// </summary>
            private DispatcherOperation _changeCrosshairDispatcher;

            /// <summary>
            /// All fifteen registered properties go to the base constructor; a property left out of
            /// this list is never monitored, so SetProperty never sees it.
            /// </summary>
            public CursorViewMonitor(CursorViewModel owner, LVMultiPlotCursor cursor)
                : base(owner, cursor,
                    LabelProperty, SnapToDataProperty, SnapToWatchedPlotsOnlyProperty, VisibilityProperty,
                    ValueProperty, ValueVisibilityProperty, LabelVisibilityProperty,TargetColorProperty, 
                    HorizontalCrosshairLengthProperty, VerticalCrosshairLengthProperty, TargetShapeProperty, CursorColorProperty,
                    AllowablePlotsProperty, AxisProperty, VerticalScaleProperty)
            {
                // Preview events fire before the cursor handles the press itself, so the
                // transaction is already open when the drag starts changing the value.
                cursor.PreviewMouseLeftButtonDown += CursorOnMouseLeftButtonDown;
                cursor.PreviewMouseLeftButtonUp += CursorOnMouseLeftButtonUp;
                _cursorViewModel = owner;
            }

            private void CursorOnMouseLeftButtonUp(object sender, MouseButtonEventArgs mouseButtonEventArgs)
            {
                // Ending is queued rather than done now, and it runs only if the view model still
                // has both a view and a model when the dispatcher reaches it; otherwise nothing is
                // ended.
                PlatformDispatcher.Current.BeginInvoke(
                    () => _cursorViewModel.ProxiedElement != null && _cursorViewModel.Model != null,
                    EndInteractionTransaction,
                    "CursorOnMouseLeftButtonUp");
            }

            private void CursorOnMouseLeftButtonDown(object sender, MouseButtonEventArgs mouseButtonEventArgs)
            {
                // Opens an interactive transaction owned by the view model, so the value changes
                // made during the drag gather under one entry until the release ends it.
                Owner.TransactionManager.BeginInteractiveTransaction("cursor value change", (CursorViewModel)Owner);
            }

            private void EndInteractionTransaction()
            {
                // Ends the transaction only if this view model still owns it; another owner may
                // have taken over between press and release, and its transaction must stay open.
                if (_cursorViewModel.TransactionManager.InteractiveTransactionOwner == _cursorViewModel)
                {
                    _cursorViewModel.TransactionManager.EndInteractiveTransaction(_cursorViewModel, false);
                }
            }

            protected override CursorModel GetModel(ElementViewModel owner, LVMultiPlotCursor view)
            {
                // The cast assumes the owner is a CursorViewModel; with a different Model type the
                // `as` gives null.
                return ((CursorViewModel)owner).Model as CursorModel;
            }

            protected override bool ShouldUpdateModelProperty(CursorModel model)
            {
                // Messaging can be received for views that haven't been parented, but are proxied on the model (e.g. models that
                // are constructed or embedded)
                if (!_cursorViewModel.CursorElement.IsParented)
                {
                    // An unparented cursor view has nothing to write back; its notifications come
                    // through the model proxy.
                    return false;
                }

                // A model with no TransactionManager, or a monitor muted while
                // CursorViewModel.SetProperty pushes model values into the view, blocks the write,
                // so model-to-view updates don't echo back.
                return model.TransactionManager != null && !((IViewMonitor)this).DisableViewNotifications;
            }

            protected override void SetProperty(CursorModel model, string propertyName, object value)
            {
                // Names with no case below are ignored, so adding a monitored property also needs
                // a case here.
                switch (propertyName)
                {
                    case "Label":
                        model.Label = value as string;
                        break;
                    case "SnapToData":
                        model.SnapToData = (bool) value;
                        break;
                    case "Visibility":
                        // View Visibility is mapped to the model's SMVisibility; the three
                        // visibility cases share this converter.
                        model.Visibility = NationalInstruments.Controls.Runtime.SMVisibilityConverter.FromVisibility((Visibility) value);
                        break;
                    case "LabelVisibility":
                        model.LabelVisibility = NationalInstruments.Controls.Runtime.SMVisibilityConverter.FromVisibility((Visibility) value);
                        break;
                    case "ValueVisibility":
                        model.ValueVisibility = NationalInstruments.Controls.Runtime.SMVisibilityConverter.FromVisibility((Visibility) value);
                        break;
                    case "HorizontalCrosshairLength":
                        {
                            // A Pending operation means an earlier change is still queued, which
                            // is the fast repeated case.
                            if (_changeCrosshairDispatcher?.Status == DispatcherOperationStatus.Pending)
                            {
                                // In case another sequence of fast changes on the dispatcher queue
                                _changeCrosshairDispatcher.Abort();
                                // The aborted earlier action runs synchronously first; then the
                                // new value is written straight to the model, without a deferred
                                // action or its own transaction.
                                _changeCrosshairAction();
                                model.HorizontalCrosshairLength = (double) value;
                                break;
                            }

                            // Implicit transaction was not started, wait to set CrosshairSize in case of fast repeated changes (caused by side effect of changing to Manual style)
                            // Dispatcher.BeginInvoke avoids creating a transaction within a transaction
                            _changeCrosshairAction = () =>
                            {
                                // Due to the delayed way that this action is executed, need to get the state of the transaction manager again
                                // Also check if we should try to start a new transaction in case the model is shared between views in different platforms
                                var state = model.TransactionManager.ShouldBeginTransaction();
                                // The state is read when the action runs, not when it was queued,
                                // because the transaction context may have changed in the
                                // meantime.
                                switch (state)
                                {
                                    // Both allowed states open a user transaction, so the length
                                    // change is recorded as its own undoable step and committed at
                                    // once.
                                    case BeginTransactionState.Allowed:
                                    case BeginTransactionState.AllowedAndDestinationDirty:
                                        using (var transaction = model.TransactionManager.BeginTransaction("Changing style of crosshair",
                                            TransactionPurpose.User))
                                        {
                                            model.HorizontalCrosshairLength = (double)value;
                                            transaction.Commit();
                                        }
                                        break;
                                    // A transaction is already open, so the value is written
                                    // inside it instead of nesting a new one.
                                    case BeginTransactionState.PerformInTransactionContext:
                                        model.HorizontalCrosshairLength = (double)value;
                                        break;
                                    // The change is dropped and the model keeps its old length.
                                    case BeginTransactionState.NotAllowed:
                                        break;
                                    // Any other enum value is treated as an error.
                                    default:
                                        throw new InvalidOperationException("Invalid transaction state setting HorizontalCrosshairLengthName in CursorViewModel");
                                }
                            };
                            // The action is queued and its handle kept; if no newer change arrives
                            // before it runs, the model is written only then.
                            _changeCrosshairDispatcher = Dispatcher.BeginInvoke(_changeCrosshairAction);
                            break;
                        }
                    case "VerticalCrosshairLength":
                        {
                            // Same deferral as the horizontal case, and both share one pending
                            // action, so a vertical change can flush a queued horizontal one and
                            // the reverse.
                            if (_changeCrosshairDispatcher?.Status == DispatcherOperationStatus.Pending)
                            {
                                // In case another sequence of fast changes on the dispatcher queue
                                _changeCrosshairDispatcher.Abort();
                                _changeCrosshairAction();
                                model.VerticalCrosshairLength = (double) value;
                                break;
                            }

                            // Implicit transaction was not started, wait to set CrosshairSize in case of fast repeated changes (caused by side effect of changing to Manual style)
                            // Dispatcher.BeginInvoke avoids creating a transaction within a transaction
                            _changeCrosshairAction = () =>
                            {
                                // Due to the delayed way that this action is executed, need to get the state of the transaction manager again
                                // Also check if we should try to start a new transaction in case the model is shared between views in different platforms
                                var state = model.TransactionManager.ShouldBeginTransaction();
                                switch (state)
                                {
                                    case BeginTransactionState.Allowed:
                                    case BeginTransactionState.AllowedAndDestinationDirty:
                                        using (var transaction = model.TransactionManager.BeginTransaction("Changing style of crosshair",
                                            TransactionPurpose.User))
                                        {
                                            model.VerticalCrosshairLength = (double)value;
                                            transaction.Commit();
                                        }
                                        break;
                                    case BeginTransactionState.PerformInTransactionContext:
                                        model.VerticalCrosshairLength = (double)value;
                                        break;
                                    case BeginTransactionState.NotAllowed:
                                        break;
                                    default:
                                        throw new InvalidOperationException("Invalid transaction state setting VerticalCrosshairLengthName in CursorViewModel");
                                }
                            };
                            _changeCrosshairDispatcher = Dispatcher.BeginInvoke(_changeCrosshairAction);
                            break;
                        }
                    case "AllowablePlots":
                        // A value that is not a PlotsToSearch becomes null here and is treated
                        // like Any below.
                        PlotsToSearch plotsToSearch = value as PlotsToSearch;
                        var graph = _cursorViewModel.CursorElement.GraphParent;
                        var graphModel = model.Owner as GraphBaseModel;

                        if (graph != null && graphModel != null)
                        {
                            // Snapshot of the model's plots; positions in this array must match
                            // each view plot's Index for the mapping below.
                            var plotModels = graphModel.Plots.ToArray();
                            // An empty array on the model stands for "any plot", so null and Any
                            // both clear the list.
                            if (plotsToSearch == PlotsToSearch.Any || plotsToSearch == null)
                            {
                                // Passing empty collection is same as passing Any
                                model.AllowablePlots = new PlotBaseModel[] {};
                                break;
                            }
                            // Filter picks view plots, and each is mapped to a model by position:
                            // if the filter returns plots with Index 0 and 2, the model gets
                            // plotModels[0] and plotModels[2].
                            var filteredPlots = plotsToSearch.Filter(graph.AllPlots);
                            model.AllowablePlots = filteredPlots.Select(plotObserver => plotModels[((IPlot)plotObserver).Index]).ToArray();
                        }
                        else
                        {
                            // Without a parented graph view or a graph model owner, the filter
                            // can't be resolved, so the model falls back to the empty "any plot"
                            // list.
                            model.AllowablePlots = new PlotBaseModel[] {};
                        }
                        break;
                    case "TargetShape":
                        model.TargetShape = (PointShape) value;
                        break;
                    case "SnapToWatchedPlotsOnly":
                        model.SnapToWatchedPlotsOnly = (bool) value;
                        break;
                    case "Axis":
                        {
                            // The Axis value is a proxy; it is unwrapped to the Scale view so it
                            // can be matched by reference against each axis view model's proxied
                            // element.
                            var scale = Proxy.UnwrapTo<Scale>(value);
                            // First requires a matching axis view model; if the graph has none for
                            // this scale, it throws.
                            var scaleVm = ((IGraphViewModelComponent)_cursorViewModel).GraphOwner.Axes.First(viewModel => ReferenceEquals(viewModel.ProxiedElement, scale));
                            model.HorizontalScale = (CartesianAxisModel)scaleVm.Model;
                        }
                        break;
                    case "VerticalScale":
                        {
                            Scale verticalScale = null;
                            // Unlike Axis, a value that can't be unwrapped leaves verticalScale
                            // null and is not an error.
                            Proxy.TryUnwrapTo(value, out verticalScale);

                            var scaleVm =
                                ((IGraphViewModelComponent)_cursorViewModel).GraphOwner.Axes.FirstOrDefault(
                                    viewModel => (object) viewModel.ProxiedElement == (object) verticalScale);

                            // With no matching axis the model's VerticalScale is left unchanged.
                            if (scaleVm != null)
                            {
                                model.VerticalScale = (CartesianAxisModel)scaleVm.Model;
                            }
                        }
                        break;
                    case "CrosshairBrush":
                        // The view brush is converted and cast to a solid-color brush for the
                        // model.
                        model.CrosshairColor = (SMSolidColorBrush) SMBrush.FromBrush((Brush) value);
                        // A filled target takes the crosshair color, so both colors change
                        // together.
                        if (model.Fill)
                        {
                            model.TargetColor = (SMSolidColorBrush) SMBrush.FromBrush((Brush) value);
                        }
                        break;
                    case "TargetBrush":
                        var brush = (Brush) value;
                        // The view brush only decides Fill: a non-null brush means filled, and the
                        // target color is then copied from the crosshair color, not from the
                        // brush.
                        model.Fill = brush != null;
                        // An unfilled target is stored as transparent; CursorViewModel.SetProperty
                        // reads transparent back as a null TargetBrush.
                        model.TargetColor = model.Fill ? model.CrosshairColor : new SMSolidColorBrush(SMColors.Transparent);
                        break;
                    case "Value":
                        // Value changes while the owner is between BeginInit and EndInit, and null
                        // values, are not written back.
                        if (!((CursorViewModel) Owner).IsInitializing && value != null)
                        {
                            try
                            {
                                // The list of coordinates is serialized to the model's string
                                // form; a value of another type fails the cast and is skipped.
                                model.Value = CursorValueConverter.ListToString((IList) value);
                            }
                            catch (InvalidCastException)
                            {
                                // Ignore value being a CursorType and not a List
                            }
                        }
                        break;
                }
            }

            protected override object GetConvertedViewValue(object viewValue)
            {
                // WPF brushes from the view are turned into source-model brushes; any other value
                // goes to the base conversion unchanged.
                var viewBrush = viewValue as Brush;
                if (viewBrush != null)
                {
                    return SMBrush.FromBrush(viewBrush);
                }

                return base.GetConvertedViewValue(viewValue);
            }
            
            protected override object GetModelValue(CursorModel model, string propertyName)
            {
                switch (propertyName)
                {
                    case "Axis":
                        // "Axis" has no model property of its own, so its model value is read from
                        // HorizontalScale.
                        return base.GetModelValue(model, "HorizontalScale");
                    default:
                        return base.GetModelValue(model, propertyName);
                }
            }
        }
    }
}

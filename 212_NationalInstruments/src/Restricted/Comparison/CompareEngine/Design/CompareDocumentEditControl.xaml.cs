using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Comparison.ViewModel;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.FeatureToggles;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.Restricted.Comparison.CompareEngine.UI.CompareEditingTool;
using NationalInstruments.Restricted.Comparison.CompareEngine.UI.FileSelection;
using NationalInstruments.Restricted.Comparison.CompareEngine.UI.View.EditorDecorator;
using NationalInstruments.Restricted.Comparison.Shell;
using NationalInstruments.Restricted.Shell;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.Design
{
    /// <summary>
    /// Interaction logic for CompareDocumentEditControl.xaml
    /// </summary>
    public partial class CompareDocumentEditControl : DocumentEditControl
    {
        public const string UniqueId = "NI.CompareDocument.CompareDocumentEditor";

        /// <summary>
        /// Screen position, as opposed to CompareSide; whether Left holds the source or the target
        /// editor depends on ReverseDisplayResults.
        /// </summary>
        enum FileSide
        {
            Left,
            Right
        }

        /// <summary>
        /// Zoom factor of whichever editor is on the left, with a default of 1.0. SetZoomBinding
        /// binds both that editor's WindowZoom and the left ZoomControl's ZoomValue two-way to this
        /// property, so a change from either one arrives in OnLeftFileZoomLevelChanged.
        /// </summary>
        public static readonly PlatformDependencyProperty LeftFileZoomLevelProperty = PlatformDependencyProperty.Register<double>(
                   "LeftFileZoomLevel",
                   typeof(CompareDocumentEditControl),
                   1.0d,
                   OnLeftFileZoomLevelChanged);

        /// <summary>
        /// Right-hand counterpart of LeftFileZoomLevelProperty, bound by SetZoomBinding to the
        /// right editor and the right ZoomControl.
        /// </summary>
        public static readonly PlatformDependencyProperty RightFileZoomLevelProperty = PlatformDependencyProperty.Register<double>(
                   "RightFileZoomLevel",
                   typeof(CompareDocumentEditControl),
                   1.0d,
                   OnRightFileZoomLevelChanged);

        /// <summary>
        /// Set to true in HandleSubDocumentLoaded once the decorators for that compare side have
        /// been initialized; HandleSubDocumentLoaded highlights the first difference only when both
        /// flags are true.
        /// </summary>
        private bool _sourceDecoratorsInitialized;
        private bool _targetDecoratorsInitialized;
        /// <summary>
        /// Pending adorner refresh timers, one per compare side. They are only assigned through the
        /// SourceFileTimer and TargetFileTimer setters, which stop and dispose the previous timer.
        /// </summary>
        private PlatformDispatcherTimer _sourceFileTimer;
        private PlatformDispatcherTimer _targetFileTimer;
        /// <summary>
        /// Set at the end of Initialize, and only when a CompareDocument exists; it is one of the
        /// conditions of IsInitializedAndReadyToUse.
        /// </summary>
        private bool _isInitialized;
        /// <summary>
        /// Set by OnMouseWheelHandler for the editor opposite the one under the pointer.
        /// UpdateZoomForLinkedOtherSideFile reads the flag once and clears it, so it affects only
        /// the next linked zoom.
        /// </summary>
        private bool _adjustLeftEditorPosition;
        private bool _adjustRightEditorPosition;
        private bool _readyToUse;

        /// <summary>
        /// Backing fields for SourceEditorDirty and TargetEditorDirty; a true value makes
        /// UpdateCurrentEditorIfDirty rebuild that side the next time the control is activated.
        /// </summary>
        private bool _sourceEditorDirty;
        private bool _targetEditorDirty;
        
        /// <summary>
        /// Created on first access by the public properties below and emptied together in
        /// ClearModelToViewModelMapping whenever the compare view model changes.
        /// </summary>
        private Dictionary<Element, IViewModel> _sourceFileModelToViewModelMapping;
        private Dictionary<Element, IViewModel> _targetFileModelToViewModelMapping;

        /// <summary>
        /// Adorner caches per side, holding weak references so that the cache alone does not keep
        /// an adorner alive. RefreshSourceAdorners and RefreshTargetAdorners empty them through
        /// ClearCacheAndRemoveFromLayer before each delayed refresh.
        /// </summary>
        private readonly Dictionary<Object, WeakReference<Adorner>> _sourceAdornersCache = new Dictionary<Object, WeakReference<Adorner>>();
        private readonly Dictionary<Object, WeakReference<Adorner>> _targetAdornersCache = new Dictionary<Object, WeakReference<Adorner>>();
        /// <summary>
        /// Maps each model Element of a structure or wire result, and each of its followers, to
        /// that result's one-side view model; RefreshModelToResultMapping rebuilds it from scratch.
        /// </summary>
        private readonly Dictionary<Element, OneSideObjectViewModel> _modelToResultMapping = new Dictionary<Element, OneSideObjectViewModel>();

        public CompareDocumentEditControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Replacing the timer stops and disposes the old one, so at most one delayed source
        /// refresh is pending at a time. Assigning the same instance does nothing, and assigning
        /// null disposes the current timer.
        /// </summary>
        internal PlatformDispatcherTimer SourceFileTimer
        {
            get { return _sourceFileTimer;}
            set
            {
                if(_sourceFileTimer != value)
                {
                    if (_sourceFileTimer != null)
                    {
                        _sourceFileTimer.Stop();
                        _sourceFileTimer.Dispose();
                        _sourceFileTimer = null;
                    }
                    _sourceFileTimer = value;
                }
            }
        }

        /// <summary>
        /// Same replacement rule as SourceFileTimer, applied to the target side's delayed refresh.
        /// </summary>
        internal PlatformDispatcherTimer TargetFileTimer
        {
            get { return _targetFileTimer; }
            set
            {
                if (_targetFileTimer != value)
                {
                    if (_targetFileTimer != null)
                    {
                        _targetFileTimer.Stop();
                        _targetFileTimer.Dispose();
                        _targetFileTimer = null;
                    }
                    _targetFileTimer = value;
                }
            }
        }

        /// <summary>
        /// SourceEditor and TargetEditor are tied to compare sides, and LeftEditor and RightEditor
        /// to screen positions. For example, with ReverseDisplayResults set, LeftEditor returns the
        /// target editor.
        /// </summary>
        internal DocumentEditControl LeftEditor
        {
            get { return CompareDocument.ReverseDisplayResults ? TargetEditor : SourceEditor; }
        }

        internal DocumentEditControl RightEditor
        {
            get { return CompareDocument.ReverseDisplayResults ? SourceEditor : TargetEditor; }
        }

        /// <summary>
        /// Both zoom controls are owned by the CompareDocument and not by this control;
        /// SetZoomBinding attaches them to the side properties.
        /// </summary>
        internal ZoomControl LeftZoomControl
        {
            get { return CompareDocument.LeftZoomControl; }
        }

        internal ZoomControl RightZoomControl
        {
            get { return CompareDocument.RightZoomControl; }
        }

        /// <summary>
        /// A change calls CommandManager.InvalidateRequerySuggested, so WPF re-evaluates the
        /// CanExecute state of commands; setting the current value again raises nothing.
        /// </summary>
        internal bool ReadyToUse
        {
            get { return _readyToUse; }
            set
            {
                if (_readyToUse != value)
                {
                    _readyToUse = value;
                    System.Windows.Input.CommandManager.InvalidateRequerySuggested();
                }
            }
        }

        internal bool SourceEditorLoaded { get; set; }

        internal bool TargetEditorLoaded { get; set; }

        /// <summary>
        /// Setting true drops the source editor reference and clears SourceEditorLoaded and
        /// ReadyToUse, so IsInitializedAndReadyToUse is false until the side is rebuilt. Setting
        /// false only clears the flag, which is why UpdateCurrentEditorIfDirty can reset it after
        /// CreateSubControl without losing the new editor.
        /// </summary>
        internal bool SourceEditorDirty
        {
            get { return _sourceEditorDirty; }
            set
            {
                _sourceEditorDirty = value;
                if (_sourceEditorDirty)
                {
                    SourceEditor = null;
                    SourceEditorLoaded = false;
                    ReadyToUse = false;
                }
            }
        }
      
        /// <summary>
        /// Target counterpart of SourceEditorDirty with the same true and false behaviour.
        /// </summary>
        internal bool TargetEditorDirty
        {
            get { return _targetEditorDirty; }
            set
            {
                _targetEditorDirty = value;
                if (_targetEditorDirty)
                {
                    TargetEditor = null;
                    TargetEditorLoaded = false;
                    ReadyToUse = false;
                }
            }
        }

        /// <summary>
        /// Read-only view of the element-to-result map; its contents change whenever
        /// RefreshModelToResultMapping runs.
        /// </summary>
        public IDictionary<Element, OneSideObjectViewModel> ModelToResultMapping
        {
            get { return _modelToResultMapping; }
        }

        private static void OnLeftFileZoomLevelChanged(PlatformVisual source, DependencyPropertyChangedEventArgs args)
        {
            OnFileZoomLevelChanged(source, args, FileSide.Left);
        }

        public double LeftFileZoomLevel
        {
            get { return (double)GetValue(LeftFileZoomLevelProperty); }
            set { SetValue(LeftFileZoomLevelProperty, value); }
        }

        private static void OnRightFileZoomLevelChanged(PlatformVisual source, DependencyPropertyChangedEventArgs args)
        {
            OnFileZoomLevelChanged(source, args, FileSide.Right);
        }

        /// <summary>
        /// Shared callback for both zoom properties. Linked scrolling is detached for the whole
        /// body so the scroll changes that a zoom causes are not copied to the other side.
        /// Comparing the other side's value with the new one ends the mirroring: when the left
        /// value changes from 1.0 to 1.5, the right value is set to 1.5, and the nested right
        /// callback then sees the left value already at 1.5 and does not set it again.
        /// </summary>
        private static void OnFileZoomLevelChanged(PlatformVisual source, DependencyPropertyChangedEventArgs args, FileSide thisFileSide)
        {
            // The callback fires on any visual that carries the property; anything that is not
            // this control is ignored.
            var compareDocumentEditControl = source.AsFrameworkElement as CompareDocumentEditControl;
            if (compareDocumentEditControl == null)
            {
                return;
            }

            using (DisableLinkedScrolling(compareDocumentEditControl))
            {
                var otherSideFileDependencyProperty = thisFileSide == FileSide.Left ? RightFileZoomLevelProperty : LeftFileZoomLevelProperty;
                var currentValue = compareDocumentEditControl.GetValue(otherSideFileDependencyProperty);
                if (compareDocumentEditControl.CompareDocument.LinkedNavigation && !currentValue.Equals(args.NewValue))
                {
                    UpdateZoomForLinkedOtherSideFile(args, thisFileSide, compareDocumentEditControl, otherSideFileDependencyProperty);
                }

                var host = compareDocumentEditControl.Host;
                // The adorner refresh is queued as a UI activity and is skipped if the host has
                // been disposed by the time it runs.
                AsyncHelpers.IgnoreAwait(host.GetSharedExportedValue<ScheduledActivityManager>().RunUIActivityAsync(AsyncTaskPriority.Normal, "Refresh adorners", () => IsHostValid(host),
                    () =>
                        {
                            // The XOR maps screen side to compare side. Left without reversal, or
                            // Right with reversal, refreshes the source adorners; for example,
                            // Left with ReverseDisplayResults set gives true XOR true, which is
                            // false, so the target, which is on the left, is refreshed.
                            if (thisFileSide == FileSide.Left ^ compareDocumentEditControl.CompareDocument.ReverseDisplayResults)
                            {
                                compareDocumentEditControl.RefreshSourceAdorners();
                            }
                            else
                            {
                                compareDocumentEditControl.RefreshTargetAdorners();
                            }
                        }));
            }
        }

        /// <summary>
        /// Detaches linked scrolling now and returns a disposable that calls EnableLinkedScrolling;
        /// that method queues the reattachment instead of doing it during dispose.
        /// </summary>
        private static IDisposable DisableLinkedScrolling(CompareDocumentEditControl compareDocumentEditControl)
        {
            compareDocumentEditControl.DisableLinkedScrolling();
            return new DisposeAction(compareDocumentEditControl.EnableLinkedScrolling);
        }

        /// <summary>
        /// Copies a linked zoom to the other side. When the mouse wheel was used over this side, it
        /// also keeps the other side's scroll position.
        /// </summary>
        private static void UpdateZoomForLinkedOtherSideFile(DependencyPropertyChangedEventArgs args, FileSide thisFileSide,
            CompareDocumentEditControl compareDocumentEditControl, PlatformDependencyProperty otherSideFileDependencyProperty)
        {
            var thisFileControl = thisFileSide == FileSide.Left ? compareDocumentEditControl.LeftEditor : compareDocumentEditControl.RightEditor;
            var otherSideFileControl = thisFileSide == FileSide.Left ? compareDocumentEditControl.RightEditor : compareDocumentEditControl.LeftEditor;
            // Nothing is mirrored while the opposite side shows a file selection control instead
            // of an editor.
            if (otherSideFileControl == null)
            {
                return;
            }
            // The offsets are captured before the zoom changes, because changing the zoom can move
            // the other side's scroll position.
            var scrollViewer = otherSideFileControl.Designer.ScrollViewer;
            var oldOffset = new Point(scrollViewer.HorizontalOffset, scrollViewer.VerticalOffset);
            // This raises the other side's property callback in a nested call, which also queues
            // an adorner refresh for that side, so after one linked zoom both sides are refreshed.
            compareDocumentEditControl.SetValue(otherSideFileDependencyProperty, args.NewValue);
            if ((thisFileSide == FileSide.Left)
                ? compareDocumentEditControl._adjustRightEditorPosition
                : compareDocumentEditControl._adjustLeftEditorPosition)
            {
                // Try and position the other side of the editor inline with the side which had ctrl+scroll applied
                otherSideFileControl.Designer.ScrollViewer.ScrollToHorizontalOffset(oldOffset.X);
                otherSideFileControl.Designer.ScrollViewer.ScrollToVerticalOffset(oldOffset.Y);

                // The outer DisableLinkedScrolling has detached the handlers, so this side's
                // handler is put back directly; removing it before adding keeps a single
                // subscription. VirtualCanvas editors use CanvasOnScrollChanged, and the others
                // use the ScrollViewer handler.
                var canvas = thisFileControl.Designer.EditPanel.AsUIElement as VirtualCanvas;
                if (canvas != null)
                {
                    canvas.ScrollChanged -= compareDocumentEditControl.CanvasOnScrollChanged;
                    canvas.ScrollChanged += compareDocumentEditControl.CanvasOnScrollChanged;
                }
                else
                {
                    thisFileControl.Designer.ScrollViewer.ScrollChanged -= compareDocumentEditControl.ScrollViewer_ScrollChanged;
                    thisFileControl.Designer.ScrollViewer.ScrollChanged += compareDocumentEditControl.ScrollViewer_ScrollChanged;
                }
                // The flag is cleared here, so a later zoom that did not start from the mouse
                // wheel does not restore offsets.
                if (thisFileSide == FileSide.Left)
                {
                    compareDocumentEditControl._adjustRightEditorPosition = false;
                }
                else
                {
                    compareDocumentEditControl._adjustLeftEditorPosition = false;
                }
            }
        }

        public double RightFileZoomLevel
        {
            get { return (double)GetValue(RightFileZoomLevelProperty); }
            set { SetValue(RightFileZoomLevelProperty, value); }
        }

        public Dictionary<Object, WeakReference<Adorner>> SourceAdornersCache
        {
            get { return _sourceAdornersCache; }
        }

        public Dictionary<Object, WeakReference<Adorner>> TargetAdornersCache
        {
            get { return _targetAdornersCache; }
        }

        public DocumentEditControl SourceEditor { get; private set; }

        public DocumentEditControl TargetEditor { get; private set; }

        public Dictionary<Element, IViewModel> SourceFileModelToViewModelMapping
        {
            // Created when first read, so callers never see null.
            get { return _sourceFileModelToViewModelMapping ?? (_sourceFileModelToViewModelMapping = new Dictionary<Element, IViewModel>()); }
        }

        public Dictionary<Element, IViewModel> TargetFileModelToViewModelMapping
        {
            get { return _targetFileModelToViewModelMapping ?? (_targetFileModelToViewModelMapping = new Dictionary<Element, IViewModel>()); }
        }
        
        public CompareDocument CompareDocument
        {
            // Direct cast of the base Document; it is null when no document is set.
            get { return (CompareDocument)Document; }
        }

        public bool IsInitializedAndReadyToUse
        {
            // True once Initialize has run and every side that has a document has a loaded editor;
            // a side without a document shows a file selection control and does not block
            // readiness.
            get { return _isInitialized && (CompareDocument?.SourceDocument == null || SourceEditorLoaded) && (CompareDocument?.TargetDocument == null || TargetEditorLoaded); }
        }

        public bool AreDecoratorsInitialized
        {
            // True only after HandleSubDocumentLoaded has attached decorators to both sides.
            get { return _sourceDecoratorsInitialized && _targetDecoratorsInitialized; }
        }

        /// <summary>
        /// Zooms to fit, or, based on the specified parameter, zooms to a specified zoom level.
        /// </summary>
        /// <param name="parameter">
        /// The type should be set to 
        /// - the <see cref="Restricted.Shell.ZoomLevel"/> enum type to zoom to a specific zoom level, a named fit option or a named fill option.
        /// - assignable to <see cref="ZoomLevel"/> to zoom to a specific zoom level.
        /// - a named fit option or a named fill option.
        /// 
        /// </param>
        public override void ZoomToFit(ICommandParameter parameter)
        {
            // In linked mode both sides get a single zoom: the smaller auto zoom scale, so both
            // contents fit. For diagram and panel editors it is capped at 1.0 and for icon and
            // connector pane editors at 2.0; only LeftEditor's type decides which cap applies. The
            // value is turned into one of the left ZoomControl's stops, which are percentages,
            // hence the division by 100. For example, auto scales of 0.83 and 1.4 give 0.83, and
            // if GetClosestZoomLevel returns 75 the scale is 0.75. Only LeftFileZoomLevel is set;
            // the linked callback copies it to the right.
            if (CompareDocument.LinkedNavigation && LeftEditor != null && RightEditor != null)
            {
                double autoZoomScale = Math.Min(LeftEditor.AutoZoomScale, RightEditor.AutoZoomScale);
                if(LeftEditor is DiagramDocumentEditControl || LeftEditor is PanelDocumentEditControl)
                {
                    double maxZoomScale = 1.0d;
                    autoZoomScale = Math.Min(autoZoomScale, maxZoomScale);
                }
                else if(LeftEditor is IconAndConnectorPaneDocumentEditControl)
                {
                    double maxZoomScale = 2.0d;
                    autoZoomScale = Math.Min(autoZoomScale, maxZoomScale);
                }

                // The cast gives null if the control's ZoomStops value is not a ReadOnlyCollection
                // of int, and that null is passed on unchanged.
                var zoomStops = LeftZoomControl.GetValue(ZoomControl.ZoomStopsProperty) as ReadOnlyCollection<int>;
                double scale = ZoomFidelity.GetClosestZoomLevel(autoZoomScale, zoomStops) / 100d;
                if (LeftFileZoomLevel != scale)
                {
                    LeftFileZoomLevel = scale;
                }
            }
            else //zoom each pane individually
            {
                // Unlinked, with a parameter: only a double sent from one of the two ZoomControls
                // is handled, and it goes to the editor shown beside that control. Any other
                // parameter does nothing here.
                if (parameter != null)
                {
                    if (parameter.Parameter is double)
                    {
                        var zoomControl = parameter.AssociatedVisual as ZoomControl;
                        if (zoomControl != null)
                        {
                            if (Equals(zoomControl, LeftZoomControl) && LeftEditor != null)
                            {
                                LeftEditor.ZoomToFit(parameter);
                            }
                            else if (Equals(zoomControl, RightZoomControl) && RightEditor != null)
                            {
                                RightEditor.ZoomToFit(parameter);
                            }
                        }
                    }
                }
                else
                {
                    // With no parameter, each editor whose grid holds keyboard focus is zoomed.
                    // The LinkedNavigation test matters only when one editor is missing, because
                    // linked mode with both editors takes the first branch.
                    if (LeftEditor != null && (CompareDocument.LinkedNavigation || _leftWindow.IsKeyboardFocusWithin || _leftWindow.IsKeyboardFocused))
                    {
                        LeftEditor.ZoomToFit(parameter);
                    }

                    if (RightEditor != null && (CompareDocument.LinkedNavigation || _rightWindow.IsKeyboardFocusWithin || _rightWindow.IsKeyboardFocused))
                    {
                        RightEditor.ZoomToFit(parameter);
                    }
                }
            }
        }

        public void ZoomIn()
        {
            // Needs both editors. Linked mode zooms both sides; otherwise only the side whose grid
            // holds keyboard focus is zoomed, the left one first, and nothing happens when neither
            // grid has focus.
            if (LeftEditor != null && RightEditor != null)
            {
                if(CompareDocument.LinkedNavigation)
                {
                    LeftEditor.ZoomIn();
                    RightEditor.ZoomIn();
                }
                else
                {
                    if (_leftWindow.IsKeyboardFocusWithin || _leftWindow.IsKeyboardFocused)
                    {
                        LeftEditor.ZoomIn();
                    }
                    else if (_rightWindow.IsKeyboardFocusWithin || _rightWindow.IsKeyboardFocused)
                    {
                        RightEditor.ZoomIn();
                    }
                }
            }
        }

        public void ZoomOut()
        {
            // Same selection rules as ZoomIn, applied to zooming out.
            if (LeftEditor != null && RightEditor != null)
            {
                if (CompareDocument.LinkedNavigation)
                {
                    LeftEditor.ZoomOut();
                    RightEditor.ZoomOut();
                }
                else
                {
                    if (_leftWindow.IsKeyboardFocusWithin || _leftWindow.IsKeyboardFocused)
                    {
                        LeftEditor.ZoomOut();
                    }
                    else if (_rightWindow.IsKeyboardFocusWithin || _rightWindow.IsKeyboardFocused)
                    {
                        RightEditor.ZoomOut();
                    }
                }
            }
        }

        /// <summary>
        /// Detaches both sides whatever LinkedNavigation is set to; a side without an editor or
        /// designer is skipped.
        /// </summary>
        internal void DisableLinkedScrolling()
        {
            if(SourceEditor != null && SourceEditor.Designer != null)
            {
                DetachLinkedScrollingHandler(SourceEditor.Designer);
            }
            if(TargetEditor != null && TargetEditor.Designer != null)
            {
                DetachLinkedScrollingHandler(TargetEditor.Designer);
            }
        }

        /// <summary>
        /// Reattaches only in linked mode. Each side is queued as a UI activity that is skipped
        /// once the host is disposed, and the lambda reads SourceEditor or TargetEditor when it
        /// runs, not when it was queued.
        /// </summary>
        internal void EnableLinkedScrolling()
        {
            if (CompareDocument.LinkedNavigation)
            {
                var scheduledAcitibityManager =  this.Host.GetSharedExportedValue<ScheduledActivityManager>();
                if (SourceEditor?.Designer != null)
                {
                    AsyncHelpers.IgnoreAwait(scheduledAcitibityManager.RunUIActivityAsync(AsyncTaskPriority.Normal, "Attach linked scrolling for source", IsHostValid,
                        () =>
                        {
                            AttachLinkedScrollingHandler(SourceEditor.Designer);
                        }));
                }
                if (TargetEditor?.Designer != null)
                {
                    AsyncHelpers.IgnoreAwait(scheduledAcitibityManager.RunUIActivityAsync(AsyncTaskPriority.Normal, "Attach linked scrolling for target", IsHostValid,
                        () =>
                        {
                            AttachLinkedScrollingHandler(TargetEditor.Designer);
                        }));
                }
            }
        }
        
        /// <summary>
        /// ModelOffset of each canvas, recorded when its scroll handler was last attached;
        /// CanvasOnScrollChanged measures each scroll as a change from these values.
        /// </summary>
        private double OriginalSourceCanvasX { get; set; }

        private double OriginalSourceCanvasY { get; set; }

        private double OriginalTargetCanvasX { get; set; }

        private double OriginalTargetCanvasY { get; set; }

        /// <summary>
        /// Tries to build an editor for the side first. If none can be built, because there is no
        /// sub-document or no editor info with a matching name, a file selection control replaces
        /// the contents of that side's grid and the side's editor reference is cleared. The feature
        /// toggle chooses between the two file selection control types.
        /// </summary>
        internal UIElement CreateSubControl(Document subDocument, String documentTypeName, CompareSide side)
        {
            var element = UpdateSubDocumentEditControl(subDocument, documentTypeName, side);
            if (element != null)
            {
                return element;
            }

            UserControl fileSelectionControl;
            if(NationalInstruments.FeatureToggles.CompareEngineFeatureToggles.IsNewLobbyLayoutEnabled)
            {
                fileSelectionControl = new NationalInstruments.Restricted.Comparison.CompareEngine.UI.FileSelection.CompareFileSelectionControl(Host, CompareDocument, side);
            }
            else
            {
                fileSelectionControl = new NationalInstruments.Restricted.Comparison.CompareEngine.UI.FileSelection.OldCompareFileSelectionControl(Host, CompareDocument, side);
            }

            Grid inner;
            if (side.Equals(CompareSide.Source))
            {
                // The source goes in the right grid when ReverseDisplayResults is set, and in the
                // left grid otherwise; the target takes the other grid.
                inner = CompareDocument.ReverseDisplayResults ? _rightWindow : _leftWindow;
                inner.Children.Clear();
                inner.Children.Add(fileSelectionControl);
                SourceEditor = null;
            }
            else
            {
                inner = CompareDocument.ReverseDisplayResults ? _leftWindow : _rightWindow;
                inner.Children.Clear();
                inner.Children.Add(fileSelectionControl);
                TargetEditor = null;
            }
            return fileSelectionControl;
        }

        /// <summary>
        /// Re-seats both editors after the display sides have changed; LeftEditor and RightEditor
        /// resolve through ReverseDisplayResults, so each editor is added to the grid that now
        /// matches. When navigation is unlinked and the zooms differ, the two values are swapped so
        /// each editor keeps its zoom as it moves, for example left 0.5 and right 2.0 become left
        /// 2.0 and right 0.5. InitializeZooming then binds each editor to its new side's property.
        /// </summary>
        internal void SwitchCompareFiles()
        {
            if (!CompareDocument.LinkedNavigation)
            {
                if (!LeftFileZoomLevel.Equals(RightFileZoomLevel))
                {
                    var tempFileZoomLevel = LeftFileZoomLevel;
                    LeftFileZoomLevel = RightFileZoomLevel;
                    RightFileZoomLevel = tempFileZoomLevel;
                }
            }

            _leftWindow.Children.Clear();
            _rightWindow.Children.Clear();
            if (LeftEditor != null)
            {
                _leftWindow.Children.Add(LeftEditor);
                InitializeZooming(LeftEditor);
            }
            if (RightEditor != null)
            {
                _rightWindow.Children.Add(RightEditor);
                InitializeZooming(RightEditor);
            }
        }

        /// <summary>
        /// Copies a scroll from one ScrollViewer-based editor to the other. It ignores events that
        /// bubbled up from nested scroll viewers, zero changes, sides without a scroll viewer, and
        /// scrolls not under the mouse, which covers the programmatic scroll it applies to the
        /// other side. For example, scrolling the source down by 40 moves a target at vertical
        /// offset 100 to 140.
        /// </summary>
        internal void ScrollViewer_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            if (e.Source != sender)
            {
                return;
            }

            double horiziontalOffsetChange = e.HorizontalChange;
            double verticalOffsetChange = e.VerticalChange;
            if (horiziontalOffsetChange.Equals(0) && verticalOffsetChange.Equals(0))
            {
                return;
            }
            // Despite the names, these are the source and target viewers and not the screen-side
            // ones, which is enough here because one is the sender and the other is updated.
            var leftScrollViewer = SourceEditor?.Designer?.ScrollViewer;
            var rightScrollViewer = TargetEditor?.Designer?.ScrollViewer;
            if (leftScrollViewer == null || rightScrollViewer == null)
            {
                return;
            }
            var mouseInvokedScrollViewer = sender as ScrollViewer;
            if (mouseInvokedScrollViewer != null)
            {
                if(mouseInvokedScrollViewer.IsMouseCaptureWithin || mouseInvokedScrollViewer.IsMouseOver)
                {
                    // Starts with the source side and switches to the target when the sender is
                    // the source viewer, so the side that did not scroll is always the one
                    // changed.
                    ScrollViewer scrollViewerNeedsChange = leftScrollViewer;
                    DesignerEditControl designerNeedsChange = SourceEditor.Designer;
                    if (leftScrollViewer.Equals(mouseInvokedScrollViewer))
                    {
                        scrollViewerNeedsChange = rightScrollViewer;
                        designerNeedsChange = TargetEditor.Designer;
                    }

                    // The receiving side's handler is detached before it is moved so its own
                    // ScrollChanged is not copied back; it is reattached on the UI activity queue.
                    DetachLinkedScrollingHandler(designerNeedsChange);

                    if(!horiziontalOffsetChange.Equals(0))
                    {
                        double newHorizontalOffset = scrollViewerNeedsChange.HorizontalOffset + horiziontalOffsetChange;
                        scrollViewerNeedsChange.ScrollToHorizontalOffset(newHorizontalOffset);
                    }
                    if (!verticalOffsetChange.Equals(0))
                    {
                        var newVerticalOffset = scrollViewerNeedsChange.VerticalOffset + verticalOffsetChange;
                        scrollViewerNeedsChange.ScrollToVerticalOffset(newVerticalOffset);
                    }

                    AsyncHelpers.IgnoreAwait(this.Host.GetSharedExportedValue<ScheduledActivityManager>().RunUIActivityAsync(AsyncTaskPriority.Normal, "Attach linked scrolling", IsHostValid,
                        () =>
                        {
                            AttachLinkedScrollingHandler(designerNeedsChange);
                        }));
                }
            }
        }

        /// <summary>
        /// VirtualCanvas editors get CanvasOnScrollChanged and the rest get the ScrollViewer
        /// handler; removing before adding keeps a single subscription. For a canvas, the current
        /// ModelOffset is stored as the baseline of whichever side owns this designer, so later
        /// copying measures movement from the time of attachment. The ScrollViewer path needs no
        /// baseline because it uses the change values of the event.
        /// </summary>
        internal void AttachLinkedScrollingHandler(DesignerEditControl designer)
        {
            if (designer != null)
            {
                var canvas = designer.EditPanel.AsUIElement as VirtualCanvas;
                if(canvas != null)
                {
                    canvas.ScrollChanged -= CanvasOnScrollChanged;
                    canvas.ScrollChanged += CanvasOnScrollChanged;

                    if (SourceEditor != null && SourceEditor.Designer != null && SourceEditor.Designer.Equals(designer))
                    {
                        OriginalSourceCanvasX = canvas.ModelOffset.X;
                        OriginalSourceCanvasY = canvas.ModelOffset.Y;
                    }

                    else if (TargetEditor != null && TargetEditor.Designer != null && TargetEditor.Designer.Equals(designer))
                    {
                        OriginalTargetCanvasX = canvas.ModelOffset.X;
                        OriginalTargetCanvasY = canvas.ModelOffset.Y;
                    }
                }
                else
                {
                    var scrollViewer = designer.ScrollViewer;
                    if (scrollViewer != null)
                    {
                        scrollViewer.ScrollChanged -= ScrollViewer_ScrollChanged;
                        scrollViewer.ScrollChanged += ScrollViewer_ScrollChanged;
                    }
                }
            }
        }

        /// <summary>
        /// Mirror of AttachLinkedScrollingHandler; the stored canvas baselines are left unchanged.
        /// </summary>
        internal void DetachLinkedScrollingHandler(DesignerEditControl designer)
        {
            if (designer != null)
            {
                var canvas = designer.EditPanel.AsUIElement as VirtualCanvas;
                if (canvas != null)
                {
                    canvas.ScrollChanged -= CanvasOnScrollChanged;
                }
                else
                {
                    if(designer.ScrollViewer != null)
                    {
                        designer.ScrollViewer.ScrollChanged -= ScrollViewer_ScrollChanged;
                    }
                }
            }
        }

        internal void RefreshAdorners()
        {
            // Adorners are refreshed only when ReportPath is empty, that is, when no report is
            // being generated.
            if(string.IsNullOrEmpty(CompareDocument.ReportPath))
            {
                RefreshSourceAdorners();
                RefreshTargetAdorners();
            }
        }

        /// <summary>
        /// Both sides are built with the editor name of the active edit control, or with the first
        /// editor info when there is none; First throws if EditorInfos is empty. The
        /// element-to-result map and the active editor view model are updated only when both sides
        /// got real editors.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
            ZoomEnabled = true;
            if (CompareDocument != null)
            {
                DataContext = CompareDocument;

                var editorName = CompareDocument.ActiveEditControl != null
                    ? CompareDocument.ActiveEditControl.EditorInfo.Name
                    : CompareDocument.EditorInfos.First().Name;

                CreateSubControl(CompareDocument.SourceDocument, editorName, CompareSide.Source);
                CreateSubControl(CompareDocument.TargetDocument, editorName, CompareSide.Target);
                if (SourceEditor != null && TargetEditor != null)
                {
                    CompareDocument.UpdateActiveEditorViewModel();
                    RefreshModelToResultMapping();
                }

                // This control's inherited input bindings are cleared before the compare document
                // adds its command bindings; the sub-editors clear theirs in
                // CreateSubDocumentEditor, so a shortcut is handled once.
                InputBindings.Clear();
                CompareDocument.AddCommandBindings(this);
                _isInitialized = true;
            }
        }

        protected override IDesignerToolViewModel CreateDefaultTool()
        {
           return CreateCompareTools(null);
        }

        /// <summary>
        /// Builds an auto tool holding exactly one CompareToolViewModel; DesignerOnPropertyChanged
        /// recognises this shape as the compare tool and leaves it in place. The default tool
        /// passes a null owner.
        /// </summary>
        private IDesignerToolViewModel CreateCompareTools(UIElement owner)
        {
            return new AutoToolViewModel(
                new Collection<IDesignerToolViewModel>   // using the collection constructor allows the specified items to be added
                {
                new CompareToolViewModel(owner)
                });                 // add the tool to the default tool's list
        }

                /// <summary>
                /// The handler is removed through a new delegate for the same method, which matches
                /// the one added in OnActivate because delegates compare by target and method.
                /// </summary>
                protected override void OnDeactivate()
        {
            base.OnDeactivate();
            RemoveHandler(UIElement.PreviewMouseWheelEvent, new RoutedEventHandler(OnMouseWheelHandler));

            if (SourceEditor != null)
            {
                SourceEditor.Deactivate();
            }
            if (TargetEditor != null)
            {
                TargetEditor.Deactivate();
            }
        }

        /// <summary>
        /// Order matters: the document applies its pending updates first, then dirty sub-editors
        /// are rebuilt, and only then are zoom bindings and adorners set up on the current editors.
        /// </summary>
        protected override void OnActivate()
        {
            base.OnActivate();
            CompareDocument.UpdateIfDirty();
            UpdateCurrentEditorIfDirty();

            // handledEventsToo is true so the wheel is seen even when a sub-editor has already
            // handled it.
            AddHandler(UIElement.PreviewMouseWheelEvent, new RoutedEventHandler(OnMouseWheelHandler), true);
            
            if (SourceEditor != null)
            {
                InitializeZooming(SourceEditor);
            }

            if (TargetEditor != null)
            {
                InitializeZooming(TargetEditor);
            }

            if (SourceEditor != null && TargetEditor != null)
            {
                CompareDocument.UpdateActiveEditorViewModel();
                RefreshAdorners();
            }

            // Removing before adding keeps a single ViewModelChanged subscription across repeated
            // activations.
            CompareDocument.ViewModelChanged -= OnViewModelChanged;
            CompareDocument.ViewModelChanged += OnViewModelChanged;
        }

        /// <summary>
        /// Does not zoom itself; it only notes which side the pointer is over when the key state
        /// matches the zoom gesture. If RequireCtrlForZoom is true the option key must be down, and
        /// if it is false the key must be up. The opposite side's adjust flag is set so
        /// UpdateZoomForLinkedOtherSideFile keeps that side's scroll position.
        /// </summary>
        private void OnMouseWheelHandler(object sender, RoutedEventArgs e)
        {
            if (KeyboardHelpers.IsOptionKeyDown() == DesignerEditControlViewModel.RequireCtrlForZoom)
            {
                // it's "ctrl + scroll" for zooming, or "scroll" only
                // See which side is being zoomed
                bool leftIsZoomed = false;
                SMPoint position;

                if(LeftEditor != null)
                {
                    position = PlatformMouse.GetPosition(LeftEditor.Designer);
                    // The hit test uses the designer's own coordinates, a rectangle from the
                    // origin to its actual size; the left side is tested first, and the right side
                    // is tested only when the left misses.
                    leftIsZoomed = new SMRect(0, 0, LeftEditor.Designer.ActualWidth, LeftEditor.Designer.ActualHeight).Contains(position);
                    if (leftIsZoomed)
                    {
                        _adjustRightEditorPosition = true;
                    }
                }
                if (!leftIsZoomed && RightEditor != null)
                {
                    position = PlatformMouse.GetPosition(RightEditor.Designer);
                    if (new SMRect(0, 0, RightEditor.Designer.ActualWidth, RightEditor.Designer.ActualHeight).Contains(position))
                    {
                        _adjustLeftEditorPosition = true;
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds each side marked dirty with the active editor info, then clears the flag;
        /// clearing after the rebuild keeps the newly assigned editor.
        /// </summary>
        private void UpdateCurrentEditorIfDirty()
        {
            if (SourceEditorDirty)
            {
                CreateSubControl(CompareDocument.SourceDocument, CompareDocument.ActiveEditorInfo.Name, CompareSide.Source);
                SourceEditorDirty = false;
            }

            if (TargetEditorDirty)
            {
                CreateSubControl(CompareDocument.TargetDocument, CompareDocument.ActiveEditorInfo.Name, CompareSide.Target);
                TargetEditorDirty = false;
            }
        }

        /// <summary>
        /// Rebuilt from the compare result set using both TryGetViewModels(true) and
        /// TryGetViewModels(false). Entries are assigned by indexer, so an element that appears in
        /// both keeps the result from the second call.
        /// </summary>
        private void RefreshModelToResultMapping()
        {
            _modelToResultMapping.Clear();
            var sideBySideViewModelSet = CompareDocument.CompareResultViewModelSet;
            if(sideBySideViewModelSet != null)
            {
                AddModelToResultMapping(sideBySideViewModelSet.TryGetViewModels<OneSideGroupViewModel>(true));
                AddModelToResultMapping(sideBySideViewModelSet.TryGetViewModels<OneSideGroupViewModel>(false));
            }
        }

        /// <summary>
        /// Only results that have an element wrapper and are structures or wires are mapped; any
        /// other result is skipped.
        /// </summary>
        private void AddModelToResultMapping(IEnumerable<OneSideGroupViewModel> groupedResultViewModels)
        {
            if(groupedResultViewModels != null)
            {
                foreach(var groupedResultViewModel in groupedResultViewModels)
                {
                    foreach(var oneSideObjectViewModel in groupedResultViewModel.ObjectResults)
                    {
                        if(oneSideObjectViewModel.ElementWrapper != null && oneSideObjectViewModel.IsStructureOrWire)
                        {
                            AddModelToResultMapping(oneSideObjectViewModel.ElementWrapper, oneSideObjectViewModel);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Maps the wrapper's element and, recursively, every follower's element to the same
        /// result, so selecting a follower resolves to its leader's result.
        /// </summary>
        private void AddModelToResultMapping(ElementWrapper elementWrapper, OneSideObjectViewModel result)
        {
            _modelToResultMapping[elementWrapper.Element] = result;
            foreach (ElementWrapper follower in elementWrapper.Followers)
            {
                AddModelToResultMapping(follower, result);
            }
        }

        /// <summary>
        /// This is the callback if we are using different types of editors (Diagram, State Chart, etc) where
        /// the Scroll Viewer is not applicable and instead the VirtualCanvas is used.
        /// </summary>
        private void CanvasOnScrollChanged(object sender, EventArgs eventArgs)
        {
            // Runs only when both sides have VirtualCanvas editors and both canvases have
            // children. It measures how far the changed canvas has moved from its baseline and
            // places the other canvas at its own baseline moved by the same amount, adjusted by
            // that canvas's ScaledExtent.
            if (SourceEditor != null && TargetEditor != null && SourceEditor.Designer != null && TargetEditor.Designer != null)
            {
                var sourceCanvas = SourceEditor.Designer.EditPanel.AsUIElement as VirtualCanvas;
                var targetCanvas = TargetEditor.Designer.EditPanel.AsUIElement as VirtualCanvas;
                if (sourceCanvas != null && targetCanvas != null)
                {
                    if(!sourceCanvas.VirtualChildren.IsEmpty() && !targetCanvas.VirtualChildren.IsEmpty()) // If the difference between content is not too drastic this is the way it should be
                    {
                        VirtualCanvas canvasNeedsChange;
                        var canvasChanged = sender as VirtualCanvas;

                        double changeCanvasOriginalX, changeCanvasOriginalY, notChangeCanvasOriginalX, notChangeCanvasOriginalY;
                        if(sender.Equals(sourceCanvas))
                        {
                            canvasNeedsChange = targetCanvas;
                            changeCanvasOriginalX = OriginalSourceCanvasX;
                            changeCanvasOriginalY = OriginalSourceCanvasY;
                            notChangeCanvasOriginalX = OriginalTargetCanvasX;
                            notChangeCanvasOriginalY = OriginalTargetCanvasY;
                        }
                        else
                        {
                            canvasNeedsChange = sourceCanvas;
                            changeCanvasOriginalX = OriginalTargetCanvasX;
                            changeCanvasOriginalY = OriginalTargetCanvasY;
                            notChangeCanvasOriginalX = OriginalSourceCanvasX;
                            notChangeCanvasOriginalY = OriginalSourceCanvasY;
                        }

                        // Worked example: the changed canvas has baseline X 0 and ModelOffset.X
                        // now -50, so the change is -50. With the other canvas at baseline -20 and
                        // ScaledExtent.Left 10, the new offset is 20 + 50 - 10 = 60.
                        var changeModelOffSetX = canvasChanged.ModelOffset.X - changeCanvasOriginalX;
                        var changeModelOffSetY = canvasChanged.ModelOffset.Y - changeCanvasOriginalY;
                        double newModelOffSetX = -notChangeCanvasOriginalX - changeModelOffSetX - canvasNeedsChange.ScaledExtent.Left;
                        double newModelOffSetY = -notChangeCanvasOriginalY - changeModelOffSetY - canvasNeedsChange.ScaledExtent.Top;
                        // The receiving canvas stops listening before it is moved so its own
                        // scroll event is not copied back; the queued activity below subscribes it
                        // again.
                        canvasNeedsChange.ScrollChanged -= CanvasOnScrollChanged;

                        if (!changeModelOffSetX.Equals(0))
                        {
                            // WORKAROUND
                            // changes the ScrollViewer extent size in case there is an invalidList
                            // This will increase the ScrollViewer extent so there is a chance to scroll even if the layout wasn't initialized
                            while (newModelOffSetX > canvasNeedsChange.ExtentWidth - canvasNeedsChange.ViewportWidth)
                            {
                                canvasNeedsChange.LineRight();
                                newModelOffSetX = -notChangeCanvasOriginalX - changeModelOffSetX - canvasNeedsChange.ScaledExtent.Left;
                            }
                            while(newModelOffSetX < 0)
                            {
                                canvasNeedsChange.LineLeft();
                                newModelOffSetX = -notChangeCanvasOriginalX - changeModelOffSetX - canvasNeedsChange.ScaledExtent.Left;
                            }

                            canvasNeedsChange.SetHorizontalOffset(newModelOffSetX);
                        }

                        if (!changeModelOffSetY.Equals(0))
                        {
                            // WORKAROUND
                            // changes the ScrollViewer extent size in case there is an invalidList
                            // This will increase the ScrollViewer extent so there is a chance to scroll even if the layout wasn't initialized
                            while (newModelOffSetY > canvasNeedsChange.ExtentHeight - canvasNeedsChange.ViewportHeight)
                            {
                                canvasNeedsChange.LineDown();
                                newModelOffSetY = -notChangeCanvasOriginalY - changeModelOffSetY - canvasNeedsChange.ScaledExtent.Top;
                            }
                            while (newModelOffSetY < 0)
                            {
                                canvasNeedsChange.LineUp();
                                newModelOffSetY = -notChangeCanvasOriginalY - changeModelOffSetY - canvasNeedsChange.ScaledExtent.Top;
                            }

                            canvasNeedsChange.SetVerticalOffset(newModelOffSetY);
                        }

                        // The resubscription is queued so it happens after the offset changes
                        // above; the lambda keeps the canvas that was moved.
                        AsyncHelpers.IgnoreAwait(this.Host.GetSharedExportedValue<ScheduledActivityManager>().RunUIActivityAsync(AsyncTaskPriority.Normal, "Reset scroll changed handler", IsHostValid,
                        () =>
                        {
                            //reset the event handling
                            canvasNeedsChange.ScrollChanged -= CanvasOnScrollChanged;
                            canvasNeedsChange.ScrollChanged += CanvasOnScrollChanged;
                        }));
                    }
                }
            }
        }
        
        /// <summary>
        /// Activates the editor and binds it to the zoom property of the side it now occupies; an
        /// editor that is currently neither LeftEditor nor RightEditor is activated but not bound.
        /// </summary>
        private void InitializeZooming(DocumentEditControl documentEditControl)
        {
            documentEditControl.Activate();
            documentEditControl.ZoomEnabled = true;
            if (Equals(documentEditControl, LeftEditor))
            {
                SetZoomBinding(documentEditControl, LeftFileZoomLevelProperty.Property.Name, LeftZoomControl);
            }
            else if (Equals(documentEditControl, RightEditor))
            {
                SetZoomBinding(documentEditControl, RightFileZoomLevelProperty.Property.Name, RightZoomControl);
            }
        }

        private void InitializeScrolling(DocumentEditControl documentEditControl)
        {
            // Follows the current LinkedNavigation setting, attaching the scroll handler in linked
            // mode and detaching it otherwise.
            if (CompareDocument.LinkedNavigation)
            {
                AttachLinkedScrollingHandler(documentEditControl.Designer);
            }
            else
            {
                DetachLinkedScrollingHandler(documentEditControl.Designer);
            }
        }
        
        /// <summary>
        /// One two-way binding to this control's side property is applied to both the editor's
        /// WindowZoom and the zoom control's ZoomValue, so the two stay equal through that
        /// property. The old bindings are cleared first because editors move between sides and are
        /// bound again on every activation. ZoomStops is bound from the editor using the binding's
        /// default mode.
        /// </summary>
        private void SetZoomBinding(DocumentEditControl documentEditControl, String propertyName, ZoomControl zoomControl)
        {
            //clear cached binding before setting new binding
            BindingOperations.ClearBinding(documentEditControl, DocumentEditControl.WindowZoomProperty);
            BindingOperations.ClearBinding(zoomControl, ZoomControl.ZoomValueProperty);
            BindingOperations.ClearBinding(zoomControl, ZoomControl.ZoomStopsProperty);

            // Setting zoom property on documentEditControl
            PlatformBinding zoomPropsBinding = PlatformBinding.CreateBinding(propertyName);
            zoomPropsBinding.Source = this;
            zoomPropsBinding.Mode = PlatformBindingMode.TwoWay;
            documentEditControl.SetBinding(DocumentEditControl.WindowZoomProperty, zoomPropsBinding.Binding);
            zoomControl.SetBinding(ZoomControl.ZoomValueProperty, zoomPropsBinding.Binding);

            // Needed to list zoom levels in the zoomControl
            // Returns an empty ReadOnlyCollection if sub-document does not provide zoom levels
            PlatformBinding zoomStopsBinding = PlatformBinding.CreateBinding("ZoomStops");
            zoomStopsBinding.Source = documentEditControl;

            zoomControl.SetBinding(ZoomControl.ZoomStopsProperty, zoomStopsBinding.Binding);
        }


        /// <summary>
        /// Passes a copy of the options holding SelectItem, ClearSelectionFirst, Highlight and Show
        /// to the sub-editor. Without a sub-editor it reports no match by invoking findComplete
        /// with null.
        /// </summary>
        internal void FindViewModelForModelElementInSubEditor(Element modelElement, FindViewModelOptions options,
                                                              Action<IViewModel> findComplete,
                                                              DocumentEditControl subEditor)
        {
            if(subEditor != null)
            {
                FindViewModelOptions newOptions = new FindViewModelOptions(options.SelectItem, options.ClearSelectionFirst,
                                                                           options.Highlight)
                {
                    Show = options.Show
                };
                subEditor.FindViewModelForModelElement(modelElement, newOptions, findComplete);
            }
            else
            {
                DelegateHelpers.InvokeIfNotNull(findComplete, null);
            }
        }

        /// <summary>
        /// documentTypeName must not be null. Returns a new edit control from the first editor info
        /// whose Name matches exactly, or null when there is no document, no sub-document or no
        /// match.
        /// </summary>
        private DocumentEditControl CreateSubDocumentEditor(Document subDocument, String documentTypeName)
        {
            Verifier.VerifyArgumentIsNotNull(documentTypeName, "documentTypeName");

            if (Document != null && subDocument != null)
            {
                foreach (IDocumentEditControlInfo info in subDocument.EditorInfos)
                {
                    if (info.Name == documentTypeName)
                    {
                        DocumentEditControl newDocEditor = info.CreateEditorViewModel().EditControl;

                        // Clearing input bindings to prevent ctrl+z shortcuts from being handled
                        // by both CompareDocumentEditControl and the sub document editors
                        newDocEditor.InputBindings.Clear();

                        return newDocEditor;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Runs once per editor, since it removes itself. If the editor already has a designer, the
        /// loaded handling waits for that designer's Loaded event; otherwise it runs now.
        /// </summary>
        private void SubDocumentEditor_Loaded(object sender, RoutedEventArgs e)
        {
            var subDocumentEditor = (DocumentEditControl)sender;

            //Force ApplyTemplate before the sub-document's editor control is added to the UI tree.
            //This ensures that when InitializeRefreshSubDocumentEditor or AttachOrRefreshDecorators
            //is called, GetTemplateChild<DesignerEditControl>() will return not null.
            subDocumentEditor.ApplyTemplate();
            if (subDocumentEditor.Designer != null)
            {
                // In case Loaded raised before the RebuildView of the subEditor editor view model is completed
                // We cannot guarantee that the designer is there since we also unload the design in OnDeactivate.
                subDocumentEditor.Designer.Loaded += SubDesigner_Loaded;
            }
            else
            {
                HandleSubDocumentLoaded(subDocumentEditor);
            }
            subDocumentEditor.Loaded -= SubDocumentEditor_Loaded;
        }

        /// <summary>
        /// Also runs once; it finds the owning editor through DocumentEditor and finishes the
        /// loaded handling for it.
        /// </summary>
        private void SubDesigner_Loaded(object sender, RoutedEventArgs e)
        {
            var designerEditControl = (DesignerEditControl)sender;
            var subDocumentEditor = designerEditControl.DocumentEditor;
            HandleSubDocumentLoaded(subDocumentEditor);

            designerEditControl.Loaded -= SubDesigner_Loaded;
        }

        /// <summary>
        /// Marks the side as loaded. When generating a report, each file's
        /// ReportGenerationShouldShowDecorators decides about decorators and zoom is not touched.
        /// Otherwise zoom is bound, zoom to fit is tried, and decorators are always attached.
        /// </summary>
        private void HandleSubDocumentLoaded(DocumentEditControl documentEditControl)
        {
            if (Equals(documentEditControl, SourceEditor))
            {
                SourceEditorLoaded = true;
            }
            else if (Equals(documentEditControl, TargetEditor))
            {
                TargetEditorLoaded = true;
            }

            bool generatingReport = !string.IsNullOrEmpty(CompareDocument.ReportPath);
            bool shouldShowDecorators;
            
            if(generatingReport)
            {
                ICompareFile file = Equals(documentEditControl, SourceEditor) ? CompareDocument.SourceFile : CompareDocument.TargetFile;
                shouldShowDecorators = file.ReportGenerationShouldShowDecorators;
            }
            else
            {
                InitializeZooming(documentEditControl);
                shouldShowDecorators = true;
                // Does nothing until both sides are loaded, so only the second side to load
                // triggers the fit.
                ZoomToFitSubDocumentsIfLoaded();
            }

            if (shouldShowDecorators)
            {
                // Decorators are attached at low priority. The side flag is set inside the
                // activity, so the first difference is highlighted by whichever side finishes
                // second; because the flags stay true, a later load of either side highlights
                // again.
                AsyncHelpers.IgnoreAwait(this.Host.GetSharedExportedValue<ScheduledActivityManager>().RunUIActivityAsync(AsyncTaskPriority.Low, "Attach decorator", async () =>
                {
                    AttachOrRefreshDecorators(documentEditControl);
                    if (Equals(documentEditControl, SourceEditor))
                    {
                        _sourceDecoratorsInitialized = true;
                    }
                    else if (Equals(documentEditControl, TargetEditor))
                    {
                        _targetDecoratorsInitialized = true;
                    }

                    if (!generatingReport && _sourceDecoratorsInitialized && _targetDecoratorsInitialized)
                    {
                        await HighlightFirstDifferenceAsync(documentEditControl);
                    }
                }));
            }
        }

        /// <summary>
        /// Sorts compare results and highlights first difference. Should be called when both source and target editors are ready or
        /// when view is switched to differentView.
        /// </summary>
        private Task HighlightFirstDifferenceAsync(DocumentEditControl documentEditControl)
        {
            // There is an issue with the scheduler If run synchronously. The ordering of the properties being set may cause issues hence running the below as an UI task.
            return this.Host.GetSharedExportedValue<ScheduledActivityManager>().RunUIActivityAsync(AsyncTaskPriority.Normal, "Sort compare results and highlight first difference", IsHostValid,
                () =>
                {
                    // Both steps run in one UI activity, sorting first and then highlighting the
                    // first difference in the current view.
                    CompareDocument.SortCompareResultsAndUpdateViewModel();
                    CompareDocument.HighlightFirstDifferenceInCurrentView();
                });

        }

        /// <summary>
        /// Zoom to fit the source file and target file only if they are both loaded and if they both support zooming to fit.
        /// </summary>
        private void ZoomToFitSubDocumentsIfLoaded()
        {
            if (CompareDocument.SourceDocument == null || CompareDocument.TargetDocument == null)
            {
                return;
            }

            if (!SourceEditorLoaded || !TargetEditorLoaded)
            {
                return;
            }

            if (!CompareDocument.LeftFile.SupportsZoomToFit || !CompareDocument.RightFile.SupportsZoomToFit)
            {
                return;
            }

            // A null parameter makes ZoomToFit use the linked branch, or fit each side that has
            // keyboard focus.
            ZoomToFit(null);
        }

        /// <summary>
        /// Bindings are cleared before false is assigned so the false values stand as plain local
        /// values, with no binding left to update them or to be updated by them.
        /// </summary>
        private static void DisableErrorAdorners(DesignerEditControl designer)
        {
            BindingOperations.ClearBinding(designer, DesignerEditControl.ShowErrorAdornersProperty);
            BindingOperations.ClearBinding(designer, DesignerEditControl.ShowCompilerWarningAdornersProperty);
            BindingOperations.ClearBinding(designer, DesignerEditControl.ShowDeploymentWarningAdornersProperty);
            designer.ShowErrorAdorners = false;
            designer.ShowCompilerWarningAdorners = false;
            designer.ShowDeploymentWarningAdorners = false;
        }

        /// <summary>
        /// Runs on every Loaded, not just the first, so the scroll mode and the designer setup are
        /// applied again each time the editor is re-added to a grid, as in SwitchCompareFiles. The
        /// designer setup is queued as a UI activity that is skipped once the host is disposed.
        /// </summary>
        private void SubDocumentEditor_AttachHandlerOnLoaded(object sender, RoutedEventArgs e)
        {
            DocumentEditControl documentEditControl = (DocumentEditControl)sender;

            InitializeScrolling(documentEditControl);

            //disable error adorners like "Only Compile When Run Method Overridable has Target Name is Enabled", "Broken wire" etc.
            AsyncHelpers.IgnoreAwait(this.Host.GetSharedExportedValue<ScheduledActivityManager>().RunUIActivityAsync(AsyncTaskPriority.Normal, "Setup designer edit control on load", IsHostValid,
                () =>
                {
                    SetupDesignerEditControlOnLoad(documentEditControl);
                }));
        }

        private void SetupDesignerEditControlOnLoad(DocumentEditControl documentEditControl)
        {
            // For a split editor, the designer of its active view is used instead of its own.
            var designer = documentEditControl is SplitEditControl
              ? ((SplitEditControlViewModel)documentEditControl.ViewModel).ActiveViewModel.EditControl.Designer
              : documentEditControl.Designer;
            if (designer == null)
            {
                return;
            }

            // For the icon and connector pane editor, the tool panel stops taking hits and every
            // adorner except GenericAdorner is hidden.
            if (documentEditControl is IconAndConnectorPaneDocumentEditControl)
            {
                designer.ToolPanel.IsHitTestVisible = false;
                designer.ViewModel.AdornerManager.HideAllAdornersExceptType(designer.ViewModel,
                    typeof(GenericAdorner));
            }

            // The compare tool is installed with the nearest UIElement ancestor as owner, and the
            // PropertyChanged handler below restores it if the designer switches tools.
            designer.ActiveTool = CreateCompareTools(VisualTreeWalker.FindAncestorOfType<UIElement>(documentEditControl));

            designer.PropertyChanged -= DesignerOnPropertyChanged;
            designer.PropertyChanged += DesignerOnPropertyChanged;

            DisableErrorAdorners(designer);
        }

        /// <summary>
        /// Whenever ActiveTool changes to anything other than the single compare tool auto tool, a
        /// compare tool is put back. The shape check ends the loop, because that reassignment
        /// raises PropertyChanged again and then returns early.
        /// </summary>
        private void DesignerOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs propertyChangedEventArgs)
        {
            string propertyName = propertyChangedEventArgs.PropertyName;
            if (propertyName.Equals(DesignerEditControl.ActiveToolProperty.Property.Name))
            {
                var designer = sender as DesignerEditControl;
                var autoTool = designer.ActiveTool as AutoToolViewModel;
                if (autoTool != null && autoTool.Tools.Count() == 1 && autoTool.Tools.First() is CompareToolViewModel)
                {
                    return;
                }

                var parentDocumentEditControl = VisualTreeWalker.FindAncestorOfType<DocumentEditControl>(designer);
                if (parentDocumentEditControl != null)
                {
                    designer.ActiveTool = CreateCompareTools(VisualTreeWalker.FindAncestorOfType<UIElement>(parentDocumentEditControl));
                }
            }
        }

        /// <summary>
        /// Undoes the scroll and tool tracking for the editor. Its Loaded subscriptions stay, so
        /// loading it again sets them up anew.
        /// </summary>
        private void SubDocumentEditor_DetachHandlerOnUnloaded(object sender, RoutedEventArgs e)
        {
            DocumentEditControl documentEditControl = (DocumentEditControl)sender;

            DetachLinkedScrollingHandler(documentEditControl.Designer);

            var designerEditControl = documentEditControl is SplitEditControl
              ? ((SplitEditControlViewModel)documentEditControl.ViewModel).ActiveViewModel.EditControl.Designer
              : documentEditControl.Designer;
            if (designerEditControl != null)
            {
                designerEditControl.PropertyChanged -= DesignerOnPropertyChanged;
            }
        }

        /// <summary>
        /// Every exported decorator is initialized for this editor; any editor other than
        /// SourceEditor is treated as the target side.
        /// </summary>
        private void AttachOrRefreshDecorators(DocumentEditControl documentEditControl)
        {
            var isSourceEditor = Equals(documentEditControl, SourceEditor);
            foreach (ICompareViewDecorator decorator in Host.GetExports<ICompareViewDecorator>().Select((lazy) => lazy.Value))
            {
                decorator.Initialize(CompareDocument, documentEditControl,
                    isSourceEditor ? CompareSide.Source : CompareSide.Target);
            }
        }

        /// <summary>
        /// Runs only when both sides have editors. Mappings are rebuilt for every change, but
        /// adorners and sorting are refreshed only when this control is the document's last active
        /// editor, with the sort cache cleared before re-sorting.
        /// </summary>
        private void OnViewModelChanged(object sender, EventArgs args)
        {
            if(SourceEditor != null && TargetEditor != null)
            {
                CompareDocument.UpdateActiveEditorViewModel();
                ClearModelToViewModelMapping();
                RefreshModelToResultMapping();
                if (CompareDocument.LastActiveEditor == this)
                {
                    RefreshAdorners();
                    CompareDocument.ClearSortedResultsCache();
                    CompareDocument.SortCompareResultsAndUpdateViewModel();
                }
            }
        }

        /// <summary>
        /// Runs from the delayed timer. It does nothing once another editor has become active, and
        /// otherwise lets each exported decorator refresh the requested side's editor.
        /// </summary>
        private void RefreshDecorators(CompareSide side)
        {
            //If the EditorImplementation already changed at this point then we should not perform the refreshing
            //because the GUI object no longer exists.
            if (EditSite?.ActiveDocumentEditor != this)
            {
                return;
            }
            var documentEditControl = side.Equals(CompareSide.Source) ? SourceEditor : TargetEditor;
            foreach (ICompareViewDecorator decorator in Host.GetExports<ICompareViewDecorator>().Select((lazy) => lazy.Value))
            {
                decorator.Refresh(CompareDocument, documentEditControl, side);
            }
        }

        private void ClearModelToViewModelMapping()
        {
            SourceFileModelToViewModelMapping.Clear();
            TargetFileModelToViewModelMapping.Clear();
        }

        /// <summary>
        /// Cached adorners are removed at once and the redraw waits for the timer; assigning
        /// SourceFileTimer disposes any earlier pending timer, so a burst of requests leads to one
        /// refresh.
        /// </summary>
        private void RefreshSourceAdorners()
        {
            CompareViewDecorationUtilities.ClearCacheAndRemoveFromLayer(SourceAdornersCache);

            //We use the dispatch timer so that instead of refreshing the adorners immediately after the rebuild
            //we wait for a little while to see in case more stuff is going to change (eg the switch command is called again before the timer has ticked).
            CompareViewDecorationUtilities.CreateRefreshTimer(
                (newTimer) => { SourceFileTimer = newTimer; },
                () => { RefreshDecorators(CompareSide.Source); });
        }

        /// <summary>
        /// Target counterpart of RefreshSourceAdorners, going through TargetFileTimer.
        /// </summary>
        private void RefreshTargetAdorners()
        {
            CompareViewDecorationUtilities.ClearCacheAndRemoveFromLayer(TargetAdornersCache);

            //We use the dispatch timer so that instead of refreshing the adorners immediately after the rebuild
            //we wait for a little while to see in case more stuff is going to change (eg the switch command is called again before the timer has ticked).
            CompareViewDecorationUtilities.CreateRefreshTimer(
                (newTimer) => { TargetFileTimer = newTimer; },
                () => { RefreshDecorators(CompareSide.Target); });
        }

        private bool IsHostValid()
        {
            return IsHostValid(Host);
        }

        /// <summary>
        /// Scheduled activities use this as their guard, so they are skipped after the host is
        /// disposed.
        /// </summary>
        private static bool IsHostValid(ICompositionHost host)
        {
            return !host.IsDisposed;
        }

        /// <summary>
        /// All three handlers are subscribed before the editor is added to its grid, so its first
        /// Loaded and Unloaded events are handled. The grid's previous contents, an editor or a
        /// file selection control, are cleared. Returns null when no editor could be built, which
        /// makes CreateSubControl show a file selection control.
        /// </summary>
        private UIElement UpdateSubDocumentEditControl(Document subDocument, String documentTypeName, CompareSide side)
        {
            DocumentEditControl newDocumentEditControl = CreateSubDocumentEditor(subDocument, documentTypeName);

            if (newDocumentEditControl != null)
            {
                newDocumentEditControl.Loaded += SubDocumentEditor_Loaded;
                newDocumentEditControl.Loaded += SubDocumentEditor_AttachHandlerOnLoaded;
                newDocumentEditControl.Unloaded += SubDocumentEditor_DetachHandlerOnUnloaded;

                if (side.Equals(CompareSide.Source))
                {
                    SourceEditor = newDocumentEditControl;
                    Grid inner = CompareDocument.ReverseDisplayResults ? _rightWindow : _leftWindow;
                    inner.Children.Clear();
                    inner.Children.Add(newDocumentEditControl);
                }
                else
                {
                    TargetEditor = newDocumentEditControl;
                    Grid inner = CompareDocument.ReverseDisplayResults ? _leftWindow : _rightWindow;
                    inner.Children.Clear();
                    inner.Children.Add(newDocumentEditControl);
                }
            }

            return newDocumentEditControl;
        }

        /// <summary>
        /// Clicking a side's grid gives it keyboard focus, which is what ZoomIn, ZoomOut and
        /// ZoomToFit test to pick a side when navigation is unlinked.
        /// </summary>
        private void InnerFileContainer_OnMouseDown(object sender, MouseButtonEventArgs e)
        {
            ((Grid) sender).Focus();
        }
    }
}

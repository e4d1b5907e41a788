/*
 * Hosts a designer surface: a templated control that places an edit panel holding the diagram
 * inside a tool container, a layout-transform control and a scroll viewer, and routes input
 * through whichever tool control is active. Zoom flows from the document editor's WindowZoom into
 * ControlZoomValue through a binding while activated, or from a latched copy after Deactivate, and
 * ZoomChanged rescales the layout transform and then scrolls so a chosen model point stays in the
 * same place on screen. Bubbling ModelVisualAdded and ModelVisualRemoving events keep a map from
 * model elements to their visuals, which message adorners, searching, selection and centering all
 * read. Messages from the source file's AllMessages group become adorners on the visual of their
 * nearest Connectable element, or wait in a pending list until that visual appears. Activate,
 * ActivateTool and UpdateEditPanel return early until the template parts exist, so OnApplyTemplate
 * repeats their work once it has read the parts.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.ComponentModel.Composition.Hosting;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Automation.Peers;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Core.Restricted;
using NationalInstruments.ShellControls;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Shell;
using NationalInstruments.SourceModel.SilverlightSupport;
using ICheckableCommandParameter = NationalInstruments.ShellControls.ICheckableCommandParameter;
using CommandHelpers = NationalInstruments.ShellControls.CommandHelpers;

namespace NationalInstruments.SourceModel.Designer
{
    /// <summary>
    /// Control that edits data maintained by DesignerDocument.
    /// </summary>
    [ContentProperty("EditPanel")]
    [TemplatePart(Name = "PART_contentRoot", Type = typeof(Grid))]
    [TemplatePart(Name = "PART_designtimeCanvas", Type = typeof(DesigntimeCanvas))]
    [TemplatePart(Name = "PART_gridCanvas", Type = typeof(GridCanvas))]
    [TemplatePart(Name = "PART_toolContainer", Type = typeof(Grid))]
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "TODO")]
    [TemplatePart(Name = "PART_layoutTransformControl", Type = typeof(LayoutTransformControl))]
    [TemplatePart(Name = "PART_editCanvasScrollViewer", Type = typeof(ScrollViewer))]
    [TemplatePart(Name = "PART_designerDecorator", Type = typeof(AdornerDecorator))]
    public class DesignerEditControl : Control, INotifyPropertyChanged, ISearchablePresentation
    {
        #region Fields

        /// <summary>
        /// The property for the designer.
        /// </summary>
        /// <remarks>If you are getting this from us, DataContext should be being used.</remarks>
        public static readonly DependencyProperty DesignerProperty =
            DependencyProperty.RegisterAttached(
                "Designer",
                typeof(DesignerEditControl),
                typeof(DesignerEditControl),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.None));

        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "ID", Justification = "TODO")]
        public const string DesignIDDataFormat = "DesignerID";
        /// <summary>
        /// Holds the control that wraps the content and receives input. Each change runs
        /// ActiveToolChanged, which moves the content root out of the old tool and into the new one
        /// through ActivateTool.
        /// </summary>
        public static readonly DependencyProperty ActiveToolProperty =
            DependencyProperty.Register(
                "ActiveTool",
                typeof(Control),
                typeof(DesignerEditControl),
                new PropertyMetadata(new PropertyChangedCallback(ActiveToolPropertyChanged)));

        /// <summary>
        /// Scale factor applied to the edit panel. Activate binds it one-way to the document
        /// editor's WindowZoom and Deactivate rebinds it to LatchedZoom. Every change runs
        /// ZoomChanged, which returns at once while the control is not activated.
        /// </summary>
        public static readonly DependencyProperty ControlZoomValueProperty =
            DependencyProperty.RegisterAttached(
                "ControlZoomValue",
                typeof(double),
                typeof(DesignerEditControl),
                new PropertyMetadata(OnZoomChanged));

        /// <summary>
        /// The palette name properties are attached, and their getters below read them through
        /// GetInheritedValue, so a value set on an ancestor element is returned when this control
        /// has none of its own.
        /// </summary>
        public static readonly DependencyProperty PaletteBaseNameProperty = DependencyProperty.RegisterAttached(
            "PaletteBaseName",
            typeof(string),
            typeof(DesignerEditControl),
            new PropertyMetadata(null));

        public static readonly DependencyProperty PaletteNameProperty = DependencyProperty.RegisterAttached(
            "PaletteName",
            typeof(string),
            typeof(DesignerEditControl),
            new PropertyMetadata(null));

        /// <summary>
        /// Top inset of the scroll viewer's vertical scroll bar, 0.0 by default. Changes go through
        /// UpdateScrollbarMargin, which has no effect until the scroll viewer's template has built
        /// its children; BindToModel calls it again later.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "Scrollbar", Justification = "TODO")]
        public static readonly DependencyProperty VerticalScrollbarMarginProperty = DependencyProperty.Register(
            "VerticalScrollbarMargin",
            typeof(double),
            typeof(DesignerEditControl),
            new PropertyMetadata(0.0, OnVerticalScrollbarMarginChanged));

        /// <summary>
        /// Private target for the binding that BindToModel makes to the source file's AllMessages.
        /// Its change callback hands the new group to the AllMessages setter, which moves the
        /// CollectionChanged subscription and rebuilds the adorners.
        /// </summary>
        private static readonly DependencyProperty _sourceFileMessagesProperty = DependencyProperty.Register(
            "SourceFileMessages",
            typeof(MessageGroup),
            typeof(DesignerEditControl),
            new FrameworkPropertyMetadata(OnSourceFileMessagesChanged));

        /// <summary>
        /// Key of the application resource holding the BindingHelper to which each control's
        /// ShowMessageAdorners binds two-way, so all controls share one value and toggling it on
        /// one control toggles it on every control.
        /// </summary>
        public const string ShowMessageAdornersName = "ShowMessageAdorners";
        /// <summary>
        /// Switching this on builds adorners for every message in the current group; switching it
        /// off deletes all message adorners and empties the pending list. While off, collection
        /// changes and visual events do not touch adorners at all.
        /// </summary>
        public static readonly DependencyProperty ShowMessageAdornersProperty =
            DependencyProperty.Register(
                "ShowMessageAdorners",
                typeof(bool),
                typeof(DesignerEditControl),
                new PropertyMetadata(false, ShowMessageAdornersChanged));

        /// <summary>
        /// Bubbling event raised with ModelVisualAddedEventArgs from a visual that now shows a
        /// model element. This control handles it to record the visual in _modelVisuals and to
        /// place any pending messages for that element.
        /// </summary>
        public static readonly RoutedEvent ModelVisualAddedEvent =
            EventManager.RegisterRoutedEvent("ModelVisualAdded", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(DesignerEditControl));

        /// <summary>
        /// Bubbling event raised from a visual that is about to be removed. The handler drops the
        /// visual's map entry and moves the element's messages back into the pending list.
        /// </summary>
        public static readonly RoutedEvent ModelVisualRemovingEvent =
            EventManager.RegisterRoutedEvent("ModelVisualRemoved", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(DesignerEditControl));

        /// <summary>
        /// The selected mouse button events only get registered here; the static add and remove
        /// helpers below attach and detach handlers for them.
        /// </summary>
        public static readonly RoutedEvent SelectedMouseButtonDownEvent =
            EventManager.RegisterRoutedEvent("SelectedMouseButtonDown", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(DesignerEditControl));

        public static readonly RoutedEvent SelectedMouseButtonUpEvent =
            EventManager.RegisterRoutedEvent("SelectedMouseButtonUp", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(DesignerEditControl));

        private LayoutTransformControl _layoutTransformControl;
        private GridCanvas _gridCanvas;
        public event EventHandler<EventArgs> Activated;
        public event EventHandler<EventArgs> EditPanelChanged;
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRE003:EventsHaveProtectedEventRaiserMethods", Justification = "TODO")]
        public event EventHandler AtomicAnimationComplete;
        private ScrollViewer _editCanvasScrollViewer;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "TODO")]
        private AdornerDecorator _designerDecorator;
        /// <summary>
        /// Registry of adorners shown over visuals; message adorners are added and removed through
        /// it, and it hides and restores adorners around atomic animations.
        /// </summary>
        private AdornerManager _adornerManager = new AdornerManager();
        private Grid _toolContainer;
        private Grid _contentRoot;
        private DesigntimeCanvas _designtimeCanvas;
        private Panel _editPanel;
        private ZoomAdorner _zoomAdorner;
        /// <summary>
        /// A fresh GUID string per instance, exposed through UniqueId; two controls never share
        /// one.
        /// </summary>
        private string _uid = Guid.NewGuid().ToString();
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "TODO")]
        private Control _nonRuntimeTool;
        /// <summary>
        /// Maps each model element to the single visual currently showing it. Only the
        /// ModelVisualAdded and ModelVisualRemoving handlers change it, and TryGetVisualForModel
        /// reads it.
        /// </summary>
        private Dictionary<Element, FrameworkElement> _modelVisuals;
        /// <summary>
        /// Messages whose Connectable node had no visual when they were added. OnModelVisualAdded
        /// turns them into adorners once a matching visual appears, and removals or a reset take
        /// them out.
        /// </summary>
        private List<Message> _pendingMessages = new List<Message>();
        /// <summary>
        /// One adorner per Connectable model element; every message reported under that element is
        /// collected on the same adorner.
        /// </summary>
        private Dictionary<Element, MessageAdorner> _messageAdorners;
        /// <summary>
        /// Set in Activate; the zoom binding to the document editor and mouse-wheel zooming both
        /// require it.
        /// </summary>
        private bool _isRoot;
        private MessageGroup _allMessages;
        /// <summary>
        /// Nesting count kept by BeginUserTracking and FinishUserTracking; any value other than
        /// zero makes IsTrackingUser true.
        /// </summary>
        private int _isTrackingUser;
        private SourceFile _sourceFile;
        private ICompositionHost _host;
        /// <summary>
        /// True only while ZoomToFit runs, so that a zoom change arriving during that call anchors
        /// on the centre of a panning diagram's model bounds rather than on the mouse.
        /// </summary>
        private bool _zoomToFit;
        /// <summary>
        /// Zoom value captured by Deactivate; ControlZoomValue is bound to it while the control is
        /// inactive.
        /// </summary>
        private double _latchedZoom;
        private DocumentEditControl _documentEditor;
        /// <summary>
        /// Storyboard collecting the animations for the current atomic action; it begins only at
        /// pass 2 of AtomicActionComplete and is reset when it completes.
        /// </summary>
        private Storyboard _animationStoryBoard;
        /// <summary>
        /// A storyboard that had already begun when a new animation arrived; it is stopped at the
        /// next pass 2, just before the newer storyboard begins.
        /// </summary>
        private Storyboard _oldAnimationStoryboard;
        private bool _animationStoryBoardStarted;
        /// <summary>
        /// True from the moment adorners are hidden for an animation until the storyboard completes
        /// and restores them, so they are hidden and restored once per run.
        /// </summary>
        private bool _adornersHidden;
        /// <summary>
        /// Handle returned by the selection tool when its selection adorner is hidden; disposing it
        /// in the completion handler ends that hiding.
        /// </summary>
        private IDisposable _hideSelectionAdornerLock;
        #endregion

        #region Constructors
        public DesignerEditControl()
        {
            // Makes the theme style for this type supply the template whose PART_ elements
            // OnApplyTemplate reads.
            DefaultStyleKey = typeof(DesignerEditControl);
            // Store the current instance of this control as an attached property on the control.  This mechanism is
            // necessary so that framework elements inside the control can get to the control without using template
            // binding.
            // The DataContext is supposed to be used for this purpose, and is used at other times, but the current
            // editing approach fires DataContextChanged too many times for that approach to be cost effective.
            SetValue(DesignerProperty, this);
            // Four toggle commands are bound on this control. Each execute handler flips a
            // DesignerSurfaceProperties flag on the EditPanel, and each can-execute handler
            // disables the command when there is no panel or the panel disallows the matching
            // feature.
            CommandExtensions.GetCommandBindings(this).Add(
                new CommandBinding(
                  DocumentCommands.ShowGridlines,
                  OnShowGridlines,
                  OnUpdateShowGridlines));
            CommandExtensions.GetCommandBindings(this).Add(
                new CommandBinding(
                  DocumentCommands.ShowSnaplines,
                  OnShowSnaplines,
                  OnUpdateShowSnaplines));
            CommandExtensions.GetCommandBindings(this).Add(
                new CommandBinding(
                  DocumentCommands.SnapToGrid,
                  OnSnapToGrid,
                  OnUpdateSnapToGrid));
            CommandExtensions.GetCommandBindings(this).Add(
                new CommandBinding(
                  DocumentCommands.SnapToObjects,
                  OnSnapToObjects,
                  OnUpdateSnapToObjects));
            // Both maps start empty; they fill only as visuals raise ModelVisualAdded and as
            // messages arrive.
            _modelVisuals = new Dictionary<Element, FrameworkElement>();
            _messageAdorners = new Dictionary<Element, MessageAdorner>();
            // Create a listener to the designer surface property changed routed event.            
            DesignerSurfaceProperties.AddDesignerSurfacePropertyChangedHandler(this, OnDesignerSurfacePropertyChanged);
            // Loaded attaches the source file's messages and the adorner layer's wheel handler;
            // Unloaded detaches both, so they follow the control in and out of the tree.
            Loaded += HandleLoaded;
            Unloaded += HandleUnloaded;
            // Setup the message adorners to depend upon the visibility preference, whose default
            // is false.
            InitializeShowMessageAdorners();
            // InitializeShowMessageAdorners has just made sure the shared resource exists, so this
            // binding always finds a source; TwoWay lets a value set on the control flow back into
            // the resource.
            Binding binding = new Binding("Value");
            binding.Source = Application.Current.Resources[ShowMessageAdornersName];
            binding.Mode = BindingMode.TwoWay;
            SetBinding(ShowMessageAdornersProperty, binding);
        }
        #endregion
        /// <summary>
        /// Gets or sets whether the ctrl key must be held down to zoom with the mouse wheel.
        /// </summary>
        public static bool RequireCtrlForZoom
        {
            // Read from the preferences store on every access, default true. OnGridMouseWheel
            // zooms only when the Ctrl state equals this value, so with false the plain wheel
            // zooms and Ctrl+wheel is left unhandled.
            get { return PreferencesHelper.GetPreference<bool>(typeof(DesignerEditControl), "CtrlForZoom", true); }
            set { PreferencesHelper.SetPreference(typeof(DesignerEditControl), "CtrlForZoom", value); }
        }
        #region Public Methods
        /// <summary>
        /// Adds the handler to a framework element to receive the ModelVisualAdded event. The event is sent from DesignerTabedDocument.
        /// </summary>
        /// <param name="target"></param>
        /// <param name="handler"></param>
        public static void AddModelVisualAddedHandler(DependencyObject target, RoutedEventHandler handler)
        {
            // Targets that are not UIElements are ignored without error; the other add and remove
            // helpers below follow the same pattern.
            UIElement element = target as UIElement;

            if (element != null)
            {
                element.AddHandler(ModelVisualAddedEvent, handler);
            }
        }

        /// <summary>
        /// Removes the handler to a framework element to receive the ModelVisualAdded event. The event is sent from DesignerTabedDocument.
        /// </summary>
        /// <param name="target"></param>
        /// <param name="handler"></param>
        public static void RemoveModelVisualAddedHandler(DependencyObject target, RoutedEventHandler handler)
        {
            UIElement element = target as UIElement;

            if (element != null)
            {
                element.RemoveHandler(ModelVisualAddedEvent, handler);
            }
        }
        /// <summary>
        /// Adds the handler to a framework element to receive the ModelVisualRemoving event. The event is sent from DesignerTabedDocument.
        /// </summary>
        /// <param name="target"></param>
        /// <param name="handler"></param>
        public static void AddModelVisualRemovingHandler(DependencyObject target, RoutedEventHandler handler)
        {
            UIElement element = target as UIElement;

            if (element != null)
            {
                element.AddHandler(ModelVisualRemovingEvent, handler);
            }
        }
        /// <summary>
        /// Removes the handler to a framework element to receive the ModelVisualRemoving event. The event is sent from DesignerTabedDocument.
        /// </summary>
        /// <param name="target"></param>
        /// <param name="handler"></param>
        public static void RemoveModelVisualRemovingHandler(DependencyObject target, RoutedEventHandler handler)
        {
            UIElement element = target as UIElement;

            if (element != null)
            {
                element.RemoveHandler(ModelVisualRemovingEvent, handler);
            }
        }
        /// <summary>
        /// Adds the handler to a framework element to receive the SelectedMouseButtonDown event. The event is sent from DesignerTabedDocument.
        /// </summary>
        /// <param name="target"></param>
        /// <param name="handler"></param>
        public static void AddSelectedMouseButtonDownHandler(DependencyObject target, RoutedEventHandler handler)
        {
            UIElement element = target as UIElement;

            if (element != null)
            {
                element.AddHandler(SelectedMouseButtonDownEvent, handler);
            }
        }

        /// <summary>
        /// Removes the handler to a framework element to receive the SelectedMouseButtonDown event. The event is sent from DesignerTabedDocument.
        /// </summary>
        /// <param name="target"></param>
        /// <param name="handler"></param>
        public static void RemoveSelectedMouseButtonDownHandler(DependencyObject target, RoutedEventHandler handler)
        {
            UIElement element = target as UIElement;

            if (element != null)
            {
                element.RemoveHandler(SelectedMouseButtonDownEvent, handler);
            }
        }
        /// <summary>
        /// Adds the handler to a framework element to receive the SelectedMouseButtonUp event. The event is sent from DesignerTabedDocument.
        /// </summary>
        /// <param name="target"></param>
        /// <param name="handler"></param>
        public static void AddSelectedMouseButtonUpHandler(DependencyObject target, RoutedEventHandler handler)
        {
            UIElement element = target as UIElement;

            if (element != null)
            {
                element.AddHandler(SelectedMouseButtonUpEvent, handler);
            }
        }

        /// <summary>
        /// Removes the handler to a framework element to receive the SelectedMouseButtonUp event. The event is sent from DesignerTabedDocument.
        /// </summary>
        /// <param name="target"></param>
        /// <param name="handler"></param>
        public static void RemoveSelectedMouseButtonUpHandler(DependencyObject target, RoutedEventHandler handler)
        {
            UIElement element = target as UIElement;

            if (element != null)
            {
                element.RemoveHandler(SelectedMouseButtonUpEvent, handler);
            }
        }
        /// <summary>
        /// Gets the DesignerControl associated with the provided <see cref="DependencyObject"/>.
        /// </summary>
        /// <param name="source">The dependency object.</param>
        /// <returns>The DesignerEditControl.</returns>
        public static DesignerEditControl GetDesigner(DependencyObject source)
        {
            // Reads the Designer value that every DesignerEditControl sets on itself in its
            // constructor, found from the given element through GetPseudoInheritedValue; a null
            // source gives null.
            if (source != null)
            {
                return source.GetPseudoInheritedValue(DesignerProperty) as DesignerEditControl;
            }

            return null;
        }

        /// <summary>
        /// Gets the designer of the active document editor.
        /// </summary>
        /// <param name="host">The composition host.</param>
        /// <returns>The active DesignerEditControl.</returns>
        public static DesignerEditControl GetActiveDesigner(ICompositionHost host)
        {
            // Resolves IUserInterface from the host's container and returns the Designer of its
            // active document editor; null when the host is null or no document editor is active.
            if (host != null)
            {
                IUserInterface ui = host.CompositionContainer.GetExportedValue<IUserInterface>();
                if (ui.ActiveDocumentEditor != null)
                {
                    return ui.ActiveDocumentEditor.Designer;
                }
            }

            return null;
        }

        /// <summary>
        /// Gets the designer of the active document editor.
        /// </summary>
        /// <param name="visual">A visual used to find the composition host.</param>
        /// <returns>The active DesignerEditControl.</returns>
        public static DesignerEditControl GetActiveDesigner(DependencyObject visual)
        {
            // Finds the composition host from the visual and then uses the host-based overload, so
            // a visual without a host yields null.
            ICompositionHost host = DesignerExtensions.GetHost(visual);
            return GetActiveDesigner(host);
        }

        /// <summary>
        /// Adds the application wide message adorner visibility resource if it is not present yet.
        /// </summary>
        public static void InitializeShowMessageAdorners()
        {
            // Adds the shared flag only once per application, initially false; later controls
            // reuse the same BindingHelper.
            if (!Application.Current.Resources.Contains(ShowMessageAdornersName))
            {
                BindingHelper showMessageAdorners = new BindingHelper();
                showMessageAdorners.Value = false;
                Application.Current.Resources.Add(ShowMessageAdornersName, showMessageAdorners);
            }
        }

        [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "Designtime", Justification = "TODO")]
        public DesigntimeCanvas DesigntimeCanvas
        {
            get { return _designtimeCanvas; }
        }
        /// <summary>
        /// Gets or sets the vertical margin that should be applied to the scrollbar in the designer.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "Scrollbar", Justification = "TODO")]
        public double VerticalScrollbarMargin
        {
            get { return (double)GetValue(VerticalScrollbarMarginProperty); }
            set { SetValue(VerticalScrollbarMarginProperty, value); }
        }
        public bool ShowMessageAdorners
        {
            get { return (bool)GetValue(ShowMessageAdornersProperty); }
            set { SetValue(ShowMessageAdornersProperty, value); }
        }
        public string UniqueId
        {
            get
            {
                return _uid;
            }
        }
        /// <summary>
        /// Set to true by Activate and to false by Deactivate; ZoomChanged, ActivateTool and
        /// Initialize consult it.
        /// </summary>
        public bool IsActivated { get; private set; }
        /// <summary>
        /// Read-only unless the active tool is an IDesignerTool whose IsEditTool is true; no tool,
        /// or a plain Control as the tool, counts as read-only.
        /// </summary>
        public bool IsReadOnly
        {
            get
            {
                if (ActiveTool != null)
                {
                    IDesignerTool designerTool = ActiveTool as IDesignerTool;
                    return designerTool == null || !designerTool.IsEditTool;
                }
                else
                {
                    return true;
                }
            }
        }
        public IEnumerable<IDesignerItem> SelectedItems
        {
            get
            {
                // Returns an empty sequence rather than null when no selection tool is found.
                SelectionTool tool = SelectionTool.GetSelectionTool(this);
                if (tool != null)
                {
                    return tool.SelectedItems;
                }
                return Enumerable.Empty<IDesignerItem>();
            }
        }
        /// <summary>
        /// The setter raises PropertyChanged so the one-way binding made in Deactivate pushes the
        /// new value into ControlZoomValue.
        /// </summary>
        public double LatchedZoom
        {
            get
            {
                return _latchedZoom;
            }
            set
            {
                _latchedZoom = value;
                NotifyPropertyChanged("LatchedZoom");
            }
        }

        public AdornerManager AdornerManager
        {
            get { return _adornerManager; }
        }

        /// <summary>
        /// Looked up lazily from the surrounding SourceFileDocument and cached once found; while no
        /// such document exists it stays null and the lookup is repeated on the next access.
        /// </summary>
        public SourceFile SourceFile
        {
            get
            {
                if (_sourceFile == null)
                {
                    SourceFileDocument document = Document.GetDocument(this) as SourceFileDocument;
                    if (document != null)
                    {
                        _sourceFile = document.SourceFile;
                    }
                }
                return _sourceFile;
            }
        }
        /// <summary>
        /// Cached after the first non-null lookup; other methods here call GetDocumentEditControl
        /// directly instead of using this cache.
        /// </summary>
        public DocumentEditControl DocumentEditor
        {
            get
            {
                if (_documentEditor == null)
                {
                    _documentEditor = DocumentEditControl.GetDocumentEditControl(this);
                }
                return _documentEditor;
            }
        }

        public Panel EditPanel
        {
            get { return _editPanel; }
            // Setting the panel adds it to the content root once the template exists and, in
            // runtime view, swaps the active tool for an OperateTool.
            set
            {
                _editPanel = value;
                UpdateEditPanelAndTools();
            }
        }

        public Panel ToolPanel
        {
            get { return _toolContainer; }
        }
        public ScrollViewer ScrollViewer
        {
            get { return _editCanvasScrollViewer; }
        }

        public double ControlZoomValue
        {
            get { return (double)GetValue(ControlZoomValueProperty); }
            set
            {
                SetValue(ControlZoomValueProperty, value);
            }
        }

        public Control ActiveTool
        {
            get { return GetValue(ActiveToolProperty) as Control; }
            set
            {
                SetValue(ActiveToolProperty, value);
            }
        }

        /// <summary>
        /// GetInheritedValue returns an ancestor's value when none is set here; the setter always
        /// writes a local value on this control.
        /// </summary>
        public string PaletteName
        {
            get { return (string)this.GetInheritedValue(PaletteNameProperty); }
            set { SetValue(PaletteNameProperty, value); }
        }

        public string PaletteBaseName
        {
            get { return (string)this.GetInheritedValue(PaletteBaseNameProperty); }
            set { SetValue(PaletteBaseNameProperty, value); }
        }

        /// <summary>
        /// True while the source file has a transaction started or any BeginUserTracking call is
        /// still unmatched; SourceFile must be non-null because its TransactionManager is read
        /// first.
        /// </summary>
        public bool IsTrackingUser
        {
            get
            {
                if (SourceFile.TransactionManager.IsTransactionStarted)
                {
                    return true;
                }
                return !(_isTrackingUser == 0);
            }
        }

        /// <summary>
        /// The host is resolved once from the DocumentEditSite, unless DoNotUseMe reports that the
        /// site must not be used; a disposed host stays cached but is reported as null.
        /// </summary>
        public ICompositionHost Host
        {
            get
            {
                if (_host == null && !DocumentEditSite.DoNotUseMe(this))
                {
                    DocumentEditSite editSite = DocumentEditSite.GetEditSite(this);
                    if (editSite != null)
                    {
                        _host = editSite.Host;
                    }
                }
                if (_host == null || _host.IsDisposed)
                {
                    return null;
                }
                return _host;
            }
            set { _host = value; }
        }

        /// <summary>
        /// Builds a new DesignerItem for each map entry every time the sequence is enumerated, so
        /// it reflects the map at that moment.
        /// </summary>
        public IEnumerable<DesignerItem> ModelVisuals
        {
            get { return _modelVisuals.Select((pair) => new DesignerItem(pair.Key, pair.Value)); }
        }
        /// <summary>
        /// Called from OnApplyTemplate. Stores this control in a 'rootEditor' BindingHelper
        /// resource so templated elements can bind to it, then hooks the bubbling KeyDown, KeyUp
        /// and TextInput events; Resources.Add rejects a key that is already present, so this
        /// expects one template application per instance.
        /// </summary>
        private void InitHandlers()
        {
            this.Resources.Add("rootEditor", new BindingHelper());

            (this.FindResource("rootEditor") as BindingHelper).Value = this;

            KeyDown += OnPreviewKeyDown;
            KeyUp += OnPreviewKeyUp;
            TextInput += HandleTextInput;
        }

        /// <summary>
        /// Reads the grid canvas used by UpdateGridlines and the layout-transform control that
        /// ZoomChanged gives its scale transform.
        /// </summary>
        private void PlatformOnApplyTemplate()
        {
            _gridCanvas = GetTemplateChild("PART_gridCanvas") as GridCanvas;
            _layoutTransformControl = GetTemplateChild("PART_layoutTransformControl") as LayoutTransformControl;
        }

        /// <summary>
        /// Returns true whatever control is passed, so _isRoot becomes true whenever Activate runs
        /// with the template applied.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "editControl", Justification = "TODO")]
        private static bool IsRoot(DesignerEditControl editControl)
        {
            return true;
        }

        /// <summary>
        /// Zooms the editor so that its content fits into the visible area.
        /// </summary>
        public void ZoomToFit()
        {
            // Computes the fitting scale and writes it to WindowZoom, which reaches
            // ControlZoomValue through the binding made in Activate; UpdateLayout runs while
            // _zoomToFit is still set, and the flag is cleared afterwards.
            _zoomToFit = true;
            double zoom = GetAutoZoomScale();
            DocumentEditControl designerEditor = DocumentEditControl.GetDocumentEditControl(this);
            if (designerEditor != null)
            {
                designerEditor.WindowZoom = zoom;
            }
            UpdateLayout();
            _zoomToFit = false;
        }

        /// <summary>
        /// Binds the panel and messages to the source file, then announces this editor if it is
        /// already activated.
        /// </summary>
        public void Initialize()
        {
            BindToModel(SourceFile);
            if (IsActivated)
            {
                NotifyEditorActivated(false);
            }
        }

        /// <summary>
        /// Connects the bindings to this control and, when the caller is a different tool from the
        /// active one, also to the active tool.
        /// </summary>
        public void AddInputBindings(IDesignerTool tool, InputBindingCollection bindings)
        {
            CommandHelpers.ConnectToUIElement(this, null, bindings);
            if (ActiveTool != tool)
            {
                CommandHelpers.ConnectToUIElement(ActiveTool, null, bindings);
            }
        }

        public void RemoveInputBindings(InputBindingCollection bindings)
        {
            CommandHelpers.DisconnectFromUIElement(this, null, bindings);
        }

        #region Atomic Animation
        /// <summary>
        /// Adds an animation that is played once the current atomic action has completed.
        /// </summary>
        /// <param name="animation">The animation to add.</param>
        public void AddToAtomicAnimation(Timeline animation)
        {
            if (animation == null)
            {
                return;
            }

            // If the current storyboard has already begun, it becomes the old storyboard to be
            // stopped at the next pass 2, and its transaction subscription is dropped so a fresh
            // storyboard can start a new cycle.
            if (_animationStoryBoardStarted && _animationStoryBoard != null)
            {
                _oldAnimationStoryboard = _animationStoryBoard;
                SourceFile.TransactionManager.AtomicActionComplete -= AtomicActionComplete;
                _animationStoryBoardStarted = false;
                _animationStoryBoard = null;
            }

            // A new storyboard subscribes to AtomicActionComplete once; later animations join it
            // until it begins. A null animation returns earlier and never creates a storyboard.
            if (_animationStoryBoard == null)
            {
                _animationStoryBoard = new Storyboard();
                _animationStoryBoard.Completed += AtomicAnimationStoryBoardCompleted;
                SourceFile.TransactionManager.AtomicActionComplete += AtomicActionComplete;
            }

            _animationStoryBoard.Children.Add(animation);
        }

        /// <summary>
        /// Completion handler for every storyboard created here; AtomicActionComplete also calls it
        /// directly with null args when Begin throws.
        /// </summary>
        private void AtomicAnimationStoryBoardCompleted(object sender, EventArgs e)
        {
            // Completed can arrive from a storyboard that has since been replaced. Only the
            // current one resets the state and unsubscribes, but the AtomicAnimationComplete
            // event happens for any sender.
            if (_animationStoryBoard == sender)
            {
                // Stopping and clearing the storyboard here lets the next AddToAtomicAnimation
                // start a new cycle with a new subscription.
                _animationStoryBoard.Stop();
                _animationStoryBoard = null;
                _animationStoryBoardStarted = false;
                SourceFile.TransactionManager.AtomicActionComplete -= AtomicActionComplete;
            }

            if (AtomicAnimationComplete != null)
            {
                AtomicAnimationComplete(sender, e);
            }

            // Adorners hidden at pass 2 come back, and the selection adorner lock is released,
            // once an animation finishes.
            if (_adornersHidden)
            {
                _adornersHidden = false;
                AdornerManager.RestoreHiddenAdorners(this);
                if (_hideSelectionAdornerLock != null)
                {
                    _hideSelectionAdornerLock.Dispose();
                }
            }
        }

        /// <summary>
        /// Requests extra passes from the transaction manager until pass 2, so animations start
        /// after the earlier passes have run. Passes below 2 set NeedsAnotherPass; pass 2 stops any
        /// old storyboard, hides adorners and begins the current one; later passes do nothing.
        /// </summary>
        private void AtomicActionComplete(object sender, AtomicActionCompleteEventArgs e)
        {
            if (e.Pass < 2)
            {
                e.NeedsAnotherPass = true;
                return;
            }

            if (e.Pass == 2)
            {
                // A storyboard replaced while already running is stopped only now, just before the
                // newer one begins.
                if (_oldAnimationStoryboard != null)
                {
                    _oldAnimationStoryboard.Stop();
                    _oldAnimationStoryboard = null;
                }

                if (_animationStoryBoard != null)
                {
                    // Adorners are hidden once per animation run; the selection adorner needs its
                    // own lock in addition to HideAllAdorners.
                    if (!_adornersHidden)
                    {
                        _adornersHidden = true;
                        SelectionTool selectionTool = SelectionTool.GetSelectionTool(this);
                        if (selectionTool != null)
                        {
                            _hideSelectionAdornerLock = selectionTool.HideSelectionAdorner();
                        }
                        AdornerManager.HideAllAdorners(this, null);
                    }

                    _animationStoryBoardStarted = true;
                    // If Begin throws InvalidOperationException, the completion handler runs at
                    // once, so the state resets and hidden adorners are restored instead of
                    // staying hidden.
                    try
                    {
                        _animationStoryBoard.Begin();
                    }
                    catch (InvalidOperationException)
                    {
                        AtomicAnimationStoryBoardCompleted(_animationStoryBoard, null);
                    }
                }
            }
        }

        /// <summary>
        /// True from the first AddToAtomicAnimation until the current storyboard completes,
        /// including while it waits for pass 2.
        /// </summary>
        public bool IsAnimatingAtomicAction
        {
            get { return _animationStoryBoard != null; }
        }
        #endregion Atomic Animation

        #region Activate/Deactivate
        public void Activate()
        {
            // IsActivated is set even when no template exists yet, so OnApplyTemplate can call
            // Activate again once the parts are in place.
            IsActivated = true;

            if (_contentRoot != null)
            {
                // Computed on every activation; it gates the zoom binding below and mouse-wheel
                // zoom in ProcessGridMouseWheel.
                _isRoot = IsRoot(this);

                DocumentEditControl designerEditor = DocumentEditControl.GetDocumentEditControl(this);
                if ((designerEditor != null) && _isRoot)
                {
                    // Follows the document editor's WindowZoom one-way, replacing the LatchedZoom
                    // binding that Deactivate set; the change of source triggers ZoomChanged with
                    // the current window zoom.
                    Binding binding = new Binding("WindowZoom");
                    binding.Source = designerEditor;
                    binding.Mode = BindingMode.OneWay;
                    SetBinding(ControlZoomValueProperty, binding);
                }
                IDesignerTool designerTool = ActiveTool as IDesignerTool;

                if (designerTool != null)
                {
                    designerTool.Activate(this, EditPanel, false);
                    NotifyPropertyChanged("ActiveTool");
                }
                NotifyEditorActivated(false);

                OnActivated();

                // SelectionChanged is raised with the selection tool as its source when one
                // exists, otherwise with this control as the source.
                DependencyObject focusTarget = this;

                SelectionTool selectionTool = SelectionTool.GetSelectionTool(this);
                if (selectionTool != null)
                {
                    focusTarget = selectionTool;
                }

                this.RaiseEvent(new RoutedEventArgs(DocumentEditControl.SelectionChangedEvent, focusTarget));
            }
        }

        public void Deactivate()
        {
            IsActivated = false;

            IDesignerTool designerTool = ActiveTool as IDesignerTool;
            if (designerTool != null)
            {
                designerTool.Deactivate(this, true, null);
            }

            DocumentEditControl designerEditor = DocumentEditControl.GetDocumentEditControl(this);
            if (designerEditor != null)
            {
                // Captures the current window zoom and rebinds ControlZoomValue to that copy, so
                // later WindowZoom changes made by another editor no longer rescale this inactive
                // one.
                LatchedZoom = designerEditor.WindowZoom;
                Binding binding = new Binding("LatchedZoom");
                binding.Source = this;
                binding.Mode = BindingMode.OneWay;
                this.SetBinding(ControlZoomValueProperty, binding);
            }
        }

        /// <summary>
        /// Called when scrollbar margin property changed.
        /// </summary>
        /// <param name="d">The dependency object.</param>
        /// <param name="e">The event args.</param>
        private static void OnVerticalScrollbarMarginChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((DesignerEditControl)d).UpdateScrollbarMargin();
        }
        #endregion Activate/Deactivate

        #region BindToModel
        [SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters", Justification = "TODO")]
        public void BindToModel(SourceFile sourceFile)
        {
            // A panel implementing IElementPresentation binds itself to the source file; a panel
            // that does not skips this step.
            IElementPresentation presentation = EditPanel as IElementPresentation;
            if (presentation != null)
            {
                presentation.BindToElement(this, sourceFile);
            }
            // Binding the private messages property to AllMessages routes every replacement of the
            // message group through the AllMessages setter, which rebuilds the adorners. Without
            // an EditPanel no binding is made.
            if (EditPanel != null)
            {
                Binding binding = new Binding("AllMessages");
                binding.Source = sourceFile;
                SetBinding(_sourceFileMessagesProperty, binding);
            }
            UpdateScrollbarMargin();
        }
        #endregion BindToModel

        public FrameworkElement TryGetVisualForModel(Element modelElement)
        {
            // Content elements that are not Attached have no visual and give null; this check
            // comes first and lets a null element through to the null check below.
            Content content = modelElement as Content;
            if (content != null && content.State != ContentState.Attached)
            {
                return null;
            }

            FrameworkElement result = null;
            if (modelElement == null)
            {
                return result;
            }

            // The map is searched first; the panel's own model element is not required to be in it
            // and falls back to EditPanel itself.
            if (_modelVisuals.ContainsKey(modelElement))
            {
                result = _modelVisuals[modelElement];
            }
            else
            {
                // Any element other than the panel's own model that is not in the map gives null.
                Element rootModel = DesignerNodeHelpers.GetModelForVisual(EditPanel);
                if (modelElement == rootModel)
                {
                    result = EditPanel;
                }
            }
            return result;
        }

        public IDisposable BeginUserTracking()
        {
            // Each call must be matched by one FinishUserTracking so that the count returns to
            // zero and IsTrackingUser can become false again.
            _isTrackingUser++;

            return new UserTrackingLock(this);
        }

        public void FinishUserTracking()
        {
            _isTrackingUser--;
        }

        public void MoveModelPositionToUIPosition(Point modelPosition, Element modelReference,
            UIPosition targetPosition)
        {
            // convert from model reference frame coordinates to root reference frame coordinates
            Element rootModel = DesignerNodeHelpers.GetModelForVisual(EditPanel);
            // The point is converted from modelReference's frame into the root model frame, which
            // needs both elements to be IViewElements, then to a UIPosition on the EditPanel, and
            // then handed to MoveUIPositionToUIPosition to scroll it onto targetPosition.
            if (modelReference != rootModel)
            {
                IViewElement modelReferenceVE = (IViewElement)modelReference;
                modelPosition = IViewElementHelper.TransformPoint(modelReferenceVE, modelPosition,
                    (IViewElement)rootModel);
            }

            // convert from model root reference frame coordinates to ui root reference frame coordinates
            UIPosition sourcePosition = DesignerSurfaceProperties.TranslateToUIPosition(EditPanel,
                modelPosition);

            MoveUIPositionToUIPosition(sourcePosition, targetPosition);
        }

        [Todo("Jordan Sample", "Commented code seems to make things worse, but zooming uses it. Need to investigate.")]
        public void MoveUIPositionToUIPosition(UIPosition sourcePosition, UIPosition targetPosition)
        {
            // let's calculate offset between two UIPositions
            Point source = sourcePosition.GetPosition(this);
            Point target = targetPosition.GetPosition(this);
            // delta is how far the source lies past the target in this control's coordinates;
            // adding it to the scroll offsets brings the source onto the target. Example: source
            // (500, 300), target (200, 150) and offsets (40, 0) give destinations (340, 150).
            Point delta = new Point(source.X - target.X, source.Y - target.Y);

            // apply offset
            Point offsetChange = new Point(0, 0);
            OffsetCanvas offsetCanvas = EditPanel as OffsetCanvas;

            Point deltaOffset = delta;

            // Positive destinations are rounded to whole pixels before scrolling.
            double destoffsetX = ScrollViewer.HorizontalOffset + deltaOffset.X;
            double destoffsetY = ScrollViewer.VerticalOffset + deltaOffset.Y;

            // Scroll offsets cannot go below zero, so a zero or negative destination scrolls to 0
            // and keeps the remainder as a positive value; for example -25 leaves 25 to be made up
            // by the panel offset.
            if (destoffsetX > 0)
            {
                ScrollViewer.ScrollToHorizontalOffset(Math.Round(destoffsetX));
            }
            else
            {
                ScrollViewer.ScrollToHorizontalOffset(0);
                offsetChange.X = -destoffsetX;
            }

            if (destoffsetY > 0)
            {
                ScrollViewer.ScrollToVerticalOffset(Math.Round(destoffsetY));
            }
            else
            {
                ScrollViewer.ScrollToVerticalOffset(0);
                offsetChange.Y = -destoffsetY;
            }

            // Any remainder is converted into panel units by TransformOffset and added to an
            // OffsetCanvas; other panel types cannot absorb it, so the source then stops short of
            // the target.
            if (offsetChange.X != 0 || offsetChange.Y != 0)
            {
                offsetChange = TransformOffset(offsetChange);
                if (offsetCanvas != null)
                {
                    offsetCanvas.AddOffset(offsetChange);
                }
            }
        }
        #endregion

        /// <summary>
        /// Applies the template.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // The template parts are read before anything else here, since UpdateEditPanel,
            // ActivateTool, UpdateGridlines and the handlers below all need them.
            _editCanvasScrollViewer = GetTemplateChild("PART_editCanvasScrollViewer") as ScrollViewer;
            _designerDecorator = GetTemplateChild("PART_designerDecorator") as AdornerDecorator;
            _toolContainer = GetTemplateChild("PART_toolContainer") as Grid;
            _contentRoot = GetTemplateChild("PART_contentRoot") as Grid;
            _designtimeCanvas = GetTemplateChild("PART_designtimeCanvas") as DesigntimeCanvas;

            PlatformOnApplyTemplate();

            // EditPanel may have been set before the template existed, when UpdateEditPanel
            // returned early; it is added to the content root now.
            if (EditPanel != null)
            {
                UpdateEditPanelAndTools();
            }

            // Likewise, a tool set before the template existed could not be placed earlier;
            // passing null as the old tool only installs the new one.
            if (ActiveTool != null)
            {
                ActivateTool(ActiveTool, null);
            }

            InitHandlers();
            // The tool container becomes the root for DesigntimeCanvas event routing, and its
            // preview mouse moves feed the document's mouse position.
            DesigntimeCanvas.SetEventRoot(_toolContainer);
            DesigntimeCanvas.AddPreviewMouseMove(
              _toolContainer, OnPreviewMouseMove);

            IsTabStop = true;

            // The wheel on both the canvas and the scroll viewer goes to OnGridMouseWheel; the
            // adorner layer's wheel is hooked in HandleLoaded.
            DesigntimeCanvas.MouseWheel += OnGridMouseWheel;

            ScrollViewer.MouseWheel += OnGridMouseWheel;

            // Tab stops are removed from the scroll viewer, the decorator and the layout-transform
            // control, leaving this control and the active tool as the focusable parts.
            ScrollViewer.IsTabStop = false;
            KeyboardNavigation.SetIsTabStop(_designerDecorator, false);
            _layoutTransformControl.IsTabStop = false;

            // Bubbling visual events from inside the template reach this control and keep
            // _modelVisuals current.
            AddModelVisualAddedHandler(this, OnModelVisualAdded);
            AddModelVisualRemovingHandler(this, OnModelVisualRemoving);

            // Activation requested before the template existed stopped short of binding and tool
            // setup; running Activate again finishes it.
            if (IsActivated)
            {
                Activate();
            }
        }

        public bool CancelPendingOperation()
        {
            // Needs the EditPanel's model element. With an active transaction owner, async
            // transactions are cancelled and true tells the key handler Escape is consumed.
            Element designerEditElement = DesignerNodeHelpers.GetModelForVisual(EditPanel);
            if (designerEditElement.TransactionManager.ActiveTransactionOwner != null)
            {
                designerEditElement.TransactionManager.CancelAsyncTransactions();
                return true;
            }
            else
            {
                // Otherwise the tool cancels its own operations, and false lets Escape continue to
                // DesigntimeCanvas routing.
                var designerTool = ActiveTool as IDesignerTool;
                if (designerTool != null)
                {
                    designerTool.CancelPendingOperations();
                }
            }

            return false;
        }

        internal bool ProcessGridMouseWheel(int delta, bool isShiftKeyDown)
        {
            // Only the root editor with an EditPanel and a document editor handles the wheel; when
            // it does, it reports handled even if the zoom stays the same.
            bool handled = false;
            if (EditPanel != null && _isRoot)
            {
                DocumentEditControl designerEditor = DocumentEditControl.GetDocumentEditControl(this);
                if (designerEditor != null)
                {
                    handled = true;
                    double zoom = designerEditor.WindowZoom;
                    double newZoom = zoom;
                    // Shift+wheel up resets the zoom to 1.0; Shift+wheel down zooms to fit and
                    // returns at once, skipping the clamp below.
                    if (isShiftKeyDown)
                    {
                        if (delta > 0)
                        {
                            newZoom = 1.0;
                        }
                        else
                        {
                            ZoomToFit();
                            return handled;
                        }
                    }
                    else
                    {
                        // Each notch multiplies or divides the zoom by 1.1, so steps of equal
                        // count up and down return to the same value.
                        if (delta > 0)
                        {
                            newZoom = zoom * 1.1;
                            // A step landing between 2 and 2.2 snaps to exactly 2. Example: 1.9 *
                            // 1.1 = 2.09 becomes 2.0, and the next step gives 2.2.
                            if (newZoom > 2 && newZoom < 2.2)
                            {
                                newZoom = 2.0;
                            }
                        }
                        else
                        {
                            newZoom = zoom / 1.1;
                        }

                        // The zoom is clamped to the range 0.1 to 10; for example 9.5 * 1.1 =
                        // 10.45 becomes 10.
                        newZoom = Math.Min(10, newZoom);
                        newZoom = Math.Max(0.1, newZoom);
                    }
                    designerEditor.WindowZoom = newZoom;
                }
            }

            return handled;
        }

        internal void ProcessZoom()
        {
            // Toggles the zoom adorner: an existing one is removed, and a new one is created only
            // when an EditPanel exists; nothing happens without an adorner layer.
            AdornerLayer layer = AdornerLayer.GetAdornerLayer(this);
            if (layer != null)
            {
                if (_zoomAdorner != null)
                {
                    layer.Remove(_zoomAdorner);
                    _zoomAdorner = null;
                }
                else if (_editPanel != null)
                {
                    _zoomAdorner = new ZoomAdorner(this);
                    layer.Add(_zoomAdorner);
                }
            }
        }
        internal void ProcessMagnify()
        {
            // Toggles the magnifier using the same idempotent helpers as F6, which do not check
            // for an EditPanel.
            if (_zoomAdorner != null)
            {
                MagnifyOff();
            }
            else
            {
                MagnifyOn();
            }
        }

        internal bool ProcessPreviewKeyDown(Key key)
        {
            // F6 shows the magnifier while the key is held, and key up hides it; requerying
            // commands refreshes the magnify command's checked state.
            if (key == Key.F6)
            {
                MagnifyOn();
                CommandManager.InvalidateRequerySuggested();
            }
            else if (key == Key.F2)
            {
                // Center the view on the model position under the mouse.
                Point modelPosition = DesignerSurfaceProperties.TranslateToModelPosition(EditPanel, Mouse.GetPosition(EditPanel));
                // F2 scrolls so the model point under the mouse lands at the middle of this
                // control.
                UIPosition center = new UIPosition(this, new Point(ActualWidth / 2.0, ActualHeight / 2.0));
                Element rootModel = DesignerNodeHelpers.GetModelForVisual(EditPanel);
                MoveModelPositionToUIPosition(modelPosition, rootModel, center);
            }
            else if (key == Key.Escape)
            {
                // Only Escape can report the key as handled, and only when CancelPendingOperation
                // cancelled a transaction.
                return CancelPendingOperation();
            }

            return false;
        }

        internal void ProcessPreviewKeyUp(Key key)
        {
            if (key == Key.F6)
            {
                MagnifyOff();
                CommandManager.InvalidateRequerySuggested();
            }
        }

        #region Event Handlers
        private void HandleLoaded(object sender, RoutedEventArgs e)
        {
            // Unloaded set AllMessages to null, so a reload reattaches the current group and
            // rebuilds its adorners.
            if (SourceFile != null)
            {
                this.AllMessages = SourceFile.AllMessages;
            }

            if (EditPanel != null)
            {
                AdornerLayer adornerLayer = AdornerLayer.GetAdornerLayer(EditPanel);
                if (adornerLayer != null)
                {
                    // Removing before adding keeps a single wheel subscription when Loaded fires
                    // more than once.
                    adornerLayer.MouseWheel -= OnGridMouseWheel;
                    adornerLayer.MouseWheel += OnGridMouseWheel;
                }
            }
        }

        private void HandleUnloaded(object sender, RoutedEventArgs e)
        {
            // Setting null detaches from the message group and deletes all adorners and pending
            // messages.
            AllMessages = null;

            if (EditPanel != null)
            {
                AdornerLayer adornerLayer = AdornerLayer.GetAdornerLayer(EditPanel);
                if (adornerLayer != null)
                {
                    adornerLayer.MouseWheel -= OnGridMouseWheel;
                }
            }
        }

        private void OnDesignerSurfacePropertyChanged(object sender, RoutedEventArgs e)
        {
            DesignerSurfacePropertiesChangedEventArgs args = (DesignerSurfacePropertiesChangedEventArgs)e;
            // Only a ShowGridlines change updates the grid here; other surface property changes
            // are ignored.
            if (args.Property == "ShowGridlines")
            {
                UpdateGridlines();
            }
        }

        public bool IgnoreMouseWheel { get; set; }

        private void OnGridMouseWheel(object sender, MouseWheelEventArgs args)
        {
            // While IgnoreMouseWheel is set, the wheel is marked handled before any zoom logic
            // runs.
            if (IgnoreMouseWheel)
            {
                args.Handled = true;
                return;
            }

            // Only zoom when the state of the ctrl key matches RequireCtrlForZoom.
            if (KeyboardHelpers.IsCtrlKeyDown() != RequireCtrlForZoom)
            {
                return;
            }
            // Handled is true only when ProcessGridMouseWheel applied a zoom, so an unhandled
            // wheel can still scroll.
            args.Handled = ProcessGridMouseWheel(args.Delta, KeyboardHelpers.IsShiftKeyDown());
        }

        private void SourceFileMessagesChanged(DependencyPropertyChangedEventArgs e)
        {
            // Called when the binding to the source file's AllMessages changes; the setter does
            // the rest.
            this.AllMessages = (MessageGroup)e.NewValue;
        }

        private void SourceFileMessagesChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            var action = e.Action;
            {
                // All three handled actions act only while ShowMessageAdorners is on; switching it
                // on later rebuilds everything. Other collection actions are not handled here.
                switch (action)
                {
                    case NotifyCollectionChangedAction.Add:
                        if (e.NewItems != null && ShowMessageAdorners)
                        {
                            foreach (Message m in e.NewItems)
                            {
                                AddMessageAdorner(m);
                            }
                        }
                        break;
                    case NotifyCollectionChangedAction.Remove:
                        // A removed message is taken off its adorner and also out of the pending
                        // list, so it cannot appear later when its visual arrives.
                        if (e.OldItems != null && ShowMessageAdorners)
                        {
                            foreach (Message m in e.OldItems)
                            {
                                RemoveMessageAdorner(m);
                                if (_pendingMessages.Contains(m))
                                {
                                    _pendingMessages.Remove(m);
                                }
                            }
                        }
                        break;
                    case NotifyCollectionChangedAction.Reset:
                        // A reset clears the pending list, deletes every adorner and rebuilds from
                        // the whole group.
                        if (ShowMessageAdorners)
                        {
                            _pendingMessages.Clear();
                            // Copying to a list first lets DeleteMessageAdorner remove dictionary
                            // entries while the loop runs.
                            List<KeyValuePair<Element, MessageAdorner>> all = _messageAdorners.ToList();
                            foreach (var pair in all)
                            {
                                DeleteMessageAdorner(pair.Value);
                            }
                            AddAllMessageAdorners();
                        }
                        break;
                }
            }
        }

        private void OnModelVisualAdded(object sender, RoutedEventArgs e)
        {
            ModelVisualAddedEventArgs args = (ModelVisualAddedEventArgs)e;
            FrameworkElement element = e.GetOriginalSource() as FrameworkElement;
            Element modelElement = DesignerNodeHelpers.GetModelForVisual(element);

            // ReboundFrom names a model element this visual showed before; that entry is dropped
            // before the visual is recorded under its new element.
            if (args.ReboundFrom != null)
            {
                _modelVisuals.Remove(args.ReboundFrom);
            }

            FrameworkElement original = null;

            // The model element must be non-null for the dictionary lookup. A different visual for
            // the same element replaces the old entry, keeping one visual per element.
            if (_modelVisuals.TryGetValue(modelElement, out original))
            {
                if (original != element)
                {
                    _modelVisuals.Remove(modelElement);
                    _modelVisuals.Add(modelElement, element);
                }
            }
            else
            {
                _modelVisuals.Add(modelElement, element);
            }

            if (ShowMessageAdorners)
            {
                // The array snapshot allows removal from the pending list inside the loop. A
                // pending message is placed when it reports on this element or on a direct child
                // of it; its ReportingElement must be non-null.
                foreach (Message message in _pendingMessages.ToArray())
                {
                    if (message.ReportingElement == modelElement
                      || message.ReportingElement.Parent == modelElement)
                    {
                        AddMessageAdorner(message);
                        _pendingMessages.Remove(message);
                    }
                }
            }
        }

        private void OnModelVisualRemoving(object sender, RoutedEventArgs e)
        {
            FrameworkElement element = e.GetOriginalSource() as FrameworkElement;
            Element modelElement = DesignerNodeHelpers.GetModelForVisual(element);

            FrameworkElement original = null;

            if (_modelVisuals.TryGetValue(modelElement, out original))
            {
                // The entry is removed only if it still points at this visual, so a replacement
                // recorded by OnModelVisualAdded survives the old visual's removal.
                if (original == element)
                {
                    _modelVisuals.Remove(modelElement);
                }
            }

            SelectionTool selectionTool = SelectionTool.GetSelectionTool(this);
            // Item adorners are removed here only when no selection tool exists.
            if (selectionTool == null)
            {
                AdornerManager.RemoveItemAdorners(element);
            }

            // When the element still has a parent and adorners are shown, its adorner entries are
            // dropped and its messages become pending, to be placed again on the next
            // ModelVisualAdded for it.
            if (modelElement.Parent != null && ShowMessageAdorners)
            {
                if (_messageAdorners.ContainsKey(modelElement))
                {
                    _messageAdorners.Remove(modelElement);
                }

                foreach (Message message in modelElement.Messages)
                {
                    _pendingMessages.Add(message);
                }

                // Messages of non-Connectable children are pending too, since they are shown on
                // this element's adorner; Connectable children keep their own entries.
                foreach (Element child in modelElement.Children.Where(
                  c => !(c is Connectable)))
                {
                    if (_messageAdorners.ContainsKey(child))
                    {
                        _messageAdorners.Remove(child);
                    }

                    foreach (Message message in child.Messages)
                    {
                        _pendingMessages.Add(message);
                    }
                }
            }
        }
        #endregion

        #region NotifyEditorActivated
        private void NotifyEditorActivated(bool force)
        {
            // Both the user interface and the enclosing document editor must be found, otherwise
            // nothing is raised.
            IUserInterface ui = DesignerExtensions.GetUserInterface(this);
            DocumentEditControl documentEditor = DocumentEditControl.GetDocumentEditControl(this);
            if (documentEditor != null && ui != null)
            {
                // The activation event is raised only when the enclosing document editor is not
                // already the active one, unless force is set; each call in this class passes
                // false.
                if (force || ui.ActiveDocumentEditor != documentEditor)
                {
                    DocumentEditControlActivatedEventArgs eventArgs =
                      new DocumentEditControlActivatedEventArgs(
                        DocumentEditControl.DocumentEditControlActivatedEvent,
                        documentEditor);
                    this.RaiseEvent(eventArgs);
                }
            }
        }
        #endregion NotifyEditorActivated
        #region EditPanel Support
        private void OnPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            NotifyEditorActivated(false);
        }

        private void OnPreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            NotifyEditorActivated(false);
        }

        private void OnPreviewMouseMove(object sender, MouseEventArgs e)
        {
            // Publishes the mouse position to the document edit site. Outside the EditPanel's
            // bounds, or without a panel, (0, 0) is published; inside, the position is taken
            // relative to the root panel and converted to model coordinates.
            DocumentEditSite editorCanvasSite = DocumentEditSite.GetEditSite(this);
            if (editorCanvasSite != null)
            {
                Point mousePosition = new Point();
                if (EditPanel != null)
                {
                    e.TryGetPosition(EditPanel, out mousePosition);

                    if (!EditPanel.GetVisualBoundingRect(EditPanel).Contains(mousePosition))
                    {
                        mousePosition = new Point();
                    }
                    else
                    {
                        Panel rootEditPanel = DesignerNodeHelpers.GetRootElement(EditPanel) as Panel;
                        if (rootEditPanel != null)
                        {
                            e.TryGetPosition(rootEditPanel, out mousePosition);
                            mousePosition = DesignerSurfaceProperties.TranslateToModelPosition(rootEditPanel, mousePosition);
                        }
                    }
                }

                // Rounds to two decimals before publishing; for example 12.3456 becomes 12.35.
                mousePosition.X = Math.Round(mousePosition.X, 2);
                mousePosition.Y = Math.Round(mousePosition.Y, 2);
                DocumentEditSite.SetDocumentMousePosition(editorCanvasSite.DocumentEditor, mousePosition);
            }
        }

        private void OnZoom(object sender, RoutedEventArgs e)
        {
            ProcessZoom();
        }

        private void OnCanMagnify(object sender, CanExecuteRoutedEventArgs e)
        {
            // The magnify command can always run; a checkable parameter shows whether the zoom
            // adorner currently exists.
            e.CanExecute = true;

            ICheckableCommandParameter command = e.Parameter as ICheckableCommandParameter;
            if (command != null)
            {
                bool magnifying = _zoomAdorner != null;
                command.IsChecked = magnifying;
            }
        }

        private void OnMagnify(object sender, ExecutedRoutedEventArgs e)
        {
            ProcessMagnify();
        }

        private void HandleTextInput(object sender, TextCompositionEventArgs e)
        {
            // Text input goes through DesigntimeCanvas routing, which receives the preview and the
            // regular property pair.
            this.DesigntimeCanvas.ProcessTextEvent(this,
              e,
              DesigntimeCanvas.PreviewTextInputProperty,
              DesigntimeCanvas.TextInputProperty);
        }

        private void OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // F6, F2 and Escape are handled here first; only Escape can mark the event handled.
            e.Handled = ProcessPreviewKeyDown(e.Key);
            // Tab is always marked handled, so it never reaches DesigntimeCanvas routing and later
            // handlers see it as handled.
            if (e.Key == Key.Tab)
            {
                e.Handled = true;
            }

            // Keys not handled above go to DesigntimeCanvas routing with the key-down property
            // pair.
            if (!e.Handled)
            {
                this.DesigntimeCanvas.ProcessKeyEvent(this, e,
                DesigntimeCanvas.PreviewKeyDownProperty,
                DesigntimeCanvas.KeyDownProperty);
            }
        }

        private void OnPreviewKeyUp(object sender, KeyEventArgs e)
        {
            // ProcessPreviewKeyUp returns nothing, so F6 key up is still forwarded below; only Tab
            // stops here.
            ProcessPreviewKeyUp(e.Key);
            if (e.Key == Key.Tab)
            {
                e.Handled = true;
            }

            if (!e.Handled)
            {
                this.DesigntimeCanvas.ProcessKeyEvent(this, e,
                DesigntimeCanvas.PreviewKeyUpProperty,
                DesigntimeCanvas.KeyUpProperty);
            }
        }
        #endregion
        #region Message-related
        private static void OnSourceFileMessagesChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((DesignerEditControl)d).SourceFileMessagesChanged(e);
        }

        private static void ShowMessageAdornersChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            DesignerEditControl designerEdit = obj as DesignerEditControl;
            bool newValue = (bool)args.NewValue;
            if (designerEdit != null)
            {
                // Switching on does nothing when no message group is attached; switching off also
                // empties the pending list.
                if (newValue)
                {
                    designerEdit.AddAllMessageAdorners();
                }
                else
                {
                    designerEdit.DeleteAllMessageAdorners();
                }
            }
        }
        #endregion
        #region Generic DesignerEditControl Commands
        private static void ActiveToolPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((DesignerEditControl)d).ActiveToolChanged(e.NewValue as Control, e.OldValue as Control);
        }

        /// <summary>
        /// Toggles the Gridlines.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event data.</param>
        private void OnShowGridlines(object sender, ExecutedRoutedEventArgs e)
        {
            ToggleGridLines();
            e.Handled = true;
        }

        /// <summary>
        /// Updates whether the show gridlines command can be executed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event data.</param>
        private void OnUpdateShowGridlines(object sender, CanExecuteRoutedEventArgs e)
        {
            // The gridlines command depends on CanSnapToGrid, not on a gridlines flag, and shows
            // unchecked whenever it is disabled.
            e.Handled = true;

            bool gridLinesVisible = false;
            if (EditPanel == null)
            {
                e.CanExecute = false;
            }
            else
            {
                // Panels that do not allow grid snapping disable both the gridlines and the
                // snap-to-grid commands.
                bool isSnapToGridEnabled = DesignerSurfaceProperties.GetCanSnapToGrid(EditPanel);
                if (!isSnapToGridEnabled)
                {
                    e.CanExecute = false;
                }
                else
                {
                    e.CanExecute = true;
                    gridLinesVisible = DesignerSurfaceProperties.GetShowGridlines(EditPanel);
                }
            }
            ICheckableCommandParameter commandParameter = e.Parameter as ICheckableCommandParameter;
            if (commandParameter != null)
            {
                commandParameter.IsChecked = gridLinesVisible;
            }
        }

        /// <summary>
        /// Toggles the Snaplines.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event data.</param>
        private void OnShowSnaplines(object sender, ExecutedRoutedEventArgs e)
        {
            ToggleSnapLines();
            e.Handled = true;
        }

        /// <summary>
        /// Toggles Gridlines visibility.
        /// </summary>
        internal void ToggleGridLines()
        {
            if (EditPanel != null)
            {
                bool gridLinesVisible = DesignerSurfaceProperties.GetShowGridlines(EditPanel);
                DesignerSurfaceProperties.SetShowGridlines(EditPanel, !gridLinesVisible);
            }
        }

        /// <summary>
        /// Toggles SnapLines visibility.
        /// </summary>
        internal void ToggleSnapLines()
        {
            if (EditPanel != null)
            {
                bool snapLinesVisible = DesignerSurfaceProperties.GetShowSnaplines(EditPanel);
                DesignerSurfaceProperties.SetShowSnaplines(EditPanel, !snapLinesVisible);
            }
        }

        /// <summary>
        /// Toggles SnapToGrids and resets SnapToObjects value.
        /// </summary>
        internal void ToggleSnapToGrid()
        {
            if (EditPanel != null)
            {
                // Switching one snap mode on through these toggles switches the other off;
                // switching one off leaves the other as it was, so the toggles never turn both on.
                bool snapToGrid = !DesignerSurfaceProperties.GetSnapToGrid(EditPanel);
                DesignerSurfaceProperties.SetSnapToGrid(EditPanel, snapToGrid);

                // When SnapToGrids are being applied the SnapToObjects setting is override it should be toggled off.
                if (snapToGrid)
                {
                    DesignerSurfaceProperties.SetSnapToObjects(EditPanel, false);
                }
            }
        }

        /// <summary>
        /// Toggles SnapToObjects and resets SnapToGrids value.
        /// </summary>
        internal void ToggleSnapToObjects()
        {
            if (EditPanel != null)
            {
                // Mirror image of ToggleSnapToGrid: enabling object snapping clears grid snapping.
                bool snapToObjects = !DesignerSurfaceProperties.GetSnapToObjects(EditPanel);
                DesignerSurfaceProperties.SetSnapToObjects(EditPanel, snapToObjects);

                // When SnapToObjects are being applied the SnapToGrids setting is override it should be toggled off.
                if (snapToObjects)
                {
                    DesignerSurfaceProperties.SetSnapToGrid(EditPanel, false);
                }
            }
        }

        /// <summary>
        /// Updates whether the show snaplines command can be executed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event data.</param>
        private void OnUpdateShowSnaplines(object sender, CanExecuteRoutedEventArgs e)
        {
            e.Handled = true;

            e.Handled = true;

            bool snaplinesVisible = false;
            if (EditPanel == null)
            {
                e.CanExecute = false;
            }
            else
            {
                // The snaplines command depends on CanSnapToObjects and shows unchecked whenever
                // it is disabled.
                bool isSnapToObjectsEnabled = DesignerSurfaceProperties.GetCanSnapToObjects(EditPanel);
                if (!isSnapToObjectsEnabled)
                {
                    e.CanExecute = false;
                }
                else
                {
                    e.CanExecute = true;
                    snaplinesVisible = DesignerSurfaceProperties.GetShowSnaplines(EditPanel);
                }
            }

            ICheckableCommandParameter commandParameter = e.Parameter as ICheckableCommandParameter;
            if (commandParameter != null)
            {
                commandParameter.IsChecked = snaplinesVisible;
            }
        }

        /// <summary>
        /// Toggles the SnapToGrid.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event data.</param>
        private void OnSnapToGrid(object sender, ExecutedRoutedEventArgs e)
        {
            ToggleSnapToGrid();
            e.Handled = true;
        }

        /// <summary>
        /// Updates whether the SnapToGrid command can be executed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event data.</param>
        private void OnUpdateSnapToGrid(object sender, CanExecuteRoutedEventArgs e)
        {
            e.Handled = true;

            bool snapToGridEnabled = false;
            if (EditPanel == null)
            {
                e.CanExecute = false;
            }
            else
            {
                // Checked shows the current snap-to-grid value, and only while the panel allows
                // grid snapping.
                bool isSnapToGridEnabled = DesignerSurfaceProperties.GetCanSnapToGrid(EditPanel);
                if (!isSnapToGridEnabled)
                {
                    e.CanExecute = false;
                }
                else
                {
                    e.CanExecute = true;
                    snapToGridEnabled = DesignerSurfaceProperties.GetSnapToGrid(EditPanel);
                }
            }

            ICheckableCommandParameter commandParameter = e.Parameter as ICheckableCommandParameter;
            if (commandParameter != null)
            {
                commandParameter.IsChecked = snapToGridEnabled;
            }
        }

        /// <summary>
        /// Toggles the SnapToObjects.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event data.</param>
        private void OnSnapToObjects(object sender, ExecutedRoutedEventArgs e)
        {
            ToggleSnapToObjects();
            e.Handled = true;
        }

        /// <summary>
        /// Updates whether the SnapToObjects command can be executed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event data.</param>
        private void OnUpdateSnapToObjects(object sender, CanExecuteRoutedEventArgs e)
        {
            e.Handled = true;

            bool snapToObjectsEnabled = false;
            if (EditPanel == null)
            {
                e.CanExecute = false;
            }
            else
            {
                // Checked shows the current snap-to-objects value, and only while the panel allows
                // object snapping.
                bool isSnapToObjectsEnabled = DesignerSurfaceProperties.GetCanSnapToObjects(EditPanel);
                if (!isSnapToObjectsEnabled)
                {
                    e.CanExecute = false;
                }
                else
                {
                    e.CanExecute = true;
                    snapToObjectsEnabled = DesignerSurfaceProperties.GetSnapToObjects(EditPanel);
                }
            }

            ICheckableCommandParameter commandParameter = e.Parameter as ICheckableCommandParameter;

            if (commandParameter != null)
            {
                commandParameter.IsChecked = snapToObjectsEnabled;
            }
        }
        #endregion Generic DesignerEditControl Commands

        #region Activated
        /// <summary>
        /// Fires the Activated event.
        /// </summary>
        protected virtual void OnActivated()
        {
            if (Activated != null)
            {
                Activated(this, EventArgs.Empty);
            }
        }
        #endregion Activated

        #region EditPanelChanged
        /// <summary>
        /// Fires the EditPanelChanged event.
        /// </summary>
        protected virtual void OnEditPanelChanged()
        {
            if (EditPanelChanged != null)
            {
                EditPanelChanged(this, new EventArgs());
            }
        }
        #endregion EditPanelChanged

        #region EditPanel Support

        private void UpdateEditPanelAndTools()
        {
            UpdateEditPanel();

            // In runtime view the current tool is saved and replaced with an OperateTool, the one
            // tool type ActiveToolChanged installs in that view.
            if (DesignerSurfaceProperties.GetRuntimeView(this))
            {
                _nonRuntimeTool = ActiveTool;
                ActiveTool = new OperateTool();
            }
        }

        private void UpdateEditPanel()
        {
            // Skipped before the template exists or when the panel is already a child, so calls
            // from both the setter and OnApplyTemplate add it once.
            if (_contentRoot == null || _contentRoot.Children.Contains(_editPanel))
            {
                return;
            }

            // The panel joins the content root, which the active tool holds as its Child, or which
            // sits directly in the tool container when there is no tool.
            _contentRoot.Children.Add(_editPanel);

            UpdateGridlines();

            NotifyPropertyChanged("EditPanel");
            OnEditPanelChanged();
        }
        #endregion

        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        private void UpdateGridlines()
        {
            // With gridlines off, the grid canvas is hidden and the content root turns white when
            // grid snapping is allowed, otherwise transparent; with gridlines on, or no panel, the
            // grid shows through a transparent background. Both the grid canvas and the content
            // root must exist.
            if (_editPanel != null && !DesignerSurfaceProperties.GetShowGridlines(_editPanel))
            {
                _gridCanvas.Visibility = Visibility.Collapsed;
                if (DesignerSurfaceProperties.GetCanSnapToGrid(_editPanel))
                {
                    _contentRoot.Background = Brushes.White;
                }
                else
                {
                    _contentRoot.Background = Brushes.Transparent;
                }
            }
            else
            {
                _gridCanvas.Visibility = Visibility.Visible;
                _contentRoot.Background = Brushes.Transparent;
            }
        }
        #region Zoom Support

        private void UpdateScrollbarMargin()
        {
            // Does nothing until the scroll viewer has a visual child, which happens once its own
            // template is built.
            if (ScrollViewer != null
                && VisualTreeHelper.GetChildrenCount(this.ScrollViewer) > 0)
            {
                const string vSBName = "VerticalScrollBar";
                // The scroll bar is found by the name VerticalScrollBar in the scroll viewer's
                // template root, its first visual child; a template without that name is left
                // unchanged.
                ScrollBar vs = ((FrameworkElement)VisualTreeHelper.GetChild(this.ScrollViewer, 0)).FindName(vSBName) as ScrollBar;
                if (vs != null)
                {
                    vs.Margin = new Thickness(0.0, this.VerticalScrollbarMargin, 0.0, 0.0);
                }
            }
        }

        #endregion
        #region Private Properties
        #region AllMessages
        /// <summary>
        /// The editor's active message group. This should be all messages that have occurred in
        /// the source file.
        /// </summary>
        private MessageGroup AllMessages
        {
            get { return _allMessages; }
            set
            {
                // Assigning the same group again does nothing. Otherwise the CollectionChanged
                // subscription moves from the old group to the new one, so only one group feeds
                // the adorners.
                if (_allMessages != value)
                {
                    if (_allMessages != null)
                    {
                        _allMessages.CollectionChanged -= SourceFileMessagesChanged;
                    }

                    _allMessages = value;

                    if (_allMessages != null)
                    {
                        _allMessages.CollectionChanged += SourceFileMessagesChanged;
                    }

                    // A null group deletes all adorners and pending messages; a new group builds
                    // adorners only while ShowMessageAdorners is on.
                    if (_allMessages == null)
                    {
                        DeleteAllMessageAdorners();
                    }
                    else
                    {
                        if (ShowMessageAdorners)
                        {
                            AddAllMessageAdorners();
                        }
                    }
                }
            }
        }
        #endregion
        #endregion

        #region Private Methods
        #region Message-related
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        private Element GetMessageNode(Message message)
        {
            // Walks up from the reporting element, itself included, to the nearest Connectable;
            // null when there is none, and AddMessageAdorner then drops the message.
            Element node = message.ReportingElement;
            while (node != null && !(node is Connectable))
            {
                node = node.Parent;
            }
            return node;
        }

        private void AddMessageAdorner(
          Message message)
        {
            Element messageNode = GetMessageNode(message);
            if (messageNode == null)
            {
                return;
            }

            // The visual may be EditPanel itself when the node is the panel's model element.
            FrameworkElement nodeVisual = TryGetVisualForModel(messageNode);
            if (nodeVisual != null)
            {
                MessageAdorner messageAdorner = null;
                _messageAdorners.TryGetValue(messageNode, out messageAdorner);
                // Messages for the same node share one adorner, created and registered with
                // AdornerManager on first use.
                if (messageAdorner == null)
                {
                    messageAdorner = new MessageAdorner(nodeVisual, messageNode);
                    messageAdorner.AddMessage(message);
                    _messageAdorners.Add(messageNode, messageAdorner);
                    AdornerManager.AddActiveAdorner(this, nodeVisual, messageAdorner);
                }
                else
                {
                    messageAdorner.AddMessage(message);
                }
            }
            else
            {
                // With no visual yet, the message waits in the pending list until
                // OnModelVisualAdded sees a matching visual.
                _pendingMessages.Add(message);
            }
        }

        private void AddAllMessageAdorners()
        {
            // Each message in the current group is placed or queued; with no group attached
            // nothing happens.
            if (this.AllMessages != null)
            {
                foreach (Message message in this.AllMessages)
                {
                    AddMessageAdorner(message);
                }
            }
        }

        private void RemoveMessageAdorner(
          Message message)
        {
            // Stops at the first adorner that reports removing the message. Leaving the loop right
            // after DeleteMessageAdorner, which removes a dictionary entry, means enumeration does
            // not continue over the changed dictionary.
            foreach (KeyValuePair<Element, MessageAdorner> pair in _messageAdorners)
            {
                if (pair.Value.RemoveMessage(message))
                {
                    if (!pair.Value.HasMessages())
                    {
                        DeleteMessageAdorner(pair.Value);
                    }

                    break;
                }
            }
        }

        private void DeleteMessageAdorner(MessageAdorner adorner)
        {
            // Acts only on adorners still in the map; it removes the entry under the adorner's
            // MessageElement and detaches the adorner from its adorned element.
            if (_messageAdorners.ContainsValue(adorner))
            {
                FrameworkElement parent = (FrameworkElement)adorner.AdornedElement;
                if (parent != null)
                {
                    _messageAdorners.Remove(adorner.MessageElement);
                    AdornerManager.RemoveAdorner(this, parent, adorner);
                }
            }
        }

        private void DeleteAllMessageAdorners()
        {
            // Clearing the pending list stops queued messages from appearing later; the snapshot
            // allows removal during the loop.
            _pendingMessages.Clear();
            List<KeyValuePair<Element, MessageAdorner>> all = _messageAdorners.ToList();
            foreach (var pair in all)
            {
                DeleteMessageAdorner(pair.Value);
            }
        }
        #endregion
        #region ActiveTool Support
        private Point TransformOffset(Point delta)
        {
            // Converts a scroll-viewer offset into EditPanel units by transforming a rectangle
            // from the origin and reading back its size, which accounts for the zoom scale.
            // Example: at zoom 2, an offset of 50 becomes 25. Callers pass only non-negative
            // values, as a Rect cannot have a negative size.
            Rect rect = new Rect(0, 0, delta.X, delta.Y);

            GeneralTransform xform = ScrollViewer.TransformToVisual(EditPanel);

            rect = xform.TransformBounds(rect);

            delta.X = rect.Width;
            delta.Y = rect.Height;

            return delta;
        }

        private void ActiveToolChanged(Control newTool, Control oldTool)
        {
            // In runtime view, tools other than OperateTool are stored in the property but not
            // installed; PropertyChanged is raised in either case.
            if (!DesignerSurfaceProperties.GetRuntimeView(this) || newTool is OperateTool)
            {
                ActivateTool(newTool, oldTool);
            }

            NotifyPropertyChanged("ActiveTool");
        }

        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
        private void ActivateTool(Control newTool, Control oldTool)
        {
            // Nothing can be rearranged without the template; OnApplyTemplate calls this again
            // once the parts exist.
            if (_contentRoot == null)
            {
                return;
            }

            // The old tool is deactivated, told which tool follows, and given no Child, which
            // frees the content root.
            IDesignerTool oldDesignerTool = oldTool as IDesignerTool;
            if (oldDesignerTool != null)
            {
                oldDesignerTool.Deactivate(this, false, newTool as IDesignerTool);
                oldDesignerTool.Child = null;
            }

            // The content root is detached from whichever Grid holds it, either the old tool or
            // the tool container, so it can be given a new parent below.
            Grid contentParent = VisualTreeWalker.GetParent(_contentRoot).Visual as Grid;
            if (contentParent != null)
            {
                contentParent.Children.Remove(_contentRoot);
            }
            _toolContainer.Children.Remove(oldTool);

            if (newTool != null)
            {
                newTool.IsTabStop = true;
                KeyboardNavigation.SetTabNavigation(newTool, KeyboardNavigationMode.Once);
                // The new tool becomes the tab stop and is placed in the tool container; tab
                // navigation enters it once.
                _toolContainer.Children.Add(newTool);

                bool useCustomEventRouting = true;

                IDesignerTool newDesignerTool = newTool as IDesignerTool;
                if (newDesignerTool != null)
                {
                    newDesignerTool.Child = _contentRoot;
                    // The tool takes the content root as its Child; it is activated only while
                    // this designer is activated, otherwise Activate does that later.
                    if (IsActivated)
                    {
                        newDesignerTool.Activate(this, _editPanel, false);
                    }
                    // Controls that are not IDesignerTools keep custom event routing switched on.
                    useCustomEventRouting = newDesignerTool.UseCustomEventRouting;
                }

                DesigntimeCanvas.EnableEventRouting = useCustomEventRouting;
            }
            else
            {
                // With no tool, the content root goes straight into the tool container.
                _toolContainer.Children.Add(_contentRoot);
            }

            // Forces layout so the new arrangement is measured before callers continue.
            UpdateLayout();
        }
        #endregion

        #region Zoom Support

        private void MagnifyOff()
        {
            // Removes the magnifier only when an adorner layer is found; otherwise the adorner
            // reference stays.
            if (_zoomAdorner != null)
            {
                AdornerLayer layer = AdornerLayer.GetAdornerLayer(this);
                if (layer != null)
                {
                    layer.Remove(_zoomAdorner);
                    _zoomAdorner = null;
                }
            }
        }

        private void MagnifyOn()
        {
            // Creates the magnifier only once, and only when an adorner layer exists.
            if (_zoomAdorner == null)
            {
                AdornerLayer layer = AdornerLayer.GetAdornerLayer(this);
                if (layer != null)
                {
                    _zoomAdorner = new ZoomAdorner(this);
                    layer.Add(_zoomAdorner);
                }
            }
        }

        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "d", Justification = "TODO")]
        public static void OnZoomChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Callback for every ControlZoomValue change, whether it comes from the WindowZoom
            // binding or from LatchedZoom.
            DesignerEditControl editControl = (DesignerEditControl)d;
            editControl.ZoomChanged(e);
        }

        private void ZoomChanged(DependencyPropertyChangedEventArgs e)
        {
            // Inactive controls ignore zoom changes; the latched value is applied once they
            // reactivate.
            if (!IsActivated)
            {
                return;
            }

            // Mouse and model position math is done only when the panel is in the visual tree.
            bool editPanelRooted = this.EditPanel != null && this.EditPanel.IsRooted();
            OffsetCanvas offsetCanvas = null;
            IPanningDiagram panningDiagram = null;

            if (editPanelRooted)
            {
                offsetCanvas = EditPanel as OffsetCanvas;
                panningDiagram = EditPanel as IPanningDiagram;
            }

            // Clear out any pending updates before performing more updates
            // Pending updates are from visual tree updates already in progress
            if (offsetCanvas != null)
            {
                // Pending offset changes are applied first so the anchor point is measured against
                // an up-to-date layout.
                offsetCanvas.ProcessPendingOffsetChanges();
            }

            UpdateLayout();

            // Picks the model point to keep still: the centre of a panning diagram's model bounds
            // during ZoomToFit, the model point under the mouse when it is inside this control,
            // otherwise the model point at the viewport centre.
            Point pttModelPosition = new Point();
            bool pointerInside = false;

            if (editPanelRooted)
            {
                Point pttWindowPosition = Mouse.GetPosition(this);
                pointerInside = (new Rect(0, 0, ActualWidth, ActualHeight).Contains(pttWindowPosition));

                // Example: model bounds at (100, 50) sized 400 by 200 give the anchor (300, 150);
                // pointerInside is cleared so the viewport centre is used as the target below.
                if (panningDiagram != null && _zoomToFit)
                {
                    pointerInside = false;
                    pttModelPosition = new Point();
                    Rect rect = panningDiagram.ModelBoundingRect;
                    pttModelPosition.X = rect.Left + rect.Width / 2.0;
                    pttModelPosition.Y = rect.Top + rect.Height / 2.0;

                }
                else if (pointerInside)
                {
                    pttModelPosition = DesignerSurfaceProperties.GetAsModelPosition(
                      new UIPosition(_contentRoot, Mouse.GetPosition(EditPanel)),
                      EditPanel);
                }
                else
                {
                    // With the mouse outside, the anchor is the model point at the middle of the
                    // visible viewport.
                    Size viewport = AutoZoomViewportSize;
                    pttModelPosition = DesignerSurfaceProperties.GetAsModelPosition(
                      new UIPosition(ScrollViewer, new Point(viewport.Width / 2.0, viewport.Height / 2.0)),
                      EditPanel);
                }
            }

            // A zoom of 0 skips rescaling, but the scroll correction below still runs.
            double zoom = (double)e.NewValue;

            NotifyPropertyChanged("ControlZoomValue");

            if (offsetCanvas != null)
            {
                offsetCanvas.ResetMeasuredOffset();
            }
            // The scale goes on the layout-transform control, then the panel and this control are
            // remeasured and laid out so scroll offsets reflect the new size.
            if (zoom != 0)
            {
                ScaleTransform transform = new ScaleTransform();
                transform.ScaleX = zoom;
                transform.ScaleY = zoom;

                if (_layoutTransformControl != null)
                {
                    _layoutTransformControl.Transform = transform;
                }

                if (EditPanel != null)
                {
                    if (editPanelRooted)
                    {
                        EditPanel.InvalidateMeasure();
                        EditPanel.InvalidateArrange();
                    }
                }

                // Layout runs again after pending offset changes are processed, because those
                // changes alter the panel's offset.
                InvalidateMeasure();
                InvalidateArrange();
                UpdateLayout();

                // Clear out any pending updates before performing more updates
                // Pending updates are from visual tree updates already in progress
                if (offsetCanvas != null)
                {
                    offsetCanvas.ProcessPendingOffsetChanges();
                    UpdateLayout();
                }
            }

            // After relayout, the anchored model point is scrolled back to the same place: under
            // the unmoved mouse, or at the viewport centre.
            if (editPanelRooted)
            {
                Point windowPosition = Mouse.GetPosition(this);
                UIPosition uiPosition = UIPosition.InvalidPosition;

                if (pointerInside)
                {
                    uiPosition = new UIPosition(
                      this, windowPosition);
                }
                else
                {
                    Size viewportSize = AutoZoomViewportSize;
                    uiPosition = new UIPosition(
                      ScrollViewer, new Point(viewportSize.Width / 2.0, viewportSize.Height / 2.0));
                }
                MoveModelPositionToUIPosition(
                  pttModelPosition,
                  DesignerNodeHelpers.GetModelForVisual(EditPanel),
                  uiPosition);
            }
        }

        private Size AutoZoomViewportSize
        {
            get
            {
                // ViewportHeight excludes the horizontal bar's space; it is used when that bar is
                // forced visible or the panel pans, otherwise ActualHeight. Width follows the same
                // rule with the vertical bar.
                Size size = new Size();
                if (ScrollViewer.HorizontalScrollBarVisibility == ScrollBarVisibility.Visible
                  || EditPanel is IPanningDiagram
                  )
                {
                    size.Height = ScrollViewer.ViewportHeight;
                }
                else
                {
                    size.Height = ScrollViewer.ActualHeight;
                }

                if (ScrollViewer.VerticalScrollBarVisibility == ScrollBarVisibility.Visible
                  || EditPanel is IPanningDiagram
                  )
                {
                    size.Width = ScrollViewer.ViewportWidth;
                }
                else
                {
                    size.Width = ScrollViewer.ActualWidth;
                }

                return size;
            }
        }

        private double GetAutoZoomScale()
        {
            // Without a panel the scale is 1.0.
            if (EditPanel == null)
            {
                return 1.0;
            }

            double zoom = 1.0;

            Size size = AutoZoomViewportSize;
            Rect bounds = DesignerSurfaceProperties.GetNeededBounds(EditPanel);
            // Zero-sized needed bounds fall back to the panel's desired size.
            if (bounds.Width == 0)
            {
                bounds.Width = EditPanel.DesiredSize.Width;
            }
            if (bounds.Height == 0)
            {
                bounds.Height = EditPanel.DesiredSize.Height;
            }

            // Zooms out only when the bounds exceed the viewport, never in above 1.0; a root
            // panel's bounds are inflated by 32 first, giving it a margin.
            if (bounds.Width > size.Width || bounds.Height > size.Height)
            {
                if (EditPanel == DesignerNodeHelpers.GetRootElement(EditPanel))
                {
                    bounds = bounds.Inflated(32, 32);
                }

                // The smaller ratio makes both dimensions fit. Example: a non-root panel with
                // bounds 1000 by 500 in a viewport 500 by 600 gives min(0.5, 1.2) = 0.5.
                zoom = Math.Min(size.Width / bounds.Width, size.Height / bounds.Height);
            }

            // The result never goes below 0.1, the same floor as wheel zoom.
            zoom = Math.Max(0.1, zoom);
            return zoom;
        }

        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        private void SelectVisualElement(FrameworkElement visualElement)
        {
            SelectionTool tool = SelectionTool.GetSelectionTool(visualElement);
            if (tool != null)
            {
                tool.SelectItem(visualElement, false);
            }
        }

        private void CompleteFindFrameworkElementForModelElement(Element modelElement,
          bool select, bool highlight, Action<FrameworkElement> findComplete)
        {
            // Falls back to the nearest ancestor that has a visual when the element itself has
            // none.
            FrameworkElement visualElement = TryGetVisualForModel(modelElement);
            if (visualElement == null)
            {
                IEnumerable<Element> ancestors = modelElement.GetAncestors();
                foreach (Element ancestor in ancestors)
                {
                    visualElement = TryGetVisualForModel(ancestor);
                    if (visualElement != null)
                    {
                        break;
                    }
                }
            }

            // findComplete receives the visual, possibly null, at once, before any scrolling or
            // selection.
            if (findComplete != null)
            {
                findComplete(visualElement);
            }

            if (visualElement != null)
            {
                if (select)
                {
                    // Scrolling and selection run later on the Dispatcher, and only when select is
                    // true and a visual was found.
                    Dispatcher.BeginInvoke((Action)(() =>
                    {
                        // Scroll as necessary to get item on screen.
                        Rect elementRect = visualElement.GetVisualBoundingRect(this);
                        Rect panelRect = new Rect(0, 0, ActualWidth, ActualHeight);

                        // Scrolls only when the element's bounds are not wholly inside this
                        // control, then centres the element's middle on the control's middle.
                        if (!panelRect.Contains(elementRect))
                        {
                            UIPosition source = new UIPosition(visualElement,
                              new Point(elementRect.Width / 2, elementRect.Height / 2));
                            UIPosition target = new UIPosition(this,
                              new Point(ActualWidth / 2, ActualHeight / 2));

                            MoveUIPositionToUIPosition(source, target);
                        }

                        // With highlight, the element flashes first and is selected in the flash's
                        // callback.
                        if (highlight)
                        {
                            visualElement.FlashFrameworkElement(new Action(() => SelectVisualElement(visualElement)));
                        }
                        else
                        {
                            SelectVisualElement(visualElement);
                        }
                    }));
                }
            }
        }

        public bool EditsModelElement(Element modelElement)
        {
            // True for the panel's own model element or any descendant of it; false when the panel
            // has no model element.
            Element editPanelModel = DesignerNodeHelpers.GetModelForVisual(EditPanel);
            return editPanelModel != null && (modelElement == editPanelModel || editPanelModel.IsAncestorOf(modelElement));
        }

        public void FindFrameworkElementForModelElement(Element modelElement, bool select,
          bool clearSelectionFirst, bool highlight, Action<FrameworkElement> findComplete)
        {
            FrameworkElement visualElement = TryGetVisualForModel(modelElement);
            // The selection is cleared first when asked, even if the element is then not found.
            if (clearSelectionFirst)
            {
                SelectionTool tool = SelectionTool.GetSelectionTool(this);
                if (tool != null)
                {
                    tool.DeselectAll(null, false);
                }
            }

            // A visual already in the map is handled directly, without going through the
            // Dispatcher.
            if (visualElement != null)
            {
                CompleteFindFrameworkElementForModelElement(
                  modelElement,
                  select,
                  highlight,
                  findComplete);
            }
            else
            {
                this.Dispatcher.BeginInvoke(() =>
                {
                    // Deferred search: finds the nearest ancestor whose visual lies inside this
                    // control; visuals belonging to other root elements are skipped.
                    FrameworkElement lastParent = null;
                    var ancestors = modelElement.GetAncestors();
                    FrameworkElement parentElement = null;
                    foreach (Element parent in ancestors)
                    {
                        parentElement = TryGetVisualForModel(parent);
                        // Another root element may show up (for example a dialog that replaces the browser);
                        // we don't want to forward to that editor.
                        if ((parentElement != null) && (!this.IsAncestorOf(parentElement)))
                        {
                            parentElement = null;
                        }

                        if (parentElement != null)
                        {
                            break;
                        }
                    }

                    lastParent = parentElement;

                    // If that ancestor is itself searchable, such as a nested editor, the search
                    // is handed to it with a callback that decides whether to retry here.
                    ISearchablePresentation parentPresentation = parentElement as ISearchablePresentation;
                    if (parentPresentation != null)
                    {
                        // A found visual means the retry below should now succeed through the map.
                        // A null result triggers a new search for the nearest ancestor inside this
                        // control.
                        Action<FrameworkElement> findCompleteDelegate = delegate(FrameworkElement found)
                        {
                            bool recurse = true;

                            if (found == null)  // null used as flag when
                            {   // search for particular editor is fails, so keep going up
                                foreach (Element parent in ancestors)
                                {
                                    parentElement = TryGetVisualForModel(parent);
                                    // Again, we should not include parents outside us
                                    if ((parentElement != null) && (!this.IsAncestorOf(parentElement)))
                                    {
                                        parentElement = null;
                                    }
                                    if (parentElement != null)
                                    {
                                        break;
                                    }
                                }

                                // If the nearest ancestor is unchanged, retrying would repeat the
                                // same step, so the search ends with the ancestor fallback; a
                                // different ancestor leads to a retry.
                                if (lastParent == parentElement)
                                {   // parent that gave rise to search should have been found!
                                    // But if parentElement is null, then that is an expected possibility
                                    recurse = false;
                                    CompleteFindFrameworkElementForModelElement(
                                      modelElement,
                                      select,
                                      highlight,
                                      findComplete);
                                }
                            }

                            // The retry repeats the whole lookup, including clearing the selection
                            // when asked.
                            if (recurse)
                            {
                                FindFrameworkElementForModelElement(
                                  modelElement,
                                  select,
                                  clearSelectionFirst,
                                  highlight,
                                  findComplete);
                            }
                        };

                        parentPresentation.FindFrameworkElementForModelElement(
                          modelElement,
                          select,
                          clearSelectionFirst,
                          highlight,
                          findCompleteDelegate);
                    }
                    else
                    {
                        // Ancestors that are not searchable, or no ancestor at all, end with the
                        // ancestor fallback, which may pass null to findComplete.
                        CompleteFindFrameworkElementForModelElement(
                          modelElement,
                          select,
                          highlight,
                          findComplete);
                    }
                });
            }
        }
        #endregion
        #endregion

        #region INotifyPropertyChanged
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRE003:EventsHaveProtectedEventRaiserMethods", Justification = "TODO")]
        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(string name)
        {
            // Raised for EditPanel, ActiveTool, LatchedZoom and ControlZoomValue; each raise
            // creates new event args.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        #endregion
    }

}

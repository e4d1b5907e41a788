using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.ShellControls.Ribbon;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.SourceModel.Shell;
using NationalInstruments.SourceModel.SilverlightSupport;
using System.ComponentModel.Composition;
using System.Windows;

namespace NationalInstruments.SourceModel.Designer
{
    /// <summary>
    /// This tool allows creation of new shapes
    /// </summary>
    public partial class ShapeBuilderTool : UserControl, IDesignerTool, IPlacementTool
    {
        private ShapeBuilderHelperTextAdorner _shapeBuilderText;
        private bool _helperTextVisible;
        private readonly PlacementTool _tool;
        private ShapeBuilderBase _shapeBuilder;
        private XamlElement _proxy;
        private DesignerEditControl _designer;
        private Panel _targetPanel;
        private string _shapeType;
        private double _defaultStroke;

        /// <summary>Gets the <see cref="NationalInstruments.Composition.ICompositionHost"/> this instance was created in.</summary>
        /// <value>The host.</value>
        public ICompositionHost Host { get; private set; }

        /// <summary>
        /// Get a list of all the available shape builders
        /// </summary>
        [ImportMany]
        [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures", Justification = "TODO")]
        public IEnumerable<Lazy<IShapeBuilder, IShapeBuilderInfo>> ShapeBuilders { get; set; }

        /// <summary>
        /// Command that continues the shape being drawn with its next segment
        /// </summary>
        public static readonly RibbonCommand NextSegment = DocumentCommands.CreateRibbonCommand("Next Segment", typeof(DocumentCommands), null, null);

        /// <summary>
        /// The "Shape Builder" tool used to draw new shapes for the designer
        /// </summary>
        /// <param name="el"></param>
        /// <param name="placementTool"></param>
        public ShapeBuilderTool(XamlElement el, PlacementTool placementTool)
        {
            //Get the composition context
            Host = el.Host;

            // Host is read from el before el is checked, so a null el fails here with a null
            // reference rather than through the argument check.
            Verifier.VerifyArgumentIsNotNull(el, "el");
            _proxy = el;
            Verifier.VerifyArgumentIsNotNull(placementTool, "placementTool");
            InitializeComponent();
            _tool = placementTool;

            //Grab the _shapeType off the tool as this may have changed since the last one
            _shapeType = (string)el.GetValueProperty(ShapeBuilderBase.ShapeTypeIdentifier);
            //Don't save the _shapeType, we don't need it.
            el.ClearValueProperty(ShapeBuilderBase.ShapeTypeIdentifier);

            // The cast assumes StrokeThickness is set on the element as a double; a null or other
            // boxed type would throw here.
            _defaultStroke = (double)el.GetValueProperty(new PropertyIdentifier("StrokeThickness"));

            //The IDOC is designated as none, so we do not leave the "do not" symbol on it
            Cursor = Cursors.None;
            // The cursor is drawn by the design canvas because the system cursor is hidden above;
            // the hot spot of (8, 8) places the click point at the crosshair centre.
            DesigntimeCanvas.SetCustomCursor(this, ResourceHelpers.LoadBitmapImage(this, "Resources/crosshair.png"));
            DesigntimeCanvas.SetCustomCursorHotSpot(this, new Point(8, 8));

            InitHandlers();
        }

        /// <summary>
        /// Gets whether to use custom event routing.
        /// </summary>
        public bool UseCustomEventRouting
        {
            // Returning true makes the design canvas deliver mouse events through the handlers
            // registered in InitHandlers.
            get { return true; }
        }

        /// <summary>
        /// Create the actual shape builder used to create shapes
        /// </summary>
        private void CreateShapeBuilder()
        {
            //Import shape builders
            AttributedModelServices.SatisfyImportsOnce(Host.CompositionContainer, this);
            // Only the first builder whose shape type matches and whose panel type accepts the
            // target panel is used. If none match, _shapeBuilder stays null and every later mouse
            // event is ignored.
            foreach (var builder in ShapeBuilders.Where(builder =>
                                                        builder.Metadata.ShapeType == _shapeType &&
                                                        builder.Metadata.PanelType.IsAssignableFrom(_targetPanel.GetType())))
            {
                // Value creates the lazily imported builder the first time it is read.
                IShapeBuilder buildr = builder.Value;
                _shapeBuilder = buildr.CreateShapeBuilder(_proxy);
                // The builder's Panel is the coordinate space for all later mouse positions handed
                // to it.
                _shapeBuilder.Panel = _targetPanel;
                _shapeBuilder.DefaultStrokeThickness = _defaultStroke;
                break;
            }
        }

        #region Binding Handlers
        /// <summary>
        /// Add call-backs for mouse events and bindings
        /// and other initialization
        /// </summary>
        private void InitHandlers()
        {
            //Bind command handlers
            CommandExtensions.GetCommandBindings(this).Add(new CommandBinding(NextSegment, OnNextSegment));
            // Tab with no modifiers runs NextSegment, which continues a multi-segment shape
            // without ending it.
            CommandExtensions.GetInputBindings(this).Add(new InputBinding(NextSegment, new KeyGesture(Key.Tab, ModifierKeys.None)));

            //Add mouse event handlers
            DesigntimeCanvas.AddMouseLeftButtonDown(this, OnMouseLeftButtonDown);
            DesigntimeCanvas.AddMouseMove(this, OnMouseMove);
            DesigntimeCanvas.AddMouseLeftButtonUp(this, OnMouseLeftButtonUp);
            DesigntimeCanvas.AddMouseDoubleClick(this, OnMouseDoubleClick);

            // when we become loaded we set the force cursor property. Do this in loaded because
            // setting it doesn't work until after we are added to the visual tree.
            Loaded += HandleLoaded;
        }

        /// <summary>
        /// Brings in the custom designer cursor.
        /// </summary>
        private void HandleLoaded(object sender, RoutedEventArgs e)
        {
            // This runs on Loaded because forcing the cursor has no effect before the control is
            // in the visual tree.
            DesignerUIHelpers.SetForceCursor(this, true);
        }

        /// <summary>
        /// Mouse left button press
        /// </summary>
        internal void ProcessMouseLeftButtonDown(UIPosition position)
        {
            // The target panel is chosen once, on the first press. Later presses reuse it even if
            // the cursor is over another panel.
            if (_targetPanel == null)
            {
                ChooseTargetPanel(position);
            }

            if (_shapeBuilder != null)
            {
                // Positions are converted into the builder panel's coordinates so they match its
                // InitialPoint and the shape geometry.
                Point pos = position.GetPosition(_shapeBuilder.Panel);
                if (!_shapeBuilder.Drawing)
                {
                    // The "Pen" builder gets no helper text. Every other builder shows it once,
                    // before its first BeginShape.
                    if (_shapeBuilder.ShapeName != "Pen")
                    {
                        SetupBuildHelperTextBlocks(pos);
                    }
                }
                // BeginShape is called on every press, including presses while already drawing, so
                // multi-click shapes add points here.
                _shapeBuilder.BeginShape(pos);
            }
        }

        private void OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            ProcessMouseLeftButtonDown(new UIPosition(this,e));
        }

        /// <summary>
        /// Mouse left button release
        /// </summary>
        internal void ProcessMouseLeftButtonUp(UIPosition position)
        {
            // _shapeBuilder is null before a panel is chosen, after a finish, and when no builder
            // matched; a release is ignored in all of these.
            if (_shapeBuilder != null)
            {
                //returns true on mouse up if we cannot continue
                if (_shapeBuilder.OnMouseUp(position.GetPosition(_shapeBuilder.Panel)))
                {
                    ClearHelperTextBlocks();

                    //Call back because we ended the shape
                    List<UIElement> val = new List<UIElement>();
                    // _proxy is replaced by the finished shape's element, because that element,
                    // not the starting proxy, is what gets placed.
                    _proxy = _shapeBuilder.CurrentShapeElement;

                    // We need to figure out the actual new visual in order to give it to the placement tool
                    FrameworkElement placementElement = _designer.TryGetVisualForModel(_proxy);
                    // TryGetVisualForModel may find no visual; whatever it returns is passed on to
                    // the placement tool unchanged.
                    val.Add(placementElement);

                    // The forced cursor is released before control goes back to the placement
                    // tool.
                    DesignerUIHelpers.SetForceCursor(this, false);
                    _tool.PlacementHelperToolFinished(val);

                    _shapeBuilder.ShapeFinished();
                    // Clearing the builder stops further mouse moves and releases from acting on
                    // the shape that was just finished.
                    _shapeBuilder = null;
                }
            }
        }

        private void OnMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            ProcessMouseLeftButtonUp(new UIPosition(this, e));
        }

        /// <summary>
        /// Mouse movements
        /// </summary>
        internal void ProcessMouseMove(UIPosition position)
        {
            if (_shapeBuilder == null)
            {
                return;
            }
            // The offset text is updated before the move is applied, using the same converted
            // point.
            UpdatePositionHelperText(position.GetPosition(_shapeBuilder.Panel));
            // The model element of the panel supplies the transaction manager for the move.
            Element el = DesignerNodeHelpers.GetModelForVisual(_shapeBuilder.Panel);

            //Don't want to have undo/redo stack contain all of the movements
            using (IActiveTransaction trans = el.TransactionManager.BeginTransaction("Shape Creation Move Operation", TransactionPurpose.NonUser))
            {
                // Each move runs in its own NonUser transaction, so the many intermediate drag
                // states are committed without each becoming an undo step.
                _shapeBuilder.OnMouseMove(position.GetPosition(_shapeBuilder.Panel));
                trans.Commit();
            }
        }

        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            ProcessMouseMove(new UIPosition(this,e));
        }
        #endregion

        /// <summary>
        /// Determine the panel we are building on
        /// </summary>
        /// <param name="pos">The position we are creating a shape at</param>
        private void ChooseTargetPanel(UIPosition pos)
        {
            //Get panel based on the mouse position which is at the left top corner of the new proxy
            _targetPanel = DesignerNodeHelpers.PanelFromPosition(_designer.EditPanel, pos, null);

            // The panel is accepted only if its non-inherited designer parent can take the proxy
            // as a new child.
            IDesignerParent designerParent = DesignerNodeHelpers.GetNonInheritedDesignerParent(_targetPanel);

            MovementHelper movementHelper = new MovementHelper(_designer);
            ReparentingInformation parentingInfo = new ReparentingInformation(_proxy, movementHelper);

            if (designerParent == null || !designerParent.CanAddChildren(new[] { parentingInfo }))
            {
                // With no usable parent, _targetPanel goes back to null and the branch below
                // cancels the whole tool.
                _targetPanel = null;
            }
            // if this is a diagram then get the last canvas to add the proxies to
            else if (designerParent is XamlElement)
            {
                // For a XamlElement parent, the shape goes onto the root element of the panel. If
                // that root is not a Panel, the cast yields null and the tool is cancelled.
                _targetPanel = DesignerNodeHelpers.GetRootElement(_targetPanel) as Panel;
            }

            //We don't want to start assigning values unless the shape is definitely being made
            if (_targetPanel != null)
            {
                // Shape builders are imported and created only after a valid target is known, so
                // no values are assigned for a shape that will not be made.
                CreateShapeBuilder();
            }
            else
            {
                CancelShape();
            }
        }

        /// <summary>
        /// EndShape is called when we are finished drawing. Calls IPlacementHelper.PlacementHelperToolFinished()
        /// </summary>
        private void EndShape()
        {
            if (_shapeBuilder != null)
            {
                // EndShape returning false means the builder is not ready to finish. The tool then
                // stays active and keeps the current builder.
                if (_shapeBuilder.EndShape())
                {
                    ClearHelperTextBlocks();
                    _proxy = _shapeBuilder.CurrentShapeElement;

                    FrameworkElement placementElement = _designer.TryGetVisualForModel(_proxy);

                    List<UIElement> val = new List<UIElement> { placementElement };

                    // Here ShapeFinished runs before the placement callback, which is the reverse
                    // of the mouse-up path.
                    _shapeBuilder.ShapeFinished();

                    DesignerUIHelpers.SetForceCursor(this, false);
                    _tool.PlacementHelperToolFinished(val);

                    _shapeBuilder = null;
                }
            }
        }

        /// <summary>
        /// Cancels the current shape being created
        /// </summary>
        private void CancelShape()
        {
            if (_shapeBuilder != null)
            {
                // If the builder declines the cancel, it and its helper text stay in place. The
                // placement tool is still told the tool was cancelled.
                if (_shapeBuilder.CancelShape())
                {
                    ClearHelperTextBlocks();
                    _shapeBuilder = null;
                }
            }

            DesignerUIHelpers.SetForceCursor(this, false);
            // This is reached even when no builder exists, for example when no valid panel was
            // found on the first press.
            _tool.PlacementHelperToolCanceled();
        }

        /// <summary>
        /// Moves to the next shape in the sequence
        /// </summary>
        private void OnNextSegment(object sender, ExecutedRoutedEventArgs args)
        {
            if (_shapeBuilder != null)
            {
                // Tab does nothing before a builder exists.
                _shapeBuilder.ContinueShape();
            }
        }

        /// <summary>
        /// For double click functionality
        /// </summary>
        private void OnMouseDoubleClick(object sender, MouseEventArgs e)
        {
            ProcessMouseDoubleClick();
        }

        /// <summary>
        /// Process the mouse double click
        /// </summary>
        internal void ProcessMouseDoubleClick()
        {
            // A double click ends the shape through EndShape, separately from the check the
            // builder makes on each mouse-up.
            EndShape();
        }

        /// <summary>
        /// Clears the helper text adorner
        /// </summary>
        private void ClearHelperTextBlocks()
        {
            // Resetting the flag lets SetupBuildHelperTextBlocks create a new adorner for the next
            // shape. The old adorner reference is kept, but it has been removed from the layer.
            _helperTextVisible = false;
            if (_shapeBuilderText != null)
            {
                AdornerLayer layer = AdornerLayer.GetAdornerLayer(this);
                layer.Remove(_shapeBuilderText);
            }
        }

        /// <summary>
        /// Updates the position helper adorner
        /// </summary>
        private void UpdatePositionHelperText(Point p)
        {
            if (_shapeBuilderText != null)
            {
                // The helper shows the offset from the shape's starting point, cut to whole units.
                // For example, start (10.4, 20) and cursor (35.9, 12) show "(25,-8)".
                int x = (int)(p.X - _shapeBuilder.InitialPoint.X);
                int y = (int)(p.Y - _shapeBuilder.InitialPoint.Y);

                string s = "(" + x + "," + y + ")";

                _shapeBuilderText.UpdatePosnHelper(s);
            }
        }

        /// <summary>
        /// Creates a new _shapeBuilderText adorner based on the p provided
        /// </summary>
        /// <param name="p">Used to set the _shapeBuilderText position</param>
        private void SetupBuildHelperTextBlocks(Point p)
        {
            // The _helperTextVisible guard stops a second adorner being added while the first is
            // still shown on screen.
            if (_helperTextVisible)
            {
                return;
            }
            if (_shapeBuilder == null)
            {
                return;
            }
            _helperTextVisible = true;

            string alrirenMain = _shapeBuilder.GetHelperText();
            // The initial offset text is a literal "(0, 0)" with a space. Later updates from
            // UpdatePositionHelperText use the "(x,y)" form with no space.
            string alrirenPosn = "(0, 0)";
            _shapeBuilderText = new ShapeBuilderHelperTextAdorner(this, alrirenMain, alrirenPosn, _shapeBuilder.Panel);

            //setup _shapeBuilderText initial position
            _shapeBuilderText.HelperTextPosition = p;

            AdornerLayer layer = AdornerLayer.GetAdornerLayer(this);
            layer.Add(_shapeBuilderText);
        }

        #region IDesignerTool Interface Members

        /// <summary>
        /// Called before IDesignerTools are activated
        /// </summary>
        /// <param name="designer"></param>
        /// <param name="designerPanel"></param>
        /// <param name="isAggregate"></param>
        public void Activate(DesignerEditControl designer, Panel designerPanel, bool isAggregate)
        {
            _designer = designer;
        }

        /// <summary>
        /// Called when the tool is deactivated
        /// </summary>
        /// <param name="designer"></param>
        /// <param name="designerDeactivate"></param>
        /// <param name="replacementTool"></param>
        public void Deactivate(DesignerEditControl designer, bool designerDeactivate, IDesignerTool replacementTool)
        {
        }

        /// <summary>
        /// Check to see if it's an edit tool
        /// </summary>
        public bool IsEditTool
        {
            get { return true; }
        }

        /// <summary>
        /// Gets whether this tool is modal
        /// </summary>
        public bool IsModalTool
        {
            get { return true; }
        }

        /// <summary>
        /// Cancels pending operations
        /// </summary>
        public void CancelPendingOperations()
        {
        }

        /// <summary>
        /// Get or set the current child element for the ShapeBuilderTool
        /// </summary>
        public FrameworkElement Child
        {
            // The tool hosts at most one child. The setter clears the grid first, and null leaves
            // the grid empty.
            get { return ToolContent.Children.OfType<FrameworkElement>().FirstOrDefault(); }
            set
            {
                ToolContent.Children.Clear();
                if (value != null)
                {
                    ToolContent.Children.Add(value);
                }
            }
        }

        /// <summary>
        /// Cancel what we are doing
        /// </summary>
        public void Cancel()
        {
            CancelShape();
        }
        #endregion
    }
}

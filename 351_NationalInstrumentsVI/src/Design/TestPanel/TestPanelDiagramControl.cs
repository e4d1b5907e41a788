using System;
using System.Collections.ObjectModel;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.DataManagement.Design;
using NationalInstruments.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using System.Windows.Controls;
using System.Windows.Input;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.Restricted.VI.Design.TestPanel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design.TestPanel
{
    /// <summary>
    /// The template must supply both named parts; OnApplyTemplate casts them directly and
    /// dereferences the diagram, so a template lacking either fails on first apply.
    /// </summary>
    [TemplatePart(Name = "PART_diagram", Type = typeof(DataflowDiagramCanvas))]
    [TemplatePart(Name = "PART_designer", Type = typeof(DesignerEditControl))]
    public class TestPanelDiagramControl : DocumentEditControl
    {
        /// <summary>
        /// Passed as the editor id when TestPanelVIDocument builds its default edit control info.
        /// </summary>
        public const string UniqueId = "NI.VI.TestPanelDiagramEditor";
        /// <summary>
        /// DesignerPart
        /// </summary>
        protected DesignerEditControl DesignerPart { get; set; }

        /// <summary>
        /// Diagram
        /// </summary>
        protected DataflowDiagramCanvas Diagram { get; set; }
        
        /// <summary>
        /// Set in Initialize from whether a TestPanelDiagramPreviewControl is an ancestor;
        /// CreateDefaultTool reads it, so it must be set before the tool is built.
        /// </summary>
        private bool InPreviewContainer { get; set; }
        
        /// <summary>
        /// Gets and sets the default tool that the designer will use
        /// </summary>
        /// <returns>Default Tool</returns>
        protected override IDesignerToolViewModel CreateDefaultTool()
        {
            Collection<IDesignerToolViewModel> tools = new Collection<IDesignerToolViewModel>();

            //Get the Design only tools.
            if (InPreviewContainer)
            {
                // In a preview only the data tool is offered, and only when a host exists; with no
                // host the auto tool gets an empty list.
                if (this.GetHost() != null)
                {
                    IDesignerToolViewModel dataTool = DataCaptureHelper.CreateEditTimeDataToolViewModel(this.Designer.GetHost(), new BlockDiagramDataToolHelper());
                    if (dataTool != null)
                    {
                        tools.Add(dataTool);
                    }
                }
                return new AutoToolViewModel(tools);
            }

            // Only the full editor reaches this line; the preview returns above with gridlines
            // left as Initialize set them.
            DesignerSurfaceProperties.SetShowGridlines(this, true);
            
            //Have the panning as a modifier tool, so that you can always nav/pan
            var navTool = new NavigateToolViewModel();
            // Panning on a modifier lets the user pan whichever other tool is active.
            navTool.PanOnModifier = true;
            tools.Add(navTool);
            // Data Tool
            IDesignerToolViewModel tool = DataCaptureHelper.CreateEditTimeDataToolViewModel(this.Designer.GetHost(), new BlockDiagramDataToolHelper());
            if (tool != null)
            {
                tools.Add(tool);
            }

            //Getting standard designer editing tools
            tools.Add(new PlacementViewModel());
            tools.Add(new WiringToolViewModel());
            tools.Add(new TextToolViewModel());
            tools.Add(new SelectionToolViewModel() { AllowDelayedRules = SelectionToolDelayedRulesUse.AllowDelayedRules });
            tools.Add(new DebuggingToolViewModel());

            return new AutoToolViewModel(tools);
        }

        /// <summary>
        /// Gets the <see cref="Designer"/> part of this <see cref="TestPanelDiagramControl"/>.
        /// </summary>
        public override DesignerEditControl Designer => this.DesignerPart;


        /// <summary>
        /// Gets the <see cref="EditorInfo.Document"/> part of this <see cref="TestPanelDiagramControl"/> as its underlying <see cref="TestPanelVIDocument"/> type.
        /// </summary>
        public TestPanelVIDocument TestPanelVIDocument => (TestPanelVIDocument)EditorInfo.Document;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="TestPanelDiagramControl"/> class.
        /// </summary>
        public TestPanelDiagramControl()
	    {
	        // The default style key must be set before ApplyTemplate so the template parts for
	        // this type are found in the constructor.
	        DefaultStyleKey = typeof(TestPanelDiagramControl);
	        this.MouseLeftButtonDown += HandleMouseLeftButtonDown;
	        // Applying the template here fills DesignerPart and Diagram before Initialize and
	        // ArrangeOverride use them.
	        this.ApplyTemplate();
        }

	    /// <inheritdoc/>
	    public override void OnApplyTemplate()
	    {
	        base.OnApplyTemplate();

	        this.DesignerPart = (DesignerEditControl)GetTemplateChild("PART_designer");
	        this.Diagram = (DataflowDiagramCanvas)GetTemplateChild("PART_diagram");

	        this.Diagram.Background = StockDiagramUIResources.RootDiagramBackgroundBrush;

	        // Activating the designer right after the parts are fetched keeps it ready before
	        // Initialize assigns a tool.
	        this.Designer.Activate();
	    }

	    /// <inheritdoc/>
	    protected override void Initialize()
	    {
	        base.Initialize();

	        var document = (TestPanelVIDocument)this.EditorInfo.Document;

	        TestPanelDiagramPreviewControl? parentTestPanelDiagramPreviewControl = VisualTreeWalker.FindAncestorOfType<TestPanelDiagramPreviewControl>(this);
	        // Must be decided before CreateDefaultTool is called below, which branches on it.
	        InPreviewContainer = parentTestPanelDiagramPreviewControl != null;

	        // Gridlines are shown every 20 by 20 units in the full editor and hidden inside a
	        // preview.
	        DesignerSurfaceProperties.SetShowGridlines(this.Diagram, !InPreviewContainer);
	        DesignerSurfaceProperties.SetGridlineSpacing(this.Diagram, new SMSize(20f, 20f));

	        // The block diagram becomes the data context, which the BlockDiagram property later
	        // reads back.
	        DataContext = document.BlockDiagram;
	        if (this.Designer != null)
	        {
	            this.Designer.ActiveTool = this.CreateDefaultTool();
	        }
	        else
	        {
	            // With no designer there is nothing to host tools, so zooming is turned off
	            // instead.
	            this.ZoomEnabled = false;
	        }
	        if (this.InPreviewContainer)
	        {
	            // In a preview the margin is removed, horizontal scrolling hidden and extents not
	            // inflated, so the diagram fills the preview width and scrolls only vertically.
	            this.DesignerPart.Margin = new Thickness(0);
	            ScrollViewer? scrollViewer = VisualTreeWalker.FindVisualChild<ScrollViewer>(this.DesignerPart);
	            if (scrollViewer != null)
	            {
	                scrollViewer.HorizontalScrollBarVisibility = ScrollBarVisibility.Hidden;
	                scrollViewer.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
	            }
	            this.Diagram.RecomputeExtentInflateAmount = 0;
	            this.Diagram.StartLazyRecomputeExtents();
	        }
	    }

	    /// <summary>
	    /// Gets the associated <see cref="BlockDiagram"/> for this TestPanelDiagramControl.
	    /// </summary>
	    public BlockDiagram? BlockDiagram => DataContext as BlockDiagram;

	    /// <summary>
	    /// Gets the transaction manager for the <see cref="Element"/> associated with this editor.
	    /// </summary>
	    public TransactionManager? TransactionManager => (TransactionManager?)TestPanelVIDocument.Definition.TransactionManager;

	    /// <summary>Provides behavior for the Arrange pass of Silverlight layout. Classes can override this method to define their own Arrange pass behavior.</summary>
	    /// <returns>The actual size that is used after the element is arranged in layout.</returns>
	    /// <param name="arrangeBounds">he final area within the parent that this object should use to arrange itself and its children.</param>
	    protected override Size ArrangeOverride(Size arrangeBounds)
	    {
	        //Each time the DebugPanel Diagram is arranged (on startup), its gridline bounds are reset to (0,0) with 
	        //size (0,0) to resize the PanelEditor with the gridlines.
	        //However, when designing, the diagram is really only the size of the view, starting at (0,0). 
	        //This code curtailment will keep the diagram within the bounds of the PanelEditor DebugDiagram View.
	        //See: TFS_342445 for more details.
	        Rect neededBounds = DesignerSurfaceProperties.GetNeededBounds(this.Designer.EditPanel);
	        // An empty needed-bounds rect means nothing to fit, and the diagram is left where it
	        // is.
	        if (neededBounds != default(Rect))
	        {
	            // Moves the model point at the centre of the needed bounds to the centre of the
	            // arranged area, e.g. needed bounds (0,0,200,100) in a 400x300 area puts model
	            // (100,50) at screen (200,150).
	            Point centerOfViewport = neededBounds.GetCenter();
	            Point centerOfScreen = new Rect(0, 0, arrangeBounds.Width, arrangeBounds.Height).GetCenter();
	            Element modelForVisual = DesignerNodeHelpers.GetModelForVisual(this.Designer.EditPanel);
	            this.Designer.MoveModelPositionToUIPosition(
	                centerOfViewport,
	                modelForVisual,
	                new UIPosition(this, new SMPoint(centerOfScreen.X, centerOfScreen.Y)));
	        }
	        return base.ArrangeOverride(arrangeBounds);
	    }
	    
	    /// <summary>
	    /// Clicking anywhere on the control gives keyboard focus to the edit panel so keyboard
	    /// commands reach the designer.
	    /// </summary>
	    void HandleMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
            KeyboardHelpers.Focus(Designer.EditPanel);
        }
    }
}

using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using NationalInstruments.Core;
using NationalInstruments.DataManagement.Design;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.Restricted.DataManagement.Design;
using NationalInstruments.Restricted.VI.Design.TestPanel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design.TestPanel
{
    /// <summary>
    /// Edit control for the documenting the editing session of the Retained Wire diagram editor.
    /// </summary>
    [TemplatePart(Name = "PART_diagram", Type = typeof(DataflowDiagramCanvas))]
    [TemplatePart(Name = "PART_designer", Type = typeof(DesignerEditControl))]
	public class TestPanelDiagramControl : DocumentEditControl
	{
	    /// <summary>
        /// The unique ID for this editor.
        /// </summary>
        public const string UniqueId = "NI.VI.TestPanelDiagramEditor";

        /// <summary>
        /// Creates a new instance of <see cref="TestPanelDiagramControl"/>.
        /// </summary>
        public TestPanelDiagramControl()
		{
			// ApplyTemplate runs in the constructor, so Diagram and DesignerPart are set before
			// Initialize uses them.
			DefaultStyleKey = typeof (TestPanelDiagramControl);
            MouseLeftButtonDown += HandleMouseLeftButtonDown;
            ApplyTemplate();
		}

		/// <summary>
        /// On template application
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            this.DesignerPart = (DesignerEditControl)GetTemplateChild("PART_designer");
            this.Diagram = (DataflowDiagramCanvas)GetTemplateChild("PART_diagram");
			Diagram.Background = StockDiagramUIResources.RootDiagramBackgroundBrush;
            Designer.Activate();
        }

        /// <summary>
        /// Called by the designer surface when the DataContext property has been set.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
            var doc = (TestPanelVIDocument)EditorInfo.Document;

            var containerPart = VisualTreeWalker.FindAncestorOfType<TestPanelDiagramPreviewControl>(this);
            // Inside a preview container the diagram hides gridlines, uses a reduced tool set and
            // hides horizontal scrolling.
            InPreviewContainer = containerPart != null;

            DesignerSurfaceProperties.SetShowGridlines(Diagram, !InPreviewContainer);
            DesignerSurfaceProperties.SetGridlineSpacing(Diagram, new SMSize(20f, 20f));
            // The block diagram becomes the data context, which is what the BlockDiagram property
            // reads back.
            NationalInstruments.Core.DataContext.SetDataContext(this, doc.BlockDiagram);

            if (Designer != null)
            {
                // CreateDefaultTool reads InPreviewContainer, so that flag must be set before this
                // call.
                Designer.ActiveTool = CreateDefaultTool();
            }
            else
            {
                ZoomEnabled = false;
            }

            if (InPreviewContainer)
            {
                DesignerPart.Margin = new Thickness(0d);

                ScrollViewer scrollViewer = VisualTreeWalker.FindVisualChild<ScrollViewer>(DesignerPart);
                if (scrollViewer != null)
                {
                    scrollViewer.HorizontalScrollBarVisibility = ScrollBarVisibility.Hidden;
                    scrollViewer.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
                }

                // Any time we resize a block diagram, we want to force all subordinate diagrams
                // to recompute their extents, even if they are offscreen and would not realize
                // a change in size.
                Diagram.RecomputeExtentInflateAmount = 0;
                Diagram.StartLazyRecomputeExtents();
            }
        }

        /// <summary>
        /// Gets the edit block diagram.
        /// </summary>
        public BlockDiagram BlockDiagram
        {
            get
            {
                return (NationalInstruments.Core.DataContext.GetDataContext(this)) as BlockDiagram;
            }
        }

        /// <summary>
        /// Gets the transaction manager.
        /// </summary>
        public TransactionManager TransactionManager
        {
            get
            {
                return TestPanelVIDocument.Definition.TransactionManager;
            }
        }

        /// <summary>
        /// Executes after the arrange pass of layout.
        /// </summary>
        /// <param name="arrangeBounds">The amount of space that this element was given to arrange.</param>
        /// <returns>The desired size of the panel per the layout engine based on the actual arrange pass of layout.</returns>
        protected override Size ArrangeOverride(Size arrangeBounds)
        {
            // Each arrange pass moves the model so the centre of its needed bounds maps to the
            // centre of the control. For example, a 400x300 arrange gives a target point of
            // (200,150). Empty bounds skip the move.
            var bounds = DesignerSurfaceProperties.GetNeededBounds(Designer.EditPanel);
            if (bounds != default(Rect))
            {
                /***
                 * Create a UIPosition based on the position of the middle of the edit panel in TestPanelDiagramControl coordinates prior
                 * to resize (simulates where the bounds center would be in it's parent using ParentBounds).
                 */
                var diagramBoundsCenter = bounds.GetCenter();
                var windowBoundsCenter = new Rect(0,0,arrangeBounds.Width, arrangeBounds.Height).GetCenter();
                var modelForVisual = DesignerNodeHelpers.GetModelForVisual(Designer.EditPanel);

                Designer.MoveModelPositionToUIPosition(diagramBoundsCenter, modelForVisual,
                    new UIPosition(this, windowBoundsCenter));
            }

            return base.ArrangeOverride(arrangeBounds);
        }

        /// <summary>
        /// Handles the left mouse button click to give the focus to the diagram panel.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Arguments.</param>
        private void HandleMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            KeyboardHelpers.Focus(Designer.EditPanel);
        }

        /// <summary>
        /// Gets the designer part.
        /// </summary>
        protected DesignerEditControl DesignerPart { get; set; }

        /// <summary>
        /// Gets the diagram part.
        /// </summary>
        protected DataflowDiagramCanvas Diagram { get; set; }

        /// <summary>
        /// Gets whether this editor is within the preview container. This changes the behavior
        /// of the designer tools to better fit in the preview window.
        /// </summary>
        private bool InPreviewContainer { get; set; }

        /// <summary>
        /// Creates the default tool for this control.
        /// </summary>
        /// <returns>The instance of the designer tool given the current context.</returns>
        protected override IDesignerToolViewModel CreateDefaultTool()
        {
            var tools = new Collection<IDesignerToolViewModel>();
            IDesignerToolViewModel dataTool;
            if (InPreviewContainer)
            {
                // When there is no host, the preview gets an AutoToolViewModel with no tools.
                if (this.GetHost() != null)
                {
                    dataTool = DataCaptureHelper.CreateEditTimeDataToolViewModel(Designer.GetHost(), new BlockDiagramDataToolHelper());
                    if (dataTool != null)
                    {
                        tools.Add(dataTool);
                    }
                }
                return new AutoToolViewModel(tools);
            }

            DesignerSurfaceProperties.SetShowGridlines(this, true);
            var navigationTool = new NavigateToolViewModel();
            // Panning works only while a modifier is held, which leaves plain drags for the other
            // tools.
            navigationTool.PanOnModifier = true;

            tools.Add(navigationTool);
            dataTool = DataCaptureHelper.CreateEditTimeDataToolViewModel(Designer.GetHost(), new BlockDiagramDataToolHelper());
            if (dataTool != null)
            {
                tools.Add(dataTool);
            }
            tools.Add(new PlacementViewModel());
            tools.Add(new WiringToolViewModel());
            tools.Add(new TextToolViewModel());

            var selectionTool = new SelectionToolViewModel();
            // AlwaysEvaluate lets the selection tool always apply its delayed rules.
            selectionTool.AllowDelayedRules = SelectionToolDelayedRulesUse.AlwaysEvaluate;
            tools.Add(selectionTool);

            tools.Add(new DebuggingToolViewModel());

            return new AutoToolViewModel(tools);
        }

        /// <summary>
        /// Gets the designer that is in charge of editing the diagram model.
        /// </summary>
        public override DesignerEditControl Designer
        {
            get
            {
                return DesignerPart;
            }
        }

        /// <summary>
        /// A typed version of Document for this specialized document
        /// </summary>
        public TestPanelVIDocument TestPanelVIDocument
        {
            get
            {
                return ((TestPanelVIDocument) EditorInfo.Document);
            }
        }
    }
}

using System.ComponentModel;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.Design
{
    /// <summary>
    /// The view model for the design time tool for directly interacting with the Panel design surface.
    /// </summary>
    public class PanelLayoutToolViewModel : DesignerToolViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PanelLayoutToolViewModel"/> class.
        /// </summary>
        /// <param name="panelModel">The panel model.</param>
        public PanelLayoutToolViewModel(ControlPanelModel panelModel)
        {
            _panelModel = panelModel;
        }

        /// <summary>
        /// Gets the tool for the specified visual.
        /// </summary>
        /// <param name="source">The source visual.</param>
        /// <returns>The associated <see cref="PanelLayoutToolViewModel"/>.</returns>
        public static PanelLayoutToolViewModel GetPanelLayoutTool(PlatformVisual source)
        {
            DesignerEditControlViewModel designer = DesignerEditControl.GetDesigner(source);

            if (designer != null)
            {
                return designer.FindTool<PanelLayoutToolViewModel>();
            }

            return null;
        }

        /// <summary>
        /// Gets the associated <see cref="Design.PanelLayoutAdorner"/>.
        /// </summary>
        internal PanelLayoutAdorner PanelLayoutAdorner { get; private set; }

        /// <summary>
        /// Gets the associated <see cref="Design.PanelLayoutTool"/>.
        /// </summary>
        internal PanelLayoutTool PanelLayoutTool
        {
            get
            {
                // The cast holds because CreateTool always builds a PanelLayoutTool for this view
                // model.
                return (PanelLayoutTool)Tool;
            }
        }

        /// <inheritdoc/>
        protected override IDesignerTool CreateTool()
        {
            return new PanelLayoutTool(this);
        }

        /// <inheritdoc/>
        protected override void InitializeTool()
        {
            base.InitializeTool();
            // The adorner is created after the base initialization; methods that draw or clear
            // selection use it and need initialization to have run first.
            PanelLayoutAdorner = new PanelLayoutAdorner(this);
        }

        /// <inheritdoc/>
        public override void Activate(DesignerEditControlViewModel designer, bool isAggregate)
        {
            // The movement helper is only swapped when it is not already a panel layout helper, so
            // reactivation does not discard it; its options carry over.
            if (!(designer.MovementHelper is PanelLayoutMovementHelper))
            {
                designer.MovementHelper = new PanelLayoutMovementHelper(this, designer, designer.MovementHelper?.Options);
            }

            // The handler is added on activation and removed in Deactivate so that an inactive
            // tool never reacts to selection changes.
            DocumentEditControl.AddSelectionChangedHandler(designer.EditControl, HandleSelectionChanged);
            base.Activate(designer, isAggregate);
        }

        /// <inheritdoc/>
        public override void Deactivate(DesignerEditControlViewModel designer, bool designerDeactivate, IDesignerToolViewModel replacementTool)
        {
            // The generic movement helper is restored only if this tool's helper is still
            // installed, keeping any helper another tool put in place.
            if (designer.MovementHelper is PanelLayoutMovementHelper)
            {
                designer.MovementHelper = new MovementHelper(designer, designer.MovementHelper?.Options);
            }

            DocumentEditControl.RemoveSelectionChangedHandler(designer.EditControl, HandleSelectionChanged);
            base.Deactivate(designer, designerDeactivate, replacementTool);
        }

        /// <summary>
        /// Clear an established insertion line
        /// </summary>
        public void ClearInsertionLine()
        {
            PanelLayoutAdorner.ClearInsertionLine();
        }

        /// <summary>
        /// Draws the insertion line given the locations to start and end the line,
        /// as well as the path to display them on.
        /// </summary>
        /// <param name="startPoint">Start point</param>
        /// <param name="endPoint">End point</param>
        public void DrawInsertionLine(Point startPoint, SMPoint endPoint)
        {
            // The end point arrives in source model coordinates and is cast to a WPF point for the
            // adorner.
            PanelLayoutAdorner.DrawInsertionLine(startPoint, (Point)endPoint);
        }

        /// <summary>
        /// Adds selection highlight for the panel control to the selection.
        /// This will be drawn as a normal selection.
        /// </summary>
        /// <param name="selectionInfos">The set of extra visual highlights to draw on the hovered panel control</param>
        public void AddElementsToSelection(System.Collections.Generic.IEnumerable<PanelLayoutSelectionInfo> selectionInfos)
        {
            PanelLayoutAdorner.AddElementsToSelection(selectionInfos);
        }

        /// <summary>
        /// Clears the highlighted selection control from the selection.
        /// </summary>
        /// <param name="selectedViewModel">
        /// The model for which to clear the selection rectangle.
        /// </param>
        public void ClearSelectedVisual(PanelLayoutSelectionInfo selectedViewModel)
        {
            PanelLayoutAdorner.ClearSelectedElement(selectedViewModel);
        }

        /// <summary>
        /// The mouse moved event processor. Gets the current hit test for the Designer
        /// and gives it off to the PanelLayoutSelectionService available on the Designer
        /// to do the work of highlighting for mouse move. 
        /// </summary>
        /// <param name="position">The mouse position event.</param>
        internal void ProcessPreviewMouseMove(UIPosition position)
        {
            DesignerHitTest hitTest = Designer.GetCurrentHitTest(position);
            // Each mouse move asks for the hit test afresh, so the hover highlight follows the
            // current pointer position.
            GetPanelLayoutSelectionService().OnPreviewMouseMove(this, hitTest);
        }

        /// <summary>
        /// Handles select all and selection changed events for showing selection handles.
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">The event args.</param>
        private void HandleSelectionChanged(object sender, RoutedEventArgs e)
        {
            SelectionGroupChangedEventArgs args = e as SelectionGroupChangedEventArgs;
            // Args that are not SelectionGroupChangedEventArgs become null here and are passed on
            // as null.
            GetPanelLayoutSelectionService().OnSelectionChanged(this, args);
        }

        /// <summary>
        /// Gets the panel layout selection service.
        /// </summary>
        /// <returns>The associated <see cref="IPanelLayoutSelectionService"/>.</returns>
        private IPanelLayoutSelectionService GetPanelLayoutSelectionService()
        {
            // The panel's view model is found or created and must provide an
            // IPanelLayoutSelectionService; First throws if none is returned.
            return ((IQueryService)Designer.FindOrCreateViewModelForModel(null, _panelModel)).QueryService<IPanelLayoutSelectionService>().First();
        }

        /// <summary>
        /// The associated <see cref="ControlPanelModel"/>.
        /// </summary>
        private readonly ControlPanelModel _panelModel;
    }
}

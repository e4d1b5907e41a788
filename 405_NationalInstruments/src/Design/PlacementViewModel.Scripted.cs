using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

// Written new (declared in no part of this generation): the placement tool's placement that is begun, moved and ended
// step by step, as 322's shell scripting plays a recorded placement back and drops palette entries on a diagram.
namespace NationalInstruments.Design
{
    /// <summary>How a placement begun on the placement tool stands.</summary>
    public enum PlacementToolState
    {
        /// <summary>Nothing is being placed.</summary>
        None,

        /// <summary>Items are placed and follow the pointer until the placement ends.</summary>
        Active,

        /// <summary>A placed shape is drawn by a helper tool (a line's shape builder) before the placement ends.</summary>
        Shape,
    }

    public partial class PlacementViewModel
    {
        private List<Element> _placing = new List<Element>();
        private SMPoint _anchor;
        private Action _customMovementAction;

        /// <summary>Gets the elements of the placement under way.</summary>
        public IReadOnlyList<Element> Elements => _placing;

        /// <summary>Gets the view models of the elements of the placement under way.</summary>
        public IEnumerable<IViewModel> CurrentViewModels
            => Designer == null ? Enumerable.Empty<IViewModel>() : _placing.Select(element => Designer.FindOrCreateViewModelForModel(null, element)).Where(viewModel => viewModel != null).ToList();

        /// <summary>Begins a placement: the merge scripts are merged centered on a position and follow the pointer.</summary>
        /// <param name="placeables">The merge scripts.</param>
        /// <param name="position">Where they are placed.</param>
        /// <param name="customMovementAction">Called after each move of the placed items, or null.</param>
        /// <returns>How the placement stands.</returns>
        public PlacementToolState BeginPlacement(IEnumerable<MergeScriptData> placeables, UIPosition position, Action customMovementAction)
        {
            return BeginScriptedPlacement(placeables, position, customMovementAction, false);
        }

        /// <summary>Begins a placement with the top left corner of the merged items at a position.</summary>
        /// <param name="placeables">The merge scripts.</param>
        /// <param name="position">Where their top left corner goes.</param>
        /// <param name="customMovementAction">Called after each move of the placed items, or null.</param>
        /// <returns>How the placement stands.</returns>
        public PlacementToolState BeginPlacementFromTopLeft(IEnumerable<MergeScriptData> placeables, UIPosition position, Action customMovementAction)
        {
            return BeginScriptedPlacement(placeables, position, customMovementAction, true);
        }

        private PlacementToolState BeginScriptedPlacement(IEnumerable<MergeScriptData> placeables, UIPosition position, Action customMovementAction, bool fromTopLeft)
        {
            var designer = Designer;
            if (designer == null || _placing.Count > 0)
            {
                return PlacementToolState.None;
            }
            _anchor = PlaceElementHelpers.GetDesignerPoint(designer, position);
            _placing = placeables.SelectMany(placeable => PlaceElementHelpers.MergeAtPoint(Host, placeable.MergeText, _anchor, designer, "Place", true)).ToList();
            _customMovementAction = customMovementAction;
            var views = _placing.OfType<IViewElement>().ToList();
            if (!fromTopLeft && views.Count > 0)
            {
                // MergeAtPoint put the top left corner at the point: the items move by half their size to center on it.
                var left = views.Min(view => view.Left);
                var top = views.Min(view => view.Top);
                MoveBy(-(views.Max(view => view.Left + view.Width) - left) / 2, -(views.Max(view => view.Top + view.Height) - top) / 2);
            }
            if (_placing.Count == 0)
            {
                return PlacementToolState.None;
            }
            return _placing.OfType<LineModel>().Any(line => !string.IsNullOrEmpty(line.ShapeBuilder)) ? PlacementToolState.Shape : PlacementToolState.Active;
        }

        /// <summary>Ends the placement under way with the items at a position, and tells of it.</summary>
        /// <param name="position">Where the items end up.</param>
        public void EndPlacement(UIPosition position)
        {
            if (_placing.Count > 0)
            {
                ProcessPreviewMouseMove(position);
                FinishScriptedPlacement();
            }
        }

        /// <summary>Ends the placement under way once the helper tool that drew its shape is done.</summary>
        /// <param name="viewModels">The view models of the items the helper tool finished.</param>
        public void PlacementHelperToolFinished(IEnumerable<IViewModel> viewModels)
        {
            FinishScriptedPlacement();
        }

        /// <summary>Moves the items being placed with the pointer.</summary>
        /// <param name="position">The pointer's position.</param>
        public void ProcessPreviewMouseMove(UIPosition position)
        {
            if (_placing.Count > 0 && Designer != null)
            {
                var point = PlaceElementHelpers.GetDesignerPoint(Designer, position);
                MoveBy(point.X - _anchor.X, point.Y - _anchor.Y);
                _anchor = point;
                _customMovementAction?.Invoke();
            }
        }

        /// <summary>The pointer entered the designer: the items being placed come to it.</summary>
        /// <param name="position">The pointer's position.</param>
        public void ProcessMouseEnter(UIPosition position)
        {
            ProcessPreviewMouseMove(position);
        }

        /// <summary>The pointer left the designer: the items being placed stay where they were last moved.</summary>
        public void ProcessMouseLeave()
        {
        }

        /// <summary>A press moves the items being placed to the pointer.</summary>
        /// <param name="position">The pointer's position.</param>
        public void ProcessPreviewMouseLeftButtonDown(UIPosition position)
        {
            ProcessPreviewMouseMove(position);
        }

        /// <summary>The release ends the placement at the pointer.</summary>
        /// <param name="position">The pointer's position.</param>
        public void ProcessPreviewMouseLeftButtonUp(UIPosition position)
        {
            EndPlacement(position);
        }

        private void MoveBy(double x, double y)
        {
            var views = _placing.OfType<IViewElement>().ToList();
            if ((x != 0 || y != 0) && views.Count > 0)
            {
                Designer.TransactionManager.TransactUser("Place", () => views.ForEach(view =>
                {
                    view.Left += (float)x;
                    view.Top += (float)y;
                }));
            }
        }

        private void FinishScriptedPlacement()
        {
            var placed = _placing;
            _placing = new List<Element>();
            _customMovementAction = null;
            if (Designer != null && placed.Count > 0)
            {
                FirePlacementRelease(Designer, PlacementStatus.Placed, placed, IsCopyPaste);
            }
            IsCopyPaste = false;
        }
    }

    /// <summary>
    /// The helper tool that draws a placed line (a <see cref="LineModel"/> with a shape builder): the first press sets its
    /// head, moves and releases its tail, and a double click ends the placement. Written new with the members 322's
    /// shell scripting calls.
    /// </summary>
    public class ShapeBuilderTool : DesignerTool
    {
        private readonly PlacementViewModel _placement;
        private readonly LineModel _line;
        private SMPoint? _head;

        /// <summary>Initializes the tool for a line being placed.</summary>
        /// <param name="placement">The placement tool that placed the line.</param>
        /// <param name="line">The line.</param>
        public ShapeBuilderTool(PlacementViewModel placement, LineModel line)
            : base(placement)
        {
            _placement = placement;
            _line = line;
        }

        /// <summary>The first press sets the line's head; later ones its tail.</summary>
        public void ProcessMouseLeftButtonDown(UIPosition position)
        {
            var point = position.GetPosition(position.Reference);
            _head = _head ?? point;
            Draw(point);
        }

        /// <summary>Moves the line's tail once its head is set.</summary>
        public void ProcessMouseMove(UIPosition position)
        {
            if (_head != null)
            {
                Draw(position.GetPosition(position.Reference));
            }
        }

        /// <summary>The release sets the line's tail.</summary>
        public void ProcessMouseLeftButtonUp(UIPosition position)
        {
            ProcessMouseMove(position);
        }

        /// <summary>Ends the line and the placement.</summary>
        public void ProcessMouseDoubleClick()
        {
            _placement.PlacementHelperToolFinished(_placement.CurrentViewModels);
        }

        private void Draw(SMPoint tail)
        {
            _line.TransactionManager.TransactUser("Draw", () => _line.UpdateArrowGeometry(_head.Value, tail));
        }
    }

    /// <summary>
    /// The view model of a designer's palette editor tool (a palette's items edited in place on the designer). Written
    /// new with the members 322's shell scripting calls.
    /// </summary>
    public class PaletteEditorToolViewModel : DesignerToolViewModel
    {
        /// <summary>Gets the palette editor tool of a designer, or null.</summary>
        /// <param name="designer">The designer.</param>
        /// <returns>The tool, or null.</returns>
        public static PaletteEditorToolViewModel GetPaletteEditorTool(DesignerEditControlViewModel designer)
        {
            return designer?.FindTool<PaletteEditorToolViewModel>();
        }

        /// <inheritdoc />
        protected override IDesignerTool CreateTool()
        {
            return new DesignerTool(this);
        }
    }
}

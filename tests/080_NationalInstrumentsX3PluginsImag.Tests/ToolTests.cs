/*
 * Drives each drawing tool against a real view model through Surface, which plays the drawing
 * control. Before each tool callback, At sets the cursor cell. Drags show in the model's preview
 * grid, and each finished edit is checked in the main grid and reverted with OnUndo. The
 * constructor installs a new TestHost as the static PluginHost.Environment and calls OnShown
 * before building the surface. The shared collection keeps these tests from running in parallel
 * with others that set that static.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Xunit;

namespace NationalInstruments.X3.Plugins.ImageEditor.Tests
{
    /// <summary>
    /// The tools as the editor's drawing surface drives them: pointer positions in cells, the preview grid while the
    /// pointer drags, and each finished stroke one undoable edit of the model.
    /// </summary>
    [Collection("PluginHost")]
    public sealed class ToolTests
    {
        /// <summary>
        /// What the drawing surface (ImageEditorControl, a WPF control) gives a tool, bound to the model as its view binds
        /// it: an edit swaps in a copy of the drawing and is committed to the model as one transaction.
        /// </summary>
        private sealed class Surface : IToolContext
        {
            private readonly ImageEditorViewModel _model;
            /// <summary>
            /// Set by BeginEdit and cleared by CompleteEdit; while it is null, CompleteEdit does
            /// nothing, so ending a stroke that never began commits no transaction.
            /// </summary>
            private EditorTransactionCommand _transaction;

            public Surface(ImageEditorViewModel model)
            {
                _model = model;
            }

            public int CursorX { get; set; }

            public int CursorY { get; set; }

            public int PanX { get { return _model.PanX; } set { _model.PanX = value; } }

            public int PanY { get { return _model.PanY; } set { _model.PanY = value; } }

            public PixelGrid PreviewGrid { get { return _model.PreviewGrid; } }

            public IReadOnlyPixelGrid<PixelState> RealGridReadOnly { get { return _model.MainGrid; } }

            public PixelState SelectedColor { get { return PixelState.On; } }

            public PenSize PenSize { get { return PenSize.Small; } }

            public TextSize TextSize { get { return TextSize.Normal; } }

            public IEnumerable<PointInt> Selection { get { return _model.Selection; } set { _model.Selection = value; } }

            public Cursor OverrideCursor { get; set; }

            public PixelGrid BeginEdit()
            {
                _transaction = new EditorTransactionCommand();
                // The transaction begins while the model still holds the old grid, and only then
                // is the grid replaced by a clone. The tool draws on the clone, so the grid the
                // model held before the edit is not changed in place.
                _transaction.Begin(_model);
                _model.MainGrid = _model.MainGrid.Clone();
                return _model.MainGrid;
            }

            public void CompleteEdit()
            {
                if (_transaction == null)
                    return;
                // Commit records the edited state, and Invoke hands the transaction to the model.
                // The OnUndo calls in these tests show that each CompleteEdit becomes one undo
                // step.
                _transaction.Commit(_model);
                _model.Invoke(_transaction);
                _transaction = null;
            }

            /// <summary>
            /// Sets the cursor and returns the same surface, so a tool call can take the position
            /// inline.
            /// </summary>
            public Surface At(int x, int y)
            {
                CursorX = x;
                CursorY = y;
                return this;
            }
        }

        private readonly ImageEditorViewModel _model = new ImageEditorViewModel();
        private readonly Surface _surface;

        public ToolTests()
        {
            PluginHost.Environment = new TestHost();
            _model.OnShown();
            _surface = new Surface(_model);
        }

        /// <summary>
        /// Yields the On cells row by row, top to bottom and left to right within a row, which is
        /// the order the expected arrays are written in.
        /// </summary>
        private IEnumerable<PointInt> On(PixelGrid grid)
        {
            for (int y = 0; y < grid.Height; y++)
                for (int x = 0; x < grid.Width; x++)
                    if (grid[x, y] == PixelState.On)
                        yield return new PointInt(x, y);
        }

        [Fact]
        public void ALineIsPreviewedWhileDraggedAndDrawnAsOneEditWhenLetGo()
        {
            var tool = new LineTool();
            tool.GridDragStarted(_surface.At(1, 1));
            tool.GridDraggedOver(_surface.At(4, 1));
            // The drag from (1,1) to (4,1) previews four cells, x 1 to 4, while the main grid
            // stays empty until the drag ends.
            Assert.Equal(4, On(_model.PreviewGrid).Count());
            Assert.Empty(On(_model.MainGrid));

            tool.GridDraggedOver(_surface.At(5, 1));
            // At is not called here, so the drag ends at the last cursor, (5,1), which gives five
            // cells with x from 1 to 5.
            tool.GridDragEnded(_surface);
            Assert.Equal(Enumerable.Range(1, 5).Select(x => new PointInt(x, 1)), On(_model.MainGrid));
            Assert.Empty(On(_model.PreviewGrid));

            _model.OnUndo();
            // A single undo removes the whole line, so the stroke was one edit.
            Assert.Empty(On(_model.MainGrid));
        }

        [Fact]
        public void APenStrokeJoinsItsPointsAndTheEraserRubsOutWhatItTaps()
        {
            var pen = new PenTool();
            pen.GridDragStarted(_surface.At(0, 0));
            pen.GridDraggedOver(_surface.At(3, 0));
            pen.GridDraggedOver(_surface.At(3, 2));
            pen.GridDragEnded(_surface);
            // The segment (0,0)-(3,0) gives four cells and the segment (3,0)-(3,2) adds (3,1) and
            // (3,2). Row-major order lists those six cells in this order.
            Assert.Equal(new[] { new PointInt(0, 0), new PointInt(1, 0), new PointInt(2, 0), new PointInt(3, 0), new PointInt(3, 1), new PointInt(3, 2) }, On(_model.MainGrid));
            Assert.Empty(On(_model.PreviewGrid));

            new EraseTool().GridTapped(_surface.At(3, 1));
            Assert.Equal(PixelState.Off, _model.MainGrid[3, 1]);
            // Six cells less the tapped one leaves five. Two undos, first the eraser's and then
            // the pen's, empty the grid, so the tap was its own edit.
            Assert.Equal(5, On(_model.MainGrid).Count());
            _model.OnUndo();
            _model.OnUndo();
            Assert.Empty(On(_model.MainGrid));
        }

        [Fact]
        public void ThePaintPotFillsTheShapeItIsTappedIn()
        {
            var rectangle = new RectangleTool();
            rectangle.GridDragStarted(_surface.At(2, 2));
            rectangle.GridDragEnded(_surface.At(6, 5));
            new PaintTool().GridTapped(_surface.At(4, 3));
            // The rectangle (2,2)-(6,5) spans 5 by 4 = 20 cells, all on once its inside is filled.
            // The cell (7,3), just outside its right edge, stays off.
            Assert.Equal(20, On(_model.MainGrid).Count());
            Assert.Equal(PixelState.Off, _model.MainGrid[7, 3]);
        }

        [Fact]
        public void ASelectionLiftsTheDrawnCellsInItsBoxMovesThemAndDropsThemWhereTheyWereMoved()
        {
            var grid = _model.MainGrid.Clone();
            grid[3, 3] = PixelState.On;
            grid[4, 5] = PixelState.On;
            grid[9, 9] = PixelState.On;
            // Update sets a main grid with three cells on before the selection starts.
            _model.Update(grid);

            var tool = new SelectionTool();
            _model.CurrentTool = tool;
            tool.GridDragStarted(_surface.At(2, 2));
            tool.GridDraggedOver(_surface.At(6, 6));
            // The box from (2,2) to (6,6) is previewed as its outline: 5×5 cells less the 3×3
            // inside = 16.
            Assert.Equal(16, On(_model.PreviewGrid).Count());
            tool.GridDragEnded(_surface);
            // The cells inside the box, (3,3) and (4,5), are lifted into the selection and leave
            // the main grid, while (9,9) outside the box stays.
            Assert.Equal(new[] { new PointInt(3, 3), new PointInt(4, 5) }, _model.Selection);
            Assert.Equal(new[] { new PointInt(9, 9) }, On(_model.MainGrid));

            // Over the selection the pointer shows it can be moved; a drag from inside moves it.
            tool.GridHoveredOver(_surface.At(4, 4));
            Assert.Same(Cursors.Arrow, _surface.OverrideCursor);
            tool.GridDragStarted(_surface.At(4, 4));
            tool.GridDraggedOver(_surface.At(14, 4));
            tool.GridDragEnded(_surface);
            // The drag from (4,4) to (14,4) shifts the selection 10 cells right: (3,3) becomes
            // (13,3) and (4,5) becomes (14,5).
            Assert.Equal(new[] { new PointInt(13, 3), new PointInt(14, 5) }, _model.Selection);

            tool.Aborted(_surface);
            Assert.Null(_model.Selection);
            // Aborted clears the selection and puts its cells back in the main grid at their moved
            // places, next to the untouched (9,9).
            Assert.Equal(new[] { new PointInt(13, 3), new PointInt(14, 5), new PointInt(9, 9) }, On(_model.MainGrid));
        }

        [Fact]
        public void PanningMovesTheImportByTheDragOnEveryThirdPointerMove()
        {
            var tool = new PanTool();
            tool.GridDragStarted(_surface.At(10, 10));
            tool.GridDraggedOver(_surface.At(12, 11));
            tool.GridDraggedOver(_surface.At(14, 12));
            // Two pointer moves have passed, so the pan is still 0.
            Assert.Equal(0, _model.PanX);
            tool.GridDraggedOver(_surface.At(15, 13));
            // The third move applies the whole drag from (10,10) to (15,13): 15−10 = 5 across and
            // 13−10 = 3 down.
            Assert.Equal(5, _model.PanX);
            Assert.Equal(3, _model.PanY);
            Assert.Same(Cursors.Hand, _surface.OverrideCursor);
        }
    }
}

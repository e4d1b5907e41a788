using System;
using System.Windows;
using NationalInstruments.Controls.Primitives.Tables;
using System.Windows.Media;
using NationalInstruments.Controls.Tables.ViewModel;

namespace NationalInstruments.Controls.Tables.View
{
    /// <summary>
    /// Class used to decorate a combo box with a button.
    /// </summary>
    public class ComboBoxAdorner : CellAdorner
    {
        /// <summary>
        /// Loaded lazily and then reused for this adorner's lifetime.
        /// </summary>
        ImageSource _icon;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="table">The table which contains the adornment.</param>
        /// <param name="adornedElement">The element being adorned.</param>
        public ComboBoxAdorner(IScalableConfigurationTable table, UIElement adornedElement)
            : base(table, adornedElement)
        {
        }

        /// <summary>
        /// Render the icon.
        /// </summary>
        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);

            // The icon is drawn only on cells edited by the combo box popup, and only when the
            // cell is editable.
            if (ComboBoxPopup.IsEditorFor(Cell) && Cell.IsEditable)
            {
                DrawIcon(drawingContext);
            }
        }

        private void DrawIcon(DrawingContext drawingContext)
        {
            // Must run before IconHeight and IconWidth are read, because they dereference _icon.
            InitializeIconIfNecessary();

            // Centers the icon vertically within the row height. Example: a 24-pixel row with a
            // 10-pixel icon gives a 7-pixel top margin.
            var iconTopMargin = (((ScalableConfigurationTableBase)Table).RowHeight - IconHeight) / 2.0;
            // The icon is right-aligned with a 3-pixel gap from the cell's right edge.
            var iconLeft = CellBounds.Right - IconWidth - 3;

            var iconTop = CellBounds.Top + iconTopMargin + 1;
            var iconRect = new Rect(iconLeft, iconTop, IconWidth, IconHeight);

            DrawIconCore(drawingContext, iconRect);
        }

        private Rect CellBounds => Cell.VisibleBounds;

        /// <summary>
        /// Initialize the icon if it is null.
        /// </summary>
        protected virtual void InitializeIconIfNecessary()
        {
            if (_icon == null)
            {
                _icon = (ImageSource)NationalInstruments.ResourceHelpers.LoadImage(typeof(ComboBoxAdorner), @"Resources/ComboBoxAdorner.png");
            }
        }
        /// <summary>
        /// Gets the height of the shown icon.
        /// </summary>
        protected virtual double IconHeight => _icon.Height;

        /// <summary>
        /// Gets the width of the shown icon.
        /// </summary>
        protected virtual double IconWidth => _icon.Width;

        /// <summary>
        /// Draws the icon in the specified rect. This method can be overridden to specify
        /// custom drawing logic.
        /// </summary>
        protected virtual void DrawIconCore(DrawingContext drawingContext, Rect rect)
        {
            drawingContext.DrawImage(_icon, rect);
        }

        /// <summary>
        /// The adorned element has been clicked.
        /// </summary>
        public override bool OnMouseDown()
        {
            base.OnMouseDown();
            // Clicks elsewhere in the cell return false so other handling can proceed.
            if (ComboBoxPopup.IsEditorFor(Cell) && ButtonIsUnderMouse)
            {
                // Inline-editable cells start editing in place through the data viewer; other
                // cells go to the table's editor.
                if (Cell.IsInlineEditable())
                {
                    var dataViewer = ((SctDataViewerCell)Cell).DataViewer;
                    // The view column index can differ from the model column, so it is mapped
                    // through the behavior.
                    var column = BehaviorHelpers.GetSctDataViewerBehavior(dataViewer).GetViewColumnIndex(Cell.Column);
                    dataViewer.BeginEdit(new TableIndex(Cell.LocalRowIndex, column));
                }
                else
                {
                    Table.EditCell(Cell);
                }
                // True reports that the click was handled.
                return true;
            }
            return false;
        }

        private bool ButtonIsUnderMouse
        {
            get
            {
                InitializeIconIfNecessary();
                // The hit area spans the icon's width and the full cell height, clamped to
                // non-negative values. A zero-height cell never matches a click.
                var buttonBounds = new Rect(Math.Max(0, CellBounds.Right-IconWidth), Math.Max(0,CellBounds.Top), Math.Max(0,IconWidth), Math.Max(0,CellBounds.Height));
                return (buttonBounds.Height > 0 && buttonBounds.Contains(MousePoint));
            }
        }
    }
}

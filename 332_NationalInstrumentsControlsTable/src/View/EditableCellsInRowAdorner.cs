using System;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using NationalInstruments.Core;

namespace NationalInstruments.Controls.Tables.View
{
	/// <summary>
	/// Adorner that indicates which cells in a given row can be edited.
	/// </summary>
	public class EditableCellsInRowAdorner : CellAdorner
	{
		/// <summary>
		/// Defines color of cell outline when drawn on a light background
		/// </summary>
		private readonly Pen _lightBackgroundCellOutlinePen;

		/// <summary>
		/// Defines color of cell fill when drawn on a light background
		/// </summary>
		private readonly Brush _lightBackgroundCellFillBrush;

		/// <summary>
		/// Defines color of cell outline when drawn on a dark background
		/// </summary>
		private readonly Pen _darkBackgroundCellOutlinePen;

		/// <summary>
		/// Defines color of cell fill when drawn on a dark background
		/// </summary>
		private readonly Brush _darkBackgroundCellFillBrush;

		/// <summary>
		/// Sets the background color mode used when drawing the adorner around selected cells.
		/// </summary>
		public SelectionBackgroundColorMode SelectionBackgroundColorMode { get; set; } = SelectionBackgroundColorMode.Dark;

		public EditableCellsInRowAdorner(IScalableConfigurationTable table, System.Windows.UIElement adornedElement)
			: base(table, adornedElement)
		{
			// Every pen and brush is frozen once here, so none can be changed later and all are
			// reused on each render.
			_lightBackgroundCellOutlinePen = new Pen(PlatformBrushes.NIBlackBrush, 1);
			_lightBackgroundCellOutlinePen.Freeze();

			// The colors come from application resources. The cast throws if the resource is
			// missing or not a Color.
			Color bgColor = (Color)Application.Current.Resources["NIBlue"];
			_lightBackgroundCellFillBrush = new SolidColorBrush(bgColor);
			// An opacity of 0.15 tints the cell while leaving its content visible.
			_lightBackgroundCellFillBrush.Opacity = 0.15;
			_lightBackgroundCellFillBrush.Freeze();

			_darkBackgroundCellOutlinePen = new Pen(PlatformBrushes.NITrueWhiteBrush, 1);
			_darkBackgroundCellOutlinePen.Freeze();

			Color darkBgColor = (Color)Application.Current.Resources["NITrueWhite"];
			_darkBackgroundCellFillBrush = new SolidColorBrush(darkBgColor);
			_darkBackgroundCellFillBrush.Opacity = 0.15;
			_darkBackgroundCellFillBrush.Freeze();
		}

		protected override void OnRender(DrawingContext drawingContext)
		{
            base.OnRender(drawingContext);

            var editableCellsInRow = new EditableCellsInRowFinder(Cell);
            // The dark-background styles apply only when the mode is Dark and this cell is
            // selected; every other case uses the light styles.
            Brush fillBrush = SelectionBackgroundColorMode == SelectionBackgroundColorMode.Dark && Cell.IsSelected
                ? _darkBackgroundCellFillBrush
                : _lightBackgroundCellFillBrush;

            Pen outlinePen = SelectionBackgroundColorMode == SelectionBackgroundColorMode.Dark && Cell.IsSelected
                ? _darkBackgroundCellOutlinePen
                : _lightBackgroundCellOutlinePen;

            foreach (var cell in editableCellsInRow.FindEditableCellsInRow())
            {
                drawingContext.DrawRectangle(fillBrush, outlinePen, Nudge(cell.VisibleBounds));
            }
		}

		/// <summary>
		/// This insets the outline inside the cell. For bounds (10, 20, 100, 24) the result is
		/// (12.5, 21.5, 94, 20). Values are clamped at 0 because Rect rejects a negative width or
		/// height.
		/// </summary>
		protected virtual Rect Nudge(Rect cellBounds)
		{
			return new Rect(
				Math.Max(0, cellBounds.Left + 2.5),
				Math.Max(0, cellBounds.Top + 1.5),
                Math.Max( 0, cellBounds.Width - 6 ),
                Math.Max( 0, cellBounds.Height - 4 ));
		}
	}
}

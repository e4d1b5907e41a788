using System;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using NationalInstruments.Controls.Tables.ViewModel;

namespace NationalInstruments.Controls.Tables.View
{
	/// <summary>
	/// Adorner to draw a border around all selected cells
	/// </summary>
	public class ActiveCellsAdorner : CellAdorner
	{
		/// <summary>
		/// Selection mode for this Adorner.
		/// </summary>
		public SelectionBackgroundColorMode SelectionBackgroundColorMode { get; set; } = SelectionBackgroundColorMode.Dark;

		private readonly Brush _lightBackgroundFillBrush;
		private readonly Brush _darkBackgroundFillBrush;
		private readonly Pen _lightBackgroundBorderPen;
		private readonly Pen _darkBackgroundBorderPen;
		/// <summary>
		/// Instantiates the ActiveCellsAdorner
		/// </summary>
		/// <param name="table">The table hosting this adorner</param>
		/// <param name="adornedElement">The owner of this adorner</param>
		public ActiveCellsAdorner(IScalableConfigurationTable table, UIElement adornedElement) : base(table, adornedElement)
		{
			// If the application defines no color with this name, the fixed RGB value is used so
			// the adorner still draws.
			var niHighlightColor = Application.Current.Resources.Contains("NIHighlight") ? (Color)Application.Current.Resources["NIHighlight"] : Color.FromRgb(67, 134, 185);
			var niBlueColor = Application.Current.Resources.Contains("NIBlue") ? (Color)Application.Current.Resources["NIBlue"] : Color.FromRgb(6, 95, 163);
			var niWhiteColor = Application.Current.Resources.Contains("NITrueWhite") ? (Color)Application.Current.Resources["NITrueWhite"] : Color.FromRgb(255, 255, 255);

			_lightBackgroundBorderPen = new Pen(new SolidColorBrush(niHighlightColor), 1.0);
			// Frozen pens and brushes are immutable and cheaper for WPF to render. They must not
			// be changed afterwards.
			_lightBackgroundBorderPen.Freeze();
			_darkBackgroundBorderPen = new Pen(new SolidColorBrush(niWhiteColor) { Opacity = .5 }, 1.0);
			_darkBackgroundBorderPen.Freeze();

			_lightBackgroundFillBrush = new SolidColorBrush(niBlueColor) { Opacity = .25 };
			_lightBackgroundFillBrush.Freeze();
			_darkBackgroundFillBrush = new SolidColorBrush(niWhiteColor) { Opacity = .25 };
			_darkBackgroundFillBrush.Freeze();
		}

		/// <summary>
		/// Renders all of the active cell's in the adorned element's owner cell
		/// </summary>
		/// <param name="drawingContext"></param>
		protected override void OnRender(DrawingContext drawingContext)
		{
			// Unselected cells draw nothing, even when ActiveCells is not empty.
			if (Cell.IsSelected == false)
			{
				return;
			}

			var darkMode = SelectionBackgroundColorMode == SelectionBackgroundColorMode.Dark;

			var pen = darkMode ? _darkBackgroundBorderPen : _lightBackgroundBorderPen;
			var brush = darkMode ? _darkBackgroundFillBrush : _lightBackgroundFillBrush;
			// Adjacent active cells are merged into larger rectangles, so each block is drawn with
			// one border.
			foreach (var activeBox in BehaviorHelpers.StackRects(Cell.ActiveCells))
			{
				drawingContext.DrawRectangle(brush, pen, Nudge(activeBox));
			}
		}

		/// <summary>
		/// Nudges a rectangle to account for edge length
		/// </summary>
		protected virtual Rect Nudge(Rect boxBounds)
		{
			// The half-pixel shift centers a 1-pixel pen on the cell edge. Clamping keeps the box
			// from starting off the element. For example, Left 0 with Width 20 stays at 0, and
			// Left 10 becomes 9.5.
			return new Rect(Math.Max(0, boxBounds.Left - 0.5), Math.Max(0, boxBounds.Top - 0.5), Math.Max(0, boxBounds.Width), Math.Max(0, boxBounds.Height));
		}
	}
}

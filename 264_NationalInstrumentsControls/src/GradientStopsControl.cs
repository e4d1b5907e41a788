/*
 * Edits a GradientStopCollection by showing one GradientStopControl per stop in the template's
 * main grid, above a linear-gradient preview of the whole collection. Assigning a different
 * collection clears the grid, and UpdateStops then adds controls only for stops not yet wrapped.
 * Grid clicks are tracked across preview-down, down and preview-up: a right click on a stop's
 * template deletes that stop, and a left click that neither moves nor closes an open picker adds a
 * stop at the clicked position. The stop controls also call DeleteStop themselves.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using NationalInstruments.Controls.Internal;
using System.Linq;

namespace NationalInstruments.Controls
{
	/// <summary>
	/// Represents the GradientStops Control.
	/// </summary>
	[TemplatePart(Name = "PART_PreviewBorder", Type = typeof(Border))]
	[TemplatePart(Name = "PART_MainGrid", Type = typeof(Grid))]
	public class GradientStopsControl : ContentControl
	{
		/// <summary>
		/// True when a press began while some stop's picker was open, so that click only closes the
		/// picker and adds no stop.
		/// </summary>
		private bool _closingPicker;

		/// <summary>
		/// The GradientStops property.
		/// </summary>
		public static readonly DependencyProperty GradientStopsProperty = 
			DependencyProperty.Register("GradientStops", typeof(GradientStopCollection), typeof(GradientStopsControl), 
				new PropertyMetadata(null, (s, e) => ((GradientStopsControl)s).OnGradientStopsChanged((GradientStopCollection)e.OldValue, (GradientStopCollection)e.NewValue)));

		static GradientStopsControl()
		{
			DefaultStyleKeyProperty.OverrideMetadata(typeof(GradientStopsControl), new FrameworkPropertyMetadata(typeof(GradientStopsControl)));
		}

		/// <summary>
		/// Gets or sets the gradient stops.
		/// </summary>
		/// <value>
		/// The gradient stops.
		/// </value>
		public GradientStopCollection GradientStops
		{
			get { return (GradientStopCollection)GetValue(GradientStopsProperty); }
			set { SetValue(GradientStopsProperty, value); }
		}

		private Border PreviewBorder { get; set; }

		private Grid MainGrid { get; set; }

		/// <summary>
		/// Deletes the stop.
		/// </summary>
		/// <param name="stop">The stop.</param>
		public void DeleteStop(GradientStopControl stop)
		{
			// Removes the stop this control wraps.
			var gradientStop = stop.Stop;
			// Removing the stop from the collection as well as its control from the grid keeps a
			// later UpdateStops from recreating it; focus then moves to the last remaining stop
			// control, if any.
			GradientStops.Remove(gradientStop);
			MainGrid.Children.Remove(stop);
			var parent = MainGrid.Children.OfType<GradientStopControl>().LastOrDefault();
			if (parent != null)
			{
				parent.Focus();
			}
		}

		private void OnGradientStopsChanged(GradientStopCollection oldValue, GradientStopCollection newValue)
		{
			// Only a different collection instance clears the old controls; UpdateStops runs
			// either way, and both do nothing until the template supplies MainGrid.
			if (!Equals(newValue, oldValue))
			{
				ResetStops();
			}
			UpdateStops();
		}

		private void ResetStops()
		{
			if (MainGrid == null)
			{
				return;
			}
			MainGrid.Children.Clear();
		}

		private void UpdateStops()
		{
			if (MainGrid == null || GradientStops == null)
			{
				return;
			}
			PreviewBorder.Background = new LinearGradientBrush(GradientStops);
			bool focusFirstElement = false;
			foreach (GradientStop stop in GradientStops)
			{
				// Every grid child is cast to GradientStopControl, so the grid must hold nothing
				// else; only the first control added in a call gets focus.
				if (!MainGrid.Children.Cast<GradientStopControl>().Any(rStop => Equals(rStop.Stop, stop)))
				{
					var newStop = new GradientStopControl(this, stop);
					MainGrid.Children.Add(newStop);
					if (!focusFirstElement)
					{
						newStop.Focus();
						focusFirstElement = true;
					}
				}
			}
		}

		/// <summary>
		/// Builds the visual tree for the <see cref="GradientStopsControl"/> control 
		/// when a new template is applied. 
		/// </summary>
		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();
			PreviewBorder = GetTemplateChild("PART_PreviewBorder") as Border;
			MainGrid = GetTemplateChild("PART_MainGrid") as Grid;
			InitializeTemplateParts();
		}

		private void InitializeTemplateParts()
		{
			if (MainGrid != null)
			{
				// These handlers are attached each time InitializeTemplateParts runs with a grid.
				MainGrid.MouseDown += MainGridMouseDown;
				MainGrid.PreviewMouseDown += MainGridPreviewMouseDown;
				MainGrid.PreviewMouseUp += MainGridPreviewMouseUp;
				UpdateStops();
			}
		}

		private void MainGridPreviewMouseDown(object sender, MouseButtonEventArgs e)
		{
			_closingPicker = MainGrid.Children.Cast<GradientStopControl>().FirstOrDefault(stop => stop.IsDropDownOpen) != null;
		}

		private void MainGridMouseDown(object sender, MouseButtonEventArgs e)
		{
			(sender as Grid).Tag = e.GetPosition((Grid)sender);
		}

		private void MainGridPreviewMouseUp(object sender, MouseButtonEventArgs e)
		{
			var grid = (Grid) sender;
			if (grid.Tag != null && e.GetPosition(grid) == (Point)grid.Tag)
			{
				if (e.ChangedButton == MouseButton.Right)
				{
					var source = Mouse.DirectlyOver as FrameworkElement;
					if (source != null)
					{
						var parentStop = source.TemplatedParent as GradientStopControl;
						if (parentStop != null)
						{
							DeleteStop(parentStop);
							e.Handled = true;
						}
					}
				}
				else if (e.ChangedButton == MouseButton.Left)
				{
					// While a stop control holds mouse capture, that control handles the click or
					// drag itself.
					if (!(Mouse.Captured is GradientStopControl))
					{
						e.Handled = true;
						if (!_closingPicker)
						{
							// The offset is the press X as a fraction of grid width: X 150 on a
							// 300-wide grid gives 0.5.
							double offset = ((Point)grid.Tag).X/grid.RenderSize.Width;
							GradientStop below = null;
							GradientStop above = null;
							// Finds the nearest stops strictly below and above; a stop exactly at
							// the offset counts as neither.
							GradientStops.ForEach(stop =>
							{
								if (stop.Offset < offset && (below == null || (offset - stop.Offset < offset - below.Offset)))
								{
									below = stop;
								}
								if (stop.Offset > offset && (above == null || (stop.Offset - offset < above.Offset - offset)))
								{
									above = stop;
								}
							});

							// The colour stays black when no neighbour exists, and copies the
							// neighbour when only one side has one.
							var color = Colors.Black;
							if (above != null && below != null)
							{
								// Linear weights: below 0.25, above 0.75 and offset 0.375 give
								// bFac 0.75, so each channel is 75% below plus 25% above,
								// truncated to a byte.
								double bFac = (above.Offset - offset)/(above.Offset - below.Offset);
								double aFac = 1 - bFac;
								color = Color.FromArgb((byte) (below.Color.A*bFac + above.Color.A*aFac),
									(byte) (below.Color.R*bFac + above.Color.R*aFac),
									(byte) (below.Color.G*bFac + above.Color.G*aFac),
									(byte) (below.Color.B*bFac + above.Color.B*aFac));
							}
							else if (above != null)
							{
								color = above.Color;
							}
							else if (below != null)
							{
								color = below.Color;
							}

							// UpdateStops then wraps the new stop in a focused control and
							// rebuilds the preview brush.
							GradientStops.Add(new GradientStop(color, offset));
							UpdateStops();
						}
					}
				}
			}
		}
	}
}

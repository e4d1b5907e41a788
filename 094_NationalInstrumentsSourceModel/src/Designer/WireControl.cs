using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using NationalInstruments.SourceModel.Modeling;

// Written new: no part of the tree declares the wire's visual. Its members are the ones the wire ribbon
// group (the commands), the segment highlights (view model, brushes, stroke thickness, offset), the canvas
// and the wiring tool (IWirePathPresentation) use; it draws the path its WireViewModel computes.
namespace NationalInstruments.SourceModel.Designer
{
	/// <summary>
	/// The visual of a wire: draws the path of its <see cref="WireViewModel"/> (its data context) and
	/// handles the wire commands on its segment selection.
	/// </summary>
	public class WireControl : Control, IWirePathPresentation
	{
		/// <summary>Selects the branch of the selected segment.</summary>
		public static readonly RoutedUICommand SelectBranchCommand = new RoutedUICommand("Select Branch", "SelectBranch", typeof(WireControl));

		/// <summary>Selects the segment under the selection.</summary>
		public static readonly RoutedUICommand SelectSegmentCommand = new RoutedUICommand("Select Segment", "SelectSegment", typeof(WireControl));

		/// <summary>Selects the whole wire.</summary>
		public static readonly RoutedUICommand SelectWireCommand = new RoutedUICommand("Select Wire", "SelectWire", typeof(WireControl));

		/// <summary>Deletes the selected segments.</summary>
		public static readonly RoutedUICommand DeleteSelectedSegmentsCommand = new RoutedUICommand("Delete Segments", "DeleteSelectedSegments", typeof(WireControl));

		/// <summary>Reroutes the wire.</summary>
		public static readonly RoutedUICommand CleanupWireCommand = new RoutedUICommand("Clean Up Wire", "CleanupWire", typeof(WireControl));

		/// <summary>The brush of the primary selected segment.</summary>
		public static readonly DependencyProperty PrimarySelectedSegmentBrushProperty =
			DependencyProperty.Register("PrimarySelectedSegmentBrush", typeof(Brush), typeof(WireControl), new PropertyMetadata(Brushes.DodgerBlue));

		/// <summary>The brush of the other selected segments.</summary>
		public static readonly DependencyProperty SecondarySelectedSegmentBrushProperty =
			DependencyProperty.Register("SecondarySelectedSegmentBrush", typeof(Brush), typeof(WireControl), new PropertyMetadata(Brushes.LightSkyBlue));

		/// <summary>The brush of the segment under the mouse.</summary>
		public static readonly DependencyProperty MouseOverBrushProperty =
			DependencyProperty.Register("MouseOverBrush", typeof(Brush), typeof(WireControl), new PropertyMetadata(Brushes.Orange));

		/// <summary>The thickness of the wire's outer stroke.</summary>
		public static readonly DependencyProperty OuterWireStrokeThicknessProperty =
			DependencyProperty.Register("OuterWireStrokeThickness", typeof(double), typeof(WireControl),
				new FrameworkPropertyMetadata(3.0, FrameworkPropertyMetadataOptions.AffectsRender));

		private WirePathPresentationState _state;

		static WireControl()
		{
			Register(SelectBranchCommand, control => control.ViewModel.SelectBranch());
			Register(SelectSegmentCommand, control => control.ViewModel.SelectSegment());
			Register(SelectWireCommand, control => control.ViewModel.SelectWire());
			Register(DeleteSelectedSegmentsCommand, control =>
			{
				var wire = control.Wire;
				var segments = control.ViewModel.SelectedSegments.ToList();
				using (var transaction = wire.TransactionManager.BeginTransaction("Delete wire segments", TransactionPurpose.User))
				{
					wire.DeleteSegments(segments, wire.GetWiringBehavior());
					transaction.Commit();
				}
			});
			Register(CleanupWireCommand, control =>
			{
				var wire = control.Wire;
				using (var transaction = wire.TransactionManager.BeginTransaction("Clean up wire", TransactionPurpose.User))
				{
					wire.GetWiringBehavior().CleanUpWire(wire);
					transaction.Commit();
				}
			});
		}

		private static void Register(RoutedCommand command, System.Action<WireControl> execute)
		{
			CommandManager.RegisterClassCommandBinding(typeof(WireControl), new CommandBinding(command,
				(sender, e) => execute((WireControl)sender),
				(sender, e) => e.CanExecute = ((WireControl)sender).Wire != null));
		}

		/// <summary>Gets the view model (the data context).</summary>
		public WireViewModel ViewModel
		{
			get { return DataContext as WireViewModel; }
		}

		/// <summary>Gets the wire.</summary>
		public Wire Wire
		{
			get { return ViewModel != null ? ViewModel.Wire : null; }
		}

		/// <summary>Gets the offset of the path data from the control's origin.</summary>
		public Point Offset
		{
			get { return ViewModel != null ? ViewModel.Offset : new Point(); }
		}

		/// <summary>Gets or sets the brush of the primary selected segment.</summary>
		public Brush PrimarySelectedSegmentBrush
		{
			get { return (Brush)GetValue(PrimarySelectedSegmentBrushProperty); }
			set { SetValue(PrimarySelectedSegmentBrushProperty, value); }
		}

		/// <summary>Gets or sets the brush of the other selected segments.</summary>
		public Brush SecondarySelectedSegmentBrush
		{
			get { return (Brush)GetValue(SecondarySelectedSegmentBrushProperty); }
			set { SetValue(SecondarySelectedSegmentBrushProperty, value); }
		}

		/// <summary>Gets or sets the brush of the segment under the mouse.</summary>
		public Brush MouseOverBrush
		{
			get { return (Brush)GetValue(MouseOverBrushProperty); }
			set { SetValue(MouseOverBrushProperty, value); }
		}

		/// <summary>Gets or sets the thickness of the outer stroke.</summary>
		public double OuterWireStrokeThickness
		{
			get { return (double)GetValue(OuterWireStrokeThicknessProperty); }
			set { SetValue(OuterWireStrokeThicknessProperty, value); }
		}

		/// <inheritdoc />
		public double StrokeThickness
		{
			get { return OuterWireStrokeThickness; }
		}

		/// <inheritdoc />
		public void UpdateStroke(WirePathPresentationState state)
		{
			_state = state;
			InvalidateVisual();
		}

		/// <summary>Draws the outer and inner path of the view model.</summary>
		protected override void OnRender(DrawingContext drawingContext)
		{
			var viewModel = ViewModel;
			if (viewModel == null)
			{
				return;
			}
			Brush stroke = _state == WirePathPresentationState.Wiring ? MouseOverBrush : (Foreground ?? Brushes.Black);
			if (viewModel.OuterPathData != null)
			{
				drawingContext.DrawGeometry(null, new Pen(stroke, OuterWireStrokeThickness), viewModel.OuterPathData);
			}
			if (viewModel.InnerPathData != null)
			{
				drawingContext.DrawGeometry(null, new Pen(Background ?? Brushes.White, OuterWireStrokeThickness / 3), viewModel.InnerPathData);
			}
		}
	}
}

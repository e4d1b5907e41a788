/*
 * Lets the user resize the row-header column by dragging a right-edge thumb and resize this
 * header's row by dragging a bottom-edge thumb. OnApplyTemplate fetches both thumbs from the
 * template and moves the drag and double-click handlers from the previous thumbs to the new ones.
 * DragStarted records the thumb's position and the size before the drag; DragDelta computes a new
 * size from that baseline, raises it to a minimum and writes it to the enclosing DataViewer, found
 * by walking up the visual tree. A cancelled drag restores the baseline, and the row is identified
 * through a RowHeaderDataContext.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using NationalInstruments.Core;
using NationalInstruments.Controls.Primitives.Tables;
using NationalInstruments.Controls.Internal;
#nullable disable
#pragma warning disable 1573

namespace NationalInstruments.Controls.Primitives.Tables;

/// <summary>
/// Represents the header of a row in a data viewer.
/// </summary>
[TemplatePart(Name = "PART_BottomHeaderGripper", Type = typeof (Thumb))]
[TemplatePart(Name = "PART_RightHeaderGripper", Type = typeof (Thumb))]
public class DataViewerRowHeader : ContentControl
{
	#region Dependency Properties

	/// <summary>Identifies the IsSelected dependency property.</summary>
	public static readonly DependencyProperty IsSelectedProperty =
		DependencyProperty.Register(nameof(IsSelected), typeof (bool), typeof (DataViewerRowHeader),
			new PropertyMetadata(false));

	static DataViewerRowHeader()
	{
		// Points the default style key at this type so the theme style keyed on
		// DataViewerRowHeader is applied instead of the ContentControl style.
		DefaultStyleKeyProperty.OverrideMetadata(typeof (DataViewerRowHeader),
			new FrameworkPropertyMetadata(typeof (DataViewerRowHeader)));
	}

	#endregion
	#region Public Instance Methods

	/// <summary>
	/// When overridden in a derived class, is invoked whenever application code or internal processes
	/// (such as a rebuilding layout pass) call ApplyTemplate.
	/// In simplest terms, this means the method is called just before a UI element displays in an application.
	/// </summary>
	public override void OnApplyTemplate()
	{
		base.OnApplyTemplate();

		// The previous thumb is kept so its handlers can be detached; without that, re-applying a
		// template would leave handlers on discarded thumbs. A missing part or one that is not a
		// Thumb becomes null, and then handlers are only removed.
		var oldBottomHeaderGripper = BottomHeaderGripper;
		BottomHeaderGripper = GetTemplateChild("PART_BottomHeaderGripper") as Thumb;
		InitializeBottomHeaderGripper(oldBottomHeaderGripper, BottomHeaderGripper);

		var oldRightHeaderGripper = RightHeaderGripper;
		RightHeaderGripper = GetTemplateChild("PART_RightHeaderGripper") as Thumb;
		InitializeRightHeaderGripper(oldRightHeaderGripper, RightHeaderGripper);
	}

	#endregion
	#region CLI Properties

	/// <summary>
	/// Gets or sets whether the control is selected.
	/// </summary>
	public bool IsSelected
	{
		get { return (bool) GetValue(IsSelectedProperty); }
		set { SetValue(IsSelectedProperty, value); }
	}

	#endregion
	#region Internal Properties

	private Thumb? _bottomHeaderGripper;

	private Thumb? BottomHeaderGripper
	{
		get { return _bottomHeaderGripper; }
		set { _bottomHeaderGripper = value; }
	}

	/// <summary>
	/// Detaches first and attaches second, so passing the same thumb as both old and new leaves
	/// each handler attached once.
	/// </summary>
	private void InitializeBottomHeaderGripper(Thumb? oldBottomHeaderGripper, Thumb? newBottomHeaderGripper)
	{
		if (oldBottomHeaderGripper != null)
		{
			oldBottomHeaderGripper.DragStarted -= BottomHeaderGripperOnDragStarted;
			oldBottomHeaderGripper.DragDelta -= BottomHeaderGripperOnDragDelta;
			oldBottomHeaderGripper.DragCompleted -= BottomHeaderGripperOnDragCompleted;
			oldBottomHeaderGripper.PreviewMouseDoubleClick -= BottomHeaderGripperOnMouseDoubleClick;
		}

		if (newBottomHeaderGripper != null)
		{
			newBottomHeaderGripper.DragStarted += BottomHeaderGripperOnDragStarted;
			newBottomHeaderGripper.DragDelta += BottomHeaderGripperOnDragDelta;
			newBottomHeaderGripper.DragCompleted += BottomHeaderGripperOnDragCompleted;
			newBottomHeaderGripper.PreviewMouseDoubleClick += BottomHeaderGripperOnMouseDoubleClick;
		}
	}

	private Thumb? _rightHeaderGripper;

	private Thumb? RightHeaderGripper
	{
		get { return _rightHeaderGripper; }
		set { _rightHeaderGripper = value; }
	}

	private void InitializeRightHeaderGripper(Thumb? oldRightHeaderGripper, Thumb? newRightHeaderGripper)
	{
		if (oldRightHeaderGripper != null)
		{
			oldRightHeaderGripper.DragStarted -= RightHeaderGripperOnDragStarted;
			oldRightHeaderGripper.DragDelta -= RightHeaderGripperOnDragDelta;
			oldRightHeaderGripper.DragCompleted -= RightHeaderGripperOnDragCompleted;
			oldRightHeaderGripper.PreviewMouseDoubleClick -= RightHeaderGripperOnMouseDoubleClick;
		}

		if (newRightHeaderGripper != null)
		{
			newRightHeaderGripper.DragStarted += RightHeaderGripperOnDragStarted;
			newRightHeaderGripper.DragDelta += RightHeaderGripperOnDragDelta;
			newRightHeaderGripper.DragCompleted += RightHeaderGripperOnDragCompleted;
			newRightHeaderGripper.PreviewMouseDoubleClick += RightHeaderGripperOnMouseDoubleClick;
		}
	}

	/// <summary>
	/// Keeps a dragged row at least as tall as the gripper itself, so it can still be grabbed; for
	/// example, a gripper 4 high and MinHeight 0 give 4.
	/// </summary>
	private double MinInteractiveHeight
	{
		get { return Math.Max(BottomHeaderGripper.ActualHeight, MinHeight); }
	}

	private double MinInteractiveWidth
	{
		get { return Math.Max(RightHeaderGripper.ActualWidth, MinWidth); }
	}

	/// <summary>
	/// Null when the header is not inside a DataViewer or its DataContext is not a
	/// RowHeaderDataContext; the setter ignores null and those same cases.
	/// </summary>
	private DataViewerLength? RowHeight
	{
		get
		{
			var owningDataViewer = GetOwningDataViewer();
			var rowHeaderDataContext = DataContext as RowHeaderDataContext;
			if (owningDataViewer != null && rowHeaderDataContext != null)
			{
				var rowIndex = rowHeaderDataContext.RowIndex;
				return owningDataViewer.GetRowHeight(rowIndex);
			}

			return null;
		}
		set
		{
			var owningDataViewer = GetOwningDataViewer();
			var rowHeaderDataContext = DataContext as RowHeaderDataContext;
			if (owningDataViewer != null && value.HasValue && rowHeaderDataContext != null)
			{
				var rowIndex = rowHeaderDataContext.RowIndex;
				owningDataViewer.SetRowHeight(rowIndex, value.Value);
			}
		}
	}

	/// <summary>
	/// Reads ActualRowHeaderWidth, the laid-out width, so a drag starts from a real number even
	/// after RowHeaderWidth was set to NaN. Outside a DataViewer it returns the registered default
	/// and the setter does nothing.
	/// </summary>
	private double RowHeaderWidth
	{
		get
		{
			var owningDataViewer = GetOwningDataViewer();
			if (owningDataViewer != null)
			{
				return owningDataViewer.ActualRowHeaderWidth;
			}

			return (double)DataViewer.RowHeaderWidthProperty.DefaultMetadata.DefaultValue;
		}
		set
		{
			var owningDataViewer = GetOwningDataViewer();
			if (owningDataViewer != null)
			{
				owningDataViewer.RowHeaderWidth = value;
			}
		}
	}

	private DataViewer? GetOwningDataViewer()
	{
		return VisualTreeWalker.FindAncestorOfType<DataViewer>(this);
	}

	/// <summary>
	/// Drag state shared by both grippers; each DragStarted overwrites the offset and the matching
	/// baseline.
	/// </summary>
	private double _thumbDragStartOffset;
	private DataViewerLength _rowHeightBeforeDrag;
	private double _rowHeaderWidthBeforeDrag;

	private void RightHeaderGripperOnDragStarted(object sender, DragStartedEventArgs e)
	{
		var owningDataViewer = GetOwningDataViewer();
		// Thumb position in DataViewer coordinates at drag start; DragDelta measures its movement
		// against this.
		_thumbDragStartOffset = RightHeaderGripper.TranslatePoint(new Point(), owningDataViewer).X;
		_rowHeaderWidthBeforeDrag = RowHeaderWidth;
		e.Handled = true;
	}

	private void RightHeaderGripperOnDragDelta(object? sender, DragDeltaEventArgs? e)
	{
		var owningDataViewer = GetOwningDataViewer();
		if (owningDataViewer == null)
		{
			return;
		}
		var currentOffset = RightHeaderGripper.TranslatePoint(new Point(), owningDataViewer).X;
		// Adds how far the thumb has moved within the viewer to the change the Thumb reports.
		// Example: start offset 100, current offset 110, HorizontalChange 3 gives change 13; a
		// baseline width of 80 becomes 93, then is raised to MinInteractiveWidth if smaller.
		var change = currentOffset - _thumbDragStartOffset + e.HorizontalChange;
		var newWidth = _rowHeaderWidthBeforeDrag + change;
		newWidth = Math.Max(MinInteractiveWidth, newWidth);
		RowHeaderWidth = newWidth;
	}

	private void RightHeaderGripperOnDragCompleted(object? sender, DragCompletedEventArgs e)
	{
		if (e.Canceled)
		{
			// On cancel, restores the width read when the drag started.
			RowHeaderWidth = _rowHeaderWidthBeforeDrag;
		}
		e.Handled = true;
	}

	private void RightHeaderGripperOnMouseDoubleClick(object sender, MouseButtonEventArgs e)
	{
		// Double-click replaces any dragged width with NaN in the viewer's RowHeaderWidth.
		RowHeaderWidth = double.NaN;
	}
	private void BottomHeaderGripperOnDragStarted(object sender, DragStartedEventArgs e)
	{
		var owningDataViewer = GetOwningDataViewer();
		_thumbDragStartOffset = BottomHeaderGripper.TranslatePoint(new Point(), owningDataViewer).Y;
		// The event is marked handled only when the header maps to a row in a viewer; otherwise
		// the baseline keeps its earlier value.
		var rowHeight = RowHeight;
		if (rowHeight != null)
		{
			_rowHeightBeforeDrag = rowHeight.Value;
			e.Handled = true;
		}
	}

	private void BottomHeaderGripperOnDragDelta(object? sender, DragDeltaEventArgs? e)
	{
		var owningDataViewer = GetOwningDataViewer();
		if (owningDataViewer == null)
		{
			return;
		}
		var currentOffset = BottomHeaderGripper.TranslatePoint(new Point(), owningDataViewer).Y;
		var change = currentOffset - _thumbDragStartOffset + e.VerticalChange;
		// Same calculation as the horizontal drag, using the baseline length's numeric Value;
		// example: baseline 24, thumb moved 6, VerticalChange 2 gives 32, then raised to
		// MinInteractiveHeight if smaller.
		var newHeight = _rowHeightBeforeDrag.Value + change;
		newHeight = Math.Max(MinInteractiveHeight, newHeight);
		RowHeight = new DataViewerLength(newHeight);
	}

	private void BottomHeaderGripperOnDragCompleted(object? sender, DragCompletedEventArgs e)
	{
		if (e.Canceled)
		{
			// On cancel, writes back the length read at drag start.
			RowHeight = _rowHeightBeforeDrag;
		}
		e.Handled = true;
	}

	/// <summary>
	/// Double-click clears this row's height in the viewer, finding the row index the same way
	/// RowHeight does; the event is marked handled even when no row is found.
	/// </summary>
	private void BottomHeaderGripperOnMouseDoubleClick(object sender, MouseButtonEventArgs e)
	{
		var owningDataViewer = GetOwningDataViewer();
		if (owningDataViewer != null)
		{
			var rowHeaderDataContext = DataContext as RowHeaderDataContext;
			if (rowHeaderDataContext != null)
			{
				var rowIndex = rowHeaderDataContext.RowIndex;
				owningDataViewer.ClearRowHeight(rowIndex);
			}
		}
		e.Handled = true;
	}

	#endregion
}

using System;
using System.Windows;
using System.Windows.Controls;
using QuaneniaSoftware.Text;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Adornments.Implementation
{
	/// <summary>
	/// Provides a generic <see cref="SyntaxEditor">SyntaxEditor</see> adornment container.
	/// </summary>
	internal class Adornment: IAdornment
	{
		/// <summary>
		/// Moves the tagged range onto the given snapshot so it keeps marking the same text after
		/// edits, following its tracking modes, or growing with text typed at either edge when none
		/// were given. Does nothing when no range is tagged.
		/// </summary>
		internal void SetCurrentSnapshot(ITextSnapshot snapshot)
		{
			if (SnapshotRange != null)
				SnapshotRange = ((TextSnapshotRange)SnapshotRange).TranslateTo(snapshot, TrackingModes ?? TextRangeTrackingModes.ExpandBothEdges);
		}

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="Adornment" /> class.
		/// </summary>
		/// <param name="visualElement">A <see cref="UIElement" /> that acts as the visual element for the adornment.</param>
		/// <param name="tag">An optional tag to associate with the adornment.</param>
		/// <param name="snapshotRange">The optional snapshot range that the adornment is tagging, if any.</param>
		/// <param name="trackingModes">The optional <see cref="TextRangeTrackingModes" /> for the snapshot range being tagged, if any.</param>
		/// <param name="removedCallback">The optional callback to invoke when the adornment is removed from its renderer.</param>
		public Adornment(UIElement visualElement, object tag, TextSnapshotRange? snapshotRange, TextRangeTrackingModes? trackingModes, Action<IAdornment> removedCallback)
		{
			if (visualElement == null)
				throw new ArgumentNullException("visualElement");

			this.VisualElement = visualElement;
			this.Tag = tag;
			this.SnapshotRange = snapshotRange;
			this.TrackingModes = trackingModes;
			this.RemovedCallback = removedCallback;
		}

		#endregion

		#region Location

		public Point Location
		{
			// An axis that was never placed reads as NaN, which is the unset default for
			// Canvas.Left and Canvas.Top.
			get { return new Point(Canvas.GetLeft(VisualElement), Canvas.GetTop(VisualElement)); }
			set
			{
				if (VisualElement != null)
				{
					// A NaN or infinite coordinate is ignored and keeps that axis's old value.
					// Each axis is checked on its own, so the other one may still be set.
					if ((!double.IsNaN(value.X)) && (!double.IsInfinity(value.X)))
						Canvas.SetLeft(VisualElement, value.X);

					if ((!double.IsNaN(value.Y)) && (!double.IsInfinity(value.Y)))
						Canvas.SetTop(VisualElement, value.Y);
				}
			}
		}

		#endregion

		#region RemovedCallback

		/// <summary>
		/// Gets the callback to invoke when the adornment is removed from its renderer.
		/// </summary>
		public Action<IAdornment> RemovedCallback { get; private set; }

		#endregion

		#region SnapshotRange

		/// <summary>
		/// Gets the <see cref="TextSnapshotRange">TextSnapshotRange</see> tagged by the adornment, if any.
		/// </summary>
		public TextSnapshotRange? SnapshotRange { get; private set; }

		#endregion

		#region Tag

		/// <summary>
		/// Gets the tag associated with the adornment.
		/// </summary>
		public object Tag { get; private set; }

		#endregion

		#region TrackingModes

		/// <summary>
		/// Gets the <see cref="TextRangeTrackingModes">TextRangeTrackingModes</see> for the snapshot range being tagged, if any.
		/// </summary>
		public TextRangeTrackingModes? TrackingModes { get; private set; }

		#endregion

		#region Translate

		public void Translate(double deltaX, double deltaY)
		{
			// A zero delta is skipped, so an axis that was never placed stays unset instead of
			// becoming 0.
			if (deltaX != 0)
			{
				double left = Canvas.GetLeft(VisualElement);
				// An unset position counts as 0 here, since NaN plus the delta would stay NaN. For
				// example, a delta of 5 gives 5.
				if (double.IsNaN(left))
					left = 0;

				Canvas.SetLeft(VisualElement, left + deltaX);
			}

			if (deltaY != 0)
			{
				double top = Canvas.GetTop(VisualElement);
				if (double.IsNaN(top))
					top = 0;

				Canvas.SetTop(VisualElement, top + deltaY);
			}
		}

		#endregion

		#region VisualElement

		/// <summary>
		/// Gets a <see cref="UIElement">UIElement</see> that acts as the visual element for the adornment.
		/// </summary>
		public UIElement VisualElement { get; private set; }

		#endregion
	}
}

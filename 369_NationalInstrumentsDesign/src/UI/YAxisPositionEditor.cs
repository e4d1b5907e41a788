using System;
using System.ComponentModel.Design;
using System.Drawing;
using NationalInstruments.Restricted;
using NationalInstruments.UI;

namespace NationalInstruments.Design.UI
{
	/// <summary>
	/// Provides a UITypeEditor that displays a drop-down list box allowing you to edit a property of type 
	/// YAxisPosition.
	/// </summary>
	internal class YAxisPositionEditor : PreviewDropDownEditor
	{
		#region Private

		/// <summary>
		/// Individual list box items in <see cref="YAxisPositionEditor"/> are padded with this amount.
		/// </summary>
		protected const int Padding = 2;
		/// <summary>
		/// Thickness of the caption strip drawn by the preview, on the vertical and horizontal
		/// sides alike.
		/// </summary>
		private const int HorizontalPreviewCaptionHeight = 4;
		private const int VerticalPreviewCaptionHeight = 4;
		/// <summary>
		/// Width of the strip kept beside the plot area for the axis. The same value is the major
		/// tick length set in SetAxisProperties, so the ticks fill the strip exactly.
		/// </summary>
		private const int MajorTickLength = 6;

		#endregion

		#region Protected

		/// <inheritdoc cref="PreviewDropDownEditor.ItemHeight" />
		protected override int ItemHeight
		{
			get { return 65; }
		}

		/// <inheritdoc cref="PreviewDropDownEditor.PreviewWidth" />
		protected override int PreviewWidth
		{
			get { return 90; }
		}

		/// <inheritdoc cref="PreviewDropDownEditor.EditorWidth" />
		protected override int EditorWidth
		{
			get { return 150; }
		}

		/// <inheritdoc cref="EditorListBoxBase.ConverterFromTypeDescriptor" />
		protected override System.ComponentModel.TypeConverter ConverterFromTypeDescriptor 
			=> 	System.ComponentModel.TypeDescriptor.GetConverter(typeof(YAxisPosition));

		/// <summary>
		/// Gets a Boolean value indicating whether <see cref="DrawBackground"/> should
		/// shrink the rectangle before drawing <see cref="YAxisPositionEditorListBox"/> items.
		/// </summary>
		/// <value>
		/// <para>A Boolean value indicating whether <see cref="DrawBackground"/> should
		/// shrink the rectangle before drawing <see cref="YAxisPositionEditorListBox"/> items.</para>
		/// <para><see langword="true"/> to shrink the rectangle for child items;<see langword="false"/> 
		/// otherwise. The default is <see langword="true"/>.</para>
		/// </value>
		protected virtual bool ShrinkRectangle
		{
			get { return true; }
		}

		/// <summary>
		/// Gets a <see cref="Color"/> used to preview <see cref="YAxisPosition.Left"/> and
		/// <see cref="YAxisPosition.Right"/> captions.
		/// </summary>
		/// <value>
		/// <para>A <see cref="Color"/> used to preview <see cref="YAxisPosition.Left"/> and
		/// <see cref="YAxisPosition.Right"/> captions.</para>
		/// </value>
		protected virtual Color AmbientCaptionBackColor
		{
			get
			{
				// If the axis caption colour matches the owning control's back colour, the preview
				// uses the owner's caption back colour instead, so the caption strip still
				// contrasts with the background.
				YAxis yAxis = DesignUtility.GetInstanceOfType(Instance, typeof(YAxis)) as YAxis;
				Color ambientCaptionBackColor = yAxis.CaptionBackColor;
				if (yAxis.Owner != null && yAxis.Owner.BackColor == ambientCaptionBackColor)
				{
					ambientCaptionBackColor = yAxis.Owner.CaptionBackColor;
				}
				return ambientCaptionBackColor;
			}
		}

		#endregion

		#region PreviewDropDownEditor Overrides

		/// <inheritdoc cref="PreviewDropDownEditor.DrawBackground" />
		protected override void DrawBackground(Graphics graphics, Rectangle bounds)
		{
			GraphicsUtility.DrawBackgroundUsingControlBackColor(graphics, bounds, GraphicsUtility.GetBackColorFromAxis(Instance));
		}

		/// <inheritdoc cref="EditorListBoxBase.Draw" />
		protected override void Draw(Graphics graphics, Rectangle bounds, object item)
		{
			YAxisPosition axisPosition = (YAxisPosition)item;
			DrawPlotAndAxis(axisPosition, graphics, bounds);
		}

		/// <inheritdoc cref="PreviewDropDownEditor.DrawPreview" />
		protected override void DrawPreview(Graphics graphics, Rectangle bounds, object item)
		{
			YAxisPosition axisPosition = ((YAxisPosition)item);
			// Values other than the three listed draw no caption preview.
			switch (axisPosition)
			{
				case YAxisPosition.Left:
					GraphicsUtility.DrawCaptionPreview(
						graphics,
						CaptionPosition.Left,
						AmbientCaptionBackColor,
						bounds,
						VerticalPreviewCaptionHeight,
						HorizontalPreviewCaptionHeight);
					break;
				case YAxisPosition.Right:
					GraphicsUtility.DrawCaptionPreview(
						graphics,
						CaptionPosition.Right,
						AmbientCaptionBackColor,
						bounds,
						VerticalPreviewCaptionHeight,
						HorizontalPreviewCaptionHeight);
					break;
				case YAxisPosition.LeftRight:
					GraphicsUtility.DrawCaptionPreview(
						graphics,
						CaptionPosition.Left,
						AmbientCaptionBackColor,
						bounds,
						VerticalPreviewCaptionHeight,
						HorizontalPreviewCaptionHeight);
					GraphicsUtility.DrawCaptionPreview(
						graphics,
						CaptionPosition.Right,
						AmbientCaptionBackColor,
						bounds,
						VerticalPreviewCaptionHeight,
						HorizontalPreviewCaptionHeight);
					break;
				default:
					break;
			}
		}

		#endregion

		#region YAxisPositionEditor Implementation

		/// <summary>
		/// Draw the plot area and the y-axis.
		/// </summary>
		/// <param name="axisPosition"><see cref="YAxisPosition"/>.</param>
		/// <param name="graphics"><see cref="Graphics"/>.</param>
		/// <param name="bounds"><see cref="YAxisPositionEditor"/> bounds.</param>
		protected virtual void DrawPlotAndAxis(YAxisPosition axisPosition, Graphics graphics, Rectangle bounds)
		{
			// Every case below takes its axis strip from the shrunk bounds, so padding is applied
			// before any strip is measured.
			int majorTickLength = MajorTickLength;

			if (ShrinkRectangle)
			{
				// Each side moves in by Padding: a 100 x 60 item becomes 96 x 56, offset by 2
				// pixels.
				bounds.Inflate(-Padding, -Padding);
			}

			switch (axisPosition)
			{
				case YAxisPosition.Left:
					// The plot area starts after a 6-pixel strip on the left, and the axis is
					// drawn into that strip at bounds.X.
					Rectangle itemRectangle = new Rectangle(
						bounds.X + majorTickLength,
						bounds.Y,
						bounds.Width - majorTickLength,
						bounds.Height);
					DrawPlotArea(graphics, itemRectangle);
					YAxis axis = new YAxis();
					// The temporary axis is disposed even if drawing throws.
					try
					{
						SetAxisProperties(axis);
						axis.Draw(new ComponentDrawArgs(graphics, new Rectangle(bounds.X, bounds.Y, majorTickLength, bounds.Height)), YAxisPosition.Left);
					}
					finally
					{
						axis?.Dispose();
					}
					break;
				case YAxisPosition.Right:
					// With 6 pixels removed from the width, bounds.Right is where the right axis
					// strip begins.
					bounds.Width -= majorTickLength;
					DrawPlotArea(graphics, bounds);
					YAxis secondAxis = new YAxis();
					try
					{
						SetAxisProperties(secondAxis);
						secondAxis.Draw(new ComponentDrawArgs(graphics, new Rectangle(bounds.Right, bounds.Y, majorTickLength, bounds.Height)), YAxisPosition.Right);
					}
					finally
					{
						secondAxis?.Dispose();
					}
					break;
				case YAxisPosition.LeftRight:
					// Removes 6 pixels from each side, 12 in total. The left strip then starts at
					// X - 6 and the right strip at Right.
					bounds.Inflate(-majorTickLength, 0);
					DrawPlotArea(graphics, bounds);
					YAxis bothAxis = new YAxis();
					try
					{
						SetAxisProperties(bothAxis);
						bothAxis.Draw(new ComponentDrawArgs(graphics, new Rectangle(bounds.X - majorTickLength, bounds.Y, majorTickLength, bounds.Height)), YAxisPosition.Left);
						bothAxis.Draw(new ComponentDrawArgs(graphics, new Rectangle(bounds.Right, bounds.Y, majorTickLength, bounds.Height)), YAxisPosition.Right);
					}
					finally
					{
						bothAxis?.Dispose();
					}
					break;
			}
		}

		#endregion

		#region Private Implementation

		/// <summary>
		/// Paints the graph's plot-area colour, clipped to the given rectangle.
		/// </summary>
		private void DrawPlotArea(Graphics graphics, Rectangle bounds)
		{
			// Constrain the clip.
			using (NationalInstruments.Restricted.GraphicsScope.CreateClipScope(graphics, bounds))
			{
				GraphicsUtility.DrawBackgroundUsingPlotAreaColor(graphics, bounds, GraphicsUtility.GetGraphPlotAreaColorFromSubObject(Instance));
			}
		}

		private void SetAxisProperties(YAxis yaxis)
		{
			// Every preview uses the fixed 0–20 range, so the tick pattern never depends on the
			// edited axis. Labels are hidden because the strip is only as wide as a major tick.
			yaxis.Range = axisRange;
			yaxis.AutoSpacing = true;
			yaxis.MajorDivisions.LabelVisible = false;
			yaxis.AutoMinorDivisionFrequency = 4;
			yaxis.MinorDivisions.TickVisible = true;
			yaxis.MajorDivisions.TickLength = MajorTickLength;
		}

		#endregion

		#region Infrastructure

		/// <summary>
		/// Shared by all instances and only read, never changed.
		/// </summary>
		private static readonly Range axisRange = new Range(0, 20);

		#endregion
	}

	/// <summary>
	/// Provides a UITypeEditor that displays a drop-down list box allowing you to edit a property of type
	/// ComplexYAxisPosition.
	/// </summary>
	internal class ComplexYAxisPositionEditor : YAxisPositionEditor
	{
		#region YAxisPositionEditor Overrides

		/// <inheritdoc cref="YAxisPositionEditor.DrawBackground" />
		protected override void DrawBackground(Graphics graphics, Rectangle bounds)
		{
			GraphicsUtility.DrawBackgroundUsingControlBackColor(graphics, bounds, GraphicsUtility.GetBackColorFromComplexAxis(Instance));
		}

		/// <inheritdoc cref="YAxisPositionEditor.AmbientCaptionBackColor" />
		protected override Color AmbientCaptionBackColor
		{
			get
			{
				// Same fallback rule as the base class, applied to a ComplexYAxis.
				var complexYAxis = DesignUtility.GetInstanceOfType(Instance, typeof(ComplexYAxis)) as ComplexYAxis;
				Color ambientCaptionBackColor = complexYAxis.CaptionBackColor;
				if (complexYAxis.Owner != null && complexYAxis.Owner.BackColor == ambientCaptionBackColor)
				{
					ambientCaptionBackColor = complexYAxis.Owner.CaptionBackColor;
				}
				return ambientCaptionBackColor;
			}
		}

		#endregion
	}
}

using System.ComponentModel;
using System.Drawing;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI
{
	/// <summary>
	/// The scale members of the digital X axis over its element, as <see cref="Axis"/> has them (written new: the digital
	/// graph's designer, smart tags, caption and preview editors of 125 and 369 read and set them).
	/// </summary>
	public partial class DigitalXAxis
	{
		private AxisLabeledDivisions majorDivisions;

		[Description("The range of the axis."), Category("Behavior")]
		public Range Range
		{
			get
			{
				ThrowExceptionIfDisposed();
				return DigitalXAxisElement.Range;
			}
			set
			{
				ThrowExceptionIfDisposed();
				if (value == null)
				{
					throw ExceptionBuilderBase.ArgumentNull("value");
				}
				DigitalXAxisElement.Range = value;
			}
		}

		[Description("The major divisions of the axis."), Category("Divisions"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public AxisLabeledDivisions MajorDivisions
		{
			get
			{
				ThrowExceptionIfDisposed();
				if (majorDivisions == null)
				{
					majorDivisions = new AxisLabeledDivisions(DigitalXAxisElement);
				}
				return majorDivisions;
			}
		}

		private DigitalAxisMode mode = DigitalAxisMode.Manual;

		[Description("How the axis sets its range: kept as set (Manual), or fitted to the plotted samples."), Category("Behavior")]
		[DefaultValue(DigitalAxisMode.Manual)]
		public DigitalAxisMode Mode
		{
			get
			{
				ThrowExceptionIfDisposed();
				return mode;
			}
			set
			{
				ThrowExceptionIfDisposed();
				mode = value;
				// the element's scaling: a manual or fixed range stays, a fixed length follows the data as a strip chart,
				// every other mode fits the range to the samples exactly
				DigitalXAxisElement.LightWorldAxisMode = value == DigitalAxisMode.Manual || value == DigitalAxisMode.FixedRange ? AxisMode.Fixed
					: value == DigitalAxisMode.FixedLength ? AxisMode.StripChart : AxisMode.AutoScaleExact;
			}
		}

		[Description("What the labels of the axis show."), Category("Appearance")]
		[DefaultValue(DigitalAxisDisplayMode.Samples)]
		public DigitalAxisDisplayMode DisplayMode
		{
			get
			{
				ThrowExceptionIfDisposed();
				return DigitalXAxisElement.DisplayMode;
			}
			set
			{
				ThrowExceptionIfDisposed();
				DigitalXAxisElement.DisplayMode = value;
			}
		}

		[Description("Determines whether the axis automatically calculates the location of tick marks."), Category("Divisions")]
		[DefaultValue(true)]
		public bool AutoSpacing
		{
			get
			{
				ThrowExceptionIfDisposed();
				return DigitalXAxisElement.AutoSpacing;
			}
			set
			{
				ThrowExceptionIfDisposed();
				DigitalXAxisElement.AutoSpacing = value;
			}
		}

		/// <summary>The bounds the axis takes beside the reference rectangle at the position (MiddleThin: under a thin
		/// reference line, as at the bottom).</summary>
		public Rectangle GetBounds(Graphics graphics, Rectangle referenceRectangle, XAxisPosition position)
		{
			ThrowExceptionIfDisposed();
			if (graphics == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("graphics");
			}
			return DigitalXAxisElement.GetBounds(graphics, referenceRectangle, position == XAxisPosition.MiddleThin ? XAxisPosition.Bottom : position);
		}

		/// <summary>Draws the axis at the position into the bounds of the arguments.</summary>
		public void Draw(ComponentDrawArgs args, XAxisPosition position)
		{
			ThrowExceptionIfDisposed();
			if (args == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("args");
			}
			DigitalXAxisElement.Draw(new ComponentDrawArgsInternal(args), position == XAxisPosition.MiddleThin ? XAxisPosition.Bottom : position);
		}

		[Description("The color of the caption text of the axis."), Category("Appearance")]
		public Color CaptionForeColor
		{
			get
			{
				ThrowExceptionIfDisposed();
				return DigitalXAxisElement.CaptionForeColor;
			}
			set
			{
				ThrowExceptionIfDisposed();
				DigitalXAxisElement.CaptionForeColor = value;
			}
		}

		[Description("The background color of the caption of the axis."), Category("Appearance")]
		public Color CaptionBackColor
		{
			get
			{
				ThrowExceptionIfDisposed();
				return DigitalXAxisElement.CaptionBackColor;
			}
			set
			{
				ThrowExceptionIfDisposed();
				DigitalXAxisElement.CaptionBackColor = value;
			}
		}
	}
}

using System.ComponentModel;
using System.Drawing;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI
{
	/// <summary>
	/// The scale members of the digital X axis over its element, as <see cref="Axis"/> has them (written new: the digital
	/// graph's designer, smart tags and caption editors of 125 read and set them).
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

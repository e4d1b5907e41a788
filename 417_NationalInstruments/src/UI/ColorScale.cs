using System;
using System.ComponentModel;
using NationalInstruments.Restricted;
using NationalInstruments.UI.Internal;

namespace NationalInstruments.UI
{
	/// <summary>
	/// The color scale of an intensity graph (written new: declared nowhere in the tree): an axis on the element
	/// ColorScaleElement, which maps values to the colors of its color map.
	/// </summary>
	[ToolboxItem(false)]
	[DesignTimeVisible(false)]
	public class ColorScale : Axis, ICloneable
	{
		private ColorScaleElement ColorScaleElement
		{
			get { return Element as ColorScaleElement; }
		}

		internal override ControlElement CreateElement()
		{
			return new ColorScaleElement(this);
		}

		/// <summary>Draws the color scale in the bounds of the arguments as it stands at the given position (the color
		/// scale previews of 125).</summary>
		public void Draw(ComponentDrawArgs args, ColorScalePosition position)
		{
			ThrowExceptionIfDisposed();
			if (args == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("args");
			}
			ColorScaleElement.Draw(new ComponentDrawArgsInternal(args.Graphics, args.Bounds), position);
		}

		// The color scale's own properties over its element (the intensity designers and editors of 125 read and set them).

		/// <summary>The scaling mode of the color scale (the color scale's own modes, over its element's).</summary>
		[Description("The scaling mode of the color scale."), Category("Behavior")]
		public new ColorScaleMode Mode
		{
			get
			{
				ThrowExceptionIfDisposed();
				return ColorScaleElement.LightWorldColorScaleMode;
			}
			set
			{
				ThrowExceptionIfDisposed();
				if (!Enum.IsDefined(typeof(ColorScaleMode), value))
				{
					throw ExceptionBuilderBase.InvalidEnumArgument("value", (int)value, typeof(ColorScaleMode));
				}
				ColorScaleElement.LightWorldColorScaleMode = value;
			}
		}

		private bool ShouldSerializeMode()
		{
			return ColorScaleElement.ShouldSerializeValue(AxisElement.PropertyMode);
		}

		private void ResetMode()
		{
			ColorScaleElement.ResetValue(AxisElement.PropertyMode);
		}

		/// <summary>The values and colors the color scale maps between.</summary>
		[Description("The values and colors of the color scale."), Category("Appearance"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Editor("NationalInstruments.UI.Internal.Design.IntensityColorMapEditor" + Config.DesignAssembly, typeof(System.Drawing.Design.UITypeEditor))]
		public IntensityColorMap ColorMap
		{
			get
			{
				ThrowExceptionIfDisposed();
				return ColorScaleElement.ColorMap;
			}
		}

		[Description("The color of values below the color map."), Category("Appearance")]
		public System.Drawing.Color LowColor
		{
			get
			{
				ThrowExceptionIfDisposed();
				return ColorScaleElement.LowColor;
			}
			set
			{
				ThrowExceptionIfDisposed();
				ColorScaleElement.LowColor = value;
			}
		}

		private bool ShouldSerializeLowColor()
		{
			return ColorScaleElement.ShouldSerializeValue(ColorScaleElement.PropertyLowColor);
		}

		private void ResetLowColor()
		{
			ColorScaleElement.ResetValue(ColorScaleElement.PropertyLowColor);
		}

		[Description("The color of values above the color map."), Category("Appearance")]
		public System.Drawing.Color HighColor
		{
			get
			{
				ThrowExceptionIfDisposed();
				return ColorScaleElement.HighColor;
			}
			set
			{
				ThrowExceptionIfDisposed();
				ColorScaleElement.HighColor = value;
			}
		}

		private bool ShouldSerializeHighColor()
		{
			return ColorScaleElement.ShouldSerializeValue(ColorScaleElement.PropertyHighColor);
		}

		private void ResetHighColor()
		{
			ColorScaleElement.ResetValue(ColorScaleElement.PropertyHighColor);
		}

		[Description("Whether the colors between the values of the color map are interpolated."), Category("Appearance")]
		public bool InterpolateColor
		{
			get
			{
				ThrowExceptionIfDisposed();
				return ColorScaleElement.InterpolateColor;
			}
			set
			{
				ThrowExceptionIfDisposed();
				ColorScaleElement.InterpolateColor = value;
			}
		}

		private bool ShouldSerializeInterpolateColor()
		{
			return ColorScaleElement.ShouldSerializeValue(ColorScaleElement.PropertyInterpolateColor);
		}

		private void ResetInterpolateColor()
		{
			ColorScaleElement.ResetValue(ColorScaleElement.PropertyInterpolateColor);
		}

		[Description("The position of the color scale."), Category("Layout")]
		public ColorScalePosition Position
		{
			get
			{
				ThrowExceptionIfDisposed();
				return ColorScaleElement.Position;
			}
			set
			{
				ThrowExceptionIfDisposed();
				if (!Enum.IsDefined(typeof(ColorScalePosition), value))
				{
					throw ExceptionBuilderBase.InvalidEnumArgument("value", (int)value, typeof(ColorScalePosition));
				}
				ColorScaleElement.Position = value;
			}
		}

		private bool ShouldSerializePosition()
		{
			return ColorScaleElement.ShouldSerializeValue(AxisElement.PropertyPosition);
		}

		private void ResetPosition()
		{
			ColorScaleElement.ResetValue(AxisElement.PropertyPosition);
		}

		/// <summary>Returns a copy of the color scale, its color map and custom divisions included.</summary>
		public virtual object Clone()
		{
			ThrowExceptionIfDisposed();
			ColorScale copy = new ColorScale();
			ColorScaleElement.Clone(copy.ColorScaleElement);
			foreach (AxisCustomDivision division in CustomDivisions)
			{
				copy.CustomDivisions.Add((AxisCustomDivision)division.Clone());
			}
			return copy;
		}
	}
}

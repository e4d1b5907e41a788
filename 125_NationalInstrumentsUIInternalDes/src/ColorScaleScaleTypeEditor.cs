using System;
using System.Drawing;
using NationalInstruments.UI.Internal.Design;
using NationalInstruments.UI;
using NationalInstruments.UI.Internal;

namespace NationalInstruments.UI.Internal.Design
{
	/// <summary>
	/// Provides a drop-down editor for editing the ScaleType property of a color scale.
	/// </summary>
	internal class ColorScaleScaleTypeEditor : ScaleTypeEditor
	{
		/// <summary>
		/// Items are 50 pixels tall, half the position editor's 100, because only a horizontal
		/// scale is drawn here.
		/// </summary>
		private const int DefaultItemHeight = 50;

		/// <summary>
		/// Gets the ItemHeight property of the ListBox within the dropdown panel.
		/// </summary>
		protected override int ItemHeight
		{
			get
			{
				return DefaultItemHeight;
			}
		}

		/// <summary>
		/// This method is called to paint the preview icons in the dropdown panel.
		/// </summary>
		/// <param name="g">The Graphics to paint with.</param>
		/// <param name="bounds">The rectangular location to paint the image.</param>
		/// <param name="item">The enum to preview.</param>
		protected override void Draw(Graphics g, Rectangle bounds, object item)
		{
			ScaleType scaleType = (ScaleType)item;

			// Shrinks by 2 pixels per side, so a 50-pixel-high item draws in 46 pixels. Values
			// other than Linear and Logarithmic draw nothing.
			bounds.Inflate(-2, -2);
			switch (scaleType)
			{
				case ScaleType.Linear:
					using (ColorScale preview = new ColorScale())
					{
						preview.Position = ColorScalePosition.Bottom;
						// Linear is left at the new ColorScale's default ScaleType, so only the
						// range is set.
						preview.Range = XAxisLinearRange;
						SetAxisPropertiesAndDraw(g, bounds, preview);
					}
					break;

				case ScaleType.Logarithmic:
					using (ColorScale preview = new ColorScale())
					{
						preview.Position = ColorScalePosition.Bottom;
						// The range is set before switching to Logarithmic. XAxisLogRange comes
						// from the base editor.
						preview.Range = XAxisLogRange;
						// Both branches fix Position to Bottom, and the draw call passes Bottom as
						// well, so the preview is always horizontal.
						preview.ScaleType = ScaleType.Logarithmic;
						SetAxisPropertiesAndDraw(g, bounds, preview);
					}
					break;
			}
		}

		/// <summary>
		/// Copies tick and label colors from the edited instance, so the preview matches its
		/// appearance. A non-ColorScale instance yields Color.Empty for each color.
		/// </summary>
		private void SetAxisPropertiesAndDraw(Graphics g, Rectangle bounds, ColorScale colorScale)
		{
			// Minor ticks are always shown in the preview, even if the edited scale hides them.
			colorScale.MinorDivisions.TickVisible = true;
			Color tickColor = this.GetAxisMajorTickColor(this.Instance);
			Color minorTicksColor = this.GetAxisMinorTickColor(this.Instance);
			colorScale.MinorDivisions.TickColor = minorTicksColor;
			colorScale.MajorDivisions.TickColor = tickColor;

			Color labelForeColor = this.GetLabelForeColor(this.Instance);
			Color labelBackColor = this.GetLabelBackColor(this.Instance);

			colorScale.MajorDivisions.LabelForeColor = labelForeColor;
			colorScale.MajorDivisions.LabelBackColor = labelBackColor;

			colorScale.Draw(new ComponentDrawArgs(g, bounds), ColorScalePosition.Bottom);
		}

		/// <summary>
		/// Draws the background of the panel using the color of the instance.
		/// </summary>
		protected override void DrawBackground(Graphics graphics, Rectangle bounds)
		{
			GraphicsUtility.DrawBackgroundUsingControlBackColor(graphics, bounds, GraphicsUtility.GetBackColorFromColorScale(this.Instance));
		}

		/// <summary>
		/// Gets the label forecolor of the instance (if there is one).
		/// </summary>
		/// <param name="instance">The instance that owns the forecolor.</param>
		/// <returns>The instance label forecolor.</returns>
		protected override Color GetLabelForeColor(object instance)
		{
			// Returns Color.Empty when the instance is not a ColorScale. The same rule holds for
			// the three getters below.
			ColorScale scale = instance as ColorScale;

			Color labelColor = Color.Empty;

			if ((scale != null))
			{
				labelColor = scale.MajorDivisions.LabelForeColor;
			}

			return labelColor;
		}

		protected override Color GetLabelBackColor(object instance)
		{
			ColorScale scale = instance as ColorScale;

			Color labelColor = Color.Empty;

			if ((scale != null))
			{
				labelColor = scale.MajorDivisions.LabelBackColor;
			}

			return labelColor;
		}

		/// <summary>
		/// Gets the axis major tick color of the instance (if there is one).
		/// </summary>
		/// <param name="instance">The instance that owns the axis major tick color.</param>
		/// <returns>The instance axis major tick color.</returns>
		protected override Color GetAxisMajorTickColor(object instance)
		{
			ColorScale scale = instance as ColorScale;

			Color tickColor = Color.Empty;

			if ((scale != null))
			{
				tickColor = scale.MajorDivisions.TickColor;
			}

			return tickColor;
		}

		/// <summary>
		/// Gets the axis minor tick color of the instance (if there is one).
		/// </summary>
		/// <param name="instance">The instance that owns the axis minor tick color.</param>
		/// <returns>The instance axis minor tick color.</returns>
		protected override Color GetAxisMinorTickColor(object instance)
		{
			ColorScale scale = instance as ColorScale;

			Color tickColor = Color.Empty;

			if ((scale != null))
			{
				tickColor = scale.MinorDivisions.TickColor;
			}

			return tickColor;
		}

	}
}

using System.Drawing;

namespace NationalInstruments.UI.Internal
{
	/// <summary>
	/// How an axis draws its origin line (the line at data value 0) and where, in device coordinates (written new:
	/// declared nowhere in the tree; AxisBaseElement makes one and the plot area draws it).
	/// </summary>
	internal class OriginLineDrawingInfo
	{
		private readonly bool originLineVisible;
		private readonly LineStyle originLineStyle;
		private readonly Color originLineColor;
		private readonly float originLineWidth;
		private readonly float originLineDeviceTickValue;

		public OriginLineDrawingInfo(bool visible, LineStyle style, Color color, float width, float deviceTickValue)
		{
			originLineVisible = visible;
			originLineStyle = style;
			originLineColor = color;
			originLineWidth = width;
			originLineDeviceTickValue = deviceTickValue;
		}

		public bool OriginLineVisible
		{
			get { return originLineVisible; }
		}

		public LineStyle OriginLineStyle
		{
			get { return originLineStyle; }
		}

		public Color OriginLineColor
		{
			get { return originLineColor; }
		}

		public float OriginLineWidth
		{
			get { return originLineWidth; }
		}

		/// <summary>The device coordinate of the origin on the axis.</summary>
		public float OriginLineDeviceTickValue
		{
			get { return originLineDeviceTickValue; }
		}
	}
}

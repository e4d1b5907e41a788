/*
 * Draws gauge-style previews. It sets the edited gauge's GaugeStyle to the candidate style, draws
 * the gauge, and restores the original style in a finally block even if drawing throws. The style
 * converter comes from GaugeStyle's type descriptor, and nothing is drawn unless both a gauge and
 * a GaugeStyle are present.
 */
using System.ComponentModel;
using System.Drawing.Design;
using System.ComponentModel.Design;
using System.Windows.Forms;
using MTF = NationalInstruments.Restricted.GraphicsInternal;
using NationalInstruments.UI;

namespace NationalInstruments.Design.UI
{
	class GaugeStyleEditor : NumericPointerStyleEditor
	{
		protected override TypeConverter ConverterFromTypeDescriptor
		{
			get
			{
				return TypeDescriptor.GetConverter(typeof(GaugeStyle));
			}
		}

		protected override void DrawStylePreview(NumericPointerStyle style, ComponentDrawArgs args)
		{
			//Find the gauge.
			IGauge gauge = DesignUtility.GetInstanceOfType(Instance, typeof(IGauge)) as IGauge;
			GaugeStyle gaugeStyle = style as GaugeStyle;

			//Draw preview image
			if (gauge != null && gaugeStyle != null)
			{
				GaugeStyle originalMeterStyle = gauge.GaugeStyle;
				try
				{
					gauge.GaugeStyle = gaugeStyle;
					gauge.Draw(args);
				}
				finally
				{
					gauge.GaugeStyle = originalMeterStyle;
				}
			}
		}
	}
}

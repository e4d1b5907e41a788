/*
 * A pointer-style editor for tanks that draws each style preview with the edited tank itself. It
 * puts the candidate style on the tank for a moment, draws it, and puts the original style back in
 * a finally block, so the tank keeps its style even if drawing throws. The style converter is
 * taken from the TankStyle type descriptor.
 */
using System.Drawing.Design;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using NationalInstruments.Restricted;
using NationalInstruments.UI;

namespace NationalInstruments.Design.UI
{
	/// <summary>
	/// Editor for a TankStyle.
	/// </summary>
	internal class TankStyleEditor : NumericPointerStyleEditor
	{
		protected override TypeConverter ConverterFromTypeDescriptor
		{
			get { return TypeDescriptor.GetConverter(typeof (TankStyle)); }
		}
    
		protected override int EditorWidth
		{
			get { return 235; }
		}

		protected override void DrawStylePreview(NumericPointerStyle style, ComponentDrawArgs args)
		{
			// The tank is resolved from the edited instance, so the preview shows that tank's own
			// settings with only its style changed.
			ITank sourceTank = DesignUtility.GetInstanceOfType(Instance, typeof (ITank)) as ITank;
			TankStyle styleToSet = style as TankStyle;

			// Nothing is drawn when the instance is not a tank or the style is not a TankStyle.
			if(sourceTank != null && styleToSet != null)
			{
				//set the new tank style
				TankStyle origTankStyle = sourceTank.TankStyle;
				try
				{
					sourceTank.TankStyle = styleToSet;
					sourceTank.Draw(args);
				}
				finally
				{
					sourceTank.TankStyle = origTankStyle;
				}
			}
		}
	}
}

/*
 * Drop-down editor for Boolean values that previews each choice with the edited control's own
 * switch or LED style, in 64-pixel cells.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms.Design;

using NationalInstruments.Internal.Design;

namespace NationalInstruments.UI.Internal.Design
{
	internal class BooleanValueEditor : PreviewDropDownEditor
	{
		protected override TypeConverter ConverterFromTypeDescriptor
		{
            get { return TypeDescriptor.GetConverter(typeof(bool)); }
		}

		protected override int ItemHeight
		{
			get { return 64; }
		}

		protected override int PreviewWidth
		{
			get { return 64; }
		}

		protected override int EditorWidth
		{
            get { return 120; }
		}

		/// <summary>
		/// Both branches pass the chosen color and the value to the style's Draw, with the editor's
		/// Instance as context.
		/// </summary>
		protected override void Draw(Graphics g, Rectangle bounds, object item)
		{
			// A switch is checked before an LED; when the instance is neither, nothing is drawn.
			if (DesignUtility.GetInstanceOfType(Instance, typeof(ISwitch)) != null)
			{
				ISwitch switchObject = DesignUtility.GetInstanceOfType(Instance, typeof(ISwitch)) as ISwitch;
				if (switchObject != null)
				{
					// The item is unboxed as bool, so any other item type throws
					// InvalidCastException; true draws in OnColor, false in OffColor.
					bool bValue = (bool)item;
					Color onColor = Color.Empty;
					if (bValue == true)
					{
						onColor = switchObject.OnColor;
					}
					else
					{
						onColor = switchObject.OffColor;
					}
					switchObject.SwitchStyle.Draw(Instance, new SwitchStyleDrawArgs(g, bounds, onColor, bValue));
				}
			}
			else if (DesignUtility.GetInstanceOfType(Instance, typeof(ILed)) != null)
			{
				ILed ledObject = DesignUtility.GetInstanceOfType(Instance, typeof(ILed)) as ILed;
				if (ledObject != null)
				{
					bool bValue = (bool)item;
					Color onColor = Color.Empty;
					if (bValue == true)
					{
						onColor = ledObject.OnColor;
					}
					else
					{
						onColor = ledObject.OffColor;
					}
					ledObject.LedStyle.Draw(Instance, new LedStyleDrawArgs(g, bounds, onColor, bValue));
				}
			}
		}
	}
}

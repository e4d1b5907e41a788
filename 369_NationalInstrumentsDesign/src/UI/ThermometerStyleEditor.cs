using System.ComponentModel;
using System.Drawing.Design;

using NationalInstruments.UI;

namespace NationalInstruments.Design.UI
{
	/// <summary>
	/// This is the class that defines the drop down editor for thermometer styles.  
	/// </summary>
	class ThermometerStyleEditor : NumericPointerStyleEditor
	{
		/// <summary>
		/// Gets the type converter after the design time type descriptor is applied.
		/// </summary>
		protected override TypeConverter ConverterFromTypeDescriptor
		{
			// The drop-down is wider than the base editor to fit the thermometer previews.
			get { return TypeDescriptor.GetConverter(typeof(ThermometerStyle)); }
		}

		/// <summary>
		/// Gets the width of the drop down.  
		/// </summary>
		protected override int EditorWidth
		{
			get
			{
				return 235;
			}
		}

		/// <summary>
		/// Override this to provide a preview of certain style.
		/// </summary>
		/// <param name="style">The style to preview.</param>
		/// <param name="args">The argument containing preview args.</param>
		protected override void DrawStylePreview(NumericPointerStyle style, ComponentDrawArgs args)
		{
			IThermometer thermometer = DesignUtility.GetInstanceOfType(Instance, typeof(IThermometer)) as IThermometer;
			ThermometerStyle thermometerStyle = style as ThermometerStyle;

			if ((thermometer != null) && (thermometerStyle != null))
			{
				// The live control is drawn with the previewed style, and the finally block
				// restores the original style even if drawing throws.
				ThermometerStyle originalStyle = thermometer.ThermometerStyle;
				try
				{
					thermometer.ThermometerStyle = thermometerStyle;
					((IControlBase)thermometer).Draw(args);
				}
				finally
				{
					thermometer.ThermometerStyle = originalStyle;
				}
			}
		}
	}
}

namespace NationalInstruments.UI
{
	using System;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.Drawing;


	using NationalInstruments.UI.Converters;

	/// <summary>
	/// Represents a value to <see cref="Color"/> mapping.
	/// </summary>
	[DebuggerDisplay(@"\{Value={Value} Color={Color}}")]
	[TypeConverter(typeof(ColorMapEntryConverter))]
	public class ColorMapEntry 
	{
		/// <summary>
		/// The value is never NaN or infinite; the constructor refuses both, so sorting and
		/// interpolating entries can rely on ordinary comparisons.
		/// </summary>
		private double value;
		private Color color;
	
		/// <summary>
		/// Initializes a new instance of the <see cref="ColorMapEntry"/> class with the specified value and color.
		/// </summary>
		/// <param name="value">The value.</param>
		/// <param name="color">The color.</param>
		/// <exception cref="ArgumentOutOfRangeException">
		/// <paramref name="value"/> is not a number or positive infinity or negative infinity.
		/// </exception>
		public ColorMapEntry(double value, Color color)
		{
		    // Both infinities and NaN are rejected, while zero, negative values and duplicate
		    // values across entries are accepted here.
		    if (double.IsInfinity(value) || double.IsNaN(value))
		        throw Internal.ExceptionBuilder.ColorMapDoesNotSupportSpecialValues("value");

			this.value = value;
			this.color = color;
		}

		/// <summary>
		/// Gets the value the color is mapped to.
		/// </summary>
		/// <value>The value the color is mapped to.</value>
		public double Value
		{
			get
			{
				return value;
			}
		}

		/// <summary>
		/// Gets the color to be mapped to the value.
		/// </summary>
		/// <value>The color to be mapped to the value.</value>
		public Color Color
		{
			get
			{
				return color;
			}
		}
	}
}

namespace NationalInstruments.UI
{
	using System.Drawing;
	using System.Resources;
	using System.ComponentModel;

	using NationalInstruments.UI.Converters;

	/// <summary>
	/// Generates a color for an object given the index of the object.
	/// </summary>
	[TypeConverter(typeof(ColorGeneratorConverter))]
	public abstract class ColorGenerator
	{
		/// <summary>
		/// Initializes a new instance of the ColorGenerator class.
		/// </summary>
		protected ColorGenerator()
		{
		}
        		
		/// <summary>
		/// Returns the color for the indexed object.
		/// </summary>
		/// <returns>
		/// A structure that represents a color.
		/// </returns>
		public abstract Color GetColor(int index);
	}
}

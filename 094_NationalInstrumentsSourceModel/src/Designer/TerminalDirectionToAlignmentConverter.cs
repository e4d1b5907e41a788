using System;
using System.Windows;
using System.Windows.Data;
using System.Globalization;

namespace NationalInstruments.SourceModel.Designer
{
	/// <summary>
	/// Converts a given terminal direction to an alignment, used in binding
	/// the alignment of terminal lables and wire adorners
	/// </summary>
	[ValueConversion(typeof(NationalInstruments.SourceModel.Modeling.Direction), typeof(HorizontalAlignment))]
	public class TerminalDirectionToAlignmentConverter : IValueConverter
	{
		/// <summary>
		/// Converts the direction to a horizontal alignment
		/// </summary>
		/// <param name="value">the terminal direction</param>
		/// <param name="targetType">the target type, ignored</param>
		/// <param name="parameter">the parameter, ignored</param>
		/// <param name="culture">the culture, ignored</param>
		/// <returns>the horizontal alignment</returns>
		public Object Convert(Object value, Type targetType, Object parameter, CultureInfo culture)
		{
			// The cast expects a Direction and throws for null or for any other type.
			var direction = (NationalInstruments.SourceModel.Modeling.Direction)value;
			// Output terminals align right and every other direction aligns left, so their labels
			// sit on opposite sides.
			if (direction == NationalInstruments.SourceModel.Modeling.Direction.Output)
			{
				return HorizontalAlignment.Right;
			}
			return HorizontalAlignment.Left;
		}

		/// <summary>
		/// Back conversion is not supported
		/// </summary>
		/// <param name="value">value</param>
		/// <param name="targetType">datatype</param>
		/// <param name="parameter">parameter</param>
		/// <param name="culture">culture</param>
		/// <returns>a back convertered object</returns>
		public Object ConvertBack(Object value, Type targetType, Object parameter, CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	}
}

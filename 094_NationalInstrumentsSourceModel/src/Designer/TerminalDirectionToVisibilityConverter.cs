using System;
using System.Windows;
using System.Windows.Data;
using System.Globalization;

namespace NationalInstruments.SourceModel.Designer
{
	/// <summary>
	/// Converts a given terminal direction to a visibility, used in binding
	/// the visibility of terminal lables
	/// </summary>
	[ValueConversion(typeof(NationalInstruments.SourceModel.Modeling.Direction), typeof(Visibility))]
	public class TerminalDirectionToVisibilityConverter : IValueConverter
	{
		/// <summary>
		/// Converts the value to a visibility
		/// </summary>
		/// <param name="value">the terminal direction</param>
		/// <param name="targetType">the target type, ignored</param>
		/// <param name="parameter">the direction to match</param>
		/// <param name="culture">the culture, ignored</param>
		/// <returns>the visibility</returns>
		public Object Convert(Object value, Type targetType, Object parameter, CultureInfo culture)
		{
			var direction = (NationalInstruments.SourceModel.Modeling.Direction)value;
			// With no parameter, only terminals whose direction is None are made visible.
			var matchDirection = NationalInstruments.SourceModel.Modeling.Direction.None;
			if (parameter != null)
			{
				// The parameter is parsed without regard to case, so "output" matches Output. A
				// name that is not a Direction throws.
				matchDirection = (NationalInstruments.SourceModel.Modeling.Direction)Enum.Parse(typeof(NationalInstruments.SourceModel.Modeling.Direction), (string)parameter, true);
			}
			return direction == matchDirection ? Visibility.Visible : Visibility.Collapsed;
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

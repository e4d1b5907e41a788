using System;
using System.Windows;
using System.Windows.Data;
using System.Globalization;

namespace NationalInstruments.SourceModel.Designer
{
	/// <summary>
	///  Converts a wire terminal to a visibility based on its positioning
	/// </summary>
	public class TerminalPositioningToVisibilityConverter : IValueConverter
	{
		/// <summary>
		/// Converts the wire terminal to a visibility
		/// </summary>
		/// <param name="value">the terminal</param>
		/// <param name="targetType">the target type, ignored</param>
		/// <param name="parameter">the positioning to match</param>
		/// <param name="culture">the culture, ignored</param>
		/// <returns>the visibility</returns>
		public Object Convert(Object value, Type targetType, Object parameter, CultureInfo culture)
		{
			var positioning = TerminalVisualPositioning.LeftOf;
			// The value may be either a terminal or a positioning value itself. Anything else
			// fails the cast below.
			var wireTerminal = value as NationalInstruments.SourceModel.Modeling.WireableTerminal;
			if (wireTerminal != null)
			{
				positioning = WiringTerminalAdorner.DeterminePositioning(wireTerminal);
			}
			else
			{
				positioning = (TerminalVisualPositioning)value;
			}
			// With no parameter, the match defaults to LeftOf. The parameter is parsed without
			// regard to case.
			var matchPositioning = TerminalVisualPositioning.LeftOf;
			if (parameter != null)
			{
				matchPositioning = (TerminalVisualPositioning)Enum.Parse(typeof(TerminalVisualPositioning), (string)parameter, true);
			}
			return positioning == matchPositioning ? Visibility.Visible : Visibility.Collapsed;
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
			// Back conversion returns null instead of throwing, unlike the direction converters.
			return null;
		}
	}
}

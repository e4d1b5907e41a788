/*
 * Makes an element visible only when the bound value is a message.
 */
using NationalInstruments.CommonModel;
using NationalInstruments.SourceModel;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace NationalInstruments.CBSCommon.Controls.Factories
{
	/// <summary>
	/// Converts an <see cref="IMessage"/> to a <see cref="Visibility"/>.
	/// </summary>
	public class MessageToVisibilityConverter : IValueConverter
	{
		/// <inheritdoc />
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// Null or any value of another type collapses the element, which in WPF also frees its
			// layout space.
			if(value is IMessage)
			{
				return Visibility.Visible;
			}
			else
			{
				return Visibility.Collapsed;
			}
		}

		/// <inheritdoc />
		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	}
}

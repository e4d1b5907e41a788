using System;
using System.Globalization;
using System.Windows.Data;
using NationalInstruments.Core;
using System.Windows.Media;

namespace NationalInstruments.Controls.Design
{
	/// <summary>
	/// Common Graph Scale Commands
	/// </summary>
	public static partial class GraphScaleCommands
	{
		#region Nested types

		/// <summary>
		/// Converts in both directions between SMColor and SolidColorBrush, using the explicit
		/// casts between SMColor and Color.
		/// </summary>
		private sealed class SolidColorBrushToSMColorConverter : IValueConverter
		{
			/// <summary>
			/// Shared converter between NationalInstruments.Core.SMColor and SolidColorBrush values.
			/// </summary>
			public static readonly SolidColorBrushToSMColorConverter Instance = new SolidColorBrushToSMColorConverter();

			public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
			{
				// The value must be an SMColor, since an unboxing cast fails on any other type;
				// the result is a new brush on every call.
				return new SolidColorBrush((Color)(SMColor)value);
			}

			public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
			{
				// The value must be a SolidColorBrush; any other brush type throws here instead of
				// returning a fallback.
				return (SMColor)((SolidColorBrush)value).Color;
			}
		}

		/// <summary>
		/// Enumeration of Scale Label settings.
		/// </summary>
		private enum ScaleLabelSetting
		{
			All,
			Endpoints,
			None
		}

		/// <summary>
		/// Enumeration of Scale Tick Mark settings.
		/// </summary>
		private enum ScaleTickMarksSetting
		{
			Major,
			Minor,
			None
		}

		#endregion
	}
}

/*
 * Maps a bound message's severity to an embedded 16x16 glyph for error, warning or information,
 * for a binding to display beside the value.
 */
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace NationalInstruments.CBSCommon.Controls.Factories
{
	/// <summary>
	/// Converts an <see cref="IMessage"/> to an image.
	/// </summary>
	public class MessageToImageConverter : IValueConverter
	{
		/// <inheritdoc />
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// Starting from the null image means null, non-message values and any other severity
			// all fall through to it.
			PlatformImage returnImage = PlatformImage.NullImage;
			if (value is IMessage message)
			{
				if (message.Severity == MessageSeverity.Error)
				{
					returnImage = ResourceHelpers.LoadImage(ResourceHelpers.MakeResourceUri(
						componentAssembly: null,
						resource: "/NationalInstruments.PlatformFramework;component/ProjectExplorer/Images/ErrorGlyph16X16.png"));
				}
				else if (message.Severity == MessageSeverity.Warning)
				{
					returnImage = ResourceHelpers.LoadImage(ResourceHelpers.MakeResourceUri(
						componentAssembly: null,
						resource: "/NationalInstruments.PlatformFramework;component/SourceModel/Shell/Images/warning_orange_16x16.png"));
				}
				else if (message.Severity == MessageSeverity.Information)
				{
					returnImage = ResourceHelpers.LoadImage(ResourceHelpers.MakeResourceUri(
						componentAssembly: null,
						resource: "/NationalInstruments.PlatformFramework;component/SourceModel/Shell/Images/info_16x16.png"));
				}
			}
			// Unwraps the platform image into the image object that the binding target expects.
			return returnImage.Image;
		}

		/// <inheritdoc />
		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// The conversion runs one way only, so a binding that writes back from the image
			// throws.
			throw new NotImplementedException();
		}
	}
}

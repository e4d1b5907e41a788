using System;
using System.Globalization;
using System.Windows.Data;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.CBSCommon.Controls.Factories
{
    /// <summary>
    /// Converts a message the image we should use based on its type.
    /// </summary>
    public class MessageToImageConverter : IValueConverter
    {
        /// <summary>
        /// Converts a message to the image we should use based on its type.
        /// </summary>
        /// <param name="value">The message.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>Returns the image we should use based on the message type.</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // NullImage is returned for null, for values that are not IMessage, and for any
            // severity other than Error, Warning or Info.
            PlatformImage image = PlatformImage.NullImage;

            var message = value as IMessage;

            if (message != null)
            {
                if (message.Severity == MessageSeverity.Error)
                {
                    // The image is loaded anew on each conversion, and no result is kept by this
                    // converter.
                    image = ResourceHelpers.LoadImage(ResourceHelpers.MakeResourceUri(null, "/NationalInstruments.PlatformFramework;component/ProjectExplorer/Images/ErrorGlyph16X16.png"));
                }
                else if (message.Severity == MessageSeverity.Warning)
                {
                    image = ResourceHelpers.LoadImage(ResourceHelpers.MakeResourceUri(null, "/NationalInstruments.PlatformFramework;component/SourceModel/Shell/Images/warning_orange_16x16.png"));
                }
                else if (message.Severity == MessageSeverity.Info)
                {
                    image = ResourceHelpers.LoadImage(ResourceHelpers.MakeResourceUri(null, "/NationalInstruments.PlatformFramework;component/SourceModel/Shell/Images/info_16x16.png"));
                }
            }
            return image.Image;
        }

        /// <summary>
        /// Converts an image back to the appropriate message.
        /// </summary>
        /// <remarks>This is not implemented for this converter.</remarks>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only one-way bindings may use this converter. A TwoWay or OneWayToSource binding
            // would throw when writing back.
            throw new NotImplementedException();
        }
    }
}

using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.ExternalCode.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.ExternalCode.Design
{
    /// <summary>
    /// Converts a ParameterDataType data object into an image showing a visual
    /// representation of the data type, suitable for use in place of, or within the cell
    /// of a header control.
    /// </summary>
    [ValueConversion(typeof(ParameterDataType), typeof(ImageSource))]
    public class ExternalLibraryParameterDataTypeToImageConverter : IValueConverter
    {
        #region Converter

        /// <summary>
        /// Converts the ParameterDataType data into an image suitable for populating
        /// the header control
        /// </summary>
        /// <param name="value">The object source data. Need not be set.</param>
        /// <param name="targetType">The type we are converting to - must be ImageSource</param>
        /// <param name="parameter">A command parameter as a key - ignored here</param>
        /// <param name="culture">Culture - ignored heere</param>
        /// <returns>The image for the provided ParameterDataType</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Any other target type throws, so bindings must target ImageSource exactly.
            if (targetType != typeof(ImageSource))
            {
                throw new InvalidOperationException("The target must be a ImageSource");
            }
            var dataType = value as ParameterDataType;
            // A null or non-ParameterDataType value gives no image rather than an error.
            if (dataType == null)
            {
                return null;
            }
            // The library type is mapped to its diagram type so it uses the same label and colour
            // as diagram wires.
            var diagramDataType = dataType.DiagramParameterType();
            var stockResources = dataType.Host.GetSharedExportedValue<StockDiagramUIResources>();
            var options = stockResources.GetTypeAssets(diagramDataType);

            var dataTypeText = options.DescribeType(diagramDataType);
            var dataTypeColor = options.SolidColor;
            return GenerateImage(dataTypeText, dataTypeColor); 
        }

        /// <summary>
        /// Normally used to convert an image into a ParamaeterDataType object,
        /// in this case it would be nonsensical and is not supported
        /// </summary>
        /// <param name="value">An image</param>
        /// <param name="targetType">The object type as a key - must be ParameterDataType</param>
        /// <param name="parameter">An optional query parameter - ignored here</param>
        /// <param name="culture">Culture - ignored here</param>
        /// <returns>Not applicable, expected to throw</returns>
        /// <exception cref="NotSupportedException">Always thrown if this method is called since the converter is unidirectional.</exception>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // One-way only: a rendered image cannot be turned back into a data type.
            throw new NotSupportedException();
        }

        #endregion

        #region Public Static Methods

        /// <summary>
        /// Converts the text and color properties into an image
        /// </summary>
        /// <param name="dataTypeText">The type text content</param>
        /// <param name="dataTypeColor">The type color</param>
        /// <returns>The rendered data type</returns>
        public static ImageSource GenerateImage(string dataTypeText, PlatformBrush dataTypeColor)
        {
            // The text is drawn into a fixed 150 x 16 block in white on the type colour; text too
            // long to fit is trimmed with an ellipsis.
            var visualRenderer = new TextBlock
            {
                FontSize = 10,
                Text = dataTypeText,
                Foreground = Brushes.White,
                Background = (Brush)dataTypeColor,
                UseLayoutRounding = true,
                TextAlignment = TextAlignment.Center,
                TextTrimming = TextTrimming.CharacterEllipsis,
                HorizontalAlignment = HorizontalAlignment.Center,
                Padding = new Thickness(3, 0, 3, 0), // Left, Top, Right, and Bottom
                ClipToBounds = false,
                Width = 150,
                Height = 16
            };

            // Rendered to a bitmap so the result is a plain ImageSource that needs no live visual.
            var render = BitmapRender.CreateBitmapRenderFromElement(visualRenderer);
            var platformImage = new PlatformImage(render.Bitmap);
            return platformImage.Image;
        }
        #endregion
    }

    /// <summary>
    /// This converter takes an External Parameter Data Type and creates the tool tip text for the data type.
    /// </summary>
    [ValueConversion(typeof(ParameterDataType), typeof(string))]
    public class ExternalLibraryParameterDataTypeToToolTipConverter : IValueConverter
    {
        #region Converter (IValueConverter)

        /// <summary>
        /// Uses the same type description as the image converter, so the tooltip text matches the
        /// label drawn in the header.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Any value that is not a ParameterDataType gives no tooltip.
            var dataType = value as ParameterDataType;
            if (dataType == null)
            {
                return null;
            }

            var diagramDataType = dataType.DiagramParameterType();
            var stockResources = dataType.Host.GetSharedExportedValue<StockDiagramUIResources>();
            var options = stockResources.GetTypeAssets(diagramDataType);

            return options.DescribeType(diagramDataType);
        }

        /// <summary>
        /// One-way only, like the image converter.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
        #endregion
    }
}

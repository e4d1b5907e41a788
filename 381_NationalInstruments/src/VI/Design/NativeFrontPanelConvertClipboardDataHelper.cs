/*
 * Turns pasted bitmaps and dropped image files into front panel image controls. Both paths end in
 * CreateImageControlPaletteString. It loads the ImageControl palette template, sizes its
 * ImageModel to the image's rounded size, sets the image source and serializes the result back to
 * a merge script string. Clipboard bitmaps are first encoded as BMP and then base64. Files are
 * converted from their path by ImageCommands.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Provides methods for converting clipboard data for front panel paste operations.
    /// </summary>
    public class NativeFrontPanelConvertClipboardDataHelper : PanelConvertClipboardDataHelper
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public NativeFrontPanelConvertClipboardDataHelper()
        {
            // Panel content copied within the product uses the VI panel format. External file
            // drags are also accepted.
            PanelClipboardDataFormat = VIPanelControl.ClipboardDataFormat;
            IsExternalFileDragSupported = true;
        }

        /*------------------------------------------Public Members-------------------------------------*/
        /// <inheritdoc/>
        public override IEnumerable<string> SupportedFileFormats
        {
            get
            {
                // Adds the image extensions after whatever formats the base helper supports.
                return base.SupportedFileFormats.Concat(_imageExtensions);
            }
        }

        /// <inheritdoc/>
        public override string GetUsablePaletteStringForFileType(ICompositionHost host, string fileExtension, string resourcePath)
        {
            // The match ignores case, so ".PNG" and ".png" both produce an image control.
            if (_imageExtensions.Contains(fileExtension, StringComparer.OrdinalIgnoreCase))
            {
                var imageSource = ImageCommands.ConvertFilePathToEmbeddedImage(resourcePath);
                var imageSize = GetRoundedSizeFromEmbeddedImage(imageSource);
                return CreateImageControlPaletteString(host, imageSource, imageSize);
            }
            // Extensions not in the image list give null, meaning no palette string for that file.
            return null;
        }

        /*------------------------------------------Protected Methods-------------------------------------*/
        /// <inheritdoc/>
        protected override MergeScript GetMergeScriptFromDataObject(ICompositionHost host, IDataObject dataObject)
        {
            MergeScript mergeScript = null;
            // Only bitmap clipboard content is handled here. Any other data returns a null merge
            // script.
            if (dataObject.GetDataPresent(NationalInstruments.Core.DataFormats.Bitmap))
            {
                var bitmapData = GetBitmapDataFromClipboard(dataObject);
                var imageSize = GetRoundedSizeFromBitmap(dataObject);
                mergeScript = MergeScript.FromString(CreateImageControlPaletteString(host, new SMEmbeddedImageSource(bitmapData), imageSize), host);
            }
            return mergeScript;
        }

        private string CreateImageControlPaletteString(ICompositionHost host, SMEmbeddedImageSource imageSource, Size imageSize)
        {
            string paletteString = null;
            // Returns null when the palette has no ImageControl entry, and then no image control
            // is produced.
            var paletteElement = VIPanelControl.GetFrontPanelPaletteElement(host, "ImageControl");
            if (paletteElement != null)
            {
                // Expects the template's first element to be an ImageModel. The cast throws
                // otherwise.
                var imageModel = (ImageModel)MergeScript.ElementsFromString(paletteElement.Target, host).First();
                imageModel.Width = (float)imageSize.Width;
                imageModel.Height = (float)imageSize.Height;
                imageModel.ImageSource = imageSource;

                // Serializes only the configured image model into the script text that is pasted
                // or dropped.
                paletteString = MergeScriptBuilder.Create(imageModel.ToEnumerable(), host)
                    .CreateResult(false)
                    .Script;
            }

            return paletteString;
        }

        private string GetBitmapDataFromClipboard(IDataObject dataObject)
        {
            var bitmap = dataObject.GetData(System.Windows.DataFormats.Bitmap) as System.Windows.Interop.InteropBitmap;
            using (var stream = new System.IO.MemoryStream())
            {
                // The bitmap is re-encoded as a single BMP frame, and the encoded bytes are
                // returned as a base64 string for SMEmbeddedImageSource.
                var encoder = new System.Windows.Media.Imaging.BmpBitmapEncoder();
                encoder.Frames.Add(System.Windows.Media.Imaging.BitmapFrame.Create(bitmap));
                encoder.Save(stream);
                return Convert.ToBase64String(stream.ToArray());
            }
        }

        private Size GetRoundedSizeFromBitmap(IDataObject dataObject)
        {
            var bitmap = dataObject.GetData(System.Windows.DataFormats.Bitmap) as System.Windows.Interop.InteropBitmap;
            // Math.Round uses midpoint-to-even, so a width of 100.4 gives 100, 100.5 gives 100,
            // and 101.5 gives 102.
            return new Size(Math.Round(bitmap.Width), Math.Round(bitmap.Height));
        }

        private Size GetRoundedSizeFromEmbeddedImage(SMEmbeddedImageSource imageSource)
        {
            var image = imageSource.CreateImage();
            return new Size(Math.Round(image.Width), Math.Round(image.Height));
        }

        /// <summary>
        /// These extensions are matched with the leading dot, as they appear in a file name.
        /// </summary>
        private static readonly string[] _imageExtensions = new string[] { ".png", ".bmp", ".jpg", ".jpeg", ".svg" };
    }
}

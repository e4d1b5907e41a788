using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    // Written new (no part declares it): the image commands' helpers that 362's boolean image content commands
    // and 381's panel clipboard conversion call.

    /// <summary>
    /// Helpers of the commands that put an image file into image models.
    /// </summary>
    public static class ImageCommands
    {
        /// <summary>
        /// Reads an image file (JPEG, PNG, BMP or vector art) into an embedded image.
        /// </summary>
        /// <param name="filePath">The image file.</param>
        /// <returns>The embedded image.</returns>
        /// <exception cref="UserVisibleException">The file can't be read or is no image.</exception>
        public static SMEmbeddedImageSource ConvertFilePathToEmbeddedImage(string filePath)
        {
            return SMEmbeddedImageSourceFactory.CreateFromFilePath(filePath);
        }

        /// <summary>
        /// Embeds the image of a file in each of the image models, in the caller's transaction.
        /// </summary>
        /// <param name="imageModels">The image models.</param>
        /// <param name="filePath">The image file.</param>
        /// <exception cref="UserVisibleException">The file can't be read or is no image; no model is changed.</exception>
        public static void SetEmbeddedImageDataOnModels(IEnumerable<ImageModel> imageModels, string filePath)
        {
            // The file is read once, before any model is changed, so a bad file leaves every model as it was.
            SMEmbeddedImageSource imageSource = ConvertFilePathToEmbeddedImage(filePath);
            foreach (ImageModel imageModel in imageModels)
            {
                imageModel.Source = imageSource;
            }
        }
    }
}

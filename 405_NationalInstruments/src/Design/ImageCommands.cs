using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    // Written new (no part declares it): the image commands' helpers that 362's boolean image content commands
    // and 381's panel clipboard conversion call, and the stretch mode commands of 219's URL image (IStretchableImage).

    /// <summary>
    /// Helpers of the commands that put an image file into image models.
    /// </summary>
    public static class ImageCommands
    {
        /// <summary>The parent of the stretch mode entries (it has no handler).</summary>
        public static readonly ICommandEx StretchModeCommand = new ShellSelectionRelayCommand(null)
        {
            LabelTitle = PlatformFramework.Resources.LocalizedStrings.ImageCommands_StretchCommandName,
            UniqueId = "NI.ImageCommands:StretchModeCommand"
        };

        /// <summary>Shows the selected images at their own size.</summary>
        public static readonly ICommandEx StretchModeNoneCommand = CreateStretchModeCommand(SMStretch.None);

        /// <summary>Scales the selected images to fit, keeping their aspect ratio.</summary>
        public static readonly ICommandEx StretchModeUniformCommand = CreateStretchModeCommand(SMStretch.Uniform);

        /// <summary>Scales the selected images to fill, keeping their aspect ratio (clipped).</summary>
        public static readonly ICommandEx StretchModeUniformToFillCommand = CreateStretchModeCommand(SMStretch.UniformToFill);

        /// <summary>Stretches the selected images to fill their bounds.</summary>
        public static readonly ICommandEx StretchModeFillCommand = CreateStretchModeCommand(SMStretch.Fill);

        private static ICommandEx CreateStretchModeCommand(SMStretch stretch)
        {
            return new ShellSelectionRelayCommand(ChangeStretchMode, CanChangeStretchMode)
            {
                LabelTitle = stretch.GetLocalizedEnumString(),
                UniqueId = "NI.ImageCommands:StretchMode" + stretch + "Command"
            }.SetParameter(stretch);
        }

        private static bool CanChangeStretchMode(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var images = selection.GetSelectedModels<IStretchableImage>().ToList();
            if (parameter is ICheckableCommandParameter checkable)
            {
                // Checked when every selected image has this entry's stretch.
                checkable.IsChecked = images.Count > 0 && images.All(image => image.Stretch == (SMStretch)parameter.Parameter);
            }
            return images.Count > 0;
        }

        private static void ChangeStretchMode(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var stretch = (SMStretch)parameter.Parameter;
            selection.GetSelectedModels<IStretchableImage>().TransactOnElements("Change stretch mode of image", image => image.Stretch = stretch);
        }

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

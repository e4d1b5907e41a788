using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using NationalInstruments.Core;
using NationalInstruments.PanelRuntime;

namespace NationalInstruments.Controls.Runtime
{
    /// <summary>
    /// This file contains code for converting a PictureDisplay value into a PictureDisplay selector.
    /// </summary>
    public class PictureDisplayImageConverter : IMultiValueConverter
    {
        /// <summary>
        /// Takes the Values collecting from PictureDisplay.PictureDisplayImageManager and
        /// converts them into the correct image source types
        /// </summary>
        /// <param name="values">The values being passed in from multibinding</param>
        /// <param name="targetType">Desired target type for binding</param>
        /// <param name="parameter">Converter parameter</param>
        /// <param name="culture">Converter culture</param>
        /// <returns>The source of the image needed</returns>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // The multibinding must supply values in this order: display kind, index, path
            // resolver, image collection; the casts on 0, 1 and 3 throw if a slot holds the wrong
            // type.
            var type = (PictureDisplay)values[0];
            int index = (int)values[1];
            // The resolver uses "as", so a missing or wrong resolver yields null and is reported
            // as binding not ready instead of throwing.
            IRuntimePathResolver resolver = values[2] as IRuntimePathResolver;
            var imageInfos = (ImageInfoCollection)values[3];

            // If any of the values are necessary for resolving the encoded image name and bad then return a broken image source
            if (type == PictureDisplay.NoPicture || imageInfos == null || resolver == null)
            {
                // No picture, no collection or no resolver all mean the binding has not settled
                // yet, so a broken image is shown and logged with an empty name.
                return SetBrokenImage(string.Empty, ResolveEncodedNameResult.BindingNotReady);
            }

            // Check whether the index is out of range in the collection
            if (index < 0 || index >= imageInfos.Count)
            {
                // An index equal to Count is also out of range; for three images only 0, 1 and 2
                // resolve.
                return SetBrokenImage(string.Empty, ResolveEncodedNameResult.IndexOutOfRange);
            }

            // Retrieve the image info from the collection
            var imageInfo = imageInfos[index];

            // Check for empty strings for image information
            if (string.IsNullOrEmpty(imageInfo.ImageEncodedName) || string.IsNullOrEmpty(imageInfo.ImageRelativeToComponent))
            {
                // Both the encoded name and the component-relative part are required by the
                // resolver, so either being null or empty gives a broken image.
                return SetBrokenImage(imageInfo.ImageEncodedName, ResolveEncodedNameResult.EncodedNameEmpty);
            }

            // Resolve the encoded name to a file path
            string runtimePath = resolver.GetRuntimePath(imageInfo.ImageEncodedName, imageInfo.ImageRelativeToComponent);

            // Check if the path resolver succeeded. If it didn't, return a broken image source
            if (runtimePath == null)
            {
                // A null path means the name could not be found, which is logged separately from
                // an exception while loading.
                return SetBrokenImage(imageInfo.ImageEncodedName, ResolveEncodedNameResult.EncodedNameNotFound);
            }

            // Resolve the path and return the SVG image source type
            try
            {
                // Any catchable failure while reading or decoding the file falls to the broken
                // image instead of breaking the binding.
                var imageSource = (ImageSource)SMEmbeddedImageSourceFactory.CreateFromFilePath(runtimePath).CreateImage();
                // Success is logged only after the image was created, so a logged path is one that
                // actually loaded.
                ControlsRuntimeEventSource.Log.ResolveEncodedNameToPath(imageInfo.ImageEncodedName, runtimePath, ResolveEncodedNameResult.NoError);
                return imageSource;
            }
            catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
            {
                return SetBrokenImage(imageInfo.ImageEncodedName, ResolveEncodedNameResult.Exception);
            }
        }

        /// <summary>
        /// Sets the image that is returned in the case that the encoded image name cannot be resolved.
        /// </summary>
        /// <param name="imageName">The image's name.</param>
        /// <param name="resolutionMessage">The message corresponding to the resolution of the image name given.</param>
        /// <returns>The broken image instance.</returns>
        private static ImageSource SetBrokenImage(string imageName, ResolveEncodedNameResult resolutionMessage)
        {
            // Every failure path is logged with an empty runtime path, keeping failures
            // distinguishable from successes in the event log.
            ControlsRuntimeEventSource.Log.ResolveEncodedNameToPath(imageName, string.Empty, resolutionMessage);
            // All failures return the one shared broken-image instance.
            return BrokenImage.Instance.Image;
        }

        /// <summary>
        /// Converts a PictureDisplay Value and a PictureDisplay image selector back into the desired values.
        /// </summary>
        /// <param name="value">The value to be converted back.</param>
        /// <param name="targetTypes">Target types for the value to be converted back. Casting should occur based on this array.</param>
        /// <param name="parameter">Converter parameter</param>
        /// <param name="culture">Converter culture</param>
        /// <returns>The c# type that the pointer references</returns>
        /// <exception cref="System.NotImplementedException"></exception>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            // The binding is one-way; any attempt to write back throws.
            throw new NotImplementedException();
        }
    }
}

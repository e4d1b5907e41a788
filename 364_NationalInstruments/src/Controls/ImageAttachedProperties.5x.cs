using System;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Core;

namespace NationalInstruments.Controls
{
    /// <summary>
    ///     The image attached properties.
    /// </summary>
    // PRQA S 1040 ++
    public static class ImageAttachedProperties
    {
        /// <summary>
        ///     The embedded image data property.
        /// </summary>
        public static readonly DependencyProperty EmbeddedImageDataProperty = DependencyProperty.RegisterAttached(
            "EmbeddedImageData",
            typeof(string),
            typeof(ImageAttachedProperties),
            new PropertyMetadata(null, OnEmbeddedImageDataChanged));

        /// <summary>
        ///     The embedded svg data property.
        /// </summary>
        public static readonly DependencyProperty EmbeddedSvgDataProperty = DependencyProperty.RegisterAttached(
            "EmbeddedSvgData",
            typeof(string),
            typeof(ImageAttachedProperties),
            new PropertyMetadata(null, OnEmbeddedSvgDataChanged));

        /// <summary>
        ///     The nineGrid data property.
        /// </summary>
        public static readonly DependencyProperty NineGridDataProperty = DependencyProperty.RegisterAttached(
            "NineGridData",
            typeof(Uri),
            typeof(ImageAttachedProperties),
            new PropertyMetadata(null, OnNineGridDataChanged));

        /// <summary>
        ///     Gets the embedded image data.
        /// </summary>
        /// <param name="obj">The DepondecyObject.</param>
        /// <returns>Returns the embedded image data.</returns>
        public static string GetEmbeddedImageData(Image obj)
        {
            return (string)obj.GetValue(EmbeddedImageDataProperty);
        }

        /// <summary>
        ///     Sets the embedded image data.
        /// </summary>
        /// <param name="obj">The DepondecyObject.</param>
        /// <param name="value">The embedded image data.</param>
        public static void SetEmbeddedImageData(Image obj, string value)
        {
            obj.SetValue(EmbeddedImageDataProperty, value);
        }

        /// <summary>
        ///     Gets the embedded SVG data.
        /// </summary>
        /// <param name="obj">The DepondecyObject.</param>
        public static string GetEmbeddedSvgData(Image obj)
        {
            return (string)obj.GetValue(EmbeddedSvgDataProperty);
        }

        /// <summary>
        ///     Sets the embedded svg data.
        /// </summary>
        /// <param name="obj">The DepondecyObject.</param>
        /// <param name="value">The embedded svg image data.</param>
        public static void SetEmbeddedSvgData(Image obj, string value)
        {
            obj.SetValue(EmbeddedSvgDataProperty, value);
        }

        /// <summary>
        ///     Gets the nineGrid data.
        /// </summary>
        /// <param name="image">The <see cref="Image" />.</param>
        /// <returns>The URI.</returns>
        public static Uri GetNineGridData(Image image)
        {
            return (Uri)image.GetValue(NineGridDataProperty);
        }

        /// <summary>
        ///     Sets the nine grid half image URI.
        /// </summary>
        /// <param name="image">The image.</param>
        /// <param name="value">The value.</param>
        public static void SetNineGridData(Image image, Uri value)
        {
            image.SetValue(NineGridDataProperty, value);
        }

        /// <summary>
        /// An empty or null string clears Source. Any other value is rendered into a new image each
        /// time it changes.
        /// </summary>
        private static void OnEmbeddedSvgDataChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var image = d as Image;
            if (image != null)
            {
                var svgData = (string)e.NewValue;
                if (string.IsNullOrEmpty(svgData))
                {
                    image.Source = null;
                    return;
                }

                var svgImage = new EmbeddedDrawingImage(svgData);
                image.Source = svgImage.CreateImage();
            }
        }

        /// <summary>
        /// Only null clears Source. An empty string is still passed to PlatformImage.CreateFromXml.
        /// </summary>
        private static void OnEmbeddedImageDataChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var image = d as Image;
            if (image != null)
            {
                string xml;
                if ((xml = (string)e.NewValue) == null)
                {
                    image.Source = null;
                    return;
                }

                image.Source = PlatformImage.CreateFromXml(xml);
            }
        }

        /// <summary>
        /// A null Uri clears Source. Otherwise the nine-grid resource is loaded again on every
        /// change.
        /// </summary>
        private static void OnNineGridDataChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var image = d as Image;
            if (image != null)
            {
                Uri nineGridUri;
                if ((nineGridUri = (Uri)e.NewValue) == null)
                {
                    image.Source = null;
                    return;
                }

                var nineGridImage = NineGridParsing.LoadToImage(nineGridUri);
                image.Source = nineGridImage.Image;
            }
        }
    }
}
// PRQA S 1040 --

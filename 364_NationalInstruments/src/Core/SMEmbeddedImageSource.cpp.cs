using System;

namespace NationalInstruments.Core
{
    /// <summary>
    /// An embedded image.
    /// </summary>
    public class SMEmbeddedImageSource
    {
        private readonly string _imageData;

        /// <summary>
        /// Initializes a new instance of the <see cref="SMEmbeddedImageSource"/> class.
        /// </summary>
        /// <param name="imageData">The image data.</param>
        public SMEmbeddedImageSource(string imageData)
        {
            // This is not checked for null, but Equals and GetHashCode call methods on it. It must
            // be non-null for any instance used in comparisons or as a key.
            _imageData = imageData;
        }

        /// <summary>
        /// Creates the image.
        /// </summary>
        /// <returns>The created image.</returns>
        public virtual PlatformImage CreateImage()
        {
            // The XML is handed to CreateFromXml on every call; nothing is cached here.
            return PlatformImage.CreateFromXml(ImageData);
        }

        /// <summary>
        /// Gets the image data.
        /// </summary>
        /// <value>The image data.</value>
        public string ImageData
        {
            get { return _imageData; }
        }

        /// <summary>
        /// Determines whether the specified <see cref="System.Object"/> is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="System.Object"/> to compare with this instance.</param>
        /// <returns>Indication as to whether the <see cref="System.Object"/> is equal to this instance.</returns>
        public override bool Equals(object obj)
        {
            var imgSource = obj as SMEmbeddedImageSource;
            // This is an ordinal comparison of the data strings. The as-cast also accepts
            // subclasses, so a derived source with the same data counts as equal.
            return imgSource != null && imgSource.ImageData.Equals(ImageData);
        }

        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        /// <returns>The hash code.</returns>
        public override int GetHashCode()
        {
            return ImageData.GetHashCode();
        }
    }
}

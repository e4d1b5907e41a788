using System;

namespace NationalInstruments.Core
{
    /// <summary>
    /// The <see cref="PlatformImage"/> used to represent an unrecoverable image
    /// </summary>
    public static class BrokenImage
    {
        private static PlatformImage _brokenImage;

        /// <summary>
        /// The singleton instance
        /// </summary>
        public static PlatformImage Instance
        {
            get
            {
                // Lazy load without a lock: concurrent first reads may each load the image, and
                // the last write wins.
                if (_brokenImage == null)
                {
                    _brokenImage = NineGridParsing.LoadToImage(BrokenImagePath);
                }
                return _brokenImage;
            }
        }

        /// <summary>
        /// The static location of the broken image, which is different from the image for a missing reference
        /// </summary>
        public static readonly Uri BrokenImagePath =
            new Uri("pack://application:,,,/NationalInstruments.Core;component/Resources/Images/MissingImage.xml");
    }
}

/*
 * Wraps a system image component for display, with an optional replacement title and a flag that
 * marks the image as the one currently installed.
 */
using System.Globalization;
using NationalInstruments.RemoteConfiguration.Wpf.Resources;
using NationalInstruments.SystemConfiguration;

namespace NationalInstruments.RemoteConfiguration.Wpf.Software
{
    internal class SystemImageChoice
    {
        private readonly string _customTitle;

        public SystemImageChoice(SoftwareComponent systemImage, string customTitle = null)
        {
            SystemImage = systemImage;
            _customTitle = customTitle;
        }

        public SoftwareComponent SystemImage { get; }

        public string Title
        {
            get
            {
                // The custom title, when given, wins over the component's own title.
                var title = _customTitle ?? SystemImage.Title;

                if (!IsCurrentlyInstalled)
                {
                    return title;
                }

                // An installed image gets the localized "currently installed" marker appended
                // after one space.
                return string.Format("{0} {1}", title, LocalizedResources.SystemImage_CurrentlyInstalled);
            }
        }

        public bool IsCurrentlyInstalled { get; set; }

        public string Description => SystemImage?.Description;

        public string Version => string.Format(
            CultureInfo.CurrentCulture,
            LocalizedResources.SystemImage_Version,
            SystemImage.Version);

        /// <summary>
        /// Description and ShouldShowVersion give null and false when SystemImage is null.
        /// </summary>
        public bool ShouldShowVersion => !string.IsNullOrEmpty(SystemImage?.Version);

        public bool IsBaseSystemImage => SystemImage.ComponentType == ComponentType.BaseSystemImage;
    }
}

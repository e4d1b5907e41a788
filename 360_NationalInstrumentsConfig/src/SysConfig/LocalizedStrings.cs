using NationalInstruments.Config.ObjectModel;
using System.Globalization;

namespace NationalInstruments.Config.SysConfig
{
    /// <summary>
    /// This class publicly exposes localized strings for use in XAML.  Each string
    /// used in the XAML UI is accessed through the StringLibrary property of this class.
    /// </summary>
    public class LocalizedStrings : ILocalizationSource
    {
        /// <summary>
        /// The parameterless constructor lets XAML create this class as a resource.
        /// </summary>
        public LocalizedStrings()
        {
        }

        /// <summary>
        /// A single static StringLibrary is shared by all instances, so every XAML binding reads
        /// the same culture.
        /// </summary>
        private static StringLibrary stringLibrary = new StringLibrary();
        public StringLibrary StringLibrary
        {
            get { return stringLibrary; }
        }

        /// <summary>
        /// Forwards property to StringLibrary, needed for ILocalizationSource
        /// and XAML localization sources.
        /// </summary>
        public CultureInfo Culture
        {
            get { return StringLibrary.Culture; }
        }

        /// <summary>
        /// Forwards property to StringLibrary, needed for ILocalizationSource
        /// and XAML localization sources.
        /// </summary>
        public System.Resources.ResourceManager ResourceManager
        {
            get { return StringLibrary.ResourceManager; }
        }
    }
}

using System.Globalization;
using System.Resources;
using NationalInstruments.Config.ObjectModel;

namespace NationalInstruments.Config.NetworkConfig
{
    /// <summary>
    /// LocalizedStrings instance that can used as an
    /// ApplicationLevelResource object that can interface
    /// with the WPF app
    /// </summary>
    public class LocalizedStrings : ILocalizationSource
    {
        /// <summary>
        /// One shared StringLibrary serves every LocalizedStrings instance, so Culture and
        /// ResourceManager are the same across all of them.
        /// </summary>
        static StringLibrary stringLibrary = new StringLibrary();

        /// <summary>
        /// Parameterless constructor keeps the class usable as a resource declared in XAML.
        /// </summary>
        public LocalizedStrings()
        {
        }

        public StringLibrary StringLibrary
        {
            get
            {
                return stringLibrary;
            }
        }

        public CultureInfo Culture
        {
            get { return StringLibrary.Culture; }
        }

        public ResourceManager ResourceManager
        {
            get { return StringLibrary.ResourceManager; }
        }
    }
}

/*
 * Supplies localized text for binding: the StringLibrary instance plus the Culture and
 * ResourceManager read from the static TimeSync.StringLibrary members.
 */
using System.Globalization;
using System.Resources;
using NationalInstruments.Config.ObjectModel;

namespace NationalInstruments.Config.TimeSync
{
    public class LocalizedStrings : ILocalizationSource
    {
        #region public properties

        public StringLibrary StringLibrary { get { return stringLibrary; } }

        /// <summary>
        /// Static, so every LocalizedStrings instance returns the same StringLibrary object.
        /// </summary>
        static StringLibrary stringLibrary = new StringLibrary();

        public CultureInfo Culture
        {
            get { return TimeSync.StringLibrary.Culture; }
        }

        public ResourceManager ResourceManager
        {
            get { return TimeSync.StringLibrary.ResourceManager; }
        }

        #endregion
    }
}

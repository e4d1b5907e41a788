using System;
using NationalInstruments.LicenseManagement.Engine;
using NationalInstruments.LicenseManagement.EngineInterface;
using System.Xml;

namespace NationalInstruments.LicenseManagement.UI.Common
{
    static class UserPreferences
    {
        /// <summary>
        /// The path is read once, when the class is first used, and stays fixed for the life of the
        /// process.
        /// </summary>
        public static readonly string UserPreferenceFile = LicensingEngine.UserPreferencesFile;

        /// <summary>
        /// Create the User Preferences file.
        /// </summary>
        public static void CreateUserPreferencesFile()
        {
            try
            {
                string userPreferencesFile = UserPreferenceFile;

                // Creates a formatted stream. Will overwrite the file 
                // if it already exists. If not it will create it automatically
                var settings = new XmlWriterSettings();
                settings.Indent = true;
                // XmlWriter.Create overwrites any existing file, which would discard all stored
                // preferences.
                using (var writer = XmlWriter.Create(userPreferencesFile, settings))
                {
                    writer.WriteStartDocument();
                    writer.WriteStartElement("UserPreferences");
                    // The empty section is required, because the other readers navigate to
                    // UserPreferences/NeedsAttentionUserPreferences without checking for it.
                    writer.WriteStartElement("NeedsAttentionUserPreferences");
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                }
            }
            catch (Exception ex)
            {
                Logger.LogException("Failed to create the User Preferences file. Error: {0}", ex);
            }
        }
    }
}

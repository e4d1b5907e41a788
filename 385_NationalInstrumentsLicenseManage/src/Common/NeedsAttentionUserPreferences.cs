using System;
using System.Collections.Generic;
using System.IO;
using NationalInstruments.LicenseManagement.Engine;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.LicenseManagement.UI.Common
{
    /// <summary>
    /// A simple class to hold the relevant user preference components.
    /// </summary>
    class UserPreferenceData
    {
        /// <summary>
        /// The name of Component.
        /// </summary>
        public string ComponentName { get; private set; }

        /// <summary>
        /// The version of Component.
        /// </summary>
        public string ComponentVersion { get; private set; }

        /// <summary>
        /// indicates whether the license associated with this component was a backup license.
        /// </summary>
        public bool IsFromBackupLicense { get; private set; }

        /// <summary>
        /// The number of days remaining until component expires.
        /// </summary>
        public int DaysTillExpiration { get; private set; }

        /// <summary>
        /// Initialize the user preference data.
        /// </summary>
        public UserPreferenceData(string componentName,
            string componentVersion,
            bool isFromBackupLicense,
            int daysTillExpiration
            )
        {
            ComponentName = componentName;
            ComponentVersion = componentVersion;
            IsFromBackupLicense = isFromBackupLicense;
            DaysTillExpiration = daysTillExpiration;
        }
    }

    /// <summary>
    /// A static class housing the functions for working with the "NeedsAttentionUserPreferences" section of the
    /// user preferences file.
    /// 
    /// This class is NOT thread safe and cannot service multithreaded calls.
    /// </summary>
    static class NeedsAttentionUserPreferences
    {
        /// <summary>
        /// Add the wizardLicenseInfo to the user preferences, if it doesn't already exist.
        /// </summary>
        /// <param name="wizardLicenseInfo">the wizardLicenseInfo to store in the file.</param>
        public static void AddWizardLicenseInfo(WizardLicenseInfo wizardLicenseInfo)
        {
            // Create the file if it doesn't exist.
            if (!File.Exists(UserPreferences.UserPreferenceFile))
            {
                // Creation failures are only logged, so the Load below can still throw and is
                // caught there.
                UserPreferences.CreateUserPreferencesFile();
            }

            try
            {
                // The file is read, changed and fully rewritten on each call; concurrent callers
                // can lose each other's writes.
                XDocument userPreferencesFile = XDocument.Load(UserPreferences.UserPreferenceFile);

                // If the expected root or section is missing, this throws or yields null, and the
                // exception is logged without saving.
                XElement needsAttentionElement = userPreferencesFile.Element("UserPreferences")
                    .Element("NeedsAttentionUserPreferences");

                // Get the list of items currently in the file that are the same as the wizardData provided.
                List<XElement> matchingItemsInFile = FindElementsForWizardLicenseInfo(userPreferencesFile, wizardLicenseInfo);

                foreach (var component in wizardLicenseInfo.ComponentList)
                {
                    // The element layout and the upper-case "TRUE"/"FALSE" text must stay
                    // identical to what FindElementsForWizardLicenseInfo compares against.
                    XElement componentElement = new XElement("Component", new[]
                    {
                        new XElement("Name", component.Item1),
                        new XElement("Version", component.Item2),
                        new XElement("IsFromBackupLicense", wizardLicenseInfo.LicensingStatus.Equals(LicensingStatus.Backup).ToString().ToUpperInvariant()),
                        new XElement("DaysTillExpiration", wizardLicenseInfo.AvailableDays)
                    });

                    // DeepEquals also compares DaysTillExpiration, so a stored entry with an older
                    // day count is not a match and a second entry is added beside it.
                    if (!matchingItemsInFile.Any(componentInFile => XNode.DeepEquals(componentInFile, componentElement)))
                    {
                        needsAttentionElement.Add(componentElement);
                    }
                }

                userPreferencesFile.Save(UserPreferences.UserPreferenceFile);
            }
            catch (Exception e)
            {
                Logger.LogException("Failed to add license info to the user preferences file. Error: {0}", e);
            }
        }

        /// <summary>
        /// Find the entries in the file that match the provided wizard info.
        /// </summary>
        /// <param name="wizardLicenseInfo">the information to look for</param>
        public static List<UserPreferenceData> FindComponentsForWizardLicenseInfo(WizardLicenseInfo wizardLicenseInfo)
        {
            var results = new List<UserPreferenceData>();
            try
            {
                if (File.Exists(UserPreferences.UserPreferenceFile))
                {
                    XDocument userPreferencesFile = XDocument.Load(UserPreferences.UserPreferenceFile);
                    // XDocument.Load throws rather than returning null, so failures arrive at the
                    // catch block instead.
                    if (userPreferencesFile != null)
                    {
                        var matchingItems = FindElementsForWizardLicenseInfo(userPreferencesFile, wizardLicenseInfo);
                        foreach (var matchingItem in matchingItems)
                        {
                            var componentName = matchingItem.Element("Name").Value;
                            var componentVersion = matchingItem.Element("Version").Value;

                            bool isFromBackupLicense;
                            int daysUntilExpiration;
                            // bool.TryParse is case-insensitive, so the upper-case "TRUE"/"FALSE"
                            // written on save parses; entries that fail to parse are skipped
                            // silently.
                            if (bool.TryParse(matchingItem.Element("IsFromBackupLicense").Value, out isFromBackupLicense) &&
                                int.TryParse(matchingItem.Element("DaysTillExpiration").Value, out daysUntilExpiration))
                            {
                                results.Add(new UserPreferenceData(componentName, componentVersion, isFromBackupLicense, daysUntilExpiration));
                            }
                        }
                    }
                    else
                    {
                        Logger.AssertMessage("Failed to load user preferences file.");
                    }
                }
            }
            catch (Exception e)
            {
                Logger.LogException("Failed to find components in user preferences file. Error: {0}", e);
            }
            return results;
        }

        /// <summary>
        /// Remove the entries from the user preferences that are related to the given wizard information.
        /// </summary>
        /// <param name="wizardLicenseInfo">the wizard information</param>
        public static void RemoveComponentsForWizardLicenseInfo(WizardLicenseInfo wizardLicenseInfo)
        {
            try
            {
                // Unlike the other methods, this does not check the file exists first; a missing
                // file is logged as an exception.
                XDocument userPreferencesFile = XDocument.Load(UserPreferences.UserPreferenceFile);
                if (userPreferencesFile != null)
                {
                    // The matches are materialized into a list before this loop, so removing
                    // elements while iterating is safe.
                    foreach (var matchingElement in FindElementsForWizardLicenseInfo(userPreferencesFile, wizardLicenseInfo))
                    {
                        matchingElement.Remove();
                    }
                    // Saving happens even when nothing matched, which rewrites the file unchanged.
                    userPreferencesFile.Save(UserPreferences.UserPreferenceFile);
                }
            }
            catch (Exception e)
            {
                Logger.LogException("Failed to remove components from user preferences file. Error: {0}", e);
            }
        }

        /// <summary>
        /// Find the XElements of the user preferences XML item that match the given wizard license information.
        /// </summary>
        /// <param name="userPreferencesDocument">the XDocument of the user preferences file.</param>
        /// <param name="wizardLicenseInfo"> the wizard info to look for</param>
        private static List<XElement> FindElementsForWizardLicenseInfo(XContainer userPreferencesDocument, WizardLicenseInfo wizardLicenseInfo)
        {
            // A missing "UserPreferences" root makes this throw; only a missing section is
            // tolerated and gives an empty result.
            XElement needsAttentionElement = userPreferencesDocument.Element("UserPreferences")
                .Element("NeedsAttentionUserPreferences");

            var resultElements = new List<XElement>();
            if (needsAttentionElement != null)
            {
                foreach (var component in wizardLicenseInfo.ComponentList)
                {
                    // Only the first match per component is returned, so duplicate entries with
                    // different day counts are left behind by
                    // RemoveComponentsForWizardLicenseInfo.
                    var matchingElement = needsAttentionElement.Elements("Component").FirstOrDefault(
                        c => c.Element("Name").Value == component.Item1
                        && c.Element("Version").Value == component.Item2
                        && c.Element("IsFromBackupLicense").Value == wizardLicenseInfo.LicensingStatus.Equals(LicensingStatus.Backup).ToString().ToUpperInvariant());
                    if (matchingElement != null)
                    {
                        resultElements.Add(matchingElement);
                    }
                }
            }
            return resultElements;
        }
    }
}

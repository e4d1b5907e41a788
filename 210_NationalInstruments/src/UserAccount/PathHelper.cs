/*
 * Resolves a per-user folder under local application data, creates it if it is absent, and builds
 * file paths inside it.
 */
using System;
using System.IO;

namespace NationalInstruments.UserAccount
{
    internal static class PathHelper
    {
        public static string GetAppDataPath()
        {
            string appDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "National Instruments", "UserAccount");
            // CreateDirectory does nothing when the folder already exists, so repeated calls don't
            // fail.
            Directory.CreateDirectory(appDataPath);
            return appDataPath;
        }
        public static string GetAppDataFilePath(string fileName)
        {
            return Path.Combine(GetAppDataPath(), fileName);
        }
    }
}

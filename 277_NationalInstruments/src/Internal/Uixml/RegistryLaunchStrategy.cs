using System.IO;
using Microsoft.Win32;

namespace NationalInstruments.Internal.Uixml
{
    /// <summary>
    /// Resolves the apps that item commands launch from the registry: each app is a key named after its
    /// app ID under <see cref="AppsKeyPath"/> (the current user's first, then the machine's), and its
    /// parameters (Path, ...) are that key's values. The tree names no key, so the path is chosen.
    /// </summary>
    public class RegistryLaunchStrategy : ILaunchStrategy
    {
        public const string AppsKeyPath = @"Software\Uixml\Apps";

        /// <inheritdoc/>
        public string LookupAppParameter(string appID, string name)
        {
            foreach (var hive in new[] { Registry.CurrentUser, Registry.LocalMachine })
            {
                using (var key = hive.OpenSubKey(AppsKeyPath + "\\" + appID))
                {
                    var value = key == null ? null : key.GetValue(name);
                    if (value != null)
                    {
                        return value.ToString();
                    }
                }
            }
            return null;
        }

        /// <inheritdoc/>
        public bool IsValidPath(string path)
        {
            return !string.IsNullOrEmpty(path) && File.Exists(path);
        }
    }
}

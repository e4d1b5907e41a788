using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Security;
using System.Reflection;

using System.Xml;
using System.Text.RegularExpressions;

namespace NationalInstruments
{
    /// <summary>
    /// Provides access to functionality that allows you to detect and launch help.  This
    /// class is exposed as a COM component so that it may be referenced by the web-based
    /// installer package.  It should not be included in any install packages other than
    /// the installer package because it may cause the registration of Measurement Studio
    /// components to fail due to access rights problems.  Therefore, it should not be
    /// under source control.
    /// </summary>
    [ComVisible(true)]
    [Guid("3B5B0D2B-D2A6-4503-9BF9-FEB2EEACBF83")]
    [ProgId("NationalInstruments.Help2")]
    public class Help2 : Win32.IObjectSafety, Win32.IObjectWithSite
    {
        private const int SupportedSafety = 3;
        private const uint SafetyNoError = 0;
        private const uint SafetyInvalidSafetyOption = 0x80004005;
        private nint _site;

        // these values need to be kept in synch with the keys Visual Studio is using for
        // our MSDNVSHelpMember2005 package node in Microsoft.Ni.VContentInst.vbs

        // Example:
        // Software\Microsoft\VisualStudio\8.0\Help key has value names:
        //   "ms-help://MS.MSNDNQTR.2006FEB.1033/"
        //   "ms-help://MS.MSNDN.2006FEB.1033/"
        //   "ms-help://MS.MSNDNQFE.2006OCT.1033?DevLang=CSharp&amp;LangVerH3=CS&amp;LangVerH2=CS"

        // example key: Software\Microsoft\VisualStudio\8.0
        private const string YearKey = "Year";
        private const string MonthKey = "Month";
        private static readonly Regex MsdnPrefixMatcher =
            new Regex(@"^ms-help://MS\.MSDN[^\.]*\.(?<" + YearKey + ">\\d{4})(?<" + MonthKey + ">[^\\.]*)\\..*$",
                RegexOptions.IgnoreCase);

        private static readonly Regex MsdnVersionMatcher =
            new Regex(@"^(\d+)\.(\d+)$");

        private static readonly Regex MStudioDotNetPathMatcher =
            new Regex(@"^(.+)(DotNET\\Assemblies\\Current\\?)$");

        // use indexing month starting by 1
        private static readonly string[] Months =
        {
            "jan", "feb", "mar", "apr", "may", "jun",
            "jul", "aug", "sep", "oct", "nov", "dec"
        };

#pragma warning disable 414
        private const string VsRegistryHelpPath = @"Software\Microsoft\VisualStudio\{0}\Help";
        private static string GetVsRegistryHelpPath(string version)
        {
            return string.Format(CultureInfo.InvariantCulture, VsRegistryHelpPath, version);
        }

        private const string VsRegistryPathBase = @"Software\Microsoft\VisualStudio";
        private static string GetVsRegistryPathBase()
        {
            return string.Format(CultureInfo.InvariantCulture,
                VsRegistryPathBase);
        }

        private const string VsHelpStoreRegistryKey = @"Software\Microsoft\Help\v1.0";
        private const string VsHelpStoreRegistryValueName = "LocalStore";

        private const string VsHelpStore2RegistryKey = @"Software\Microsoft\Help\v2.0\Catalogs\VisualStudio11";
        private const string VsHelpStore2RegistryValueName = "LocationPath";
        
        private const string MStudioRegistryPathBase = @"Software\National Instruments\Measurement Studio";
        private static string GetMStudioRegistryPathBase()
        {
            return string.Format(CultureInfo.InvariantCulture,
                MStudioRegistryPathBase);
        }

        private const string MStudioRegistryHelpKey = @"DotNET\Help";
        private const string MStudioInstallDirKey = "InstallDir";

        private const string MStudioExamplesDirValueName = "DocsDir";

        private static string GetMStudioExampleKey(string version)
        {
            return string.Format(CultureInfo.InvariantCulture,
                @"{0}\{1}", MStudioRegistryPathBase, version);
        }

        // HW ins Path
        private const string HWInstallDirKey = "HWDirectory";
        // Versions
        private const string MStudio70Version = "7.0";

        private const string MStudioCommonDotNetPath = @"DotNET\ClassLibraries\Common";
        private const string MStudioComponentCorePath = @"Components\Core";
        private const string MStudioMshcPath = @"content\National Instruments\store";
        private const string MStudioMshc2Path = @"ContentStore\en-US";
        private const string EditionInstalledKey = "EditionInstalled";

        // Example paths
        private const string MStudioExamplesDotNetPath =
            "DotNET" + @"\" + "Examples";

        // security settings
        private const string SecuritySettingsKey = @"NIHelp2\UnlockSettings";
        private static string GetHelp2SecuritySettingsRegistryKey()
        {
            return string.Format(CultureInfo.InvariantCulture,
                @"{0}\{1}", MStudioRegistryPathBase, SecuritySettingsKey);
        }
        private const string LaunchExampleValueName = "LaunchExample";
        private const int LaunchExampleEnabledValue = 1;

        // file extensions
        private const string HxsExtension = ".hxs";
        private const string ChmExtension = ".chm";

        // These two values are in the format of the NI_HELP or NI_HW_HELP
        // variable
        private const string MStudioHelpComponent = "{0}.HxS";
        private const string MshcFileRegex = @"^({0}\.\d+)\.mshc$";

        // Old guid that is no longer used
        private const string OldGuidToKill = "90C87CBB-229D-4C32-A609-48D598C2E284";

        // Compatibility Mode values
        private const string IEActiveXCompatibilityRegistryKey = @"SOFTWARE\Microsoft\Internet Explorer\ActiveX Compatibility";
        private const string CompatibilityFlagValueString = "Compatibility Flags";
        private const int CompatibilityFlagValue = 0x00000400;  // Compatibility Flag

        // This is the guid that must be kept in synch with the guid in VsContentInst.vbs
        private const string NewGuid = "3B5B0D2B-D2A6-4503-9BF9-FEB2EEACBF83";

        private const string AlternateClsIDValueString = "AlternateCLSID";
        private const string TreatAsRegistryKeyString = "TreatAs";
        private const string MStudioString = "Measurement Studio";
#pragma warning restore 414

        private int _safetyOptions;

        static private nuint HKEY_LOCAL_MACHINE = new UIntPtr(0x80000002);

        static private int KEY_READ = 0x20019;
        static private int KEY_WOW64_64KEY = 0x0100;

        static private int ERROR_MORE_DATA = 234;

        [DllImport("advapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        static extern int RegQueryValueEx(nuint hKey, string lpValueName, int lpReserved, out uint lpType, StringBuilder lpData, ref uint lpcbData);

        [DllImport("advapi32.dll", CharSet = CharSet.Auto)]
        static extern int RegOpenKeyEx(nuint hKey, string subKey, int ulOptions, int samDesired, out nuint hkResult);

        [DllImport("advapi32.dll", SetLastError = true)]
        static extern int RegCloseKey(nuint hKey);

        /// <summary>
        /// Initializes a new <see cref="Help2"/> instance.
        /// </summary>
        public Help2()
        {
            _safetyOptions = 0;
        }

        /// <summary>
        /// Finalizes a <see cref="Help2"/> instance.
        /// </summary>
        ~Help2()
        {
            // Releases the stored site pointer and clears it.
            if (_site != IntPtr.Zero)
            {
                Marshal.Release(_site);
                _site = IntPtr.Zero;
            }
        }

        /// <summary>
        /// Gets the supported and enabled safety options for the component.
        /// </summary>
        /// <param name="riid">The IID of the interface that the client is requesting.</param>
        /// <param name="pdwSupportedOptions">The supported safety options.</param>
        /// <param name="pdwEnabledOptions">The enabled safety options.</param>
        /// <returns>An HRESULT.</returns>
        uint Win32.IObjectSafety.GetInterfaceSafetyOptions(ref Guid riid,
            ref int pdwSupportedOptions, ref int pdwEnabledOptions)
        {
            pdwSupportedOptions = SupportedSafety;
            pdwEnabledOptions = _safetyOptions;
            return SafetyNoError;
        }

        /// <summary>
        /// Sets the requested safety options for the component.
        /// </summary>
        /// <param name="riid">
        /// The IID of the interface to which the safety settings apply.
        /// </param>
        /// <param name="dwOptionSetMask">
        /// A mask that indicates the options to be set.
        /// </param>
        /// <param name="dwEnabledOptions">The enabled safety options.</param>
        /// <returns>An HRESULT.</returns>
        uint Win32.IObjectSafety.SetInterfaceSafetyOptions(ref Guid riid,
            int dwOptionSetMask, int dwEnabledOptions)
        {
            // A mask bit outside the two supported bits rejects the whole request, and the current
            // options stay unchanged.
            if ((dwOptionSetMask & unchecked((int)(~SupportedSafety))) > 0)
            {
                return SafetyInvalidSafetyOption;
            }
            // Clears the bits named in the mask, then sets those bits that are both in the mask
            // and enabled; bits outside the mask keep their current state. Example: current 1,
            // mask 2, enabled 2 gives 3.
            _safetyOptions = _safetyOptions & ~dwOptionSetMask | dwOptionSetMask & dwEnabledOptions;
            return SafetyNoError;
        }

        private string GetMsdnPrefix(string version)
        {
            string path = string.Empty;
            if (version != null && version.Length > 0)
            {
                using (RegistryKey helpKey =
                    Registry.LocalMachine.OpenSubKey(GetVsRegistryHelpPath(version)))
                {
                    if (helpKey != null)
                    {
                        path = FindMsdnPrefix(helpKey.GetValueNames());
                    }
                }
            }
            return EnsureTrailingSlash(path);
        }

        private string GetBestMsdnPrefix()
        {
            string prefix = string.Empty;

            using (RegistryKey vsKey =
                Registry.LocalMachine.OpenSubKey(GetVsRegistryPathBase()))
            {
                if (vsKey != null)
                {
                    VersionName[] versions = SortVersionKeys(vsKey.GetSubKeyNames());
                    // walk the vs versions
                    foreach (VersionName versionName in versions)
                    {
                        using (RegistryKey helpKey =
                            Registry.LocalMachine.OpenSubKey(GetVsRegistryHelpPath(versionName.Text)))
                        {
                            if (helpKey != null)
                            {
                                prefix = FindMsdnPrefix(helpKey.GetValueNames());
                            }
                        }
                        // Versions are walked newest first, so the first version with a matching
                        // help value name wins.
                        if (prefix != string.Empty)
                        {
                            break;
                        }
                    }
                }
            }

            return EnsureTrailingSlash(prefix);
        }

        private string BuildMsdnLink(string version, string suffix)
        {
            string link = string.Empty;
            // should not have a leading slash
            if (suffix != null && suffix.Length > 0)
            {
                // Only one leading slash is removed; the prefix already ends with '/'.
                if (suffix[0] == '/')
                {
                    suffix = suffix.Substring(1);
                }
                string prefix = GetMsdnPrefix(version);
                // must have a value; otherwise, we have an invalid link          
                if (prefix != null && prefix.Length > 0)
                {
                    link = string.Format(CultureInfo.InvariantCulture,
                        "{0}{1}{2}",
                        prefix,
                        (prefix[prefix.Length - 1] != '/') ? @"/" : string.Empty,
                        suffix);

                }
            }
            return link;
        }

        private static List<string> GetMStudioHelpPaths(string mstudioVersion, bool checkAdditionalPaths)
        {
            List<string> helpPaths = new List<string>();

            using (RegistryKey mstudioBaseKey =
                Registry.LocalMachine.OpenSubKey(GetMStudioRegistryPathBase()))
            {
                if (mstudioBaseKey != null)
                {
                    VersionName[] versions = SortVersionKeys(mstudioBaseKey.GetSubKeyNames());
                    string path;
                    // Checking should start with the later version
                    foreach (VersionName versionName in versions)
                    {
                        // If empty search for any installation
                        if ( mstudioVersion == string.Empty || mstudioVersion == versionName.Text )
                        {
                            using (RegistryKey mstudioRoot = mstudioBaseKey.OpenSubKey(versionName.Text))
                            {
                                if (mstudioRoot != null)
                                {
                                    path = mstudioRoot.GetValue(MStudioInstallDirKey) as string;
                                    if (path != null)
                                    {
                                        // Version 7.0 takes help from HWDirectory plus "Help\",
                                        // although InstallDir must still exist for the version to
                                        // be considered.
                                        if ( versionName.Text == MStudio70Version )
                                        {
                                            path = mstudioRoot.GetValue(HWInstallDirKey) as string;
                                            if ( path != null )
                                            {
                                                helpPaths.Add(path + @"Help\");
                                            }
                                        }
                                        else
                                        {
                                            using (RegistryKey dotNetCommon =
                                                mstudioRoot.OpenSubKey(MStudioCommonDotNetPath))
                                            {
                                                if (dotNetCommon != null)
                                                {
                                                    path = dotNetCommon.GetValue(string.Empty) as string;
                                                    if (path != null)
                                                    {
                                                        // check if the key contains the assemblies path
                                                        Match match = MStudioDotNetPathMatcher.Match(path);
                                                        if (match.Success)
                                                        {
                                                            // remove Assemblies\Current directory
                                                            path = match.Groups[1].Value;
                                                            if (path != null)
                                                            {
                                                                helpPaths.Add(path + @"Help\");
                                                            }
                                                        }
                                                    }
                                                }
                                            }

                                            // Each subkey under the help key contributes its
                                            // default value as a further path, taken as is.
                                            if (checkAdditionalPaths)
                                            {
                                                // for Measurement Studio we have more than one help directories to check
                                                using (RegistryKey helpBaseKey =
                                                    mstudioRoot.OpenSubKey(MStudioRegistryHelpKey))
                                                {
                                                    if (helpBaseKey != null)
                                                    {
                                                        string[] helpEntries = helpBaseKey.GetSubKeyNames();
                                                        foreach (string helpEntry in helpEntries)
                                                        {
                                                            using (RegistryKey helpKeyEntry = helpBaseKey.OpenSubKey(helpEntry))
                                                            {
                                                                if (helpKeyEntry != null)
                                                                {
                                                                    path = helpKeyEntry.GetValue(string.Empty) as String;
                                                                    if (path != null)
                                                                    {
                                                                        helpPaths.Add(path);
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return helpPaths;
        }

        private bool IsComponentHelpInstalled(string componentName)
        {
            return IsComponentHelpInstalledForVersion(componentName, string.Empty);
        }

        /// <summary>
        /// Gets a value indicating whether the specified component's help file is
        /// installed.
        /// </summary>
        /// <param name="componentName">
        /// The name of any one of the pages or files associated with the component
        /// whose help is to be launched.  This parameter must not include status
        /// codes or any other information. Multiple component names separated by
        /// ';' may be used. (ex: nidaqmx;MemBase)
        /// </param>
        /// <param name="mstudioVersion">
        /// The version of Measurement Studio.  It has the format "x.y", such as
        /// "7.0" or "2005".  It can also be string.Empty, in which case
        /// all versions will be searched.
        /// </param>
        public bool IsComponentHelpInstalledForVersion(string componentName, string mstudioVersion)
        {
            if (!ApproveRequestByZone())
            {
                return false;
            }
            return IsComponentHelpInstalledForVersion(componentName, mstudioVersion, HxsExtension);
        }

        // These two functions were added for compilations so we can check direct
        // reference help files installation. There were some issue with the former .chm check
        // that were not related to the installation.
        // Ex. The help for our assembly in Visual Studio was checked when the .chm was there despite
        // no .hxs was present and then the integration fail.
#pragma warning disable CA1822 // Mark members as static, kept instance methods for compatibility
        /// <summary>
        /// Gets a value indicating whether the specified component's compiled html
        /// file is installed.
        /// </summary>
        /// <param name="componentName">
        /// The name of any one of the pages or files associated with the component
        /// whose help is to be launched.  This parameter must not include status
        /// codes or any other information. Multiple component names separated by
        /// ';' may be used. (ex: nidaqmx;MemBase)
        /// </param>
        /// <param name="mstudioVersion">
        /// The version of Measurement Studio.  It has the format "x.y", such as
        /// "7.0" or "2005".  It can also be string.Empty, in which case
        /// all versions will be searched.
        /// </param>
        public bool IsComponentChmHelpInstalledForVersion(string componentName, string mstudioVersion)
        {
            if (!ApproveRequestByZone())
            {
                return false;
            }
            return IsComponentHelpInstalledForVersion(componentName, mstudioVersion, ChmExtension);
        }

        /// <summary>
        /// Gets a value indicating whether the specified component's compiled help container with MSHC package
        /// file is installed.
        /// </summary>
        /// <param name="componentName">
        /// The name of any one of the pages or files associated with the component
        /// whose help is to be launched.  This parameter must not include status
        /// codes or any other information. Multiple component names separated by
        /// ';' may be used. (ex: nidaqmx;MemBase)
        /// </param>
        /// <param name="mstudioVersion">
        /// The version of Visual Studio.  It has the format "vsYYYY", such as
        /// "vs2008" or "vs2010".
        /// </param>
        public bool IsComponentMshcHelpInstalledForVersion(string componentName, string mstudioVersion)
        {
            if (!ApproveRequestByZone())
            {
                return false;
            }
            // Only "vs2010" and "vs2012" are recognised, case-insensitively; every other value
            // returns false.
            if (mstudioVersion.ToLower() == "vs2010")
            {
                return IsComponentMshcHelp10Installed(componentName);
            }
            else if (mstudioVersion.ToLower() == "vs2012")
            {
                return IsComponentMshcHelp20Installed(componentName);
            }
            return false;
        }

        private bool IsComponentMshcHelp10Installed(string componentName)
        {
            bool result = false;
            try
            {
                // Get the local store for the help onto the machine from the registry.
                string localStore = GetVsHelpLocalStore("1.0");
                if (localStore != null)
                {
                    DirectoryInfo directory = new DirectoryInfo(
                        Path.Combine(localStore, MStudioMshcPath));
                    if (directory.Exists)
                    {
                        // Get all the mshc files that have our component
                        // NOTE: that this will includes Microsoft knowledge base 3.* files
                        // and Windows bios mshc files all of which may include NI in the product
                        FileInfo[] files = directory.GetFiles(componentName + "*");
                        // This regex makes sure we only get NI mshc files
                        Regex regex = new Regex(string.Format( MshcFileRegex, componentName));
                        foreach (FileInfo file in files)
                        {
                            if (regex.IsMatch(file.Name ))
                            {
                                result = true;
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception) { result = false; }
            return result;
        }

        private bool IsComponentMshcHelp20Installed(string componentName)
        {
            bool result = false;
            try
            {
                // Get the local store for the help onto the machine from the registry.
                string localStore = GetVsHelpLocalStore("2.0");
                if (localStore != null)
                {
                    DirectoryInfo directory = new DirectoryInfo(
                        Path.Combine(localStore, MStudioMshc2Path));
                    if (directory.Exists)
                    {
                        // Get all the mshc files that have our component
                        // NOTE: that this will includes Microsoft knowledge base 3.* files
                        // and Windows bios mshc files all of which may include NI in the product
                        FileInfo[] files = directory.GetFiles(componentName + "*");
                        // This regex makes sure we only get NI mshc files
                        Regex regex = new Regex(string.Format(MshcFileRegex, componentName), RegexOptions.IgnoreCase);
                        foreach (FileInfo file in files)
                        {
                            Match match = regex.Match(file.Name);
                            if (match.Success)
                            {
                                // Here we found an installation .mshc file with the corresponding
                                // name but we need to check the vendor name in its metadata
                                string metadataFile = match.Groups[1].Value + ".metadata";
                                FileInfo fileInfo = new FileInfo(Path.Combine(directory.FullName, metadataFile));
                                if (fileInfo.Exists)
                                {
                                    XmlDocument xmldoc = new XmlDocument();
                                    xmldoc.Load(fileInfo.FullName);
                                    XmlNode node = xmldoc.SelectSingleNode("//VendorName");
                                    // The vendor is compared trimmed and in lower case. A missing
                                    // node throws, and the catch reports false.
                                    if (node.InnerText.Trim().ToLower() == "national instruments")
                                    {
                                        result = true;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception) { result = false; }

            return result;
        }

        // If the registry value isn't found, or if it's invalid for any reason,
        // it returns null.
        private string GetVsHelpLocalStore(string version)
        {
            string key = VsHelpStoreRegistryKey;
            if (version == "2.0")
                key = VsHelpStore2RegistryKey;
            int permissions = (KEY_READ);
            // Version 1.0 is read from the 64-bit registry view; version 2.0 uses the default view
            // for this process.
            if (version == "1.0")
                permissions = (KEY_WOW64_64KEY | KEY_READ); 
            nuint registryKey;
            if (RegOpenKeyEx(HKEY_LOCAL_MACHINE,
                        key, 0, (permissions), out registryKey) == 0)
            {
                uint unused;
                uint length = 256;
                string localStore = null;
                StringBuilder lpData = new StringBuilder((int)length);
                try
                {
                    bool haveValue = true;
                    while (haveValue)
                    {
                        string localstore = VsHelpStoreRegistryValueName;
                        if (version == "2.0")
                            localstore = VsHelpStore2RegistryValueName;
                        // Retries with a buffer 256 larger each time the value doesn't fit. Any
                        // other error ends the loop with a null result.
                        int success = RegQueryValueEx(registryKey,
                            localstore, 0, out unused, lpData, ref length);
                        if (success == 0)
                        {
                            haveValue = false;
                            localStore = lpData.ToString();
                        }
                        else if (success == ERROR_MORE_DATA)
                        {
                            // allocate additional space for the next check
                            length += 256;
                            lpData = new StringBuilder((int)length);
                        }
                        else
                        {
                            haveValue = false;
                        }
                    }
                }
                finally
                {
                    // The key handle is closed even if the query throws.
                    RegCloseKey(registryKey);
                }
                return localStore;
            }
            return null;
        }

        private bool IsComponentHelpInstalledForVersion(string componentName, string mstudioVersion, string extension)
        {
            string file = string.Empty;
            bool found = false;
            // Paths come newest version first, with the assembly-derived Help folder before the
            // extra help entries of each version.
            List<string> paths = GetMStudioHelpPaths(mstudioVersion, true);
            // Now we can specify several components names with ';' as separator
            // We are going to split the components
            Regex regex = new Regex(@"([^;]+);?");
            // Splits on ';' and ignores empty segments. Example: "nidaqmx;MemBase" checks both
            // names. An empty name yields no matches and returns false.
            MatchCollection matches = regex.Matches(componentName);
            foreach (Match match in matches)
            {
                foreach (string path in paths)
                {
                    file = Path.Combine(path, string.Format(
                        CultureInfo.InvariantCulture, "{0}{1}",
                        ( match.Groups[1].Value ), extension ));
                    FileInfo fileInfo = new FileInfo(file);

                    // The first existing file for any name in any path is enough.
                    if (fileInfo.Exists)
                    {
                        found = true;
                        break;
                    }
                }
                // If found all we can return
                if (found == true)
                {
                    break;
                }
            }
            return found;
        }

        /// <summary>
        /// Gets a value indicating whether the Measurement Studio edition has
        /// the specified package installed.
        /// </summary>
        /// <param name="packageGuid">
        /// The package guid to check for.
        /// </param>
        /// <param name="version">
        /// The specific version to check.  If string.Empty, we will check all
        /// versions.
        /// </param>
        public bool IsMStudioPackageInstalled(string packageGuid, string version)
        {
            if (!ApproveRequestByZone())
            {
                return false;
            }
            string editionInstalled = GetMStudioEditionInstalled(version);
            // The comparison is exact and case-sensitive, so GUIDs must match in braces and case.
            return editionInstalled == packageGuid;
        }

        private static string GetMStudioEditionInstalled(string version)
        {
            string editionInstalled = string.Empty;
            using (RegistryKey mstudioBaseKey =
                Registry.LocalMachine.OpenSubKey(GetMStudioRegistryPathBase()))
            {
                if (mstudioBaseKey != null)
                {
                    VersionName[] versions = SortVersionKeys(mstudioBaseKey.GetSubKeyNames());
                    // Checking should start with the later version
                    foreach (VersionName versionName in versions)
                    {
                        // If empty search for any installation
                        if (version == string.Empty || version == versionName.Text)
                        {
                            using (RegistryKey versionKey = mstudioBaseKey.OpenSubKey(versionName.Text))
                            {
                                if (versionKey != null)
                                {
                                    // The version key's own value is preferred; Components\Core is
                                    // consulted only when that value is absent.
                                    editionInstalled = versionKey.GetValue(EditionInstalledKey) as string;
                                    if (editionInstalled == null)
                                    {
                                        using (RegistryKey coreKey = versionKey.OpenSubKey(MStudioComponentCorePath))
                                        {
                                            if (coreKey != null)
                                            {
                                                editionInstalled = coreKey.GetValue(EditionInstalledKey) as string;
                                            }
                                        }
                                    }
                                }
                            }
                            // Stops at the newest matching version that has an edition. If none
                            // has one, the result can be null.
                            if (editionInstalled != null)
                            {
                                break;
                            }
                        }
                    }
                }
            }
            return editionInstalled;
        }

        /// <summary>
        /// Launches the example folder for a specific version of Measurement Studio
        /// in Windows Explorer.
        /// </summary>
        /// <param name="version">Specific version to review, ex 2012</param>
        /// <param name="examplePath">
        /// The relative path to the example from the main Examples directory.  If not
        /// specified, the main Examples directory will be opened in Windows Explorer.
        /// </param>
        /// <param name="launch">Deprecated function.</param>
        /// <returns>True if was able to open the folder in Windows Explorer, false if not</returns>
        public bool LaunchExample(string version, string examplePath, bool launch)
        {
            // A true launch argument always refuses.
            if (launch)
                return false;

            // The path check runs in both branches. Zone approval or the registry unlock value
            // decides only whether it is consulted.
            bool allowed = IsWhilteListLocation(version, examplePath);
            bool requestGranted = false;
            if (ApproveRequestByZone())
            {
                if (allowed)
                {
                    requestGranted = true;
                }
            }
            else
            {
                if (IsRegistryEnabledForPublicMember(LaunchExampleValueName))
                {
                    if (allowed)
                    {
                        requestGranted = true;
                    }
                }
            }


            bool canLaunch = false;
            if (requestGranted)
            {
                string fullName = GetFullPath(version, examplePath);
                DirectoryInfo directory = new DirectoryInfo(fullName);
                if (directory.Exists)
                {
                    System.Diagnostics.Process.Start(directory.FullName);
                    canLaunch = true;
                }
            }
            return canLaunch;
        }

        private bool IsRegistryEnabledForPublicMember(string memberName)
        {
            bool enabled = false;
            using (RegistryKey unlockSettingsKey =
                Registry.LocalMachine.OpenSubKey(GetHelp2SecuritySettingsRegistryKey()))
            {
                if (unlockSettingsKey != null)
                {
                    // Only a DWORD equal to 1 enables it; a missing value reads as 0.
                    object obj = unlockSettingsKey.GetValue(LaunchExampleValueName, 0);
                    if ((obj is int) && ((int)obj == LaunchExampleEnabledValue))
                    {
                        enabled = true;
                    }
                }
            }
            return enabled;
        }

        private bool IsWhilteListLocation(string version, string examplePath)
        {
            bool allowed = false;
            try
            {
                // The examples are located in the version three path
                string examplesRoot = GetDocumentsDirectory(version);
                if (examplesRoot != string.Empty && Directory.Exists(examplesRoot))
                {
                    // GetFullPath resolves ".." segments, so the prefix check below compares the
                    // resolved location and not the raw input.
                    string fullPath = Path.GetFullPath(Path.Combine(examplesRoot, examplePath));

                    // Now we verify:
                    //    - The file name is under the documents path
                    if (fullPath != null && fullPath.StartsWith(examplesRoot, StringComparison.CurrentCultureIgnoreCase))
                    {
                        allowed = true;
                    }
                }
            }
            catch { }

            return allowed;
        }

        ///<summary>
        /// Needed among other things to allow users to click on compiled help links
        /// outside of trusted and intranet zones( specially in IE 8 ).
        ///</summary>
        private bool ApproveRequestByZone()
        {
            bool allow = false;
            Win32.IServiceProvider serviceProvider = null;
            Win32.IInternetSecurityManager security = null;
            object objectHandleObj = null;
            object objectInstObj = null;

            try
            {
                // With no site, _site is zero and this throws. The catch below then leaves the
                // request denied.
                serviceProvider = Marshal.GetObjectForIUnknown(_site) as Win32.IServiceProvider;
                if (serviceProvider != null)
                {
                    int ret;
                    Guid IID_IWebBrowser2 = new Guid("{D30C1661-CDAF-11d0-8A3E-00C04FC9E26E}");
                    Guid SID_SWebBrowserApp = new Guid("{0002DF05-0000-0000-C000-000000000046}");

                    string locationURL = null;
                    // The browser service is queried only to read the current page URL.
                    ret = serviceProvider.QueryService(ref SID_SWebBrowserApp, ref IID_IWebBrowser2, out objectInstObj);
                    if (ret == 0 && (objectInstObj != null))
                    {
                        // The type from this CLSID is used only as a late-binding invoker for the
                        // LocationURL property on the returned object.
                        Type type = Type.GetTypeFromCLSID(SID_SWebBrowserApp);
                        locationURL = type.InvokeMember("LocationURL",
                                            BindingFlags.Instance | BindingFlags.Public | BindingFlags.GetField | BindingFlags.GetProperty,
                                            null, objectInstObj, null) as string;
                        Marshal.ReleaseComObject(objectInstObj);
                        objectInstObj = null;
                    }

                    if (locationURL != null && locationURL != string.Empty)
                    {
                        Guid IID_IInternetSecurityManager = typeof(Win32.IInternetSecurityManager).GUID;
                        Guid SID_SInternetSecurityManager = typeof(Win32.IInternetSecurityManager).GUID;
                        objectHandleObj = null;
                        ret = serviceProvider.QueryService(ref SID_SInternetSecurityManager, ref IID_IInternetSecurityManager, out objectHandleObj);

                        if (ret == 0 && (objectHandleObj != null))
                        {
                            security = objectHandleObj as Win32.IInternetSecurityManager;
                            if (security != null)
                            {
                                uint dwZone;
                                uint dwFlags = 0; // URLZONEREG_DEFAULT
                                ret = security.MapUrlToZone(locationURL, out dwZone, dwFlags);

                                if (ret == 0)
                                {
                                    // The URL-zone number from MapUrlToZone is cast directly to
                                    // SecurityZone; both use the same numbering.
                                    System.Security.SecurityZone zone = (System.Security.SecurityZone)dwZone;
                                    Uri uri = new Uri(locationURL);
                                    // We always allow the local files to be displayed regardless of the zone
                                    if (uri.Scheme == Uri.UriSchemeFile)
                                    {
                                        if (zone == SecurityZone.Intranet || zone == SecurityZone.Trusted || zone == SecurityZone.MyComputer)
                                        {
                                            allow = true;
                                        }
                                    }
                                    // The compiled-help prefixes are honoured only when the page
                                    // maps to the local-machine zone.
                                    if (zone == SecurityZone.MyComputer && IsAllowedPrefixForLocalMachineZone(locationURL))
                                    {
                                        allow = true;
                                    }
                                    // Some of ours links are using a special URI scheme that the system
                                    // doesn't allow, we are going to check them explicitly 
                                    if (IsAllowedPrefixForOtherZones(locationURL))
                                    {
                                        allow = true;
                                    }
                                }
                                security = null;
                            }
                            // Each release is followed by nulling the variable so the catch block
                            // doesn't release it a second time.
                            Marshal.ReleaseComObject(objectHandleObj); objectHandleObj = null;
                        }
                    }
                    Marshal.ReleaseComObject(serviceProvider); serviceProvider = null;
                }
            }
            catch
            {
                security = null;
                if (serviceProvider != null) { Marshal.ReleaseComObject(serviceProvider); serviceProvider = null; }
                if (objectHandleObj != null) { Marshal.ReleaseComObject(objectHandleObj); objectHandleObj = null; }
                if (objectInstObj != null) { Marshal.ReleaseComObject(objectInstObj); objectInstObj = null; }
            }

            return allow;
        }

        private bool IsAllowedPrefixForLocalMachineZone(string locationURL)
        {
            return locationURL.StartsWith("ms-its:") || locationURL.StartsWith("mk:@MSITStore:");
        }

        private bool IsAllowedPrefixForOtherZones(string locationURL)
        {
            Uri uri;
            return (Uri.TryCreate(locationURL, UriKind.Absolute, out uri) && uri.Scheme == Uri.UriSchemeHttp && uri.Host == "127.0.0.1")
                || locationURL.StartsWith("ms-help://") || locationURL.StartsWith("ms-xhelp://");
        }

        // Adding support for IObjectWithSite
        // This allows a client to provide a site pointer to the current object
        // https://learn.microsoft.com/es-es/windows/win32/api/ocidl/nn-ocidl-iobjectwithsite
        void Win32.IObjectWithSite.SetSite(object pUnkSite)
        {
            if (_site != IntPtr.Zero)
            {
                Marshal.Release(_site);
            }
            if (pUnkSite != null)
            {
                // Stored as a raw IUnknown pointer, which GetIUnknownForObject AddRef's; a null
                // site resets it to zero.
                _site = Marshal.GetIUnknownForObject(pUnkSite);
            }
            else
            {
                _site = IntPtr.Zero;
            }
        }

        // Returns the current site of this object from an implementing object.
        // https://learn.microsoft.com/en-us/windows/desktop/api/Ocidl/nf-ocidl-iobjectwithsite-getsite
        void Win32.IObjectWithSite.GetSite(ref Guid riid, out object ppvSite)
        {
            // With no site set, _site is zero and this throws.
            ppvSite = Marshal.GetObjectForIUnknown(_site);
        }

        // Formatted Guid
        private static string FormattedGuid(string guid)
        {
            return string.Format("{{{0}}}", guid);
        }

        // Complete CLSID path of HKEY_CLASSES_ROOT key
        private static string FormattedClassesRootClsid(string clsid)
        {
            return string.Format(@"CLSID\{{{0}}}", clsid);
        }

        /// <summary>
        /// This function generates a virtual guid mapping for the alternative clsid
        /// Just called in the legacy API that was removed from the assembly
        /// but we need it for legacy installation registration
        /// </summary>
        /// <param name="T">Type</param>
        [ComRegisterFunction]
        private static void RegisterAssembly(Type T)
        {
            // Creates a new guid key in order to redirect the new guid
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(IEActiveXCompatibilityRegistryKey, true))
            {
                if (key != null)
                {
                    // Check if the key is already there
                    using (RegistryKey compatKey = key.OpenSubKey( FormattedGuid(OldGuidToKill), true ) )
                    { 
                        // If not create it
                        if( compatKey == null )
                        {
                            using (RegistryKey newKeyValues = key.CreateSubKey( FormattedGuid(OldGuidToKill)) )
                            {
                                if( newKeyValues != null )
                                {
                                    newKeyValues.SetValue( CompatibilityFlagValueString,
                                        CompatibilityFlagValue );
                                    newKeyValues.SetValue( AlternateClsIDValueString,
                                        FormattedGuid(NewGuid));
                                }
                            }
                        }
                    }
                }
            }

            // Registers the Measurement Studio Help Component old guid key with a ProgID corresponding to a TreatAs key
            using (RegistryKey classesKey = Registry.ClassesRoot)
            {
                // TreatAs on the old CLSID redirects creation requests for it to this class.
                RegistryKey key = classesKey.OpenSubKey( FormattedClassesRootClsid(OldGuidToKill), true );
                if (key == null)
                {
                    key = classesKey.CreateSubKey( FormattedClassesRootClsid(OldGuidToKill) );
                }
                if (key != null)
                {
                    using (RegistryKey treatAsKey = key.CreateSubKey(TreatAsRegistryKeyString) )
                    {
                        if (treatAsKey != null)
                        {
                            treatAsKey.SetValue("", FormattedGuid(NewGuid));
                        }
                    }
                    key.Close();
                }
            }
        }

        /// <summary>
        /// This function was used for cleaning the registry when the assembly which registers the component
        /// was uninstalled by the Control Panel, but the assembly was removed so this is not effective anymore
        /// It is still here just in case it is needed sometime
        /// </summary>
        /// <param name="T">Type</param>
        [ComUnregisterFunction]
        private static void UnregisterAssembly(Type T)
        {
        }

        // Gets the example path from version and locations
        // All the example paths must have the same pattern
        // Example3(.lnk)
        //   - Item
        //     - File.cs
        // Example4
        //   - File.cs
        private static string GetFullPath(string version, string examplePath)
        {
            string examplesPath = GetDocumentsDirectory(version);
            DirectoryInfo rootExampleDirectory = new DirectoryInfo(CombinePath(examplesPath, MStudioExamplesDotNetPath));
            // Is only called by examples that has no subdirectories, just open there
            if (examplePath.IndexOf(@"\") < 0 || examplePath.IndexOf(@"\") == (examplePath.Length - 1))
            {
                return rootExampleDirectory.FullName;
            }
            // The first path segment names a possible shortcut. Example: "Graph\Item" checks for
            // "Examples\Graph.lnk". If that shortcut exists, or the subdirectory doesn't, the root
            // Examples directory is opened instead.
            string linkName = examplePath.Substring(0, examplePath.IndexOf(@"\"));
            DirectoryInfo directory = new DirectoryInfo( CombinePath(rootExampleDirectory.FullName, examplePath ));
            try
            {
                string pathForCheckingMultipleExamples = CombinePath(examplesPath, MStudioExamplesDotNetPath, linkName + ".lnk");
                FileInfo linkFile = new FileInfo(pathForCheckingMultipleExamples);
                return ((!linkFile.Exists) && (directory.Exists)) ?
                    directory.FullName : rootExampleDirectory.FullName;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        // Gets the example root path
        private static string GetDocumentsDirectory(string version)
        {
            using (RegistryKey examplesKey =
                Registry.LocalMachine.OpenSubKey(GetMStudioExampleKey(version)))
            {
                if (examplesKey != null)
                {
                    // Returns null when the value is absent. Callers then fail their Exists
                    // checks.
                    return (string)examplesKey.GetValue(MStudioExamplesDirValueName);
                }
            }
            return string.Empty;
        }

        // Creates a valid OS path from a set of names
        private static string CombinePath(params string[] values)
        {
            string path = string.Empty;
            if (values.Length > 0)
            {
                path = values[0];
                for (int i = 1; i < values.Length; i++)
                {
                    path = Path.Combine(path, values[i]);
                }
            }
            return path;
        }

        private static string FindMsdnPrefix(string[] keys)
        {
            string suffix = string.Empty;
            if (keys != null)
            {
                // Keeps the value name with the latest year and month. The first match seeds the
                // comparison. Example: "2006FEB" and "2006OCT" yield the OCT entry.
                int lastYear = 0;
                int lastMonth = 0;
                foreach (string key in keys)
                {
                    Match match = MsdnPrefixMatcher.Match(key);
                    // Does it match a prefix?
                    if (match.Success)
                    {
                        int year = int.Parse(match.Groups[YearKey].Value);
                        // Month text that isn't a known abbreviation counts as month 1, so it
                        // ranks as January of its year.
                        int month = GetMonthIndex(match.Groups[MonthKey].Value);
                        if (suffix == string.Empty)
                        {
                            suffix = key;
                            lastYear = year;
                            lastMonth = month;
                        }
                        else
                        {
                            DateTime lastDate = new DateTime(lastYear, lastMonth, 1);
                            DateTime date = new DateTime(year, month, 1);
                            // Check against the last one so we get the highest date available
                            if (date > lastDate)
                            {
                                suffix = key;
                                lastYear = year;
                                lastMonth = month;
                            }
                        }
                    }
                }
            }
            return suffix;
        }

        private static int GetMonthIndex(string month)
        {
            // string comparisons are performed with the current culture so we need to ensure the correct format
            int index = 1;
            if (month != null)
            {
                // Month is lower case
                month = month.ToLower(CultureInfo.InvariantCulture).Substring(0, 3);
                // Months is zero-based while callers expect 1..12, hence the +1 below.
                int found = ArrayList.Adapter(Months).IndexOf(month);
                if (found >= 0)
                {
                    index = found + 1;
                }
            }
            return index;
        }

        // Sorts a string version in the form of x.y in descent order ( so the first element
        // in the array would be the higher version number.
        private static VersionName[] SortVersionKeys(string[] versions)
        {
            ArrayList list = new ArrayList(versions.Length);
            foreach (string version in versions)
            {
                list.Add(new VersionName(version));
            }
            // Descending order
            list.Sort();
            return (VersionName[])list.ToArray(typeof(VersionName));
        }

        private static string EnsureTrailingSlash(string path)
        {
            // For an empty string LastIndexOf gives -1, which equals Length - 1, so empty stays
            // empty. Callers rely on this to detect that no prefix was found.
            if (path.LastIndexOf("/") != path.Length - 1)
            {
                return path + "/";
            }
            return path;
        }

        // Old internal helper function that is no longer used
        private string GetHelpPath(string componentName)
        {
            List<string> paths = GetMStudioHelpPaths(string.Empty, false);
            string file = paths[0] + string.Format(CultureInfo.InvariantCulture,
                MStudioHelpComponent, componentName);
            return file;
        }

        // Version numbers may be in the form "#.#" ( like "10.0" ), we need
        // a special class for doing the descent sorting
        private class VersionName : IComparable
        {
            private string _text;
            public string Text { get { return _text; } }
            public VersionName(string text)
            {
                _text = text;
            }

            /// <summary>
            /// Sorts in descending order. Names that parse as "x.y" come before names that don't,
            /// then higher major, then higher minor. Example: "10.0", "9.0", "8.0", then "Help";
            /// two unparsable names compare equal.
            /// </summary>
            public int CompareTo(object obj)
            {
                VersionName name = obj as VersionName;
                if (name == null) return 1;
                int value1, value2, value3, value4;
                bool flag = ParseVersionString(Text, out value1, out value2);
                bool otherFlag = ParseVersionString(name.Text, out value3, out value4);
                if (flag && !otherFlag)
                {
                    return -1;
                }
                if (!flag && otherFlag)
                {
                    return 1;
                }
                // We need to invert the sorting!
                if (flag && otherFlag)
                {
                    if (value1 > value3)
                    {
                        return -1;
                    }
                    if (value3 > value1)
                    {
                        return 1;
                    }
                    if (value2 > value4)
                    {
                        return -1;
                    }
                    if (value4 > value2)
                    {
                        return 1;
                    }
                }
                return 0;
            }

            static bool ParseVersionString(string version, out int majorRevision, out int minorRevision)
            {
                majorRevision = 0;
                minorRevision = 0;
                // Only "digits.digits" parses, so a key such as "2005" is treated as unparsable
                // and sorts after every "x.y" key.
                Match match = MsdnVersionMatcher.Match(version);
                if (match.Success)
                {
                    majorRevision = Convert.ToInt16(match.Groups[1].Value);
                    minorRevision = Convert.ToInt16(match.Groups[2].Value);
                    return true;
                }
                return false;
            }
        }
    }
}

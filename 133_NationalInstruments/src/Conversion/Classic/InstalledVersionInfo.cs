/*
 * Records which major versions are installed, in 32-bit and 64-bit form, and looks up their
 * installation folders. Initialize fills a version table by probing the local machine registry, in
 * the 32-bit view and then the 64-bit view, for each supported major version. AddInstalledVersion
 * adds entries directly. GetLabVIEWInstalledPath prefers a directory set in ConvertSettings;
 * otherwise it picks the lowest installed version at or above the one requested.
 * GetCurrentLabVIEWInstalledPath maps a file path back to the installation folder that contains
 * it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Linq;
using Microsoft.Win32;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Composition;

namespace NationalInstruments.Conversion.Classic
{
    [Export(typeof(LabVIEWInstallationInfo))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class LabVIEWInstallationInfo
    {
        #region Inner Class
        /// <summary>
        /// Maps each major version to a two-slot array, with 32-bit at index 0 and 64-bit at index
        /// 1. A slot stays null when only the other bitness is installed.
        /// </summary>
        private class VersionTable
        {
            private const int Slot32 = 0;
            private const int Slot64 = 1;
            private readonly Dictionary<uint, InstalledVersion[]> _versions = new Dictionary<uint, InstalledVersion[]>();

            public bool IsInstalled(uint version, bool is64Bit)
            {
                // False both when the version is absent and when only the other bitness was
                // recorded for it.
                return this.GetVersion(version, is64Bit) != null;
            }
            public InstalledVersion GetVersion(uint version, bool is64Bit)
            {
                if (!_versions.ContainsKey(version))
                {
                    return null;
                }
                else
                {
                    if (is64Bit == false)
                    {
                        return _versions[version][Slot32];
                    }
                    else
                    {
                        return _versions[version][Slot64];
                    }
                }
            }

            /// <summary>
            /// Picks the smallest recorded version that is not below the request, then reads only
            /// the requested slot. With keys {14, 16, 18}, a request for 15 gives 16, and a request
            /// for 19 gives null. If 16 holds only a 32-bit entry, a 64-bit request returns null
            /// without looking at 18.
            /// </summary>
            public InstalledVersion GetVersionOrHigher(uint version, bool is64Bit)
            {
                // Try to find the exact version, if not, search for a version that is higher.
                if (_versions.Any() && _versions.Keys.Any(key => key >= version))
                {
                    var minVersion = _versions.Keys.Where(key => key >= version).Min();
                    if (_versions.TryGetValue(minVersion, out InstalledVersion[] installedVersion))
                    {
                        if (is64Bit == false)
                        {
                            return installedVersion[Slot32];
                        }
                        else
                        {
                            return installedVersion[Slot64];
                        }
                    }
                }

                return null;
            }

            public void AddVersion(InstalledVersion info)
            {
                // The first entry for a version creates both slots; adding the same version and
                // bitness again overwrites that slot.
                if (!_versions.ContainsKey(info.Version))
                {
                    _versions[info.Version] = new InstalledVersion[2];
                }

                if (info.Is64Bit == true)
                {
                    _versions[info.Version][Slot64] = info;
                }
                else
                {
                    _versions[info.Version][Slot32] = info;
                }
            }
        }
        #endregion

        private readonly VersionTable _table = new VersionTable();
        private readonly List<LVPath> _installedLabVIEWPath = new List<LVPath>();
        public InstalledVersion GetVersion(uint version, bool is64Bit)
        {
            return _table.GetVersion(version, is64Bit);
        }

        public void AddInstalledVersion(uint majorVersion, bool is64Bit, LVPath path)
        {
            var installVersion = new InstalledVersion(majorVersion, is64Bit, path);
            _table.AddVersion(installVersion);
            // The path is appended even if it is already in the list, so the list can hold
            // duplicates.
            _installedLabVIEWPath.Add(path);
        }

        #region Methods
        public void Initialize()
        {
            // The 32-bit view is scanned first, so its paths come before the 64-bit ones in the
            // path list that GetCurrentLabVIEWInstalledPath searches in order.
            ScanRegistry(_table, RegistryView.Registry32);
            ScanRegistry(_table, RegistryView.Registry64);
        }

        private void ScanRegistry(VersionTable table, RegistryView registryView)
        {
            using (var baseKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, registryView))
            {
                // Both bounds are inclusive, so every supported major version is probed.
                for (uint version = VersionFeatures.MinimumSupportedMajorVersionNumber;
                    version <= VersionFeatures.MaximumSupportedMajorVersionNumber; version++)
                {
                    // Security, I/O and access errors for one version are swallowed, and the scan
                    // moves on to the next version.
                    try
                    {
                        // The subkey name is the major version followed by ".0"; for example,
                        // version 14 is read as "...\14.0".
                        using (var key = baseKey.OpenSubKey(string.Format(
                            CultureInfo.InvariantCulture, @"SOFTWARE\National Instruments\LabVIEW\{0}.0", version)))
                        {
                            if (key != null)
                            {
                                var value = key.GetValue(@"Path");
                                if (value == null)
                                {
                                    // A version key without a Path value is skipped; a value that
                                    // is not a string, or is an empty path, is also not recorded.
                                    continue;
                                }

                                var lvPath = LVPathHelper.CreateLVPath(value as string);
                                if (!LVPathHelper.IsNullOrEmpty(lvPath))
                                {
                                    table.AddVersion(new InstalledVersion(version, registryView == RegistryView.Registry64, lvPath));
                                    _installedLabVIEWPath.Add(lvPath);
                                }
                            }
                        }
                    }
                    catch (System.Security.SecurityException) { }
                    catch (System.IO.IOException) { }
                    catch (UnauthorizedAccessException) { }
                }
            }
        }

        public LVPath GetLabVIEWInstalledPath(LabVIEWVersion version, ICompositionHost host, bool prefer64Bit)
        {
            Verifier.VerifyArgumentIsNotNull(version, "version");

            var settings = host.GetSharedExportedValue<ConvertSettings>();
            // A user-set directory short-circuits the lookup and is returned whatever version or
            // bitness was asked for.
            if (!LVPathHelper.IsNullOrEmpty(settings.LVDirectory))
            {
                TestLogger.LogCommandLine("LabVIEWDirectory", !LVPathHelper.IsNullOrEmpty(settings.LVDirectory));
                return settings.LVDirectory;
            }
            // Chooses 64-bit if either the settings or the caller ask for it.
            var is64Bit = (settings.Is64Bit || prefer64Bit);

            TestLogger.LogCommandLine("Is64Bit", settings.Is64Bit);

            // Get the version of the reference that was requested, try to find a
            // higher version first before falling back to 32-bit / 64-bit preference.
            var installVersion =
                _table.GetVersionOrHigher(version.Major, is64Bit) ??
                _table.GetVersionOrHigher(version.Major, !is64Bit);

            // The opposite bitness is tried only when the preferred one finds nothing. For
            // example, a 64-bit request for 15 with only a 32-bit 16 installed returns 16's 32-bit
            // path. The result is null when neither bitness matches.
            return installVersion == null ? null : installVersion.Path;
        }

        public LVPath GetLabVIEWInstalledPath(LabVIEWVersion version, ICompositionHost host)
        {
            // Prefers 32-bit unless ConvertSettings.Is64Bit is set.
            return GetLabVIEWInstalledPath(version, host, prefer64Bit: false);
        }

        public LVPath GetCurrentLabVIEWInstalledPath(LVPath filePath)
        {
            foreach(LVPath labviewPath in _installedLabVIEWPath)
            {
                // The first recorded installation path that prefixes the file path wins, compared
                // case-insensitively under the current culture; null means no recorded
                // installation contains the file.
                if (filePath.StartsWith(labviewPath, StringComparison.CurrentCultureIgnoreCase))
                {
                    return labviewPath;
                }
            }
            return null;
        }
        #endregion
    }

    /// <summary>
    /// An immutable record of one installation: its major version, its bitness and its folder.
    /// </summary>
    public class InstalledVersion
    {
        private readonly uint _version;
        private readonly bool _is64Bit;
        private readonly LVPath _path;
        public uint Version
        {
            get
            {
                return _version;
            }
        }

        public bool Is64Bit
        {
            get
            {
                return _is64Bit;
            }
        }

        public LVPath Path
        {
            get
            {
                return _path;
            }
        }

        public InstalledVersion(uint version, bool is64Bit, LVPath path)
        {
            _version = version;
            _is64Bit = is64Bit;
            _path = path;
        }
    }
}

// Stand-in for the native usage-data-collection (UDC, "CEIP") and licence-compliance (TAP) library and its
// managed entry points, which no registry serves. Only the members that NationalInstruments.UsageDataLogging
// calls. It does the work on this machine:
// - settings (the opt-in among them) are kept per client in a file in the folder that the environment variable
//   NI_UDC_DATA_DIR names (default: the local application-data folder, NationalInstruments/UDC);
// - the global opt-in is the setting "OptIn" of the empty client, a client's own opt-in is its setting "OptIn";
//   nothing opts in by itself;
// - records of a started session are kept in memory and sent when the session stops, feedback archives when
//   they are uploaded, licence-compliance records when TAP stops; each goes by HTTP POST to the URL that
//   NI_UDC_UPLOAD_URL names (+ "/usage", "/feedback", "/compliance"), and nowhere when it names none.
// The settings window of the delivery channel is a program of its own and is not rebuilt: it does nothing here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;

namespace NationalInstruments.Restricted.UsageDataLogging
{
    /// <summary>The native UDC and TAP entry points (stand-in).</summary>
    public static class NativeMethods
    {
        private const string OptInSetting = "OptIn";
        private static readonly object _lock = new object();
        private static string _sessionClient;
        private static bool _paused;
        private static readonly List<string> _sessionRecords = new List<string>();
        private static readonly List<string> _complianceRecords = new List<string>();
        private static string _tapClient;

        private static string DataDirectory =>
            Environment.GetEnvironmentVariable("NI_UDC_DATA_DIR") is string dir && dir.Length > 0
                ? dir
                : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "NationalInstruments", "UDC");

        private static string SettingsFile => Path.Combine(DataDirectory, "settings.txt");

        public static int IsUDCInstalled() => 1;

        public static int IsTAPInstalled() => 1;

        public static int IsUDCInitialized()
        {
            lock (_lock)
            {
                return _sessionClient != null ? 1 : 0;
            }
        }

        public static int IsUDCEnabled() => GetUDCStatusFromRegistry();

        public static int GetUDCStatusFromRegistry() => ReadValue(string.Empty, OptInSetting) == "1" ? 1 : 0;

        public static int IsUDCEnabledForClient(string clientId) => ReadValue(clientId, OptInSetting) == "1" ? 1 : 0;

        public static void EnableUDCForClient(string clientId, int enable) => UDCWriteSetting(clientId, OptInSetting, enable != 0 ? "1" : "0");

        public static int UDCReadSetting(string clientId, string name, StringBuilder data, int size)
        {
            var value = ReadValue(clientId, name) ?? string.Empty;
            if (data != null)
            {
                data.Append(value.Length < size ? value : value.Substring(0, Math.Max(0, size - 1)));
            }
            return value.Length;
        }

        public static void UDCWriteSetting(string clientId, string name, string value)
        {
            lock (_lock)
            {
                var settings = ReadSettings();
                settings[Key(clientId, name)] = value ?? string.Empty;
                Directory.CreateDirectory(DataDirectory);
                File.WriteAllLines(SettingsFile, settings.Select(pair => pair.Key + "\t" + Escape(pair.Value)));
            }
        }

        public static void UDCStart(string clientId, string locationId, string configuration, int flags)
        {
            lock (_lock)
            {
                _sessionClient = clientId ?? string.Empty;
                _paused = false;
                _sessionRecords.Clear();
            }
        }

        public static void UDCPause(int pause)
        {
            lock (_lock)
            {
                _paused = pause != 0;
            }
        }

        public static void UDCLogUsageData<TFrequency, TSize>(string key, string value, string uniqueIdentifier, TFrequency frequency, TSize size)
        {
            lock (_lock)
            {
                if (_sessionClient != null && !_paused)
                {
                    _sessionRecords.Add(string.Join("\t", key, uniqueIdentifier, frequency, size, Escape(value)));
                }
            }
        }

        public static void UDCStop()
        {
            string client;
            string[] records;
            lock (_lock)
            {
                client = _sessionClient;
                records = _sessionRecords.ToArray();
                _sessionRecords.Clear();
                _sessionClient = null;
            }
            if (client != null && records.Length > 0)
            {
                Post("/usage", client, Encoding.UTF8.GetBytes(string.Join("\n", records)));
            }
        }

        public static void UDCLaunchLocalizedSettingsWindow(string language)
        {
        }

        public static void UDCLaunchLocalizedSettingsWindowForClient(string language, string clientId, string clientDisplayString)
        {
        }

        public static void UDCEnableLocalizedEngagements(string productKey, string productName, string productVersion, string productLocale, int flags)
        {
        }

        public static void UDCUploadFeedback(string clientId, string archivePath) =>
            Post("/feedback", clientId, File.ReadAllBytes(archivePath));

        public static void UDCFlushFeedback(string clientId, string locationId, string configuration)
        {
        }

        public static void TAPStart(string clientName, string version, string uniqueIdentifier)
        {
            lock (_lock)
            {
                _tapClient = clientName ?? string.Empty;
                _complianceRecords.Clear();
            }
        }

        public static void TAPLogClientData(string clientName, string version, string uniqueIdentifier, string serialNumber, string reserved)
        {
            UDCWriteSetting("TAP:" + clientName + ":" + version, uniqueIdentifier, serialNumber);
            lock (_lock)
            {
                _complianceRecords.Add(string.Join("\t", clientName, version, uniqueIdentifier, Escape(serialNumber)));
            }
        }

        public static int TAPLoadDataValidated(string clientName, string version, string uniqueIdentifier, StringBuilder data, int size, int flags) =>
            UDCReadSetting("TAP:" + clientName + ":" + version, uniqueIdentifier, data, size);

        public static void TAPLogData(string key, string value, string uniqueIdentifier)
        {
            lock (_lock)
            {
                if (_tapClient != null)
                {
                    _complianceRecords.Add(string.Join("\t", key, uniqueIdentifier, Escape(value)));
                }
            }
        }

        public static void TAPStop()
        {
            string client;
            string[] records;
            lock (_lock)
            {
                client = _tapClient;
                records = _complianceRecords.ToArray();
                _complianceRecords.Clear();
                _tapClient = null;
            }
            if (client != null && records.Length > 0)
            {
                Post("/compliance", client, Encoding.UTF8.GetBytes(string.Join("\n", records)));
            }
        }

        private static void Post(string path, string clientId, byte[] body)
        {
            var url = Environment.GetEnvironmentVariable("NI_UDC_UPLOAD_URL");
            if (string.IsNullOrEmpty(url))
            {
                return;
            }
            using (var client = new HttpClient())
            using (var content = new ByteArrayContent(body))
            {
                content.Headers.Add("X-Client-Id", clientId ?? string.Empty);
                client.PostAsync(url.TrimEnd('/') + path, content).Result.EnsureSuccessStatusCode();
            }
        }

        private static string ReadValue(string clientId, string name)
        {
            lock (_lock)
            {
                return ReadSettings().TryGetValue(Key(clientId, name), out var value) ? value : null;
            }
        }

        private static Dictionary<string, string> ReadSettings()
        {
            var settings = new Dictionary<string, string>();
            if (File.Exists(SettingsFile))
            {
                foreach (var line in File.ReadAllLines(SettingsFile))
                {
                    var tab = line.IndexOf('\t');
                    if (tab > 0)
                    {
                        settings[line.Substring(0, tab)] = Unescape(line.Substring(tab + 1));
                    }
                }
            }
            return settings;
        }

        private static string Key(string clientId, string name) => Escape(clientId ?? string.Empty) + "|" + Escape(name ?? string.Empty);

        private static string Escape(string value) => Uri.EscapeDataString(value ?? string.Empty);

        private static string Unescape(string value) => Uri.UnescapeDataString(value);
    }
}

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using NationalInstruments.Internal;
using NationalInstruments.Licensing;
using NationalInstruments.Core;
using NationalInstruments.UsageDataLogging;

namespace NationalInstruments.Restricted.UsageDataLogging
{
    /// <summary>
    /// Product compliance class to provide functionality for checking and recording information about product usage.
    /// </summary>
    [Export(typeof(ILicenseCompliance))]
    [PartMetadata("RootContainer", "")] // so that the LicenseCompliance is exported globally from the output directory, not specific container
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class NativeLicenseCompliance : ILicenseCompliance, IDisposable
    {
        /// <summary>
        /// Initialize NativeMethod TAPStart
        /// </summary>
        public void Initialize()
        {
            // Passing nulls means no license storage, so the license log later records "NoSerial",
            // and the client name and its UID stay empty.
            Initialize(null, null, null);
        }

        /// <summary>
        /// Initialize NativeMethod TAPStart
        /// </summary>
        /// <param name="licenseActivationStorage">initialization object</param>
        /// <param name="clientName">name of app or tool</param>
        /// <param name="clientVersion">version of app or tool</param>
        public void Initialize(LicenseActivationStorage licenseActivationStorage, string clientName, string clientVersion)
        {
            // _isStarted is static, so only the first Initialize in the process runs this block;
            // later instances, being NonShared, never register for ProcessExit or call TAPStart.
            if (0 == Interlocked.Exchange(ref _isStarted, 1))
            {
                AppDomain.CurrentDomain.ProcessExit += CurrentDomainOnProcessExit;
                _licenseActivationStorage = licenseActivationStorage;
                // When no client version is given, the version of this assembly is used.
                _version = clientVersion ?? Assembly.GetExecutingAssembly().GetName().Version.ToString();
                // The client name and UID are read before TAPStart because both are passed to it;
                // an empty name leaves both as empty strings.
                ReadClientInfo(clientName);
                NativeMethods.TAPStart(_clientName, _version, _clientNameUid);
            }
        }

        /// <summary>
        /// load clientName unique ID
        /// </summary>
        private void ReadClientInfo(string clientName)
        {
            if (!string.IsNullOrEmpty(clientName))
            {
                _clientName = GetValidClientName(clientName);
                _clientNameUid = GenerateUdcUid(_clientName);
            }
        }

        private static string GetValidClientName(string clientName)
        {
            // Each character in _invalidCharacterSet becomes a space, so the string keeps its
            // length; "A<B" becomes "A B".
            foreach (char character in _invalidCharacterSet)
            {
                clientName = clientName.Replace(character, ' ');
            }
            return clientName;
        }

        /// <summary>
        /// Generate a unique user ID
        /// </summary>
        private static string GenerateUdcUid(string clientName)
        {
            // Only ASCII letters and digits survive, after upper-casing with the invariant
            // culture; "ab-1" gives "AB1", and a name with no such characters gives an empty key
            // and an empty UID.
            var keys = clientName.ToUpper(CultureInfo.InvariantCulture)
                                .Where(keychar => ((keychar >= 'A' && keychar <= 'Z') ||
                                                  (keychar >= '0' && keychar <= '9')))
                                .Aggregate(string.Empty, (current, keychar) => current + keychar.ToString());

            var secondPass = new StringBuilder();

            if (!string.IsNullOrEmpty(keys))
            {
                for (int i = 0; i < keys.Length; i++)
                {
                    var keychar = keys[i];
                    // Each kept character is shifted by 15, 7, 10 in turn, cycling by position;
                    // "AB1" gives 'A'+15, 'B'+7, '1'+10, which is "PI;".
                    secondPass.Append((char)(keychar + _uidSubstitutionSequence[(i % 3)]));
                }
            }
            return secondPass.ToString();
        }

        private void CurrentDomainOnProcessExit(object sender, EventArgs eventArgs)
        {
            StopLogging();
        }

        private void PrepareAndLogLicenseInfo()
        {
            string serialNumber = string.Empty;
            string allAccounts = string.Empty;

            // Storage that is null or fails the license check counts as not passed and logs
            // "NoSerial".
            if (_licenseActivationStorage?.ProductLicenseCheckPassed ?? false)
            {
                if (_licenseActivationStorage.IsDemo)
                {
                    serialNumber = "Evaluation";
                }
                else if (_licenseActivationStorage.IsVolumeLicense)
                {
                    serialNumber = "UnderVLA";
                }
                else
                {
                    // SerialNumber may be null, and the concatenation below then treats it as
                    // empty.
                    serialNumber = _licenseActivationStorage.SerialNumber?.Trim();
                }
            }
            else
            {
                serialNumber = "NoSerial";
            }

            if (!_userAccounts.IsEmpty())
            {
                // A HashSet has no defined order, so the order after Reverse is not an insertion
                // order.
                allAccounts = string.Join(";", _userAccounts.Reverse());
            }

            // The record is always three fields ending in ';', for example
            // "Evaluation;userA;userB;", or "NoSerial;;" when there are no accounts.
            serialNumber = serialNumber + ";" + allAccounts + ";";

            SaveLicenseInfo(_clientName, _version, _clientNameUid, serialNumber);
        }

        /// <summary>
        /// Signals the license compliance instance to synchronously write its data to the logger and stop logging.
        /// If logging has already been stopped, this method does nothing.
        /// </summary>
        void StopLogging()
        {
            // _isStopped is static, so across every instance license info is logged and TAPStop
            // called at most once per process, whether through Dispose or ProcessExit.
            if (0 == Interlocked.Exchange(ref _isStopped, 1))
            {
                // License info is written before TAPStop because the upload launched by TAPStop
                // runs after the data is logged.
                PrepareAndLogLicenseInfo();
                LaunchUploadProcess();
            }
        }

        /// <summary>
        /// Used to check whether the TAP is installed.
        /// </summary>
        /// <value>
        /// True if TAP is installed; False if TAP can't be located.
        /// </value>
        public bool IsInstalled
        {
            get { return IsSLCPInstalled(); }
        }

        /// <summary>
        /// Used to check whether the TAP is installed. Static version.
        /// </summary>
        /// <returns>True if TAP is installed; False if TAP can't be located.</returns>
        static bool IsSLCPInstalled()
        {
            try
            {
                // A failed native call, including a missing native library, is reported as not
                // installed.
                return NativeMethods.IsTAPInstalled() == 1;
            }
            catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
            {
                return false;
            }
        }

        /// <summary>
        /// Used to initiate the upload process.
        /// </summary>
        public void LaunchUploadProcess()
        {
            try
            {
                NativeMethods.TAPStop();
            }
            catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
            {
            }
        }

        /// <summary>
        /// Reads product usage information based on specified criteria.
        /// </summary>
        /// <param name="clientName">Identifies the logging client.</param>
        /// <param name="version">String identifying the version of the logging client.</param>
        /// <param name="uniqueIdentifier">The unique ID for the serial number.</param>
        /// <returns>
        /// A string representation of loaded data on success. String.Empty on failure.
        /// </returns>
        public string LoadLicenseInfo(string clientName, string version, string uniqueIdentifier)
        {
            try
            {
                // The first call, given a null buffer and zero length, returns the needed length;
                // the second fills a buffer with one extra slot, for the terminator, and passes its capacity.
                int resultLength = NativeMethods.TAPLoadDataValidated(clientName, version, uniqueIdentifier, null, 0, 0);
                StringBuilder data = new StringBuilder(resultLength + 1);
                resultLength = NativeMethods.TAPLoadDataValidated(clientName, version, uniqueIdentifier, data, data.Capacity, 0);
                return data.ToString();
            }
            catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Stores specified product usage information.
        /// </summary>
        /// <param name="clientName">Identifies the logging client.</param>
        /// <param name="version">String identifying the version of the logging client.</param>
        /// <param name="uniqueIdentifier">The unique ID for the serial number.</param>
        /// <param name="serialNumber">The serial number part of the string.</param>
        public void SaveLicenseInfo(string clientName, string version, string uniqueIdentifier, string serialNumber)
        {
            SaveLicenseInfo(clientName, version, uniqueIdentifier, serialNumber, string.Empty);
        }

        /// <summary>
        /// Stores specified product usage information.
        /// </summary>
        /// <param name="clientName">Identifies the logging client.</param>
        /// <param name="version">String identifying the version of the logging client.</param>
        /// <param name="uniqueIdentifier">The unique ID for the serial number.</param>
        /// <param name="serialNumber">The serial number part of the string.</param>
        /// <param name="reserveField">Reserved string for future use.</param>
        public void SaveLicenseInfo(string clientName, string version, string uniqueIdentifier, string serialNumber, string reserveField)
        {
            try
            {
                NativeMethods.TAPLogClientData(clientName, version, uniqueIdentifier, serialNumber, reserveField);
            }
            catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
            {
            }
        }

        /// <summary>
        /// Logs the usage of the specified module with the specified name and version.
        /// </summary>
        /// <param name="moduleName">The module name.</param>
        /// <param name="moduleVersion">The module version.</param>
        /// <param name="otherInfo">Additional info about the licensed module to log with the usage data.</param>
        public void LogModuleUsage(string moduleName, string moduleVersion, object otherInfo = null)
        {
            string moduleNameAndVersion = moduleName + moduleVersion;
            // Logging happens only between start and stop, and only once per name plus version
            // pair; the key is a plain concatenation, so ("A","12") and ("A1","2") collide.
            if (_isStarted == 1 && _isStopped == 0 && _loggedModules.TryAdd(moduleNameAndVersion, 0))
            {
                var valueToSerialize = new Dictionary<string, object>
                {
                    { "ModuleName", moduleName },
                    { "ModuleVersion", moduleVersion },
                };
                if (otherInfo != null)
                {
                    valueToSerialize["OtherInfo"] = otherInfo;
                }
                var serializedValue = string.Empty;
                // The module is already marked as logged, so a failed serialization is not retried
                // later.
                if (UsageDataSerializer.TrySerializeUsageDataEventValue(valueToSerialize, out serializedValue, true) &&
                    !string.IsNullOrEmpty(serializedValue))
                {
                    NativeMethods.TAPLogData(_moduleUsageKey, serializedValue, _moduleUsageUid);
                }
            }
        }

        /// <summary>
        /// Updates use account information by recording the specified <paramref name="userName"/>.
        /// </summary>
        /// <param name="userName">The account to record.</param>
        public void UpdateUserAccountInfo(string userName)
        {
            // Duplicate names are ignored by the set. HashSet is not thread-safe, so callers must
            // not add accounts concurrently.
            _userAccounts.Add(userName);
        }

        /// <summary>
        /// Releases all resources used by this <see cref="ILicenseCompliance"/>.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases all unmanaged resources used by this <see cref="ILicenseCompliance"/>, and optionally releases managed resources.
        /// </summary>
        /// <param name="disposeAll">Indicates whether to release managed and unmanaged resources; otherwise, releases only unmanaged resources.
        /// This parameter is always passed as true from <see cref="Dispose()"/> and never from the finalizer.
        /// </param>
        /// <exception cref="T:System.AggregateException">
        /// Any exceptions thrown while releasing unmanaged resources and managed resources.
        /// </exception>
        protected virtual void Dispose(bool disposeAll)
        {
            // Unsubscribing first stops ProcessExit from calling StopLogging a second time for
            // this instance; the static flag makes the second call a no-op anyway.
            AppDomain.CurrentDomain.ProcessExit -= CurrentDomainOnProcessExit;
            StopLogging();
        }

        string _version = string.Empty;
        string _clientName = string.Empty;
        string _clientNameUid = string.Empty;

        static int _isStarted = 0;
        static int _isStopped = 0;

        static readonly char[] _invalidCharacterSet = { '<', '>', '?', '%', '!', '&', '\'', '"' };
        static readonly int[] _uidSubstitutionSequence = { 15, 7, 10 };

        // Keep track of accounts used during this session, in case user changes account
        readonly HashSet<string> _userAccounts = new HashSet<string>();

        // Keep track of modules that have been logged during the active session to prevent logging the same
        // module multiple times. _loggedModules effectively contains a key-only dictionary, so the value in
        // key/value pairs will always be 0
        readonly ConcurrentDictionary<string, byte> _loggedModules = new ConcurrentDictionary<string, byte>();

        readonly string _moduleUsageKey = "NG_LICENSED_MODULE_USAGE";
        /// <summary>
        /// This UID is passed to TAPLogData as it stands.
        /// </summary>
        readonly string _moduleUsageUid = "]NVXJO]ZOSTYS\\VT\\]PNO";


        private LicenseActivationStorage _licenseActivationStorage;
    }
}

/*
 * Routes every measurement-device operation of a task to per-source driver sessions, choosing how
 * to act from the debug state. Session lookups go through ActiveSessionManager.SessionCollection,
 * keyed by source name and, where given, session type. Start, Stop, Close, fetch and monitor-mode
 * changes are passed to a strategy object chosen from the DebugStateMachine on each call. The
 * configure and query methods convert between the task's enum values and driver values through the
 * static converter tables near the end. Fetch helpers read how many samples wait in the driver
 * backlog, fetch that many and keep only the last value, and in standalone and controller modes
 * re-arm the acquisition afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core.IO;
using NationalInstruments.InstrumentFramework.Converters;
using NationalInstruments.InstrumentFramework.Debug;
using NationalInstruments.InstrumentFramework.Dmm;
using NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal;
using NationalInstruments.ModularInstruments.SelbeDor;
using NationalInstruments.ModularInstruments.SelbeDor.Restricted;

namespace NationalInstruments.InstrumentFramework.SelbeDor.Internal
{
    /// <summary>
    /// Serves four interfaces at once: the device operations, this module's driver operations, the
    /// debug operations and the debug-state operations, all backed by the same session manager and
    /// debug state machine.
    /// </summary>
    internal sealed class DriverOperations : Dmm.IDriverOperations, IDriverOperations, Debug.IDriverOperations, IDebugStateOperations
    {
        /// <summary>
        /// Extension appended to each file written by ExportConfigurationFile.
        /// </summary>
        private const string ConfigurationFileExtension = ".nidmmconfig";

        /// <summary>
        /// Holds the monitor mode and debug status; DriverOperationsStrategy reads both on every
        /// access to pick a strategy.
        /// </summary>
        private readonly DebugStateMachine debugStateMachine;
        /// <summary>
        /// Keeps fetch settings across monitor-mode changes; ConfigureMonitorMode caches into it
        /// when monitoring is turned off and restores from it when control hands back to
        /// monitoring.
        /// </summary>
        private readonly FetchSettingsCacheOperations fetchSettingsCacheOperations;

        /// <summary>
        /// Construction order matters: the state machine and session manager both receive this
        /// instance, and SessionParameters needs the session manager's UniqueSessionIdentifier, so
        /// it is built last.
        /// </summary>
        public DriverOperations(
            IDeviceManager deviceManager,
            MIDriverUtility driverUtility,
            IInstrumentNotificationCollection instrumentNotificationCollection)
        {
            DeviceManager = deviceManager;
            debugStateMachine = new DebugStateMachine(this);
            ActiveSessionManager = new ActiveSessionManager(this, driverUtility, instrumentNotificationCollection);
            fetchSettingsCacheOperations = new FetchSettingsCacheOperations();

            SessionParameters = new SessionParameters(ActiveSessionManager.UniqueSessionIdentifier);
        }

        public IDeviceManager DeviceManager { get; }
        public ISessionParameters SessionParameters { get; }

        public ActiveSessionManager ActiveSessionManager { get; }

        /// <summary>
        /// Read straight from the state machine, so the value follows each ChangeMonitorMode call
        /// without a copy here.
        /// </summary>
        public MonitorMode MonitorMode => debugStateMachine.MonitorMode;

        public DebugStatus DebugStatus => debugStateMachine.DebugStatus;

        /// <summary>
        /// A new strategy is created on every read, so the choice always reflects the current mode
        /// and status and no strategy instance keeps state between calls.
        /// </summary>
        private IDriverOperationsStrategy DriverOperationsStrategy
        {
            get
            {
                // Waiting for sessions and monitoring both use the monitor strategy; this test
                // comes first, so a state that also passes the control test still gets the monitor
                // strategy.
                if (MonitorModeExtensions.IsWaitingForSessions(
                         debugStateMachine.MonitorMode,
                         debugStateMachine.DebugStatus)
                     || MonitorModeExtensions.IsMonitorMode(
                         debugStateMachine.MonitorMode,
                         debugStateMachine.DebugStatus))
                {
                    return new MonitorModeDriverOperationsStrategy();
                }

                // Control mode uses the controller strategy; any state that matches none of these
                // tests falls through to standalone.
                if (MonitorModeExtensions.IsControlMode(debugStateMachine.MonitorMode, debugStateMachine.DebugStatus))
                {
                    return new ControllerModeDriverOperationsStrategy();
                }

                return new StandaloneModeDriverOperationsStrategy();
            }
        }

        #region Task Configuration and Control

        /// <summary>
        /// Does nothing here; sessions are created per source through CreateSessionForDevice
        /// instead.
        /// </summary>
        public void Initialize(string taskName, bool reset)
        {
        }

        /// <summary>
        /// The task name is not used; the strategy decides what clearing means for the current
        /// mode.
        /// </summary>
        public void ClearConfiguration(string taskName)
        {
            DriverOperationsStrategy.ClearConfiguration(this);
        }

        public void Start()
        {
            DriverOperationsStrategy.Start(this);
        }

        public void Stop()
        {
            DriverOperationsStrategy.Stop(this);
        }

        public void Close()
        {
            DriverOperationsStrategy.Close(this);
        }

        /// <summary>
        /// Routed to the strategy's Stop, so aborting follows the same path as Stop in every mode.
        /// </summary>
        public void Abort()
        {
            DriverOperationsStrategy.Stop(this);
        }
        #endregion

        #region Task Configuraction Import and Export

        public void ExportConfiguration(string taskName, out string configuration, out string configurationFormat)
        {
            // No configuration is provided here
            configuration = string.Empty;
            // Both outputs are empty strings, so callers get no inline configuration; file export
            // goes through ExportConfigurationFile.
            configurationFormat = string.Empty;
        }

        /// <summary>
        /// Writes one file per standalone session and none for other session types; an empty
        /// standalone set writes nothing.
        /// </summary>
        public void ExportConfigurationFile(string path, string filePrefix)
        {
            foreach (var kvp in ActiveSessionManager.SessionCollection.GetDictionaryForSessionType(SessionType.Standalone))
            {
                // The device name is taken from the source key, so two sources on one device yield
                // the same base file name.
                var deviceName = kvp.Key.GetDeviceNameFromChannelSource();
                // Name is prefix, device name and extension joined onto the folder; prefix "run_"
                // with device "Dev1" gives "run_Dev1.nidmmconfig" inside path.
                var fullPath = LongPath.Combine(path, $"{filePrefix}{deviceName}{ConfigurationFileExtension}");
                // A name that is already taken is swapped for a unique one, so earlier exports and
                // sibling sources on the same device are not overwritten.
                fullPath = FileUtilities.GetUniqueFilePath(fullPath);
                // The driver writes its own attribute file; the path is made long-path compatible
                // first so deep folders still work.
                kvp.Value.DriverUtility.ExportAttributeConfigurationFile(LongPath.EnsureLongPathCompatible(fullPath));
            }
        }

        /// <summary>
        /// Accepts and ignores the string, matching ExportConfiguration, which never produces one.
        /// </summary>
        public void ImportConfiguration(string configuration)
        {
            // Nothing to import
        }

        /// <summary>
        /// Validation works by reading MeasurementFunction on each session and throwing the value
        /// away; a read that throws ends validation and the exception reaches the caller.
        /// </summary>
        public void ValidateConfiguration()
        {
            foreach (var session in ActiveSessionManager.Sessions)
            {
                _ = session.MeasurementFunction;
            }
        }
        #endregion

        #region Channel Configuration

        /// <summary>
        /// Duplicate requests are skipped: an existing session for the same source and type returns
        /// early, so the strategy never opens a second one.
        /// </summary>
        public void CreateSessionForDevice(SourceIdentificationInformation sourceIdInfo, SessionType sessionType)
        {
            if (ActiveSessionManager.SessionCollection.ContainsSession(sourceIdInfo.Source, sessionType))
                return;

            DriverOperationsStrategy.CreateSessionForChannel(this, sourceIdInfo, sessionType);
        }

        /// <summary>
        /// Tears down only the DebugController and Controller sessions of the source; a standalone
        /// session for it is left in place.
        /// </summary>
        public void CloseSession(string sourceName)
        {
            try
            {
                // Each abort is wrapped on its own, so a failure on the first type still lets the
                // second abort and both removals run.
                AbortSession(sourceName, SessionType.DebugController);
            }
            catch (Exception)
            {
                // ignore exceptions if trying to abort but device is not initialized
            }

            try
            {
                AbortSession(sourceName, SessionType.Controller);     // Putting this here because a controller session can exist without being in the controller mode
            }
            catch (Exception)
            {
                // ignore exceptions if trying to abort but device is not initialized
            }

            // Removal runs after both aborts so each session is stopped before it is closed.
            ActiveSessionManager.CloseAndRemoveSession(sourceName, SessionType.DebugController);
            ActiveSessionManager.CloseAndRemoveSession(sourceName, SessionType.Controller);
        }

        /// <summary>
        /// The strategy picks which of the three mode-specific fetch methods below is used.
        /// </summary>
        public bool TryFetch(SourceIdentificationInformation sourceIdInfo, out double value, out PrecisionDateTime timestamp)
        {
            return DriverOperationsStrategy.TryFetch(this, sourceIdInfo, out value, out timestamp);
        }

        /// <summary>
        /// Returns false only when the device can fetch during auto-range and nothing is waiting
        /// yet; value then stays 0.0 and timestamp is the call time.
        /// </summary>
        public bool TryFetchInStandaloneMode(SourceIdentificationInformation sourceIdInfo, out double value, out PrecisionDateTime timestamp)
        {
            value = 0.0;
            timestamp = PrecisionDateTime.Now;
            // Devices that can fetch during auto-range read from the backlog without blocking; the
            // others take a blocking Read and always return true.
            if (SupportsFetchDuringAutoRange(sourceIdInfo))
            {
                // A backlog of 3 fetches all 3 points, keeps the last as value and drops the older
                // two.
                var fetchBacklog = QuerySamplesAvailableInFetchBacklogInStandaloneMode(sourceIdInfo.Source);
                if (fetchBacklog > 0)
                {
                    FetchMultiPoint(sourceIdInfo.Source, fetchBacklog, out value, out timestamp);
                    // The trigger is sent after the fetch so the next sample starts only once the
                    // backlog has been emptied.
                    SendSoftwareTrigger(sourceIdInfo.Source);
                    return true;
                }

                return false;
            }

            Read(sourceIdInfo.Source, out value, out timestamp);
            return true;
        }

        /// <summary>
        /// Runs against the debug session cache; on no data value is NaN and the method returns
        /// false.
        /// </summary>
        public bool TryCachedFetchInMonitorMode(SourceIdentificationInformation sourceIdInfo, out double value, out PrecisionDateTime timestamp)
        {
            AssignDefaultsToMeasurements(out value, out timestamp);

            var fetchBacklog = QuerySamplesAvailableInFetchBacklogInDebugMode(sourceIdInfo.Source);

            // The backlog query returns -1 when the debug session is gone, so the test against 0
            // also covers that case and skips the fetch.
            return fetchBacklog > 0 && TryCachedFetchMultiPoint(sourceIdInfo.Source, fetchBacklog, out value, out timestamp);
        }

        /// <summary>
        /// Like the standalone fetch, except the acquisition is restarted by abort and initiate
        /// instead of a software trigger.
        /// </summary>
        public bool TryFetchInControllerMode(SourceIdentificationInformation sourceIdInfo, out double value, out PrecisionDateTime timestamp)
        {
            if (SupportsFetchDuringAutoRange(sourceIdInfo))
            {
                // Defaults are set first so a false return carries NaN and the call time.
                AssignDefaultsToMeasurements(out value, out timestamp);
                var fetchBacklog = QuerySamplesAvailableInFetchBacklogInStandaloneMode(sourceIdInfo.Source);
                if (fetchBacklog > 0)
                {
                    FetchMultiPoint(sourceIdInfo.Source, fetchBacklog, out value, out timestamp);
                    // Abort then initiate re-arms the acquisition so the next call can find new
                    // backlog samples.
                    AbortSession(sourceIdInfo.Source, SessionType.Standalone);
                    InitiateSession(sourceIdInfo.Source);
                    return true;
                }

                return false;
            }

            Read(sourceIdInfo.Source, out value, out timestamp);
            return true;
        }

        /// <summary>
        /// Throws if no session is registered under sourceName, like every indexer lookup below.
        /// </summary>
        public void ConfigureOperationMode(string sourceName, OperationMode operationMode)
        {
            ActiveSessionManager.SessionCollection[sourceName].OperationMode = OperationModeValueConverter.ConvertValueToDriver(operationMode);
        }

        /// <summary>
        /// Both auto-range modes pass the driver auto value in place of a range; NoAutoRange passes
        /// the numeric range.
        /// </summary>
        public void ConfigureMeasurement(string sourceName, MeasurementType measurementType, AutoRange autoRange, double range, double digitsOfResolution)
        {
            var session = ActiveSessionManager.SessionCollection[sourceName];

            // Example: SampleValueAutoRange becomes DmmAuto.Once, and range is not used.
            if (autoRange is AutoRange.UserDefinedAutoRange or AutoRange.SampleValueAutoRange)
            {
                session.ConfigureMeasurementDigits(MeasurementTypeValueConverter.ConvertValueToDriver(measurementType), AutoRangeValueConverter.ConvertValueToDriver(autoRange), digitsOfResolution);
            }
            else
            {
                session.ConfigureMeasurementDigits(MeasurementTypeValueConverter.ConvertValueToDriver(measurementType), range, digitsOfResolution);
            }
        }

        public void ConfigureFrequencyOrPeriodMeasurement(string sourceName, MeasurementType measurementType, double range, double digitsOfResolution)
        {
            var session = ActiveSessionManager.SessionCollection[sourceName];
            // Capabilities are looked up from the source name plus the product identifier of the
            // device that owns it.
            var deviceCapabilities = DeviceManager.GetDeviceCapabilitiesForSource(new SourceIdentificationInformation(sourceName, DeviceManager.GetDeviceInformation(sourceName.GetDeviceNameFromChannelSource()).ProductIdentifier));

            if (Constants.DmmPidsUsing408xExpert.Contains(deviceCapabilities.ProductIdentifier)) {
                // 408x driver requires a user to set the input range and resolution attributes first before configuring other measurement attributes
                // This is done to ensure that the input range and resolution attributes do not have invalid values
                // when other attributes like the aperture time unit, aperture time, etc. are configured
                session.ConfigureMeasurementDigits(MeasurementTypeValueConverter.ConvertValueToDriver(measurementType), range, digitsOfResolution);
                // Then a DC volts setup with auto range is committed to the hardware before the
                // requested function is configured again below.
                session.Configure(DmmMeasurementFunction.DCVolts, DmmAuto.On, digitsOfResolution);
                session.Measurement.Control(DmmControlAction.Commit);
            }
            // Runs for every device; for the listed product identifiers it is the second configure
            // of the requested function, after the commit.
            session.ConfigureMeasurementDigits(MeasurementTypeValueConverter.ConvertValueToDriver(measurementType), range, digitsOfResolution);
        }

        public void ConfigureMeasurementType(string sourceName, MeasurementType measurementType)
        {
            ActiveSessionManager.SessionCollection[sourceName].MeasurementFunction = MeasurementTypeValueConverter.ConvertValueToDriver(measurementType);
        }

        public void ConfigureNumberOfAverages(string sourceName, long numberOfAverages)
        {
            // The long is narrowed with an explicit int cast; no range check happens here.
            ActiveSessionManager.SessionCollection[sourceName].Advanced.NumberOfAverages = (int)numberOfAverages;
        }

        public void ConfigureNumberOfLcMeasurementsToAverage(string sourceName, long numberOfLcMeasurementsToAverage)
        {
            // Same explicit int narrowing as the averages setting.
            ActiveSessionManager.SessionCollection[sourceName].CapacitanceAndInductance.AdvancedCapacitanceAndInductance
                                                             .NumberOfLCMeasurementsToAverage = (int)numberOfLcMeasurementsToAverage;
        }

        /// <summary>
        /// Follows the same split as ConfigureMeasurement: auto-range modes write AutoRange only,
        /// NoAutoRange writes Range only.
        /// </summary>
        public void ConfigureRange(string sourceName, AutoRange autoRange, double range)
        {
            var session = ActiveSessionManager.SessionCollection[sourceName];

            if (autoRange is AutoRange.UserDefinedAutoRange or AutoRange.SampleValueAutoRange)
            {
                session.AutoRange = AutoRangeValueConverter.ConvertValueToDriver(autoRange);
            }
            else
            {
                session.Range = range;
            }
        }

        public void ConfigurePowerLineFrequency(string sourceName, PowerLineFrequency powerLineFrequency)
        {
            ActiveSessionManager.SessionCollection[sourceName].Advanced.PowerlineFrequency = PowerLineFrequencyValueConverter.ConvertValueToDriver(powerLineFrequency);
        }

        public void ConfigureAutoZeroMode(string sourceName, AutoZeroMode autoZero)
        {
            ActiveSessionManager.SessionCollection[sourceName].Advanced.AutoZero = AutoZeroValueConverter.ConvertValueToDriver(autoZero);
        }

        public void ConfigureDcNoiseRejectionMode(string sourceName, DCNoiseRejectionMode dcnoiseRejection)
        {
            ActiveSessionManager.SessionCollection[sourceName].Advanced.DCNoiseRejection = DcNoiseRejectionValueConverter.ConvertValueToDriver(dcnoiseRejection);
        }

        public void ConfigureADCCalibrationMode(string sourceName, ADCCalibrationMode adcCalibration)
        {
            ActiveSessionManager.SessionCollection[sourceName].Advanced.AdcCalibration = ADCCalValueConverter.ConvertValueToDriver(adcCalibration);
        }

        public void ConfigureInputResistance(string sourceName, double inputResistance)
        {
            ActiveSessionManager.SessionCollection[sourceName].InputResistance = inputResistance;
        }

        public void ConfigureMinimumFrequency(string sourceName, double minimumFrequency)
        {
            ActiveSessionManager.SessionCollection[sourceName].AC.FrequencyMin = minimumFrequency;
        }

        /// <summary>
        /// True writes VoltageAutoRange; false only writes VoltageRange, and VoltageAutoRange is
        /// not written on that path.
        /// </summary>
        public void ConfigureFrequencyVoltageRange(string sourceName, bool autoRange, double voltageRange)
        {
            var session = ActiveSessionManager.SessionCollection[sourceName];

            if (autoRange)
            {
                session.Frequency.VoltageAutoRange = true;
            }
            else
            {
                session.Frequency.VoltageRange = voltageRange;
            }
        }

        public void ConfigureApertureTime(string sourceName, double apertureTime)
        {
            ActiveSessionManager.SessionCollection[sourceName].Advanced.ApertureTime = apertureTime;
        }

        public void ConfigureApertureTimeUnit(string sourceName, ApertureTimeUnit apertureTimeUnit)
        {
            ActiveSessionManager.SessionCollection[sourceName].Advanced.ApertureTimeUnits =
                ApertureTimeUnitsConverter.ConvertValueToDriver(apertureTimeUnit);
        }

        public void ConfigureOffsetCompensatedOhms(string sourceName, OffsetCompensatedOhms offsetCompensatedOhms)
        {
            ActiveSessionManager.SessionCollection[sourceName].Advanced.OffsetCompensatedOhm = OffsetCompensatedOhmsConverter.ConvertValueToDriver(offsetCompensatedOhms);
        }

        /// <summary>
        /// True only when a standalone session exists; controller or debug sessions for the source
        /// do not count.
        /// </summary>
        public bool QueryChannelEnabled(string sourceName)
        {
            return ActiveSessionManager.SessionCollection.ContainsSession(sourceName, SessionType.Standalone);
        }

        /// <summary>
        /// Returns the range the driver reports from auto-ranging, not the configured Range.
        /// </summary>
        public double QueryActualRange(string sourceName)
        {
            return ActiveSessionManager.SessionCollection[sourceName].AutoRangeValue;
        }

        /// <summary>
        /// Devices whose product identifier is in ListOfDMM406xModelNumbers are not asked and get
        /// 0.0; all others return the driver's auto-range voltage value.
        /// </summary>
        public double QueryActualVoltageRangeForFrequency(SourceIdentificationInformation sourceIdInfo)
        {
            double voltageRange = 0.0;
            var dmm = ActiveSessionManager.SessionCollection[sourceIdInfo.Source];
            var deviceCapabilities = DeviceManager.GetDeviceCapabilitiesForSource(sourceIdInfo);

            if (!Constants.ListOfDMM406xModelNumbers.Contains(deviceCapabilities.ProductIdentifier))
            {
                voltageRange = dmm.Frequency.VoltageAutoRangeValue;
            }
            return voltageRange;
        }

        public OperationMode QueryOperationMode(string sourceName)
        {
            var session = ActiveSessionManager.SessionCollection[sourceName];

            return OperationModeValueConverter.ConvertValueFromDriver(session.OperationMode);
        }

        public MeasurementType QueryMeasurementType(string sourceName)
        {
            var session = ActiveSessionManager.SessionCollection[sourceName];

            return MeasurementTypeValueConverter.ConvertValueFromDriver(session.MeasurementFunction);
        }

        public PowerLineFrequency QueryPowerLineFrequency(string sourceName)
        {
            var session = ActiveSessionManager.SessionCollection[sourceName];

            return PowerLineFrequencyValueConverter.ConvertValueFromDriver(session.Advanced.PowerlineFrequency);
        }

        /// <summary>
        /// Both outputs come from the session: autoRange is converted back from the driver value,
        /// while range is the raw Range.
        /// </summary>
        public void QueryRange(string sourceName, out double range, out AutoRange autoRange)
        {
            var session = ActiveSessionManager.SessionCollection[sourceName];

            autoRange = AutoRangeValueConverter.ConvertValueFromDriver(session.AutoRange);
            range = session.Range;
        }

        public double QueryDigitsOfResolution(string sourceName)
        {
            var session = ActiveSessionManager.SessionCollection[sourceName];

            return session.DigitsResolution;
        }

        public double QueryInputResistance(string sourceName)
        {
            return ActiveSessionManager.SessionCollection[sourceName].InputResistance;
        }

        public long QueryNumberOfAverages(string sourceName)
        {
            return ActiveSessionManager.SessionCollection[sourceName].Advanced.NumberOfAverages;
        }

        public long QueryNumberOfLcMeasurementsToAverage(string sourceName)
        {
            return ActiveSessionManager.SessionCollection[sourceName].CapacitanceAndInductance.AdvancedCapacitanceAndInductance.NumberOfLCMeasurementsToAverage;
        }

        public double QueryMinimumFrequency(string sourceName)
        {
            return ActiveSessionManager.SessionCollection[sourceName].AC.FrequencyMin;
        }

        public void QueryFrequencyVoltageRange(string sourceName, out double voltageRange, out bool autoRange)
        {
            var session = ActiveSessionManager.SessionCollection[sourceName];
            voltageRange = session.Frequency.VoltageRange;
            autoRange = session.Frequency.VoltageAutoRange;
        }

        /// <summary>
        /// The over-range and under-range checks are done by the driver on the given value, not by
        /// a stored flag.
        /// </summary>
        public bool QueryOverRange(string sourceName, double measurementValue)
        {
            return ActiveSessionManager.SessionCollection[sourceName].Measurement.IsOverRange(measurementValue);
        }

        public bool QueryUnderRange(string sourceName, double measurementValue)
        {
            return ActiveSessionManager.SessionCollection[sourceName].Measurement.IsUnderRange(measurementValue);
        }

        public AutoZeroMode QueryAutoZeroMode(string sourceName)
        {
            var session = ActiveSessionManager.SessionCollection[sourceName];

            return AutoZeroValueConverter.ConvertValueFromDriver(session.Advanced.AutoZero);
        }

        public DCNoiseRejectionMode QueryDcNoiseRejectionMode(string sourceName)
        {
            var session = ActiveSessionManager.SessionCollection[sourceName];

            return DcNoiseRejectionValueConverter.ConvertValueFromDriver(session.Advanced.DCNoiseRejection);
        }

        public ADCCalibrationMode QueryADCCalibrationMode(string sourceName)
        {
            var session = ActiveSessionManager.SessionCollection[sourceName];

            return ADCCalValueConverter.ConvertValueFromDriver(session.Advanced.AdcCalibration);
        }

        public ApertureTimeUnit QueryApertureTimeUnit(string sourceName)
        {
            var session = ActiveSessionManager.SessionCollection[sourceName];

            return ApertureTimeUnitsConverter.ConvertValueFromDriver(session.Advanced.ApertureTimeUnits);
        }

        public OffsetCompensatedOhms QueryOffsetCompensatedOhms(string sourceName)
        {
            var session = ActiveSessionManager.SessionCollection[sourceName];

            return OffsetCompensatedOhmsConverter.ConvertValueFromDriver(session.Advanced.OffsetCompensatedOhm);
        }

        public double QueryApertureTime(string sourceName)
        {
            return ActiveSessionManager.SessionCollection[sourceName].Advanced.ApertureTime;
        }
        #endregion

        #region Performing Operations

        /// <summary>
        /// Handles the DebugController and Controller session types, not Standalone.
        /// </summary>
        public void AbortStandaloneModeSessions()
        {
            var sessionTypes = new List<SessionType> { SessionType.DebugController, SessionType.Controller };
            foreach (var sessionType in sessionTypes)
            {
                // Keys are copied with ToList because a failed abort removes the session, which
                // would otherwise change the dictionary during enumeration.
                foreach (var sourceName in ActiveSessionManager.SessionCollection.GetDictionaryForSessionType(sessionType).Keys.ToList())
                {
                    try
                    {
                        AbortSession(sourceName, sessionType);
                    }
                    catch (Exception)
                    {
                        // A session that cannot be aborted is closed and removed instead of
                        // passing the error on.
                        ActiveSessionManager.CloseAndRemoveSession(sourceName, sessionType);
                    }
                }
            }
        }

        /// <summary>
        /// Keys are copied as well, but a failed abort here reaches the caller and stops the loop.
        /// </summary>
        public void AbortControllerModeSessions()
        {
            foreach (var tuple in ActiveSessionManager.SessionCollection.GetDictionaryForSessionType(SessionType.DebugController).Keys.ToList())
            {
                AbortSession(tuple, SessionType.DebugController);
            }
        }

        /// <summary>
        /// Each standalone source gets trigger settings, then Initiate, then a first software
        /// trigger when it can fetch during auto-range.
        /// </summary>
        public void InitiateStandaloneModeSessions()
        {
            foreach (var sourceName in ActiveSessionManager.SessionCollection.GetDictionaryForSessionType(SessionType.Standalone).Keys)
            {
                var deviceName = sourceName.GetDeviceNameFromChannelSource();
                // The device is found by the name taken from the source key, limited to devices of
                // the Dmm type.
                Func<IDeviceInformation, bool> where = di => di.Name == deviceName;
                var deviceInfo = DeviceManager.GetDeviceInformation(where, DeviceType.Dmm);
                var sourceIdInformation = new SourceIdentificationInformation(sourceName, deviceInfo.ProductIdentifier);
                var supportsFetchDuringAutoRange = SupportsFetchDuringAutoRange(sourceIdInformation);
                // Trigger attributes are written before Initiate, so the acquisition starts with
                // them.
                ConfigureTriggerForAcquisition(sourceName, supportsFetchDuringAutoRange);
                InitiateSession(sourceName);
                if (supportsFetchDuringAutoRange)
                {
                    // The first trigger starts the first sample; TryFetchInStandaloneMode sends
                    // the following ones after each fetch.
                    SendSoftwareTrigger(sourceName);
                }
            }
        }

        public void InitiateControllerModeSessions()
        {
            foreach (var sourceName in ActiveSessionManager.SessionCollection.GetDictionaryForSessionType(SessionType.DebugController).Keys)
            {
                InitiateSession(sourceName);
            }
        }

        public bool QueryChannelEnabledInStandaloneMode(string sourceName)
        {
            return ActiveSessionManager.SessionCollection.ContainsSession(sourceName, SessionType.Standalone);
        }

        public bool QueryChannelEnabledInDebugMode(string sourceName)
        {
            // Unlike the standalone check, asks the session manager whether any debug-mode session
            // exists for the source.
            return ActiveSessionManager.SessionExistsForSourceInDebugMode(sourceName);
        }

        /// <summary>
        /// Defaults to the standalone session; a missing session is skipped silently instead of
        /// throwing.
        /// </summary>
        public void AbortSession(string sourceName, SessionType sessionType = SessionType.Standalone)
        {
            if (ActiveSessionManager.SessionCollection.ContainsSession(sourceName, sessionType))
                ActiveSessionManager.SessionCollection[sourceName, sessionType].Measurement.Abort();
        }

        /// <summary>
        /// Returns true as soon as one listed attribute was set by the user; an empty list returns
        /// false.
        /// </summary>
        public bool HaveAnyCustomDigitsOfResolutionAttributesChanged(
            string sourceName,
            IEnumerable<string> helpIdentifiersOfCustomDigitsOfResolutionAttributes)
        {
            var session = ActiveSessionManager.SessionCollection[sourceName];
            return helpIdentifiersOfCustomDigitsOfResolutionAttributes.Any(
                helpIdentifier => session.DriverDebug.CheckWhetherAttributeWasSetByUser(
                    string.Empty, Constants.AttributeIDForAttribute[helpIdentifier]));
        }

        #endregion

        #region DebugStateOperations

        /// <summary>
        /// Caching and restore run before the state changes because they test the old state; the
        /// strategy is read afterwards, so it is chosen from the new state.
        /// </summary>
        public void ConfigureMonitorMode(MonitorMode newMonitorMode, IEnumerable<string> activeSources)
        {
            if (debugStateMachine.IsMonitorMode() && newMonitorMode == MonitorMode.Off)
            {
                // Leaving monitoring caches fetch settings for the active sources.
                fetchSettingsCacheOperations.TryCache(activeSources, ActiveSessionManager.SessionCollection);
            }
            else if (debugStateMachine.IsControlMode() && newMonitorMode == MonitorMode.On)
            {
                // Going from control back to monitoring restores the settings cached earlier.
                fetchSettingsCacheOperations.TryRestore(activeSources, ActiveSessionManager.SessionCollection);
            }

            debugStateMachine.ChangeMonitorMode(newMonitorMode);
            DriverOperationsStrategy.ConfigureMonitorMode(this, activeSources);
        }

        public void QueryMonitorMode(ref MonitorMode newMonitorMode, out DebugStatus debugStatus)
        {
            // The current mode is passed back into ChangeMonitorMode, and both outputs are read
            // after that call, so they show the state machine after it has re-run.
            newMonitorMode = debugStateMachine.MonitorMode;
            debugStateMachine.ChangeMonitorMode(newMonitorMode);

            newMonitorMode = debugStateMachine.MonitorMode;
            debugStatus = debugStateMachine.DebugStatus;
        }
        #endregion

        #region DebugOperations

        /// <summary>
        /// Delegates to the exception's own extension method; no session state is read.
        /// </summary>
        public MonitorModeExceptionFlags GetFlagsForMonitorModeException(Exception e)
        {
            return e.GetFlagsForMonitorModeException();
        }

        public bool DeviceStateChanged()
        {
            return ActiveSessionManager.HasSessionStateChanged();
        }

        /// <summary>
        /// Without any DebugController session nothing is requested and the result is false.
        /// </summary>
        public bool TryRequestDebuggingPrivilege(MonitorMode debugPrivilege)
        {
            if (!ActiveSessionManager.SessionCollection.Any(SessionType.DebugController))
            {
                return false;
            }

            // Off asks for RevocableControl and aborts each session after its request; On asks for
            // Monitor only.
            if (debugPrivilege.Equals(MonitorMode.Off))
            {
                try
                {
                    // To request DEBUG_DRIVER_PRIVILEGE from the driver DCOMAPI we need use abort in order to together with the privilege
                    foreach (var sessions in ActiveSessionManager.SessionCollection.GetDictionaryForSessionType(SessionType.DebugController).Values)
                    {
                        // If a request or abort throws partway, earlier sessions keep what they
                        // were granted and the method returns false.
                        sessions.DriverDebug.RequestPrivilege(DebugPrivilegeValueConverter.ConvertValueToDriver(debugPrivilege));
                        sessions.Measurement.Abort();
                    }

                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            }

            try
            {
                // Same request for each session but without an abort; any exception gives false.
                foreach (var sessions in ActiveSessionManager.SessionCollection.GetDictionaryForSessionType(SessionType.DebugController).Values)
                {
                    sessions.DriverDebug.RequestPrivilege(DebugPrivilegeValueConverter.ConvertValueToDriver(debugPrivilege));
                }

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Closes and removes the DebugController sessions only; standalone and controller sessions
        /// stay open.
        /// </summary>
        public void CloseHardwareSessions()
        {
            foreach (var sourceName in ActiveSessionManager.SessionCollection.GetDictionaryForSessionType(SessionType.DebugController).Keys)
            {
                ActiveSessionManager.CloseAndRemoveSession(sourceName, SessionType.DebugController);
            }
        }
        #endregion

        /// <summary>
        /// Unlike the other tables this one is public; NoAutoRange maps to Off,
        /// UserDefinedAutoRange to On and SampleValueAutoRange to Once.
        /// </summary>
        public static readonly IDriverValueConverter<AutoRange, DmmAuto> AutoRangeValueConverter =
            DriverValueConverterFactory.Create(new Dictionary<AutoRange, DmmAuto>
            {
            { AutoRange.NoAutoRange, DmmAuto.Off },
            { AutoRange.UserDefinedAutoRange, DmmAuto.On },
            { AutoRange.SampleValueAutoRange, DmmAuto.Once },
            });

        /// <summary>
        /// Two entries, TwoWireResistance and TwoWireResistanceWithoutCurrentSource, share
        /// DmmMeasurementFunction.TwoWireResistance, so a driver value read back cannot by itself
        /// tell them apart.
        /// </summary>
        private static readonly IDriverValueConverter<MeasurementType, DmmMeasurementFunction> MeasurementTypeValueConverter =
            DriverValueConverterFactory.Create(new Dictionary<MeasurementType, DmmMeasurementFunction>
            {
                { MeasurementType.DCVoltage, DmmMeasurementFunction.DCVolts },
                { MeasurementType.VoltageAC, DmmMeasurementFunction.ACVolts },
                { MeasurementType.DCCurrent, DmmMeasurementFunction.DCCurrent },
                { MeasurementType.CurrentAC, DmmMeasurementFunction.ACCurrent },
                { MeasurementType.TwoWireResistance, DmmMeasurementFunction.TwoWireResistance },
                { MeasurementType.FourWireResistance, DmmMeasurementFunction.FourWireResistance },
                { MeasurementType.Frequency, DmmMeasurementFunction.Frequency },
                { MeasurementType.Period, DmmMeasurementFunction.Period },
                { MeasurementType.ACVoltageDCCoupled, DmmMeasurementFunction.ACVoltsDCCoupled },
                { MeasurementType.Capacitance, DmmMeasurementFunction.Capacitance },
                { MeasurementType.Inductance, DmmMeasurementFunction.Inductance },
                { MeasurementType.DiodeForwardVoltage, DmmMeasurementFunction.Diode },
                { MeasurementType.TwoWireResistanceWithoutCurrentSource, DmmMeasurementFunction.TwoWireResistance },
                { MeasurementType.Temperature, DmmMeasurementFunction.Temperature },
                { MeasurementType.WaveformCurrent, DmmMeasurementFunction.WaveformCurrent },
                { MeasurementType.WaveformVoltage, DmmMeasurementFunction.WaveformVoltage }
            });

        /// <summary>
        /// Maps each of the four auto-zero modes to the driver value of the same name.
        /// </summary>
        private static readonly IDriverValueConverter<AutoZeroMode, DmmAuto> AutoZeroValueConverter =
            DriverValueConverterFactory.Create(new Dictionary<AutoZeroMode, DmmAuto>
            {
                { AutoZeroMode.Auto, DmmAuto.Auto},
                { AutoZeroMode.Off, DmmAuto.Off},
                { AutoZeroMode.On, DmmAuto.On},
                { AutoZeroMode.Once, DmmAuto.Once},
            });

        private static readonly IDriverValueConverter<OperationMode, DmmOperationMode> OperationModeValueConverter =
            DriverValueConverterFactory.Create(new Dictionary<OperationMode, DmmOperationMode>
            {
                { OperationMode.IviDmm, DmmOperationMode.IviDmmMode},
                { OperationMode.Waveform, DmmOperationMode.WaveformMode}
            });

        /// <summary>
        /// Maps the enum to the line frequency in hertz that the driver takes as a number, 50.0 or
        /// 60.0.
        /// </summary>
        private static readonly IDriverValueConverter<PowerLineFrequency, double> PowerLineFrequencyValueConverter =
            DriverValueConverterFactory.Create(new Dictionary<PowerLineFrequency, double>
            {
                { PowerLineFrequency.Hz50, 50.0},
                { PowerLineFrequency.Hz60, 60.0 }
            });

        private static readonly IDriverValueConverter<DCNoiseRejectionMode, DmmDCNoiseRejection> DcNoiseRejectionValueConverter =
        DriverValueConverterFactory.Create(new Dictionary<DCNoiseRejectionMode, DmmDCNoiseRejection>
        {
            { DCNoiseRejectionMode.Auto, DmmDCNoiseRejection.Auto},
            { DCNoiseRejectionMode.Normal, DmmDCNoiseRejection.Normal},
            { DCNoiseRejectionMode.SecondOrder, DmmDCNoiseRejection.SecondOrder},
            { DCNoiseRejectionMode.HighOrder, DmmDCNoiseRejection.HighOrder}
        });

        private static readonly IDriverValueConverter<ADCCalibrationMode, DmmAdcCalibration> ADCCalValueConverter =
            DriverValueConverterFactory.Create(new Dictionary<ADCCalibrationMode, DmmAdcCalibration>
            {
                { ADCCalibrationMode.Auto, DmmAdcCalibration.Auto},
                { ADCCalibrationMode.Off, DmmAdcCalibration.Off},
                { ADCCalibrationMode.On, DmmAdcCalibration.On}
            });

        private static readonly IDriverValueConverter<ApertureTimeUnit, DmmApertureTimeUnits> ApertureTimeUnitsConverter =
            DriverValueConverterFactory.Create(new Dictionary<ApertureTimeUnit, DmmApertureTimeUnits>
            {
                { ApertureTimeUnit.Seconds, DmmApertureTimeUnits.Seconds },
                { ApertureTimeUnit.NPLC, DmmApertureTimeUnits.PowerLineCycles }
            });

        private static readonly IDriverValueConverter<OffsetCompensatedOhms, DmmOffsetCompensatedOhm> OffsetCompensatedOhmsConverter =
            DriverValueConverterFactory.Create(new Dictionary<OffsetCompensatedOhms, DmmOffsetCompensatedOhm>
            {
                { OffsetCompensatedOhms.On, DmmOffsetCompensatedOhm.On },
                { OffsetCompensatedOhms.Off, DmmOffsetCompensatedOhm.Off }
            });

        /// <summary>
        /// Monitoring On asks for the Monitor privilege. Off (taking control) asks for RevocableControl.
        /// </summary>
        private static readonly IDriverValueConverter<MonitorMode, PrivilegeLevel> DebugPrivilegeValueConverter =
            DriverValueConverterFactory.Create(new Dictionary<MonitorMode, PrivilegeLevel>
            {
                { MonitorMode.On, PrivilegeLevel.Monitor },
                { MonitorMode.Off, PrivilegeLevel.RevocableControl }
            });

        /// <summary>
        /// Sample trigger is software when the device can fetch during auto-range, otherwise
        /// immediate; trigger source is always immediate with a trigger count of 1 and a sample
        /// count of 0.
        /// </summary>
        private void ConfigureTriggerForAcquisition(string sourceName, bool supportsFetch)
        {
            var sampleTrigger = supportsFetch ? DmmSampleTrigger.SoftwareTrigger : DmmSampleTrigger.Immediate;
            var session = ActiveSessionManager.SessionCollection[sourceName];

            session.Trigger.Source = DmmTriggerSource.Immediate;
            session.Trigger.MultiPoint.SampleTrigger = sampleTrigger;
            session.Trigger.MultiPoint.TriggerCount = 1;
            session.Trigger.MultiPoint.SampleCount = 0;
        }

        /// <summary>
        /// Used by the standalone fetch path and after initiation to start the next sample.
        /// </summary>
        private void SendSoftwareTrigger(string sourceName)
        {
            ActiveSessionManager.SessionCollection[sourceName].Measurement.SendSoftwareTrigger();
        }

        /// <summary>
        /// Starts acquisition on the session found by source name alone.
        /// </summary>
        private void InitiateSession(string sourceName)
        {
            ActiveSessionManager.SessionCollection[sourceName].Measurement.Initiate();
        }

        /// <summary>
        /// Fetches the requested number of points and keeps only the last; Linq Last throws if the
        /// driver returns no points.
        /// </summary>
        private void FetchMultiPoint(string sourceName, int pointsToFetch, out double value, out PrecisionDateTime timestamp)
        {
            var session = ActiveSessionManager.SessionCollection[sourceName];
            value = session.Measurement.FetchMultiPoint(new PrecisionTimeSpan(10000), pointsToFetch).Last();
            // Timestamp is the time of the call, not a time reported by the driver.
            timestamp = PrecisionDateTime.Now;
        }

        private void Read(string sourceName, out double value, out PrecisionDateTime timeStamp)
        {
            var session = ActiveSessionManager.SessionCollection[sourceName];
            value = session.Measurement.Read();
            timeStamp = PrecisionDateTime.Now;
        }

        /// <summary>
        /// A Range above 0 returns true without asking the device; otherwise the device must expose
        /// Dmm capabilities and report support, and anything else gives false.
        /// </summary>
        private bool SupportsFetchDuringAutoRange(SourceIdentificationInformation sourceIdInfo)
        {
            if (ActiveSessionManager.SessionCollection[sourceIdInfo.Source].Range > 0)
            {
                return true;
            }

            return DeviceManager.GetDeviceCapabilitiesForSource(sourceIdInfo) is Dmm.IDeviceCapabilities dmmCapabilities && dmmCapabilities.SupportsFetchDuringAutoRange(sourceIdInfo);
        }

        /// <summary>
        /// Uses the debug cache, passing whether monitor mode is On; LastOrDefault gives 0.0 when
        /// no points come back instead of throwing.
        /// </summary>
        private bool TryCachedFetchMultiPoint(string sourceName, int pointsToFetch, out double value, out PrecisionDateTime timestamp)
        {
            try
            {
                var session = ActiveSessionManager.SessionCollection[sourceName];
                value = session.DriverDebug.FetchMultiPointWithCaching(new PrecisionTimeSpan(10000), pointsToFetch, MonitorMode == MonitorMode.On).LastOrDefault();
                timestamp = PrecisionDateTime.Now;
                return true;
            }
            catch (Exception)
            {
                // The error is passed on while a debug session still exists for the source; once
                // it is gone the failure becomes a false result with defaults.
                if (ActiveSessionManager.SessionExistsForSourceInDebugMode(sourceName))
                {
                    throw;
                }

                AssignDefaultsToMeasurements(out value, out timestamp);
                return false;
            }
        }

        /// <summary>
        /// NaN marks a value that was not measured; the timestamp is still the call time.
        /// </summary>
        private static void AssignDefaultsToMeasurements(out double value, out PrecisionDateTime timestamp)
        {
            value = double.NaN;
            timestamp = PrecisionDateTime.Now;
        }

        /// <summary>
        /// Reads the backlog count from the driver status; errors are not caught on this path.
        /// </summary>
        private int QuerySamplesAvailableInFetchBacklogInStandaloneMode(string sourceName)
        {
            ActiveSessionManager.SessionCollection[sourceName].Measurement.ReadStatus(out var samplesAvailableInFetchBacklog);
            return samplesAvailableInFetchBacklog;
        }

        /// <summary>
        /// Same count through the debug cache, with the same rule as TryCachedFetchMultiPoint for
        /// errors.
        /// </summary>
        private int QuerySamplesAvailableInFetchBacklogInDebugMode(string sourceName)
        {
            try
            {
                ActiveSessionManager.SessionCollection[sourceName].DriverDebug.CachedReadStatus(out var samplesAvailableInFetchBacklog);
                return samplesAvailableInFetchBacklog;
            }
            catch (Exception)
            {
                if (ActiveSessionManager.SessionExistsForSourceInDebugMode(sourceName))
                {
                    throw;
                }

                // -1 means the debug session is gone, and callers treat any value of 0 or less as
                // no data.
                return -1;
            }
        }
    }
}

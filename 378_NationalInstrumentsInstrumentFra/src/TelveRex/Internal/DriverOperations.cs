/*
 * Connects the instrument framework's scope operations to one driver session held by
 * ActiveSessionManager. Lifecycle calls (session creation, start, stop, close, reads, monitor
 * setup) go through a strategy object that is picked fresh from the debug state machine on each
 * use. Query and configure calls read and write the session's channel, timing and trigger
 * properties, translating values through the static converter tables at the bottom.
 * CreateSessionForDevice or ConfigureMonitorMode must run first: they set the device name and
 * product ID behind DeviceCapabilities and build the acquisition-mode strategies that timing and
 * read calls look up. Most other methods dereference the session directly and fail if none exists.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Ivi.Driver;
using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.InstrumentFramework.Converters;
using NationalInstruments.InstrumentFramework.Debug;
using NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal;
using NationalInstruments.InstrumentFramework.Scope;
using NationalInstruments.ModularInstruments.TelveRex;
using NationalInstruments.ModularInstruments.TelveRex.Restricted;
using IDebugDriverOperations = NationalInstruments.InstrumentFramework.Debug.IDriverOperations;

namespace NationalInstruments.InstrumentFramework.TelveRex.Internal
{
    /// <summary>
    /// Serves as both the framework's driver operations and the debug driver operations. The debug
    /// interface is reached through the IDebugDriverOperations alias because both interfaces share
    /// the name IDriverOperations.
    /// </summary>
    internal sealed class DriverOperations : IDriverOperations, IDebugDriverOperations
    {
        /// <summary>
        /// Holds the single session that almost every method reaches through its Session property;
        /// it is created with a reference back to this object.
        /// </summary>
        public ActiveSessionManager ActiveSessionManager { get; }

        public const double DefaultFetchTimeout = 5.0;

        /// <summary>
        /// Built in the constructor from the session manager's unique identifier, so it is tied to
        /// that manager for the object's lifetime.
        /// </summary>
        public ISessionParameters SessionParameters { get; }

        public IDeviceManager DeviceManager { get; }

        /// <summary>
        /// Assignment order matters: DriverUtility must be set before the session manager receives
        /// it, and the session manager must exist before SessionParameters reads its
        /// UniqueSessionIdentifier.
        /// </summary>
        public DriverOperations(IDeviceManager deviceManager, MIDriverUtility driverUtility, IInstrumentNotificationCollection notificationCollection)
        {
            DeviceManager = deviceManager;
            DriverUtility = driverUtility;
            ActiveSessionManager = new ActiveSessionManager(this, DriverUtility, notificationCollection);
            debugStateMachine = new DebugStateMachine(this);
            SessionParameters = new SessionParameters(ActiveSessionManager.UniqueSessionIdentifier);
        }

        public MonitorMode MonitorMode => debugStateMachine.MonitorMode;
        public DebugStatus DebugStatus => debugStateMachine.DebugStatus;
        /// <summary>
        /// True only while the session manager holds a session object; Abort uses this to skip the
        /// strategy call.
        /// </summary>
        public bool ActiveSessionsExist => ActiveSessionManager.Session != null;

        private MIDriverUtility DriverUtility { get; }

        private readonly IDebugStateMachine debugStateMachine;

        /// <summary>
        /// Starts as Sample; ConfigureTiming replaces it, and ConfigureMonitorMode forces it back
        /// to Sample when entering monitor mode.
        /// </summary>
        private AcquisitionMode currentAcquisitionMode = AcquisitionMode.Sample;

        /// <summary>
        /// Maps channel name to the enabled flag last passed to ConfigureVertical; cleared whenever
        /// a new session is created, and read by GetEnabledChannelsEnumerable when ConfigureTiming
        /// decides time-interleaved sampling.
        /// </summary>
        private readonly IDictionary<string, bool> channelEnabledForChannel = new Dictionary<string, bool>();

        /// <summary>
        /// Rebuilt by UpdateAcquisitionModeStrategies whenever the device changes; it is empty
        /// until the first session is created or monitor mode is configured.
        /// </summary>
        private readonly IDictionary<AcquisitionMode, IAcquisitionModeStrategy> acquisitionModeStrategyForAcquisitionMode = new Dictionary<AcquisitionMode, IAcquisitionModeStrategy>();

        /// <summary>
        /// A plain dictionary lookup, so it throws KeyNotFoundException while the map is empty, or
        /// if the current mode is not Sample, RealTime or PeakDetect.
        /// </summary>
        private IAcquisitionModeStrategy CurrentAcquisitionModeStrategy => acquisitionModeStrategyForAcquisitionMode[currentAcquisitionMode];

        /// <summary>
        /// Takes a snapshot of session settings on the switch from monitor to control mode and puts
        /// them back on the switch from control to monitor mode.
        /// </summary>
        private readonly SettingsCache monitorModeSettingsCache = new SettingsCache();

        /// <summary>
        /// Remembered from the last CreateSessionForDevice call and passed on to the strategy by
        /// Start.
        /// </summary>
        private SessionType preferredSessionType = SessionType.Default;

        /// <summary>
        /// Empty until UpdateDeviceInformation runs; StopSession checks for a blank name before
        /// touching the session, and the product ID below keeps its initial value until that same
        /// point.
        /// </summary>
        private string deviceName = string.Empty;
        private ulong productId = 0xFFFFF002;

        /// <summary>
        /// Looked up anew from the device manager on every access, using the current name and
        /// product ID. The cast throws if the manager returns a different capabilities type, which
        /// is why callers that need several values store it in a local first.
        /// </summary>
        public DeviceCapabilities DeviceCapabilities => (DeviceCapabilities)DeviceManager.GetDeviceCapabilities(new DeviceIdentificationInformation(deviceName, productId));

        /// <summary>
        /// Builds a new strategy on every access. Waiting-for-sessions and monitor states use the
        /// monitor strategy, control uses the debug-controller strategy, standalone uses the
        /// standalone strategy, and any other state yields null. A null result makes the caller's
        /// method call throw NullReferenceException.
        /// </summary>
        private IDriverOperationsStrategy DriverOperationsStrategy
        {
            get
            {
                try
                {
                    if (debugStateMachine.MonitorMode.IsWaitingForSessions(debugStateMachine.DebugStatus) ||
                        debugStateMachine.MonitorMode.IsMonitorMode(debugStateMachine.DebugStatus))
                    {
                        return new MonitorModeDriverOperationsStrategy();
                    }
                    if (debugStateMachine.MonitorMode.IsControlMode(debugStateMachine.DebugStatus))
                    {
                        return new DebugControllerDriverOperationsStrategy();
                    }
                    if (debugStateMachine.MonitorMode.IsStandaloneMode(debugStateMachine.DebugStatus))
                    {
                        return new StandaloneModeDriverOperationsStrategy();
                    }
                    return null;
                }
                catch
                {
                    // fallback to standalone to attempt clean-up
                    return new StandaloneModeDriverOperationsStrategy();
                }
            }
        }

        #region Public methods

        /// <inheritdoc />
        public bool IsSessionAvailable(string deviceName)
        {
            return DriverOperationsStrategy.IsSessionAvailable(this, deviceName);
        }

        /// <inheritdoc />
        public void CreateSessionForDevice(
            DeviceIdentificationInformation deviceIdInfo,
            SessionType preferredSessionType)
        {
            // The name is checked before the duplicate test, so an empty name throws even if a
            // matching session exists.
            Verifier.VerifyArgumentIsNotNullOrEmpty(deviceIdInfo.DeviceName, "Name");

            // A repeated request for the same device and session type returns early, leaving the
            // channel-enabled map and the acquisition strategies as they are.
            if (ActiveSessionManager.ContainsSession(deviceIdInfo.DeviceName, preferredSessionType))
            {
                return;
            }

            // The type and device details are stored before the strategy runs, so
            // DeviceCapabilities and later Start and Stop calls refer to the device being opened.
            this.preferredSessionType = preferredSessionType;
            UpdateDeviceInformation(deviceIdInfo.DeviceName, deviceIdInfo.ProductIdentifier);
            DriverOperationsStrategy.CreateSessionForDevice(
                this,
                DriverUtility,
                deviceIdInfo,
                this.preferredSessionType);

            // Enabled flags from the previous session's channels no longer apply to the new one.
            channelEnabledForChannel.Clear();

            // Rebuilt after the device update because the peak-detect strategy takes the timing
            // capabilities of the current device.
            UpdateAcquisitionModeStrategies();
        }

        /// <inheritdoc />
        public void Initialize(string taskName, bool reset)
        {
        }

        /// <summary>
        /// Performs the input configuration and timing type inferencing and stores the data into the related entities.
        /// </summary>
        public void AutoSetup()
        {
            // Throws NullReferenceException when no session exists. The minimum record length of
            // 10000 points is set before the driver's auto-setup runs.
            var session = ActiveSessionManager.Session;
            session.Acquisition.NumberOfPointsMin = 10000;
            session.Measurement.AutoSetup();
        }

        /// <inheritdoc />
        public void Start()
        {
            // Uses the device name and session type stored by the last session creation or
            // monitor-mode configuration.
            DriverOperationsStrategy.Start(this, deviceName, preferredSessionType);
        }

        /// <inheritdoc />
        public void Stop()
        {
            DriverOperationsStrategy.Stop(this, deviceName);
        }

        /// <inheritdoc />
        public void Initiate()
        {
            try
            {
                var session = ActiveSessionManager.Session;

                // Driver errors whose codes are listed in Constants come back as
                // InstrumentFrameworkException carrying only the message; every other driver error
                // is rethrown unchanged with its stack.
                session.Measurement.Initiate();
            }
            catch (IviCDriverException ex)
            {
                if (Constants.DriverErrorCodesToBePersisted.Contains(ex.ErrorCode))
                {
                    throw new InstrumentFrameworkException(ex.Message);
                }
                // Let platform deal with exception
                throw;
            }
        }

        /// <inheritdoc />
        public void ClearConfiguration(string taskName)
        {
        }

        /// <inheritdoc />
        public void ValidateConfiguration()
        {
            // Force a validation of the driver configuration
            if (ActiveSessionManager.Session != null)
            {
                // The value is discarded: reading channel "0"'s range only makes the driver check
                // the current configuration, which throws if it is invalid.
                _ = ActiveSessionManager.Session.Channels[Channel0Name].Range;
            }
        }

        /// <inheritdoc />
        public void Close()
        {
            // Close is always delegated, unlike Abort, which only acts when a session is held.
            DriverOperationsStrategy.Close(this);
        }

        public void Abort()
        {
            // Without a session, Abort does nothing rather than reaching the strategy.
            if (ActiveSessionsExist)
            {
                DriverOperationsStrategy.Stop(this, deviceName);
            }
        }

        /// <inheritdoc />
        public void ImportConfiguration(string configuration)
        {
        }

        /// <inheritdoc />
        public void ExportConfiguration(string name, out string configuration, out string configurationFormat)
        {
            // No configuration text is produced; both outputs are always empty strings.
            configuration = string.Empty;
            configurationFormat = string.Empty;
        }

        /// <inheritdoc />
        public void ExportConfigurationFile(string path, string filePrefix)
        {
            var session = ActiveSessionManager.Session;

            // The file name is prefix, device name and extension joined. For example, path
            // "C:\out", prefix "run_" and device "Dev1" give "C:\out\run_Dev1.telverexconfig".
            string filePath = LongPath.Combine(path, $"{filePrefix}{ActiveSessionManager.DeviceName}{ConfigurationFileExtension}");
            filePath = FileUtilities.GetUniqueFilePath(filePath);

            // The driver receives the path in long-path-compatible form so deep output folders can
            // be written.
            session.Utility.ExportAttributeConfigurationFile(LongPath.EnsureLongPathCompatible(filePath));
        }

        /// <inheritdoc />
        public void Read(string channelNames, long numberOfSamples, long desiredNumberOfSamplesForThumbnail, out IFetchedWaveform[] fetchedWaveforms, out IFetchedWaveform[] thumbnailWaveforms, out bool wasAutoTriggered)
        {
            try
            {
                var session = ActiveSessionManager.Session;

                // Computed before the status check because an auto-triggered acquisition is read
                // even when its status is not yet Complete.
                wasAutoTriggered = session != null && session.Trigger.IsAutoTriggered;

                // No session, or an incomplete acquisition that was not auto-triggered, returns
                // nulls and false so the caller treats it as no data yet.
                if (session == null || (session.Measurement.Status() != ScopeAcquisitionStatus.Complete && !wasAutoTriggered))
                {
                    fetchedWaveforms = null;
                    thumbnailWaveforms = null;
                    wasAutoTriggered = false;
                    return;
                }

                // The thumbnail can never be longer than the record. For example, a desired
                // thumbnail of 500 samples with 200 requested samples gives 200.
                long actualThumbnailSize = Math.Min(desiredNumberOfSamplesForThumbnail, numberOfSamples);

                // The sample count is narrowed to int for the strategy; the current
                // acquisition-mode strategy decides how raw driver data becomes waveforms.
                DriverOperationsStrategy.ReadWaveforms(this, CurrentAcquisitionModeStrategy, channelNames, (int)numberOfSamples, actualThumbnailSize, out fetchedWaveforms, out thumbnailWaveforms);

                // If everything is has a sample interval of 0, then no waveform was returned
                if (fetchedWaveforms.All(waveform => waveform.SampleIntervalInSeconds == 0))
                {
                    fetchedWaveforms = null;
                    thumbnailWaveforms = null;
                    wasAutoTriggered = false;
                    return;
                }

                // Auto-trigger is reported only when both waveform arrays were actually produced.
                wasAutoTriggered &= fetchedWaveforms != null && thumbnailWaveforms != null;
                // Runs only after a successful read, so a null or empty result never reaches it.
                DriverOperationsStrategy.KeepAcquisitionActive(this);
            }
            catch (IviCDriverException ex)
            {
                if (Constants.DriverErrorCodesToBePersisted.Contains(ex.ErrorCode))
                {
                    throw new InstrumentFrameworkException(ex.Message);
                }
                // Let platform deal with exception
                throw;
            }
        }

        /// <inheritdoc />
        public IVerticalCapabilities QueryVerticalCapabilities(string channelName)
        {
            var session = ActiveSessionManager.Session;

            // Takes the channel's present impedance and coupling from the driver so the reported
            // capabilities match its current setup.
            var impedance = InputImpedanceTypeConverter.ConvertValueFromDriver(session.Channels[channelName].InputImpedance);
            var coupling = ChannelCouplingTypeConverter.ConvertValueFromDriver(session.Channels[channelName].Coupling);

            return GetVerticalCapabilitiesForConfiguration(channelName, impedance, coupling);
        }

        /// <inheritdoc />
        public IVerticalCapabilities GetVerticalCapabilitiesForConfiguration(string channelName, InputImpedance inputImpedance, ChannelCoupling coupling)
        {
            // Stored once because each DeviceCapabilities access repeats the device manager
            // lookup.
            var deviceCapabilities = DeviceCapabilities;

            return new VerticalCapabilities(
                deviceCapabilities.DefaultImpedance,
                deviceCapabilities.ImpedancesForVerticalCoupling(coupling),
                deviceCapabilities.MaximumPossibleBandwidth,
                deviceCapabilities.DefaultBandwidthForImpedance(inputImpedance),
                deviceCapabilities.BandwidthsForImpedance(inputImpedance),
                deviceCapabilities.RangesForImpedance(inputImpedance),
                deviceCapabilities.VerticalCouplingsForImpedance(inputImpedance),
                deviceCapabilities.MinimumVoltsPerDivision);
        }

        /// <inheritdoc />
        public void QueryVertical(string channelName, out InputImpedance impedance, out double bandwidth, out IVerticalRange verticalRange, out double verticalOffset, out ChannelCoupling verticalCoupling, out double probeAttenuation, out bool enabled)
        {
            var session = ActiveSessionManager.Session;

            // The driver reports the range as a single span (maximum minus minimum), which is then
            // matched against the device's discrete ranges.
            double range = session.Channels[channelName].Range;
            probeAttenuation = session.Channels[channelName].ProbeAttenuation;
            // The ranges for the channel's current impedance are scaled by its probe attenuation,
            // so they compare in the same units as the driver's span.
            var rangesAdjustedForAttenuation = GetRangesAdjustedForAttenuation(DeviceCapabilities.RangesForImpedance(InputImpedanceTypeConverter.ConvertValueFromDriver(session.Channels[channelName].InputImpedance)), probeAttenuation);

            // Picks the first scaled range, in enumeration order, whose span is at least the
            // driver span, falling back to the last. With spans 2, 10 and 40, a driver range of 8
            // selects the 10 entry and 50 selects the 40 entry.
            verticalRange = rangesAdjustedForAttenuation.Last();
            foreach (var range1 in rangesAdjustedForAttenuation)
            {
                double rangeSize = range1.MaximumValue - range1.MinimumValue;
                if (range <= rangeSize)
                {
                    verticalRange = range1;
                    break;
                }
            }

            impedance = InputImpedanceTypeConverter.ConvertValueFromDriver(session.Channels[channelName].InputImpedance);
            bandwidth = session.Channels[channelName].InputFrequencyMax;
            verticalOffset = session.Channels[channelName].Offset;
            verticalCoupling = ChannelCouplingTypeConverter.ConvertValueFromDriver(session.Channels[channelName].Coupling);
            enabled = session.Channels[channelName].Enabled;
        }

        /// <inheritdoc />
        public void ConfigureVertical(string channelName, InputImpedance impedance, double bandwidth, IVerticalRange verticalRange, double verticalOffset, ChannelCoupling verticalCoupling, double probeAttenuation, bool enabled)
        {
            var session = ActiveSessionManager.Session;

            // The enabled flag is recorded before any driver call, so the map keeps the new value
            // even if a later step throws.
            channelEnabledForChannel[channelName] = enabled;
            session.Channels[channelName].Enabled = enabled;

            var deviceCapabilities = DeviceCapabilities;
            
            // Ranges for the requested impedance, not the channel's current one, scaled by the
            // requested probe attenuation.
            var rangesForImpedance = GetRangesAdjustedForAttenuation(deviceCapabilities.RangesForImpedance(impedance), probeAttenuation);

            // Only the maximum is compared: a request above the largest range's maximum is
            // replaced by that largest range.
            if (verticalRange.MaximumValue > rangesForImpedance.Last().MaximumValue)
            {
                verticalRange = rangesForImpedance.Last();
            }

            // The driver takes the span. For example, a range of -5 to 5 is sent as 10.
            var range = verticalRange.MaximumValue - verticalRange.MinimumValue;

            session.Channels[channelName].Configure(
                range,
                verticalOffset,
                ChannelCouplingTypeConverter.ConvertValueToDriver(verticalCoupling),
                probeAttenuation,
                enabled);

            // Max throws InvalidOperationException if the device lists no bandwidths for this
            // impedance.
            var maximumBandwidthForImpedance = deviceCapabilities.BandwidthsForImpedance(impedance).Max();

            // A bandwidth above the impedance's maximum is clamped to that maximum; lower values
            // pass through unchanged.
            if (bandwidth > maximumBandwidthForImpedance)
            {
                bandwidth = maximumBandwidthForImpedance;
            }

            // Impedance and bandwidth are set after Configure, as a separate driver call.
            session.Channels[channelName].ConfigureCharacteristics(InputImpedanceTypeConverter.ConvertValueToDriver(impedance), bandwidth);
        }

        /// <inheritdoc />
        public void QueryTiming(out double desiredSampleRate, out double actualSampleRate, out int desiredRecordLength, out int actualRecordLength, out AcquisitionMode acquisitionMode, out SamplingMode samplingMode, out long risAverages)
        {
            var session = ActiveSessionManager.Session;

            var strategy = CurrentAcquisitionModeStrategy;

            // Raw driver rates and record lengths are converted by the current strategy into the
            // values seen after post-processing, so they match the settings given to
            // ConfigureTiming.
            desiredSampleRate = strategy.GetPostProcessedDataSampleRate(session.Acquisition.SampleRateMin);
            actualSampleRate = strategy.GetPostProcessedDataSampleRate(session.Acquisition.SampleRate);
            // The converted record lengths are narrowed to int for the out parameters.
            desiredRecordLength = (int)strategy.GetPostProcessedDataRecordLength(session.Acquisition.NumberOfPointsMin);
            actualRecordLength = (int)strategy.GetPostProcessedDataRecordLength(session.Acquisition.RecordLength);
            acquisitionMode = currentAcquisitionMode;
            risAverages = session.Timing.RisAverages;

            // Reported as real-time when the driver enforces it or the actual rate is within the
            // real-time maximum; otherwise the converter maps false to Auto.
            if (session.Timing.EnforceRealtime ||
                actualSampleRate <= session.Timing.RealtimeSampleRateMax)
            {
                samplingMode = SamplingModeTypeConverter.ConvertValueFromDriver(true);
            }
            else
            {
                samplingMode = SamplingModeTypeConverter.ConvertValueFromDriver(false);
            }
        }

        /// <inheritdoc />
        public void ConfigureTiming(double desiredSampleRate, int desiredRecordLength, AcquisitionMode acquisitionMode, SamplingMode samplingMode, long risAverages)
        {
            // Set first so CurrentAcquisitionModeStrategy below resolves to the newly requested
            // mode.
            currentAcquisitionMode = acquisitionMode;

            var session = ActiveSessionManager.Session;

            var strategy = CurrentAcquisitionModeStrategy;

            // RealTime maps to true and Auto to false, per SamplingModeTypeConverter.
            bool requireRealtime = SamplingModeTypeConverter.ConvertValueToDriver(samplingMode);

            // Built from the flags recorded by ConfigureVertical, sorted by name.
            var enabledChannels = GetEnabledChannelsEnumerable();

            // The strategy is given the new settings before it is asked for the hardware sample
            // rate and record length.
            strategy.UpdateTimingSetting(desiredSampleRate, desiredRecordLength, samplingMode, enabledChannels);

            double desiredSampleRateForDriver = strategy.GetDesiredHardwareSampleRate(desiredSampleRate);

            // Only products listed in Constants get explicit time-interleaved sampling settings;
            // others leave the channel flag alone.
            if (Constants.DevicesRequiringExplicitTisConfiguration.Contains(DeviceCapabilities.ProductName))
            {
                for (int driverChannelIndex = 0; driverChannelIndex < session.Channels.Count; driverChannelIndex++)
                {
                    // Driver channels are named by their index as invariant-culture strings, "0",
                    // "1" and so on, matching the names used in the enabled map.
                    string channelName = driverChannelIndex.ToString(CultureInfo.InvariantCulture);
                    // Interleaving is on only for real-time mode, a hardware rate above the
                    // real-time maximum and an enabled channel. For example, with "0" enabled and
                    // "1" disabled at such a rate, only "0" gets it.
                    session.Channels[channelName].EnableTimeInterleavedSampling =
                        (samplingMode == SamplingMode.RealTime &&
                         desiredSampleRateForDriver > session.Timing.RealtimeSampleRateMax &&
                         enabledChannels.Contains(channelName));
                }
            }

            // The current reference position is read back and passed through so the timing call
            // leaves it unchanged.
            double referencePositionInPercent = session.Trigger.ReferenceTrigger.ReferencePosition;

            // The record count is always one; QueryIsAcquisitionMultiRecord reports whatever the
            // driver holds.
            session.Timing.ConfigureTiming(desiredSampleRateForDriver, strategy.GetDesiredHardwareRecordLength(desiredRecordLength), referencePositionInPercent, SingleRecordCount, requireRealtime);
            // Set after ConfigureTiming, as a separate driver property.
            session.Timing.RisAverages = risAverages;
        }

        /// <inheritdoc />
        public void QueryAutoTrigger(out bool autoTriggerEnabled)
        {
            var session = ActiveSessionManager.Session;
            // Only the Auto modifier counts as enabled; any other modifier reports false.
            autoTriggerEnabled = session.Trigger.Modifier == ScopeTriggerModifier.Auto;
        }

        /// <inheritdoc />
        public void QueryTriggerType(out TriggerType triggerType)
        {
            var session = ActiveSessionManager.Session;
            triggerType = TriggerTypeConverter.ConvertValueFromDriver(session.Trigger.Type);
        }

        /// <inheritdoc />
        public void QueryTriggerSource(out string triggerSource)
        {
            var session = ActiveSessionManager.Session;
            var sourceInformation = session.Trigger.Source;

            // RTSI names are used only on devices whose trigger capabilities use RTSI. Otherwise
            // the general table applies, and a source in neither table is returned as its string
            // form.
            if (RTSITriggerSourceTypeConverter.ContainsDriverValue(sourceInformation) && DeviceCapabilities.TriggerCapabilities.UsesRTSI)
            {
                triggerSource = RTSITriggerSourceTypeConverter.ConvertValueFromDriver(sourceInformation);
            }
            else
            {
                triggerSource = TriggerSourceTypeConverter.ContainsDriverValue(sourceInformation) ? TriggerSourceTypeConverter.ConvertValueFromDriver(sourceInformation) : sourceInformation.ToString();
            }
        }

        /// <inheritdoc />
        public void QueryTriggerLevel(out double level)
        {
            var session = ActiveSessionManager.Session;
            level = session.Trigger.Level;
        }

        /// <inheritdoc />
        public void QueryTriggerHysteresis(out double hysteresis)
        {
            var session = ActiveSessionManager.Session;
            hysteresis = session.Trigger.ReferenceTrigger.Hysteresis;

            // For listed products, a negative hysteresis on a falling slope is negated. For
            // example, -0.1 is reported as 0.1. ConfigureTriggerHysteresis writes its value
            // without this adjustment.
            if (Constants.DevicesReportingNegativeHysteresisForNegativeSlope.Contains(DeviceCapabilities.ProductName) &&
                TriggerEdgeTypeConverter.ConvertValueFromDriver(session.Trigger.EdgeTrigger.Slope) == TriggerEdge.Falling &&
                hysteresis < 0)
            {
                hysteresis *= -1;
            }
        }

        /// <inheritdoc />
        public void QueryTriggerEdge(out TriggerEdge edge)
        {
            var session = ActiveSessionManager.Session;
            edge = TriggerEdgeTypeConverter.ConvertValueFromDriver(session.Trigger.EdgeTrigger.Slope);
        }

        /// <inheritdoc />
        public void QueryTriggerCoupling(out TriggerCoupling triggerCoupling)
        {
            var session = ActiveSessionManager.Session;
            triggerCoupling = TriggerCouplingTypeConverter.ConvertValueFromDriver(session.Trigger.Coupling);
        }

        /// <inheritdoc />
        public void QueryTriggerDelayTime(out double delayTime)
        {
            var session = ActiveSessionManager.Session;
            // The driver stores the delay as a time span; it is reported in seconds.
            delayTime = session.Trigger.ReferenceTrigger.Delay.TotalSeconds;
        }

        /// <inheritdoc />
        public void QueryTriggerWindow(out TriggerWindowCondition windowMode, out double windowLowLevel, out double windowHighLevel)
        {
            var session = ActiveSessionManager.Session;
            windowMode = TriggerWindowModeTypeConverter.ConvertValueFromDriver(session.Trigger.ReferenceTrigger.Window.Mode);
            windowLowLevel = session.Trigger.ReferenceTrigger.Window.LowLevel;
            windowHighLevel = session.Trigger.ReferenceTrigger.Window.HighLevel;
        }

        /// <inheritdoc />
        public void QueryReferencePosition(out double referencePosition)
        {
            var session = ActiveSessionManager.Session;
            referencePosition = session.Trigger.ReferenceTrigger.ReferencePosition;
        }

        /// <inheritdoc />
        public void QueryExternalTriggerImpedance(out InputImpedance impedance)
        {
            var session = ActiveSessionManager.Session;
            impedance = InputImpedanceTypeConverter.ConvertValueFromDriver(session.Trigger.ExternalTriggerSourceImpedance);
        }

        /// <inheritdoc />
        public string QueryReferenceClockSource()
        {
            var session = ActiveSessionManager.Session;
            var sourceInformation = session.Timing.ReferenceClockSource;

            return InputClockSourceTypeConverter.ContainsDriverValue(sourceInformation) ? InputClockSourceTypeConverter.ConvertValueFromDriver(sourceInformation) : sourceInformation.ToString();
        }

        /// <inheritdoc />
        public bool QueryIsAcquisitionMultiRecord()
        {
            var session = ActiveSessionManager.Session;
            // Any driver record count above one counts as multi-record.
            return session.Timing.NumberOfRecordsToAcquire > 1;
        }

        /// <inheritdoc />
        public void ConfigureAutoTrigger(bool autoTriggerEnabled)
        {
            var session = ActiveSessionManager.Session;
            // Disabling sets the modifier to None, not to any other modifier.
            session.Trigger.Modifier = autoTriggerEnabled ? ScopeTriggerModifier.Auto : ScopeTriggerModifier.None;
        }

        /// <inheritdoc />
        public void ConfigureTriggerType(TriggerType triggerType)
        {
            var session = ActiveSessionManager.Session;
            session.Trigger.Type = TriggerTypeConverter.ConvertValueToDriver(triggerType);
        }

        /// <inheritdoc />
        public void ConfigureTriggerSource(string triggerSource)
        {
            var session = ActiveSessionManager.Session;
            // Mirrors QueryTriggerSource: RTSI names apply only on RTSI devices, then the general
            // table, then the driver's own parsing of the string.
            if (RTSITriggerSourceTypeConverter.ContainsModelValue(triggerSource) && DeviceCapabilities.TriggerCapabilities.UsesRTSI)
            {
                session.Trigger.Source = RTSITriggerSourceTypeConverter.ConvertValueToDriver(triggerSource);
            }
            else
            {
                session.Trigger.Source = TriggerSourceTypeConverter.ContainsModelValue(triggerSource) ? TriggerSourceTypeConverter.ConvertValueToDriver(triggerSource) : ScopeTriggerSource.FromString(triggerSource);
            }
        }

        /// <inheritdoc />
        public void ConfigureTriggerLevel(double level)
        {
            var session = ActiveSessionManager.Session;
            session.Trigger.Level = level;
        }

        /// <inheritdoc />
        public void ConfigureTriggerHysteresis(double hysteresis)
        {
            var session = ActiveSessionManager.Session;
            session.Trigger.ReferenceTrigger.Hysteresis = hysteresis;
        }

        /// <inheritdoc />
        public void ConfigureTriggerEdge(TriggerEdge edge)
        {
            var session = ActiveSessionManager.Session;
            session.Trigger.EdgeTrigger.Slope = TriggerEdgeTypeConverter.ConvertValueToDriver(edge);
        }

        /// <inheritdoc />
        public void ConfigureTriggerCoupling(TriggerCoupling triggerCoupling)
        {
            var session = ActiveSessionManager.Session;
            session.Trigger.Coupling = TriggerCouplingTypeConverter.ConvertValueToDriver(triggerCoupling);
        }

        /// <inheritdoc />
        public void ConfigureTriggerDelayTime(double delayTime)
        {
            var session = ActiveSessionManager.Session;
            // The value is taken as seconds.
            session.Trigger.ReferenceTrigger.Delay = PrecisionTimeSpan.FromSeconds(delayTime);
        }

        /// <inheritdoc />
        public void ConfigureTriggerWindow(TriggerWindowCondition windowMode, double windowLowLevel, double windowHighLevel)
        {
            var session = ActiveSessionManager.Session;
            // The mode is written before the low and high levels, as three separate driver
            // property writes.
            session.Trigger.ReferenceTrigger.Window.Mode = TriggerWindowModeTypeConverter.ConvertValueToDriver(windowMode);
            session.Trigger.ReferenceTrigger.Window.LowLevel = windowLowLevel;
            session.Trigger.ReferenceTrigger.Window.HighLevel = windowHighLevel;
        }

        /// <inheritdoc />
        public void ConfigureReferencePosition(double referencePosition)
        {
            var session = ActiveSessionManager.Session;
            session.Trigger.ReferenceTrigger.ReferencePosition = referencePosition;
        }

        /// <inheritdoc />
        public void ConfigureExternalTriggerImpedance(InputImpedance impedance)
        {
            var session = ActiveSessionManager.Session;
            session.Trigger.ExternalTriggerSourceImpedance = InputImpedanceTypeConverter.ConvertValueToDriver(impedance);
        }

        /// <summary>
        /// Names not found in the clock-source table are handed to the driver type's FromString
        /// parsing.
        /// </summary>
        public void ConfigureReferenceClockSource(string inputClockSource)
        {
            var session = ActiveSessionManager.Session;
            session.Timing.ReferenceClockSource = InputClockSourceTypeConverter.ContainsModelValue(inputClockSource) ? InputClockSourceTypeConverter.ConvertValueToDriver(inputClockSource) : ScopeInputClockSource.FromString(inputClockSource);
        }

        public void ForceTrigger()
        {
            var session = ActiveSessionManager.Session;

            // Sends a software edge to the reference trigger on the current session.
            session.Trigger.ReferenceTrigger.SendSoftwareEdgeTrigger();
        }

        public void StopSession()
        {
            try
            {
                // Acts only when a device name is known and a default-type session for it exists;
                // otherwise nothing happens.
                if (!string.IsNullOrWhiteSpace(deviceName) &&
                    ActiveSessionManager.ContainsSession(deviceName, SessionType.Default))
                {
                    var session = ActiveSessionManager.Session;
                    session.Measurement.Abort();
                }
            }
            catch (IviCDriverException)
            {
                // clear the session if measurement is not started
                ActiveSessionManager.RemoveSession(deviceName, SessionType.Default);
            }
        }

        public void ValidateExistingSession()
        {
            // Validation is the same as stopping: a session that cannot be aborted is dropped.
            StopSession();
        }

        public bool TryRequestDebuggingPrivilege(MonitorMode debugPrivilege)
        {
            // Without a default session for the current device, no privilege is requested.
            if (!ActiveSessionManager.ContainsSession(deviceName, SessionType.Default))
            {
                return false;
            }

            var session = ActiveSessionManager.Session;

            try
            {
                if (session != null)
                {
                    // ControlMode becomes RevocableControl and MonitorMode becomes Monitor, per
                    // PrivilegeLevelValueConverter.
                    session.DriverDebug.RequestPrivilege(PrivilegeLevelValueConverter.ConvertValueToDriver(debugPrivilege));
                    if (debugPrivilege.Equals(MonitorMode.ControlMode))
                    {
                        // taking control. Stop the currently running session
                        session.Measurement.Abort();
                    }
                }

                return true;
            }
            catch (Exception)
            {
                // Any failure, including a converter or driver error, reports the privilege as not
                // granted instead of throwing.
                return false;
            }
        }

        public void ConfigureDefaultFetchSettings()
        {
            var session = ActiveSessionManager.Session;
            // Fetches start at the pretrigger point with no offset.
            session.Measurement.FetchRelativeTo = ScopeFetchRelativeTo.Pretrigger;
            session.Measurement.FetchOffset = 0;
        }

        public void ConfigureMonitorMode(MonitorMode newMonitorMode, IEnumerable<string> activeSources)
        {
            // These checks read the state before ChangeMonitorMode. Settings are cached when going
            // from monitor to control and restored when going from control back to monitor.
            if (debugStateMachine.IsMonitorMode() && newMonitorMode == MonitorMode.ControlMode)
            {
                monitorModeSettingsCache.TryCache(ActiveSessionManager.Session);
            }
            else if (debugStateMachine.IsControlMode() && newMonitorMode == MonitorMode.MonitorMode)
            {
                monitorModeSettingsCache.TryRestore(ActiveSessionManager.Session);
            }

            if (newMonitorMode == MonitorMode.MonitorMode)
            {
                // we only support recording waveforms in MonitorMode, so we enforce sample mode here
                currentAcquisitionMode = AcquisitionMode.Sample;
            }
            // Changed before the strategy is chosen below, so DriverOperationsStrategy reflects
            // the new mode.
            debugStateMachine.ChangeMonitorMode(newMonitorMode);

            // With no active sources, every session is cleared and the device details and
            // strategies are left as they were.
            if (!activeSources.Any())
            {
                ActiveSessionManager.Clear();
                return;
            }

            // Only the first source's device is used; the rest of the sources do not affect the
            // session.
            var activeDeviceName = activeSources.First().GetDeviceNameFromChannelSource();
            DriverOperationsStrategy.ConfigureMonitorMode(this, DriverUtility, activeDeviceName);
            var deviceInformation = DeviceManager.GetDeviceInformation(activeDeviceName);
            var deviceProductIdentifier = deviceInformation.ProductIdentifier;
            // Device details and acquisition strategies are refreshed in the same order as in
            // CreateSessionForDevice.
            UpdateDeviceInformation(activeDeviceName, deviceProductIdentifier);
            UpdateAcquisitionModeStrategies();
        }

        public bool DeviceStateChanged()
        {
            return ActiveSessionManager.HasSessionStateChanged(deviceName);
        }

        public MonitorModeExceptionFlags GetFlagsForMonitorModeException(Exception e)
        {
            // Delegates to the exception's GetFlagsForMonitorModeException.
            return e.GetFlagsForMonitorModeException();
        }

        public void QueryMonitorMode(ref MonitorMode newMonitorMode, out DebugStatus debugStatus)
        {
            // The incoming value is overwritten. Reapplying the current mode lets the state
            // machine refresh its status before both values are read back.
            newMonitorMode = debugStateMachine.MonitorMode;

            debugStateMachine.ChangeMonitorMode(newMonitorMode);

            newMonitorMode = debugStateMachine.MonitorMode;
            debugStatus = debugStateMachine.DebugStatus;
        }

        public void CloseHardwareSessions()
        {
            //No clean up required for NI-Scope devices.
        }

        public void StartProbeCompensationSignal()
        {
            var session = ActiveSessionManager.Session;

            // Throws NullReferenceException when no session exists; the same holds for the stop
            // call below.
            session.ProbeCompensationSignalStart();
        }

        public void StopProbeCompensationSignal()
        {
            var session = ActiveSessionManager.Session;

            session.ProbeCompensationSignalStop();
        }

        #endregion

        #region Private methods

        /// <summary>
        /// The scaled ranges are returned as a list, so callers can enumerate them again (Last and
        /// foreach) without scaling each range a second time.
        /// </summary>
        private static IEnumerable<IVerticalRange> GetRangesAdjustedForAttenuation(IEnumerable<IVerticalRange> rangesBeforeAdjustment, double probeAttenuation)
        {
            var list = new List<IVerticalRange>();

            foreach (var rangeBeforeAdjustment in rangesBeforeAdjustment)
            {
                list.Add(rangeBeforeAdjustment.AdjustedForAttenuation(probeAttenuation));
            }

            return list;
        }

        private IEnumerable<string> GetEnabledChannelsEnumerable()
        {
            var enabledChannels = new List<string>();
            var channels = channelEnabledForChannel.Keys.ToList();
            // Names are sorted with the default string comparer, so "10" comes before "2".
            channels.Sort();
            foreach (var channel in channels)
            {
                if (channelEnabledForChannel[channel])
                {
                    enabledChannels.Add(channel);
                }
            }

            return enabledChannels;
        }

        private void UpdateAcquisitionModeStrategies()
        {
            // Cleared and refilled with three entries. Sample and RealTime each get a sample
            // strategy tagged with their own mode, and PeakDetect takes the current device's
            // timing capabilities, so DeviceCapabilities must resolve here.
            acquisitionModeStrategyForAcquisitionMode.Clear();

            acquisitionModeStrategyForAcquisitionMode.AddRange(
                new Dictionary<AcquisitionMode, IAcquisitionModeStrategy>
                {
                    {AcquisitionMode.Sample, new SampleAcquisitionModeStrategy(AcquisitionMode.Sample)},
                    {AcquisitionMode.RealTime, new SampleAcquisitionModeStrategy(AcquisitionMode.RealTime)},
                    {
                        AcquisitionMode.PeakDetect,
                        new PeakDetectAcquisitionModeStrategy(DeviceCapabilities.TimingCapabilities)
                    }
                });
        }

        private void UpdateDeviceInformation(string deviceName, ulong productIdentifier)
        {
            // Throws before either field changes, so a bad name leaves the previous device details
            // in place.
            Verifier.VerifyArgumentIsNotNullOrEmpty(deviceName, nameof(deviceName));

            this.deviceName = deviceName;
            productId = productIdentifier;
        }

        #endregion

        /// <summary>
        /// Only ControlMode and MonitorMode have privilege levels; TryRequestDebuggingPrivilege
        /// catches failures for any other value.
        /// </summary>
        private static readonly IDriverValueConverter<MonitorMode, PrivilegeLevel> PrivilegeLevelValueConverter = DriverValueConverterFactory.Create(
            new Dictionary<MonitorMode, PrivilegeLevel>
            {
                {MonitorMode.ControlMode, PrivilegeLevel.RevocableControl},
                {MonitorMode.MonitorMode, PrivilegeLevel.Monitor}
            });

        private const int SingleRecordCount = 1;

        /// <summary>
        /// Maps each model impedance to the double value the driver uses for that setting, in both
        /// directions.
        /// </summary>
        private static readonly IDriverValueConverter<InputImpedance, double> InputImpedanceTypeConverter = DriverValueConverterFactory.Create(
            new Dictionary<InputImpedance, double>
            {
                {InputImpedance.Fifty, 50.0},
                {InputImpedance.OneK, 2250.0},
                {InputImpedance.OneHundredK, 100000.0},
                {InputImpedance.OneM, 1000000.0}
            });

        private static readonly IDriverValueConverter<ChannelCoupling, ScopeVerticalCoupling> ChannelCouplingTypeConverter = DriverValueConverterFactory.Create(
            new Dictionary<ChannelCoupling, ScopeVerticalCoupling>
            {
                {ChannelCoupling.ACCoupled, ScopeVerticalCoupling.AC},
                {ChannelCoupling.DCCoupled, ScopeVerticalCoupling.DC},
                {ChannelCoupling.GroundCoupled, ScopeVerticalCoupling.Ground}
            });

        private static readonly IDriverValueConverter<TriggerType, ScopeTriggerType> TriggerTypeConverter = DriverValueConverterFactory.Create(
            new Dictionary<TriggerType, ScopeTriggerType>
            {
                {TriggerType.Edge, ScopeTriggerType.Edge},
                {TriggerType.Window, ScopeTriggerType.Window},
                {TriggerType.Digital, ScopeTriggerType.DigitalEdge},
                {TriggerType.Hysteresis, ScopeTriggerType.Hysteresis},
                {TriggerType.Immediate, ScopeTriggerType.Immediate},
                {TriggerType.Software, ScopeTriggerType.Software},
                {TriggerType.Video, ScopeTriggerType.TV}
            });

        /// <summary>
        /// Model source names for the general case. The "PXI_Trig" entries share driver values
        /// Rtsi0 to Rtsi7 with the RTSI table below, which is why queries on RTSI devices check
        /// that table first.
        /// </summary>
        private static readonly IDriverValueConverter<string, ScopeTriggerSource> TriggerSourceTypeConverter =
            DriverValueConverterFactory.Create(new Dictionary<string, ScopeTriggerSource>
            {
                {"TRIG", ScopeTriggerSource.External},
                {"ch 0", ScopeTriggerSource.Channel0},
                {"ch 1", ScopeTriggerSource.Channel1},
                {"ch 2", ScopeTriggerSource.Channel2},
                {"ch 3", ScopeTriggerSource.Channel3},
                {"ch 4", ScopeTriggerSource.Channel4},
                {"ch 5", ScopeTriggerSource.Channel5},
                {"ch 6", ScopeTriggerSource.Channel6},
                {"ch 7", ScopeTriggerSource.Channel7},
                {"PXI_Trig 0", ScopeTriggerSource.Rtsi0},
                {"PXI_Trig 1", ScopeTriggerSource.Rtsi1},
                {"PXI_Trig 2", ScopeTriggerSource.Rtsi2},
                {"PXI_Trig 3", ScopeTriggerSource.Rtsi3},
                {"PXI_Trig 4", ScopeTriggerSource.Rtsi4},
                {"PXI_Trig 5", ScopeTriggerSource.Rtsi5},
                {"PXI_Trig 6", ScopeTriggerSource.Rtsi6},
                {"PXI_Trig 7", ScopeTriggerSource.Rtsi7},
                {"PFI 0", ScopeTriggerSource.Pfi0},
                {"PFI 1", ScopeTriggerSource.Pfi1},
                {"PFI 2", ScopeTriggerSource.Pfi2},
                {"AUX 0/PFI 0", ScopeTriggerSource.Aux0Pfi0},
                {"AUX 0/PFI 1", ScopeTriggerSource.Aux0Pfi1},
                {"AUX 0/PFI 2", ScopeTriggerSource.Aux0Pfi2},
                {"AUX 0/PFI 3", ScopeTriggerSource.Aux0Pfi3},
                {"AUX 0/PFI 4", ScopeTriggerSource.Aux0Pfi4},
                {"AUX 0/PFI 5", ScopeTriggerSource.Aux0Pfi5},
                {"AUX 0/PFI 6", ScopeTriggerSource.Aux0Pfi6},
                {"AUX 0/PFI 7", ScopeTriggerSource.Aux0Pfi7},
                {"PXI Star", ScopeTriggerSource.PxiStar}
            });

        private static readonly IDriverValueConverter<string, ScopeTriggerSource> RTSITriggerSourceTypeConverter = DriverValueConverterFactory.Create(new Dictionary<string, ScopeTriggerSource>
        {
            {"RTSI 0", ScopeTriggerSource.Rtsi0},
            {"RTSI 1", ScopeTriggerSource.Rtsi1},
            {"RTSI 2", ScopeTriggerSource.Rtsi2},
            {"RTSI 3", ScopeTriggerSource.Rtsi3},
            {"RTSI 4", ScopeTriggerSource.Rtsi4},
            {"RTSI 5", ScopeTriggerSource.Rtsi5},
            {"RTSI 6", ScopeTriggerSource.Rtsi6},
            {"RTSI 7", ScopeTriggerSource.Rtsi7}
        });

        private static readonly IDriverValueConverter<TriggerEdge, ScopeTriggerSlope> TriggerEdgeTypeConverter =
            DriverValueConverterFactory.Create(new Dictionary<TriggerEdge, ScopeTriggerSlope>
            {
                {TriggerEdge.Rising, ScopeTriggerSlope.Positive},
                {TriggerEdge.Falling, ScopeTriggerSlope.Negative}
            });

        private static readonly IDriverValueConverter<TriggerCoupling, ScopeTriggerCoupling> TriggerCouplingTypeConverter = DriverValueConverterFactory.Create(
            new Dictionary<TriggerCoupling, ScopeTriggerCoupling>
            {
                {TriggerCoupling.ACCoupled, ScopeTriggerCoupling.AC},
                {TriggerCoupling.DCCoupled, ScopeTriggerCoupling.DC},
                {TriggerCoupling.LowFrequencyReject, ScopeTriggerCoupling.LowFrequencyReject},
                {TriggerCoupling.NoiseReject, ScopeTriggerCoupling.HighFrequencyReject},
                {TriggerCoupling.ACPlusHighFrequencyReject, ScopeTriggerCoupling.ACPlusHighFrequencyReject}
            });

        private static readonly IDriverValueConverter<TriggerWindowCondition, ScopeWindowTriggerMode> TriggerWindowModeTypeConverter =
            DriverValueConverterFactory.Create(new Dictionary<TriggerWindowCondition, ScopeWindowTriggerMode>
            {
                {TriggerWindowCondition.EnterWindow, ScopeWindowTriggerMode.Entering},
                {TriggerWindowCondition.LeaveWindow, ScopeWindowTriggerMode.Leaving}
            });

        /// <summary>
        /// Only RealTime and Auto are mapped; QueryTiming turns the driver's false back into Auto.
        /// </summary>
        private static readonly IDriverValueConverter<SamplingMode, bool> SamplingModeTypeConverter = DriverValueConverterFactory.Create(
            new Dictionary<SamplingMode, bool>
            {
                {SamplingMode.RealTime, true},
                {SamplingMode.Auto, false}
            });

        /// <summary>
        /// Reference clock names; names outside the table go through the driver's FromString
        /// parsing when configuring and ToString when querying.
        /// </summary>
        private static readonly IDriverValueConverter<string, ScopeInputClockSource> InputClockSourceTypeConverter = DriverValueConverterFactory.Create(
            new Dictionary<string, ScopeInputClockSource>
            {
                {"CLK IN", ScopeInputClockSource.ClockIn},
                {"None", ScopeInputClockSource.NoSource},
                {"PFI 0", ScopeInputClockSource.Pfi0},
                {"PFI 1", ScopeInputClockSource.Pfi1},
                {"PXI CLK", ScopeInputClockSource.PxiClock},
                {"RTSI CLK", ScopeInputClockSource.RtsiClock}
            });

        /// <summary>
        /// Appended after the prefix and device name in ExportConfigurationFile.
        /// </summary>
        private const string ConfigurationFileExtension = ".telverexconfig";
        /// <summary>
        /// ValidateConfiguration reads this channel's range to force driver validation.
        /// </summary>
        private const string Channel0Name = "0";
    }
}

/*
 * Maps a framework's per-channel configure, query, start, stop and fetch calls onto DC power
 * driver sessions. Each session is looked up by source name in the active session manager's
 * collection, and each output is addressed by the channel name derived from that source name.
 * Run-time behaviour is split between two strategy families, and both call back into this class's
 * public helpers. A driver-operations strategy is rebuilt on every access from the debug state
 * machine's monitor mode and status, and a fetch strategy is picked from the configured fetch
 * type. Per-source flags record whether the first fetch has happened and how many points were
 * fetched toward a record; the configure-fetch calls, Stop and Close reset them. A two-channel
 * sweep needs the outer channel named before its sequence is configured, so that sequence's length
 * can set the inner channel's loop count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.InstrumentFramework.Converters;
using NationalInstruments.InstrumentFramework.Debug;
using NationalInstruments.InstrumentFramework.MICapabilities.Common;
using NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal;
using NationalInstruments.InstrumentFramework.Vps;
using NationalInstruments.ModularInstruments.ZalvaRen;
using NationalInstruments.InstrumentFramework.ZalvaRen;
using NationalInstruments.ModularInstruments.ZalvaRen.Restricted;
using IDriverOperationsStrategy = NationalInstruments.InstrumentFramework.ZalvaRen.Internal.IDriverOperationsStrategy;
using IFetchStrategy = NationalInstruments.InstrumentFramework.ZalvaRen.Internal.IFetchStrategy;
namespace NationalInstruments.InstrumentFramework.ZalvaRen.Internal
{
    using ZalvaRen = NationalInstruments.ModularInstruments.ZalvaRen.ZalvaRen;

    /// <summary>
    /// One instance serves the framework interface, the debug interface and the debug-state
    /// interface. It is passed as `this` to its session manager, its debug state machine and every
    /// strategy call, so those collaborators reach the hardware through its public members.
    /// </summary>
    internal sealed class DriverOperations : Vps.IDriverOperations, IDriverOperations, Debug.IDriverOperations, Debug.IDebugStateOperations
    {
        // Constants
        private const string MeasureCompleteTerminalName = "MeasureCompleteEvent";
        /// <summary>
        /// ConfigureTwoChannelSweepSynchronization uses both terminal names: the outer channel's
        /// measure-complete event drives the inner channel, and the inner channel's
        /// sequence-iteration-complete event drives the outer channel.
        /// </summary>
        private const string SequenceCompleteTerminalName = "SequenceIterationCompleteEvent";
        /// <summary>
        /// ExportConfigurationFile appends this to each exported file name, after the prefix and
        /// the per-session channel name.
        /// </summary>
        private const string ConfigurationFileExtension = ".zalvarenconfig";
        /// <summary>
        /// GetChannelInfoPerSession puts this between the device name and the channel list when it
        /// builds a per-session name.
        /// </summary>
        private const string SourceSeparatorReplaceString = "_ch";
        /// <summary>
        /// Joins the first and last numbers of a run of consecutive channels, so channels 0, 1 and
        /// 2 are written as 0-2.
        /// </summary>
        private const string ChannelSequenceGroupString = "-";
        // Maximum value of source delay for standalone mode is 10 Seconds.
        private const double MaximumValueForSourceDelayInStandaloneModeInSeconds = 10.0;
        /// <summary>
        /// StartSweepSessions wires the inner and outer channels together only when exactly this
        /// many active sessions exist; any other count starts a single session.
        /// </summary>
        private const int TwoChannelSweepSessionCount = 2;
        // Value Converters
        private static readonly IDriverValueConverter<OperatingMode, DCPowerSourceOutputFunction>
                OperatingModeValueConverter = DriverValueConverterFactory.Create(
                new Dictionary<OperatingMode, DCPowerSourceOutputFunction>
                    {
                        { OperatingMode.DirectVoltage, DCPowerSourceOutputFunction.DCVoltage },
                        { OperatingMode.DirectCurrent, DCPowerSourceOutputFunction.DCCurrent },
                        { OperatingMode.PulseVoltage, DCPowerSourceOutputFunction.PulseVoltage },
                        { OperatingMode.PulseCurrent, DCPowerSourceOutputFunction.PulseCurrent }
                    }
            );
        /// <summary>
        /// Both conversion directions use this table. HighCapacitance is sent to the driver as
        /// Custom, and a driver value of Custom reads back as HighCapacitance.
        /// </summary>
        private static readonly IDriverValueConverter<TransientResponseMode, DCPowerSourceTransientResponse> TransientResponseValueConverter = DriverValueConverterFactory.Create(
            new Dictionary<TransientResponseMode, DCPowerSourceTransientResponse>
                {
                    { TransientResponseMode.Fast, DCPowerSourceTransientResponse.Fast },
                    { TransientResponseMode.HighCapacitance, DCPowerSourceTransientResponse.Custom },
                    { TransientResponseMode.Normal, DCPowerSourceTransientResponse.Normal },
                    { TransientResponseMode.Slow, DCPowerSourceTransientResponse.Slow }
                }
            );
        /// <summary>
        /// The driver takes power-line frequency as a number of hertz, so the two enum members
        /// become 50.0 and 60.0, and a driver reading of 50.0 or 60.0 becomes the matching member
        /// again.
        /// </summary>
        private static readonly IDriverValueConverter<PowerLineFrequency, double> PowerLineFrequencyValueConverter = DriverValueConverterFactory.Create(
            new Dictionary<PowerLineFrequency, double>
                {
                    { PowerLineFrequency._50Hz, 50.0 },
                    { PowerLineFrequency._60Hz, 60.0 }
                }
            );
        private static readonly IDriverValueConverter<SenseMode, DCPowerMeasurementSense> SenseModeValueConverter = DriverValueConverterFactory.Create(
            new Dictionary<SenseMode, DCPowerMeasurementSense>
                {
                    { SenseMode.Local, DCPowerMeasurementSense.Local },
                    { SenseMode.Remote, DCPowerMeasurementSense.Remote }
                }
            );
        /// <summary>
        /// SoureAndMeasure (spelled as in the enum) becomes single-point sourcing and Sweep becomes
        /// sequence sourcing. DriverOperationsStrategy checks for the Sequence value to decide
        /// whether a standalone sweep is configured.
        /// </summary>
        private static readonly IDriverValueConverter<SourceMode, DCPowerSourceMode> SourceModeValueConverter = DriverValueConverterFactory.Create(
            new Dictionary<SourceMode, DCPowerSourceMode>
                {
                    { SourceMode.SoureAndMeasure, DCPowerSourceMode.SinglePoint },
                    { SourceMode.Sweep, DCPowerSourceMode.Sequence }
                }
            );
        private static readonly IDriverValueConverter<ApertureTimeUnit, DCPowerMeasureApertureTimeUnits>
                ApertureTimeUnitValueConverter =
                    DriverValueConverterFactory.Create(
                        new Dictionary<ApertureTimeUnit, DCPowerMeasureApertureTimeUnits>
                            {
                                { ApertureTimeUnit.Seconds, DCPowerMeasureApertureTimeUnits.Seconds },
                                { ApertureTimeUnit.PowerLineCycles, DCPowerMeasureApertureTimeUnits.PowerLineCycles }
                            }
                    );
        /// <summary>
        /// TryRequestDebuggingPrivilege uses this table: monitor mode asks the driver for monitor
        /// privilege, and control mode asks for revocable control.
        /// </summary>
        private static readonly IDriverValueConverter<NationalInstruments.InstrumentFramework.Converters.MonitorMode, PrivilegeLevel> DebugPrivilegeValueConverter = DriverValueConverterFactory.Create<NationalInstruments.InstrumentFramework.Converters.MonitorMode, PrivilegeLevel>(
            new Dictionary<NationalInstruments.InstrumentFramework.Converters.MonitorMode, PrivilegeLevel>
                {
                    { NationalInstruments.InstrumentFramework.Converters.MonitorMode.MonitorMode, PrivilegeLevel.Monitor },
                    { NationalInstruments.InstrumentFramework.Converters.MonitorMode.ControlMode, PrivilegeLevel.RevocableControl }
                });
        // Fields
        private readonly IDictionary<string, bool> firstFetchCompleteForSource = new Dictionary<string, bool>();
        /// <summary>
        /// Fetch timeout used by ReadSweepPoints and FetchReadbackValue, passed to the driver as a
        /// 100-second span.
        /// </summary>
        private readonly PrecisionTimeSpan fetchTimeOutInSeconds = new PrecisionTimeSpan(100.0);
        /// <summary>
        /// Holds the current monitor mode and debug status. DriverOperationsStrategy and
        /// TimeOutForSourceCompleteEventInSeconds read it, and ConfigureMonitorMode and
        /// QueryMonitorMode change it.
        /// </summary>
        private readonly IDebugStateMachine debugStateMachine;
        /// <summary>
        /// Filled once in the constructor with one strategy per fetch type. The fetchType field
        /// selects the entry.
        /// </summary>
        private readonly IDictionary<FetchType, IFetchStrategy> fetchStrategiesBasedOnFetchType;
        /// <summary>
        /// Running count of points fetched per source in debug-control mode. It is compared against
        /// the output's record length to decide when to send the next measure trigger.
        /// ConfigureFirstFetchForDebugControl sets it up alongside the first-fetch flags, and
        /// AbortAndCloseSession and Close remove or clear it.
        /// </summary>
        private readonly IDictionary<string, int> fetchedRecordLength = new Dictionary<string, int>();
        /// <summary>
        /// Length of the outer channel's sequence. ConfigureSequence records it, and
        /// ConfigureTwoChannelSweepSynchronization uses it as the inner channel's loop count.
        /// </summary>
        private int outerSequenceLength;
        /// <summary>
        /// Source name of the sweep's outer channel. It stays null until
        /// ConfigureOuterChannelForSweep sets it, and Close resets it to null.
        /// </summary>
        private string outerChannelName;
        /// <summary>
        /// Selects the fetch strategy; ConfigureFetchSettings replaces it.
        /// </summary>
        private FetchType fetchType = FetchType.SourceAndSampleMeasure;
        /// <summary>
        /// The session manager and the debug state machine both receive this instance, so the two
        /// collaborators can call back into it once construction finishes.
        /// </summary>
        public DriverOperations(IDeviceManager deviceManager,
            MIDriverUtility driverUtility,
            IInstrumentNotificationCollection notificationCollection)
        {
            DeviceManager = deviceManager;
            ActiveSessionManager = new ActiveSessionManager(this,driverUtility,notificationCollection);
            debugStateMachine = new DebugStateMachine(this);
            fetchStrategiesBasedOnFetchType = new Dictionary<FetchType, IFetchStrategy> { 
            { FetchType.SourceAndSampleMeasure, new SourceAndSampleMeasureFetchStrategy() }, 
            { FetchType.SourceAndSample, new SourceAndSampleFetchStrategy() }, 
            { FetchType.MonitorModeCached, new MonitorModeCachedFetchStrategy() }, 
            { FetchType.DebugController, new DebugControllerFetchStrategy() } };
            // Must run after ActiveSessionManager is assigned, because the session parameters are
            // built from that manager's unique session identifier.
            SessionParameters = new SessionParameters(ActiveSessionManager.UniqueSessionIdentifier);
        }

        /// <summary>
        /// Pass-through to the debug state machine, so every mode check in this class sees the same
        /// state.
        /// </summary>
        public NationalInstruments.InstrumentFramework.Converters.MonitorMode MonitorMode
        {
            get { return debugStateMachine.MonitorMode; }
        }

        public NationalInstruments.InstrumentFramework.Converters.DebugStatus DebugStatus
        {
            get { return debugStateMachine.DebugStatus; }
        }

        public IDeviceManager DeviceManager { get; private set; }

        public ISessionParameters SessionParameters { get; }

        public ActiveSessionManager ActiveSessionManager { get; private set; }

        /// <summary>
        /// Timeout for each source-complete wait in SourceAndSampleModeMeasureInitiate: 10 seconds
        /// when the state machine reports standalone mode, otherwise 167 seconds.
        /// </summary>
        private double TimeOutForSourceCompleteEventInSeconds
        {
            get
            {
                if (MonitorMode.IsStandaloneMode(DebugStatus))
                {
                    return MaximumValueForSourceDelayInStandaloneModeInSeconds;
                }
                return 167.0;
            }
        }

        /// <summary>
        /// Returns the strategy registered for the current fetchType, or null when the dictionary
        /// has no entry for it.
        /// </summary>
        private IFetchStrategy FetchStrategy
        {
            get
            {
                if (fetchStrategiesBasedOnFetchType.ContainsKey(fetchType))
                {
                    return fetchStrategiesBasedOnFetchType[fetchType];
                }
                return null;
            }
        }

        /// <summary>
        /// Builds a new strategy object on every read, so a change of monitor mode or session setup
        /// takes effect at the next call. The order of checks decides the result.
        /// Waiting-for-sessions or monitor mode gives the monitor strategy, control mode gives the
        /// debug-controller strategy, and standalone mode depends on whether a sweep is configured.
        /// If no check matches, the result is null.
        /// </summary>
        private IDriverOperationsStrategy DriverOperationsStrategy
        {
            get
            {
                try
                {
                    if (debugStateMachine.MonitorMode.IsWaitingForSessions(debugStateMachine.DebugStatus)
                        || debugStateMachine.MonitorMode.IsMonitorMode(debugStateMachine.DebugStatus))
                    {
                        return new MonitorModeDriverOperationsStrategy();
                    }
                    if (debugStateMachine.MonitorMode.IsControlMode(debugStateMachine.DebugStatus))
                    {
                        return new DebugControllerDriverOperationsStrategy();
                    }
                    if (debugStateMachine.MonitorMode.IsStandaloneMode(debugStateMachine.DebugStatus))
                    {
                        // A standalone sweep counts as configured when any active session's source
                        // mode is Sequence, which is how ConfigureSourceMode stores the Sweep
                        // setting.
                        bool isSweepConfigured = ActiveSessionManager.SessionCollection
                            .GetDictionaryForSessionType(SessionType.Active)
                            .Where(x => x.Value.Source.Mode == DCPowerSourceMode.Sequence)
                            .ToList()
                            .Any();
                        if (isSweepConfigured)
                        {
                            return new SweepStandaloneControllerDriverOperationsStrategy();
                        }
                        return new SourceAndSampleStandaloneControllerDriverOperationsStrategy();
                    }
                    return null;
                }
                catch
                {
                    // Any exception raised while choosing, including one from reading a session's
                    // source mode, falls back to the standalone source-and-sample strategy.
                    return new SourceAndSampleStandaloneControllerDriverOperationsStrategy();
                }
            }
        }

        /// <summary>
        /// Does nothing when the collection already holds a session of this type for the source, so
        /// repeated calls don't create duplicate sessions.
        /// </summary>
        public void CreateSessionForChannel(SourceIdentificationInformation sourceIdInfo, SessionType sessionType)
        {
            if (ActiveSessionManager.SessionCollection.ContainsSession(sourceIdInfo.Source, sessionType))
            {
                return;
            }
            DriverOperationsStrategy.CreateSessionForChannel(this, sourceIdInfo, sessionType);
        }

        /// <summary>
        /// Source mode is set on the session object itself rather than on one channel's output,
        /// unlike most of the setters below.
        /// </summary>
        public void ConfigureSourceMode(string sourceName, SourceMode sourceMode)
        {
            ActiveSessionManager.SessionCollection[sourceName].Source.Mode = SourceModeValueConverter.ConvertValueToDriver(sourceMode);
        }

        /// <summary>
        /// The setters below share one pattern. The source name selects the session, and
        /// GetChannelNameFromChannelSource on the same name selects the output. Each enum argument
        /// passes through its converter table before it is written.
        /// </summary>
        public void ConfigureOperatingMode(string sourceName, OperatingMode operatingMode)
        {
            ActiveSessionManager.SessionCollection[sourceName].Outputs[sourceName.GetChannelNameFromChannelSource()].Source.Output.Function = OperatingModeValueConverter.ConvertValueToDriver(operatingMode);
        }

        /// <summary>
        /// The voltage limit and its range sit under the output's current settings, because they
        /// bound voltage while the output sources current.
        /// </summary>
        public void ConfigureVoltageLimitAutorange(string sourceName, bool isVoltageLimitAutoranged)
        {
            ActiveSessionManager.SessionCollection[sourceName].Outputs[sourceName.GetChannelNameFromChannelSource()].Source.Current.VoltageLimitAutorange =
                isVoltageLimitAutoranged ? DCPowerSourceVoltageLimitAutorange.On : DCPowerSourceVoltageLimitAutorange.Off;
        }

        public void ConfigureVoltageLimitRange(string sourceName, double voltageLimitRange)
        {
            ActiveSessionManager.SessionCollection[sourceName].Outputs[sourceName.GetChannelNameFromChannelSource()].Source.Current.VoltageLimitRange = voltageLimitRange;
        }

        public void ConfigureVoltageLevelAutorange(string sourceName, bool isVoltageLevelAutoranged)
        {
            ActiveSessionManager.SessionCollection[sourceName].Outputs[sourceName.GetChannelNameFromChannelSource()].Source.Voltage.VoltageLevelAutorange =
                isVoltageLevelAutoranged ? DCPowerSourceVoltageLevelAutorange.On : DCPowerSourceVoltageLevelAutorange.Off;
        }

        public void ConfigureVoltageLevelRange(string sourceName, double voltageLevelRange)
        {
            ActiveSessionManager.SessionCollection[sourceName].Outputs[sourceName.GetChannelNameFromChannelSource()].Source.Voltage.VoltageLevelRange = voltageLevelRange;
        }

        public void ConfigureAmperageLevelAutorange(string sourceName, bool isAmperageLevelAutoranged)
        {
            ActiveSessionManager.SessionCollection[sourceName].Outputs[sourceName.GetChannelNameFromChannelSource()].Source.Current.CurrentLevelAutorange =
                isAmperageLevelAutoranged ? DCPowerSourceCurrentLevelAutorange.On : DCPowerSourceCurrentLevelAutorange.Off;
        }

        public void ConfigureAmperageLevelRange(string sourceName, double amperageLevelRange)
        {
            ActiveSessionManager.SessionCollection[sourceName].Outputs[sourceName.GetChannelNameFromChannelSource()].Source.Current.CurrentLevelRange = amperageLevelRange;
        }

        /// <summary>
        /// The current limit and its range sit under the output's voltage settings, because they
        /// bound current while the output sources voltage.
        /// </summary>
        public void ConfigureAmperageLimitAutorange(string sourceName, bool isAmperageLimitAutoranged)
        {
            ActiveSessionManager.SessionCollection[sourceName].Outputs[sourceName.GetChannelNameFromChannelSource()].Source.Voltage.CurrentLimitAutorange =
                isAmperageLimitAutoranged ? DCPowerSourceCurrentLimitAutorange.On : DCPowerSourceCurrentLimitAutorange.Off;
        }

        public void ConfigureAmperageLimitRange(string sourceName, double amperageLimitRange)
        {
            ActiveSessionManager.SessionCollection[sourceName].Outputs[sourceName.GetChannelNameFromChannelSource()].Source.Voltage.CurrentLimitRange = amperageLimitRange;
        }

        public void ConfigureAmperageLimit(string sourceName, double amperageLimit)
        {
            ActiveSessionManager.SessionCollection[sourceName].Outputs[sourceName.GetChannelNameFromChannelSource()].Source.Voltage.CurrentLimit = amperageLimit;
        }

        public void ConfigureVoltageLimit(string sourceName, double voltageLimit)
        {
            ActiveSessionManager.SessionCollection[sourceName].Outputs[sourceName.GetChannelNameFromChannelSource()].Source.Current.VoltageLimit = voltageLimit;
        }

        public void ConfigureVoltageLevel(string sourceName, double voltageLevel)
        {
            ActiveSessionManager.SessionCollection[sourceName].Outputs[sourceName.GetChannelNameFromChannelSource()].Source.Voltage.VoltageLevel = voltageLevel;
        }

        public void ConfigureAmperageLevel(string sourceName, double amperageLevel)
        {
            ActiveSessionManager.SessionCollection[sourceName].Outputs[sourceName.GetChannelNameFromChannelSource()].Source.Current.CurrentLevel = amperageLevel;
        }

        public void ConfigureOutputEnable(string sourceName, bool outputEnable)
        {
            ActiveSessionManager.SessionCollection[sourceName].Outputs[sourceName.GetChannelNameFromChannelSource()].Source.Output.Enabled = outputEnable;
        }

        public void ConfigureSense(string sourceName, SenseMode senseMode)
        {
            ActiveSessionManager.SessionCollection[sourceName].Outputs[sourceName.GetChannelNameFromChannelSource()].Measurement.Sense = SenseModeValueConverter.ConvertValueToDriver(senseMode);
        }

        public void ConfigurePowerLineFrequency(string sourceName, PowerLineFrequency powerLineFrequency)
        {
            ActiveSessionManager.SessionCollection[sourceName].Outputs[sourceName.GetChannelNameFromChannelSource()].Measurement.PowerLineFrequency = PowerLineFrequencyValueConverter.ConvertValueToDriver(powerLineFrequency);
        }

        /// <summary>
        /// Like source mode, overranging is written to the session object rather than to a single
        /// output.
        /// </summary>
        public void ConfigureOverranging(string sourceName, bool enableOverranging)
        {
            ActiveSessionManager.SessionCollection[sourceName].Source.OverrangingEnabled = enableOverranging;
        }

        /// <summary>
        /// Reads the source's present advanced options only to learn its power-line frequency, then
        /// applies the requested aperture time and unit to the channel's output. For one product
        /// identifier at 60 Hz, a larger aperture time is first capped.
        /// </summary>
        public void ConfigureApertureTime(SourceIdentificationInformation sourceIdInfo, double apertureTime, ApertureTimeUnit apertureTimeUnit)
        {
            double sourceDelay;
            double currentApertureTime;
            TransientResponseMode transientResponseMode;
            bool overrangingEnabled;
            ApertureTimeUnit currentApertureTimeUnit;
            PowerLineFrequency powerLineFrequency;
            // Only powerLineFrequency from this query affects the result; the other out values are
            // discarded.
            QueryAdvancedOptions(sourceIdInfo.Source, out sourceDelay, out currentApertureTime, out transientResponseMode, out overrangingEnabled, out currentApertureTimeUnit, out powerLineFrequency);
            IDeviceCapabilities deviceCapabilities = DeviceManager.GetDeviceCapabilitiesForSource(sourceIdInfo);
            if (powerLineFrequency == PowerLineFrequency._60Hz)
            {
                if (deviceCapabilities.ProductIdentifier == 29700)
                {
                    // In seconds the cap is 0.133. In power-line cycles it is the frequency enum's
                    // integer value multiplied by 0.133. A request at or below the cap passes
                    // through unchanged.
                    double maximumApertureTime = apertureTimeUnit == ApertureTimeUnit.PowerLineCycles ? (int)powerLineFrequency * 0.133 : 0.133;
                    if (apertureTime > maximumApertureTime)
                    {
                        apertureTime = maximumApertureTime;
                    }
                }
            }
            ActiveSessionManager.SessionCollection[sourceIdInfo.Source].Outputs[sourceIdInfo.Source.GetChannelNameFromChannelSource()].Measurement.ConfigureApertureTime(apertureTime, ApertureTimeUnitValueConverter.ConvertValueToDriver(apertureTimeUnit));
        }

        /// <summary>
        /// Splits the delay into whole seconds and a count of fractional ticks for
        /// PrecisionTimeSpan.
        /// </summary>
        public void ConfigureSourceDelay(string sourceName, double sourceDelay)
        {
            ZalvaRen session = ActiveSessionManager.SessionCollection[sourceName];
            // For 1.25 the whole part is 1, and the remaining 0.25 is divided by the tick constant
            // to give the tick count. For -1.25, the cast truncates toward zero to -1 and Math.Abs
            // keeps the fraction positive at 0.25.
            ulong fractionalSeconds = (ulong)(Math.Abs(sourceDelay - (long)sourceDelay) / Constants.PrecisionTimeSpanFractionalSecondsTick);
            session.Outputs[sourceName.GetChannelNameFromChannelSource()].Source.SourceDelay = new PrecisionTimeSpan((long)sourceDelay, fractionalSeconds);
        }

        public void ConfigureTransientResponse(string sourceName, TransientResponseMode transientResponseMode)
        {
            ActiveSessionManager.SessionCollection[sourceName].Outputs[sourceName.GetChannelNameFromChannelSource()].Source.TransientResponse = TransientResponseValueConverter.ConvertValueToDriver(transientResponseMode);
        }

        /// <summary>
        /// Must be called before ConfigureSequence for that source; otherwise the outer sequence
        /// length is not recorded.
        /// </summary>
        public void ConfigureOuterChannelForSweep(string sourceName)
        {
            outerChannelName = sourceName;
        }

        public void ConfigureSequence(string sourceName, double[] sequenceData)
        {
            ActiveSessionManager.SessionCollection[sourceName].Outputs[sourceName.GetChannelNameFromChannelSource()].Source.SetSequence(sequenceData);
            // Only the outer channel's sequence length is kept, because the inner channel uses it
            // as its loop count.
            if (outerChannelName != null && sourceName.Equals(outerChannelName))
            {
                outerSequenceLength = sequenceData.Length;
            }
        }

        /// <summary>
        /// The field must be assigned first, because FetchStrategy reads it to pick the strategy
        /// that Configure is then called on.
        /// </summary>
        public void ConfigureFetchSettings(FetchType fetchType)
        {
            this.fetchType = fetchType;
            FetchStrategy.Configure(this);
        }

        /// <summary>
        /// Makes every active session measure automatically after each source completes. It also
        /// clears the source's first-fetch flag, adding it if missing, so
        /// StandaloneFetchReadbackValueAndSendTrigger will redo its trigger setup.
        /// </summary>
        public void ConfigureFetchForSourceAndSampleMode()
        {
            foreach (KeyValuePair<string, ZalvaRen> sessionForSource in ActiveSessionManager.SessionCollection.GetDictionaryForSessionType(SessionType.Active))
            {
                sessionForSource.Value.Measurement.Configuration.MeasureWhen = DCPowerMeasurementWhen.AutomaticallyAfterSourceComplete;
                if (!firstFetchCompleteForSource.ContainsKey(sessionForSource.Key))
                {
                    firstFetchCompleteForSource.Add(sessionForSource.Key, false);
                }
                else
                {
                    firstFetchCompleteForSource[sessionForSource.Key] = false;
                }
            }
        }

        /// <summary>
        /// Prepares every debug session for DebugControlFetchReadbackValueAndSendTrigger. The
        /// first-fetch flag is cleared and the fetched-point count is zeroed, and both entries are
        /// created if they are missing. The two dictionaries get their entries together here,
        /// because that method indexes both without checking.
        /// </summary>
        public void ConfigureFirstFetchForDebugControl()
        {
            foreach (KeyValuePair<string, ZalvaRen> sessionForSource in ActiveSessionManager.SessionCollection.GetDictionaryForSessionType(SessionType.Debug))
            {
                if (firstFetchCompleteForSource.ContainsKey(sessionForSource.Key))
                {
                    firstFetchCompleteForSource[sessionForSource.Key] = false;
                    fetchedRecordLength[sessionForSource.Key] = 0;
                }
                else
                {
                    firstFetchCompleteForSource.Add(sessionForSource.Key, false);
                    fetchedRecordLength.Add(sessionForSource.Key, 0);
                }
            }
        }

        /// <summary>
        /// Returns every sample that is currently waiting, in one fetch. With an empty backlog it
        /// returns false with single-element zero arrays, so callers always receive non-null
        /// arrays.
        /// </summary>
        public bool ReadSweepPoints(string sourceName, out double[] voltages, out double[] amperages, out bool[] inCompliance, out int fetchBacklog)
        {
            fetchBacklog = QuerySamplesAvailableInFetchBacklog(sourceName);
            if (fetchBacklog <= 0)
            {
                AssignDefaultsToReadbackValues(out voltages, out amperages, out inCompliance);
                return false;
            }
            // Requesting exactly the backlog count means the fetch asks only for points that were
            // already reported as waiting.
            DCPowerFetchResult fetchResult = ActiveSessionManager.SessionCollection[sourceName].Measurement.Fetch(sourceName.GetChannelNameFromChannelSource(), fetchTimeOutInSeconds, fetchBacklog);
            voltages = fetchResult.VoltageMeasurements.ToArray();
            amperages = fetchResult.CurrentMeasurements.ToArray();
            inCompliance = fetchResult.InCompliance.ToArray();
            return true;
        }

        /// <summary>
        /// Switches every active session to measuring only when asked, which is the mode
        /// MeasureReadbackValue needs.
        /// </summary>
        public void ConfigureMeasureForSourceAndSampleMode()
        {
            foreach (KeyValuePair<string, ZalvaRen> sessionForSource in ActiveSessionManager.SessionCollection.GetDictionaryForSessionType(SessionType.Active))
            {
                sessionForSource.Value.Measurement.Configuration.MeasureWhen = DCPowerMeasurementWhen.OnDemand;
            }
        }

        /// <summary>
        /// The fetch strategy decides how a reading is obtained; it may call back into the fetch,
        /// measure or cached-readback helpers below.
        /// </summary>
        public bool Read(string sourceName, out double voltageReadback, out double amperageReadback, out bool inCompliance, out PrecisionDateTime timeStamp, out bool isReadbackValueObsolete)
        {
            return FetchStrategy.Read(this, sourceName, out voltageReadback, out amperageReadback, out inCompliance, out timeStamp, out isReadbackValueObsolete);
        }

        /// <summary>
        /// Aborting is the same as Stop, including the reset of the first-fetch flags.
        /// </summary>
        public void Abort()
        {
            Stop();
        }

        /// <summary>
        /// Closes both the debug and the standalone session for the source, then drops its tracking
        /// entries. The fetched-point count is removed under the same check, since both maps are
        /// normally filled together.
        /// </summary>
        public void AbortAndCloseSession(string sourceName)
        {
            ActiveSessionManager.AbortAndCloseSession(sourceName, SessionType.Debug);
            ActiveSessionManager.AbortAndCloseSession(sourceName, SessionType.Standalone);
            if (firstFetchCompleteForSource.ContainsKey(sourceName))
            {
                firstFetchCompleteForSource.Remove(sourceName);
                fetchedRecordLength.Remove(sourceName);
            }
        }

        /// <summary>
        /// The strategy closes the sessions first. Then all sweep and fetch tracking is forgotten,
        /// so a later sweep needs its outer channel named again.
        /// </summary>
        public void Close()
        {
            DriverOperationsStrategy.Close(this);
            outerChannelName = null;
            firstFetchCompleteForSource.Clear();
            fetchedRecordLength.Clear();
        }

        public void ClearConfiguration(string taskName)
        {
        }

        public void Initialize(string taskName, bool reset)
        {
        }

        /// <summary>
        /// The strategy's answer is discarded. Looping over every source has an effect only through
        /// what each query does, including any exception it raises.
        /// </summary>
        public void ValidateConfiguration()
        {
            foreach (string sourceName in ActiveSessionManager.SourcesInSfpInstance)
            {
                DriverOperationsStrategy.QueryChannelEnabled(this, sourceName);
            }
        }

        /// <summary>
        /// Always returns empty strings; per-session attribute files are written by
        /// ExportConfigurationFile instead.
        /// </summary>
        public void ExportConfiguration(string taskName, out string configuration, out string configurationFormat)
        {
            configuration = string.Empty;
            configurationFormat = string.Empty;
        }

        public void ImportConfiguration(string configuration)
        {
        }

        /// <summary>
        /// Writes one attribute configuration file per driver session, not per source. Sources that
        /// share a session are merged into one name by GetChannelInfoPerSession.
        /// </summary>
        public void ExportConfigurationFile(string path, string filePrefix)
        {
            IReadOnlyDictionary<string, ZalvaRen> sessions = ActiveSessionManager.SessionCollection.GetDictionaryForSessionType(SessionType.Active);
            foreach (KeyValuePair<string, ZalvaRen> channelInfo in GetChannelInfoPerSession(sessions))
            {
                string filePath = LongPath.Combine(path, string.Format("{0}{1}{2}", filePrefix, channelInfo.Key, ConfigurationFileExtension));
                // If the combined path already exists, a unique path is chosen, so existing files
                // are not overwritten.
                filePath = FileUtilities.GetUniqueFilePath(filePath);
                channelInfo.Value.Utility.ExportAttributeConfigurationFile(LongPath.EnsureLongPathCompatible(filePath));
            }
        }

        /// <summary>
        /// The current driver-operations strategy decides how sessions start; it may call back into
        /// the start helpers below.
        /// </summary>
        public void Start()
        {
            DriverOperationsStrategy.Start(this);
        }

        /// <summary>
        /// Unlike Start, this passes control to the fetch strategy.
        /// </summary>
        public void StartSourceAndSampleSessions()
        {
            FetchStrategy.Start(this);
        }

        /// <summary>
        /// With no active sessions nothing is started.
        /// </summary>
        public void StartSweepSessions()
        {
            int sessionCount = ActiveSessionManager.SessionCollection.GetDictionaryForSessionType(SessionType.Active).Count;
            if (sessionCount <= 0)
            {
                return;
            }
            if (sessionCount == TwoChannelSweepSessionCount)
            {
                // The inner channel is the one active source whose name differs from
                // outerChannelName.
                string innerChannelName = ActiveSessionManager.SessionCollection.GetDictionaryForSessionType(SessionType.Active)
                    .First(x => x.Key != outerChannelName).Key;
                ConfigureTwoChannelSweepSynchronization();
                // The inner session starts before the outer one, so it is already waiting for the
                // outer channel's measure-complete trigger when the outer channel begins its
                // sequence.
                InitiateSession(innerChannelName);
                InitiateSession(outerChannelName);
                return;
            }
            // For any count other than two, only the first active session is initiated.
            InitiateSession(ActiveSessionManager.SessionCollection.GetDictionaryForSessionType(SessionType.Active).FirstOrDefault().Key);
        }

        /// <summary>
        /// Initiates every active debug session through the manager's helper.
        /// </summary>
        public void DebugControllerModeInitiate()
        {
            EnumerableHelper.ForEach(ActiveSessionManager.ActiveDebugSessions, session => session.Control.Initiate());
        }

        /// <summary>
        /// Each session is initiated and its source-complete event awaited before the next one
        /// starts, so sessions start one after another. The timeout depends on the mode, as set in
        /// TimeOutForSourceCompleteEventInSeconds.
        /// </summary>
        public void SourceAndSampleModeMeasureInitiate()
        {
            foreach (KeyValuePair<string, ZalvaRen> sessionForSource in ActiveSessionManager.SessionCollection.GetDictionaryForSessionType(SessionType.Active))
            {
                InitiateSession(sessionForSource.Key);
                sessionForSource.Value.Events.SourceCompleteEvent.WaitForEvent(new PrecisionTimeSpan(TimeOutForSourceCompleteEventInSeconds));
            }
        }

        /// <summary>
        /// Initiates every active session without waiting, for the fetch path where measurements
        /// follow source completion automatically.
        /// </summary>
        public void SourceAndSampleModeFetchInitiate()
        {
            foreach (KeyValuePair<string, ZalvaRen> sessionForSource in ActiveSessionManager.SessionCollection.GetDictionaryForSessionType(SessionType.Active))
            {
                InitiateSession(sessionForSource.Key);
            }
        }

        /// <summary>
        /// The first-fetch flags are reset after the strategy stops, so the next fetch after a
        /// restart repeats its first-fetch setup.
        /// </summary>
        public void Stop()
        {
            DriverOperationsStrategy.Stop(this);
            ResetFetchCompleteInformation();
        }

        /// <summary>
        /// Keys are copied first because the loop writes to the same dictionary. Entries stay in
        /// place and only their values become false.
        /// </summary>
        public void ResetFetchCompleteInformation()
        {
            foreach (string sourceName in firstFetchCompleteForSource.Keys.ToList())
            {
                firstFetchCompleteForSource[sourceName] = false;
            }
        }

        /// <summary>
        /// Aborts both the debug and the standalone sessions of every source.
        /// </summary>
        public void StopSourceAndSampleSessions()
        {
            List<SessionType> sessionTypes = new List<SessionType> { SessionType.Debug, SessionType.Standalone };
            foreach (SessionType sessionType in sessionTypes)
            {
                // The key list is copied because a failing session is removed from the collection
                // inside this loop.
                foreach (string sourceName in ActiveSessionManager.SessionCollection.GetDictionaryForSessionType(sessionType).Keys.ToList())
                {
                    try
                    {
                        ActiveSessionManager.SessionCollection[sourceName, sessionType].Control.Abort();
                    }
                    catch (Exception)
                    {
                        // A session whose abort throws is dropped from the collection instead of
                        // stopping the loop, so the remaining sessions are still aborted.
                        ActiveSessionManager.SessionCollection.RemoveSession(sourceName, sessionType);
                    }
                }
            }
        }

        /// <summary>
        /// Aborts only debug sessions and does not catch errors, so the first failing abort ends
        /// the loop.
        /// </summary>
        public void StopDebugControllerSessions()
        {
            foreach (ZalvaRen session in ActiveSessionManager.SessionCollection.GetDictionaryForSessionType(SessionType.Debug).Values)
            {
                session.Control.Abort();
            }
        }

        public void ValidateExistingSessions()
        {
            DriverOperationsStrategy.ValidateExistingSessions(this);
        }

        /// <summary>
        /// Validation is done by aborting: any standalone or debug session whose abort fails is
        /// removed from the collection.
        /// </summary>
        public void ValidateStandaloneSessions()
        {
            StopSourceAndSampleSessions();
        }

        /// <summary>
        /// Same loop as StopSourceAndSampleSessions, but each session is reset instead of aborted,
        /// which also clears its sweep configuration. A session whose reset throws is removed.
        /// </summary>
        public void StopSweepSessions()
        {
            List<SessionType> sessionTypes = new List<SessionType> { SessionType.Debug, SessionType.Standalone };
            foreach (SessionType sessionType in sessionTypes)
            {
                foreach (string sourceName in ActiveSessionManager.SessionCollection.GetDictionaryForSessionType(sessionType).Keys.ToList())
                {
                    try
                    {
                        ActiveSessionManager.SessionCollection[sourceName, sessionType].Utility.Reset();
                    }
                    catch (Exception)
                    {
                        ActiveSessionManager.SessionCollection.RemoveSession(sourceName, sessionType);
                    }
                }
            }
        }

        public bool QueryChannelEnabled(string sourceName)
        {
            // With no active session at all, every channel reports disabled without consulting the
            // strategy.
            if (!ActiveSessionManager.SessionCollection.Any(SessionType.Active))
            {
                return false;
            }
            return DriverOperationsStrategy.QueryChannelEnabled(this, sourceName);
        }

        public bool IsSessionAvailable(string sourceName)
        {
            return ActiveSessionManager.SessionExistsForSourceInStandaloneMode(sourceName);
        }

        public bool QueryOutputEnabled(string sourceName)
        {
            return ActiveSessionManager.SessionCollection[sourceName].Outputs[sourceName.GetChannelNameFromChannelSource()].Source.Output.Enabled;
        }

        /// <summary>
        /// Each query below reads the driver property and, where a converter exists, maps it back
        /// through the same table the matching setter used.
        /// </summary>
        public SourceMode QuerySourceMode(string sourceName)
        {
            ZalvaRen session = ActiveSessionManager.SessionCollection[sourceName];
            return SourceModeValueConverter.ConvertValueFromDriver(session.Source.Mode);
        }

        public OperatingMode QueryOperatingMode(string sourceName)
        {
            ZalvaRen session = ActiveSessionManager.SessionCollection[sourceName];
            return OperatingModeValueConverter.ConvertValueFromDriver(session.Outputs[sourceName.GetChannelNameFromChannelSource()].Source.Output.Function);
        }

        public SenseMode QuerySenseMode(string sourceName)
        {
            ZalvaRen session = ActiveSessionManager.SessionCollection[sourceName];
            return SenseModeValueConverter.ConvertValueFromDriver(session.Outputs[sourceName.GetChannelNameFromChannelSource()].Measurement.Sense);
        }

        public void QueryVoltageLevel(string sourceName, out double voltageLevel)
        {
            ZalvaRen session = ActiveSessionManager.SessionCollection[sourceName];
            voltageLevel = session.Outputs[sourceName.GetChannelNameFromChannelSource()].Source.Voltage.VoltageLevel;
        }

        public void QueryAmperageLevel(string sourceName, out double amperageLevel)
        {
            ZalvaRen session = ActiveSessionManager.SessionCollection[sourceName];
            amperageLevel = session.Outputs[sourceName.GetChannelNameFromChannelSource()].Source.Current.CurrentLevel;
        }

        public void QueryVoltageLimit(string sourceName, out double voltageLimit)
        {
            ZalvaRen session = ActiveSessionManager.SessionCollection[sourceName];
            voltageLimit = session.Outputs[sourceName.GetChannelNameFromChannelSource()].Source.Current.VoltageLimit;
        }

        public void QueryAmperageLimit(string sourceName, out double amperageLimit)
        {
            ZalvaRen session = ActiveSessionManager.SessionCollection[sourceName];
            amperageLimit = session.Outputs[sourceName.GetChannelNameFromChannelSource()].Source.Voltage.CurrentLimit;
        }

        public void QueryVoltageLevelAutorange(string sourceName, out bool isVoltageLevelAutorange)
        {
            ZalvaRen session = ActiveSessionManager.SessionCollection[sourceName];
            isVoltageLevelAutorange = session.Outputs[sourceName.GetChannelNameFromChannelSource()].Source.Voltage.VoltageLevelAutorange == DCPowerSourceVoltageLevelAutorange.On;
        }

        public void QueryVoltageLevelRange(string sourceName, out double voltageLevelRange)
        {
            ZalvaRen session = ActiveSessionManager.SessionCollection[sourceName];
            voltageLevelRange = session.Outputs[sourceName.GetChannelNameFromChannelSource()].Source.Voltage.VoltageLevelRange;
        }

        public void QueryAmperageLevelAutorange(string sourceName, out bool isAmperageLevelAutorange)
        {
            ZalvaRen session = ActiveSessionManager.SessionCollection[sourceName];
            isAmperageLevelAutorange = session.Outputs[sourceName.GetChannelNameFromChannelSource()].Source.Current.CurrentLevelAutorange == DCPowerSourceCurrentLevelAutorange.On;
        }

        public void QueryAmperageLevelRange(string sourceName, out double amperageLevelRange)
        {
            ZalvaRen session = ActiveSessionManager.SessionCollection[sourceName];
            amperageLevelRange = session.Outputs[sourceName.GetChannelNameFromChannelSource()].Source.Current.CurrentLevelRange;
        }

        public void QueryVoltageLimitAutorange(string sourceName, out bool isVoltageLimitAutorange)
        {
            ZalvaRen session = ActiveSessionManager.SessionCollection[sourceName];
            isVoltageLimitAutorange = session.Outputs[sourceName.GetChannelNameFromChannelSource()].Source.Current.VoltageLimitAutorange == DCPowerSourceVoltageLimitAutorange.On;
        }

        public void QueryVoltageLimitRange(string sourceName, out double voltageLimitRange)
        {
            ZalvaRen session = ActiveSessionManager.SessionCollection[sourceName];
            voltageLimitRange = session.Outputs[sourceName.GetChannelNameFromChannelSource()].Source.Current.VoltageLimitRange;
        }

        public void QueryAmperageLimitAutorange(string sourceName, out bool isAmperageLimitAutorange)
        {
            ZalvaRen session = ActiveSessionManager.SessionCollection[sourceName];
            isAmperageLimitAutorange = session.Outputs[sourceName.GetChannelNameFromChannelSource()].Source.Voltage.CurrentLimitAutorange == DCPowerSourceCurrentLimitAutorange.On;
        }

        public void QueryAmperageLimitRange(string sourceName, out double amperageLimitRange)
        {
            ZalvaRen session = ActiveSessionManager.SessionCollection[sourceName];
            amperageLimitRange = session.Outputs[sourceName.GetChannelNameFromChannelSource()].Source.Voltage.CurrentLimitRange;
        }

        /// <summary>
        /// Collects several settings at once. Properties the hardware can't report are replaced
        /// with defaults rather than failing the whole query.
        /// </summary>
        public void QueryAdvancedOptions(string sourceName, out double sourceDelay, out double apertureTime, out TransientResponseMode transientResponseMode, out bool overrangingEnabled, out ApertureTimeUnit apertureTimeUnit, out PowerLineFrequency powerLineFrequency)
        {
            ZalvaRen session = ActiveSessionManager.SessionCollection[sourceName];
            string channelName = sourceName.GetChannelNameFromChannelSource();
            overrangingEnabled = session.Source.OverrangingEnabled;
            sourceDelay = session.Outputs[channelName].Source.SourceDelay.TotalSeconds;
            // The transient response read is wrapped separately, so if only it fails the aperture
            // and frequency values are still read.
            try
            {
                transientResponseMode = TransientResponseValueConverter.ConvertValueFromDriver(session.Outputs[channelName].Source.TransientResponse);
            }
            catch (Ivi.Driver.IviCDriverException)
            {
                transientResponseMode = default(TransientResponseMode);
            }
            catch (Ivi.Driver.OperationNotSupportedException)
            {
                transientResponseMode = default(TransientResponseMode);
            }
            // Aperture time, its unit and the power-line frequency are read as a group: if any one
            // throws, all three take fallback values, and the time becomes NaN.
            try
            {
                apertureTime = session.Outputs[channelName].Measurement.ApertureTime;
                apertureTimeUnit = ApertureTimeUnitValueConverter.ConvertValueFromDriver(session.Outputs[channelName].Measurement.ApertureTimeUnits);
                powerLineFrequency = PowerLineFrequencyValueConverter.ConvertValueFromDriver(session.Outputs[channelName].Measurement.PowerLineFrequency);
            }
            catch (Ivi.Driver.IviCDriverException)
            {
                apertureTime = double.NaN;
                apertureTimeUnit = default(ApertureTimeUnit);
                powerLineFrequency = default(PowerLineFrequency);
            }
            catch (Ivi.Driver.OperationNotSupportedException)
            {
                apertureTime = double.NaN;
                apertureTimeUnit = default(ApertureTimeUnit);
                powerLineFrequency = default(PowerLineFrequency);
            }
        }

        /// <summary>
        /// Changes the state machine first, because DriverOperationsStrategy picks its strategy
        /// from the new mode when it is read on the next line.
        /// </summary>
        public void ConfigureMonitorMode(NationalInstruments.InstrumentFramework.Converters.MonitorMode newMonitorMode, IEnumerable<string> activeSources)
        {
            debugStateMachine.ChangeMonitorMode(newMonitorMode);
            DriverOperationsStrategy.ConfigureMonitorMode(this, activeSources);
        }

        /// <summary>
        /// The caller's incoming value is overwritten at once. The current mode is fed back through
        /// ChangeMonitorMode, and the mode and status reported are the ones after that call.
        /// </summary>
        public void QueryMonitorMode(ref NationalInstruments.InstrumentFramework.Converters.MonitorMode newMonitorMode, out NationalInstruments.InstrumentFramework.Converters.DebugStatus newDebugStatus)
        {
            newMonitorMode = debugStateMachine.MonitorMode;
            debugStateMachine.ChangeMonitorMode(newMonitorMode);
            newMonitorMode = debugStateMachine.MonitorMode;
            newDebugStatus = debugStateMachine.DebugStatus;
        }

        public MonitorModeExceptionFlags GetFlagsForMonitorModeException(Exception e)
        {
            return ExceptionExtensions.GetFlagsForMonitorModeException(e);
        }

        public bool DeviceStateChanged()
        {
            return ActiveSessionManager.HasSessionStateChanged();
        }

        /// <summary>
        /// Returns false when there are no debug sessions. Otherwise it returns true only if every
        /// session accepted the request.
        /// </summary>
        public bool TryRequestDebuggingPrivilege(NationalInstruments.InstrumentFramework.Converters.MonitorMode debugPrivilege)
        {
            if (!ActiveSessionManager.SessionCollection.Any(SessionType.Debug))
            {
                return false;
            }
            bool privilegeGranted;
            // A control request also aborts each session right after granting privilege, one
            // session at a time. If one session fails, the loop stops there, and sessions already
            // handled keep the privilege and stay aborted.
            if (debugPrivilege == NationalInstruments.InstrumentFramework.Converters.MonitorMode.ControlMode)
            {
                try
                {
                    foreach (ZalvaRen session in ActiveSessionManager.ActiveDebugSessions)
                    {
                        session.DriverDebug.RequestPrivilege(DebugPrivilegeValueConverter.ConvertValueToDriver(debugPrivilege));
                        session.Control.Abort();
                    }
                    privilegeGranted = true;
                }
                catch (Exception)
                {
                    privilegeGranted = false;
                }
            }
            else
            {
                // A monitor request only asks for privilege and leaves the sessions running.
                try
                {
                    foreach (ZalvaRen session in ActiveSessionManager.ActiveDebugSessions)
                    {
                        session.DriverDebug.RequestPrivilege(DebugPrivilegeValueConverter.ConvertValueToDriver(debugPrivilege));
                    }
                    privilegeGranted = true;
                }
                catch (Exception)
                {
                    privilegeGranted = false;
                }
            }
            return privilegeGranted;
        }

        /// <summary>
        /// Closes each debug session through the session manager.
        /// </summary>
        public void CloseHardwareSessions()
        {
            foreach (string sourceName in ActiveSessionManager.SessionCollection.GetDictionaryForSessionType(SessionType.Debug).Keys)
            {
                ActiveSessionManager.AbortAndCloseSession(sourceName, SessionType.Debug);
            }
        }

        /// <summary>
        /// Returns the driver's last cached measurement instead of starting a new one. The
        /// timestamp is the host time of this call, not the time of the measurement.
        /// </summary>
        public bool CachedMeasureReadbackValue(string sourceName, out double voltageReadback, out double amperageReadback, out bool inCompliance, out PrecisionDateTime timeStamp, out ulong changeCounter, out SourceMode sourceMode)
        {
            ZalvaRen session = ActiveSessionManager.SessionCollection[sourceName];
            string channelName = sourceName.GetChannelNameFromChannelSource();
            sourceMode = SourceModeValueConverter.ConvertValueFromDriver(session.Source.Mode);
            try
            {
                DCPowerCachedMeasurementResult cachedResult = session.DriverDebug.GetLastRetrievedMeasurement(channelName);
                timeStamp = PrecisionDateTime.Now;
                voltageReadback = cachedResult.VoltageMeasurements.Last();
                amperageReadback = cachedResult.CurrentMeasurements.Last();
                // Compliance is reported only while the output is enabled, so a disabled output
                // never reads as in compliance.
                inCompliance = cachedResult.InCompliance.Last() && session.Outputs[channelName].Source.Output.Enabled;
                changeCounter = cachedResult.ChangeCounter.Last();
                return true;
            }
            catch (Exception)
            {
                // On any failure the out values are set to zeros with the current time. The
                // exception is rethrown only when a debug-mode session exists for the source;
                // otherwise the method returns false.
                AssignDefaultsToReadbackValues(out voltageReadback, out amperageReadback, out inCompliance, out timeStamp);
                changeCounter = 0;
                if (ActiveSessionManager.SessionExistsForSourceInDebugMode(sourceName))
                {
                    throw;
                }
                return false;
            }
        }

        /// <summary>
        /// Fetches whatever is waiting, then asks for the next point with a software measure
        /// trigger. A false result from the fetch returns at once, so no trigger is sent. The
        /// source must have a first-fetch entry from ConfigureFetchForSourceAndSampleMode, or the
        /// dictionary indexer throws.
        /// </summary>
        public bool StandaloneFetchReadbackValueAndSendTrigger(string sourceName, out double voltageReadback, out double amperageReadback, out bool inCompliance, out PrecisionDateTime timeStamp)
        {
            ZalvaRen session = ActiveSessionManager.SessionCollection[sourceName];
            if (!FetchReadbackValue(sourceName, out voltageReadback, out amperageReadback, out inCompliance, out timeStamp, session.Measurement.FetchBacklog))
            {
                return false;
            }
            // On the first successful fetch the session is aborted, switched from automatic
            // measurement to measure-on-trigger with a software edge, and restarted. Later calls
            // skip this step and only send the trigger.
            if (!firstFetchCompleteForSource[sourceName])
            {
                firstFetchCompleteForSource[sourceName] = true;
                session.Control.Abort();
                session.Measurement.Configuration.MeasureWhen = DCPowerMeasurementWhen.OnMeasureTrigger;
                session.Triggers.MeasureTrigger.ConfigureSoftwareEdgeTrigger();
                session.Control.Initiate();
            }
            session.Triggers.MeasureTrigger.SendSoftwareEdgeTrigger();
            return true;
        }

        /// <summary>
        /// Requires entries from ConfigureFirstFetchForDebugControl. The first call sends a measure
        /// trigger before fetching. Each call adds the waiting backlog to the running count, even
        /// when that backlog is zero.
        /// </summary>
        public bool DebugControlFetchReadbackValueAndSendTrigger(string sourceName, out double voltageReadback, out double amperageReadback, out bool inCompliance, out PrecisionDateTime timeStamp)
        {
            ZalvaRen session = ActiveSessionManager.SessionCollection[sourceName];
            if (!firstFetchCompleteForSource[sourceName])
            {
                firstFetchCompleteForSource[sourceName] = true;
                session.Triggers.MeasureTrigger.SendSoftwareEdgeTrigger();
            }
            int fetchBacklog = session.Measurement.FetchBacklog;
            fetchedRecordLength[sourceName] += fetchBacklog;
            if (!FetchReadbackValue(sourceName, out voltageReadback, out amperageReadback, out inCompliance, out timeStamp, fetchBacklog))
            {
                return false;
            }
            // When the running count equals the record length, the count resets and another
            // trigger starts the next record. With a record length of 10, fetches of 4 then 6
            // reach 10 and send the trigger.
            if (fetchedRecordLength[sourceName] == session.Outputs[sourceName.GetChannelNameFromChannelSource()].Measurement.RecordLength)
            {
                fetchedRecordLength[sourceName] = 0;
                session.Triggers.MeasureTrigger.SendSoftwareEdgeTrigger();
            }
            return true;
        }

        /// <summary>
        /// Fetches the requested number of points and reports only the last value of each series. A
        /// count of zero or less returns false with defaults and makes no driver call.
        /// </summary>
        public bool FetchReadbackValue(string sourceName, out double voltageReadback, out double amperageReadback, out bool inCompliance, out PrecisionDateTime timeStamp, int pointsToFetch)
        {
            if (pointsToFetch <= 0)
            {
                AssignDefaultsToReadbackValues(out voltageReadback, out amperageReadback, out inCompliance, out timeStamp);
                return false;
            }
            ZalvaRen session = ActiveSessionManager.SessionCollection[sourceName];
            string channelName = sourceName.GetChannelNameFromChannelSource();
            DCPowerFetchResult fetchResult = session.Measurement.Fetch(channelName, fetchTimeOutInSeconds, pointsToFetch);
            voltageReadback = fetchResult.VoltageMeasurements.Last();
            amperageReadback = fetchResult.CurrentMeasurements.Last();
            inCompliance = fetchResult.InCompliance.Last();
            // The timestamp comes from the host clock at fetch time, not from the driver.
            timeStamp = PrecisionDateTime.Now;
            return true;
        }

        /// <summary>
        /// Takes an immediate measurement, which requires on-demand measuring
        /// (ConfigureMeasureForSourceAndSampleMode). Compliance is queried in a separate driver
        /// call, and the method always returns true unless the driver throws.
        /// </summary>
        public bool MeasureReadbackValue(string sourceName, out double voltageReadback, out double amperageReadback, out bool inCompliance, out PrecisionDateTime timeStamp)
        {
            ZalvaRen session = ActiveSessionManager.SessionCollection[sourceName];
            string channelName = sourceName.GetChannelNameFromChannelSource();
            DCPowerMeasureResult measureResult = session.Measurement.Measure(channelName);
            timeStamp = PrecisionDateTime.Now;
            voltageReadback = measureResult.VoltageMeasurements.Last();
            amperageReadback = measureResult.CurrentMeasurements.Last();
            inCompliance = session.Measurement.QueryInCompliance(channelName);
            return true;
        }

        /// <summary>
        /// Chains the two sweep channels. The inner channel starts and advances its sequence on the
        /// outer channel's measure complete, and repeats its sequence once per outer point. The
        /// outer channel sources its next point when the inner sequence finishes an iteration. With
        /// an outer sequence of 5 points, the inner sequence runs 5 times.
        /// </summary>
        private void ConfigureTwoChannelSweepSynchronization()
        {
            ZalvaRen outerChannelSession = ActiveSessionManager.SessionCollection[outerChannelName];
            // The inner session is the first active session that is not the same object as the
            // outer session.
            ZalvaRen innerChannelSession = ActiveSessionManager.SessionCollection.GetDictionaryForSessionType(SessionType.Active)
                .First(x => !ReferenceEquals(x.Value, outerChannelSession)).Value;
            // Finds the source name back from the inner session, since the terminal name is built
            // from a source name.
            string innerChannelName = ActiveSessionManager.SessionCollection.GetDictionaryForSessionType(SessionType.Active)
                .First(x => x.Value.Equals(innerChannelSession)).Key;
            string measureCompleteTerminal = BuildFullyQualifiedTerminalName(outerChannelName, MeasureCompleteTerminalName);
            string sequenceCompleteTerminal = BuildFullyQualifiedTerminalName(innerChannelName, SequenceCompleteTerminalName);
            innerChannelSession.Triggers.StartTrigger.DigitalEdge.Configure((DCPowerDigitalEdgeStartTriggerInputTerminal)measureCompleteTerminal, DCPowerTriggerEdge.Rising);
            innerChannelSession.Triggers.SequenceAdvanceTrigger.DigitalEdge.Configure((DCPowerDigitalEdgeSequenceAdvanceTriggerInputTerminal)measureCompleteTerminal, DCPowerTriggerEdge.Rising);
            // Requires outerSequenceLength from ConfigureSequence on the outer channel; if that
            // was never recorded, the field keeps its default of zero.
            innerChannelSession.Source.SequenceLoopCount = outerSequenceLength;
            outerChannelSession.Triggers.SourceTrigger.DigitalEdge.Configure((DCPowerDigitalEdgeSourceTriggerInputTerminal)sequenceCompleteTerminal, DCPowerTriggerEdge.Rising);
            // Both sessions are committed so the trigger routes are applied before
            // StartSweepSessions initiates them.
            innerChannelSession.Control.Commit();
            outerChannelSession.Control.Commit();
        }

        private void InitiateSession(string sourceName)
        {
            ActiveSessionManager.SessionCollection[sourceName].Control.Initiate();
        }

        /// <summary>
        /// For most models the terminal is channel-qualified, so resource R and channel 1 give
        /// /R/Engine1/MeasureCompleteEvent. One model, matched by a case-insensitive name
        /// comparison, gets /R/MeasureCompleteEvent with no channel part.
        /// </summary>
        private string BuildFullyQualifiedTerminalName(string sourceName, string localTerminalName)
        {
            string resourceDescriptor = ActiveSessionManager.SessionCollection[sourceName].DriverOperation.IOResourceDescriptor;
            if (!ActiveSessionManager.SessionCollection[sourceName].Identity.InstrumentModel.Equals("NI PXI-4132", StringComparison.OrdinalIgnoreCase))
            {
                return string.Format("/{0}/Engine{1}/{2}", resourceDescriptor, sourceName.GetChannelNameFromChannelSource(), localTerminalName);
            }
            return string.Format("/{0}/{1}", resourceDescriptor, localTerminalName);
        }

        private int QuerySamplesAvailableInFetchBacklog(string sourceName)
        {
            return ActiveSessionManager.SessionCollection[sourceName].Measurement.FetchBacklog;
        }

        /// <summary>
        /// Default scalar readbacks are zeros, not in compliance, stamped with the current host
        /// time.
        /// </summary>
        private void AssignDefaultsToReadbackValues(out double voltageReadback, out double amperageReadback, out bool inCompliance, out PrecisionDateTime timeStamp)
        {
            voltageReadback = amperageReadback = 0.0;
            inCompliance = false;
            timeStamp = PrecisionDateTime.Now;
        }

        /// <summary>
        /// Arrays of one zero element, so array callers never receive null.
        /// </summary>
        private void AssignDefaultsToReadbackValues(out double[] voltageReadbacks, out double[] amperageReadbacks, out bool[] inCompliances)
        {
            voltageReadbacks = new double[1];
            amperageReadbacks = new double[1];
            inCompliances = new bool[1];
        }

        /// <summary>
        /// Groups sources by the session they share and builds one name per session: the device
        /// name, then the separator, then the channel numbers collapsed into ranges.
        /// </summary>
        private IReadOnlyDictionary<string, ZalvaRen> GetChannelInfoPerSession(IReadOnlyDictionary<string, ZalvaRen> sessionForSourceName)
        {
            IEnumerable<IGrouping<ZalvaRen, KeyValuePair<string, ZalvaRen>>> sourcesGroupedBySession = sessionForSourceName.GroupBy(pair => pair.Value);
            Dictionary<string, ZalvaRen> channelInfoPerSession = new Dictionary<string, ZalvaRen>();
            foreach (IGrouping<ZalvaRen, KeyValuePair<string, ZalvaRen>> sessionGroup in sourcesGroupedBySession)
            {
                ZalvaRen session = sessionGroup.Key;
                IEnumerable<string> sourceNames = sessionGroup.Select(pair => pair.Key);
                List<int> channelNumbers = new List<int>();
                // The device name is taken from the first source in the group, so every source
                // sharing a session is assumed to be on the same device.
                string deviceName = sourceNames.First().GetDeviceNameFromChannelSource();
                foreach (string sourceName in sourceNames)
                {
                    string channelName = sourceName.GetChannelNameFromChannelSource();
                    // Channel names must parse as integers; a non-numeric channel name makes
                    // int.Parse throw and stops the export.
                    channelNumbers.Add(int.Parse(channelName));
                }
                // In sorted order, a number minus its index stays constant along a consecutive
                // run. For 0, 1, 2, 4 at indexes 0 to 3 the keys are 0, 0, 0, 1. That gives the
                // runs {0,1,2} and {4}, written as 0-2 and 4, so the name ends in _ch0-2,4. A run
                // of exactly two, such as 3 and 4, becomes 3-4.
                IEnumerable<string> channelRanges = channelNumbers
                    .OrderBy(number => number)
                    .Select((number, index) => new { number, groupNumber = number - index })
                    .GroupBy(item => item.groupNumber)
                    .Select(range => range.Count() < 2
                        ? string.Join(",", range.Select(item => item.number))
                        : range.First().number + ChannelSequenceGroupString + range.Last().number);
                string sessionChannelName = deviceName + SourceSeparatorReplaceString + string.Join(",", channelRanges);
                // The indexer overwrites, so two sessions that produce the same name keep only the
                // later session.
                channelInfoPerSession[sessionChannelName] = session;
            }
            return channelInfoPerSession;
        }
    }
}

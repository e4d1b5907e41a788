/*
 * Exposes a multi-channel function-generator device to the instrument framework and drives its
 * channels through driver sessions. DeviceCapabilities loads the product's static capabilities
 * once at construction and builds one SourceCapabilities per channel, keyed by
 * "DeviceName/channel". Each per-source query looks up that entry and answers from it or from its
 * constraint delegates. DriverOperations gets sessions from an ActiveSessionManager:
 * ConfigureFGenChannel must run for a source before that source has a session, and
 * QueryFGenChannel and UpdateImmediateAttributes then read and change its settings.
 * ExceptionExtensions pulls the driver error code out of an exception chain, and
 * DriverExceptionTranslator and the monitor-mode flags match that code against tables in
 * Constants.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using NationalInstruments.InstrumentFramework.Fgen;
using NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal;
using NationalInstruments.InstrumentFramework.MICapabilities.Common;
using NationalInstruments.ModularInstruments.DrateMex;
using TerminalConfiguration = NationalInstruments.InstrumentFramework.Fgen.TerminalConfiguration;

namespace NationalInstruments.InstrumentFramework.DrateMex.Internal
{
    /// <summary>
    /// Capabilities of one device. The constructor loads them, and every source-based query then
    /// reads them by the source string passed in.
    /// </summary>
    [DebuggerDisplay("{DeviceName} : {ProductName}")]
    internal sealed class DeviceCapabilities : BaseDeviceCapabilities, Fgen.IDeviceCapabilities
    {
        /// <summary>
        /// A product identifier of zero is rejected by the constructor, because static capabilities
        /// are looked up by this identifier.
        /// </summary>
        private const uint NoProductNumber = 0;
        private StaticCapabilities staticCapabilities;
        /// <summary>
        /// Maps each source string ("DeviceName/channelIndex") to its capabilities.
        /// UpdateDeviceCapabilities clears and refills it, so every entry is a SourceCapabilities,
        /// and the casts in the query methods depend on that.
        /// </summary>
        private IDictionary<string, ISourceCapabilities> capabilitiesForSource = new Dictionary<string, ISourceCapabilities>();
        /// <summary>
        /// Set by UpdateDeviceCapabilities from the driver version check and reported through
        /// IsDeviceSupported.
        /// </summary>
        private bool driverVersionSupported = true;

        /// <summary>
        /// The base constructor runs first. Validation and loading follow, so a zero product
        /// identifier throws before any capabilities are built.
        /// </summary>
        public DeviceCapabilities(IDeviceManager deviceManager, IDeviceCreationInformation deviceCreationInformation)
            : base(deviceManager, deviceCreationInformation)
        {
            this.SuggestedOutputBufferSize = 65536;

            if (this.ProductIdentifier == NoProductNumber)
            {
                throw new ArgumentException("Product Number not valid");
            }

            // Must run before GetProductName here, because GetProductNameFromStaticCapabilities
            // reads the staticCapabilities field that this call assigns.
            this.UpdateDeviceCapabilities();
            this.ProductName = this.GetProductName(deviceCreationInformation);
        }

        public override bool IsDeviceInUse => false;

        public override IEnumerable<string> Sources => this.capabilitiesForSource.Keys;

        public override bool IsDeviceSupported => this.driverVersionSupported;

        public override string ExpertName => string.Empty;

        public int SuggestedOutputBufferSize { get; }

        /// <summary>
        /// Indexing the dictionary throws KeyNotFoundException for a source this device did not
        /// register; the same holds for every per-source query below.
        /// </summary>
        public override ISourceCapabilities CapabilitiesForSource(SourceIdentificationInformation sourceIdInfo)
        {
            return this.capabilitiesForSource[sourceIdInfo.Source];
        }

        public override bool SupportsMultipleChannels(SourceIdentificationInformation sourceIdInfo)
        {
            return true;
        }

        /// <summary>
        /// Throws KeyNotFoundException if the function has no entry in the source's frequency-range
        /// table, as well as for an unknown source.
        /// </summary>
        public IRange FrequencyRangeForFunction(Function function, SourceIdentificationInformation sourceIdInfo)
        {
            var sourceCapabilities = (SourceCapabilities)this.capabilitiesForSource[sourceIdInfo.Source];
            return sourceCapabilities.FrequencyRangeForFunction[function];
        }

        public IEnumerable<double> SupportedOutputImpedances(SourceIdentificationInformation sourceIdInfo)
        {
            return ((SourceCapabilities)this.capabilitiesForSource[sourceIdInfo.Source]).SupportedOutputImpedances;
        }

        public IEnumerable<TerminalConfiguration> SupportedTerminalConfigurations(SourceIdentificationInformation sourceIdInfo)
        {
            return ((SourceCapabilities)this.capabilitiesForSource[sourceIdInfo.Source]).SupportedTerminalConfigurations;
        }

        public IEnumerable<Function> SupportedFunctionsForSource(SourceIdentificationInformation sourceIdInfo)
        {
            var sourceCapabilities = (SourceCapabilities)this.capabilitiesForSource[sourceIdInfo.Source];
            return sourceCapabilities.SupportedFGenFunctions;
        }

        /// <summary>
        /// Forwards to the source's amplitude delegate. Because it takes frequency and offset as
        /// inputs, the amplitude limits depend on the values of those two settings.
        /// </summary>
        public IAttributeValueConstraints AmplitudeConstraints(
            SourceIdentificationInformation sourceIdInfo,
            Function function,
            TerminalConfiguration terminalConfiguration,
            double loadImpedance,
            double outputImpedance,
            double frequency,
            double offset)
        {
            var sourceCapabilities = (SourceCapabilities)this.capabilitiesForSource[sourceIdInfo.Source];
            return sourceCapabilities.CalculateAmplitudeConstraints(
                function,
                terminalConfiguration,
                loadImpedance,
                outputImpedance,
                frequency,
                offset);
        }

        /// <summary>
        /// Offset limits depend on the current amplitude, which is why UpdateImmediateAttributes
        /// orders the offset and amplitude writes by whether the amplitude rises.
        /// </summary>
        public IAttributeValueConstraints OffsetConstraints(
            SourceIdentificationInformation sourceIdInfo,
            Function function,
            TerminalConfiguration terminalConfiguration,
            double amplitude,
            double loadImpedance,
            double outputImpedance)
        {
            var sourceCapabilities = (SourceCapabilities)this.capabilitiesForSource[sourceIdInfo.Source];
            return sourceCapabilities.CalculateOffsetConstraints(
                function,
                terminalConfiguration,
                amplitude,
                loadImpedance,
                outputImpedance);
        }

        public IAttributeValueConstraints DutyCycleConstraints(
            SourceIdentificationInformation sourceIdInfo,
            Function function,
            double frequency)
        {
            var sourceCapabilities = (SourceCapabilities)this.capabilitiesForSource[sourceIdInfo.Source];
            return sourceCapabilities.CalculateDutyCycleConstraints(function, frequency);
        }

        public IDictionary<LoadImpedanceMode, double> ValueForLoadImpedanceMode(SourceIdentificationInformation sourceIdInfo)
        {
            var sourceCapabilities = (SourceCapabilities)this.capabilitiesForSource[sourceIdInfo.Source];
            return sourceCapabilities.ValueForLoadImpedanceMode;
        }

        public IAttributeValueConstraints OutputBufferConstraints(SourceIdentificationInformation sourceIdInfo, Function function)
        {
            var sourceCapabilities = (SourceCapabilities)this.capabilitiesForSource[sourceIdInfo.Source];
            return sourceCapabilities.CalculateOutputBufferConstraints(function);
        }

        public IEnumerable<LoadImpedanceMode> SupportedLoadImpedanceModes(SourceIdentificationInformation sourceIdInfo)
        {
            var sourceCapabilities = (SourceCapabilities)this.capabilitiesForSource[sourceIdInfo.Source];
            return sourceCapabilities.SupportedLoadImpedanceModes;
        }

        /// <summary>
        /// Lazily yields every channel whose static capabilities list the function, building names
        /// in the same "DeviceName/index" form as the dictionary keys. For example, channels 0 and
        /// 1 on device "Dev1" that both support sine yield "Dev1/0" and "Dev1/1".
        /// </summary>
        public IEnumerable<string> SourcesForFunction(Function function)
        {
            for (int channelNumber = 0; channelNumber < this.staticCapabilities.NumberOfChannels; channelNumber++)
            {
                if (this.staticCapabilities.GetStaticSourceCapabilities(channelNumber).SupportedFGenFunctions.Contains(function))
                {
                    yield return this.DeviceName + '/' + channelNumber;
                }
            }
        }

        public bool SupportsArbMode(SourceIdentificationInformation sourceIdInfo)
        {
            return ((SourceCapabilities)this.capabilitiesForSource[sourceIdInfo.Source]).SupportsArbMode;
        }

        /// <summary>
        /// The analog filter, digital filter, channel-session and sample-rate answers are
        /// device-wide and ignore the source passed in.
        /// </summary>
        public bool SupportsAnalogFilter(SourceIdentificationInformation sourceIdInfo)
        {
            return this.staticCapabilities.SupportsAnalogFilter;
        }

        public bool SupportsDigitalFilter(SourceIdentificationInformation sourceIdInfo)
        {
            return this.staticCapabilities.SupportsDigitalFilter;
        }

        public bool SupportsChannelBasedSessions(SourceIdentificationInformation sourceIdInfo)
        {
            return this.staticCapabilities.SupportsChannelBasedSessions;
        }

        public double MaximumSampleRate(SourceIdentificationInformation sourceIdInfo)
        {
            return this.staticCapabilities.MaximumSampleRate;
        }

        /// <summary>
        /// Reloads static capabilities for the product, rechecks the driver version and rebuilds
        /// the per-channel entries from scratch. Clearing first keeps Add from throwing on keys
        /// left over from an earlier load.
        /// </summary>
        protected override void UpdateDeviceCapabilities()
        {
            this.staticCapabilities = StaticCapabilitiesFactory.Instance.GetCapabilities(this.ProductIdentifier);

            // System.Version parsing throws if the driver version string is not in dotted numeric
            // form.
            Version driverVersion = new Version(this.staticCapabilities.DriverVersion);
            Version minimumSupportedVersion = new Version("18.1");
            // Versions compare field by field: "18.0" or "17.5" counts as unsupported, while
            // "18.1" and "19.0" count as supported.
            this.driverVersionSupported = driverVersion >= minimumSupportedVersion;
            
            this.capabilitiesForSource.Clear();
            for (int capabilityIndex = 0; capabilityIndex < this.staticCapabilities.NumberOfChannels; capabilityIndex++)
            {
                var sourceCapabilities = new SourceCapabilities(this.DeviceName, capabilityIndex, this.staticCapabilities);
                // Keys come from SourceCapabilities.Source, so each channel index gives a distinct
                // key and Add does not collide.
                this.capabilitiesForSource.Add(sourceCapabilities.Source, sourceCapabilities);
            }
        }

        protected override string GetProductNameFromStaticCapabilities()
        {
            return this.staticCapabilities.ProductName;
        }

        /// <summary>
        /// These delegate types are the shape of the constraint calculators that SourceCapabilities
        /// copies from the static per-channel capabilities. Their parameter lists show which
        /// settings each limit depends on.
        /// </summary>
        public delegate IAttributeValueConstraints CalculateAmplitudeConstraintsDelegate(
            Function function,
            TerminalConfiguration terminalConfiguration,
            double loadImpedance,
            double outputImpedance,
            double frequency,
            double offset);

        public delegate IAttributeValueConstraints CalculateDutyCycleRangeDelegate(Function function, double frequency);

        public delegate IAttributeValueConstraints CalculateOffsetRangeDelegate(
            Function function,
            TerminalConfiguration terminalConfiguration,
            double amplitude,
            double loadImpedance,
            double outputImpedance);

        public delegate IAttributeValueConstraints CalculateOutputBufferConstraintsDelegate(Function function);
    }

    /// <summary>
    /// Replaces the text of driver errors whose codes appear in
    /// Constants.DriverErrorCodesToBeOverridden.
    /// </summary>
    internal sealed class DriverExceptionTranslator : BaseDriverExceptionTranslator
    {
        /// <summary>
        /// Translation applies only when the code found in the exception chain is a key of the
        /// override table. The looked-up title is discarded here.
        /// </summary>
        protected override bool CanDriverTranslate(Exception e)
        {
            var title = string.Empty;
            int errorCode = e.GetErrorCodeFromException();
            return Constants.DriverErrorCodesToBeOverridden.TryGetValue(errorCode, out title);
        }

        /// <summary>
        /// A non-negative code returns true with errorInformation left null. An overridden negative
        /// code yields the caller's title, the table's message and an empty explanation. Any other
        /// code returns false.
        /// </summary>
        protected override bool TryTranslateDriverException(Exception e, string title, out IErrorInformation errorInformation)
        {
            errorInformation = null;

            int errorCode = e.GetErrorCodeFromException();
            if (errorCode >= 0)
            {
                // Success code
                return true;
            }

            // Translated error code
            var translatedMessage = string.Empty;
            var explanation = string.Empty;
            if (Constants.DriverErrorCodesToBeOverridden.TryGetValue(errorCode, out translatedMessage))
            {
                errorInformation = new ErrorInformation(title, translatedMessage, explanation);
                return true;
            }

            return false;
        }
    }

    /// <summary>
    /// Carries out framework requests against driver sessions owned by ActiveSessionManager.
    /// Configure creates a session for a source when needed; the other methods use whatever session
    /// the manager returns for the source.
    /// </summary>
    internal sealed class DriverOperations : IDriverOperations
    {
        private const double PhaseZero = 0;
        private const ModularInstruments.DrateMex.OutputMode OutputMode = ModularInstruments.DrateMex.OutputMode.Function;
        private const double DefaultDCOffset = 0.0;

        private readonly ActiveSessionManager activeSessionManager;

        /// <summary>
        /// Two-way mapping between framework functions and driver standard waveforms, used both
        /// when configuring a channel and when reading its waveform back.
        /// </summary>
        private static readonly IDriverValueConverter<Function, StandardWaveform> WaveformValueConverter = DriverValueConverterFactory.Create(
            new Dictionary<Function, StandardWaveform>
            {
                { Function.SineWave, StandardWaveform.Sine },
                { Function.SquareWave, StandardWaveform.Square },
                { Function.TriangleWave, StandardWaveform.Triangle },
                { Function.RampUp, StandardWaveform.RampUp },
                { Function.RampDown, StandardWaveform.RampDown },
                { Function.DCVoltage, StandardWaveform.DC },
                { Function.Noise, StandardWaveform.Noise },
                { Function.UserDefinedWaveform, StandardWaveform.User },
            });

        private static readonly IDriverValueConverter<TerminalConfiguration, ModularInstruments.DrateMex.TerminalConfiguration>
            TerminalConfigurationValueConverter = DriverValueConverterFactory.Create(
            new Dictionary<TerminalConfiguration, ModularInstruments.DrateMex.TerminalConfiguration>
            {
                { TerminalConfiguration.SingleEnded, ModularInstruments.DrateMex.TerminalConfiguration.SingleEnded },
                { TerminalConfiguration.Differential, ModularInstruments.DrateMex.TerminalConfiguration.Differential },
            });

        /// <summary>
        /// SessionParameters is built from the session manager's unique identifier, so the manager
        /// must be created first.
        /// </summary>
        public DriverOperations(IDeviceManager deviceManager)
        {
            this.DeviceManager = deviceManager;
            this.activeSessionManager = new ActiveSessionManager(deviceManager);
            this.SessionParameters = new SessionParameters(this.activeSessionManager.UniqueSessionIdentifier);
        }

        public IEnumerable<IDeviceInformation> DeviceInformation { get; set; }

        public IDeviceManager DeviceManager { get; }

        public ISessionParameters SessionParameters { get; }

        /// <summary>
        /// Reports a source as enabled only if it has a session and that channel's output is on.
        /// With no session, the function is reported as DCVoltage.
        /// </summary>
        public void QueryFunctionType(string source, out bool enabled, out Function function)
        {
            Verifier.VerifyArgumentIsNotNull(source, nameof(source));

            var session = this.activeSessionManager.GetSessionForSource(source);
            // Having a session is only the first test; the output-enabled read below replaces this
            // value.
            enabled = session != null;
            if (enabled)
            {
                function = WaveformValueConverter.ConvertValueFromDriver(
                    session.StandardWaveform.GetWaveformFunction(source.GetChannelNameFromChannelSource()));
                enabled = session.Output.GetEnabled(source.GetChannelNameFromChannelSource());
            }
            else
            {
                function = Function.DCVoltage;
            }
        }

        public void ClearConfiguration(string taskName)
        {
        }

        public void ExportConfiguration(string taskName, out string configuration, out string configurationFormat)
        {
            configuration = string.Empty;
            configurationFormat = string.Empty;
        }

        public void ExportConfigurationFile(string path, string filePrefix)
        {
            throw new NotImplementedException();
        }

        public void ImportConfiguration(string configuration)
        {
        }

        /// <summary>
        /// Reads the output mode of every active session and discards it. Any exception the driver
        /// raises for a session propagates out of this method.
        /// </summary>
        public void ValidateConfiguration()
        {
            foreach (var session in this.activeSessionManager.ActiveSessions)
            {
                var unused = session.Output.OutputMode;
            }
        }

        public void Initialize(string taskName, bool reset)
        {
        }

        public void Start()
        {
            this.activeSessionManager.Start();
        }

        /// <summary>
        /// Abort and Stop share one path through the session manager.
        /// </summary>
        public void Abort()
        {
            this.Stop();
        }

        public void Stop()
        {
            this.activeSessionManager.Stop();
        }

        public void Status()
        {
            this.activeSessionManager.Status();
        }

        public void Close()
        {
            this.activeSessionManager.Close();
        }

        /// <summary>
        /// Applies new settings to a running channel. It first reads the current settings and then
        /// orders the writes by how frequency and amplitude change. Each write is wrapped in a
        /// lambda so the order can be chosen before anything is sent to the driver.
        /// </summary>
        public void UpdateImmediateAttributes(string source, Parameters newConfiguration)
        {
            Verifier.VerifyArgumentIsNotNull(source, nameof(source));
            var session = this.activeSessionManager.GetSessionForSource(source);
            Parameters oldConfiguration;
            // The old configuration is read through the same query used by callers, with the new
            // configuration's capabilities deciding which optional attributes are read.
            this.QueryFGenChannel(source, newConfiguration.ParameterCapabilities, out oldConfiguration);

            string channel = source.GetChannelNameFromChannelSource();

            Action setFrequency = () => session.StandardWaveform.SetFrequency(channel, newConfiguration.Frequency);
            Action setAmplitude = () => session.StandardWaveform.SetAmplitude(channel, newConfiguration.Amplitude);
            Action setPhase = () => session.StandardWaveform.SetStartPhase(channel, newConfiguration.Phase);
            Action setOffset = () => SetOffset(session, channel, newConfiguration);
            Action setDutyCycle = () => SetDutyCycle(session, channel, newConfiguration);
            Action setEnabled = () => session.Output.SetEnabled(channel, newConfiguration.Enabled);
            Action setAnalogFilter = () => session.Output.Filter.SetAnalogFilterEnabled(channel, newConfiguration.AnalogFilterEnabled);
            Action clearUserStandardWaveform = () => session.StandardWaveform.ClearUserStandardWaveform(channel);
            Action setOutputMode = () => session.Output.OutputMode = OutputMode;
            Action defineUserStandardWaveform =
                () =>
                {
                    session.StandardWaveform.DefineUserStandardWaveform(
                        channel,
                        newConfiguration.SamplesFromFile);
                    // Writes the sample count back into the caller's Parameters object, so after
                    // the call OutputBufferSize matches the samples just defined.
                    newConfiguration.OutputBufferSize = newConfiguration.SamplesFromFile.Length;
                };
            // A linked list lets the offset write be inserted right before the amplitude write
            // later, after the rest of the order is already built.
            var updateActions = new LinkedList<Action>();
            // Duty-cycle and amplitude limits are computed from frequency. On an increase they are
            // written before the new frequency, and on a decrease after it, so each write is
            // checked against whichever frequency is in place at that moment.
            if (newConfiguration.Frequency > oldConfiguration.Frequency)
            {
                updateActions.AddLast(setDutyCycle);
                updateActions.AddLast(setAmplitude);
                if (newConfiguration.Function == Function.UserDefinedWaveform)
                {
                    updateActions.AddLast(setOutputMode);
                    updateActions.AddLast(clearUserStandardWaveform);
                    updateActions.AddLast(defineUserStandardWaveform);
                }

                updateActions.AddLast(setFrequency);
            }
            else
            {
                updateActions.AddLast(setFrequency);
                if (newConfiguration.Function == Function.UserDefinedWaveform)
                {
                    updateActions.AddLast(setOutputMode);
                    updateActions.AddLast(clearUserStandardWaveform);
                    updateActions.AddLast(defineUserStandardWaveform);
                }

                updateActions.AddLast(setDutyCycle);
                updateActions.AddLast(setAmplitude);
            }

            // Offset limits depend on amplitude. When the amplitude rises, offset is written last;
            // otherwise it goes just before the amplitude write. For example, a frequency going
            // from 1000 to 2000 with amplitude going from 1.0 to 0.5 gives duty cycle, offset,
            // amplitude, frequency, phase, enabled.
            if (newConfiguration.Amplitude > oldConfiguration.Amplitude)
            {
                updateActions.AddLast(setOffset);  // set offset after amplitude
            }
            else
            {
                // setAmplitude is added in both branches above, so Find always locates it here.
                var amplitudeNode = updateActions.Find(setAmplitude);
                updateActions.AddBefore(amplitudeNode, setOffset);  // set offset before amplitude
            }

            updateActions.AddLast(setPhase);
            updateActions.AddLast(setEnabled);

            // Phase and enabled are always written last. The analog filter is written only when
            // the capabilities support it.
            if (newConfiguration.ParameterCapabilities.SupportsAnalogFilter)
            {
                updateActions.AddLast(setAnalogFilter);
            }

            foreach (var action in updateActions)
            {
                action();
            }
            // Reads the enabled state once more after all writes and discards the result; any
            // exception raised by this driver read propagates to the caller.
            session.Output.GetEnabled(channel);
        }

        /// <summary>
        /// Fully configures one channel. It ensures a session exists, stops generation, then writes
        /// output settings before the waveform, so the standard waveform is configured against the
        /// final impedance, terminal and filter state.
        /// </summary>
        public void ConfigureFGenChannel(
            SourceIdentificationInformation sourceIdInfo,
            SessionType preferredSessionType,
            Parameters parameters)
        {
            Verifier.VerifyArgumentIsNotNull(sourceIdInfo.Source, nameof(sourceIdInfo.Source));
            this.activeSessionManager.CreateSessionIfNecessary(sourceIdInfo, preferredSessionType);
            var session = this.activeSessionManager.GetSessionForSource(sourceIdInfo.Source);
            // Generation is aborted before any attribute is written, and this method does not
            // restart it; Start does that.
            session.AbortGeneration();
            session.Output.OutputMode = OutputMode;
            string channel = sourceIdInfo.Source.GetChannelNameFromChannelSource();
            // Offset is reset to the default here and then set to the requested value by Configure
            // below.
            if (parameters.ParameterCapabilities.SupportsOffset)
            {
                session.StandardWaveform.SetDCOffset(channel, DefaultDCOffset);
            }

            session.Output.SetImpedance(channel, parameters.OutputImpedance);
            if (parameters.ParameterCapabilities.SupportsLoadImpedance)
            {
                session.Output.SetLoadImpedance(channel, parameters.LoadImpedance);
            }

            if (parameters.ParameterCapabilities.SupportsTerminalConfiguration)
            {
                session.Output.SetTerminalConfiguration(
                    channel,
                    TerminalConfigurationValueConverter.ConvertValueToDriver(parameters.TerminalConfiguration));
            }

            if (parameters.ParameterCapabilities.SupportsAnalogFilter)
            {
                session.Output.Filter.SetAnalogFilterEnabled(channel, parameters.AnalogFilterEnabled);
            }

            if (parameters.ParameterCapabilities.SupportsDigitalFilter)
            {
                session.Output.Filter.SetDigitalFilterEnabled(channel, parameters.DigitalFilterEnabled);
            }

            if (parameters.Function == Function.UserDefinedWaveform)
            {
                // For variable-length user waveforms the frequency is written before the samples
                // are defined, and it is written again below for every function.
                if (parameters.ParameterCapabilities.SupportsVariableLengthUserDefinedWaveform)
                {
                    session.StandardWaveform.SetFrequency(channel, parameters.Frequency);
                }
                session.StandardWaveform.ClearUserStandardWaveform(channel);
                session.StandardWaveform.DefineUserStandardWaveform(channel, parameters.SamplesFromFile);
            }

            session.StandardWaveform.SetFrequency(channel, parameters.Frequency);
            var waveform = WaveformValueConverter.ConvertValueToDriver(parameters.Function);
            // Configure sets amplitude, offset, frequency and start phase in one call.
            session.StandardWaveform.Configure(
                channel,
                waveform,
                parameters.Amplitude,
                parameters.Offset,
                parameters.Frequency,
                parameters.Phase);
            // Duty cycle is written only for square waves, and the output is enabled as the final
            // step.
            SetDutyCycle(session, channel, parameters);
            session.Output.SetEnabled(channel, parameters.Enabled);
        }

        /// <summary>
        /// Builds a Parameters snapshot of one channel. With no session every field stays at the
        /// defaults set below, for example DCVoltage, disabled and zeros. Attributes gated by
        /// capabilities also keep their defaults when unsupported.
        /// </summary>
        public void QueryFGenChannel(string source, ParameterCapabilities parameterCapabilities, out Parameters parameters)
        {
            Verifier.VerifyArgumentIsNotNull(source, nameof(source));

            string channel = source.GetChannelNameFromChannelSource();
            var enabled = false;
            var frequency = 0.0;
            var amplitude = 0.0;
            var offset = 0.0;
            var phase = 0.0;
            var loadImpedance = 0.0;
            var outputImpedance = 0.0;
            var dutyCycle = 0.0;
            var terminalConfiguration = TerminalConfiguration.SingleEnded;
            var function = Function.DCVoltage;
            var analogFilterEnabled = false;
            var digitalFilterEnabled = false;
            var outputBufferSize = 0;

            var session = this.activeSessionManager.GetSessionForSource(source);
            if (session != null)
            {
                enabled = session.Output.GetEnabled(channel);
                frequency = session.StandardWaveform.GetFrequency(channel);
                amplitude = session.StandardWaveform.GetAmplitude(channel);
                offset = session.StandardWaveform.GetDCOffset(channel);
                phase = session.StandardWaveform.GetStartPhase(channel);
                outputImpedance = session.Output.GetImpedance(channel);
                dutyCycle = session.StandardWaveform.GetDutyCycleHigh(channel);

                StandardWaveform sessionWaveform = session.StandardWaveform.GetWaveformFunction(channel);
                function = WaveformValueConverter.ConvertValueFromDriver(sessionWaveform);

                // The buffer size is read only for variable-length user-defined waveforms;
                // otherwise it stays 0.
                if (parameterCapabilities.SupportsVariableLengthUserDefinedWaveform && function == Function.UserDefinedWaveform)
                {
                    outputBufferSize = session.StandardWaveform.BufferSize;
                }

                if (parameterCapabilities.SupportsLoadImpedance)
                {
                    loadImpedance = session.Output.GetLoadImpedance(channel);
                    // A load impedance reading of -1.0 is reported as equal to the output
                    // impedance.
                    if (loadImpedance == -1.0)
                    {
                        loadImpedance = outputImpedance;
                    }
                }

                if (parameterCapabilities.SupportsTerminalConfiguration)
                {
                    var termConfig = session.Output.GetTerminalConfiguration(channel);
                    terminalConfiguration = TerminalConfigurationValueConverter.ConvertValueFromDriver(termConfig);
                }

                if (parameterCapabilities.SupportsAnalogFilter)
                {
                    analogFilterEnabled = session.Output.Filter.GetAnalogFilterEnabled(channel);
                }

                if (parameterCapabilities.SupportsDigitalFilter)
                {
                    digitalFilterEnabled = session.Output.Filter.GetDigitalFilterEnabled(channel);
                }
            }

            parameters = new Parameters()
            {
                Source = source,
                Function = function,
                Enabled = enabled,
                Frequency = frequency,
                Amplitude = amplitude,
                Offset = offset,
                Phase = phase,
                OutputImpedance = outputImpedance,
                LoadImpedance = loadImpedance,
                TerminalConfiguration = terminalConfiguration,
                DutyCycle = dutyCycle,
                AnalogFilterEnabled = analogFilterEnabled,
                DigitalFilterEnabled = digitalFilterEnabled,
                OutputBufferSize = outputBufferSize
            };
        }

        /// <summary>
        /// Closes the manager's hardware sessions, a collection separate from the ActiveSessions
        /// that ValidateConfiguration walks.
        /// </summary>
        public void CloseHardwareSessions()
        {
            foreach (var session in this.activeSessionManager.HardwareSessions)
            {
                session.Close();
            }
        }

        public void ConfigureMonitorMode(Converters.MonitorMode newMonitorMode, IEnumerable<string> activeSources)
        {
            // NOP
        }

        /// <summary>
        /// The monitor mode passed by ref is left as it is, and the status is always reported as
        /// Oos.
        /// </summary>
        public void QueryMonitorMode(ref Converters.MonitorMode newMonitorMode, out Converters.DebugStatus newDebugStatus)
        {
            newDebugStatus = Converters.DebugStatus.Oos;
        }

        public Debug.MonitorModeExceptionFlags GetFlagsForMonitorModeException(Exception e)
        {
            return e.GetFlagsForMonitorModeException();
        }

        /// <summary>
        /// Always reports no change.
        /// </summary>
        public bool DeviceStateChanged()
        {
            return false;
        }

        /// <summary>
        /// Only square waves get a duty-cycle write; other functions leave the driver value
        /// untouched.
        /// </summary>
        private static void SetDutyCycle(ModularInstruments.DrateMex.DrateMex session, string channel, Parameters parameters)
        {
            if (parameters.Function == Function.SquareWave)
            {
                session.StandardWaveform.SetDutyCycleHigh(channel, parameters.DutyCycle);
            }
        }

        /// <summary>
        /// Skips the offset write when the channel's capabilities do not support offset.
        /// </summary>
        private static void SetOffset(ModularInstruments.DrateMex.DrateMex session, string channel, Parameters parameters)
        {
            if (parameters.ParameterCapabilities.SupportsOffset)
            {
                session.StandardWaveform.SetDCOffset(channel, parameters.Offset);
            }
        }
    }

    public static class ExceptionExtensions
    {
        /// <summary>
        /// Returns the ErrorCode of the first IviCDriverException found while walking inner
        /// exceptions, or 0 if the chain has none. Callers treat that 0 as success because they
        /// test for a code of zero or above.
        /// </summary>
        public static int GetErrorCodeFromException(this Exception e)
        {
            int errorCode = 0;
            var driverCommunicationException = e as Ivi.Driver.IviCDriverException;
            if (driverCommunicationException != null)
            {
                errorCode = driverCommunicationException.ErrorCode;
            }
            else if (e.InnerException != null)
            {
                // The recursion ends when an exception has no inner exception, so its depth equals
                // the length of the chain.
                errorCode = GetErrorCodeFromException(e.InnerException);
            }

            return errorCode;
        }

        /// <summary>
        /// A non-negative code, including the 0 returned when no driver exception is found, gives
        /// None. A negative code gives ExceptionSuppressed only if it is listed in
        /// Constants.DriverErrorCodesToBeSuppressed, and None otherwise.
        /// </summary>
        public static Debug.MonitorModeExceptionFlags GetFlagsForMonitorModeException(this Exception e)
        {
            var exceptionFlags = Debug.MonitorModeExceptionFlags.None;

            int errorCode = GetErrorCodeFromException(e);
            if (errorCode >= 0)
            {
                // Success code is not an exception.
                return Debug.MonitorModeExceptionFlags.None;
            }

            if (Constants.DriverErrorCodesToBeSuppressed.Contains(errorCode))
            {
                exceptionFlags = Debug.MonitorModeExceptionFlags.ExceptionSuppressed;
            }

            return exceptionFlags;
        }
    }

    /// <summary>
    /// Capabilities of one channel, copied at construction from the static per-channel
    /// capabilities, including the constraint delegates that DeviceCapabilities calls.
    /// </summary>
    internal sealed class SourceCapabilities : ISourceCapabilities
    {
        public SourceCapabilities(string deviceName, int channelNumber, StaticCapabilities staticCapabilities)
        {
            this.DeviceName = deviceName;
            // both DeviceName and Channel Number are required to guarantee unique source identifier
            this.Source = $"{this.DeviceName}{'/'}{channelNumber}";
            // Every property below takes its value from this static entry for the channel, so the
            // per-channel data is read only in this constructor.
            StaticSourceCapabilities staticSourceCapabilities = staticCapabilities.GetStaticSourceCapabilities(channelNumber);
            this.FrequencyRangeForFunction = staticSourceCapabilities.FrequencyRangeForFunction;
            this.SupportedOutputImpedances = staticSourceCapabilities.SupportedOutputImpedances;
            this.CalculateAmplitudeConstraints =
                staticSourceCapabilities.CalculateAmplitudeConstraints;
            this.SupportedFGenFunctions = staticSourceCapabilities.SupportedFGenFunctions;
            this.CalculateDutyCycleConstraints =
                staticSourceCapabilities.CalculateDutyCycleConstraints;
            this.CalculateOffsetConstraints =
                staticSourceCapabilities.CalculateOffsetConstraints;
            this.CalculateOutputBufferConstraints =
                staticSourceCapabilities.CalculateOutputBufferConstraints;
            this.SupportedTerminalConfigurations = staticSourceCapabilities.SupportedTerminalConfigurations;
            this.SupportsArbMode = staticSourceCapabilities.SupportsArbMode;
            this.ValueForLoadImpedanceMode = staticSourceCapabilities.ValueForLoadImpedanceMode;
            this.SupportedLoadImpedanceModes = staticSourceCapabilities.SupportedLoadImpedanceModes;
        }

        public IDictionary<Function, IRange> FrequencyRangeForFunction { get; }

        public DeviceCapabilities.CalculateAmplitudeConstraintsDelegate CalculateAmplitudeConstraints { get; }

        public IEnumerable<double> SupportedOutputImpedances { get; }

        public IEnumerable<LoadImpedanceMode> SupportedLoadImpedanceModes { get; }

        public IEnumerable<TerminalConfiguration> SupportedTerminalConfigurations { get; }

        public IEnumerable<Function> SupportedFGenFunctions { get; }

        public IDictionary<LoadImpedanceMode, double> ValueForLoadImpedanceMode { get; }

        public DeviceCapabilities.CalculateDutyCycleRangeDelegate CalculateDutyCycleConstraints { get; }

        public DeviceCapabilities.CalculateOffsetRangeDelegate CalculateOffsetConstraints { get; }

        public DeviceCapabilities.CalculateOutputBufferConstraintsDelegate CalculateOutputBufferConstraints { get; }

        public bool SupportsArbMode { get; }

        public string DeviceName { get; }

        public string Source { get; private set; }

        public IEnumerable<string> SupportedFunctions
        {
            get { return new string[] { string.Empty }; }
        }

        /// <summary>
        /// Reports uint.MaxValue as the slot number and never reports the source as in use.
        /// </summary>
        public uint SlotNumber => uint.MaxValue;

        public bool IsSourceInUse => false;

        public IEnumerable<IKeyedEnumValueInformation> SupportedUIInformation => Enumerable.Empty<IKeyedEnumValueInformation>();

        /// <summary>
        /// Replaces the Source string. DeviceCapabilities keys its dictionary by the Source value
        /// at insert time, and this method does not update that key.
        /// </summary>
        public void UpdateSource(string source)
        {
            this.Source = source;
        }
    }
}

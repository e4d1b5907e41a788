using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.CBSCommon;
using NationalInstruments.Composition;
using NationalInstruments.CommonModel;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.DAQmx.Datasheet.Internal;
using NationalInstruments.DAQmx.Internal;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Hmi.Core.SystemReflection;
using NationalInstruments.Lumberjack.Core;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Core.Resources;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Filtering;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input.DetailsProviders;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using static NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal.MappedInputTerminalCommands;
using LogicLvlBehavior = NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior;
using NationalInstruments.SourceModel;
using LocalizedStrings = NationalInstruments.Lumberjack.Providers.DAQmx.Resources.LocalizedStrings;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input
{
    /// <summary>
    /// Defines an input model for counters.
    /// </summary>
    public abstract class CounterInputModel : AnalogFilteredInputModel, IRenameSubscriber
    {
        private IList<DigitalInputChannelModel> _digitalChannelsAvailableForInputMapping;
        private IList<DigitalOutputChannelModel> _digitalOutputChannelsCurrentlyNotAvailableForMapping;

        /// <summary>
        /// The message category used when reporting input terminal errors.
        /// </summary>
        public const string InputTerminalErrorCategory = "DAQInputTerminalErrorCategory";

        /// <summary>
        /// The name used when no input terminal is mapped.
        /// </summary>
        public const string NoneTerminalName = "None";

        #region OverrideSupport
        abstract internal void ConfigureCounterInputChannel(IDaqTask task, string physicalChannel, string nameToAssignToChannel, string scaleName);

        abstract internal void ConfigurePullUpResistor(IDaqTask task, string nameToAssignToChannel, LogicLvlBehavior value);

        #endregion OverrideSupport

        #region PhysicalPropertiesAndSymbols
        /// <summary>
        /// Gets/sets the key name to which we bind for ActiveEdge/>.
        /// </summary>
        public const string ActiveEdgeName = "ActiveEdge";

        /// <summary>
        /// Gets whether to configure a rising or falling edge.
        /// </summary>
        public static readonly PropertySymbol ActiveEdgeSymbol =
           ExposePropertySymbol<CounterInputModel>(ActiveEdgeName, Edge.Rising);
        /// <summary>
        /// Gets/sets the key name to which we bind for InputTerminal/>.
        /// </summary>
        public const string InputTerminalName = "InputTerminal";
        /// <summary>
        /// Gets the symbol to which the <see cref="InputTerminal"/> property is bound.
        /// </summary>
        public static readonly PropertySymbol InputTerminalSymbol =
           ExposePropertySymbol<CounterInputModel>(InputTerminalName, string.Empty);

        /// <summary>
        /// Gets/sets the key name to which we bind for <see cref="InputTerminalAlias"/>.
        /// </summary>
        public const string InputTerminalAliasName = "InputTerminalAlias";
        /// <summary>
        /// Gets the symbol to which the <see cref="InputTerminalAlias"/> property is bound.
        /// </summary>
        public static readonly PropertySymbol InputTerminalAliasSymbol =
           ExposePropertySymbol<CounterInputModel>(InputTerminalAliasName, NoneTerminalName);

        /// <summary>
        /// Gets the default input terminal for configuration.
        /// </summary>
        abstract public string DefaultInputTerminal { get; }

        /// <summary>
        /// Gets the frequency range for the subsystem. This is used to configure the maximum rate for the physical channel.
        /// </summary>
        public IEnumerable<double> FrequencyRange => Datasheet.FrequencyRange;

        /// <summary>
        /// Gets or sets whether to configure a rising or falling edge.
        /// </summary>
        public Edge ActiveEdge
        {
            get { return ImmediateValueOrDefault<Edge>(ActiveEdgeSymbol); }
            set { SetOrReplaceImmediateValue(ActiveEdgeSymbol, value); }
        }

        /// <summary>
        /// Gets the supported active edge types for this <see cref="CounterInputModel"/>.
        /// </summary>
        public IEnumerable<Edge> SupportedActiveEdges => Enum.GetValues(typeof(Edge)).Cast<Edge>();

        // Counter Input Terminals --------------------

        /// <summary>
        /// Gets or sets the input terminal for this <see cref="CounterInputModel"/>.
        /// </summary>
        public string InputTerminal
        {
            get { return ImmediateValueOrDefault<string>(InputTerminalSymbol); }
            set
            {
                SetOrReplaceImmediateValue(InputTerminalSymbol, value);

                // Only cDAQ chassis counters keep the alias in step with the terminal. For other
                // counters the alias stays at whatever it held before.
                if(IsCdaqChassisCounter == false)
                {
                    return;
                }

                // If no mappable digital channel owns this line, the alias becomes "None" and the
                // stored terminal is left unchanged.
                InputTerminalAlias = GetUserAliasFromPfiLine(value);
            }
        }

        /// <summary>
        /// Gets or sets a string that can be used to refer to the input terminal in the channel mapping user interface.
        /// </summary>
        public string InputTerminalAlias
        {
            get { return ImmediateValueOrDefault<string>(InputTerminalAliasSymbol); }
            private set { SetOrReplaceImmediateValue(InputTerminalAliasSymbol, value); }
        }
        /// <summary>
        /// Gets the supported input terminals for this <see cref="CounterInputModel"/>.
        /// </summary>
        public IEnumerable<string> SupportedInputTerminals
        {
            get
            {
                // Composite-counter lines are returned exactly as the datasheet lists them. Lines
                // for all other counters have their leading '/' removed so they match the terminal
                // form stored in InputTerminal.
                if (Datasheet is CompositeCounterDatasheet)
                {
                    // Composite counters don't have a terminal name associated with them so we just return the calculated earlier PFI line numbers
                    return Datasheet.PhysicalPfiLines;
                }
                else
                {
                    // The PFI line returned for composite counters has no actual associated terminal
                    // so we don't trim "/" in this case to maintain error checking.
                    return Datasheet.PhysicalPfiLines.Select(line => line.TrimStart('/'));
                }
            }
        }
        #endregion PhysicalPropertiesAndSymbols

        #region Voltage Threshold
        /// <summary>
        /// Gets whether this input supports configurable custom Schmitt Trigger voltage threshold values.
        /// </summary>
        public bool SupportsCustomVoltageThreshold => Datasheet.SupportsVoltageThreshold;

        /// <summary>
        /// Gets the list of supported voltage threshold types. /// </summary>
        public IEnumerable<VoltageThresholdType> SupportedVoltageThresholdTypes
        {
            get
            {
                // TTL is always offered. Custom is added only when the datasheet allows a
                // configurable threshold.
                var list = new List<VoltageThresholdType>()
                {
                    VoltageThresholdType.TTL
                };

                if (SupportsCustomVoltageThreshold)
                {
                    list.Add(VoltageThresholdType.Custom);
                }
                return list;
            }
        }

        /// <summary>
        /// Gets/sets the key name to which we bind for <see cref="VoltageThresholdType"/>.
        /// </summary>
        public const string VoltageThresholdTypeName = "VoltageThresholdType";

        /// <summary>
        /// Gets or sets the type of voltage threshold symbol to use when configuring a <see cref="CounterInputModel"/>.
        /// </summary>
        public VoltageThresholdType VoltageThresholdType
        {
            get { return ImmediateValueOrDefault<VoltageThresholdType>(VoltageThresholdTypeSymbol); }
            set { SetOrReplaceImmediateValue(VoltageThresholdTypeSymbol, value); }
        }
        /// <summary>
        /// Gets the symbol to which the <see cref="VoltageThresholdType"/> property is bound.
        /// </summary>
        public static readonly PropertySymbol VoltageThresholdTypeSymbol = ExposePropertySymbol<CounterInputModel>(VoltageThresholdTypeName, VoltageThresholdType.TTL);

        /// <summary>
        /// Gets/sets the key name to which we bind for <see cref="VoltageThresholdValue"/>.
        /// </summary>
        public const string VoltageThresholdValueName = "VoltageThresholdValue";

        /// <summary>
        /// Gets or sets the value of the Schmitt Trigger that should be used when <see cref="VoltageThresholdType"/> is is <see cref="VoltageThresholdType.Custom"/>.
        /// </summary>
        public double VoltageThresholdValue
        {
            get { return ImmediateValueOrDefault<double>(VoltageThresholdValueSymbol); }
            set { SetOrReplaceImmediateValue(VoltageThresholdValueSymbol, value); }
        }
        /// <summary>
        /// Gets the symbol to which the <see cref="VoltageThresholdValue"/> property is bound.
        /// </summary>
        public static readonly PropertySymbol VoltageThresholdValueSymbol = ExposePropertySymbol<CounterInputModel>(VoltageThresholdValueName, 0d);

        /// <summary>
        /// Gets supported voltage range for the Voltage Threshold for this task.
        /// </summary>
        public Range<double> VoltageThresholdRange => RangeInputModel.UnflattenSingleRange(Datasheet.VoltageThresholdRange);

        /// <summary>
        /// Gets the default voltage threshold for the input.
        /// </summary>
        public double DefaultVoltageThreshold => Datasheet.DefaultVoltageThreshold;
        #endregion Voltage Threshold

        #region Per-Terminal Properties

        /// <summary>
        /// Gets the value indicating whether this input supports per-terminal properties.
        /// If true, the device supports a limited number of properties that can be individually configured,
        /// depending on the different Active Edges selected.
        /// </summary>
        public bool SupportsPerTerminalProperties => SupportsPerTerminalVoltageThreshold || SupportsPerTerminalHysteresis;

        /// <summary>
        /// Gets the value indicating whether this input supports per-terminal voltage threshold.
        /// </summary>
        public bool SupportsPerTerminalVoltageThreshold => Datasheet.SupportsPerTerminalVoltageThreshold;

        /// <summary>
        /// Gets/sets the key name to which we bind for <see cref="InputTerminalVoltageThreshold"/>.
        /// </summary>
        public const string InputTerminalVoltageThresholdName = "InputTerminalVoltageThreshold";

        /// <summary>
        /// Gets or sets the value of the Input Terminal Schmitt Trigger.
        /// </summary>
        public double InputTerminalVoltageThreshold
        {
            get { return ImmediateValueOrDefault<double>(InputTerminalVoltageThresholdSymbol); }
            set { SetOrReplaceImmediateValue(InputTerminalVoltageThresholdSymbol, value); }
        }
        /// <summary>
        /// Gets the symbol to which the <see cref="InputTerminalVoltageThreshold"/> property is bound.
        /// </summary>
        public static readonly PropertySymbol InputTerminalVoltageThresholdSymbol =
            ExposePropertySymbol<CounterInputModel>(InputTerminalVoltageThresholdName, 0d);

        /// <summary>
        /// Gets the value indicating whether this input supports per-terminal hysteresis.
        /// </summary>
        public bool SupportsPerTerminalHysteresis => Datasheet.SupportsPerTerminalHysteresis;

        /// <summary>
        /// Gets/sets the key name to which we bind for <see cref="InputTerminalHysteresis"/>.
        /// </summary>
        public const string InputTerminalHysteresisName = "InputTerminalHysteresis";

        /// <summary>
        /// Gets or sets the value of the Input Terminal Hysteresis.
        /// </summary>
        public double InputTerminalHysteresis
        {
            get { return ImmediateValueOrDefault<double>(InputTerminalHysteresisSymbol); }
            set { SetOrReplaceImmediateValue(InputTerminalHysteresisSymbol, value); }
        }
        /// <summary>
        /// Gets the symbol to which the <see cref="InputTerminalHysteresis"/> property is bound.
        /// </summary>
        public static readonly PropertySymbol InputTerminalHysteresisSymbol =
            ExposePropertySymbol<CounterInputModel>(InputTerminalHysteresisName, 0d);

        /// <summary>
        /// Gets the supported voltage range for the Hysteresis for this task, based on the HW-reported Voltage Hysteresis and, when using Rising Edge, the difference between the Voltage Threshold and the lower limit of the HW-reported Voltage Threshold range, or, when using Falling Edge, the difference between the upper limit of the HW-reported Voltage Threshold range and the Voltage Threshold.
        /// </summary>
        public Range<double> InputTerminalHysteresisRange
        {
            get
            {
                var datasheetHysteresisRange = RangeInputModel.UnflattenSingleRange(Datasheet.HysteresisRange);
                double effectiveHysteresisMax;
                if (ActiveEdge == Edge.Rising)
                {
                    // Rising edge: the hysteresis band sits below the threshold, so it can reach
                    // no lower than the bottom of the threshold range. Example: threshold range
                    // 0..5 V and threshold 1.5 V give an edge-based maximum of 1.5 V.
                    effectiveHysteresisMax = InputTerminalVoltageThreshold - VoltageThresholdRange.Minimum;
                }
                else
                {
                    // Falling edge: the band sits above the threshold, so its room is the distance
                    // up to the top of the range. Example: range 0..5 V and threshold 1.5 V give
                    // 3.5 V.
                    effectiveHysteresisMax = VoltageThresholdRange.Maximum - InputTerminalVoltageThreshold;
                }

                // The datasheet maximum is kept only when it is tighter than the edge-based room.
                // Example: datasheet range 0..2 V with a rising-edge room of 1.5 V gives 0..1.5 V.
                // If the threshold lies outside the threshold range, the computed maximum can fall
                // below the datasheet minimum.
                return new Range<double>(datasheetHysteresisRange.Minimum, Math.Min(effectiveHysteresisMax, datasheetHysteresisRange.Maximum));
            }
        }

        /// <summary>
        /// Gets the Default hysteresis for this input.
        /// </summary>
        public double DefaultHysteresis => Datasheet.DefaultHysteresis;
        #endregion Per-Terminal Properties

        #region Terminal Configuration

        /// <summary>
        /// Gets the default terminal configuration.
        /// </summary>
        public override TerminalConfiguration DefaultTerminalConfiguration => TerminalConfiguration.Rse;

        /// <summary>
        /// Gets the supported terminal configurations.
        /// </summary>
        public override IEnumerable<TerminalConfiguration> SupportedTerminalConfigurations => TerminalConfigurationConverter.ConvertAndFilterValuesFromDriver(Datasheet.SupportedTerminalConfigurations);
        #endregion Terminal Configuration

        #region Pull Up Resistor
        /// <summary>
        /// Gets whether the input can be configured with a pull-up resistor.
        /// </summary>
        public bool SupportsPullUpResistor => SupportedLogicLevelBehaviors.Contains(LogicLevelBehavior.PullUp5Volts);

        /// <summary>
        /// Gets the supported logic level behaviors for this task.
        /// </summary>
        public IEnumerable<LogicLevelBehavior> SupportedLogicLevelBehaviors => LogicLevelBehaviorConverter.ConvertAndFilterValuesFromDriver(Datasheet.SupportedLogicLevelBehaviors);

        /// <summary>
        /// Gets/sets the key name to which we bind for <see cref="PullUpResistorBehavior"/>.
        /// </summary>
        public const string PullUpResistorBehaviorName = "PullUpResistorBehavior";
        /// <summary>
        /// The symbol to which the <see cref="PullUpResistorBehavior"/> refers.
        /// </summary>
        public static readonly PropertySymbol PullUpResistorBehaviorSymbol =
                   ExposePropertySymbol<CounterInputModel>(PullUpResistorBehaviorName, LogicLevelBehavior.None);

        /// <summary>
        /// Gets or sets the logic level behavior to use when pulling up the resistor.
        /// </summary>
        public LogicLevelBehavior PullUpResistorBehavior
        {
            get { return ImmediateValueOrDefault<LogicLevelBehavior>(PullUpResistorBehaviorSymbol); }
            set { SetOrReplaceImmediateValue(PullUpResistorBehaviorSymbol, value); }
        }
        #endregion Pull Up Resistor

        #region Digital Filter

        /// <summary>
        /// Gets the <see cref="DigitalFilterModel"/> that belongs to this <see cref="CounterInputModel"/> or NullDigitalFilterModel.Instance if none exists.
        /// </summary>
        public DigitalFilterModel DigitalFilterModel
        {
            get
            {
                // SingleOrDefault throws if two filter components are ever attached, so at most
                // one may exist.
                var digitalFilterModel = Components.OfType<DigitalFilterModel>().SingleOrDefault();
                if (digitalFilterModel == null)
                {
                    return NullDigitalFilterModel.Instance;
                }
                return digitalFilterModel;
            }
        }
        #endregion Digital Filter

        #region Counter-Related
        internal IEnumerable<DigitalOutputChannelModel> GetDigitalOutputChannelsCurrentlyNotAvailableForMapping(bool forceUpdate = false)
        {
            // The cached list is reused until a caller passes forceUpdate. Channels added or
            // removed later do not appear without it.
            if(_digitalOutputChannelsCurrentlyNotAvailableForMapping != null && forceUpdate == false)
            {
                return _digitalOutputChannelsCurrentlyNotAvailableForMapping;
            }

            var channels = GetDigitalChannelsForCounter<DigitalOutputChannelModel>();
            // The empty case is materialized as an empty list, so the cache is never null after
            // the first call. The null check alone then decides whether a rebuild is needed.
            _digitalOutputChannelsCurrentlyNotAvailableForMapping =
               channels.Any()
               ? channels.ToList()
               : new List<DigitalOutputChannelModel>();
            return _digitalOutputChannelsCurrentlyNotAvailableForMapping;
        }

        protected virtual string InputTerminalCommandId => SetInputTerminalCommand.UniqueId;

        /// <summary>
        /// Gets all digital input channels in this DAQmx System that are addressable
        /// from the given <see cref="IChannelModel"/>. For cDAQ chassis counters, this list only includes
        /// channels that have a valid <see cref="IPhysicalIOPort"/> value.
        /// </summary>
        public IEnumerable<DigitalInputChannelModel> GetDigitalChannelsAvailableForInputMapping(bool forceUpdate = false)
        {
            // This cache is shared by every alias and PFI lookup below. A stale list makes those
            // lookups return "None".
            if (_digitalChannelsAvailableForInputMapping != null && forceUpdate == false)
            {
                return _digitalChannelsAvailableForInputMapping;
            }

            var channels = GetDigitalChannelsForCounter<DigitalInputChannelModel>();
            _digitalChannelsAvailableForInputMapping =
                channels.Any()
                ? channels.ToList()
                : new List<DigitalInputChannelModel>();
            return _digitalChannelsAvailableForInputMapping;
        }

        private IEnumerable<T> GetDigitalChannelsForCounter<T>()
            where T : IChannelModel, ISubsystemChannel
        {
            // Only legacy counters can map onto digital channels. For every other counter the list
            // is empty, so every alias lookup yields "None".
            if(IsLegacyCounter == false)
            {
                return Enumerable.Empty<T>();
            }
            // The model tree is walked under a read lock. ToList materializes the results inside
            // the lock, so the lazy query does not run after the lock is released.
            using (AcquireModelReadLock())
            {
                var correspondingLegacyChannel = (LegacyCounterInputChannelModel)ChannelModel;
                if (IsCdaqChassisCounter == false)
                {
                    // Non-chassis counters search only their own module, and only channels that
                    // report a PFI line number qualify.
                    return ((Element)correspondingLegacyChannel.ModuleModel)
                        .GetDescendantsBreadthFirst()
                        .OfType<T>()
                        .Where(d =>
                        d.ChannelAdapter.ChannelService.TryGetPfiLineNumber(out var _))
                        .OrderBy(d => d?.Source)
                        .ToList();
                }

                // Chassis counters search the whole chassis and keep only channels that can drive
                // chassis counters. Sorting by Source keeps the list order stable for the mapping
                // user interface.
                return ((Element)correspondingLegacyChannel.ModuleModel.DAQmxChassisModelProxy)
                        .GetDescendantsBreadthFirst()
                        .OfType<T>()
                        .Where(d =>
                        d.ChannelAdapter.ChannelService.CanConnectToCdaqChassisCounters())
                        .OrderBy(d => d.Source)
                        .ToList();
            }

        }

        /// <summary>
        /// Converts a <see cref="DigitalInputChannelModel"/> full name to the physical line that
        /// alias refers to.
        /// </summary>
        public string GetPfiLineFromUserAlias(string userAlias)
        {
            var availablePorts = GetDigitalChannelsAvailableForInputMapping();
            var channelModel = availablePorts.FirstOrDefault(d => d.FullName == userAlias);
            // An alias with no matching channel maps to the "None" terminal name rather than null.
            if(channelModel is null)
            {
                return CounterInputModel.NoneTerminalName;
            }

            // Chassis counters address lines by their fully qualified PFI name. Module counters
            // use the short line name. GetUserAliasFromPfiLine must use the same choice of form.
            if(IsCdaqChassisCounter == false)
            {
                return channelModel.PfiLine;
            }

            return channelModel.FullyQualifiedPfiLine;
        }

        /// <summary>
        /// Converts a <see cref="DigitalInputChannelModel.PfiLine"/> value to the corresponding user alias.
        /// </summary>
        public string GetUserAliasFromPfiLine(string pfiLine)
        {
            var availablePorts = GetDigitalChannelsAvailableForInputMapping();
            var portModel = IsCdaqChassisCounter ?
                availablePorts.FirstOrDefault(d => d.FullyQualifiedPfiLine == pfiLine)
                :
                availablePorts.FirstOrDefault(d => d.PfiLine == pfiLine);
            if (portModel is null)
            {
                return CounterInputModel.NoneTerminalName;
            }
            return portModel.FullName;
        }

        /// <summary>
        /// Obtains the user alias from the PFI line. If no mapping exists, it falls back to the given alias.
        /// </summary>
        public string GetUserAliasFromPfiLineOrCache(string pfiLine, string cachedAlias)
        {
            var alias = GetUserAliasFromPfiLine(pfiLine);
            // The literal "None" cannot be told apart from a failed lookup, so it also falls back
            // to the cached alias.
            if (alias != NoneTerminalName)
            {
                return alias;
            }
            else
            {
                return cachedAlias;
            }
        }
        #endregion Counter-Related

        /// <summary>
        /// Gets the datasheet associated with this <see cref="CounterInputModel"/>.
        /// </summary>
        internal new ICounterInputDatasheet Datasheet => base.Datasheet as ICounterInputDatasheet;

        internal bool IsCdaqChassisCounter { get; private set; }

        internal bool IsLegacyCounter => ChannelModel is LegacyCounterInputChannelModel;

        /// <summary>
        /// Gets the associated channel model.
        /// </summary>
        internal new CounterInputChannelModel ChannelModel => base.ChannelModel as CounterInputChannelModel;

        /// <summary>
        /// Gets at most, the maximum frequency for this <see cref="CounterInputModel"/>.
        /// </summary>
        internal override double MaximumSampleRate => ChannelModel.MaximumSampleRate;

        #region Initialization

        internal override void InitializeModel(ICompositionHost host, IDatasheet datasheet, IConfigurationMediator configurationMediator)
        {
            base.InitializeModel(host, datasheet, configurationMediator);

            InitializeDigitalFilterModel(host);
            // This flag must be set before the branch below and before any InputTerminal
            // assignment, because both read it.
            IsCdaqChassisCounter = datasheet.StorageClass == StorageClass.CDAQChassis;

            if(IsCdaqChassisCounter == false)
            {
                return;
            }

            // Clearing the cache forces a rebuild now that the chassis flag is known.
            _digitalChannelsAvailableForInputMapping = null;
            // If the line cannot be resolved yet, the stored alias is kept. This lets a mapping
            // survive a load before its channels exist.
            InputTerminalAlias = GetUserAliasFromPfiLineOrCache(InputTerminal, InputTerminalAlias);

            // Only chassis counters subscribe to renames. OnDeleting unsubscribes under the same
            // condition, so the subscribe and unsubscribe calls stay paired.
            host.ActiveSystemReflector().GetRenameHelper().SubscribeToRenames(this);
        }

        protected override void OnDeleting()
        {
            base.OnDeleting();

            if(IsCdaqChassisCounter == false)
            {
                return;
            }
            // This must mirror the subscription made in InitializeModel.
            this.Host.ActiveSystemReflector().GetRenameHelper().UnsubscribeFromRenames(this);
        }

        internal void InitializeDigitalFilterModel(ICompositionHost host)
        {
            // the filter model either is created once and then it is reused, or is not created at all 
            // (if there is no provider that specifies support for a given datasheet)

            if (DigitalFilterModel != NullDigitalFilterModel.Instance)
            {
                // An existing filter is only reinitialized against the current datasheet. Its
                // defaults are not reset, so user settings are kept.
                DigitalFilterModel.InitializeModel(host, Datasheet);
            }
            else
            {
                var newFilterModel = CreateDigitalFilterModel(host);

                if (newFilterModel == NullDigitalFilterModel.Instance)
                {
                    return;
                }

                // The component is added before it is initialized, so its InitializeModel runs
                // while it is already attached to this model.
                AddComponent(newFilterModel);

                newFilterModel.InitializeModel(host, Datasheet);
                newFilterModel.InitializeDefaults();
            }
        }

        private DigitalFilterModel CreateDigitalFilterModel(ICompositionHost host)
        {
            // SingleOrDefault throws if more than one provider claims the same datasheet.
            var provider = host.GetSharedExportedValues<IDigitalFilterModelProvider>().SingleOrDefault(p => p.IsSupported(Datasheet));

            if (provider == null)
            {
                return NullDigitalFilterModel.Instance;  // There is no provider that specifies to support this datasheet.
            }

            var createInfo = new NationalInstruments.SourceModel.ElementCreateInfo(host);
            var filterModel = provider.CreateModel(createInfo);
            if (filterModel == null)
            {
                return NullDigitalFilterModel.Instance;
            }

            return filterModel;
        }

        internal override void InitializeDefaults()
        {
            base.InitializeDefaults();
            ActiveEdge = Edge.Rising;
            // The terminal is assigned through its setter, so on chassis counters the alias is
            // derived from it as well.
            InputTerminal = FindFirstAvailableDefaultInputTerminal(() => DefaultInputTerminal);
            VoltageThresholdValue = DefaultVoltageThreshold;
            // The per-terminal threshold starts from the same default as the global threshold, so
            // the hysteresis range is computed from a threshold inside the datasheet range.
            InputTerminalVoltageThreshold = DefaultVoltageThreshold;
            InputTerminalHysteresis = DefaultHysteresis;
        }
        #endregion Initialization

        internal override void ConfigureChannel(IDaqTask task, string physicalChannel, string nameToAssignToChannel)
        {
            base.ConfigureChannel(task, physicalChannel, nameToAssignToChannel);
            // No custom scale is applied, so an empty scale name is passed.
            ConfigureCounterInputChannel(task, physicalChannel, nameToAssignToChannel, string.Empty); // no scale

            // The minimum and maximum are written only when the hardware range is in use.
            // QueryChannel reads them back only in the opposite case.
            if (ConfigurationMediator.UseHardwareRange)
            {
                task.SetCIMax(nameToAssignToChannel, ElectricalRange.Value.Maximum);
                task.SetCIMin(nameToAssignToChannel, ElectricalRange.Value.Minimum);
            }

            // The pull-up is set only when the device offers the 5 V pull-up behavior. Otherwise
            // no pull-up call is sent to the task.
            if (SupportsPullUpResistor)
            {
                var converted = LogicLevelBehaviorConverter.ConvertValueToDriver(PullUpResistorBehavior);
                ConfigurePullUpResistor(task, nameToAssignToChannel, converted);
            }

            ConfigureVoltageThreshold(task, nameToAssignToChannel);
            // ConfigureHysteresis is reached only when per-terminal hysteresis is supported. The
            // base implementation does nothing, so any effect comes from a derived class.
            if(SupportsPerTerminalHysteresis)
            {
                ConfigureHysteresis(task, nameToAssignToChannel);
            }
        }

        internal virtual void ConfigureVoltageThreshold(IDaqTask task, string nameToAssignToChannel)
        {
            // With TTL, no threshold is written and the driver keeps its own threshold.
            if (VoltageThresholdType != VoltageThresholdType.Custom)
            {
                return;
            }
            task.SetCIThreshVoltage(nameToAssignToChannel, VoltageThresholdValue);
        }

        internal virtual void ConfigureHysteresis(IDaqTask task, string nameToAssignToChannel)
        {
            // Resource object isn't capable of configuring hysteresis at this time.
        }

        internal override void QueryChannel(IDaqTask task, string channelName)
        {
            if (!ConfigurationMediator.UseHardwareRange)
            {
                task.GetCIMax(channelName, out double max);
                task.GetCIMin(channelName, out double min);
                UpdateElectricalRangeFromTask(min, max);
            }
        }

        #region Driver Value Converters
        internal static readonly DriverValueConverter<Edge, Edge1> EdgeConverter =
            new DriverValueConverter<Edge, Edge1>(
                new Dictionary<Edge, Edge1>()
                {
                    {Edge.Rising, Edge1.Rising },
                    {Edge.Falling, Edge1.Falling },
                });
        internal static readonly DriverValueConverter<LogicLevelBehavior, LogicLvlBehavior> LogicLevelBehaviorConverter =
            new DriverValueConverter<LogicLevelBehavior, LogicLvlBehavior>(
                new Dictionary<LogicLevelBehavior, LogicLvlBehavior>()
                {
                    {LogicLevelBehavior.None, LogicLvlBehavior.None },
                    {LogicLevelBehavior.PullUp5Volts, LogicLvlBehavior.LogicLevelPullUp },
                });
        #endregion Driver Value Converters


        internal override ConfigurationStatus CanReceiveConfiguration(InputModel otherInputModel, string userAlias, SensorModel copiedSensorModel)
        {
            if(!(otherInputModel is CounterInputModel otherCounterModel))
            {
                return ConfigurationStatus.HiddenConfigurationError;
            }

            // An empty supported list accepts any terminal configuration.
            if (SupportedTerminalConfigurations.Any() &&
                !SupportedTerminalConfigurations.Contains(otherCounterModel.TerminalConfiguration))
            {
                return ConfigurationStatus.ConfigurationErrorForAliasAndProperty(userAlias, LocalizedStrings.TerminalConfiguration);
            }

            if (!SupportedActiveEdges.Contains(otherCounterModel.ActiveEdge))
            {
                return ConfigurationStatus.ConfigurationErrorForAliasAndProperty(userAlias, LocalizedStrings.ActiveEdge);
            }

            return ConfigurationStatus.ConfigurationSucceeded;
        }

        internal override void ReceiveConfiguration(InputModel otherInputModel)
        {
            // A non-counter source is ignored here. CanReceiveConfiguration reports that case as a
            // hidden error.
            if(!(otherInputModel is CounterInputModel otherCounterModel))
            {
                return;
            }

            // InputTerminal and its alias are not copied, so each counter keeps its own terminal
            // mapping.
            base.ReceiveConfiguration(otherInputModel);

            TerminalConfiguration = otherCounterModel.TerminalConfiguration;
            ActiveEdge = otherCounterModel.ActiveEdge;

            InputTerminalVoltageThreshold = otherCounterModel.InputTerminalVoltageThreshold;
            InputTerminalHysteresis = otherCounterModel.InputTerminalHysteresis;
            PullUpResistorBehavior = otherCounterModel.PullUpResistorBehavior;
            VoltageThresholdType = otherCounterModel.VoltageThresholdType;
            VoltageThresholdValue = otherCounterModel.VoltageThresholdValue;

            // The filter copy runs even when either side is the null filter instance. Its handling
            // of that case rests with the filter model.
            DigitalFilterModel.ReceiveConfiguration(otherCounterModel.DigitalFilterModel);
        }

        /// <summary>
        /// Gets the minimum sample rate for this DAQmx input.
        /// </summary>
        internal override double MinimumSampleRate => Datasheet.MinimumRate;

        public override IReadOnlyList<string> PropertiesCausingMetadataItemsChange
        {
            get
            {
                // The list is built once on first access and then reused.
                if (_propertiesCausingMetadataItemsChange == null)
                {
                    _propertiesCausingMetadataItemsChange = new List<string>(base.PropertiesCausingMetadataItemsChange)
                    {
                        ActiveEdgeName,
                        PullUpResistorBehaviorName,
                        VoltageThresholdTypeName,
                        VoltageThresholdValueName,
                        InputTerminalName,
                        DatasheetName,
                        TerminalConfigurationName,
                    };
                }

                return _propertiesCausingMetadataItemsChange;
            }
        }
        private IReadOnlyList<string> _propertiesCausingMetadataItemsChange;

        #region MetadataItems
        public override IEnumerable<IMetadataItem> MetadataItems
        {
            get
            {
                // While not shown, the metadata items below should be updated if additional properties that influence metadata are exposed.
                var metadataItems = new List<IMetadataItem>(base.MetadataItems)
                {
                    MetadataItem.FromPropertySymbol(this, ActiveEdgeSymbol),
                };

                metadataItems.AddRange(GetPullUpResistorMetadataItems());
                metadataItems.AddRange(GetVoltageThresholdMetadataItems());
                metadataItems.AddRange(DigitalFilterModel.MetadataItems);
                metadataItems.Add(GetInputTerminalMetadataItem(InputTerminal, InputTerminalSymbol));
                return metadataItems;
            }
        }

        protected IEnumerable<IMetadataItem> GetPullUpResistorMetadataItems()
        {
            var metadataItems = new List<IMetadataItem>();

            // Pull-up appears in the metadata only for RSE terminal configuration, even when the
            // device supports it.
            if (SupportsPullUpResistor &&
                TerminalConfiguration == TerminalConfiguration.Rse
                )
            {
                metadataItems.Add(MetadataItem.FromPropertySymbol(this, PullUpResistorBehaviorSymbol));
            }

            return metadataItems;
        }

        protected IEnumerable<IMetadataItem> GetVoltageThresholdMetadataItems()
        {
            var metadataItems = new List<IMetadataItem>();

            if (SupportsCustomVoltageThreshold &&
                TerminalConfiguration == TerminalConfiguration.Rse
                )
            {
                metadataItems.Add(MetadataItem.FromPropertySymbol(this, VoltageThresholdTypeSymbol));

                // The threshold value is listed only when the threshold is Custom, because TTL
                // ignores it.
                if (VoltageThresholdType == VoltageThresholdType.Custom)
                {
                    metadataItems.Add(MetadataItem.FromPropertySymbol(this, VoltageThresholdValueSymbol));
                }
            }
            return metadataItems;
        }

        protected IMetadataItem GetInputTerminalMetadataItem(string metadataName, string inputTerminal, PropertySymbol terminalSymbol)
        {
            var alias = GetUserAliasFromPfiLine(inputTerminal);
            // A resolved alias is recorded as a plain string. Without a mapping, the raw terminal
            // property is recorded instead.
            if (!alias.Equals(NoneTerminalName))
            {
                IMetadataItem port = new MetadataItem(metadataName, alias, SolvaNia.String);
                return port;
            }
            else
            {
                return MetadataItem.FromPropertySymbol(this, terminalSymbol, metadataName);
            }
        }

        protected IMetadataItem GetInputTerminalMetadataItem(string inputTerminal, PropertySymbol terminalSymbol)
        {
            // The metadata name comes from the language-invariant resources, so it does not vary
            // with the user's culture.
            var propertyName = MetadataItemNames_LanguageInvariant.ResourceManager.GetString(terminalSymbol.Name, CultureInfo.InvariantCulture);
            return GetInputTerminalMetadataItem(propertyName, inputTerminal, terminalSymbol);
        }
        #endregion MetadataItems

        #region Counter-Related

        /// <summary>
        /// Sets the default channel to the first available channel listed
        /// by the datasheet if the counter is an existing indepedent counter.
        /// If the device is a new composite counter, it sets the terminal to "None".
        /// </summary>
        protected string FindFirstAvailableDefaultInputTerminal(Func<string> datasheetSelector)
        {
            // For independent channels, the default PFI line must be valid, so the default PFI
            // is automatically plugged in.
            // Note that we trim as the datasheet values are of the form Dev1/PFI0, but
            // we use PFI0 to specify the terminal.
            string defaultPfiLine = datasheetSelector();
            // Datasheet values carry a leading '/', for example "/Dev1/PFI0", while terminals are
            // stored without it.
            string trimmedDefaultTerminal = defaultPfiLine.TrimStart('/');

            if (IsLegacyCounter == false)
            {
                // For new counters, use the default terminal and do not try to map it.
                return trimmedDefaultTerminal;
            }

            // For legacy counters, perform mapping
            var availablePorts = GetDigitalChannelsAvailableForInputMapping();
            var datasheet = Datasheet;
            // A default line that no mappable input channel owns becomes "None". The error check
            // below then flags it if an input is required.
            if (!(datasheet is CompositeCounterInputDatasheet))
            {
                // need to check that the default terminal corresponds to an existing read task
                if (!availablePorts.Any(d => d.PfiLine == trimmedDefaultTerminal))
                {
                    return NoneTerminalName;
                }
            }
            else
            {
                // Composite counters initialize with "None" because their task types are 
                // generated when the trigger becomes active
                return NoneTerminalName;
            }

            return trimmedDefaultTerminal;
        }

        internal override bool SetConfigurationErrorIfNeeded(Element originatingSource, IMessageContext context)
        {
            var baseResult = base.SetConfigurationErrorIfNeeded(originatingSource, context);
            // The counter input terminal is treated as required, so a "None" alias here is
            // reported as an error.
            var inputResult = SetInputTerminalConfigurationError(originatingSource, context, InputTerminalCommandId, InputTerminal, InputTerminalAlias, true);

            // Both checks always run, so every applicable message is reported even when the base
            // check already failed.
            return baseResult || inputResult;
        }

        protected bool SetInputTerminalConfigurationError(Element originatingSource, IMessageContext context, string commandId, string inputTerminal, string inputTerminalAlias, bool requiredInput)
        {
            // New-style counters never report terminal errors here.
            if (IsLegacyCounter == false)
            {
                return false;
            }

            // A terminal that still resolves to a channel is valid whatever the stored alias says.
            if (GetUserAliasFromPfiLine(inputTerminal) != NoneTerminalName)
            {
                return false;
            }

            // Without a resolvable terminal, the error text depends on the alias. A "None" alias
            // means nothing was chosen. Any other alias means it was chosen but its line has
            // disappeared.
            if (inputTerminalAlias == NoneTerminalName && requiredInput)
            {
                // Alias is None but we need an input, so report an error to prompt user to change the Alias
                context.ReportMessage(originatingSource, InputTerminalErrorCategory, originatingSource, 0,
                    LocalizedStrings.InvalidInputTerminal, MessageSeverity.Error, commandId, false);
                return true;
            }
            else if (inputTerminalAlias != NoneTerminalName)
            {
                // Alias is not None, but the InputTerminal is invalid:
                // When mapping to a dev that->
                // is removed, InputTerminalAlias is None: report error
                // is replaced with one that doesn't have the desired location, then report that fact
                // is not installed yet, and needs an anchor task, report error
                // is missing firmware, need to install
                context.ReportMessage(originatingSource, InputTerminalErrorCategory, originatingSource, 0, LocalizedStrings.InputTerminalNotFound, MessageSeverity.Error, commandId, false);
                return true;
            }
            return false;
        }

        public async virtual Task<IList<string>> GetWatchedAliasesAsync()
        {
            if (InputTerminalAlias == NoneTerminalName)
            {
                // no need to watch, as this input doesn't have an alias
                return new List<string>();
            }
            return new List<string> { InputTerminalAlias }; // watch for changes to the terminal's attached alias
        }

        // Returns a Task for asynchronous aliases watcher rename operations
        public async virtual Task AliasRenamedAsync(string oldUserAlias, string newUserAlias)
        {
            // Only a rename of the alias this input watches is applied. All other renames are
            // ignored.
            if (oldUserAlias != InputTerminalAlias)
            {
                return;
            }

            ((Element)this).TransactionManager.TransactTopLevelAndDiscard("Update input terminal alias", () =>
            {
                // Only the alias changes. InputTerminal still holds the physical line, which a
                // rename does not move.
                InputTerminalAlias = newUserAlias;
            });
        }

        #endregion Counter-Related

        public override QueryResult<T> QueryService<T>()
        {
            // Detail requests are answered by the shared counter provider. Every other service is
            // delegated to the base class.
            if (typeof(T) == typeof(IDetailsProvider))
            {
                return new QueryResult<T>(CounterInputDetailsProvider.Instance as T);
            }
            else
            {
                return base.QueryService<T>();
            }
        }
    }
}

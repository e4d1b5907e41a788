using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Common;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.DAQmx.Datasheet.Internal;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Hmi.Core.SystemReflection;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Filtering.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input
{
    /// <summary>
    /// Defines the measurement configuration of an edge counter input.
    /// </summary>
    public sealed class EdgeCounterInputModel : CounterInputModel
    {
        /// <summary>
        /// Accesses the reset input terminal DAQmxEdgeCounterInput property.
        /// </summary>
        public static readonly PropertySymbol ResetInputTerminalSymbol = UIModel.ExposePropertySymbol<EdgeCounterInputModel>(ResetInputTerminalName, NoneTerminalName);

        /// <summary>
        /// Accesses the reset input terminal alias DAQmxEdgeCounterInput property.
        /// </summary>
        public static readonly PropertySymbol ResetInputTerminalAliasSymbol = UIModel.ExposePropertySymbol<EdgeCounterInputModel>(ResetInputTerminalAliasName, NoneTerminalName);

        /// <summary>
        /// Accesses the PFI reset value DAQmxEdgeCounterInput property.
        /// </summary>
        public static readonly PropertySymbol PFIResetValueSymbol = UIModel.ExposePropertySymbol<EdgeCounterInputModel>(PFIResetValueName, 0d);

        /// <summary>
        /// Accesses the reset input terminal active edge DAQmxEdgeCounterInput property.
        /// </summary>
        public static readonly PropertySymbol ResetTerminalActiveEdgeSymbol = UIModel.ExposePropertySymbol<EdgeCounterInputModel>(ResetTerminalActiveEdgeName, Edge.Rising);

        /// <summary>
        /// Accesses the reset input terminal voltage threshold DAQmxEdgeCounterInput property.
        /// </summary>
        public static readonly PropertySymbol ResetTerminalVoltageThresholdSymbol = UIModel.ExposePropertySymbol<EdgeCounterInputModel>(ResetTerminalVoltageThresholdName, 0d);

        /// <summary>
        /// Accesses the reset input terminal hysteresis DAQmxEdgeCounterInput property.
        /// </summary>
        public static readonly PropertySymbol ResetTerminalHysteresisSymbol = UIModel.ExposePropertySymbol<EdgeCounterInputModel>(ResetTerminalHysteresisName, 0d);

        /// <summary>
        /// Element name used both by XmlElementName and by the XML parser factory attribute on
        /// Create, so saved files and parsing stay in step only while these agree.
        /// </summary>
        private const string LocalName = "DAQmxEdgeCounterInput";

        /// <summary>
        /// Identifies the DAQmxEdgeCounterInput ResetInputTerminal property.
        /// </summary>
        public const string ResetInputTerminalName = "ResetInputTerminal";

        /// <summary>
        /// Identifies the DAQmxEdgeCounterInput ResetInputTerminalAlias property.
        /// </summary>
        public const string ResetInputTerminalAliasName = "ResetInputTerminalAlias";

        /// <summary>
        /// Identifies the DAQmxEdgeCounterInput PFIResetValue property.
        /// </summary>
        public const string PFIResetValueName = "PFIResetValue";

        /// <summary>
        /// Identifies the DAQmxEdgeCounterInput ResetTerminalActiveEdge property.
        /// </summary>
        public const string ResetTerminalActiveEdgeName = "ResetTerminalActiveEdge";

        /// <summary>
        /// Identifies the DAQmxEdgeCounterInput ResetTerminalVoltageThreshold property.
        /// </summary>
        public const string ResetTerminalVoltageThresholdName = "ResetTerminalVoltageThreshold";

        /// <summary>
        /// Identifies the DAQmxEdgeCounterInput ResetTerminalHysteresis property.
        /// </summary>
        public const string ResetTerminalHysteresisName = "ResetTerminalHysteresis";

        /// <summary>
        /// Built lazily on first read and then reused, so base properties are captured once per
        /// instance.
        /// </summary>
        private IReadOnlyList<string> _propertiesCausingMetadataItemsChange = null;

        /// <summary>
        /// Private so instances come only from Create, which runs Initialize on the element info.
        /// </summary>
        private EdgeCounterInputModel()
        {
        }

        internal new IEdgeCounterConfigurationMediator ConfigurationMediator
        {
            get
            {
                // The cast holds because CreateMediator always returns an
                // EdgeCounterConfigurationMediator for this model.
                return (IEdgeCounterConfigurationMediator)base.ConfigurationMediator;
            }
        }

        /// <summary>
        /// Gets the default unit of the electrical range.
        /// </summary>
        public override Unit DefaultElectricalUnits
        {
            get
            {
                return Unit.Hertz;
            }
        }

        /// <summary>
        /// Gets the preferred unit converter for the electrical unit.
        /// </summary>
        public override IUnitConverter ElectricalUnitConverter
        {
            get
            {
                return PrefixUnitConverter.Instance;
            }
        }

        /// <summary>
        /// Gets the supported ranges and units for the electrical range.
        /// </summary>
        public override IEnumerable<ValueAndUnit<Range<double>>> SupportedElectricalRanges
        {
            get
            {
                // Counts are reported against a range of 0 to uint.MaxValue Hz, matching the
                // unsigned 32-bit counts sent to the driver.
                return EnumerableHelper.ToEnumerable(new ValueAndUnit<Range<double>>(new Range<double>(0d, uint.MaxValue), Unit.Hertz));
            }
        }

        /// <summary>
        /// Gets the default input terminal of this model.
        /// </summary>
        public override string DefaultInputTerminal
        {
            get { return Datasheet.EventCounterDefaultTerminal; }
        }

        /// <summary>
        /// Gets whether or not the task should reset the count when a value is received on the PFI line.
        /// </summary>
        public bool ResetCountOnPFILine
        {
            get
            {
                // Any terminal other than the none terminal name turns on count reset; this flag
                // gates the reset metadata, filter settings and driver reset properties.
                return !ResetInputTerminal.Equals(NoneTerminalName);
            }
        }

        /// <summary>
        /// Gets or sets reset input terminal of a Edge Counter measurement DAQmxEdgeCounterInput.
        /// </summary>
        public string ResetInputTerminal
        {
            get
            {
                return ImmediateValueOrDefault<string>(ResetInputTerminalSymbol);
            }
            set
            {
                // The terminal is stored first so the alias lookup below sees the new line; only
                // cDAQ chassis counters track a user alias for the PFI line.
                SetOrReplaceImmediateValue(ResetInputTerminalSymbol, value);

                if (!IsCdaqChassisCounter)
                {
                    return;
                }

                ResetInputTerminalAlias = GetUserAliasFromPfiLine(value);
            }
        }

        /// <summary>
        /// Gets or sets reset input terminal alias of a Edge Counter measurement DAQmxEdgeCounterInput.
        /// </summary>
        public string ResetInputTerminalAlias
        {
            get
            {
                return ImmediateValueOrDefault<string>(ResetInputTerminalAliasSymbol);
            }
            private set
            {
                SetOrReplaceImmediateValue(ResetInputTerminalAliasSymbol, value);
            }
        }

        /// <summary>
        /// Gets or sets the value to reset the count to when the PFI line becomes active DAQmxEdgeCounterInput.
        /// </summary>
        public double PFIResetValue
        {
            get
            {
                return ImmediateValueOrDefault<double>(PFIResetValueSymbol);
            }
            set
            {
                SetOrReplaceImmediateValue(PFIResetValueSymbol, value);
            }
        }

        /// <summary>
        /// Gets or sets the edge of a signal at Reset InputTerminal that generates a PFI Reset DAQmxEdgeCounterInput.
        /// </summary>
        public Edge ResetTerminalActiveEdge
        {
            get
            {
                return ImmediateValueOrDefault<Edge>(ResetTerminalActiveEdgeSymbol);
            }
            set
            {
                SetOrReplaceImmediateValue(ResetTerminalActiveEdgeSymbol, value);
            }
        }

        /// <summary>
        /// Gets or sets the voltage threshold for the Reset Input Terminal DAQmxEdgeCounterInput.
        /// </summary>
        public double ResetTerminalVoltageThreshold
        {
            get
            {
                return ImmediateValueOrDefault<double>(ResetTerminalVoltageThresholdSymbol);
            }
            set
            {
                SetOrReplaceImmediateValue(ResetTerminalVoltageThresholdSymbol, value);
            }
        }

        /// <summary>
        /// Gets or sets the hysteresis value to use when varying the voltage threshold for the Reset Input Terminal DAQmxEdgeCounterInput.
        /// </summary>
        public double ResetTerminalHysteresis
        {
            get
            {
                return ImmediateValueOrDefault<double>(ResetTerminalHysteresisSymbol);
            }
            set
            {
                SetOrReplaceImmediateValue(ResetTerminalHysteresisSymbol, value);
            }
        }

        /// <summary>
        /// Gets the supported hysteresis range
        /// </summary>
        public Range<double> ResetTerminalHysteresisRange
        {
            get
            {
                // Example: threshold 2.5 V with a minimum threshold of 0 V and device hysteresis
                // up to 5 V gives a maximum of 2.5 V, so threshold minus hysteresis never drops
                // below the allowed minimum.
                var supportedVoltageHysteresisRange = UnflattenSingleRange(Datasheet.HysteresisRange);

                // The maximum hysteresis allowed is the minimum of what is
                // supported by the device and the distance between the
                // minimum voltage threshold and the threshold.
                var distanceBetweenZeroAndHysteresis = ResetTerminalVoltageThreshold - VoltageThresholdRange.Minimum;
                // If the threshold sits at the range minimum the maximum becomes 0, and a
                // threshold below the minimum gives a maximum below the minimum.
                return new Range<double>(supportedVoltageHysteresisRange.Minimum, Math.Min(distanceBetweenZeroAndHysteresis, supportedVoltageHysteresisRange.Maximum));
            }
        }

        /// <summary>
        /// Gets the name of the XML element corresponding to the configuration of this input.
        /// </summary>
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(LocalName, NIConstants.NIDAQmxNamespaceIdentifier);
            }
        }

        /// <summary>
        /// Gets the properties that affect the metadata items
        /// </summary>
        public override IReadOnlyList<string> PropertiesCausingMetadataItemsChange
        {
            get
            {
                if (_propertiesCausingMetadataItemsChange == null)
                {
                    // Reset terminal and reset value are added because MetadataItems shows them
                    // only when reset is on.
                    _propertiesCausingMetadataItemsChange = new List<string>(base.PropertiesCausingMetadataItemsChange)
                    {
                        ResetInputTerminalName,
                        PFIResetValueName,
                    };
                }

                return _propertiesCausingMetadataItemsChange;
            }
        }

        /// <summary>        
        /// Gets the metadata items for the input model.
        /// </summary>        
        public override IEnumerable<IMetadataItem> MetadataItems
        {
            get
            {
                var metadataItems = new List<IMetadataItem>(base.MetadataItems);

                // Reset details are listed only while a reset terminal is chosen, so the item list
                // changes with ResetInputTerminal.
                if (ResetCountOnPFILine)
                {
                    metadataItems.Add(GetInputTerminalMetadataItem(ResetInputTerminal, ResetInputTerminalSymbol));
                    metadataItems.Add(MetadataItem.FromPropertySymbol(this, PFIResetValueSymbol));
                }

                return metadataItems;
            }
        }

        /// <summary>
        /// Factory method used for creating <see cref="EdgeCounterInputModel"/> from XML.
        /// </summary>
        [XmlParserFactoryMethod(LocalName, NIConstants.NIDAQmxNamespaceIdentifier)]
        public static EdgeCounterInputModel Create(IElementCreateInfo info)
        {
            var edgeCounterModel = new EdgeCounterInputModel();
            edgeCounterModel.Initialize(info);
            return edgeCounterModel;
        }

        internal override IConfigurationMediator CreateMediator(Channel.InputChannelModel channel)
        {
            return new EdgeCounterConfigurationMediator(channel);
        }

        internal override void InitializeModel(ICompositionHost host, IDatasheet datasheet, IConfigurationMediator configurationMediator)
        {
            base.InitializeModel(host, datasheet, configurationMediator);

            if (!IsCdaqChassisCounter)
            {
                return;
            }

            // Restores the alias from the PFI line, or keeps the saved alias when the line gives
            // none, so renamed aliases survive loading.
            ResetInputTerminalAlias = GetUserAliasFromPfiLineOrCache(ResetInputTerminal, ResetInputTerminalAlias);
        }

        internal override void InitializeDefaults()
        {
            base.InitializeDefaults();
            // The reset line starts with the same default threshold and hysteresis as the main
            // input.
            ResetTerminalVoltageThreshold = DefaultVoltageThreshold;
            ResetTerminalHysteresis = DefaultHysteresis;
        }

        internal override void ReceiveConfiguration(InputModel otherInputModel)
        {
            base.ReceiveConfiguration(otherInputModel);
            // Assumes the caller only passes an edge counter model; any other type gives null and
            // the next line throws.
            var edgeCounterModel = otherInputModel as EdgeCounterInputModel;
            PFIResetValue = edgeCounterModel.PFIResetValue;
        }

        internal override void ConfigureChannel(IDaqTask task, string physicalChannel, string nameToAssignToChannel)
        {
            base.ConfigureChannel(task, physicalChannel, nameToAssignToChannel);
            // The filter setup is told whether reset is on so it can also cover the reset line.
            var edgeCounterFilterSettings = new EdgeCounterDigitalFilterConfigurationSettings(task, physicalChannel, ResetCountOnPFILine);
            DigitalFilterModel.ConfigureDigitalFilter(edgeCounterFilterSettings);
        }

        internal override void ConfigureCounterInputChannel(IDaqTask task, string physicalChannel, string nameToAssignToChannel, string scaleName)
        {
            var terminalConfiguration = (InputTermCfg2)TerminalConfigurationConverter.ConvertValueToDriver(TerminalConfiguration);
            var activeEdge = EdgeConverter.ConvertValueToDriver(ActiveEdge);
            var resetActiveEdge = EdgeConverter.ConvertValueToDriver(ResetTerminalActiveEdge);
            var maxUnscaledValue = ConfigurationMediator.UnscaledActualMaximum;
            var minUnscaledValue = ConfigurationMediator.UnscaledActualMinimum;
            uint driverInitialCount;
            // The mediator's unscaled value is rounded to a 32-bit unsigned count for the driver.
            DoubleExtensions.RoundToUint32(ConfigurationMediator.UnscaledInitialValue, out driverInitialCount);
            // Counting is always upward from the initial count.
            task.CreateCICountEdgesChan(physicalChannel, nameToAssignToChannel, activeEdge, driverInitialCount, CountDirection1.Up);
            task.SetCICountEdgesTerm(nameToAssignToChannel, InputTerminal);

            // Terminal configuration is only written when the device reports any, since the driver
            // property may not apply otherwise.
            if (SupportedTerminalConfigurations.Any())
            {
                task.SetCICountEdgesTermCfg(nameToAssignToChannel, terminalConfiguration);
            }

            int resetCountOnPFI = InputModel.BooleanConverter.ConvertValueToDriver(ResetCountOnPFILine);
            // Reset enable is always written, also as false, so the driver state follows the model
            // when reset is off.
            task.SetCICountEdgesCountResetEnable(nameToAssignToChannel, resetCountOnPFI);

            if (ResetCountOnPFILine)
            {
                uint driverPFIResetValue;
                // The reset value goes through the mediator's unscaled value and is rounded to a
                // 32-bit count like the initial count.
                DoubleExtensions.RoundToUint32(ConfigurationMediator.UnscaledPFIResetValue, out driverPFIResetValue);
                task.SetCICountEdgesCountResetResetCount(nameToAssignToChannel, driverPFIResetValue);
                task.SetCICountEdgesCountResetTerm(nameToAssignToChannel, ResetInputTerminal);

                if (SupportedTerminalConfigurations.Any())
                {
                    // The reset line reuses the main input's terminal configuration.
                    task.SetCICountEdgesCountResetTermCfg(nameToAssignToChannel, terminalConfiguration);
                }

                task.SetCICountEdgesCountResetActiveEdge(nameToAssignToChannel, resetActiveEdge);

                if (SupportsPerTerminalVoltageThreshold)
                {
                    task.SetCICountEdgesCountResetThreshVoltage(nameToAssignToChannel, ResetTerminalVoltageThreshold);
                }

                if (SupportsPerTerminalHysteresis)
                {
                    task.SetCICountEdgesCountResetHyst(nameToAssignToChannel, ResetTerminalHysteresis);
                }
            }
        }

        internal override void ConfigurePullUpResistor(IDaqTask task, string nameToAssignToChannel, LogicLvlBehavior value)
        {
            task.SetCICountEdgesLogicLvlBehavior(nameToAssignToChannel, value);

            // The reset line gets the same pull-up behavior as the count line, only while reset is
            // on.
            if (ResetCountOnPFILine)
            {
                task.SetCICountEdgesCountResetLogicLvlBehavior(nameToAssignToChannel, value);
            }
        }

        internal override void ConfigureVoltageThreshold(IDaqTask task, string nameToAssignToChannel)
        {
            base.ConfigureVoltageThreshold(task, nameToAssignToChannel);

            // Devices without per-terminal thresholds rely only on the base setting.
            if (!SupportsPerTerminalVoltageThreshold)
            {
                return;
            }

            task.SetCICountEdgesThreshVoltage(nameToAssignToChannel, InputTerminalVoltageThreshold);
        }

        internal override void ConfigureHysteresis(IDaqTask task, string nameToAssignToChannel)
        {
            // Hysteresis is written unconditionally here, unlike the threshold, which checks
            // SupportsPerTerminalVoltageThreshold.
            task.SetCICountEdgesHyst(nameToAssignToChannel, InputTerminalHysteresis);
        }

        /// <summary>
        /// Initialized the supported ranges, then configures.
        /// </summary>
        protected override void InitializeElectricalRange()
        {
            ElectricalRange = AutoChoiceRange;
        }

        internal override bool SetConfigurationErrorIfNeeded(Element originatingSource, IMessageContext context)
        {
            var configurationChanged = base.SetConfigurationErrorIfNeeded(originatingSource, context);
            // The base call runs first so its errors are always evaluated; the reset terminal
            // check is ORed in so either change is reported.
            return SetInputTerminalConfigurationError(
                originatingSource,
                context,
                commandId: MappedInputTerminalCommands.SetResetTerminalCommand.UniqueId,
                inputTerminal: ResetInputTerminal,
                inputTerminalAlias: ResetInputTerminalAlias,
                requiredInput: false) || configurationChanged;
        }

        /// <inheritdoc />
        public override async System.Threading.Tasks.Task<IList<string>> GetWatchedAliasesAsync()
        {
            IList<string> aliases = await base.GetWatchedAliasesAsync();
            // The none terminal name is not a real alias, so it is not watched.
            if (ResetInputTerminalAlias != NoneTerminalName)
            {
                aliases.Add(ResetInputTerminalAlias);
            }

            return aliases;
        }

        /// <inheritdoc/>
        public async override System.Threading.Tasks.Task AliasRenamedAsync(string oldUserAlias, string newUserAlias)
        {
            await base.AliasRenamedAsync(oldUserAlias, newUserAlias);

            if (oldUserAlias != ResetInputTerminalAlias)
            {
                return;
            }

            // Runs in its own top-level transaction that is discarded from undo, so a rename
            // elsewhere does not add an undoable edit here.
            TransactionManager.TransactTopLevelAndDiscard("Update reset input terminal alias", () => ResetInputTerminalAlias = newUserAlias);
        }

        /// <summary>
        /// Nothing is read back from the task for edge counters.
        /// </summary>
        internal override void QueryChannel(IDaqTask task, string channelName)
        {
        }
    }
}

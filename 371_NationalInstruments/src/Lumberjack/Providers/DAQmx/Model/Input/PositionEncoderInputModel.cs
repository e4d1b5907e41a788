using NationalInstruments.Composition;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.DAQmx.Datasheet.Internal;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.SourceModel;
using System;
using System.Linq;

using Units = NationalInstruments.CBSCommon.MeasurementValueFormatter.Unit;
namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input
{
    /// <summary>
    /// An abstract class for the input model for a Position Encoder.
    /// </summary>
    public abstract class PositionEncoderInputModel : EncoderInputModel
    {
        #region Constants

        /// <summary>
        /// Defines the Z terminal of the <see cref="PositionEncoderInputModel"/>.
        /// </summary>
        public const string InputTerminalZName = nameof(InputTerminalZ);

        /// <summary>
        /// Defines the name of the alias for the Z terminal of the <see cref="PositionEncoderInputModel"/>.
        /// </summary>
        public const string InputTerminalZAliasName = nameof(InputTerminalZAlias);

        /// <summary>
        /// Defines the Z pulse of the <see cref="PositionEncoderInputModel"/>.
        /// </summary>
        public const string ZPhaseName = nameof(ZPhase);

        #endregion Constants

        /// <summary>
        /// Creates a set of <see cref="PropertySymbol"/> instances that represent
        /// the exposed properties on the <see cref="PositionEncoderInputModel"/> object.
        /// </summary>
        public static readonly PropertySymbol InputTerminalZSymbol = ExposePropertySymbol<PositionEncoderInputModel>(nameof(InputTerminalZ), "None");
        
        /// <summary>
        /// Creates a set of <see cref="PropertySymbol"/> instances that represent
        /// the exposed properties on the <see cref="EdgeCounterInputModel"/> object.
        /// </summary>
        public static readonly PropertySymbol InputTerminalZAliasSymbol = ExposePropertySymbol<EdgeCounterInputModel>(nameof(PositionEncoderInputModel.InputTerminalZAlias), "None");
        
        /// <summary>
        /// Creates a set of <see cref="PropertySymbol"/> instances that represent
        /// the exposed properties on the <see cref="PositionEncoderInputModel"/> object.
        /// </summary>
        public static readonly PropertySymbol ZPhaseSymbol = ExposePropertySymbol<PositionEncoderInputModel>(nameof(ZPhase), EncoderZIndexPhase.AHighBHigh);


        #region Fields

        /// <summary>
        /// Built on first read from the base list plus the Z terminal and Z phase names, then
        /// reused, so the base list is read only once per instance.
        /// </summary>
        private System.Collections.Generic.IReadOnlyList<string> _propertiesCausingMetadataItemsChange;

        #endregion Fields

        #region Properties

        /// <summary>
        /// The cast assumes the mediator passed to InitializeModel implements
        /// IPositionEncoderConfigurationMediator; any other mediator throws InvalidCastException on
        /// first access.
        /// </summary>
        internal new Internal.IPositionEncoderConfigurationMediator ConfigurationMediator => (Internal.IPositionEncoderConfigurationMediator)base.ConfigurationMediator;

        #region Datasheet Properties

        /// <summary>
        /// Gets the default measurement units for electrical values.
        /// </summary>
        public override CBSCommon.MeasurementValueFormatter.Unit DefaultElectricalUnits => Units.Meters;

        /// <inheritdoc />
        public override CBSCommon.MeasurementValueFormatter.IUnitConverter ElectricalUnitConverter => CBSCommon.MeasurementValueFormatter.DistanceUnitConverter.Instance;

        /// <inheritdoc />
        public override System.Collections.Generic.IEnumerable<CBSCommon.MeasurementValueFormatter.ValueAndUnit<Controls.Range<double>>> SupportedElectricalRanges
        {
            get
            {
                // A single range spanning negative to positive infinity in meters, so no position
                // value falls outside the supported range.
                var supportedRanges = new System.Collections.Generic.List<CBSCommon.MeasurementValueFormatter.ValueAndUnit<Controls.Range<double>>>
                {
                    new CBSCommon.MeasurementValueFormatter.ValueAndUnit<Controls.Range<double>>(new Controls.Range<double>(double.NegativeInfinity, double.PositiveInfinity), Units.Meters)
                };
                return supportedRanges;
            }
        }
        /// <inheritdoc />
        public override string DefaultInputTerminal => Datasheet.PositionDefaultTerminalA;

        /// <inheritdoc />
        public override string DefaultInputTerminalB => Datasheet.PositionDefaultTerminalB;
        #endregion Datasheet Properties

        /// <summary>
        /// Gets or sets the Z terminal of the input channel.
        /// </summary>
        public string InputTerminalZ
        {
            get { return ImmediateValueOrDefault<string>(InputTerminalZSymbol); }
            set
            {
                // The raw terminal is stored first so the alias below is derived from the value
                // just set.
                SetOrReplaceImmediateValue(InputTerminalZSymbol, value);

                //If this is a counter terminal, set the alias to the connector name (aka PFIn where n is a number)
                if (IsCdaqChassisCounter)
                {
                    // Only cDAQ chassis counters get an alias derived from the PFI line; on other
                    // hardware the alias keeps whatever value it already had.
                    InputTerminalZAlias = GetUserAliasFromPfiLine(value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the friendly terminal name of the input Z terminal of the input channel.
        /// </summary>
        public string InputTerminalZAlias
        {
            get { return ImmediateValueOrDefault<string>(InputTerminalZAliasSymbol); }
            private set { SetOrReplaceImmediateValue(InputTerminalZAliasSymbol, value); }
        }
        /// <summary>
        /// Gets or sets the type of changes in Input Z value to trigger a count.
        /// </summary>
        public EncoderZIndexPhase ZPhase
        {
            get { return ImmediateValueOrDefault<EncoderZIndexPhase>(ZPhaseSymbol); }
            set { SetOrReplaceImmediateValue(ZPhaseSymbol, value); }
        }

        /// <summary>
        /// Gets a value indicating whether the z terminal of this encoder is used.
        /// </summary>
        public bool UseZPulse
        {
            get
            {   // if z terminal is None, it's false
                // Throws NullReferenceException if InputTerminalZ is null; the "None" default
                // keeps it non-null unless null is assigned explicitly.
                return !InputTerminalZ.Equals(NoneTerminalName);
            }
        }

        /// <inheritdoc />
        public override System.Collections.Generic.IReadOnlyList<string> PropertiesCausingMetadataItemsChange
        {
            get
            {
                if (_propertiesCausingMetadataItemsChange == null)
                {
                    _propertiesCausingMetadataItemsChange =
                        new System.Collections.Generic.List<string>(base.PropertiesCausingMetadataItemsChange)
                        {
                            InputTerminalZName,
                            ZPhaseName
                        };
                }
                return _propertiesCausingMetadataItemsChange;
            }
        }

        /// <inheritdoc />
        public override System.Collections.Generic.IEnumerable<Hmi.Core.SystemReflection.IMetadataItem> MetadataItems
        {
            get
            {
                var items = new System.Collections.Generic.List<Hmi.Core.SystemReflection.IMetadataItem>(base.MetadataItems);
                // The Z terminal item is always listed so the user can pick a terminal, while the
                // phase item below appears only once a Z terminal is in use.
                items.Add(GetInputTerminalMetadataItem(InputTerminalZ, InputTerminalZSymbol));

                if (UseZPulse)
                {
                    items.Add(Core.ProcessingElementManagerFramework.MetadataItem.FromPropertySymbol(this, ZPhaseSymbol));
                }

                return items;
            }
        }
        #endregion Properties

        #region NIInitializable Implementation
        /// <inheritdoc />
        internal override void InitializeModel(ICompositionHost host, IDatasheet datasheet, Internal.IConfigurationMediator configurationMediator)
        {
            base.InitializeModel(host, datasheet, configurationMediator);
            if (IsCdaqChassisCounter)
            {
                // Runs after base initialization so the datasheet and host are available; the
                // cached alias is passed in as the fallback for when the PFI line gives none.
                InputTerminalZAlias = GetUserAliasFromPfiLineOrCache(InputTerminalZ, InputTerminalZAlias);
            }
        }
        #endregion NIInitializable Implementation

        #region Methods

        #region IInputModel Implementation

        /// <inheritdoc />
        internal override void ConfigureChannel(IDaqTask task, string physicalChannel, string nameToAssignToChannel)
        {
            base.ConfigureChannel(task, physicalChannel, nameToAssignToChannel);

            // UseZPulse tells the filter settings whether the Z line needs filtering as well as A
            // and B.
            var settings = new Filtering.Internal.PositionEncoderDigitalFilterConfigurationSettings(task, physicalChannel, UseZPulse);
            DigitalFilterModel.ConfigureDigitalFilter(settings);
        }

        /// <inheritdoc />
        internal override void ConfigureCounterInputChannel(IDaqTask task, string physicalChannel, string nameToAssignToChannel, string scaleName)
        {
            var terminalConfiguration = (InputTermCfg2)InputModel.TerminalConfigurationConverter.ConvertValueToDriver(TerminalConfiguration);
            var encoderType = DecodingTypeConverter.ConvertValueToDriver(DecodingType);

            double zIndexUnscaledValue;
            // The rounded value goes to the driver whatever NeedsRounded returns; the result is
            // not checked.
            ConfigurationMediator.UnscaledZIndexValue.NeedsRounded(out zIndexUnscaledValue);

            // Created as an angular encoder with 360 pulses per revolution, an initial angle of 0
            // and the units given by scaleName; when Z is unused the index enable is 0, though the
            // value and phase are still passed.
            task.CreateCIAngEncoderChan(physicalChannel,
                                        nameToAssignToChannel,
                                        encoderType,
                                        UseZPulse ? 1 : 0,
                                        zIndexUnscaledValue,
                                        (EncoderZIndexPhase1)ZPhase,
                                        AngleUnits2.Degrees,
                                        360,
                                        0.0,
                                        scaleName);
            // Terminals are set only after the channel exists, because they are addressed by the
            // assigned channel name.
            task.SetCIEncoderAInputTerm(nameToAssignToChannel, InputTerminal);
            task.SetCIEncoderBInputTerm(nameToAssignToChannel, InputTerminalB);
            // Terminal configuration is applied only where the hardware lists supported
            // configurations; otherwise the driver default is left in place.
            if (SupportedTerminalConfigurations.Any())
            {
                task.SetCIEncoderAInputTermCfg(nameToAssignToChannel, terminalConfiguration);
                task.SetCIEncoderBInputTermCfg(nameToAssignToChannel, terminalConfiguration);
            }


            // With no Z terminal the Z input is left unconfigured, so "None" is never passed to
            // the driver as a terminal.
            if (!UseZPulse)
            {
                return;
            }

            task.SetCIEncoderZInputTerm(nameToAssignToChannel, InputTerminalZ);
            if (SupportedTerminalConfigurations.Any())
            {
                task.SetCIEncoderZInputTermCfg(nameToAssignToChannel, terminalConfiguration);
            }
        }

        /// <inheritdoc />
        internal override void ConfigurePullUpResistor(IDaqTask task, string nameToAssignToChannel, LogicLvlBehavior value)
        {
            //Set LogicLvlBehavior for Terminal A and Terminal B
            task.SetCIEncoderAInputLogicLvlBehavior(nameToAssignToChannel, value);
            // A and B always share the same logic level behaviour.
            task.SetCIEncoderBInputLogicLvlBehavior(nameToAssignToChannel, value);

            //Set LogicLvlBehavior for Terminal Z if Terminal Z is not equal to None
            if (!UseZPulse)
            {
                // Z gets the behaviour only when it is wired, matching the check in
                // ConfigureCounterInputChannel.
                return;
            }

            task.SetCIEncoderZInputLogicLvlBehavior(nameToAssignToChannel, value);
        }

        /// <summary>
        /// Left empty on purpose, because no Z property needs reading back from the driver.
        /// </summary>
        internal override void QueryChannel(IDaqTask task, string channelName)
        {
            // Query not necessary as Z property doesn't refresh on connection.
        }
        #endregion IInputModel Implementation

        /// <summary>
        /// A configuration from any other input type is rejected with a hidden error before the
        /// base checks run.
        /// </summary>
        internal override CBSCommon.ConfigurationStatus CanReceiveConfiguration(InputModel otherInputModel, string userAlias, Sensor.SensorModel copiedSensorModel)
        {
            if (!(otherInputModel is PositionEncoderInputModel))
            {
                return CBSCommon.ConfigurationStatus.HiddenConfigurationError;
            }

            return base.CanReceiveConfiguration(otherInputModel, userAlias, copiedSensorModel);
        }

        /// <inheritdoc />
        internal override void ReceiveConfiguration(InputModel otherInputModel)
        {
            base.ReceiveConfiguration(otherInputModel);

            // The cast is valid only because CanReceiveConfiguration rejects other types; calling
            // this without that check throws.
            var otherPositionEncoder = (PositionEncoderInputModel)otherInputModel;

            ZPhase = otherPositionEncoder.ZPhase;
        }

        /// <inheritdoc />
        internal override bool SetConfigurationErrorIfNeeded(Element originatingSource, IMessageContext context)
        {
            bool viewModelsWithErrorsExist = base.SetConfigurationErrorIfNeeded(originatingSource, context);

            // The base call runs first so its errors are set even when the Z check also finds one;
            // the Z result is combined with OR so either error reports true.
            return SetInputTerminalConfigurationError(originatingSource,
                        context,
                        ViewModel.Internal.MappedInputTerminalCommands.SetInputTerminalZCommand.UniqueId,
                        InputTerminalZ,
                        InputTerminalZAlias,
                        false) || viewModelsWithErrorsExist;
        }

        /// <inheritdoc />
        public override async System.Threading.Tasks.Task<System.Collections.Generic.IList<string>> GetWatchedAliasesAsync()
        {
            var aliases = await base.GetWatchedAliasesAsync();

            // "None" is a placeholder, not an alias, so it is not watched for renames.
            if (InputTerminalZAlias != NoneTerminalName)
            {
                aliases.Add(InputTerminalZAlias);
            }

            return aliases;
        }

        /// <inheritdoc />
        public override async System.Threading.Tasks.Task AliasRenamedAsync(string oldUserAlias, string newUserAlias)
        {
            await base.AliasRenamedAsync(oldUserAlias, newUserAlias);

            // Only a rename of the current Z alias is applied; any other alias leaves Z unchanged.
            if (oldUserAlias != InputTerminalZAlias)
            {
                return;
            }

            // Wrapped in a top-level transaction that is then discarded, so the follow-up rename
            // is applied without leaving its own undo entry.
            TransactionManager.TransactTopLevelAndDiscard("Update input terminal Z alias",
                () => InputTerminalZAlias = newUserAlias);
        }
        #endregion Methods
    }
}

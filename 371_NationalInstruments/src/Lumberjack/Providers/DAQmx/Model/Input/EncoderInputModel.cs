/*
 * Base class for encoder counter inputs, adding a second terminal B, its user alias and a decoding
 * type to the counter input model. Defaults are set in InitializeDefaults. InitializeModel then
 * reconciles the terminal B alias for cDAQ chassis counters, and the InputTerminalB setter keeps
 * that alias in step on later edits. Validation, metadata and alias watching all include terminal
 * B. Rename notifications rewrite the stored alias so it keeps matching the user's name. Derived
 * classes supply the mediator that fixes the electrical units.
 */
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Common;
using NationalInstruments.Composition;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.DAQmx.Datasheet.Internal;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Hmi.Core.SystemReflection;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;
using NationalInstruments.SourceModel;
using System;
using System.Collections.Generic;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input
{
    /// <summary>
    /// Abstract base class of encoder input models.
    /// </summary>
    public abstract class EncoderInputModel : CounterInputModel
    {
        /// <summary>
        /// Accesses the input terminal B DAQmxEncoderInput property.
        /// </summary>
        public static readonly PropertySymbol InputTerminalBSymbol = UIModel.ExposePropertySymbol<EncoderInputModel>(InputTerminalBName, string.Empty);

        /// <summary>
        /// Accesses the input terminal B alias DAQmxEncoderInput property.
        /// </summary>
        public static readonly PropertySymbol InputTerminalBAliasSymbol = UIModel.ExposePropertySymbol<EncoderInputModel>(InputTerminalBAliasName, NoneTerminalName);

        /// <summary>
        /// Accesses the decoding type DAQmxEncoderInput property.
        /// </summary>
        public static readonly PropertySymbol DecodingTypeSymbol = UIModel.ExposePropertySymbol<EncoderInputModel>(DecodingTypeName, DecodingType.X4); 

        /// <summary>
        /// Identifies the DAQmxEncoderInput InputTerminalB property.
        /// </summary>
        public const string InputTerminalBName = "InputTerminalB";

        /// <summary>
        ///  Identifies the DAQmxEncoderInput InputTerminalBAlias property.
        /// </summary>
        public const string InputTerminalBAliasName = "InputTerminalBAlias";

        /// <summary>
        /// Identifies the DAQmxEncoderInput DecodingType property.
        /// </summary>
        public const string DecodingTypeName = "DecodingType";

        /// <summary>
        /// Maps each of the four model decoding types to the driver encoder type. The names match
        /// except TwoPulse, which becomes the driver's TwoPulseCounting.
        /// </summary>
        internal static readonly DriverValueConverter<DecodingType, EncoderType2> DecodingTypeConverter = new DriverValueConverter<DecodingType, EncoderType2>(
            new Dictionary<DecodingType, EncoderType2>
            {
                { DecodingType.X1, EncoderType2.X1 },
                { DecodingType.X2, EncoderType2.X2 },
                { DecodingType.X4, EncoderType2.X4 },
                { DecodingType.TwoPulse, EncoderType2.TwoPulseCounting }
            });

        /// <inheritdoc />
        public override Unit DefaultElectricalUnits
        {
            get
            {
                // Unlike a fixed unit such as Hertz, the unit here comes from the configuration
                // mediator, so each derived encoder model gets whatever physical units its
                // mediator reports.
                return ConfigurationMediator.PhysicalUnits;
            }
        }

        /// <summary>
        /// Gets the default input terminal A of this model.
        /// </summary>
        public override string DefaultInputTerminal
        {
            // The inherited single input terminal serves as encoder terminal A, so its default is
            // the datasheet's velocity terminal A.
            get { return Datasheet.VelocityDefaultTerminalA; }
        }

        /// <summary>
        /// Gets the default input terminal B of this model.
        /// </summary>
        public virtual string DefaultInputTerminalB
        {
            get { return Datasheet.VelocityDefaultTerminalB; }
        }

        /// <summary>
        /// Gets the unique id of the command that sets input terminal A.
        /// </summary>
        protected override string InputTerminalCommandId
        {
            get
            { 
                // Relabels the inherited input terminal as terminal A by returning the
                // set-terminal-A command id in place of the base command.
                return MappedInputTerminalCommands.SetInputTerminalACommand.UniqueId;
            }
        }

        /// <summary>
        /// Gets or sets input terminal B of a velocity measurement DAQmxEncoderInput.
        /// </summary>
        public string InputTerminalB
        {
            get
            {
                return ImmediateValueOrDefault<string>(InputTerminalBSymbol);
            }
            set
            {
                // The terminal is stored before the alias is touched, because the alias is derived
                // from the new value.
                SetOrReplaceImmediateValue(InputTerminalBSymbol, value);

                // Only cDAQ chassis counters keep an alias for the PFI line. On other devices the
                // stored alias is left as it was.
                if (!IsCdaqChassisCounter)
                {
                    return;
                }

                InputTerminalBAlias = GetUserAliasFromPfiLine(value);
            }
        }

        /// <summary>
        /// Gets or sets input terminal B alias of a velocity measurement DAQmxEncoderInput.
        /// </summary>
        public string InputTerminalBAlias
        {
            get
            {
                return ImmediateValueOrDefault<string>(InputTerminalBAliasSymbol);
            }
            // The setter is private, so the alias changes only through the InputTerminalB setter,
            // InitializeModel or AliasRenamedAsync.
            private set
            {
                SetOrReplaceImmediateValue(InputTerminalBAliasSymbol, value);
            }
        }

        /// <summary>
        /// Gets or sets the decoding type for a velocity measurement DAQmxEncoderInput.
        /// </summary>
        public DecodingType DecodingType
        {
            get
            {
                return ImmediateValueOrDefault<DecodingType>(DecodingTypeSymbol);
            }
            set
            {
                SetOrReplaceImmediateValue(DecodingTypeSymbol, value);
            }
        }

        /// <summary>
        /// Gets the properties that affect the metadata items
        /// </summary>
        public override IReadOnlyList<string> PropertiesCausingMetadataItemsChange
        {
            get { return _propertiesCausingMetadataItemsChange; }
        }
        /// <summary>
        /// A fixed list replaces the base list instead of extending it. Entries given as string
        /// literals are not checked by the compiler against the property names they stand for.
        /// </summary>
        private IReadOnlyList<string> _propertiesCausingMetadataItemsChange = new string[]
        {
            "TerminalConfiguration",
            DecodingTypeName,
            "PullUpResistorBehavior",
            "VoltageThresholdType",
            "VoltageThresholdValue",
            "InputTerminal",
            InputTerminalBName,
            "Datasheet"
        };

        /// <summary>        
        /// Gets the metadata items for the input model.
        /// </summary>        
        public override IEnumerable<IMetadataItem> MetadataItems
        {
            get
            {
                // The list is built from scratch rather than from base.MetadataItems, so it holds
                // terminal configuration, decoding type, pull-up, voltage threshold, digital
                // filter, terminal A and terminal B items, in that order.
                var metadataItems = new List<IMetadataItem>()
                {
                   MetadataItem.FromPropertySymbol(this, TerminalConfigurationSymbol),
                   MetadataItem.FromPropertySymbol(this, DecodingTypeSymbol)
                };
                metadataItems.AddRange(GetPullUpResistorMetadataItems());
                metadataItems.AddRange(GetVoltageThresholdMetadataItems());
                metadataItems.AddRange(DigitalFilterModel.MetadataItems);
                // Terminal A is passed with the explicit "NI_InputTerminalA" label, while terminal
                // B uses the two-argument overload.
                metadataItems.Add(GetInputTerminalMetadataItem("NI_InputTerminalA", InputTerminal, CounterInputModel.InputTerminalSymbol));
                metadataItems.Add(GetInputTerminalMetadataItem(InputTerminalB, InputTerminalBSymbol));
                return metadataItems;
            }
        }

        /// <summary>
        /// Default constructor.
        /// </summary>
        protected EncoderInputModel()
        { }

        internal override void InitializeDefaults()
        {
            base.InitializeDefaults();
            // This runs after the base defaults. The value goes through the InputTerminalB setter,
            // so on a cDAQ chassis counter the alias is set at the same time.
            InputTerminalB = FindFirstAvailableDefaultInputTerminal(() => DefaultInputTerminalB);
        }

        internal override void InitializeModel(ICompositionHost host, IDatasheet datasheet, IConfigurationMediator configurationMediator)
        {
            base.InitializeModel(host, datasheet, configurationMediator);

            if (!IsCdaqChassisCounter)
            {
                return;
            }

            // This runs after base initialization. It refreshes the stored alias from the current
            // PFI line or the cached alias, so a saved alias is reconciled with the device.
            InputTerminalBAlias = GetUserAliasFromPfiLineOrCache(InputTerminalB, InputTerminalBAlias);
        }

        internal override CBSCommon.ConfigurationStatus CanReceiveConfiguration(InputModel otherInputModel, string userAlias, Sensor.SensorModel copiedSensorModel)
        {
            // A source that is not an encoder is refused with a hidden configuration error before
            // the base checks run.
            if (!(otherInputModel is EncoderInputModel))
            {
                return CBSCommon.ConfigurationStatus.HiddenConfigurationError;
            }

            return base.CanReceiveConfiguration(otherInputModel, userAlias, copiedSensorModel);
        }

        internal override void ReceiveConfiguration(InputModel otherInputModel)
        {
            base.ReceiveConfiguration(otherInputModel);

            // sensor class has been verified, this must be the input.
            var encoderModel = otherInputModel as EncoderInputModel;
            // Only the decoding type is copied here, and terminal B is not. The unchecked cast
            // depends on the source already being an encoder model.
            DecodingType = encoderModel.DecodingType;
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
            // Terminal B is validated as a required input, unlike an optional reset terminal. The
            // base check has already run, and this call is the left operand of ||, so both always
            // execute and either one reports a change.
            return SetInputTerminalConfigurationError(
                originatingSource,
                context,
                commandId: MappedInputTerminalCommands.SetInputTerminalBCommand.UniqueId,
                inputTerminal: InputTerminalB,
                inputTerminalAlias: InputTerminalBAlias,
                requiredInput: true) || configurationChanged;
        }

        /// <inheritdoc />
        public override async System.Threading.Tasks.Task<IList<string>> GetWatchedAliasesAsync()
        {
            IList<string> aliases = await base.GetWatchedAliasesAsync();
            // An alias equal to the none-terminal name means terminal B has no user alias, so
            // nothing is watched for it.
            if (InputTerminalBAlias != NoneTerminalName)
            {
                aliases.Add(InputTerminalBAlias);
            }

            return aliases;
        }

        /// <inheritdoc/>
        public async override System.Threading.Tasks.Task AliasRenamedAsync(string oldUserAlias, string newUserAlias)
        {
            await base.AliasRenamedAsync(oldUserAlias, newUserAlias);

            // Only a rename of terminal B's own alias matters here. Other aliases are left to the
            // base handling above.
            if (oldUserAlias != InputTerminalBAlias)
            {
                return;
            }

            // The alias update runs inside a top-level transaction through the transaction
            // manager.
            TransactionManager.TransactTopLevelAndDiscard("Update input terminal B alias", () => InputTerminalBAlias = newUserAlias);
        }
    }
}

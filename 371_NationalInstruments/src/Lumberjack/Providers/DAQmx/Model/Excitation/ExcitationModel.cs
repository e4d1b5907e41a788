using System.Collections.Generic;
using System.Linq;
using NationalInstruments.CBSCommon;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.DAQmx.Datasheet.Internal;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using MeasurementValueFormatter = NationalInstruments.CBSCommon.MeasurementValueFormatter;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Excitation
{
    /// <summary>
    /// Special kind of UIModel used to model excitation, the <see cref="ExcitationModel"/> derives from <see cref="UIModel"/>.
    ///</summary>
    public abstract class ExcitationModel : ConfigurationModel
    {
        /// <summary>
        /// Property symbol for <see cref="ExcitationValue"/>.
        /// </summary>
        public static readonly PropertySymbol ExcitationValueSymbol =
            ExposePropertySymbol<ExcitationModel>(nameof(ExcitationValue), 0.0);

        /// <summary>
        /// Name of the <see cref="ExcitationUnits"/> property.
        /// </summary>
        public const string ExcitationUnitsName = "ExcitationUnits";

        /// <summary>
        /// Name of the <see cref="ExcitationValue"/> property symbol.
        /// </summary>
        public const string ExcitationValueName = "ExcitationValue";

        /// <summary>
        /// Shared by every excitation model; derived classes add their own names to it.
        /// </summary>
        private IReadOnlyList<string> _propertiesCausingMetadataItemsChange = new[]
        {
            ExcitationValueName
        };

        /// <summary>
        /// Gets the Excitation Units
        /// </summary>
        public abstract MeasurementValueFormatter.Unit ExcitationUnits { get; }

        /// <summary>
        /// Determines whether this configuration sequence model can receive configuration
        /// from another.
        /// </summary>
        /// <param name="otherModel">The configuration sequence model to check.</param>
        /// <param name="userAlias">The user alias.</param>
        /// <returns>Returns true if the configuration sequence model can receive configuration from another.</returns>
        internal abstract ConfigurationStatus CanReceiveConfiguration(ExcitationModel otherModel, string userAlias);

        /// <summary>
        /// Gets the DAQmx datasheet for the device
        /// </summary>
        internal IAnalogInputDatasheet Datasheet { get; private set; }

        /// <summary>
        /// Tells the excitation model to receive configuration from the supplied excitation model
        /// </summary>
        /// <param name="otherModel">the other model to receive configuration from</param>
        internal abstract void ReceiveConfiguration(ExcitationModel otherModel);

        /// <summary>
        /// Gets the ExcitationValue
        /// </summary>
        public double ExcitationValue
        {
            // Returns 0.0 when no value has been set.
            get => ImmediateValueOrDefault<double>(ExcitationValueSymbol);
            set => SetOrReplaceImmediateValue(ExcitationValueSymbol, value);
        }

        /// <summary>
        /// Gets the list of property names whose change could add, delete or change the index of a metadata item.
        /// </summary>
        public override IReadOnlyList<string> PropertiesCausingMetadataItemsChange => _propertiesCausingMetadataItemsChange;

        /// <summary>
        /// Gets the collection of metadata items to be represented by a single details text block.
        /// </summary>
        public override IEnumerable<Hmi.Core.SystemReflection.IMetadataItem> MetadataItems
        {
            get
            {
                return new[]
                {
                    MetadataItem.FromPropertySymbol(this, ExcitationValueSymbol)
                };

            }
        }

        internal void InitializeModel(IAnalogInputDatasheet datasheet)
        {
            // Must be called before anything reads Datasheet, since the supported sources and
            // values come from it.
            Datasheet = datasheet;
        }

        /// <summary>
        /// Writes this model's excitation settings to the given channel of the task.
        /// </summary>
        internal abstract void ConfigureAnalogInputChannel(IDaqTask task, string nameToAssignToChannel);

        internal virtual bool SetConfigurationErrorIfNeeded(Element originatingSource, IMessageContext context)
        {
            // By default no configuration error is reported.
            return false;
        }
    }
}

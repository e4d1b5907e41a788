using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.DAQmx.Datasheet.Internal;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Hmi.Core.SystemReflection;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Output.DetailsProviders;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Output
{
    /// <summary>
    /// Base class for all outputs on a given device.
    /// </summary>
    public abstract class OutputModel : ConfigurationModel
    {
        #region Public API Surface
        /// <summary>
        /// Symbol associated with the <see cref="Value"/> property.
        /// </summary>
#pragma warning disable CS0618 //DynamicProperties.PropertySymbol is deprecated
        public static readonly PropertySymbol ValueSymbol = UIModel.ExposeNonPersistedPropertySymbol<OutputModel>(ValueName, 0.0);
#pragma warning restore CS0618 //DynamicProperties.PropertySymbol is deprecated
        /// <summary> The name by which the <see cref="Value"/> of the output is identified. </summary>
        public const string ValueName = "Value";
        #endregion

        #region Internal Methods
        /// <summary>
        /// Each concrete output adds its own kind of DAQmx channel to the task under the given
        /// name.
        /// </summary>
        internal abstract void ConfigureChannel(IDaqTask task,
            string physicalChannel,
            string nameToAssignToChannel);

        /// <summary>
        /// Gets the datasheet that this output model is targeting.
        /// </summary>
        internal IDatasheet Datasheet { get; private set; }

        /// <summary>
        /// Sets only the datasheet, so Value keeps whatever it held before.
        /// </summary>
        internal void InitializeModel(IDatasheet datasheet)
        {
            Datasheet = datasheet;
        }

        /// <summary>
        /// Sets the datasheet and the starting output value together.
        /// </summary>
        internal void InitializeModel(IDatasheet datasheet, double value)
        {
            Datasheet = datasheet;
            Value = value;
        }

        
        /// <summary>
        /// Outputs have no defaults at this level; subclasses that need them override this.
        /// </summary>
        internal override void InitializeDefaults()
        {
            //default nothing
        }
        #endregion

        #region ISelement Overrides

        /// <inheritdoc />
        public override IEnumerable<IMetadataItem> MetadataItems => new List<IMetadataItem>();

        #endregion

        #region Model Properties

        /// <summary>
        /// Gets or sets the value of the output.
        /// </summary>
        public double Value
        {
            // Falls back to the symbol default of 0.0 when no value has been set.
            get
            {
                return ImmediateValueOrDefault<double>(ValueSymbol);
            }
            // Value is exposed as a non persisted property, so it is not saved with the model.
            set
            {
                SetOrReplaceImmediateValue(ValueSymbol, value);
            }
        }

        /// <summary>
        /// A flag that code elsewhere sets to skip value updates; nothing in this class reads it.
        /// </summary>
        internal bool IgnoreValueUpdate { get; set; }

        #endregion

        /// <inheritdoc/>
        public override void GetPendingChannelsForComponentAdded(NationalInstruments.SourceModel.Element owner, IReconfigureCuratorContext context)
        {
            // The owner is cast with as, so an owner that is not a channel model is passed on as
            // null.
            context.AddPendingChannelToAdd(owner as IChannelModel);
        }

        /// <inheritdoc/>
        public override void GetPendingChannelsForComponentRemoved(NationalInstruments.SourceModel.Element owner, IReconfigureCuratorContext context)
        {
            // As with adding, an owner that is not a channel model is passed on as null.
            context.AddPendingChannelToRemove(owner as IChannelModel);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OutputModel"/> class.
        /// </summary>
        protected OutputModel() : base()
        {
        }
    }

    /// <summary>
    /// Represents a DAQmx Voltage Output as an <see cref="OutputModel"/> object.
    /// </summary>
    /// <remarks>
    /// This object supports serialization to and from XML.
    /// </remarks>
    public class VoltageOutputModel : AnalogOutputModel
    {
        /// <summary>
        /// XML element name for voltage outputs; changing it stops saved files from loading.
        /// </summary>
        private const string LocalName = "DAQmxVoltageOutput";

        /// <inheritdoc/>
        public override Unit Units => Unit.Volts;

        /// <summary>
        /// Registers Create as the XML parser factory for this element.
        /// </summary>
        [XmlParserFactoryMethod(LocalName, DAQmxModelConstants.XmlNamespace)]
        #region Public API Surface

        /// <summary>
        /// Creates a new analog output with the <see cref="IElementCreateInfo"/> info.
        /// </summary>
        /// <param name="info"> An ISelement create context that provides creation information to objects.</param>
        /// <returns> Returns the <see cref="VoltageOutputModel"/>.</returns>
        public static VoltageOutputModel Create(IElementCreateInfo info)
        {
            // The model is not usable until Initialize has applied the create info.
            var voltageOutput = new VoltageOutputModel();
            voltageOutput.Initialize(info);

            return voltageOutput;
        }

        #endregion

        /// <summary>
        /// The minimum and maximum currently set on the model become the channel limits, always in
        /// volts, with no custom scale name.
        /// </summary>
        internal override void ConfigureChannel(IDaqTask task,
            string physicalChannel,
            string nameToAssignToChannel)
        {
            task.CreateAOVoltageChan(physicalChannel,
                nameToAssignToChannel,
                Minimum,
                Maximum,
                VoltageUnits2.Volts,
                string.Empty);
        }

        #region OutputModel Overrides
        /// <inheritdoc/>
        public override XName XmlElementName => XName.Get(LocalName, DAQmxModelConstants.XmlNamespace);

        /// <inheritdoc/>
        public override IReadOnlyCollection<ValueAndUnit<Range<double>>> Ranges => RangeInputModel.UnflattenRanges(Datasheet.VoltageRanges, Unit.Volts).ToReadOnlyCollection();

        /// <inheritdoc/>
        public override QueryResult<T> QueryService<T>()
        {
            // Callers asking for a details provider get the shared voltage one; every other
            // request falls through to the base class.
            if (typeof(T) == typeof(NationalInstruments.Lumberjack.Core.ChannelSpecification.IDetailsProvider))
            {
                return new QueryResult<T>(VoltageOutputDetailsProvider.Instance as T);
            }

            return base.QueryService<T>();
        }
        #endregion
    }
}

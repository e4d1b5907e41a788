using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DAQmx.Datasheet.Internal;
using NationalInstruments.DataManagement;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Timing;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel
{
    /// <summary>
    /// This class represents a <see cref="CounterInputChannelModel"/>.
    /// </summary>
    public class CounterInputChannelModel : InputChannelModel
    {
        private const string LocalName = "CounterInputChannel";
        private const string XmlNamespace = DAQmxModelConstants.XmlNamespace;

        /// <summary>
        /// Initializes a new instance of the <see cref="CounterInputChannelModel"/> class for serialization purposes only.
        /// </summary>
        protected CounterInputChannelModel()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CounterInputChannelModel"/> class.
        /// </summary>
        /// <param name="userAlias">The user alias for this channel.</param>
        /// <param name="source">The source for this channel.</param>
        protected CounterInputChannelModel(string userAlias, string source)
            : base(userAlias, source, SolvaNia.DoubleAnalogWaveform)
        {
        }

        #region UIModel Overrides

        /// <summary>
        /// Counter input channels never offer resampling.
        /// </summary>
        internal override bool SupportsResampling => false;

        #endregion UIModel Overrides
        
        #region IPersistable Implementation

        /// <summary>
        /// Gets the element's xml name.
        /// </summary>
        /// <value>The element's xml name.</value>
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(LocalName, XmlNamespace);
            }
        }
        
        /// <summary>
        /// Returns all namespace/version pairs that this deserializer supports reading. A namespace/version pair can be returned,
        /// multiple times.
        /// </summary>
        public override IEnumerable<ParsableNamespaceVersionCompatibility> ParsableNamespaceVersionCompatibility
        {
            // Adds version zero of this namespace to the readable versions so that older project
            // files load.
            get { return base.ParsableNamespaceVersionCompatibility.Concat(new ParsableNamespaceVersionCompatibility(XmlNamespace, NamespaceSchema.VersionZero).ToEnumerable()); }
        }
        #endregion IPersistable Implementation

        #region IInputChannelModel Implementation

        /// <summary>
        /// Gets whether filtering for the channel is supported.
        /// </summary>
        /// <value>
        /// <see langword="True"/> if filtering for the channel is supported; <see langword="false"/> if not.
        /// </value>
        public override bool SupportsFiltering => (Configured ? 
            ((CounterInputModel)InputModel).SupportsFiltering :
            DatasheetExtensions.SupportsFiltering(Datasheet)) || Datasheet.SupportsDigitalFilter;

        #endregion

        #region NIDAQmxModel Implementation

        internal ICounterInputDatasheet Datasheet
        {
            // The cast assumes CreateDatasheet produced a counter input datasheet, which the
            // override below always does.
            get { return (ICounterInputDatasheet)base.Datasheet; }
        }

        /// <summary>
        /// Fixed upper bound in samples per second. Derived types may override it.
        /// </summary>
        internal virtual double MaximumSampleRate => 102400.0;

        #endregion

        #region Create

        /// <summary>
        /// Creates a channel for serialization purposes only.
        /// </summary>
        /// <param name="info">The info.</param>
        /// <returns>ChannelModel.</returns>
        [XmlParserFactoryMethod(LocalName, NamespaceStrings.DaqMxNamespace)]
        public static CounterInputChannelModel Create(IElementCreateInfo info)
        {
            var model = new CounterInputChannelModel();
            model.Initialize(info);
            return model;
        }

        /// <summary>
        /// Creates a model with the specified user alias and source.
        /// </summary>
        /// <param name="info">The info.</param>
        /// <param name="userAlias">The user alias.</param>
        /// <param name="source">The source.</param>
        /// <returns>ChannelModel.</returns>
        public static CounterInputChannelModel Create(IElementCreateInfo info, string userAlias, string source)
        {
            var model = new CounterInputChannelModel(userAlias, source);
            model.Initialize(info);
            return model;
        }

        internal override IDatasheet CreateDatasheet(HardwareIdentifier hardwareIdentifier)
        {
            return DatasheetFactoryManager.Instance.DatasheetFactory.CreateCounterInputDatasheet(hardwareIdentifier);
        }

        internal override bool IsCompatibleCore(InputChannelModel other)
        {
            // Any counter input channel counts as compatible, whatever its settings.
            return other is CounterInputChannelModel;
        }

        #endregion
    }
}

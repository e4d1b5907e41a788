/*
 * Models a digital input channel whose samples use SolvaNia.BooleanArray1D, with scaling and
 * resampling turned off. The two Create factories build an instance and then run Initialize, which
 * sets a fixed expected range and units. The PFI properties and SupportsFiltering read from the
 * datasheet, cast to its digital input type. QueryService adds a shared details provider, and
 * CounterOwners reads a non-persisted property that defaults to an empty sequence.
 */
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
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel
{
    /// <summary>
    /// This class represents the model for a digital input channel.
    /// </summary>
    public sealed class DigitalInputChannelModel : InputChannelModel
    {
        private const string LocalName = "DigitalInputChannel";
        private const string XmlNamespace = DAQmxModelConstants.XmlNamespace;
        
        #region Properties

        /// <summary>
        /// Used only by the serialization Create factory, which runs Initialize right after
        /// construction.
        /// </summary>
        private DigitalInputChannelModel()
        {
        }
        
        /// <summary>
        /// Passes SolvaNia.BooleanArray1D to the base as the channel's data type.
        /// </summary>
        private DigitalInputChannelModel(string userAlias, string source)
            : base(userAlias, source, SolvaNia.BooleanArray1D)
        {
        }

        #endregion
        
        #region IScalable Overrides
        
        internal override bool SupportsScaling => false;

        #endregion
        
        #region UIModel Overrides
        
        internal override bool SupportsResampling => false;

        #endregion
        
        #region Source CBS

        public string FullyQualifiedPfiLine
        {
            get
            {
                // If the datasheet finds no PFI line for the current Source, the result is an
                // empty string rather than a partial path.
                if (!Datasheet.TryGetPfiLineNumber(Source, out var pfiLine))
                {
                    return string.Empty;
                }

                var devName = Source.GetDeviceNameFromSource();
                return string.Format("/{0}/PFI{1}", devName, pfiLine);
            }
        }

        public string PfiLine
        {
            get
            {
                return !Datasheet.TryGetPfiLineNumber(Source, out var pfiLine) ? 
                    string.Empty : 
                    string.Format("PFI{0}", pfiLine);
            }
        }

        #endregion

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
        public override bool SupportsFiltering => Datasheet.SupportsDigitalFilter;

        #endregion
        
        #region NIDAQmxModel Implementation

        /// <summary>
        /// Hides the base Datasheet with a typed view. The cast throws InvalidCastException if the
        /// base holds a datasheet of another kind.
        /// </summary>
        internal new IDigitalInputDatasheet Datasheet
        {
            get { return (IDigitalInputDatasheet)base.Datasheet; }
        }

        /// <summary>
        /// Reads the immediate value of CounterOwnersSymbol. This is the empty sequence registered
        /// as its default unless something has set it.
        /// </summary>
        public IEnumerable<string> CounterOwners => ImmediateValueOrDefault<IEnumerable<string>>(CounterOwnersSymbol);

        #endregion NIDAQmxModel Implementation

        #region Create

        /// <summary>
        /// Creates a channel for serialization purposes only.
        /// </summary>
        /// <param name="info">The info.</param>
        /// <returns>ChannelModel.</returns>
        [XmlParserFactoryMethod(LocalName, NamespaceStrings.DaqMxNamespace)]
        public static DigitalInputChannelModel Create(IElementCreateInfo info)
        {
            // Construction and Initialize must both run before the model is usable, so callers go
            // through these factories.
            var model = new DigitalInputChannelModel();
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
        public static DigitalInputChannelModel Create(IElementCreateInfo info, string userAlias, string source)
        {
            var model = new DigitalInputChannelModel(userAlias, source);
            model.Initialize(info);
            return model;
        }
        
        protected override void Initialize(IElementCreateInfo info)
        {
            base.Initialize(info);
            // Set after base initialization, these bracket the boolean levels 0 and 1 with a 0.1
            // margin on each side.
            ExpectedMaximum = 1.1;
            ExpectedMinimum = -0.1;
            Units = LocalizedStrings.Level;
        }

        internal override IDatasheet CreateDatasheet(HardwareIdentifier hardwareIdentifier)
        {
            return DatasheetFactoryManager.Instance.DatasheetFactory.CreateDigitalInputDatasheet(hardwareIdentifier);
        }

        internal override bool IsCompatibleCore(InputChannelModel other)
        {
            // Only another digital input model counts as compatible, whatever its other settings.
            return other is DigitalInputChannelModel;
        }

        internal override IChannelService CreateChannelService()
        {
            // The service is bound to this model instance.
            return new DigitalInputChannelService(this);
        }

        public override QueryResult<T> QueryService<T>()
        {
            var parentResult = base.QueryService<T>();
            // For IDetailsProvider, the shared singleton replaces the parent's result, and the
            // parent result is not chained. All other service types fall through to the parent
            // result unchanged.
            if (typeof(T) == typeof(IDetailsProvider))
            {
                return new QueryResult<T>(DigitalInputChannelDetailsProvider.Instance as T);
            }
            return parentResult;
        }
        #endregion

        #region Counter Owners

        public const string CounterOwnersName = "CounterOwners";

        /// <summary>
        /// Registered as non-persisted, so its value is not saved with the element; the default is
        /// an empty sequence.
        /// </summary>
        public static readonly PropertySymbol CounterOwnersSymbol = ExposeNonPersistedPropertySymbol<DigitalInputChannelModel>(CounterOwnersName, Enumerable.Empty<string>());

        #endregion Counter Owners
    }
}

/*
 * Models RTD excitation, which only allows an internal source and measures in amps. The allowed
 * excitation values come from the datasheet's internal current list. ExcitationValue is reported
 * as a property that affects the electrical range. Configuring a DAQmx channel writes nothing to
 * the task. The metadata is the base list with the excitation source entry taken out. Instances
 * are built only through the XML factory, because the constructor is private.
 */
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.Hmi.Core;
using NationalInstruments.SourceModel.Persistence;
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.DynamicProperties;
using System.Linq;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Core;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.Hmi.Core.SystemReflection;
using NationalInstruments.DataTypes;
using NationalInstruments.Lumberjack.Core;
using NationalInstruments.Lumberjack.Core.Resources;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Excitation
{
    /// <summary>
    /// Rtd excitation model.
    /// </summary>
    public sealed class RtdExcitationModel : ExcitationApiModel, IElectricalRangeUpdatingPropertyOwner
    {
        /// <summary>
        /// Local name.
        /// </summary>
        public const string LocalName = "RtdExcitationModel";

        /// <summary>
        /// Empty constructor required by SourceModel for deserialization.
        /// </summary>
        private RtdExcitationModel() : base() 
        {

        }

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(LocalName, Constants.XmlNamespace);

        /// <inheritdoc />
        public override IEnumerable<ExcitationSource> SupportedExcitationSources => new[] { ExcitationSource.Internal };

        /// <inheritdoc />
        public override IEnumerable<double> SupportedInternalExcitationValues => Datasheet.SupportedInternalCurrentExcitationValues;

        /// <inheritdoc />
        public override Unit ExcitationUnits => Unit.Amps;

        /// <inheritdoc />
        public IReadOnlyCollection<string> PropertiesThatAffectElectricalRange => new[] { ExcitationValueName };

        /// <summary>
        /// The SourceModel XML parser calls this for elements named LocalName in the provider
        /// namespace. The provider's Create also calls it, so deserialized and newly created models
        /// follow the same path.
        /// </summary>
        [XmlParserFactoryMethod(LocalName, Constants.XmlNamespace)]
        public static new ExcitationApiModel Create(IElementCreateInfo info)
        {
            // The private parameterless constructor sets no state of its own. Everything else
            // comes from the create info in the next step.
            RtdExcitationModel ret = new RtdExcitationModel();
            // Initialize must run before the model is returned. Until then, the model has none of
            // the data carried by the create info.
            ret.Initialize(info);
            return ret;
        }

        /// <inheritdoc />
        internal override void ConfigureAnalogInputChannel(IDaqTask task, string nameToAssignToChannel)
        {
            // RTD doesn't support anything
        }

        /// <inheritdoc />
        public override IEnumerable<IMetadataItem> MetadataItems
        {
            get
            {
                // Copying the base items into a new list lets them be filtered without changing
                // what the base property returns.
                var list = base.MetadataItems.ToList();
                // RemoveWhere drops every item whose invariant name is ExcitationSource. If there
                // is none, the list is unchanged and the rest of the base items keep their order.
                list.RemoveWhere(item => item.Name == MetadataItemNames_LanguageInvariant.ExcitationSource); // RTD's excitation does not change so we remove it from metadata
                return list;
            }
        }
    }
}

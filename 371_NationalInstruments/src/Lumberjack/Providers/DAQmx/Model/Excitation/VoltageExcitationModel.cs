/*
 * Models voltage excitation, which its provider assigns to bridge and strain inputs. The supported
 * sources are the datasheet's voltage excitation sources, passed through ExcitationTypeConverter,
 * which drops any value it cannot convert. The internal values come straight from the datasheet,
 * and the unit is volts. A change to ExcitationValue is reported as affecting the electrical
 * range. ConfigureAnalogInputChannel writes nothing to the DAQmx task, so these settings never
 * reach the driver. The constructor is protected, so subclasses can reuse it, unlike the RTD
 * model.
 */
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.Hmi.Core;
using NationalInstruments.SourceModel.Persistence;
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.DynamicProperties;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.Lumberjack.Core;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Excitation
{
    /// <summary>
    /// Voltage excitation model.
    /// </summary>
    public class VoltageExcitationModel : ExcitationApiModel, IElectricalRangeUpdatingPropertyOwner
    {
        /// <summary>
        /// Local name.
        /// </summary>
        public const string LocalName = "VoltageExcitationModel";

        /// <summary>
        /// Empty constructor required by SourceModel for deserialization.
        /// </summary>
        protected VoltageExcitationModel() : base() { }

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(LocalName, Constants.XmlNamespace);

        /// <inheritdoc />
        public IReadOnlyCollection<string> PropertiesThatAffectElectricalRange => new[] { ExcitationValueName };

        /// <inheritdoc />
        public override IEnumerable<ExcitationSource> SupportedExcitationSources => 
            ExcitationTypeConverter.ConvertAndFilterValuesFromDriver(Datasheet.SupportedVoltageExcitationSources);

        /// <inheritdoc />
        public override IEnumerable<double> SupportedInternalExcitationValues => Datasheet.SupportedInternalVoltageExcitationValues;

        /// <inheritdoc />
        public override Unit ExcitationUnits => Unit.Volts;

        /// <summary>
        /// The new modifier hides the base Create. Callers get the XML-registered factory for this
        /// element name, typed as ExcitationApiModel.
        /// </summary>
        [XmlParserFactoryMethod(LocalName, Constants.XmlNamespace)]
        public static new ExcitationApiModel Create(IElementCreateInfo info)
        {
            // This always builds a VoltageExcitationModel. A subclass that needs its own element
            // type has to provide its own factory.
            VoltageExcitationModel ret = new VoltageExcitationModel();
            // The create info is applied by Initialize before the model is handed out. Skipping
            // this step would leave the model uninitialized.
            ret.Initialize(info);
            return ret;
        }

        /// <inheritdoc />
        internal override void ConfigureAnalogInputChannel(IDaqTask task, string nameToAssignToChannel)
        {
            // BR and SG devices do not support any excitation modification
        }
    }
}

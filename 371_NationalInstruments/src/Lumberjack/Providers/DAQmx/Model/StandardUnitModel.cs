/*
 * Unit model for built-in units. Its full name, abbreviation and IUnits form are all derived from
 * the inherited Units value, so it stores no unit text of its own. Instances come from the XML
 * parser factory, which constructs the model and then initializes it from the create info.
 */
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Xml.Linq;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model
{
    /// <summary>
    /// Represents a built-in unit.
    /// </summary>
    public sealed class StandardUnitModel : UnitModel
    {
        /// <summary>
        /// Shared by XmlElementName and the parser attribute, so the element name written on save
        /// matches the factory that reads it back.
        /// </summary>
        private const string LocalName = nameof(StandardUnitModel);

        /// <inheritdoc />
        public override string UnitFullName => Units.ToLocalizedString();

        /// <inheritdoc />
        public override string UnitAbbreviation => Units.ToAbbreviation();

        /// <inheritdoc />
        public override IUnits AsIUnits => UnitsFactory.CreateMetricOrIntegerUnits(Units);

        /// <inheritdoc/>
        public override XName XmlElementName => XName.Get(LocalName, "http://www.ni.com/FlexLogger/DAQmx");

        /// <summary>
        /// Internal parsing support only. Do not use.
        /// </summary>
        [XmlParserFactoryMethod(LocalName, "http://www.ni.com/FlexLogger/DAQmx")]
        public static StandardUnitModel Create(IElementCreateInfo info)
        {
            var model = new StandardUnitModel();
            model.Initialize(info);
            return model;
        }
    }
}

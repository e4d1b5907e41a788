using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Xml.Linq;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model
{
    /// <summary>
    /// Represents a user-provided unit.
    /// </summary>
    public sealed class CustomUnitModel : UnitModel
    {
        /// <summary>
        /// Used both as the XML element name and as the parser factory key; the two must stay
        /// equal.
        /// </summary>
        private const string LocalName = nameof(CustomUnitModel);

        /// <summary>
        /// Gets or sets the custom unit abbreviation.
        /// </summary>
        public string CustomUnitAbbreviation
        {
            // Defaults to an empty string when never set.
            get => ImmediateValueOrDefault<string>(CustomUnitAbbreviationSymbol);
            set => SetOrReplaceImmediateValue(CustomUnitAbbreviationSymbol, value);
        }

        /// <inheritdoc />
        public override string UnitFullName => CustomUnitAbbreviation;

        /// <inheritdoc />
        public override string UnitAbbreviation => CustomUnitAbbreviation;

        /// <inheritdoc />
        public override IUnits AsIUnits => new UnscaledCustomUnits(UnitAbbreviation, UnitFullName);

        /// <summary>
        /// Represents the custom unit abbreviation name.
        /// </summary>
        public const string CustomUnitAbbreviationName = nameof(CustomUnitAbbreviation);

        /// <summary>
        /// Represents the custom unit abbreviation property symbol.
        /// </summary>
        public static readonly PropertySymbol CustomUnitAbbreviationSymbol = ExposePropertySymbol<CustomUnitModel>(CustomUnitAbbreviationName, string.Empty);

        /// <inheritdoc/>
        public override XName XmlElementName => XName.Get(LocalName, "http://www.ni.com/FlexLogger/DAQmx");

        /// <summary>
        /// Internal parsing support only. Do not use.
        /// </summary>
        [XmlParserFactoryMethod(LocalName, "http://www.ni.com/FlexLogger/DAQmx")]
        public static CustomUnitModel Create(IElementCreateInfo info)
        {
            // Creation goes through Initialize so the element is wired to its create info before
            // use.
            var model = new CustomUnitModel();
            model.Initialize(info);
            return model;
        }
    }
}

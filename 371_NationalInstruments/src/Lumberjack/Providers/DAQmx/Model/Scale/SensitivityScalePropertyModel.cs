using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Hmi.Core.SystemReflection;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale
{
    /// <summary>
    /// Property model to handle the sensitivity scale input parameters for accelerator sensors.
    /// </summary>
    public class SensitivityScalePropertyModel : PropertyModel
    {
        /// <summary>
        /// The element name doubles as the XML local name, so renaming the class changes the
        /// persisted element and breaks loading of saved files.
        /// </summary>
        private const string LocalName = nameof(SensitivityScalePropertyModel);

        /// <summary>
        /// The sensitivity property.
        /// </summary>
        public const string ValueName = "Sensitivity";

        /// <summary>
        /// The units property.
        /// </summary>
        public const string UnitName = "SensitivityUnit";

        /// <summary>
        /// Property symbol for <see cref="Value"/>.
        /// </summary>
        public static readonly PropertySymbol ValueSymbol = ExposePropertySymbol<SensitivityScalePropertyModel>(ValueName, 1.0);

        /// <summary>
        /// Property symbol for <see cref="Unit"/>.
        /// </summary>
        public static readonly PropertySymbol UnitSymbol = ExposePropertySymbol<SensitivityScalePropertyModel>(UnitName, string.Empty);

        /// <summary>
        /// Only a sensitivity change alters the metadata list; unit changes do not rebuild it.
        /// </summary>
        private IReadOnlyList<string> _propertiesCausingMetadataItemsChange = new[] { ValueName };

        /// <summary>
        /// Prevent initialization.
        /// </summary>
        private SensitivityScalePropertyModel()
        {
        }

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(LocalName, DAQmxConstants.NamespaceString);

        /// <summary>
        /// Gets the slope based on the sensitivity.
        /// </summary>
        public double EffectiveSlope => 1 / Value;

        /// <summary>
        /// Gets or sets the sensitivity value.
        /// </summary>
        public double Value
        {
            get => ImmediateValueOrDefault<double>(ValueSymbol);
            set => SetOrReplaceImmediateValue(ValueSymbol, value);
        }

        /// <summary>
        /// Gets or sets the sensitivity unit.
        /// </summary>
        public string Unit
        {
            get => ImmediateValueOrDefault<string>(UnitSymbol);
            set => SetOrReplaceImmediateValue(UnitSymbol, value);
        }

        /// <inheritdoc />
        public override IReadOnlyList<string> PropertiesCausingMetadataItemsChange => _propertiesCausingMetadataItemsChange;

        /// <inheritdoc />
        public override IEnumerable<IMetadataItem> MetadataItems => new List<IMetadataItem>
            {
                MetadataItem.FromPropertySymbol(this, ValueSymbol),
            };

        /// <summary>
        /// Creates a <see cref="SensitivityScalePropertyModel"/>.
        /// </summary>
        /// <param name="info">A logical object that signifies what element must be created.</param>
        /// <returns>The <see cref="SensitivityScalePropertyModel"/> that was created.</returns>
        [XmlParserFactoryMethod(LocalName, DAQmxConstants.NamespaceString)]
        public static SensitivityScalePropertyModel Create(IElementCreateInfo info)
        {
            // The constructor is private, so this factory and the XML parser registration are the
            // only ways to build the model.
            var model = new SensitivityScalePropertyModel();
            model.Initialize(info);

            return model;
        }

        /// <summary>
        /// Creates a <see cref="SensitivityScalePropertyModel"/> with the specified default sensitivity value.
        /// </summary>
        /// <param name="info">A logical object that signifies what element must be created.</param>
        /// <param name="defaultSensitivity">The initial <see cref="Value"/>.</param>
        /// <returns>The <see cref="SensitivityScalePropertyModel"/> that was created.</returns>
        public static SensitivityScalePropertyModel Create(IElementCreateInfo info, double defaultSensitivity)
        {
            var model = Create(info);
            // Set after Initialize so the default is not overwritten by the initialization step.
            model.Value = defaultSensitivity;

            return model;
        }

        /// <inheritdoc />
        public override void UpdateValuesForPhysicalUnitChanged(UpdateValueAction convertValue)
        {
            // Units always stored in the inverse form for this property model but exposed as sensitivity
            var slopeValue = 1 / Value;

            // The converter works on slope units, so the sensitivity is inverted first and
            // inverted back afterwards. For example, a sensitivity of 100 becomes a slope of 0.01,
            // a conversion by 1000 gives 10, and the stored sensitivity becomes 0.1.
            slopeValue = convertValue.Invoke(slopeValue);
            Value = 1 / slopeValue;
        }
    }
}

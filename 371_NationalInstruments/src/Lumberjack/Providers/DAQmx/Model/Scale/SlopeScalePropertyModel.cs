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
    /// Property model to handle the slope scale input parameters for accelerator sensors.
    /// </summary>
    public class SlopeScalePropertyModel : PropertyModel
    {
        /// <summary>
        /// Used as the persisted XML local name together with the DAQmx namespace, so it must stay
        /// stable across saved files.
        /// </summary>
        private const string LocalName = nameof(SlopeScalePropertyModel);

        /// <summary>
        /// The slope property.
        /// </summary>
        public const string ValueName = "Slope";

        /// <summary>
        /// The units property.
        /// </summary>
        public const string UnitName = "SlopeUnit";

        /// <summary>
        /// Property symbol for <see cref="Value"/>.
        /// </summary>
        public static readonly PropertySymbol ValueSymbol = ExposePropertySymbol<SlopeScalePropertyModel>(ValueName, 1.0);

        /// <summary>
        /// Property symbol for <see cref="Unit"/>.
        /// </summary>
        public static readonly PropertySymbol UnitSymbol = ExposePropertySymbol<SlopeScalePropertyModel>(UnitName, string.Empty);

        /// <summary>
        /// Only the slope value affects the exposed metadata; the unit is kept out of the editable
        /// items.
        /// </summary>
        private IReadOnlyList<string> _propertiesCausingMetadataItemsChange = new[] { ValueName };

        /// <summary>
        /// Prevent initialization.
        /// </summary>
        private SlopeScalePropertyModel()
        {
        }

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(LocalName, DAQmxConstants.NamespaceString);

        /// <summary>
        /// Gets or sets the slope value.
        /// </summary>
        public double Value
        {
            get => ImmediateValueOrDefault<double>(ValueSymbol);
            set => SetOrReplaceImmediateValue(ValueSymbol, value);
        }

        /// <summary>
        /// Gets or sets the slope unit.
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
        /// Creates a <see cref="SlopeScalePropertyModel"/>.
        /// </summary>
        /// <param name="info">A logical object that signifies what element must be created.</param>
        /// <returns>The <see cref="SlopeScalePropertyModel"/> that was created.</returns>
        [XmlParserFactoryMethod(LocalName, DAQmxConstants.NamespaceString)]
        public static SlopeScalePropertyModel Create(IElementCreateInfo info)
        {
            // The private constructor forces creation through this factory, which the XML parser
            // also uses.
            var model = new SlopeScalePropertyModel();
            model.Initialize(info);

            return model;
        }

        /// <inheritdoc />
        public override void UpdateValuesForPhysicalUnitChanged(UpdateValueAction convertValue)
        {
            // Slope is stored directly in physical units, so unlike the sensitivity model no
            // inversion is needed before converting.
            Value = convertValue.Invoke(Value);
        }
    }
}

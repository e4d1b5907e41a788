using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Xml.Linq;

namespace NationalInstruments.Restricted.DataManagement.Design
{
    /// <summary>
    /// User setting to remember presentation configurations in the data pane.
    /// </summary>
    public class PresentationConfigurationSetting : UserSetting
    {
        /// <summary>
        /// These defaults must match those given to the property symbols below. That way a new
        /// setting and one loaded from XML without these values agree.
        /// </summary>
        private PresentationConfigurationSetting()
        {
            SortByCriterion = SortByCriterion.Name;
            Ascending = true;
            GroupBySource = false;
        }

        /// <summary>
        /// Uses the same defaults as the parameterless constructor. Keep both in step with the
        /// property symbols.
        /// </summary>
        private PresentationConfigurationSetting(Element element)
            : base(element)
        {
            SortByCriterion = SortByCriterion.Name;
            Ascending = true;
            GroupBySource = false;
        }

        /// <inheritdoc/>
        [XmlParserFactoryMethod(ElementName, InternalStringResources.DataXmlNamespace)]
        public static PresentationConfigurationSetting Create(IElementCreateInfo elementCreateInfo)
        {
            // The XML parser calls this for the element name in the data namespace. Initialize
            // then applies the stored values over the defaults.
            var element = new PresentationConfigurationSetting();
            element.Initialize(elementCreateInfo);
            return element;
        }

        /// <summary>
        /// The element name.
        /// </summary>
        public const string ElementName = "DataPanePresentationConfigurationSettings";
        /// <inheritdoc/>
        public override XName XmlElementName => XName.Get(ElementName, InternalStringResources.DataXmlNamespace);

        /// <summary>
        /// Property symbol for <see cref="SortByCriterion"/>
        /// </summary>
        public static readonly PropertySymbol SortByCriteriaPropertySymbol =
            Element.ExposeStaticProperty<PresentationConfigurationSetting>(
                nameof(SortByCriterion),
                obj => obj.SortByCriterion,
                (obj, value) => obj.SortByCriterion = (SortByCriterion)value,
                PropertySerializers.CreateEnumSerializer<SortByCriterion>(),
                SortByCriterion.Name);

        /// <summary>
        /// Property symbol for <see cref="Ascending"/>
        /// </summary>
        public static readonly PropertySymbol AscendingPropertySymbol =
            Element.ExposeStaticProperty<PresentationConfigurationSetting>(
                nameof(Ascending),
                obj => obj.Ascending,
                (obj, value) => obj.Ascending = (bool)value,
                PropertySerializers.BooleanSerializer,
                true);

        /// <summary>
        /// Property symbol for <see cref="GroupBySource"/>
        /// </summary>
        public static readonly PropertySymbol GroupBySourcePropertySymbol =
            Element.ExposeStaticProperty<PresentationConfigurationSetting>(
                nameof(GroupBySource),
                obj => obj.GroupBySource,
                (obj, value) => obj.GroupBySource = (bool)value,
                PropertySerializers.BooleanSerializer,
                false);
        /// <summary>
        /// The current Sort By criterion.
        /// </summary>
        public SortByCriterion SortByCriterion { get; set; }
        /// <summary>
        /// Controls whether to sort ascending or descending.
        /// </summary>
        public bool Ascending { get; set; }
        /// <summary>
        /// Controls whether to group the output by data source.
        /// </summary>
        public bool GroupBySource { get; set; }

        /// <summary>
        /// Gets the Presentation Configuration user setting, or creates it if none exists and associates it with the `element`.
        /// </summary>
        /// <param name="element">The project or project library.</param>
        public static PresentationConfigurationSetting? GetPresentationConfigurationUserSetting(Element element)
        {
            PresentationConfigurationSetting? setting = null;
            // A null element returns null and creates nothing.
            if (element != null)
            {
                // A stored setting under this name that is not this type is treated as missing.
                setting = element.GetUserSetting(ElementName) as PresentationConfigurationSetting;
                if (setting == null)
                {
                    // The new setting is attached to the element so that later lookups return it
                    // instead of creating another.
                    setting = new PresentationConfigurationSetting(element);
                    element.SetUserSetting(setting);
                }
            }
            return setting;
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// Non-project content of a Hardware Distribution.
    /// </summary>
    internal sealed class NonProjectDistributionMember : HardwareDistributionMember
    {
        private const string ElementName = "NonProjectDistributionMember";

        /// <summary>
        /// Used only by the XML parser factory, which fills the properties through Init rather than
        /// this constructor.
        /// </summary>
        private NonProjectDistributionMember()
        {
        }

        /// <summary>
        /// Creates a new NonProjectDistributionMember with the given values.
        /// </summary>
        public NonProjectDistributionMember(NonProjectHardwareItemInfo item)
        {
            // Only the name and type are kept; MatchesFoundHardware compares exactly these two
            // values.
            ItemName = item.Name;
            ItemType = item.ItemType;
        }

        /// <summary>
        /// The value of <see cref="ItemNamePropertySymbol"/>.
        /// </summary>
        public string ItemName
        {
            get; private set;
        }

        /// <summary>
        /// The value of <see cref="ItemTypePropertySymbol"/>.
        /// </summary>
        public Guid ItemType
        {
            get; private set;
        }

        /// <inheritdoc/>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, HardwareDistributionNamespaceSchema.ParsableNamespaceName); }
        }

        /// <summary>
        /// The element name and namespace here must match XmlElementName, or saved members cannot
        /// be loaded back.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, HardwareDistributionNamespaceSchema.ParsableNamespaceName)]
        public static NonProjectDistributionMember Create(IElementCreateInfo createInfo)
        {
            var instance = new NonProjectDistributionMember();
            instance.Init(createInfo);
            return instance;
        }

        /// <summary>
        /// Updates the <see cref="HardwareDistributionMember.Status"/> of this member based on the given non-project items found at the discovery location.
        /// </summary>
        public void UpdateStatus(IEnumerable<NonProjectHardwareItemInfo> actualNonProjectItems)
        {
            // Any one found item with the same type and name is enough; an empty sequence always
            // gives Missing.
            var newStatus = actualNonProjectItems.Any(MatchesFoundHardware)
                    ? HardwareDistributionMemberStatus.NoError
                    : HardwareDistributionMemberStatus.Missing;
            SetStatus(newStatus);
        }

        /// <summary>
        /// Tests the whether given NonProjectHardwareItemInfo is equivalent to the values in this instance.
        /// </summary>
        public bool MatchesFoundHardware(NonProjectHardwareItemInfo itemInfo)
         => itemInfo.ItemType == ItemType && itemInfo.Name == ItemName;

        /// <inheritdoc />
        public override IEnumerable<HardwareDistributionMember> OrderedChildren
            => SortMembers(Children);

        /// <summary>
        /// Name of the <see cref="NonProjectDistributionMember"/>.
        /// </summary>
        public static readonly PropertySymbol ItemNamePropertySymbol =
            Element.ExposeStaticProperty("ItemName", (NonProjectDistributionMember obj) => obj.ItemName,
                (NonProjectDistributionMember obj, object value) => obj.ItemName = (string)value,
                PropertySerializers.StringSerializer, string.Empty);

        /// <summary>
        /// Type of the <see cref="NonProjectDistributionMember"/>.
        /// </summary>
        public static readonly PropertySymbol ItemTypePropertySymbol =
            Element.ExposeStaticProperty("ItemType", (NonProjectDistributionMember obj) => (object)obj.ItemType,
                (NonProjectDistributionMember obj, object value) => obj.ItemType = (Guid)value,
                PropertySerializers.GuidSerializer, Guid.Empty);

        /// <summary>
        /// Members that are not NonProjectDistributionMember are dropped, not placed last. Sorting
        /// is by type display name first, then item name, both in the current culture, so the order
        /// can differ between locales.
        /// </summary>
        internal static IEnumerable<HardwareDistributionMember> SortMembers(IEnumerable<HardwareDistributionMember> members)
            => members.OfType<NonProjectDistributionMember>()
                .OrderBy(x => NonProjectHardwareItemInfo.GetDisplayName(x.ItemType), StringComparer.CurrentCulture)
                .ThenBy(x => x.ItemName, StringComparer.CurrentCulture);
    }
}

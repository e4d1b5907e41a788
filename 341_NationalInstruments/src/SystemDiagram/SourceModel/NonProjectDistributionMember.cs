using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Tracks a <see cref="NonProjectHardwareItemInfo"/>, if it's encountered in
    /// hardware distributions.
    /// </summary>
    internal sealed class NonProjectDistributionMember : HardwareDistributionMember
    {
        private const string ElementName = "NonProjectDistributionMember";

        private const string DistributionNamespace = "http://www.vendor.example/SystemDesigner/HardwareDistribution";

        /// <summary>
        /// Parameterless constructor used only by the parser factory; the properties are then
        /// filled from saved values through the property symbols.
        /// </summary>
        private NonProjectDistributionMember()
        {
        }

        /// <summary>
        /// Create a <see cref="NonProjectDistributionMember"/> that matches
        /// the given hardware. Note that such distribution members always
        /// "Match" as empty placeholders for use when the hardware is in a
        /// different project.
        /// </summary>
        public NonProjectDistributionMember(NonProjectHardwareItemInfo item)
        {
            // Name and type are copied at construction; later changes to the item do not update
            // this member.
            ItemName = item.Name;
            ItemType = item.ItemType;
        }

        /// <summary>
        /// The NDG model name of the item to match.
        /// </summary>
        public string ItemName { get; private set; }

        /// <summary>
        /// The NDG model type of the item to match.
        /// </summary>
        public Guid ItemType { get; private set; }

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, DistributionNamespace);

        /// <summary>
        /// Parser factory method
        /// </summary>
        /// <param name="createInfo">The parser-provided create info.</param>
        [XmlParserFactoryMethod(ElementName, DistributionNamespace)]
        public static NonProjectDistributionMember Create(IElementCreateInfo createInfo)
        {
            var element = new NonProjectDistributionMember();
            element.Initialize(createInfo);
            return element;
        }

        /// <summary>
        /// Update the status of this member based on the actual found hardware.
        /// </summary>
        public void UpdateStatus(IEnumerable<NonProjectHardwareItemInfo> actualNonProjectItems)
        {
            // Status is NoError if any found item matches and Missing if none does. An empty
            // sequence always gives Missing.
            HardwareDistributionMemberStatus status = actualNonProjectItems.Any(MatchesFoundHardware)
                ? HardwareDistributionMemberStatus.NoError
                : HardwareDistributionMemberStatus.Missing;
            SetStatus(status);
        }

        /// <summary>
        /// Returns whether the given <see cref="NonProjectHardwareItemInfo"/>
        /// matches this member.
        /// </summary>
        public bool MatchesFoundHardware(NonProjectHardwareItemInfo itemInfo)
        {
            // Both the type and the name must be equal. The name comparison is ordinal and
            // case-sensitive, so names differing only in case do not match.
            return itemInfo.ItemType == ItemType
                && itemInfo.Name == ItemName;
        }

        /// <inheritdoc />
        public override IEnumerable<HardwareDistributionMember> OrderedChildren
            => SortMembers(Children);

        /// <summary>
        /// Members of other types are dropped, not appended. Sorting is by the type's display name,
        /// then by item name, both culture-sensitive, so order can differ between UI cultures.
        /// </summary>
        internal static IEnumerable<HardwareDistributionMember> SortMembers(IEnumerable<HardwareDistributionMember> members)
        {
            return members.OfType<NonProjectDistributionMember>()
                          .OrderBy(x => NonProjectHardwareItemInfo.GetDisplayName(x.ItemType), StringComparer.CurrentCulture)
                          .ThenBy(x => x.ItemName, StringComparer.CurrentCulture);
        }

        #region PropertySymbols

        /// <summary>
        /// The symbol for <see cref="ItemName"/>.
        /// </summary>
        public static readonly PropertySymbol ItemNamePropertySymbol = Element.ExposeStaticProperty<NonProjectDistributionMember>(
            nameof(ItemName),
            obj => obj.ItemName,
            (obj, value) => obj.ItemName = (string)value,
            PropertySerializers.StringSerializer,
            defaultValue: string.Empty);

        /// <summary>
        /// The symbol for <see cref="ItemType"/>.
        /// </summary>
        public static readonly PropertySymbol ItemTypePropertySymbol = Element.ExposeStaticProperty<NonProjectDistributionMember>(
            nameof(ItemType),
            obj => obj.ItemType,
            (obj, value) => obj.ItemType = (Guid)value,
            PropertySerializers.GuidSerializer,
            defaultValue: Guid.Empty);

        #endregion
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Restricted.SystemDesigner.Resources;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// Represents information about a hardware item that doesn't have a persistent identity stamp.
    /// </summary>
    /// <remarks>
    /// Most hardware items will be implementing special diagram objects that have persistent identity stamps, so their identity
    /// will be persisted at runtime via the system ID and it's possible to correlate with a corresponding
    /// <see cref="LegacyHardwareNodeInfo"/>. This class is used as a special case for non-legacy content types that don't implement
    /// persistent identity stamps (ex. IVI Driver Sessions, DAQmx Tasks, etc). This is not extremely accurate - the name can
    /// change and different items of the same type can run at runtime simultaneously, but it gives us the best effort information
    /// we can get on targets running older operating systems.
    /// </remarks>
    public class NonProjectHardwareItemInfo
    {
        /// <summary>
        /// These GUIDs are the item type keys for the display name table below. Adding a type takes
        /// both a constant and an entry in that table.
        /// </summary>
        internal static readonly Guid IviDriverSessionType = new Guid("D6B12531-B119-48E9-925E-9D65AE3AA3B3");
        internal static readonly Guid IviLogicalNameType = new Guid("90F9BF5B-DC0A-4A16-B1E3-0772742BD0C8");
        internal static readonly Guid DaqGlobalChannelType = new Guid("4861B1BE-BFA3-3A27-BB54-C9FAA2C28C12");
        internal static readonly Guid DaqRtsiCableType = new Guid("534F42D1-D94C-394B-2203-BE3A94D12CC9");
        internal static readonly Guid DaqScaleLinearPolyType = new Guid("21D1E663-560A-3C9B-BA68-B33D24531745");
        internal static readonly Guid DaqScaleMapTableType = new Guid("25D990C9-4082-3F71-2922-B7DC89BF01CC");
        internal static readonly Guid DaqTaskType = new Guid("FAD58BD6-7C81-3FA5-892D-F57D8D08E76C");
        internal static readonly Guid RioPortType = new Guid("A7CC70CE-A80D-4A90-83E5-81769BB891D4");
        internal static readonly Guid RioSecurityType = new Guid("2A83B49E-F2A6-4851-BB9E-93877DCABF92");
        internal static readonly Guid SwitchExecutiveType = new Guid("0213783B-6407-4CD2-A32E-17FE659B8F6B");
        internal static readonly Guid VisaGeneralType = new Guid("150D4DDC-477C-4FD4-A61C-6B3969EB8306");
        internal static readonly Guid VisaPortType = new Guid("CC2C5425-882D-4812-9A6E-04FBBCF7E303");
        internal static readonly Guid VisaSecurityType = new Guid("F4B3321E-A5C7-463B-A87B-6EE85794553A");

        /// <summary>
        /// Types missing from this table get an empty display name and are dropped by
        /// FilterAndSortItems. Both DAQ scale types map to the same display name.
        /// </summary>
        private static readonly IReadOnlyDictionary<Guid, string> _distributableMaxTypes = new Dictionary<Guid, string>
        {
            { IviDriverSessionType, LocalizedStrings.DistributableItem_IviDriverSession },
            { IviLogicalNameType, LocalizedStrings.DistributableItem_IviLogicalName },
            { DaqGlobalChannelType, LocalizedStrings.DistributableItem_DaqGlobalChannel },
            { DaqRtsiCableType, LocalizedStrings.DistributableItem_DaqRtsiCable },
            { DaqScaleLinearPolyType, LocalizedStrings.DistributableItem_DaqScale },
            { DaqScaleMapTableType, LocalizedStrings.DistributableItem_DaqScale },
            { DaqTaskType, LocalizedStrings.DistributableItem_DaqTask },
            { RioPortType, LocalizedStrings.DistributableItem_RioPort },
            { RioSecurityType, LocalizedStrings.DistributableItem_RioSecurity },
            { SwitchExecutiveType, LocalizedStrings.DistributableItem_SwitchExecutive },
            { VisaGeneralType, LocalizedStrings.DistributableItem_VisaGeneral },
            { VisaPortType, LocalizedStrings.DistributableItem_VisaPort },
            { VisaSecurityType, LocalizedStrings.DistributableItem_VisaSecurity }
        };

        /// <summary>
        /// Initializes a new instance of the <see cref="NonProjectHardwareItemInfo"/> class.
        /// </summary>
        /// <param name="itemType">Returns the non-project item type.</param>
        /// <param name="name">Returns the name of non-project item.</param>
        public NonProjectHardwareItemInfo(Guid itemType, string name)
        {
            ItemType = itemType;
            Name = name;
        }

        /// <summary>
        /// Gets the name of the item, e.g. Global Channel 2.
        /// </summary>
        public string Name { get; }

        /// <summary>
        /// Gets the item type, as a namespace path <see cref="Guid"/>.
        /// </summary>
        public Guid ItemType { get; }

        /// <summary>
        /// Gets the display name of the given <see cref="ItemType"/>, e.g. DAQmx Global Channel or VISA Port.
        /// </summary>
        public string ItemTypeDisplayName => GetDisplayName(ItemType);

        /// <summary>
        /// Gets the display name of the given <see cref="ItemType"/>, e.g. DAQmx Global Channel or VISA Port.
        /// </summary>
        /// <param name="itemType">The item type.</param>
        public static string GetDisplayName(Guid itemType)
        {
            // Unknown types return string.Empty instead of throwing.
            return _distributableMaxTypes.TryGetValue(itemType, out var name) ? name : string.Empty;
        }

        /// <summary>
        /// Items are sorted by display name first, then by item name. For example, two DAQ tasks
        /// named B and A come out as A, B, grouped after any type whose display name sorts earlier.
        /// Sorting uses the current culture's string comparison.
        /// </summary>
        internal static IEnumerable<NonProjectHardwareItemInfo> FilterAndSortItems(IEnumerable<NonProjectHardwareItemInfo> items)
        {
            return items
                .Where(x => _distributableMaxTypes.ContainsKey(x.ItemType))
                .OrderBy(x => x.ItemTypeDisplayName)
                .ThenBy(x => x.Name);
        }
    }
}

using NationalInstruments.SystemApi.SystemManagement;

namespace NationalInstruments.SystemApi.SystemManagement
{
    /// <summary>
    /// A class containing utilities for ISystemApiHardwareManager instances
    /// </summary>
    public static class HardwareManagerUtilities
    {
        /// <summary>
        /// Tag for the Guid item identifier stored in every hardware item bag.
        /// </summary>
        private static readonly AttributeTag _hardwareManagerItemIdTag = new AttributeTag(218103808, PropertyType.Guid);

        /// <summary>
        /// Gets the resource identifier from a resource bag.
        /// </summary>
        /// <param name="bag">A <see cref="IReadOnlyPropertyBag"/> which is the resource from which to extract the resource identifier.</param>
        public static System.Guid GetResourceIdentifier(IReadOnlyPropertyBag bag)
        {
            // The cast throws if the bag lacks the tag or holds a non-Guid value.
            return (System.Guid)bag[_hardwareManagerItemIdTag];
        }
    }
}

/*
 * Checks the property-bag rules IsUnidentifiedChassis and IsThirdParty on bags from Bag. Bag
 * always sets the model, bus type, vendor and NI flag, and sets the slot count only when one is
 * given.
 */
using NationalInstruments.Pxi.Platform.SystemManagement;
using NationalInstruments.SystemApi;
using Xunit;

namespace NationalInstruments.Pxi.Platform.Tests
{
    /// <summary>
    /// The discovery services' rules over a found resource's property bag.
    /// </summary>
    public class PxiDiscoveryBagRulesTests
    {
        private static PropertyBag Bag(string model, int? slots, string vendor, bool isProductNI)
        {
            var bag = new PropertyBag();
            bag.SetProperty(AttributeTag.ModelName, model, false);
            // A null slot count leaves the slot tag unset, which the test keeps apart from an
            // explicit 0.
            if (slots.HasValue)
            {
                bag.SetProperty(AttributeTag.ProvidesNumSlots, slots.Value, false);
            }
            bag.SetProperty(AttributeTag.ProvidesBusType, 1, false);
            bag.SetProperty(AttributeTag.VendorName, vendor, false);
            bag.SetProperty(AttributeTag.IsProductNI, isProductNI, false);
            return bag;
        }

        [Fact]
        public void AnUnidentifiedChassisNeedsAnExplicitZeroSlotCount_AThirdPartyResourceMustNotFlagItselfAsNI()
        {
            // The same model name counts as unidentified only with the slot tag present and 0;
            // with the tag missing it does not.
            Assert.True(Bag("Unidentified Chassis", 0, "Acme", false).IsUnidentifiedChassis());
            Assert.False(Bag("Unidentified Chassis", null, "Acme", false).IsUnidentifiedChassis());

            // With the vendor unchanged, only the NI product flag decides third-party status.
            Assert.True(Bag("X", 4, "Acme", false).IsThirdParty());
            Assert.False(Bag("X", 4, "Acme", true).IsThirdParty());
        }
    }
}

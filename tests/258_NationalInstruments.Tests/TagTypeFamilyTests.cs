using NationalInstruments.DataComms.DataTypes;
using NationalInstruments.DataTypes;
using Xunit;

namespace NationalInstruments.DataComms.Tests
{
    /// <summary>
    /// A tag reference specialized to an element type still belongs to its generic family, and only to its own:
    /// an endpoint is no configuration, and a plain type is neither.
    /// </summary>
    public class TagTypeFamilyTests
    {
        [Fact]
        public void ASpecializedTagTypeIsKnownByItsOwnGenericFamily()
        {
            var endpoint = TagInterfaces.TagEndpointGenericType.SpecializeReferenceType(PFTypes.Int32);
            var configuration = TagInterfaces.TagConfigurationGenericType.SpecializeReferenceType(PFTypes.Double);

            Assert.True(endpoint.IsTagEndpointGeneric());
            Assert.True(configuration.IsTagConfigurationGeneric());
            Assert.False(configuration.IsTagEndpointGeneric());
            Assert.False(TagInterfaces.TagEndpointType.IsTagEndpointGeneric());
            Assert.True(endpoint.IsDataCommsWithGenericType());
            Assert.False(PFTypes.Int32.IsDataCommsWithGenericType());
        }
    }
}

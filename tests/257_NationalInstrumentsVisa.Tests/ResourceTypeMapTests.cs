/*
 * Checks which session class ResourceTypeMap picks for an interface type and a resource-class
 * string, for listed pairs and for the fallback.
 */
using Ivi.Visa;
using NationalInstruments.Visa.Internal;
using Xunit;

namespace NationalInstruments.Visa.Tests
{
    /// <summary>The session class chosen for a parsed resource name (interface type and resource class).</summary>
    public class ResourceTypeMapTests
    {
        [Fact]
        public void GetResourceType_MapsInterfaceAndClassToTheSessionClass()
        {
            Assert.Equal(typeof(UsbRaw), ResourceTypeMap.GetResourceType(HardwareInterfaceType.Usb, "RAW"));
            Assert.Equal(typeof(TcpipSocket), ResourceTypeMap.GetResourceType(HardwareInterfaceType.Tcp, "SOCKET"));
            Assert.Equal(typeof(GpibInterface), ResourceTypeMap.GetResourceType(HardwareInterfaceType.Gpib, "INTFC"));
            Assert.Equal(typeof(PxiMemory), ResourceTypeMap.GetResourceType(HardwareInterfaceType.Pxi, "MEMACC"));
        }

        [Fact]
        public void GetResourceType_ForAPairItDoesNotList_FallsBackToThePlainSession()
        {
            // Serial with SOCKET is not a listed pair, and a null class matches none, so both give
            // the plain Session class.
            Assert.Equal(typeof(Session), ResourceTypeMap.GetResourceType(HardwareInterfaceType.Serial, "SOCKET"));
            Assert.Equal(typeof(Session), ResourceTypeMap.GetResourceType(HardwareInterfaceType.Usb, null));
        }
    }
}

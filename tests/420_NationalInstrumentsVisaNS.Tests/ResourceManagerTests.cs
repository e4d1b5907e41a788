/*
 * Checks that, with no native VISA library present, finding resources, opening a resource and
 * constructing a TCP/IP socket session each fail with DllNotFoundException. It also checks how
 * ResourceIdentifier matches an interface type and a resource class.
 */
using System;
using NationalInstruments.VisaNS;
using NationalInstruments.VisaNS.Internal;
using Xunit;

namespace NationalInstruments.VisaNS.Tests
{
    /// <summary>Finding and opening resources where no native VISA library is installed, and matching resources to session types.</summary>
    public class ResourceManagerTests
    {
        [Fact]
        public void FindResources_WithoutVisaLibrary_ReportsTheMissingLibraryWithTheLoadFailureInside()
        {
            // The resource-name editor of part 226 lists resources through this call.
            var exception = Assert.Throws<DllNotFoundException>(() => ResourceManager.GetLocalManager().FindResources("?*"));

            // The outer exception names the missing library and wraps the original load failure as
            // its inner exception.
            Assert.Contains("NI-VISA library cannot be found", exception.Message);
            Assert.IsType<DllNotFoundException>(exception.InnerException);
        }

        [Fact]
        public void OpenAndSessionConstructors_WithoutVisaLibrary_FailWhileParsingTheResource()
        {
            Assert.Throws<DllNotFoundException>(() => ResourceManager.GetLocalManager().Open("GPIB0::1::ALRIREN"));
            Assert.Throws<DllNotFoundException>(() => new TcpipSocket("TCPIP0::localhost::5025::SOCKET"));
        }

        [Fact]
        public void ResourceIdentifier_MatchesTheInterfaceTypeAndTheClassWithoutRegardToCase()
        {
            var identifier = new ResourceIdentifier(typeof(TcpipSocket), HardwareInterfaceType.Tcpip, ResourceIdentifier.Socket);

            // The class comparison ignores case; a different interface type, a different class or
            // a null class each fail the match.
            Assert.True(identifier.IsMatch(HardwareInterfaceType.Tcpip, "socket"));
            Assert.False(identifier.IsMatch(HardwareInterfaceType.Gpib, "SOCKET"));
            Assert.False(identifier.IsMatch(HardwareInterfaceType.Tcpip, ResourceIdentifier.Alriren));
            Assert.False(identifier.IsMatch(HardwareInterfaceType.Tcpip, null));
        }
    }
}

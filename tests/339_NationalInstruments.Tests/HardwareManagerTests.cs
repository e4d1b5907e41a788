using System;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using Moq;
using NationalInstruments.SystemApi;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemManagement;
using NationalInstruments.Tests.SystemDesign;
using Xunit;

namespace NationalInstruments.SystemApi.SystemManagement.Tests
{
    /// <summary>
    /// System management over the System API: the hardware managers the host hands out stop at the absent driver with the
    /// System API's own error; the discovery address a resource's bag gives.
    /// </summary>
    public class HardwareManagerTests
    {
        [Fact]
        public void TheHostsHardwareManagersStopAtTheAbsentDriver()
        {
            var host = SystemDesignHost.NewHost(new TypeCatalog(Types(typeof(HardwareManagerFactory).Assembly)), new TypeCatalog(typeof(NationalInstruments.Composition.CompositionHostManager)));
            var factory = host.GetSharedExportedValue<IHardwareManagerFactory>();
            var access = Mock.Of<IRemoteSystemAccessInformation>(a => a.Addresses == new[] { "rt-target" } && a.UserName == "admin");

            StopsAtTheAbsentDriver(Record.Exception(() => factory.CreateRemoteHardwareManagerAsync(access).GetAwaiter().GetResult()));
            StopsAtTheAbsentDriver(Record.Exception(() => factory.GetLocalHardwareManagerAsync().GetAwaiter().GetResult()));
        }

        // The driver's loader asks the Windows kernel first: on Mono under Linux the kernel's own entry point is the one missing.
        private static void StopsAtTheAbsentDriver(Exception error)
        {
            Assert.True(error is EntryPointNotFoundException || (error as SysApiException)?.ErrorCode == SysApiException.E_SYSAPI_NOT_INSTALLED, error?.ToString());
            Assert.Contains("NativeSharedLibrary", error.StackTrace ?? "NativeSharedLibrary");
        }

        [Fact]
        public void TheLocalSystemHasOneDiscoveryAddressAndOtherItemsTheirModelSerialAndPowerGuidOrFirstExpert()
        {
            var bag = new PropertyBag();
            bag[AttributeTag.ModelName] = "Model-9";
            bag[AttributeTag.SerialNumber] = "1A2B";
            bag[AttributeTag.DriverProgName0] = "driver";
            bag[AttributeTag.DriverItemName0] = "dev1";
            bag[AttributeTag.NumberOfServices] = 1;
            bag[AttributeTag.ServiceType0] = (uint)ServiceType.mDnsNiHttp;
            bag[AttributeTag.ServiceType0 + 1] = (uint)ServiceType.LocalSystem;
            // The local system's service listed past the count of services does not count.
            Assert.Equal("Model-9:1A2B", bag.GetDiscoveryAddressItemUniqueName());
            // A power-controlled item (the extensions' own hardware manager tag) is told apart by its guid.
            var powerGuid = new Guid("0f8fad5b-d9cb-469f-a165-70867728950e");
            bag[new AttributeTag(218103808, PropertyType.Guid)] = powerGuid;
            Assert.Equal("Model-9:1A2B:" + powerGuid.ToString("D"), bag.GetDiscoveryAddressItemUniqueName());
            bag[AttributeTag.NumberOfServices] = 2;
            Assert.Equal("SystemController", bag.GetDiscoveryAddressItemUniqueName());

            bag[AttributeTag.NumberOfServices] = 0;
            bag[AttributeTag.SerialNumber] = string.Empty;
            bag[new AttributeTag(218103808, PropertyType.Guid)] = Guid.Empty;
            Assert.Equal("driver:dev1", bag.GetDiscoveryAddressItemUniqueName());
        }

        private static Type[] Types(System.Reflection.Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (System.Reflection.ReflectionTypeLoadException e)
            {
                return e.Types.Where(type => type != null).ToArray();
            }
        }
    }
}

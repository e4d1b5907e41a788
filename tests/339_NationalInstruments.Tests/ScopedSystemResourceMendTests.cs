/*
 * Builds the local discovery back end over a mocked hardware manager, refreshes it so that it
 * finds one resource whose single service has the real-time platform role type, and then raises a
 * resources update that lists that resource in its third list. The back end must report that
 * resource as its system resource after the refresh, and after the update it must report no
 * resources and a null system resource.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.Threading.Tasks;
using Moq;
using NationalInstruments.SystemManagement;
using Xunit;

namespace NationalInstruments.SystemApi.SystemManagement.Tests
{
    /// <summary>
    /// The local back end's system resource follows the resource that provides the real-time platform role.
    /// </summary>
    public class ScopedSystemResourceMendTests
    {
        [Fact]
        public void TheSystemResourceIsClearedWhenThePlatformRoleResourceIsRemoved()
        {
            // The bag describes exactly one service, count 1 at slot 0, whose type is the platform
            // role; the service type is stored as a uint.
            var bag = new PropertyBag();
            bag[AttributeTag.DriverProgName0] = "rtdriver";
            bag[AttributeTag.NumberOfServices] = 1;
            bag[AttributeTag.ServiceType0] = (uint)ServiceType.CfpRtPlatformRole;
            var platform = new SystemApiResource(Guid.NewGuid().ToString(), bag);

            // The System API driver is absent here: its hardware manager is the one piece given in place.
            var hardwareManager = new Mock<IHardwareManager>();
            // Only the search with false is set up, and it returns just the platform resource.
            hardwareManager.Setup(m => m.SearchForResourcesAsync(false)).Returns(Task.FromResult<IEnumerable<SystemApiResource>>(new[] { platform }));
            var factory = Mock.Of<IHardwareManagerFactory>(f => f.GetLocalHardwareManagerAsync() == Task.FromResult(hardwareManager.Object));
            var host = NationalInstruments.Composition.CompositionHost.InitializeNew(new TypeCatalog(typeof(NationalInstruments.Composition.CompositionHost)));
            // The back end type is fetched by name from the assembly of HardwareManagerFactory and
            // built from the composition host, the factory and a null third argument.
            var backEndType = typeof(HardwareManagerFactory).Assembly.GetType("NationalInstruments.SystemApi.SystemManagement.LocalSystemApiDiscoveryBackEnd");
            using (var backEnd = (DiscoveryBackEndBase<SystemApiResource>)Activator.CreateInstance(backEndType, host, factory, null))
            {
                // The refresh is blocked on, so the first assertion sees the search result.
                backEnd.RefreshAsync().GetAwaiter().GetResult();
                Assert.Same(platform, ((ISystemApiBackEnd)backEnd).SystemResource);

                // Raise fires ResourcesUpdated on the mock; the platform resource is the only
                // entry, and it is in the third list.
                hardwareManager.Raise(m => m.ResourcesUpdated += null, new HardwareManagerUpdateEventArgs(
                    Array.Empty<SystemApiResource>(), Array.Empty<SystemApiResource>(), new[] { platform }, Array.Empty<SystemApiResource>()));
                Assert.Empty(backEnd.Resources);
                Assert.Null(((ISystemApiBackEnd)backEnd).SystemResource);
            }
        }
    }
}

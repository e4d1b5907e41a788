/*
 * Drives the VISA runtime through its real entry points on a machine without the native VISA or
 * hardware manager libraries, so each job is checked up to the point where it stops or ends
 * quietly. A container built from four types feeds NameControlProviderProxy, whose queries must
 * fail when the hardware manager library loads. A GPIB rescan must come back already completed.
 * Most of the file checks VisaPropertyBagUtilities against bags made by Resource and instance data
 * made by Instance. InlineActivityManager is placed in the catalog as the
 * IScheduledActivityManager export, and every scheduling member of it throws.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Restricted.Visa.Runtime;
using NationalInstruments.SystemApi;
using NationalInstruments.Visa.Runtime;
using Xunit;

namespace NationalInstruments.Visa.Runtime.Tests
{
    /// <summary>
    /// The VISA runtime as the runtime panel joins it: the provider found by its export and asked through the name control
    /// proxy, the filter rules a VISA resource's configuration is held to, and where the missing drivers stop each job.
    /// </summary>
    public class VisaRuntimeTests
    {
        [Fact]
        public async Task TheRuntimeNameControlFindsTheVisaProviderAndStopsAtTheHardwareDriver()
        {
            // The container is limited to these four types, and the using block disposes it, along
            // with its shared parts such as the session manager queried at the end.
            using (var host = CompositionHost.InitializeNew(new TypeCatalog(
                typeof(CompositionHost), typeof(VisaApplicationNameControlProvider), typeof(NativeSessionManager), typeof(InlineActivityManager))))
            {
                // Target describes a local target with an empty system id, no address and
                // ApplicationReference.None; the proxy receives the provider exports together with
                // their metadata.
                var proxy = new NameControlProviderProxy(new Target(), host.GetExports<INameControlProvider, INameControlProviderMetadata>());
                // The comparison is against a one-element array, so a second namespace from any
                // provider in the catalog would fail it.
                Assert.Equal(new[] { "Visa" }, proxy.SupportedUdrNamespaces);

                var instruments = Instance(VisaRefnumInformation.AlrirenClassName);
                // A fresh proxy reports a change before anything has been fetched, so the fetch
                // below goes through to the provider.
                Assert.True(proxy.HaveResourcesChanged(instruments));

                // The resources come from the hardware manager, whose native library is not installed here.
                var error = await Assert.ThrowsAsync<DllNotFoundException>(() => proxy.GetResourcesAsync(instruments));
                // The message must name the hardware management library, which places the failure
                // at that native load and not in the proxy.
                Assert.Contains("niSysHwMgmt", error.Message);
                // Refresh for a PXI backplane instance reaches the same native library and throws
                // synchronously, not through a task.
                Assert.Throws<DllNotFoundException>(() => proxy.Refresh(Instance(VisaRefnumInformation.PxiBackplaneClassName)));

                // The designer's provider imports the same session manager: without the VISA library no session is open.
                Assert.Empty(host.GetSharedExportedValue<ISessionManager>().GetOpenSessionNames(ApplicationReference.Current));
            }
        }

        [Fact]
        public void TheGpibRescanEndsQuietlyWithoutTheVisaLibrary()
        {
            // The rescan moves to the background at its low priority; at that priority the test thread continues inline.
            var priority = PrioritizedTaskSchedulerManager.CurrentThreadAsyncPriority;
            // The priority is stored per thread, so only code started from this thread sees
            // LowBackground.
            PrioritizedTaskSchedulerManager.CurrentThreadAsyncPriority = AsyncTaskPriority.LowBackground;
            try
            {
                // Status is read at once, without awaiting, so the returned task must already have
                // run to completion with no fault from the missing VISA library.
                Assert.Equal(TaskStatus.RanToCompletion, GpibRefreshHelper.RefreshGpibInstrumentsAsync(new InlineActivityManager()).Status);
            }
            finally
            {
                // Restored in finally so a failed assertion does not leave this thread at
                // LowBackground for later tests.
                PrioritizedTaskSchedulerManager.CurrentThreadAsyncPriority = priority;
            }
        }

        [Fact]
        public void AResourceIsReadFromTheVisaDriversEntryAndNamedByItsAlias()
        {
            // Resource stores the VISA driver as entry 1 behind an entry 0 whose item name is
            // "unused".
            var bag = Resource("GPIB0::5::INSTR", "scope", AttrBusType.Gpib);
            // The result is the VISA entry's item name and not "unused", so DriverItemName0 is
            // read at the VISA driver's index rather than at index 0.
            Assert.Equal("GPIB0::5::INSTR", VisaPropertyBagUtilities.GetVisaString(bag, AttributeTag.DriverItemName0));
            Assert.True(VisaPropertyBagUtilities.IsVisaResource(bag));

            var instruments = Instance(VisaRefnumInformation.AlrirenClassName);
            // Under the default alias mode the filter name is the alias: "scope", not the resource
            // string.
            Assert.Equal("scope", VisaPropertyBagUtilities.GetVisaResourceNameForFilter(bag, instruments));
            // With IncludeDetectedResourcesWithoutAliases the same bag is named by its item name,
            // "GPIB0::5::INSTR".
            instruments[VisaRefnumInformation.LimitAliasesAndResourcesKey] = LimitAliasesAndResources.IncludeDetectedResourcesWithoutAliases;
            Assert.Equal("GPIB0::5::INSTR", VisaPropertyBagUtilities.GetVisaResourceNameForFilter(bag, instruments));
            // A resource without an alias falls back to its item name under the default mode.
            Assert.Equal("ASRL1::INSTR", VisaPropertyBagUtilities.GetVisaResourceNameForFilter(Resource("ASRL1::INSTR", null, AttrBusType.Serial), Instance(VisaRefnumInformation.AlrirenClassName)));

            // Another driver's item, or one that VISA lists with no name, is no VISA resource.
            var other = new PropertyBag();
            // A single driver whose program name is not the VISA driver's: there is no VISA entry
            // to read from.
            other[AttributeTag.NumberOfDrivers] = 1;
            other[AttributeTag.DriverProgName0] = "ni-daqmx";
            other[AttributeTag.DriverItemName0] = "Dev1";
            Assert.Null(VisaPropertyBagUtilities.GetVisaString(other, AttributeTag.DriverItemName0));
            Assert.False(VisaPropertyBagUtilities.IsVisaResource(other));
            // An empty item name on the VISA entry is enough for rejection.
            Assert.False(VisaPropertyBagUtilities.IsVisaResource(Resource(string.Empty, null, AttrBusType.Usb)));
            // A null bag gives false instead of an exception, unlike the filter in the test after
            // next.
            Assert.False(VisaPropertyBagUtilities.IsVisaResource(null));
        }

        [Fact]
        public void TheFilterFollowsTheAliasModeTheClassAndTheInterfaceLimits()
        {
            var gpib = Resource("GPIB0::5::INSTR", "scope", AttrBusType.Gpib);
            var instruments = Instance(VisaRefnumInformation.AlrirenClassName);
            // With no filter keys set, an aliased GPIB device passes.
            Assert.True(VisaPropertyBagUtilities.DoesVisaResourceMatchFilter(gpib, instruments));

            // Interface limits: only the kinds switched on pass.
            instruments[VisaRefnumInformation.LimitInterfaceTypesKey] = true;
            // Once interface limits are on, any interface whose key is not set is excluded, GPIB
            // included.
            Assert.False(VisaPropertyBagUtilities.DoesVisaResourceMatchFilter(gpib, instruments));
            Assert.False(VisaPropertyBagUtilities.DoesInstanceSupportGpibInstruments(instruments));
            // Only the GPIB key is turned on, so LAN is still refused two lines below.
            instruments[VisaRefnumInformation.GpibAlrirenKey] = true;
            Assert.True(VisaPropertyBagUtilities.DoesVisaResourceMatchFilter(gpib, instruments));
            Assert.True(VisaPropertyBagUtilities.DoesInstanceSupportGpibInstruments(instruments));
            Assert.False(VisaPropertyBagUtilities.DoesVisaResourceMatchFilter(Resource("TCPIP0::host::INSTR", null, AttrBusType.Lan), instruments));

            // Without resources lacking an alias, only aliased ones pass.
            var withoutAlias = Resource("USB0::1::INSTR", null, AttrBusType.Usb);
            var aliasedOnly = Instance(VisaRefnumInformation.AlrirenClassName);
            // AliasForDetectedResources without the show-without-alias flag that FilterDefault
            // carries.
            aliasedOnly[VisaRefnumInformation.LimitAliasesAndResourcesKey] = LimitAliasesAndResources.AliasForDetectedResources;
            Assert.False(VisaPropertyBagUtilities.DoesVisaResourceMatchFilter(withoutAlias, aliasedOnly));
            Assert.True(VisaPropertyBagUtilities.DoesVisaResourceMatchFilter(gpib, aliasedOnly));

            // For detected resources an item must be a device or a chassis; configured aliases pass as they are.
            var configured = Resource("GPIB0::7::INSTR", "dmm", AttrBusType.Gpib, isDevice: false);
            // Default instance data treats items as detected resources, so the non-device item is
            // refused even though it has an alias.
            Assert.False(VisaPropertyBagUtilities.DoesVisaResourceMatchFilter(configured, Instance(VisaRefnumInformation.AlrirenClassName)));
            var allConfigured = Instance(VisaRefnumInformation.AlrirenClassName);
            allConfigured[VisaRefnumInformation.LimitAliasesAndResourcesKey] = LimitAliasesAndResources.AllConfiguredAliasesForClass;
            // AllConfiguredAliasesForClass lets the same item through without the
            // device-or-chassis check.
            Assert.True(VisaPropertyBagUtilities.DoesVisaResourceMatchFilter(configured, allConfigured));

            // A backplane class lists the items providing its bus; instruments provide none; other classes list nothing.
            var pxiChassis = Resource("PXI0::1::BACKPLANE", "chassis", AttrBusType.Unknown, providesBus: AttrBusType.Pxi);
            Assert.True(VisaPropertyBagUtilities.DoesVisaResourceMatchFilter(pxiChassis, Instance(VisaRefnumInformation.PxiBackplaneClassName)));
            Assert.False(VisaPropertyBagUtilities.DoesVisaResourceMatchFilter(pxiChassis, Instance(VisaRefnumInformation.VxiBackplaneClassName)));
            Assert.False(VisaPropertyBagUtilities.DoesVisaResourceMatchFilter(pxiChassis, Instance(VisaRefnumInformation.AlrirenClassName)));
            // SessionClassName lists nothing, not even the aliased GPIB device that passes for the
            // instrument class.
            Assert.False(VisaPropertyBagUtilities.DoesVisaResourceMatchFilter(gpib, Instance(VisaRefnumInformation.SessionClassName)));
            // Backplane instances report no GPIB support, even with no interface limits set.
            Assert.False(VisaPropertyBagUtilities.DoesInstanceSupportGpibInstruments(Instance(VisaRefnumInformation.PxiBackplaneClassName)));
        }

        [Fact]
        public void TheFilterRefusesWhatIsNotVisasResourceOrInstanceData()
        {
            var gpib = Resource("GPIB0::5::INSTR", "scope", AttrBusType.Gpib);
            // The class name is right, but the namespace is not VISA's, which is enough for the
            // filter to refuse it.
            var notVisa = new InstanceDataDictionary { UdrNamespace = "Streams", UdrClass = VisaRefnumInformation.AlrirenClassName };
            Assert.Throws<ArgumentException>(() => VisaPropertyBagUtilities.DoesVisaResourceMatchFilter(gpib, notVisa));
            // Null instance data gives exactly ArgumentException; xUnit's Throws does not accept a
            // derived type.
            Assert.Throws<ArgumentException>(() => VisaPropertyBagUtilities.GetVisaResourceNameForFilter(gpib, null));
            // An empty bag throws here, while IsVisaResource returns false for a null bag.
            Assert.Throws<ArgumentException>(() => VisaPropertyBagUtilities.DoesVisaResourceMatchFilter(new PropertyBag(), Instance(VisaRefnumInformation.AlrirenClassName)));
        }

        [Fact]
        public void TheAliasModeAndTheWithoutAliasFlagAreSetApart()
        {
            // FilterDefault packs the AliasForDetectedResources mode together with the
            // show-without-alias flag in one value.
            var mode = LimitAliasesAndResources.FilterDefault;
            Assert.Equal(LimitAliasesAndResources.AliasForDetectedResources, mode.GetAliasMode());
            Assert.True(mode.GetShowResourcesWithoutAlias());

            // Clearing the flag leaves exactly the bare mode value, and setting it again gives
            // FilterDefault back.
            var noWithout = mode.SetShowResourcesWithoutAlias(false);
            Assert.Equal(LimitAliasesAndResources.AliasForDetectedResources, noWithout);
            Assert.Equal(mode, noWithout.SetShowResourcesWithoutAlias(true));

            // Replacing the mode keeps the flag, so the new value still shows resources without
            // aliases.
            var replaced = mode.SetAliasMode(LimitAliasesAndResources.AllConfiguredAliasesForClass);
            Assert.Equal(LimitAliasesAndResources.AllConfiguredAliasesForClass, replaced.GetAliasMode());
            Assert.True(replaced.GetShowResourcesWithoutAlias());
        }

        private static InstanceDataDictionary Instance(string udrClass)
        {
            // Only namespace and class are set, so every filter option comes from its default.
            return new InstanceDataDictionary { UdrNamespace = VisaRefnumInformation.Namespace, UdrClass = udrClass };
        }

        /// <summary>
        /// A hardware item as the System API lists it: the VISA driver second of two, with its item name and alias.
        /// </summary>
        private static PropertyBag Resource(string name, string alias, AttrBusType connectsTo, bool isDevice = true, AttrBusType providesBus = AttrBusType.Unknown)
        {
            var bag = new PropertyBag();
            // Two driver entries; the readers must pick the VISA one by its program name rather
            // than by position.
            bag[AttributeTag.NumberOfDrivers] = 2;
            bag[AttributeTag.DriverProgName0] = "ni-488.2";
            bag[AttributeTag.DriverItemName0] = "unused";
            // Adding 1 to the tag for entry 0 gives the same attribute for driver entry 1.
            bag[AttributeTag.DriverProgName0 + 1] = "ni-visa";
            bag[AttributeTag.DriverItemName0 + 1] = name;
            // The alias key is written only when an alias is given, so a null alias leaves the key
            // out of the bag entirely.
            if (alias != null)
            {
                bag[AttributeTag.DriverUserAlias0 + 1] = alias;
            }
            bag[AttributeTag.ItemIsDevice] = isDevice;
            // Bus types are stored as uint, the form the filter reads them in.
            bag[AttributeTag.ConnectsToBusType] = (uint)connectsTo;
            bag[AttributeTag.ProvidesBusType] = (uint)providesBus;
            return bag;
        }

        /// <summary>
        /// A local target with no identity, which is enough for the proxy to be constructed.
        /// </summary>
        private sealed class Target : INameControlTarget
        {
            public string PersistentSystemId => string.Empty;

            public string TargetAddress => null;

            public ApplicationReference TargetApplicationReference => ApplicationReference.None;
        }

        /// <summary>
        /// The host's scheduler for the tests (the program's needs the dispatcher hooks Mono lacks): no UI thread, so
        /// background continuations at the thread's own priority run inline; nothing else is scheduled.
        /// </summary>
        [Export(typeof(IScheduledActivityManager))]
        [PartCreationPolicy(CreationPolicy.Shared)]
        public sealed class InlineActivityManager : IScheduledActivityManager
        {
            /// <summary>
            /// There are never any activities, so a caller that lists them sees an empty sequence.
            /// </summary>
            public IEnumerable<ScheduledActivity> Activities => Enumerable.Empty<ScheduledActivity>();

            public bool Deferring => false;

            public bool IsShuttingDown => false;

            /// <summary>
            /// IsUIThread is false, which is what lets background continuations at the thread's own
            /// priority run inline.
            /// </summary>
            public bool IsUIThread => false;

            /// <summary>
            /// The event is declared for the interface and is never raised, since Deferring never
            /// changes.
            /// </summary>
            public event EventHandler<DeferringChangedEventArgs> DeferringChanged;

            /// <summary>
            /// Each scheduling entry point throws, so any code path that really queues work fails
            /// loudly in these tests.
            /// </summary>
            public bool Enqueue(ScheduledActivity activity) => throw new NotSupportedException();

            public Task RunActivityAsync(ScheduledActivity activity) => throw new NotSupportedException();

            public Task<TResult> RunActivityAsync<TResult>(ScheduledActivity<TResult> activity) => throw new NotSupportedException();

            public Task ForkActivityAsync(ScheduledActivity activity) => throw new NotSupportedException();

            public Task YieldWithPriorityAsync(AsyncTaskPriority priority, bool alwaysYield) => throw new NotSupportedException();

            public Task YieldToUserInputAsync(AsyncTaskPriority priority) => throw new NotSupportedException();

            public bool IncreaseActivityPriority(ScheduledActivity activity, AsyncTaskPriority priority) => throw new NotSupportedException();

            public void FlushActivities() => throw new NotSupportedException();

            public void FlushActivities(CancellationToken token) => throw new NotSupportedException();

            public void Shutdown() => throw new NotSupportedException();
        }
    }
}

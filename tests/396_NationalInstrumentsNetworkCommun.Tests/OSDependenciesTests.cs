/*
 * These tests cover the OS-level helpers: locking a critical section from another thread,
 * detecting a running service through a global named mutex, recognizing local IP addresses, and
 * ordering waveforms. The threading test relies on CriticalSection being the object the Monitor
 * locks, so a helper thread can probe it with Monitor.TryEnter.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Threading;
using NationalInstruments.NetworkCommunication.LogosXT.DSC.OSDependencies;
using Xunit;

namespace NationalInstruments.NetworkCommunication.LogosXT.DSC.Tests
{
    public class OSDependenciesTests
    {
        /// <summary>
        /// The probe runs on a new thread because Monitor is reentrant: the thread holding the
        /// guard would always get back in. Join makes the test wait for the probe and read its
        /// result only after the probe is done.
        /// </summary>
        static bool OtherThreadCanEnter(CriticalSection section)
        {
            bool entered = false;
            var thread = new Thread(() =>
            {
                entered = Monitor.TryEnter(section);
                if (entered)
                {
                    // The probe releases at once, so probing never leaves the section held.
                    Monitor.Exit(section);
                }
            });
            thread.Start();
            thread.Join();
            return entered;
        }

        [Fact]
        public void AGuardKeepsOtherThreadsOutUntilAnUnguardLetsThemIn()
        {
            var section = new CriticalSection();
            using (new CriticalSection.Guard(section))
            {
                Assert.False(OtherThreadCanEnter(section));
                // An Unguard nested inside a Guard releases the lock for its scope. Disposing it
                // takes the lock back, which is checked on the next probe.
                using (new CriticalSection.Unguard(section))
                {
                    Assert.True(OtherThreadCanEnter(section));
                }
                Assert.False(OtherThreadCanEnter(section));
            }
            Assert.True(OtherThreadCanEnter(section));
        }

        [Fact]
        public void AServiceCountsAsRunningWhileItsGlobalMutexExists()
        {
            // A Guid suffix keeps the mutex name unique, so no other process or earlier run can
            // make IsRunning true by chance.
            string name = "Test396Service" + Guid.NewGuid().ToString("N");
            Assert.False(Daemon.IsRunning(name));
            bool createdNew;
            // IsRunning reports true only while this mutex handle is open. Disposing it at the end
            // of the block makes the service count as stopped again.
            using (Functions.CreateAllAccessNamedMutex(false, name, out createdNew))
            {
                Assert.True(createdNew);
                Assert.True(Daemon.IsRunning(name));
                Assert.True(Daemon.WaitForServiceRunning(name));
            }
            Assert.False(Daemon.IsRunning(name));
            // GlobalPrefix puts "Global\" in front of the name it is given.
            Assert.Equal(@"Global\LkClassAds", Functions.GlobalPrefix(Daemon.ServiceLinkClassAds));
        }

        [Fact]
        public void OnlyThisMachinesAddressesAreLocal()
        {
            // First throws if the machine has no non-loopback unicast address, so the test needs
            // at least one real adapter address.
            IPAddress adapterAddress = NetworkInterface.GetAllNetworkInterfaces()
                .SelectMany(adapter => adapter.GetIPProperties().UnicastAddresses)
                .Select(unicast => unicast.Address)
                .First(address => !IPAddress.IsLoopback(address));

            Assert.True(NetworkFunctions.IsComputerLocal(IPAddress.Loopback));
            Assert.True(NetworkFunctions.IsComputerLocal(adapterAddress));
            Assert.False(NetworkFunctions.IsComputerLocal(IPAddress.Parse("192.0.2.1")));
        }

        [Fact]
        public void WaveformsOrderByStartStepSamplesThenAttributes()
        {
            var start = new AbsTime(10);
            var plain = new WaveformWrapper<int>(new[] { 1, 2 }, start, 0.5, null);
            var tagged = new WaveformWrapper<int>(new[] { 1, 2 }, start, 0.5, new FlexData("unit", FlexDataType.Utf16String));

            // With start, step and samples all equal, null attributes sort below present ones.
            Assert.True(plain < tagged);
            Assert.True(tagged == new WaveformWrapper<int>(new[] { 1, 2 }, start, 0.5, new FlexData("unit", FlexDataType.Utf16String)));
            // Samples compare element by element: [1, 3] is above [1, 2] even though the
            // attributes are compared later.
            Assert.True(new WaveformWrapper<int>(new[] { 1, 3 }, start, 0.5, null) > tagged);
            // The shorter sample array [9] sorts first despite its larger element, so length is
            // compared before element values.
            Assert.True(new WaveformWrapper<int>(new[] { 9 }, start, 0.5, null) < plain);
            // A start of 9 beats a start of 10 before the samples are looked at.
            Assert.True(new WaveformWrapper<int>(new[] { 9, 9 }, new AbsTime(9), 0.5, null) < plain);
        }
    }
}

/*
 * Checks the plug-in's handling of driver errors and the factory it exports. One part covers which
 * driver codes change the monitor mode. Another covers how the factory's translator turns a driver
 * exception into a titled message or into nothing. The last covers the metadata and demo-mode
 * device the composition container finds. Driver errors come from one helper and are often wrapped
 * as an inner exception, so each check depends on the code being found below the outer exception.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using Ivi.Driver;
using NationalInstruments.InstrumentFramework.Debug;
using NationalInstruments.InstrumentFramework.MICapabilities.Common;
using NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal;
using NationalInstruments.InstrumentFramework.SelbeDor.Internal;
using Xunit;

namespace NationalInstruments.InstrumentFramework.SelbeDor.Tests
{
    /// <summary>How the plug-in sorts driver errors, what it shows for them, and what it exports to the host.</summary>
    public class ErrorRuleTests
    {
        /// <summary>
        /// These are the two codes the tests name. -1074000000 serves as a negative code that no
        /// rule lists, and 1073479729 as a positive warning code.
        /// </summary>
        private const int InvalidSessionHandle = -1074097834;
        private const int MxsStorage = -201232;

        /// <summary>
        /// The error code is passed to the exception and also embedded in its message.
        /// </summary>
        private static Exception Driver(int code) => new IviCDriverException("driver error " + code, code);

        [Theory]
        [InlineData(InvalidSessionHandle, MonitorModeExceptionFlags.DoNotRethrow | MonitorModeExceptionFlags.RequiresMonitorModeChange)]
        [InlineData(-1074000000, MonitorModeExceptionFlags.None)]
        [InlineData(1073479729, MonitorModeExceptionFlags.None)]
        public void ListedMonitorModeErrorsAreSuppressedAndChangeTheMode(int code, MonitorModeExceptionFlags flags)
        {
            // The code is found in a wrapped driver exception too.
            var operations = new DriverOperations(new FakeDeviceManager(), null, null);
            // The code sits only in the inner exception. Only the InvalidSessionHandle row expects
            // both flags; the other negative code and the positive code expect None.
            Assert.Equal(flags, operations.GetFlagsForMonitorModeException(new InvalidOperationException("wrapped", Driver(code))));
        }

        [Fact]
        public void TheFactorysTranslatorGivesListedErrorsTheirMessageAndOtherErrorsTheirOwn()
        {
            // The cast exposes ErrorDelegate, CanTranslate and NotificationIdentifier, which the
            // interface result does not.
            var translator = (BaseDriverExceptionTranslator)new DriverFactory().CreateDriverExceptionTranslator();

            var storage = (ErrorInformation)translator.ErrorDelegate(Driver(MxsStorage), "Dev1", null);
            var timeout = (ErrorInformation)translator.ErrorDelegate(Driver(-1074097833), "Dev1", null);
            // A code with no text of its own takes the outer exception's message, "wrapped", not
            // the inner "driver error" text.
            var other = (ErrorInformation)translator.ErrorDelegate(new InvalidOperationException("wrapped", Driver(-1074000000)), "Dev1", null);

            Assert.Equal("Dev1", storage.Title);
            Assert.StartsWith("A value the DMM stores", storage.Message);
            Assert.StartsWith("The DMM did not respond in time.", timeout.Message);
            Assert.Equal("wrapped", other.Message);
            // A warning (positive) code is no error: handled, with nothing to show.
            Assert.Null(translator.ErrorDelegate(Driver(1073479729), "Dev1", null));
            // An exception is accepted when its inner exception is a driver error, and rejected
            // when there is none.
            Assert.True(translator.CanTranslate(new InvalidOperationException("wrapped", Driver(-1074000000))));
            Assert.False(translator.CanTranslate(new InvalidOperationException("not from the driver")));
            Assert.Equal(NotificationIdentifier.InstrumentError, translator.NotificationIdentifier(Driver(MxsStorage)));
        }

        [Fact]
        public void ThePlugInServesTheDmmPanelTheCatalogsDmmsNameAndShowsASimulatedDmmInDemoMode()
        {
            // The catalog holds only the plug-in assembly, so Single proves there is exactly one
            // BaseDriverFactory export carrying dictionary metadata.
            using (var container = new CompositionContainer(new AssemblyCatalog(typeof(DriverFactory).Assembly)))
            {
                var factory = container.GetExports<BaseDriverFactory, IDictionary<string, object>>().Single();

                Assert.Equal("NationalInstruments.InstrumentFramework.Dmm", factory.Metadata["SoftFrontPanelType"]);
                Assert.Equal("SELBEDOR", factory.Metadata["DriverName"]);
                Assert.Equal(new[] { @"SELBEDOR\Runtime", @"SELBEDOR\408x" }, (string[])factory.Metadata["RuntimeRegistryLocations"]);

                string name;
                ulong productId;
                // The demo device's product id, 30424, is the same one the session tests pass for
                // Dev1/0.
                Assert.True(factory.Value.TryGetDemoModeDeviceInformation(out name, out productId));
                Assert.Equal("Simulated DMM", name);
                Assert.Equal(30424UL, productId);
            }
        }
    }
}

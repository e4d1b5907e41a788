/*
 * Checks how driver errors are sorted and shown, and what the plug-in exposes to its host. Error
 * codes travel in IviCDriverException objects built by Driver, sometimes wrapped as the inner
 * exception of an InvalidOperationException. Each test passes these to an extension method or to
 * the translator that a new DriverFactory creates. Other tests compose the plug-in assembly
 * through MEF to read its exported factory and metadata, or ask a factory for its demo-mode
 * device.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using Ivi.Driver;
using NationalInstruments.InstrumentFramework.Debug;
using NationalInstruments.InstrumentFramework.DrateMex.Internal;
using NationalInstruments.InstrumentFramework.MICapabilities.Common;
using NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal;
using Xunit;

namespace NationalInstruments.InstrumentFramework.DrateMex.Tests
{
    /// <summary>How the plug-in sorts driver errors, what it shows for them, and what it exports to the host.</summary>
    public class ErrorRuleTests
    {
        /// <summary>
        /// This is the only code in the theory's data that is expected to be suppressed in monitor
        /// mode.
        /// </summary>
        private const int ValueOutOfRange = -1074097835;
        /// <summary>
        /// The translator replaces this code's message with the storage-error text checked below.
        /// </summary>
        private const int MxsStorage = -201232;

        /// <summary>
        /// The message embeds the code, and the code is also stored on the exception, so a wrapping
        /// exception can still be traced to it.
        /// </summary>
        private static Exception Driver(int code) => new IviCDriverException("driver error " + code, code);

        /// <summary>
        /// An unlisted negative code and a positive warning code both give None.
        /// </summary>
        [Theory]
        [InlineData(ValueOutOfRange, MonitorModeExceptionFlags.ExceptionSuppressed)]
        [InlineData(-1074000000, MonitorModeExceptionFlags.None)]
        [InlineData(1073479729, MonitorModeExceptionFlags.None)]
        public void MonitorModeErrorsListedForSuppressionAreSuppressed(int code, MonitorModeExceptionFlags flags)
        {
            // The code is found in a wrapped driver exception too.
            Assert.Equal(flags, new InvalidOperationException("wrapped", Driver(code)).GetFlagsForMonitorModeException());
        }

        [Fact]
        public void TheFactorysTranslatorGivesTheStorageErrorItsMessageAndOtherErrorsTheirOwn()
        {
            // The cast reaches ErrorDelegate and the other base-translator members, and throws
            // InvalidCastException if the factory returns another type.
            var translator = (BaseDriverExceptionTranslator)new DriverFactory().CreateDriverExceptionTranslator();

            // The second argument becomes the returned title; the third is null in every call
            // here.
            var storage = (ErrorInformation)translator.ErrorDelegate(Driver(MxsStorage), "Channel 0", null);
            // The driver code sits in the inner exception, yet the expected message is the outer
            // exception's text, "wrapped".
            var other = (ErrorInformation)translator.ErrorDelegate(new InvalidOperationException("wrapped", Driver(-1074000000)), "Channel 0", null);

            Assert.Equal("Channel 0", storage.Title);
            Assert.StartsWith("A mxs storage error has occurred.", storage.Message);
            Assert.Equal(string.Empty, storage.Description);
            Assert.Equal("wrapped", other.Message);
            // A warning (positive) code is no error: handled, with nothing to show.
            Assert.Null(translator.ErrorDelegate(Driver(1073479729), "Channel 0", null));
            // A driver exception found as an inner exception is enough for translation; an
            // exception with none inside is refused, and its code reads as 0.
            Assert.True(translator.CanTranslate(new InvalidOperationException("wrapped", Driver(-1074000000))));
            Assert.False(translator.CanTranslate(new InvalidOperationException("not from the driver")));
            Assert.Equal(0, new InvalidOperationException("not from the driver").GetErrorCodeFromException());
            Assert.Equal(NotificationIdentifier.Unknown, translator.NotificationIdentifier(Driver(MxsStorage)));
        }

        /// <summary>
        /// The catalog holds the plug-in assembly alone, and Single fails if it exports zero or
        /// several BaseDriverFactory parts.
        /// </summary>
        [Fact]
        public void ThePlugInExportsItsFactoryForTheFunctionGeneratorPanelWithBothRuntimeLocations()
        {
            using (var container = new CompositionContainer(new AssemblyCatalog(typeof(DriverFactory).Assembly)))
            {
                var factory = container.GetExports<BaseDriverFactory, IDictionary<string, object>>().Single();

                Assert.Equal("NationalInstruments.InstrumentFramework.Fgen", factory.Metadata["SoftFrontPanelType"]);
                Assert.Equal("NI-FGEN", factory.Metadata["DriverName"]);
                // Metadata comes from an untyped dictionary, so keys and casts must match the
                // export exactly, and the locations are compared in order.
                Assert.Equal(new[] { @"NI-FGEN\Run-Time", @"NI-FGEN\5433" }, (string[])factory.Metadata["RuntimeRegistryLocations"]);
                Assert.IsType<DriverFactory>(factory.Value);
            }
        }

        [Fact]
        public void DemoModeShowsASimulatedFunctionGenerator()
        {
            string name;
            ulong productId;

            Assert.True(new DriverFactory().TryGetDemoModeDeviceInformation(out name, out productId));
            Assert.Equal("Simulated FGEN", name);
            Assert.Equal(30936UL, productId);
        }
    }
}

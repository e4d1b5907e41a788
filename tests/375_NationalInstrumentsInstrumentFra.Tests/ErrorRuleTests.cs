/*
 * Checks how the plug-in turns NI-DCPower driver exceptions into host behaviour, using exceptions
 * built from bare error codes. The extension methods map a code, even one found on an inner
 * exception, to monitor-mode flags. DriverExceptionTranslator turns a code into ErrorInformation
 * and a notification identifier. The MEF tests load the plug-in assembly into a
 * CompositionContainer and look at its exports and their metadata. They check that one driver
 * factory is exported and that three error providers are exported, each claiming its own codes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using Ivi.Driver;
using NationalInstruments.InstrumentFramework.Debug;
using NationalInstruments.InstrumentFramework.MICapabilities.Common;
using NationalInstruments.InstrumentFramework.ZalvaRen.Internal;
using Xunit;

namespace NationalInstruments.InstrumentFramework.ZalvaRen.Tests
{
    /// <summary>How the plug-in sorts driver errors: monitor-mode handling, translations and the providers it exports.</summary>
    public class ErrorRuleTests
    {
        /// <summary>
        /// Driver codes the plug-in treats in special ways; each test passes one through Driver, so
        /// only the code differs between cases.
        /// </summary>
        private const int ValueOutOfRange = -1074097835;
        private const int CurrentLimitRangeInvalid = -1074118652;
        private const int SenseLeadReversal = -1074118574;
        private const int ExportFailureWhileSequencing = -1074118509;
        private const int InterlockOpen = -1074118530;

        /// <summary>
        /// The message is always "driver error " plus the code, which is why the untranslated case
        /// expects exactly "driver error -1074000000" and the provider test matches on the "driver
        /// error" prefix.
        /// </summary>
        private static Exception Driver(int code) => new IviCDriverException("driver error " + code, code);

        /// <summary>
        /// Each row pairs a code with its expected flags: ValueOutOfRange both suppresses and
        /// switches to simulation, CurrentLimitRangeInvalid only switches, and SenseLeadReversal
        /// and the positive warning code get nothing.
        /// </summary>
        [Theory]
        [InlineData(ValueOutOfRange, MonitorModeExceptionFlags.SuppressException | MonitorModeExceptionFlags.ChangeMonitorModeToSimulated)]
        [InlineData(CurrentLimitRangeInvalid, MonitorModeExceptionFlags.ChangeMonitorModeToSimulated)]
        [InlineData(SenseLeadReversal, MonitorModeExceptionFlags.NoFlags)]
        [InlineData(1073479729, MonitorModeExceptionFlags.NoFlags)]
        public void MonitorModeErrorsAreSuppressedOrSwitchToSimulationByTheirCode(int code, MonitorModeExceptionFlags flags)
        {
            // The code is found in a wrapped driver exception too.
            Assert.Equal(flags, new InvalidOperationException("wrapped", Driver(code)).GetFlagsForMonitorModeException());
        }

        [Fact]
        public void AnExceptionWithoutADriverExceptionHasNoCodeAndNoFlags()
        {
            // With no driver exception anywhere in the chain, the code reads as 0 and the flags as
            // NoFlags, so 0 stands for "no driver code".
            var e = new InvalidOperationException("not from the driver");

            Assert.Equal(0, e.GetErrorCodeFromException());
            Assert.Equal(MonitorModeExceptionFlags.NoFlags, e.GetFlagsForMonitorModeException());
        }

        [Fact]
        public void OverriddenDriverErrorsGetThePlugInsMessageAndOthersTheirOwn()
        {
            var translator = new DriverExceptionTranslator();

            // The caption "Output" is passed in and comes back as the Title. The cast holds only
            // because a real error code yields ErrorInformation, while a warning yields null.
            var overridden = (ErrorInformation)translator.TranslateDriverException(Driver(SenseLeadReversal), "Output");
            // This code is one that no exported provider claims, as the last assertion of the
            // provider theory checks, so it keeps the driver's own message.
            var other = (ErrorInformation)translator.TranslateDriverException(Driver(-1074000000), "Output");

            Assert.Equal("Output", overridden.Title);
            Assert.StartsWith("The NI 4141/4142/4143 has detected a sense lead reversal error.", overridden.Message);
            Assert.Equal(string.Empty, overridden.Description);
            Assert.Equal("driver error -1074000000", other.Message);
            // A warning (positive) code is no error: handled, with nothing to show.
            Assert.Null(translator.TranslateDriverException(Driver(1073479729), "Output"));
        }

        [Fact]
        public void DriverExceptionsAndOverriddenCodesAreTranslatedAndSequencingFailuresNotifiedAsSuch()
        {
            var translator = new DriverExceptionTranslator();

            // Any driver exception can be translated, even one with an unknown code; only an
            // exception without a driver exception is refused.
            Assert.True(translator.CanTranslate(Driver(-1074000000)));
            Assert.False(translator.CanTranslate(new InvalidOperationException()));
            Assert.Equal(NotificationIdentifier.SequencingOperationError, translator.NotificationIdentifier(Driver(ExportFailureWhileSequencing)));
            // A claimed code that is not the sequencing failure is reported as an initialization
            // failure.
            Assert.Equal(NotificationIdentifier.InitializationFailure, translator.NotificationIdentifier(Driver(SenseLeadReversal)));
        }

        [Fact]
        public void ThePlugInExportsItsFactoryForTheDcPowerPanel()
        {
            // The catalog holds only the plug-in assembly, so every export found comes from it.
            // Disposing the container releases the exported parts.
            using (var container = new CompositionContainer(new AssemblyCatalog(typeof(DriverFactory).Assembly)))
            {
                // Single fails the test if the assembly exports no BaseDriverFactory or more than
                // one.
                var factory = container.GetExports<BaseDriverFactory, IDictionary<string, object>>().Single();

                Assert.Equal("NationalInstruments.InstrumentFramework.Vps", factory.Metadata["SoftFrontPanelType"]);
                Assert.Equal("NI-DCPower", factory.Metadata["DriverName"]);
                Assert.IsType<DriverFactory>(factory.Value);
            }
        }

        [Theory]
        [InlineData(InterlockOpen, NotificationIdentifier.InvalidatedSession, "The instrument session is no longer valid.")]
        [InlineData(SenseLeadReversal, NotificationIdentifier.InvalidatedSession, "The NI 4141/4142/4143")]
        [InlineData(ExportFailureWhileSequencing, NotificationIdentifier.InstrumentError, "driver error")]
        public void EachExportedDcPowerProviderClaimsItsDriverErrorsOnly(int code, NotificationIdentifier notification, string description)
        {
            using (var container = new CompositionContainer(new AssemblyCatalog(typeof(DriverFactory).Assembly)))
            {
                // Providers are kept by their DriverName metadata; a provider without that key
                // would make the indexer throw.
                var providers = container.GetExports<IErrorInformationProvider, IDictionary<string, object>>()
                    .Where(export => (string)export.Metadata["DriverName"] == "NI-DCPower")
                    .Select(export => export.Value)
                    .ToList();

                // Single also proves the providers' codes don't overlap: if none of them, or two
                // of them, claim the code, the test fails.
                IErrorInformationProvider provider = providers.Single(candidate => candidate.CanProvideErrorInformation(Driver(code)));

                Assert.Equal(3, providers.Count);
                Assert.Equal(notification, provider.NotificationIdentifier);
                Assert.Equal(code, provider.GetErrorCode(Driver(code)));
                Assert.StartsWith(description, provider.GetShortDescription(Driver(code)));
                // An exception whose inner exception is not a driver exception carries no code, so
                // no provider claims it.
                Assert.False(provider.CanProvideErrorInformation(new InvalidOperationException("no driver", new Exception())));
                Assert.DoesNotContain(providers, candidate => candidate.CanProvideErrorInformation(Driver(-1074000000)));
            }
        }
    }
}

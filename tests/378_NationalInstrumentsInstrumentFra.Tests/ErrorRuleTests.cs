/*
 * Checks how the plug-in handles driver exceptions. It covers which monitor-mode codes set the
 * suppress and simulate flags, what title and message the factory's translator gives, which codes
 * the persisted-errors provider claims, and what the plug-in assembly exports through a MEF
 * catalog. Driver builds an exception that carries a numeric code. Most tests wrap it in an
 * InvalidOperationException, so the code has to be found on the inner exception. The last test
 * checks the device name and product id the factory reports for demo mode.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using Ivi.Driver;
using NationalInstruments.InstrumentFramework.Debug;
using NationalInstruments.InstrumentFramework.MICapabilities.Common;
using NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal;
using NationalInstruments.InstrumentFramework.TelveRex.Internal;
using NationalInstruments.InstrumentFramework.TelveRex.Internal.ErrorInformationProviders;
using Xunit;

namespace NationalInstruments.InstrumentFramework.TelveRex.Tests
{
    /// <summary>How the plug-in sorts driver errors, what it shows for them, and what it exports to the host.</summary>
    public class ErrorRuleTests
    {
        /// <summary>
        /// Both the message and the code carry the given number. In these tests negative numbers
        /// act as errors and positive ones as warnings.
        /// </summary>
        private static Exception Driver(int code) => new IviCDriverException("driver error " + code, code);

        /// <summary>
        /// Each row pairs a code with the exact flags expected. Unlisted codes give None, whether
        /// they are negative or positive, so the result depends on the exact code and not only on
        /// its sign.
        /// </summary>
        [Theory]
        [InlineData(-1073807343, MonitorModeExceptionFlags.SuppressException)]
        [InlineData(-1074097791, MonitorModeExceptionFlags.SuppressException | MonitorModeExceptionFlags.ChangeMonitorModeToSimulated)]
        [InlineData(-1074000000, MonitorModeExceptionFlags.None)]
        [InlineData(1073479729, MonitorModeExceptionFlags.None)]
        public void MonitorModeErrorsListedByTheDriverTeamAreSuppressedAndAllButOneChangeTheMode(int code, MonitorModeExceptionFlags flags)
        {
            // The code is found in a wrapped driver exception too.
            Assert.Equal(flags, new InvalidOperationException("wrapped", Driver(code)).GetFlagsForMonitorModeException());
        }

        [Fact]
        public void TheFactorysTranslatorGivesStorageAndTimeOutErrorsTheirMessagesAndOtherErrorsTheirOwn()
        {
            // The factory's translator is cast to the base translator type, because the test calls
            // its TranslateDriverException and CanTranslate.
            var translator = (BaseDriverExceptionTranslator)new DriverFactory().CreateDriverExceptionTranslator();

            // Here the driver exception is passed unwrapped, and on the next two lines it is
            // wrapped. The code is found either way, and the second argument becomes the Title.
            var storage = (ErrorInformation)translator.TranslateDriverException(Driver(-201232), "Scope");
            var timeOut = (ErrorInformation)translator.TranslateDriverException(new InvalidOperationException("wrapped", Driver(-1074097833)), "Scope");
            var other = (ErrorInformation)translator.TranslateDriverException(new InvalidOperationException("wrapped", Driver(-1074000000)), "Scope");

            Assert.Equal("Scope", storage.Title);
            Assert.Equal(Strings.MXSStorageError, storage.Message);
            // This pins the resource text itself and not only its key, so a change to the storage
            // message wording fails here.
            Assert.StartsWith("A mxs storage error", storage.Message);
            Assert.Equal(Strings.ThriftTimeOutError, timeOut.Message);
            Assert.NotNull(timeOut.Message);
            // An unlisted code keeps the outer exception's message, not the inner "driver error
            // -1074000000" text.
            Assert.Equal("wrapped", other.Message);
            // A warning (positive) code is no error: handled, with nothing to show.
            Assert.Null(translator.TranslateDriverException(Driver(1073479729), "Scope"));
            // CanTranslate accepts an exception whose inner exception is a driver exception. An
            // exception with no driver exception inside is not claimed.
            Assert.True(translator.CanTranslate(new InvalidOperationException("wrapped", Driver(-1074000000))));
            Assert.False(translator.CanTranslate(new InvalidOperationException("not from the driver")));
        }

        /// <summary>
        /// Only the claim depends on the code. The code and both descriptions come back whether or
        /// not the provider claims the exception.
        /// </summary>
        [Theory]
        [InlineData(-1074118655, true)]
        [InlineData(-1074107495, true)]
        [InlineData(-1074000000, false)]
        public void ThePersistedErrorsProviderClaimsItsDriverErrorsWithTheirOwnMessage(int code, bool claimed)
        {
            var provider = new ErrorsToBePersistedErrorInformationProvider();
            Exception wrapped = new InvalidOperationException("wrapped", Driver(code));

            Assert.Equal(claimed, provider.CanProvideErrorInformation(wrapped));
            // The code is read from the inner driver exception, while both descriptions are the
            // outer exception's message.
            Assert.Equal(code, provider.GetErrorCode(wrapped));
            Assert.Equal("wrapped", provider.GetShortDescription(wrapped));
            Assert.Equal("wrapped", provider.GetLongDescription(wrapped));
        }

        [Fact]
        public void ThePlugInExportsItsFactoryForTheScopePanelAndItsErrorProviderForTheScopeDriver()
        {
            // The catalog covers only the plug-in's assembly, so each Single() below fails if the
            // assembly exports no such part or more than one. Disposing the container releases the
            // parts it created.
            using (var container = new CompositionContainer(new AssemblyCatalog(typeof(DriverFactory).Assembly)))
            {
                var factory = container.GetExports<BaseDriverFactory, IDictionary<string, object>>().Single();
                var provider = container.GetExports<IErrorInformationProvider, IDictionary<string, object>>().Single();

                Assert.Equal("NationalInstruments.InstrumentFramework.Scope", factory.Metadata["SoftFrontPanelType"]);
                Assert.Equal("NI-SCOPE", factory.Metadata["DriverName"]);
                Assert.Equal(true, factory.Metadata["SupportsOfflineDevices"]);
                // The array comparison is ordered, so the registry locations must appear in
                // exactly this order.
                Assert.Equal(new[] { "NI-SCOPE\\Run-Time", "NI-SCOPE_5164\\NI PXIe-5164", "NI-SCOPE_5170\\NI PXIe-5170" }, (string[])factory.Metadata["RuntimeRegistryLocations"]);
                Assert.IsType<DriverFactory>(factory.Value);
                Assert.Equal("NI-SCOPE", provider.Metadata["DriverName"]);
                Assert.IsType<ErrorsToBePersistedErrorInformationProvider>(provider.Value);
            }
        }

        [Fact]
        public void DemoModeShowsASimulatedScope()
        {
            string name;
            ulong productId;

            // No device manager is involved: the factory answers true with a fixed name and
            // product id.
            Assert.True(new DriverFactory().TryGetDemoModeDeviceInformation(out name, out productId));
            Assert.Equal("Simulated Scope", name);
            Assert.Equal(1985529028UL, productId);
        }
    }
}

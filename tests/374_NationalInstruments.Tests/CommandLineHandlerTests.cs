/*
 * Builds CommandLineHandler from argument arrays and checks the Verbose and Locale it reports and
 * the exception types it throws. The constructor parses and validates the arguments at once, so
 * bad input fails when the handler is created.
 */
using Xunit;
using NationalInstruments.Installers.UAUWrapper.Exceptions;

namespace NationalInstruments.Installers.UAUWrapper.Tests
{
    /// <summary>
    /// The installer's arguments: a verbose switch and a locale flag with its value, in any prefix and case.
    /// </summary>
    public class CommandLineHandlerTests
    {
        [Fact]
        public void FlagsMatchWithAnyPrefixAndCaseAndTheLocaleKeepsItsOwn()
        {
            // All four spellings set Verbose: double dash, single dash, slash or no prefix, in any
            // case.
            foreach (var verbose in new[] { "--VERBOSE", "-verbose", "/Verbose", "verbose" })
            {
                Assert.True(new CommandLineHandler(new[] { verbose }).Verbose);
            }

            var handler = new CommandLineHandler(new[] { "/LOCALE", "zh-TW" });
            Assert.False(handler.Verbose);
            // A culture name given as the locale value is kept as written.
            Assert.Equal("zh-TW", handler.Locale);

            // A locale flag left without its value is no error.
            Assert.Null(new CommandLineHandler(new[] { "--locale" }).Locale);
        }

        [Fact]
        public void ALanguageIdBecomesACultureNameOnlyWhenSupported()
        {
            // A numeric value is read as a language ID: 2052 becomes zh-CN, 17 becomes ja, and
            // 1033 is refused with InvalidLANGID.
            Assert.Equal("zh-CN", new CommandLineHandler(new[] { "--locale", "2052" }).Locale);
            Assert.Equal("ja", new CommandLineHandler(new[] { "--locale", "17" }).Locale);
            Assert.Throws<InvalidLANGID>(() => new CommandLineHandler(new[] { "--locale", "1033" }));
        }

        [Fact]
        public void AnyOtherArgumentIsRefused()
        {
            // A bare word, a lone dash and an extra value after the locale's own each throw
            // InvalidOrMissingCommandFlag.
            Assert.Throws<InvalidOrMissingCommandFlag>(() => new CommandLineHandler(new[] { "client-code" }));
            Assert.Throws<InvalidOrMissingCommandFlag>(() => new CommandLineHandler(new[] { "-" }));
            Assert.Throws<InvalidOrMissingCommandFlag>(() => new CommandLineHandler(new[] { "--locale", "en", "en" }));
        }
    }
}

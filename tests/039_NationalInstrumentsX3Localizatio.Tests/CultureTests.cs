/*
 * Checks that X3Localizer.Culture can be set only once, reaches the assembly's resource classes,
 * falls back when given null, and gives a separate numeric culture for bare Arabic. Each case body
 * is a static method run through RunInFreshDomain. It stores its results with SetData, and the
 * test reads them with GetData and unloads the domain in a finally block.
 */
using System;
using System.Globalization;
using System.Linq;
using NationalInstruments.X3.Localization;
using Xunit;

namespace NationalInstruments.X3.Localization.Tests
{
    /// <summary>
    /// X3Localizer.Culture may be set once per process, so each case runs in a fresh application domain and
    /// hands its observations back through the domain's data slots.
    /// </summary>
    public class CultureTests
    {
        private static AppDomain RunInFreshDomain(CrossAppDomainDelegate callback)
        {
            // The new domain reuses the current setup information, so it resolves assemblies from
            // the same base directory as the test's domain.
            var domain = AppDomain.CreateDomain("X3LocalizerCulture", null, AppDomain.CurrentDomain.SetupInformation);
            // DoCallBack runs the static callback inside the new domain, where X3Localizer's
            // static state starts unset.
            domain.DoCallBack(callback);
            return domain;
        }

        /// <summary>
        /// Turns an action into "no exception" or the simple name of the exception type, giving a
        /// string that can be passed across domains through SetData.
        /// </summary>
        private static string Outcome(Action action)
        {
            try
            {
                action();
                return "no exception";
            }
            catch (Exception e)
            {
                return e.GetType().Name;
            }
        }

        private static void SetOnce()
        {
            var data = AppDomain.CurrentDomain;
            // Reading before any set is expected to throw InvalidOperationException.
            data.SetData("readBeforeSet", Outcome(() => { var c = X3Localizer.Culture; }));
            data.SetData("firstSet", Outcome(() => X3Localizer.Culture = new CultureInfo("fr-FR")));
            data.SetData("secondSet", Outcome(() => X3Localizer.Culture = new CultureInfo("de-DE")));
            data.SetData("culture", X3Localizer.Culture.Name);
            // Every other class of the assembly (the resource classes) takes the culture.
            data.SetData("resourceClassCultures", string.Join(",", typeof(X3Localizer).Assembly.GetTypes()
                .Where(t => t.IsClass && t != typeof(X3Localizer))
                .Select(t => ((CultureInfo)t.GetProperty("Culture").GetValue(null)).Name).Distinct()));
            // Counts the same classes the line above reads, so the test can check how many took
            // the culture.
            data.SetData("resourceClassCount", typeof(X3Localizer).Assembly.GetTypes().Count(t => t.IsClass && t != typeof(X3Localizer)));
        }

        [Fact]
        public void CultureIsSetOnceAndReachesEveryResourceClass()
        {
            var domain = RunInFreshDomain(SetOnce);
            try
            {
                Assert.Equal("InvalidOperationException", domain.GetData("readBeforeSet"));
                Assert.Equal("no exception", domain.GetData("firstSet"));
                Assert.Equal("InvalidOperationException", domain.GetData("secondSet"));
                Assert.Equal("fr-FR", domain.GetData("culture"));
                // Besides X3Localizer, the assembly is expected to hold 19 classes.
                Assert.Equal(19, domain.GetData("resourceClassCount"));
                Assert.Equal("fr-FR", domain.GetData("resourceClassCultures"));
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        private static void SetNull()
        {
            // Null counts as the one allowed set. Afterwards the localizer reports en-US while
            // Toolbar.Culture stays unset.
            X3Localizer.Culture = null;
            AppDomain.CurrentDomain.SetData("culture", X3Localizer.Culture.Name);
            AppDomain.CurrentDomain.SetData("toolbarCulture", Toolbar.Culture == null ? "unset" : Toolbar.Culture.Name);
            AppDomain.CurrentDomain.SetData("secondSet", Outcome(() => X3Localizer.Culture = new CultureInfo("de-DE")));
        }

        [Fact]
        public void NullCultureFallsBackToEnUsForTheLocalizerOnlyAndUsesUpTheSet()
        {
            var domain = RunInFreshDomain(SetNull);
            try
            {
                Assert.Equal("en-US", domain.GetData("culture"));
                Assert.Equal("unset", domain.GetData("toolbarCulture"));
                Assert.Equal("InvalidOperationException", domain.GetData("secondSet"));
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        private static void NumericsForBareArabic()
        {
            X3Localizer.Culture = new CultureInfo("ar");
            // CultureForNumericTypes is separate from Culture: for bare "ar" it may differ, while
            // Culture keeps "ar".
            AppDomain.CurrentDomain.SetData("numeric", X3Localizer.CultureForNumericTypes.Name);
            AppDomain.CurrentDomain.SetData("culture", X3Localizer.Culture.Name);
        }

        private static void NumericsForArabicEgypt()
        {
            X3Localizer.Culture = new CultureInfo("ar-EG");
            AppDomain.CurrentDomain.SetData("numeric", X3Localizer.CultureForNumericTypes.Name);
        }

        [Fact]
        public void NumericCultureSwapsOnlyBareArabicOnMac()
        {
            var bare = RunInFreshDomain(NumericsForBareArabic);
            var egypt = RunInFreshDomain(NumericsForArabicEgypt);
            try
            {
                // Helpers.IsMac is true on Unix as well.
                Assert.Equal(NationalInstruments.X3.Shared.Helpers.IsMac ? "en-US" : "ar", bare.GetData("numeric"));
                Assert.Equal("ar", bare.GetData("culture"));
                // The specific culture ar-EG keeps its own name for numbers on every platform.
                Assert.Equal("ar-EG", egypt.GetData("numeric"));
            }
            finally
            {
                AppDomain.Unload(bare);
                AppDomain.Unload(egypt);
            }
        }
    }
}

/*
 * Exercises a licensed product's license provider through the framework's LicenseManager and
 * through direct calls on a test provider. SavedKeyContext supplies a usage mode and one saved
 * key. TestLicenseProvider counts each request that reaches its GetLicense override per control
 * type, then builds the license from the context's key through the base class helpers. The counts
 * live in one static dictionary shared by every test, so each test uses its own control types and
 * its counts stay apart. The nested classes are targets for the provider attribute: one names the
 * test provider, one inherits it, one names another provider, and the rest carry none.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using QuaneniaSoftware.Products;
using Xunit;

namespace QuaneniaSoftware.Products.Tests
{
    /// <summary>
    /// A licensed control asks its product's provider for a license through the framework's license manager; the provider
    /// reads the saved key, keeps one license per control type, and at run time hands out no license that is not valid.
    /// </summary>
    public class LicenseProviderTests
    {
        /// <summary>
        /// The test encrypts its saved key with this value and the provider's override decrypts
        /// with it, so the two must match for the key and licensee to come back.
        /// </summary>
        private const int EncryptionKey = 1000;

        [Fact]
        public void ALicensedControlWithoutAValidKeyIsRefusedAtRunTime()
        {
            // The control names the test provider, and with no valid key at run time the check is
            // refused each time.
            Assert.Throws<LicenseException>(() => LicenseManager.Validate(typeof(RunTimeControl)));
            Assert.Throws<LicenseException>(() => LicenseManager.Validate(typeof(RunTimeControl)));
            // A count of one shows the second check did not reach the provider's override again.
            Assert.Equal(1, TestLicenseProvider.RequestsFor(typeof(RunTimeControl)));
        }

        [Fact]
        public void AtDesignTimeTheSavedKeyIsDecryptedIntoKeyAndLicenseeAndTheInvalidLicenseIsHandedBack()
        {
            var provider = new TestLicenseProvider();
            // The saved key is encrypted text holding the key and the licensee separated by a
            // semicolon, and the context returns it for any type.
            var context = new SavedKeyContext(LicenseUsageMode.Designtime, TestLicenseProvider.Encrypt("SED-123-XYZ;Ada Lovelace", EncryptionKey));

            var license = (QuaneniaLicense)provider.GetLicense(context, typeof(DesignTimeControl), null, false);

            Assert.Equal("SED-123-XYZ", license.LicenseKey);
            Assert.Equal("Ada Lovelace", license.Licensee);
            Assert.Equal(QuaneniaLicenseSourceLocation.AssemblySavedContext, license.SourceLocation);
            // At design time the license is returned even though it is not valid.
            Assert.False(license.IsValid);
            // At run time, with no saved key, no license is returned at all.
            Assert.Null(provider.GetLicense(new SavedKeyContext(LicenseUsageMode.Runtime, null), typeof(RunTimeOnlyControl), null, false));
        }

        [Fact]
        public void LicensesAreKeptPerTypeAndARequestWithoutATypeIsNotKept()
        {
            var provider = new TestLicenseProvider();
            var context = new SavedKeyContext(LicenseUsageMode.Designtime, null);

            var first = provider.GetLicense(context, typeof(CachedControl), null, false);
            // The second request for the same type returns the same license object and does not
            // reach the override.
            Assert.Same(first, provider.GetLicense(context, typeof(CachedControl), null, false));
            Assert.Equal(1, TestLicenseProvider.RequestsFor(typeof(CachedControl)));

            provider.GetLicense(context, null, null, false);
            provider.GetLicense(context, null, null, false);
            // Requests without a type are counted under typeof(void), and both reached the
            // override, so such requests are not kept.
            Assert.Equal(2, TestLicenseProvider.RequestsFor(typeof(void)));
        }

        [Fact]
        public void TheLicenseProviderMustBeTheOneOnTheNearestTypeThatNamesOne()
        {
            // The check passes when the control's own attribute names the provider, and also when
            // it inherits the attribute from a base class.
            QuaneniaLicenseProvider.EnsureLicenseProvider(new RunTimeControl(), typeof(TestLicenseProvider));
            QuaneniaLicenseProvider.EnsureLicenseProvider(new DerivedControl(), typeof(TestLicenseProvider));

            // The nearest attribute, on the derived class itself, names a different provider, so
            // the base class's attribute does not count.
            Assert.Throws<LicenseException>(() => QuaneniaLicenseProvider.EnsureLicenseProvider(new OtherProviderControl(), typeof(TestLicenseProvider)));
            // A type with no provider attribute at all is refused.
            Assert.Throws<LicenseException>(() => QuaneniaLicenseProvider.EnsureLicenseProvider(new object(), typeof(TestLicenseProvider)));
            // A null instance is rejected before any attribute is read.
            Assert.Throws<ArgumentNullException>(() => QuaneniaLicenseProvider.EnsureLicenseProvider(null, typeof(TestLicenseProvider)));
        }

        [LicenseProvider(typeof(TestLicenseProvider))]
        public class RunTimeControl
        {
        }

        public class DerivedControl : RunTimeControl
        {
        }

        [LicenseProvider(typeof(LicFileLicenseProvider))]
        public class OtherProviderControl : RunTimeControl
        {
        }

        public class DesignTimeControl
        {
        }

        public class RunTimeOnlyControl
        {
        }

        public class CachedControl
        {
        }

        /// <summary>
        /// A license context that holds one saved key, as a design-time host or a compiled licenses resource does.
        /// </summary>
        private sealed class SavedKeyContext : LicenseContext
        {
            /// <summary>
            /// Returned by UsageMode, and decides whether the provider is at design time or run
            /// time.
            /// </summary>
            private readonly LicenseUsageMode usageMode;
            private readonly string savedKey;

            public SavedKeyContext(LicenseUsageMode usageMode, string savedKey)
            {
                this.usageMode = usageMode;
                this.savedKey = savedKey;
            }

            public override LicenseUsageMode UsageMode
            {
                get { return this.usageMode; }
            }

            /// <summary>
            /// Ignores both arguments and returns the same key for every type, or null when none
            /// was given.
            /// </summary>
            public override string GetSavedLicenseKey(Type type, System.Reflection.Assembly resourceAssembly)
            {
                return this.savedKey;
            }
        }

        /// <summary>
        /// A product's license provider, as each licensed product derives one: it reads the key from the license context
        /// and makes the product's license from it.
        /// </summary>
        public sealed class TestLicenseProvider : QuaneniaLicenseProvider
        {
            /// <summary>
            /// Request counts per control type, shared by all instances and tests and locked
            /// because the framework may call the provider from any thread.
            /// </summary>
            private static readonly Dictionary<Type, int> requests = new Dictionary<Type, int>();

            public static int RequestsFor(Type type)
            {
                lock (requests)
                {
                    int count;
                    return requests.TryGetValue(type, out count) ? count : 0;
                }
            }

            /// <summary>
            /// Exposes the base class's protected encryption so the tests can build a saved key the
            /// provider can read.
            /// </summary>
            public static string Encrypt(string text, int key)
            {
                return EncryptString(text, key);
            }

            protected override AssemblyInfo AssemblyInfo
            {
                get { return TestAssemblyInfo.Instance; }
            }

            protected override QuaneniaLicense GetLicense(LicenseContext context, Type type, object instance)
            {
                lock (requests)
                {
                    int count;
                    // Dictionary keys cannot be null, so a request without a type is counted under
                    // typeof(void).
                    requests.TryGetValue(type ?? typeof(void), out count);
                    requests[type ?? typeof(void)] = count + 1;
                }

                string licensee, licenseKey;
                QuaneniaLicenseSourceLocation sourceLocation;
                // Reads the saved key from the context and decrypts it with the test's key into
                // the licensee, the license key and where it was found.
                this.GetLicenseInfoFromLicenseContext(context, type, EncryptionKey, out licensee, out licenseKey, out sourceLocation);
                // The license is built for the test assembly info, so the product code and ID come
                // from TestAssemblyInfo.
                return this.CreateLicense(this.AssemblyInfo, licensee, licenseKey, sourceLocation, 0);
            }
        }

        private sealed class TestAssemblyInfo : AssemblyInfo
        {
            public static readonly TestAssemblyInfo Instance = new TestAssemblyInfo();

            public override AssemblyLicenseType LicenseType
            {
                get { return AssemblyLicenseType.Licensed; }
            }

            public override AssemblyPlatform Platform
            {
                get { return AssemblyPlatform.WPF; }
            }

            public override string ProductCode
            {
                get { return "TST"; }
            }

            public override int ProductId
            {
                get { return 1; }
            }
        }
    }
}

/*
 * Tests a package cache type that is reached only by reflection. The type is loaded by name from
 * the assembly of PackageManagementFeatureToggles and created through its non-public constructor,
 * and helpers invoke its methods and its InstalledPackages property by name. One test checks when
 * InstalledPackagesChanged is raised as the installed list is set and cleared. The other checks
 * that dependency and provider lists are stored and found per query key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using NationalInstruments.Restricted.FeatureToggles;
using Xunit;

namespace NationalInstruments.PackageManagement.Tests
{
    /// <summary>
    /// The in-memory cache of installed packages, dependencies and providers (internal to the part: reached by reflection).
    /// </summary>
    public class PackageCacheTests
    {
        /// <summary>
        /// Passing true makes GetType throw rather than return null if the type is missing, so
        /// every test in the class fails at once.
        /// </summary>
        private static readonly Type CacheType = typeof(PackageManagementFeatureToggles).Assembly
            .GetType("NationalInstruments.Restricted.PackageManagement.VelleviaPackageCache", true);

        /// <summary>
        /// The true argument lets Activator use a non-public parameterless constructor; each test
        /// builds a fresh cache, so no state is shared between tests.
        /// </summary>
        private static object NewCache() => Activator.CreateInstance(CacheType, true);

        private static object Call(object cache, string method, params object[] arguments)
        {
            try
            {
                return CacheType.GetMethod(method).Invoke(cache, arguments);
            }
            catch (TargetInvocationException e)
            {
                // Rethrowing the inner exception lets Assert.Throws see the exception the cache
                // method threw, such as ArgumentException, instead of the reflection wrapper.
                throw e.InnerException;
            }
        }

        private static void SetInstalled(object cache, IEnumerable<Package> packages) => CacheType.GetProperty("InstalledPackages").SetValue(cache, packages);

        private static IEnumerable<Package> GetInstalled(object cache) => (IEnumerable<Package>)CacheType.GetProperty("InstalledPackages").GetValue(cache);

        private static Package Make(string name, string version) => Package.CreateBuilder(name).WithPackageVersion(version).Build();

        [Fact]
        public void InstalledPackagesChangedIsRaisedOnlyWhenTheListChanges()
        {
            var cache = NewCache();
            int changes = 0;
            CacheType.GetEvent("InstalledPackagesChanged").AddEventHandler(cache, new EventHandler((s, e) => changes++));

            SetInstalled(cache, new[] { Make("a", "1.0"), Make("b", "2.0") });
            // A list equal by name and version to the current one raises nothing, though it is a
            // new array, so the count stays at one.
            SetInstalled(cache, new[] { Make("a", "1.0"), Make("b", "2.0") });
            Assert.Equal(1, changes);

            SetInstalled(cache, new[] { Make("a", "1.1"), Make("b", "2.0") });
            Assert.Equal(2, changes);
            Assert.Equal("1.1", GetInstalled(cache).First().PackageVersion.ToString());

            // Clear sets the list to null and raises the event; a second Clear on an already null
            // list raises nothing, so the count stays at three.
            Call(cache, "Clear");
            Assert.Equal(3, changes);
            Assert.Null(GetInstalled(cache));
            Call(cache, "Clear");
            Assert.Equal(3, changes);
        }

        [Fact]
        public void DependenciesAndProvidersAreKeptPerQuery()
        {
            var cache = NewCache();
            var dependencies = new[] { Make("c", "1.0") };
            Call(cache, "StorePackageDependencies", new[] { "a", "b" }, dependencies);
            Call(cache, "StorePackagesWithProvides", "a", new[] { Make("p", "1.0") });

            // The key is the ordered list of names: the stored array comes back as the same
            // instance, but b then a finds nothing.
            Assert.Same(dependencies, Call(cache, "GetPackageDependencies", new object[] { new[] { "a", "b" } }));
            Assert.Null(Call(cache, "GetPackageDependencies", new object[] { new[] { "b", "a" } }));
            Assert.Equal("p", ((IEnumerable<Package>)Call(cache, "GetPackagesWithProvides", "a")).Single().PackageName);
            Assert.Null(Call(cache, "GetPackagesWithProvides", "b"));
            // An empty name list and a null package in a stored list are both rejected with
            // ArgumentException.
            Assert.Throws<ArgumentException>(() => Call(cache, "GetPackageDependencies", new object[] { new string[0] }));
            Assert.Throws<ArgumentException>(() => Call(cache, "StorePackageDependencies", new[] { "a" }, new Package[] { null }));
        }
    }
}

/*
 * Tests the composition host over a component location: a temporary directory into which C# source
 * is compiled at run time with CSharpCodeProvider. The constructor creates the directory and
 * compiles Parts into it, NewHost builds a host that scans it, and Dispose deletes it. Tests that
 * need more exports compile SecondParts into the same directory or a subdirectory, either before
 * the host is made or, with changes watched, while it runs.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.IO;
using System.Linq;
using System.Threading;
using Microsoft.CSharp;
using NationalInstruments.FeatureToggles;
using Xunit;

namespace NationalInstruments.Composition.Tests
{
    /// <summary>
    /// Contracts shared by this assembly and the compiled parts, which reference it, so exports can
    /// be requested by these types.
    /// </summary>
    public interface IGreeter { string Greet(); }
    public interface IRootService { }
    public interface ILicensed { }
    public interface IIdentified { }
    public interface ISecond { }
    public interface IGreeterUser { ICompositionHost Host { get; } IEnumerable<IGreeter> Greeters { get; } }
    public interface ISecondUser { ISecond Second { get; } }

    /// <summary>
    /// The desktop composition host over component locations: each test compiles its parts into a new assembly of a
    /// temporary directory, as an add-on installs them.
    /// </summary>
    public sealed class CompositionHostTests : IDisposable
    {
        /// <summary>
        /// Source for string.Format: {0} becomes the assembly's unique name so every compilation
        /// declares new class names, and doubled braces become single ones, so the part metadata
        /// values come out as {LICENCE} and {ID}, the former being what LicenceFilter looks for.
        /// SecondUser's ISecond import can be met only once SecondParts has been compiled too.
        /// </summary>
        private const string Parts = @"
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.Composition;
using NationalInstruments.Composition.Tests;
[Export(typeof(IGreeter))] public class Greeter{0} : IGreeter {{ public string Greet() {{ return ""hello""; }} }}
[Export(typeof(IRootService))] [PartMetadata(""RootContainer"", """")] public class RootService{0} : IRootService {{ }}
[Export(typeof(ILicensed))] [PartMetadata(""LicenseIdentifier"", ""{{LICENCE}}"")] public class Licensed{0} : ILicensed {{ }}
[Export(typeof(IIdentified))] [ExportMetadata(""Colour"", ""red"")] [PartMetadata(""ExportIdentifier"", ""{{ID}}"")] public class Identified{0} : IIdentified {{ }}
[Export(typeof(IGreeterUser))] public class GreeterUser{0} : IGreeterUser
{{
    [Import] public ICompositionHost Host {{ get; set; }}
    [ImportMany(AllowRecomposition = true)] public IEnumerable<IGreeter> Greeters {{ get; set; }}
}}
[Export(typeof(ISecondUser))] public class SecondUser{0} : ISecondUser {{ [Import] public ISecond Second {{ get; set; }} }}
";

        /// <summary>
        /// Adds a greeter that answers hi and the only ISecond export, which SecondUser imports.
        /// </summary>
        private const string SecondParts = @"
using System.ComponentModel.Composition;
using NationalInstruments.Composition.Tests;
[Export(typeof(IGreeter))] public class OtherGreeter{0} : IGreeter {{ public string Greet() {{ return ""hi""; }} }}
[Export(typeof(ISecond))] public class Second{0} : ISecond {{ }}
";

        /// <summary>
        /// A new directory per test instance, so parts compiled by one test are not in another's
        /// location.
        /// </summary>
        private readonly string _directory = Path.Combine(Path.GetTempPath(), "composition" + Guid.NewGuid().ToString("N"));

        public CompositionHostTests()
        {
            Directory.CreateDirectory(_directory);
            Compile(Parts, _directory);
        }

        public void Dispose()
        {
            try
            {
                // An IOException during deletion is ignored, leaving the temporary directory
                // behind.
                Directory.Delete(_directory, true);
            }
            catch (IOException)
            {
            }
        }

        /// <summary>
        /// Compiles the parts into a new assembly of the directory and returns its path.
        /// </summary>
        private static string Compile(string source, string directory)
        {
            // The name also fills {0} in the source, so two compilations into one directory do not
            // declare the same classes.
            string name = "Parts" + Guid.NewGuid().ToString("N");
            // References this test assembly for the contracts and the composition assembly for
            // ICompositionHost, which GreeterUser imports.
            var parameters = new CompilerParameters(
                new[] { "System.dll", "System.ComponentModel.Composition.dll", typeof(IGreeter).Assembly.Location, typeof(ICompositionHost).Assembly.Location },
                Path.Combine(directory, name + ".dll"));
            var results = new CSharpCodeProvider().CompileAssemblyFromSource(parameters, string.Format(source, name));
            // Any compile error fails the test, with all errors joined in the message.
            Assert.False(results.Errors.HasErrors, string.Join(Environment.NewLine, results.Errors.Cast<CompilerError>()));
            return parameters.OutputAssembly;
        }

        private ICompositionHost NewHost(ICompositionFilter filter = null, bool watchChanges = false)
        {
            // One component location over the test directory; watchChanges lets the host notice
            // assemblies added or removed later.
            return CompositionHost.InitializeNewHost(filter, new[] { new ComponentLocation(new ComponentLocationSettings(_directory, true, watchChanges)) });
        }

        [Fact]
        public void APartOfAnAssemblyInAComponentLocationIsComposedAndImportsItsHost()
        {
            using (var host = NewHost())
            {
                Assert.Equal("hello", host.GetSharedExportedValue<IGreeter>().Greet());
                // GreeterUser's import of ICompositionHost is satisfied with the host itself.
                Assert.Same(host, host.GetSharedExportedValue<IGreeterUser>().Host);
            }
        }

        [Fact]
        public void ASharedExportIsOneInstancePerHostAndANonSharedOneIsNewEachTime()
        {
            using (var host = NewHost())
            {
                // The shared call returns the same Greeter each time, the non-shared call a new
                // one each time.
                Assert.Same(host.GetSharedExportedValue<IGreeter>(), host.GetSharedExportedValue<IGreeter>());
                Assert.NotSame(host.GetNonSharedExportedValue<IGreeter>(), host.GetNonSharedExportedValue<IGreeter>());
            }
        }

        [Fact]
        public void AClonesSharesTheRootContainersPartsAndTheManagerTracksHostsAndTheirOutermostProxies()
        {
            using (var host = NewHost())
            using (var clone = host.CreateClone())
            {
                // RootService carries the RootContainer part metadata, so the clone gets the
                // host's instance; Greeter has none, so the clone makes its own.
                Assert.Same(host.GetSharedExportedValue<IRootService>(), clone.GetSharedExportedValue<IRootService>());
                Assert.NotSame(host.GetSharedExportedValue<IGreeter>(), clone.GetSharedExportedValue<IGreeter>());

                var manager = host.GetSharedExportedValue<ICompositionHostManager>();
                // The manager lists the clone while it lives and drops it once it is disposed.
                Assert.Contains(manager.Hosts, item => ReferenceEquals(item, clone));
                clone.Dispose();
                Assert.DoesNotContain(manager.Hosts, item => ReferenceEquals(item, clone));

                // Wrapping the host in a proxy replaces the host in the manager's list with the
                // proxy.
                var proxy = new CompositionHostProxy(host);
                Assert.Contains(manager.Hosts, item => ReferenceEquals(item, proxy));
                Assert.DoesNotContain(manager.Hosts, item => ReferenceEquals(item, host));
            }
        }

        /// <summary>
        /// Includes every catalog and export, sets the Colour metadata of each filtered export to
        /// blue, and excludes a licensed part only when its identifiers include {LICENCE}.
        /// </summary>
        private sealed class LicenceFilter : ICompositionFilter
        {
            public ICompositionFilter Clone() => this;

            public FilterResult FilterCatalog(string licenseIdentifier) => FilterResult.Include;

            public FilterResult FilterExport(ComposablePartDefinition part, string exportIdentifier) => FilterResult.Include;

            public void FilterExportMetadata(string exportIdentifier, IDictionary<string, object> metadata) => metadata["Colour"] = "blue";

            public void FilterFeatureToggleMetadata(FilterableFeatureToggleMetadata metadata)
            {
            }

            public FilterResult FilterLicensedExport(ComposablePartDefinition part, IEnumerable<string> licenseIdentifiers) =>
                licenseIdentifiers.Contains("{LICENCE}") ? FilterResult.Exclude : FilterResult.Include;
        }

        [Fact]
        public void TheFilterLeavesOutUnlicensedPartsAndChangesTheMetadataOfIdentifiedExports()
        {
            using (var host = NewHost(new LicenceFilter()))
            {
                // The licensed part is left out, so the lookup returns null.
                Assert.Null(host.GetSharedExportedValueOrDefault<ILicensed>());
                Assert.Equal("blue", host.GetExports<IIdentified, IDictionary<string, object>>().Single().Metadata["Colour"]);
            }
            using (var host = NewHost())
            {
                // Without a filter the same directory gives the licensed part and the red Colour
                // set by ExportMetadata.
                Assert.NotNull(host.GetSharedExportedValueOrDefault<ILicensed>());
                Assert.Equal("red", host.GetExports<IIdentified, IDictionary<string, object>>().Single().Metadata["Colour"]);
            }
        }

        [Fact]
        public void TheManifestOfADirectoryReachesTheMetadataOfItsExports()
        {
            // The add-on's subdirectory gets SecondParts and a manifest file.
            var addOn = Path.Combine(_directory, "addon");
            Directory.CreateDirectory(addOn);
            Compile(SecondParts, addOn);
            File.WriteAllText(Path.Combine(addOn, "addon" + NIManifest.Extension),
                "<NIManifest Name=\"ni-addon\" Version=\"1:2.3.4-5+f0\" Architecture=\"Independent\"><Description>An add-on</Description></NIManifest>");
            using (var host = NewHost())
            {
                // Exactly one greeter carries NIManifestName metadata, which sets the add-on's
                // greeter apart from the one in Parts.
                var greeter = host.GetExports<IGreeter, IDictionary<string, object>>().Single(export => export.Metadata.ContainsKey("NIManifestName"));
                Assert.Equal("hi", greeter.Value.Greet());
                // The epoch and the package revision are not part of the version.
                Assert.Equal(new Version(2, 3, 4), greeter.Metadata["NIManifestVersion"]);
                // Asked for the location's root with true, the lookup returns the subdirectory's
                // manifest.
                Assert.Equal("An add-on", host.GetManifestsForDirectory(_directory, true).Single().Description);
            }
        }

        [Fact]
        public void AnAssemblyAddedToAWatchedLocationIsComposedWhenRecompositionResumes()
        {
            using (var host = NewHost(watchChanges: true))
            {
                // Greeters allows recomposition, so this same object can see assemblies added
                // later.
                var user = host.GetSharedExportedValue<IGreeterUser>();
                // While paused, the new assembly must not reach the import, even after the watcher
                // has had time to report it.
                IDisposable pause = host.PauseRecomposition();
                Compile(SecondParts, _directory);
                // The watcher reports a change once the directory has been quiet for two seconds.
                Thread.Sleep(5000);
                Assert.Single(user.Greeters);

                // Resuming adds the second greeter; ordering the replies makes the check
                // independent of export order.
                pause.Dispose();
                Assert.Equal(new[] { "hello", "hi" }, user.Greeters.Select(greeter => greeter.Greet()).OrderBy(text => text));
            }
        }

        [Fact]
        public void RemovingAnAssemblyWhosePartIsInUseRaisesRecompositionFailedAndKeepsThePart()
        {
            // The second assembly exists before the host starts, so SecondUser's ISecond import is
            // met at first composition.
            string second = Compile(SecondParts, _directory);
            using (var host = NewHost(watchChanges: true))
            {
                var failed = new ManualResetEventSlim();
                host.RecompositionFailed += (sender, e) => failed.Set();
                var user = host.GetSharedExportedValue<ISecondUser>();
                Assert.NotNull(user.Second);

                // Removing the only ISecond export would leave SecondUser's required import unmet;
                // the host raises RecompositionFailed and the user keeps its instance.
                File.Delete(second);
                // Waits up to ten seconds for the event raised after the watcher reports the
                // deletion.
                Assert.True(failed.Wait(10000));
                Assert.NotNull(user.Second);
            }
        }

        [Fact]
        public void AHostOverAGivenCatalogHandsOutItsContainer()
        {
            // A catalog of the CompositionHost type alone; the host is reachable both through its
            // container and directly.
            var catalog = new TypeCatalog(typeof(CompositionHost));
            using (ICompositionHost host = CompositionHost.InitializeWithCatalog(catalog))
            {
                Assert.Same(host, host.CompositionContainer.GetExportedValue<ICompositionHost>());
                Assert.Same(host, host.GetExportedValue<ICompositionHost>());
            }
        }
    }
}

/*
 * Tests CompositionHost plug-in registration. TryRegisterAssembly takes an assembly path, and its
 * out parameters report a dependency that could not be resolved and details. Exports are then read
 * with GetExports. One test registers the test assembly itself and finds its DeviceViewFactory by
 * view id; a second registration is refused once the container has been built. The other test
 * emits a plug-in and its base assembly in a separate AppDomain, deletes the base, and expects
 * registration to be refused, naming the deleted assembly.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using System.Windows;
using NationalInstruments.Internal.MAX.Hosting;
using NationalInstruments.Internal.MAX.Interop;
using Xunit;

namespace NationalInstruments.Internal.MAX.Tests
{
    /// <summary>
    /// The first test looks this factory up by this view id. CreateView returns null because only
    /// the export's type is checked.
    /// </summary>
    [ExportViewFactory("Tests.DeviceView")]
    public class DeviceViewFactory : IViewFactory
    {
        public UIElement CreateView(object itemUI, IViewSite host) => null;
    }

    public class CompositionHostTests
    {
        // The host uses CompositionHost.Instance; each test takes its own fresh host, since the
        // container is built once per host.
        private static CompositionHost NewHost() => (CompositionHost)Activator.CreateInstance(typeof(CompositionHost), nonPublic: true);

        [Fact]
        public void RegisteredPlugInExportsItsViewFactoryUnderItsViewId()
        {
            var host = NewHost();
            // Registers the assembly that holds the tests and DeviceViewFactory.
            Assert.True(host.TryRegisterAssembly(typeof(DeviceViewFactory).Assembly.Location, out var dependency, out var details));
            Assert.Null(dependency);
            Assert.Null(details);

            // Single fails if no export, or more than one, carries the id.
            var factory = host.GetExports<IViewFactory, IViewFactoryInfo>().Single(e => e.Metadata.ViewID == "Tests.DeviceView");
            Assert.IsType<DeviceViewFactory>(factory.Value);

            // Once the container is built, a later plug-in is refused.
            Assert.False(host.TryRegisterAssembly(typeof(DeviceViewFactory).Assembly.Location, out dependency, out details));
        }

        [Fact]
        public void PlugInWithAMissingAssemblyIsRefusedNamingThatAssembly()
        {
            // The "N" format gives 32 hex digits without hyphens, so each run has its own
            // directory.
            var directory = Path.Combine(Path.GetTempPath(), "227Tests" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(directory);
            // Emitted in another domain, so this one never holds the assembly that is then deleted.
            var domain = AppDomain.CreateDomain("emit", null, new AppDomainSetup { ApplicationBase = Path.GetDirectoryName(typeof(CompositionHostTests).Assembly.Location) });
            // The directory crosses into the other domain as domain data, which the callback reads
            // back with GetData.
            domain.SetData("directory", directory);
            domain.DoCallBack(EmitPlugInOverMissingBase);
            AppDomain.Unload(domain);
            // Only the base is deleted, leaving PlugIn227.dll whose type derives from a type in
            // the missing MissingBase227.
            File.Delete(Path.Combine(directory, "MissingBase227.dll"));

            var host = NewHost();
            Assert.False(host.TryRegisterAssembly(Path.Combine(directory, "PlugIn227.dll"), out var dependency, out var details));
            // The reported dependency is the missing assembly's simple name; details is not
            // checked.
            Assert.Equal("MissingBase227", dependency);
        }

        private static void EmitPlugInOverMissingBase()
        {
            var directory = (string)AppDomain.CurrentDomain.GetData("directory");
            // Save access with a directory makes Save write the file into the test's temporary
            // folder.
            var baseAssembly = AppDomain.CurrentDomain.DefineDynamicAssembly(new AssemblyName("MissingBase227"), AssemblyBuilderAccess.Save, directory);
            // CreateType must finish the base type before the plug-in's type can name it as its
            // parent.
            var baseType = baseAssembly.DefineDynamicModule("MissingBase227", "MissingBase227.dll")
                .DefineType("MissingBase", TypeAttributes.Public).CreateType();
            baseAssembly.Save("MissingBase227.dll");
            var plugIn = AppDomain.CurrentDomain.DefineDynamicAssembly(new AssemblyName("PlugIn227"), AssemblyBuilderAccess.Save, directory);
            plugIn.DefineDynamicModule("PlugIn227", "PlugIn227.dll")
                .DefineType("PlugInView", TypeAttributes.Public, baseType).CreateType();
            plugIn.Save("PlugIn227.dll");
        }
    }
}

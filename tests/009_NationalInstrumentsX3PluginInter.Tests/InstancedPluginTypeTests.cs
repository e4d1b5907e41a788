/*
 * Compiles a small control plug-in from source into a fresh temporary folder, then lets the
 * composition host find it there, so the test sees the plug-in as a separately installed assembly.
 * The constructor compiles it and Dispose removes the folder. The test reads the export's
 * attribute metadata, creates controls through the export, and checks that each control has its
 * imported host filled in.
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using Microsoft.CSharp;
using NationalInstruments.Composition;
using Xunit;

namespace NationalInstruments.X3.PluginInterfaces.Tests
{
    /// <summary>
    /// A plug-in's control type, as an add-on installs it beside the editor: the host lists it by the metadata of its
    /// attributes and creates its control through the composition host.
    /// </summary>
    public sealed class InstancedPluginTypeTests : IDisposable
    {
        /// <summary>
        /// The attributes on the control type supply the metadata the host lists it by. The view's
        /// Host import has to be satisfied by the host that creates the view.
        /// </summary>
        private const string Plugin = @"
using System.ComponentModel.Composition;
using NationalInstruments.Composition;
using NationalInstruments.X3.PluginInterfaces;
[PluginType(PluginType.Control)] [Export(typeof(IInstancedPluginType))] [UniqueID(""ImageEditor"")]
public class ImageEditorControlType : InstancedPluginType<ImageEditorView>
{
    public override string UserVisibleName { get { return ""Image Editor""; } }
}
public class ImageEditorView { [Import] public ICompositionHost Host { get; set; } }
";

        /// <summary>
        /// Each test class instance gets a new folder, so compiled assemblies from different runs
        /// stay apart.
        /// </summary>
        private readonly string _directory = Path.Combine(Path.GetTempPath(), "plugins" + Guid.NewGuid().ToString("N"));

        public InstancedPluginTypeTests()
        {
            Directory.CreateDirectory(_directory);
            // The interface and composition assemblies are referenced at the locations of the
            // copies already loaded, so the plug-in binds to the same types the test inspects.
            var parameters = new CompilerParameters(
                new[] { "System.dll", "System.ComponentModel.Composition.dll", typeof(IInstancedPluginType).Assembly.Location, typeof(ICompositionHost).Assembly.Location },
                Path.Combine(_directory, "ImageEditorPlugin.dll"));
            var results = new CSharpCodeProvider().CompileAssemblyFromSource(parameters, Plugin);
            // The failure message joins every compiler error.
            Assert.False(results.Errors.HasErrors, string.Join(Environment.NewLine, results.Errors.Cast<CompilerError>()));
        }

        public void Dispose()
        {
            try
            {
                // A folder that cannot be removed is left behind rather than failing the test.
                Directory.Delete(_directory, true);
            }
            catch (IOException)
            {
            }
        }

        [Fact]
        public void APluginTypeIsListedByItsUniqueIDAndKindAndCreatesANewComposedControlEachTime()
        {
            using (var host = CompositionHost.InitializeNewHost(null, new[] { new ComponentLocation(new ComponentLocationSettings(_directory, true, false)) }))
            {
                // Single also asserts that the folder yields exactly one plug-in type.
                var pluginType = host.GetExports<IInstancedPluginType, IInstancedPluginTypeInfo>().Single();
                Assert.Equal("ImageEditor", pluginType.Metadata.UniqueID);
                Assert.Equal(PluginType.Control, pluginType.Metadata.PluginType);
                Assert.Equal("Image Editor", pluginType.Value.UserVisibleName);

                object control = pluginType.Value.Create();
                Assert.Equal("ImageEditorView", control.GetType().Name);
                Assert.Same(host, control.GetType().GetProperty("Host").GetValue(control));
                // Create makes a new control on each call.
                Assert.NotSame(control, pluginType.Value.Create());
            }
        }
    }
}

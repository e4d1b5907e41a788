/*
 * Builds a fresh install folder for each test, holding copies of the plug-in manager's assembly
 * and the image editor plug-in's assembly, composes a host over that folder and drives
 * PluginManager through it. A second plug-in is compiled from the Recorder source at run time and
 * added to the running composition. This lets the tests watch requests made before the plug-in
 * exists being completed the moment it arrives, and cancellations of requests still waiting.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using Microsoft.CSharp;
using NationalInstruments.Composition;
using NationalInstruments.X3.Plugins;
using NationalInstruments.X3.Plugins.ImageEditor;
using NationalInstruments.X3.PluginInterfaces;
using Xunit;

namespace NationalInstruments.X3.App.Tests
{
    /// <summary>
    /// The editor's plug-in manager, composed as the editor composes its install folder: the app's assembly and the
    /// plug-ins beside it. A plug-in asked for is handed over at once when it is there, or when it joins the composition.
    /// </summary>
    public sealed class PluginManagerTests : IDisposable
    {
        // A plug-in installed later (an add-on), compiled by the test.
        private const string Recorder = @"
using System.ComponentModel.Composition;
using NationalInstruments.X3.PluginInterfaces;
[PluginType(PluginType.Control)] [Export(typeof(IInstancedPluginType))] [UniqueID(""Recorder"")]
public class RecorderControlType : InstancedPluginType<RecorderView>
{
    public override string UserVisibleName { get { return ""Recorder""; } }
}
public class RecorderView { }
";

        /// <summary>
        /// A unique folder name under the temp path, so runs don't share files.
        /// </summary>
        private readonly string _install = Path.Combine(Path.GetTempPath(), "x3app" + Guid.NewGuid().ToString("N"));
        private readonly ICompositionHost _host;
        /// <summary>
        /// Every completion event raised through Composed, in order, cancellations included.
        /// </summary>
        private readonly List<PluginComposedEventArgs> _composed = new List<PluginComposedEventArgs>();

        public PluginManagerTests()
        {
            Directory.CreateDirectory(_install);
            foreach (var assembly in new[] { typeof(PluginManager).Assembly, typeof(ImageEditorControlType).Assembly })
            {
                File.Copy(assembly.Location, Path.Combine(_install, Path.GetFileName(assembly.Location)));
            }
            // The host finds its parts by scanning _install, so only the two copied assemblies are
            // there when a test starts.
            _host = CompositionHost.InitializeNewHost(null, new[] { new ComponentLocation(new ComponentLocationSettings(_install, true, false)) });
            var batch = new CompositionBatch();
            batch.AddExportedValue<IX3Editor>(new StubX3Localization());
            _host.Compose(batch);
        }

        public void Dispose()
        {
            _host.Dispose();
            // A failed delete is ignored, so cleanup never fails the test.
            try
            {
                Directory.Delete(_install, true);
            }
            catch (IOException)
            {
            }
        }

        /// <summary>
        /// Asked of the host on each use; the first test checks that it is the same instance every
        /// time.
        /// </summary>
        private PluginManager Manager
        {
            get { return _host.GetExportedValue<PluginManager>(); }
        }

        private void Composed(object sender, PluginComposedEventArgs e)
        {
            _composed.Add(e);
        }

        private void InstallRecorder()
        {
            // References the libraries the Recorder source uses; its attributes and base class
            // come from the plug-in interfaces assembly. Each call writes its output into the
            // install folder under a new unique name.
            var parameters = new CompilerParameters(
                new[] { "System.dll", "System.ComponentModel.Composition.dll", typeof(IInstancedPluginType).Assembly.Location, typeof(ICompositionHost).Assembly.Location },
                Path.Combine(_install, "Recorder" + Guid.NewGuid().ToString("N") + ".dll"));
            var results = new CSharpCodeProvider().CompileAssemblyFromSource(parameters, Recorder);
            // On failure, the message lists every compiler error.
            Assert.False(results.Errors.HasErrors, string.Join(Environment.NewLine, results.Errors.Cast<CompilerError>()));
            // Adding the catalog completes waiting requests before this call returns, which is why
            // callers check _composed straight after.
            _host.AddToComposition(new AssemblyCatalog(results.CompiledAssembly));
        }

        [Fact]
        public void TheManagerListsTheInstalledPluginsAndHandsOverOneAsSoonAsItJoinsTheComposition()
        {
            Assert.Same(Manager, Manager);
            var imageEditor = Assert.Single(Manager.InstancedPluginTypes);
            Assert.Equal("ImageEditor", imageEditor.Metadata.UniqueID);
            Assert.Equal(PluginType.Control, imageEditor.Metadata.PluginType);
            Assert.Equal("ImageEditorHeader", imageEditor.Value.UserVisibleName);

            // With no state passed, the returned object is the state the completion event will
            // carry. Nothing is raised while the plug-in is missing.
            object state = Manager.CreateInstancedPluginAsync("Recorder", Composed);
            Assert.Empty(_composed);

            InstallRecorder();

            var composed = Assert.Single(_composed);
            Assert.Same(state, composed.UserState);
            Assert.Equal("RecorderView", composed.InstancedPlugin.GetType().Name);
            Assert.Equal("Recorder", composed.UserVisibleName);
            Assert.Contains(Manager.InstancedPluginTypes, type => type.Metadata.UniqueID == "Recorder");

            // Once there, a plug-in is created anew for each request, before the call returns.
            object second = Manager.CreateInstancedPluginAsync("Recorder", Composed);
            Assert.Equal(2, _composed.Count);
            Assert.Same(second, _composed[1].UserState);
            Assert.NotSame(composed.InstancedPlugin, _composed[1].InstancedPlugin);
        }

        [Fact]
        public void APendingRequestIsUniqueByItsStateAndIsCancelledOnce()
        {
            var state = new object();
            Manager.CreateInstancedPluginAsync("Recorder", Composed, state);
            // A second pending request with the same state is refused.
            Assert.Throws<ArgumentException>(() => Manager.CreateInstancedPluginAsync("Recorder", Composed, state));

            Manager.CancelCreateInstancedPluginAsync(state);
            var cancelled = Assert.Single(_composed);
            Assert.True(cancelled.Cancelled);
            Assert.Same(state, cancelled.UserState);
            Assert.Null(cancelled.UserVisibleName);
            Assert.Throws<InvalidOperationException>(() => cancelled.InstancedPlugin);

            // Cancelled requests are forgotten: a second cancel tells no one, the state may be used again, and the
            // plug-in's arrival completes only the requests still pending.
            Manager.CancelCreateInstancedPluginAsync(state);
            Assert.Single(_composed);
            // The state can be used again once cancelled. This request has no callback, so its
            // completion adds nothing to _composed, which is why the install below adds only one
            // event.
            Manager.CreateInstancedPluginAsync("Recorder", null, state);
            Manager.CreateInstancedPluginAsync("Recorder", Composed);
            // Cancelling a state that no request uses raises nothing and doesn't throw.
            Manager.CancelCreateInstancedPluginAsync(new object());
            InstallRecorder();
            Assert.Equal(2, _composed.Count);
            Assert.False(_composed[1].Cancelled);
            // The completed request is no longer pending, so cancelling its state tells no one.
            Manager.CancelCreateInstancedPluginAsync(state);
            Assert.Equal(2, _composed.Count);
        }
    }
}

/*
 * Each test instance compiles a small plug-in from source into its own temporary folder, and a
 * composition host then scans that folder for exports. The editor stub is composed into the host
 * before the plug-in's export is looked up, so the plug-in's editor import is filled. That import
 * is stored in PluginHost.Environment, which is static and shared with the plug-in's view model.
 * The view model exposes Record as a command found by name, backed by OnRecord and CanRecord.
 * Dispose removes the folder.
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using System.Windows.Input;
using Microsoft.CSharp;
using NationalInstruments.Composition;
using NationalInstruments.X3.PluginInterfaces;
using Xunit;

namespace NationalInstruments.X3.Plugins.Tests
{
    /// <summary>
    /// A plug-in built on these helpers, installed beside the editor: the host finds it through the composition host,
    /// hands it the editor, and its view model binds properties and commands by name.
    /// </summary>
    public sealed class PluginCompositionTests : IDisposable
    {
        /// <summary>
        /// Seconds is set with PropertySetOptions.UpdatesCanExecute, so changing it re-queries the
        /// commands. StatusText is formatted from a localized string and the current Seconds.
        /// </summary>
        private const string Plugin = @"
using System.ComponentModel.Composition;
using NationalInstruments.Composition;
using NationalInstruments.X3.PluginInterfaces;
using NationalInstruments.X3.Plugins;
[PluginType(PluginType.Control)] [Export(typeof(IInstancedPluginType))] [UniqueID(""Recorder"")]
public class RecorderControlType : InstancedPluginType<RecorderView>
{
    [Import] public IX3Editor X3Editor { get { return PluginHost.Environment; } set { PluginHost.Environment = value; } }
    public override string UserVisibleName { get { return X3Editor.GetLocalizedString(""SoundEditor"", ""RecorderHeader""); } }
}
public class RecorderView { public readonly RecorderViewModel ViewModel = new RecorderViewModel(); }
public class RecorderViewModel : ViewModelBase
{
    public override System.Type ViewType { get { return typeof(RecorderView); } }
    public int Seconds { get { return Get(() => Seconds); } set { Set(() => Seconds, value, PropertySetOptions.UpdatesCanExecute); } }
    public string StatusText { get { return Get(() => StatusText); } set { Set(() => StatusText, value); } }
    public void OnRecord() { StatusText = string.Format(PluginHost.Environment.GetLocalizedString(""SoundEditor"", ""StatusRecorded""), Seconds); }
    public bool CanRecord() { return Seconds > 0; }
}
";

        /// <summary>
        /// xUnit makes a new instance for each test, so every test gets its own folder and its own
        /// assembly.
        /// </summary>
        private readonly string _directory = Path.Combine(Path.GetTempPath(), "plugins" + Guid.NewGuid().ToString("N"));

        public PluginCompositionTests()
        {
            Directory.CreateDirectory(_directory);
            // The plug-in compiles only against these assemblies: the framework ones, MEF, and the
            // assemblies holding the editor interface, the composition host and PluginHost.
            var parameters = new CompilerParameters(
                new[] { "System.dll", "System.Core.dll", "System.ComponentModel.Composition.dll", typeof(IX3Editor).Assembly.Location, typeof(ICompositionHost).Assembly.Location, typeof(PluginHost).Assembly.Location },
                Path.Combine(_directory, "RecorderPlugin.dll"));
            var results = new CSharpCodeProvider().CompileAssemblyFromSource(parameters, Plugin);
            // If compilation fails, the compiler errors form the failure message.
            Assert.False(results.Errors.HasErrors, string.Join(Environment.NewLine, results.Errors.Cast<CompilerError>()));
        }

        public void Dispose()
        {
            try
            {
                // An IOException while deleting is swallowed, so a folder that cannot be removed
                // does not fail the test.
                Directory.Delete(_directory, true);
            }
            catch (IOException)
            {
            }
        }

        [Fact]
        public void ThePluginGetsTheEditorThroughPluginHostAndItsViewModelRunsCommandsByName()
        {
            using (var host = CompositionHost.InitializeNewHost(null, new[] { new ComponentLocation(new ComponentLocationSettings(_directory, true, false)) }))
            {
                var editor = new StubX3Localization();
                var batch = new CompositionBatch();
                batch.AddExportedValue<IX3Editor>(editor);
                host.Compose(batch);

                // The export is chosen by its UniqueID metadata, not by its type name, because the
                // type exists only in the compiled assembly.
                var pluginType = host.GetExports<IInstancedPluginType, IInstancedPluginTypeInfo>().Single(p => p.Metadata.UniqueID == "Recorder");
                // The stub returns a string's key as its text, so the header reads
                // "RecorderHeader". Composition has also passed the editor into PluginHost.
                Assert.Equal("RecorderHeader", pluginType.Value.UserVisibleName);
                Assert.Same(editor, PluginHost.Environment);

                object view = pluginType.Value.Create();
                var viewModel = (ViewModelBase)view.GetType().GetField("ViewModel").GetValue(view);
                var changed = new System.Collections.Generic.List<string>();
                viewModel.PropertyChanged += (sender, e) => changed.Add(e.PropertyName);
                // The same command instance is returned for the name each time. It cannot execute
                // yet because Seconds starts at 0.
                var record = (ICommand)viewModel.Commands["Record"];
                Assert.Same(record, viewModel.Commands["Record"]);
                Assert.False(record.CanExecute(null));

                int canExecuteChanges = 0;
                record.CanExecuteChanged += (sender, e) => canExecuteChanges++;
                // The view model's type is known only at run time, so Seconds is set by
                // reflection. Changing it from 0 to 3 raises CanExecuteChanged exactly once.
                viewModel.GetType().GetProperty("Seconds").SetValue(viewModel, 3);
                Assert.Equal(1, canExecuteChanges);
                Assert.True(record.CanExecute(null));

                // Execute runs OnRecord, which formats the stub's status string with 3. The
                // property changes are seen in order: Seconds, then StatusText.
                record.Execute(null);
                Assert.Equal("Recorded 3 seconds.", viewModel.GetType().GetProperty("StatusText").GetValue(viewModel));
                Assert.Equal(new[] { "Seconds", "StatusText" }, changed);
            }
        }
    }
}

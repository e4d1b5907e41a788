using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.FileTypes;
using NationalInstruments.Conversion.Classic.FileTypes.Common;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Conversion.Classic.VI;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.FileTypes.VI;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Core;
using NationalInstruments.DataValues;
using Heap = NationalInstruments.Conversion.Classic.Heap;
using ResourceId = NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.ResourceFile.ResourceTypeFourLetterId;
using NationalInstruments.Shell;
using Xunit;

namespace NationalInstruments.Conversion.Tests
{
    // The tool's host below its window (the conversion background task's): the feature set's components, the
    // assemblies beside the program.
    public sealed class ToolHost
    {
        public ICompositionHost Host { get; }

        public ToolHost()
        {
            var featureSet = new ConversionApplicationFeatureSet();
            Host = CompositionHost.InitializeNewHost(featureSet, new[] { new ComponentLocation(AppDomain.CurrentDomain.BaseDirectory) });
            ShellApplication.SetupHost(Host, featureSet);
            // The host's activity manager: its start (OnImportsSatisfied) hooks the WPF dispatcher, which Mono's WindowsBase
            // lacks, so only the start's first step, the list of running activities, is taken (as tests/123 does).
            var activities = new ScheduledActivityManager { Host = Host, TaskSchedulerManager = new TaskSchedulerManager() };
            var field = typeof(ScheduledActivityManager).GetField("_activities", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            field.SetValue(activities, Activator.CreateInstance(field.FieldType, activities));
            var batch = new System.ComponentModel.Composition.Hosting.CompositionBatch();
            // Under both its contracts, as the manager exports itself (the compiler's parts import it by its class).
            batch.AddExportedValue<IScheduledActivityManager>(activities);
            batch.AddExportedValue(activities);
            Host.Compose(batch);
            // The UI dispatcher, which the tool takes from its application (Mono runs none).
            GlobalTestingState.UIDispatcherForTests = PlatformDispatcher.Current;
        }
    }

    public class EngineTests : IClassFixture<ToolHost>
    {
        private readonly ICompositionHost _host;

        public EngineTests(ToolHost toolHost)
        {
            _host = toolHost.Host;
        }

        private static ConversionPackage _package;

        // The tool's run below its window: the runner made from the command line's files (a path as the command line gives
        // it, read beside the current directory), its manager's load and convert phases. The load reads the project and its
        // library; the convert phase makes the newer project in its development system (DevelopmentSystemTests), carries the
        // library over and saves the project.
        [Fact]
        public void OlderProjectIsLoadedAndConvertedIntoTheNewerProject()
        {
            var package = Converted();

            Assert.Equal("Old", package.ProjectName);
            Assert.Equal(ConversionPackageState.Saved, package.PackageState);
            var library = Assert.Single(package.AllEntries, entry => entry.ClassicFileType is ClassicLibraryType);
            Assert.Equal(ConversionError.NoError, library.Error);
            Assert.Equal(ConversionPhase.Complete, library.Phase);
        }

        // A VI the project names and the disk doesn't hold: its entry is aborted with the load's error, reported in its
        // messages (the rest of the project is converted as the test above says).
        [Fact]
        public void MissingVIIsReportedAndNotConverted()
        {
            var package = Converted();

            var vi = Assert.Single(package.AllEntries, entry => entry.ClassicFileType is ClassicVIType && entry.ClassicFileDiskPath.ToString().EndsWith("Missing.vi"));
            Assert.Equal(ConversionError.FileNotFound, vi.Error);
            Assert.True(vi.Aborted);
            Assert.Contains(vi.ErrorLog.Messages, message => message.ToString().Contains("FileNotFound"));
        }

        // A VI the project names whose resources store a password: the engine's full load of the VI (its save record, types,
        // links, dataspace, both heaps) runs to the password check, which refuses the run's passwords (an automatic run
        // doesn't prompt); its entry is aborted as password-protected and nothing is converted from it.
        [Fact]
        public void VIWithAStoredPasswordIsReportedPasswordProtectedAndNotConverted()
        {
            var package = Converted();

            var vi = Assert.Single(package.AllEntries, entry => entry.ClassicFileType is ClassicVIType && entry.ClassicFileDiskPath.ToString().EndsWith("Locked.vi"));
            Assert.Equal(ConversionError.PasswordProtected, vi.Error);
            Assert.True(vi.Aborted);
            Assert.Equal(LoadResult.PasswordProtected, vi.ClassicFile.LoadResult);
        }

        // A timed loop on a loaded older VI's diagram, converted by the VI's converter (the engine's traversal and its timed
        // loop converter) into the newer timed loop: the older right data node, which the newer loop lacks, becomes a
        // placeholder on the loop's right border holding its terminals (the values the loop body sets for the next
        // iteration, the last iteration's statistics), the node's wired period mapped to the placeholder's. The VI is
        // converted into a scratch VI, as the timed loop converter alone is followed here.
        [Fact]
        public void TimedLoopsRightDataNodeKeepsItsTerminals()
        {
            var manager = Load("<Item Name=\"Timed.vi\" Type=\"VI\" URL=\"../Timed.vi\"/>", Tuple.Create("Timed.vi", LockedVI(false)));
            var entry = Assert.Single(Assert.Single(manager.AllConversionPackages).AllEntries, e => e.ClassicFileDiskPath.ToString().EndsWith("Timed.vi"));
            var period = AddTimedLoop((VirtualInstrumentBase)entry.ClassicFile);
            var converter = (ClassicConverter)entry.Converter;
            const System.Reflection.BindingFlags Private = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
            typeof(ClassicConverter).GetField("_nextGenVI", Private).SetValue(converter, NationalInstruments.VI.SourceModel.ScratchVIHelper.CreateScratchVI(_host));
            converter.OnAddedToProject();

            RunOnThisThread(() => (Task)typeof(ClassicConverter).GetMethod("ConvertVIAsync", Private).Invoke(converter, null));

            var loop = Assert.Single(converter.NextGenVirtualInstrument.BlockDiagram.Nodes.OfType<NationalInstruments.VI.SourceModel.TimedLoop>());
            var right = Assert.Single(loop.BorderNodes.OfType<NationalInstruments.SourceModel.PlaceholderBorderNode>());
            var terminals = right.Terminals.OfType<NationalInstruments.SourceModel.BorderNodeTerminal>().ToList();
            Assert.Equal(new[] { "period_in", "deadline_in", "offset_in", "timeout_in", "mode_in" }, terminals.Take(5).Select(terminal => terminal.TerminalIdentifier));
            Assert.Contains(terminals, terminal => terminal.TerminalIdentifier == "iterationduration_out");
            Assert.Contains(terminals, terminal => terminal.TerminalIdentifier == "priority_in");
            Assert.Same(terminals[0], converter.TerminalMapping.GetMapSubset(new[] { period })[period]);
        }

        // The wizard runs a conversion again in the same host: the first's project leaves nothing in the way, so the second
        // older project's conversion runs as the first's did, to the project's save, with the same messages.
        [Fact]
        public void ASecondConversionInTheSameHostRunsAsTheFirstDid()
        {
            var first = Converted();

            var second = Convert();

            Assert.Equal(ConversionPackageState.Saved, second.PackageState);
            Assert.Equal(first.ErrorLog.Messages.Select(message => message.ToString()), second.ErrorLog.Messages.Select(message => message.ToString()));
        }

        // An older project holding a library, a missing VI and a VI with a stored password under My Computer, made in a new
        // folder beside an empty library and the locked VI, loaded and converted once (an automatic run of the tool, which
        // doesn't prompt for passwords).
        private ConversionPackage Converted()
        {
            return _package ?? (_package = Convert());
        }

        private ConversionPackage Convert()
        {
            var items = "<Item Name=\"Lib.lvlib\" Type=\"Library\" URL=\"../Lib.lvlib\"/><Item Name=\"Missing.vi\" Type=\"VI\" URL=\"../Missing.vi\"/>" +
                "<Item Name=\"Locked.vi\" Type=\"VI\" URL=\"../Locked.vi\"/>";
            var manager = Load(items, Tuple.Create("Lib.lvlib", System.Text.Encoding.ASCII.GetBytes("<?xml version='1.0'?><Library LVVersion=\"18008000\"></Library>")),
                Tuple.Create("Locked.vi", LockedVI()));
            var package = Assert.Single(manager.AllConversionPackages);
            RunOnThisThread(manager.ConvertAsync);
            return package;
        }

        // An older project holding the given items under My Computer, made in a new folder beside the given files, and
        // loaded as the tool's runner loads it (an automatic run, which doesn't prompt for passwords).
        internal ProjectConversionManager Load(string items, params Tuple<string, byte[]>[] files)
        {
            var dir = Path.Combine(Path.GetTempPath(), "conv133", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "Old.lvproj"), "<?xml version='1.0'?><Project Type=\"Project\" LVVersion=\"18008000\">" +
                "<Item Name=\"My Computer\" Type=\"My Computer\">" + items + "</Item></Project>");
            foreach (var file in files)
            {
                File.WriteAllBytes(Path.Combine(dir, file.Item1), file.Item2);
            }
            ((NationalInstruments.Restricted.Conversion.Classic.Runner.InteractivePasswordPrompter)_host.GetSharedExportedValue<NationalInstruments.Restricted.Conversion.Classic.VI.IPasswordPrompt>()).PromptForPasswords = false;
            Environment.CurrentDirectory = dir;
            _host.GetSharedExportedValue<ConvertSettings>().UserSpecifiedRawOutputDirectory = new AbsolutePath(Path.Combine(dir, "out"));
            var runner = ConversionHelper.CreateConversionRunner(Log.Global, new List<LVPath> { LVPathHelper.CreateLVPath("Old.lvproj") }, new List<LVPath>(), null, _host, false);
            var manager = runner.ProjectConversionManager;
            manager.InitializeMainThreadDependencies(_host);
            RunOnThisThread(() => manager.LoadAsync(_host));
            return manager;
        }

        // Runs a phase as the tool's runner starts it: on this thread, its awaits resuming here (the runner posts them to
        // the thread's dispatcher, whose synchronization context Mono's WindowsBase lacks).
        internal static void RunOnThisThread(Func<Task> phase)
        {
            var previous = SynchronizationContext.Current;
            var context = new QueueContext();
            SynchronizationContext.SetSynchronizationContext(context);
            try
            {
                var task = Task.Factory.StartNew(phase, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.FromCurrentSynchronizationContext()).Unwrap();
                while (!task.IsCompleted || context.Queue.Count > 0)
                {
                    if (context.Queue.TryTake(out var work, 100))
                    {
                        work.Item1(work.Item2);
                    }
                }
                task.GetAwaiter().GetResult();
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(previous);
            }
        }

        private sealed class QueueContext : SynchronizationContext
        {
            public System.Collections.Concurrent.BlockingCollection<Tuple<SendOrPostCallback, object>> Queue { get; } =
                new System.Collections.Concurrent.BlockingCollection<Tuple<SendOrPostCallback, object>>();

            public override void Post(SendOrPostCallback d, object state) => Queue.Add(Tuple.Create(d, state));
        }

        // A VI's resource file made by hand (big-endian, as the engine reads it) holding only its save record: the load
        // reads the record first and reports a priority the newer VIs don't have, then fails on the missing types.
        [Fact]
        public void SaveRecordWithHighPriorityIsReportedOnLoad()
        {
            var record = new byte[112];
            new byte[] { 0x18, 0x00, 0x80, 0x00 }.CopyTo(record, 0);
            record[33] = (byte)NationalInstruments.Restricted.Conversion.Classic.VI.VirtualInstrumentPriority.HighPriority;
            record[35] = (byte)NationalInstruments.Restricted.Conversion.Classic.VI.VIType.Standard;
            var vi = _host.GetSharedExportedValue<ClassicVIType>().CreateFile(_host, new InMemoryFilePath("High.vi"));

            var result = vi.LoadFromStreamAsync(new MemoryStream(ResourceFile(Tuple.Create(0x4C565352, record)))).GetAwaiter().GetResult();

            Assert.Equal(LoadResult.ParseFailure, result);
            Assert.Contains(vi.ErrorLog.Messages, m => m.ToString().Contains("VIPriorityNotSupported"));
        }

        // A VI whose resources hold a save record, its (empty) type list and a stored password: every step of the VI's load
        // runs, then the password check refuses the run's passwords. Without the password the VI opens (its heaps empty).
        internal static byte[] LockedVI(bool locked = true)
        {
            var record = new byte[112];
            new byte[] { 0x18, 0x00, 0x80, 0x00 }.CopyTo(record, 0);
            record[35] = (byte)NationalInstruments.Restricted.Conversion.Classic.VI.VIType.Standard;
            var types = new MemoryStream();
            types.Write(new byte[] { 0, 0, 0, 6 }, 0, 4); // the size of the list: no nested types, no top-level types
            using (var zlib = new ICSharpCode.SharpZipLib.Zip.Compression.Streams.DeflaterOutputStream(types) { IsStreamOwner = false })
            {
                zlib.Write(new byte[6], 0, 6);
            }
            return ResourceFile(new[] {
                Tuple.Create(0x4C565352, record),
                Tuple.Create((int)NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.ResourceFile.ResourceTypeFourLetterId.ConsolidatedVISrcTypes, types.ToArray()),
                Tuple.Create((int)NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.ResourceFile.ResourceTypeFourLetterId.Password, new byte[16]) }.Take(locked ? 3 : 2).ToArray());
        }

        // An older timed loop as the VI's diagram heap holds it once parsed (set in memory: the tree writes no heap): its
        // configuration node's timing values the loop's defaults, its right data node's values left unchanged but the
        // period, wired from the loop body.
        internal static Heap.Terminal AddTimedLoop(VirtualInstrumentBase vi)
        {
            DynamicCluster Values(string names, params object[] values) => new DynamicCluster(names.Split(','), values);
            const string names = "Source Name,Source Type,Period,Structure Name,Deadline,Offset,Timeout,Mode,Priority,Assigned CPU,Error";
            var test = new LoopTest();
            var index = new LoopCount();
            var loop = new TimeLoop { Bounds = new System.Drawing.Rectangle(20, 20, 300, 200), Test = test, Index = index };
            test.Terminals.Add(new Heap.Terminal { Owner = test });
            index.Terminals.Add(new Heap.Terminal { Owner = index });
            loop.ConfigurationNode = new XNode { Owner = loop, StateData = Values("Timing,timing src wired?",
                Values(names, "1 kHz", "1", 1000L, string.Empty, -1L, 0L, -1, 2u, 100, -2, NationalInstruments.Dfir.TimingErrorTerminals.DefaultError), false) };
            loop.TimeDataNodeMux = new XNode { Owner = loop, StateData = Values("Timing",
                Values(names, string.Empty, string.Empty, -1L, string.Empty, -1L, -1L, 0, 0u, -1, -1, NationalInstruments.Dfir.TimingErrorTerminals.DoNotChangeError)) };
            var period = new Heap.Terminal { Owner = loop.TimeDataNodeMux, OwnerSignal = new Signal(), Controller = new InnerChunkSize { Type = new NationalInstruments.Conversion.Classic.Types.PascalString { Name = "Period" } } };
            loop.TimeDataNodeMux.Terminals.Add(period);
            loop.TimeDataNodeDMux = new XNode { Owner = loop };
            loop.OutputNode = new XNode { Owner = loop };
            var body = new Heap.Diagram { Owner = loop };
            body.Nodes.Add(new SelfReference { Owner = body });
            loop.Diagrams.Add(body);
            var diagram = new Heap.Diagram();
            diagram.Nodes.Add(new SelfReference { Owner = diagram });
            diagram.Nodes.Add(loop);
            loop.Owner = diagram;
            vi.BlockDiagram = new OHExtension { Root = diagram };
            vi.FrontPanel = new OHExtension { Root = new SuperCluster { KeyMappings = new KeyMapList() } };
            return period;
        }

        // A library locked with a password (the hash of one no one gave): the load refuses the run's passwords and
        // reports it password-protected, so it is not converted; an automatic run doesn't prompt.
        [Fact]
        public void LockedLibraryIsReportedPasswordProtected()
        {
            ((NationalInstruments.Restricted.Conversion.Classic.Runner.InteractivePasswordPrompter)_host.GetSharedExportedValue<NationalInstruments.Restricted.Conversion.Classic.VI.IPasswordPrompt>()).PromptForPasswords = false;
            _host.GetSharedExportedValue<NationalInstruments.Restricted.Conversion.Classic.VI.IPasswordStore>().AddPassword("*", "guess");
            var path = new InMemoryFilePath("Locked.lvlib");
            var library = FileHelper.DetermineClassicFileTypeBasedOnExtension(path, _host).CreateFile(_host, path);
            var xml = "<?xml version='1.0'?><Library LVVersion=\"18008000\"><Property Name=\"NI.Lib.Locked\" Type=\"Str\">" +
                new string('1', 32) + "</Property></Library>";

            Assert.Equal(LoadResult.PasswordProtected, library.LoadFromStreamAsync(new MemoryStream(System.Text.Encoding.ASCII.GetBytes(xml))).GetAwaiter().GetResult());
        }

        // A library archive holding one compressed VI whose size is no multiple of eight (the last mask byte covers
        // fewer than eight bytes): the VI's bytes read back whole.
        [Fact]
        public void CompressedFileInALibraryArchiveReadsBackWhole()
        {
            var path = new InMemoryFilePath("Lib.llb");
            var archive = (NationalInstruments.Restricted.LabVIEW.Conversion.Classic.LLB.Archive)FileHelper.DetermineClassicFileTypeBasedOnExtension(path, _host).CreateFile(_host, path);
            byte[] Big(params int[] values) => values.SelectMany(v => Enumerable.Reverse(BitConverter.GetBytes(v))).ToArray();
            // The directory: its header and one entry (id 0, as the resource), its name as a padded Pascal string.
            var directory = Big(0, 0, 0, 0, 0, 1, 0, 0, 0, 0, 0, 0, 0, 0).Concat(new byte[] { 4, (byte)'A', (byte)'.', (byte)'v', (byte)'i', 0, 0, 0 }).ToArray();
            var compressed = Big(3).Concat(new byte[] { 7, 1, 2, 3 }).ToArray();

            Assert.Equal(LoadResult.Success, archive.LoadFromStreamAsync(new MemoryStream(ResourceFile(Tuple.Create((int)ResourceId.ADir, directory), Tuple.Create((int)ResourceId.CompFile, compressed)))).GetAwaiter().GetResult());
            var read = new MemoryStream();
            archive.GetFileStream("A.vi").CopyTo(read);
            Assert.Equal(new byte[] { 1, 2, 3 }, read.ToArray());
        }

        // A VI resource file (big-endian, as the engine reads it) holding the given resources, instance 0 each.
        private static byte[] ResourceFile(params Tuple<int, byte[]>[] resources)
        {
            var stream = new MemoryStream();
            void Int(int value) => stream.Write(Enumerable.Reverse(BitConverter.GetBytes(value)).ToArray(), 0, 4);
            var dataLength = resources.Sum(r => 4 + r.Item2.Length);
            void Header()
            {
                stream.Write(new byte[] { (byte)'R', (byte)'S', (byte)'R', (byte)'C', 0x0D, 0x0A, 0, 3 }, 0, 8);
                Int(0x4C56494E); // a VI
                Int(0);
                Int(32 + dataLength); // the map, after the data
                Int(56 + 32 * resources.Length);
                Int(32);
                Int(dataLength);
            }
            Header();
            foreach (var resource in resources)
            {
                Int(resource.Item2.Length);
                stream.Write(resource.Item2, 0, resource.Item2.Length);
            }
            Header();
            Int(0);
            Int(0);
            Int(0);
            Int(52); // the type list, from the map
            Int(56 + 32 * resources.Length); // no names
            Int(resources.Length - 1);
            for (var i = 0; i < resources.Length; i++)
            {
                Int(resources[i].Item1);
                Int(0); // one instance
                Int(4 + 12 * resources.Length + 20 * i);
            }
            var dataOffset = 0;
            foreach (var resource in resources)
            {
                Int(0);
                Int(-1);
                Int(0);
                Int(dataOffset);
                Int(0);
                dataOffset += 4 + resource.Item2.Length;
            }
            return stream.ToArray();
        }
    }
}

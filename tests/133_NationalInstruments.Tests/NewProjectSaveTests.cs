/*
 * Runs a one-project conversion through the runner's load and convert phases and checks that the
 * package ends saved with its new project file on disk. The test writes a small project and
 * library into a fresh folder and makes that folder the current directory. It then sets the output
 * directory, creates the runner, and calls InitializeMainThreadDependencies before LoadAsync and
 * then ConvertAsync. RunOnThisThread drives each asynchronous phase on the test thread by draining
 * a queue that a custom synchronization context fills.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;
using Xunit;

// The conversions of the engine's tests share the process's statics (the current directory among them): one runs at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NationalInstruments.Conversion.Tests
{
    public class NewProjectSaveTests : IClassFixture<ToolHost>
    {
        private readonly ICompositionHost _host;

        public NewProjectSaveTests(ToolHost toolHost)
        {
            _host = toolHost.Host;
        }

        // The convert phase ends with the new project's save, which writes the project file at the package's path.
        [Fact]
        public void TheConvertPhaseSavesTheNewProject()
        {
            // A new GUID in "N" form gives each run its own folder, so files left by earlier runs
            // are never read.
            var dir = Path.Combine(Path.GetTempPath(), "conv133save", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "Old.lvproj"), "<?xml version='1.0'?><Project Type=\"Project\" LVVersion=\"18008000\">" +
                "<Item Name=\"My Computer\" Type=\"My Computer\"><Item Name=\"Lib.lvlib\" Type=\"Library\" URL=\"../Lib.lvlib\"/></Item></Project>");
            // The library file is written beside the project, under the name the project's library
            // item gives.
            File.WriteAllText(Path.Combine(dir, "Lib.lvlib"), "<?xml version='1.0'?><Library LVVersion=\"18008000\"></Library>");
            // The runner gets the relative path "Old.lvproj", so the current directory must be
            // this folder before the runner is created.
            Environment.CurrentDirectory = dir;
            // The output directory is set on the shared settings export before the runner exists
            // and before any phase runs.
            _host.GetSharedExportedValue<ConvertSettings>().UserSpecifiedRawOutputDirectory = new AbsolutePath(Path.Combine(dir, "out"));
            var runner = ConversionHelper.CreateConversionRunner(new DefaultLog(Log.Global, "save"), new List<LVPath> { LVPathHelper.CreateLVPath("Old.lvproj") }, new List<LVPath>(), null, _host, false);
            var manager = runner.ProjectConversionManager;
            manager.InitializeMainThreadDependencies(_host);
            RunOnThisThread(() => manager.LoadAsync(_host));
            // Assert.Single fails unless the load produced exactly one package, and returns that
            // package for the state check after converting.
            var package = Assert.Single(manager.AllConversionPackages);

            // ConvertAsync is passed as a method group because it already matches Func<Task>.
            RunOnThisThread(manager.ConvertAsync);

            Assert.Equal(ConversionPackageState.Saved, package.PackageState);
            Assert.True(File.Exists(LVPathHelper.LVPathToString(package.NextGenProjectPath)));
        }

        // Runs a phase as the tool's runner starts it: on this thread, its awaits resuming here (the runner posts them to
        // the thread's dispatcher, whose synchronization context Mono's WindowsBase lacks).
        private static void RunOnThisThread(Func<Task> phase)
        {
            var previous = SynchronizationContext.Current;
            var context = new QueueContext();
            SynchronizationContext.SetSynchronizationContext(context);
            try
            {
                // The scheduler from the installed context makes even the phase's first step a
                // posted item in the queue, and Unwrap yields the phase's own task instead of a
                // Task<Task>.
                var task = Task.Factory.StartNew(phase, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.FromCurrentSynchronizationContext()).Unwrap();
                // The loop keeps draining after the task completes while items remain, so
                // continuations posted late still run before the result is read.
                while (!task.IsCompleted || context.Queue.Count > 0)
                {
                    // The 100 ms timeout lets the loop recheck IsCompleted when nothing is posted,
                    // instead of blocking forever on an empty queue.
                    if (context.Queue.TryTake(out var work, 100))
                    {
                        work.Item1(work.Item2);
                    }
                }
                // GetResult rethrows the phase's exception itself rather than an
                // AggregateException.
                task.GetAwaiter().GetResult();
            }
            finally
            {
                // The caller's context is restored even when the phase throws.
                SynchronizationContext.SetSynchronizationContext(previous);
            }
        }

        /// <summary>
        /// Only Post is overridden, so each awaited continuation that posts lands in Queue, while
        /// Send keeps the base behaviour of running at once on the calling thread.
        /// </summary>
        private sealed class QueueContext : SynchronizationContext
        {
            /// <summary>
            /// The collection is unbounded and thread-safe, so posts from other threads can add to
            /// it while the test thread takes from it.
            /// </summary>
            public System.Collections.Concurrent.BlockingCollection<Tuple<SendOrPostCallback, object>> Queue { get; } =
                new System.Collections.Concurrent.BlockingCollection<Tuple<SendOrPostCallback, object>>();

            public override void Post(SendOrPostCallback d, object state) => Queue.Add(Tuple.Create(d, state));
        }
    }
}

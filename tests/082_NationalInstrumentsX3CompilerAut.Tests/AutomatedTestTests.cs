using System;
using System.ComponentModel.Composition.Hosting;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Aggregation;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Shell;
using Xunit;

namespace NationalInstruments.X3.CompilerAutomatedTest.Tests
{
    /// <summary>
    /// The compiler's automated test as the editor runs it, its imports set as the editor's composition sets them (the
    /// shell's document manager): it runs on the UI thread's timer through its harness and shows its result. Its test
    /// programs need a brick that runs them (their memory is read back), so none is in the project here.
    /// </summary>
    public sealed class AutomatedTestTests
    {
        /// <summary>The shell's document manager, which the program hands in: its active project.</summary>
        private sealed class DocumentManager : RealProxy
        {
            private readonly Project _project;

            public DocumentManager(Project project)
                : base(typeof(IDocumentManager))
            {
                _project = project;
            }

            public override IMessage Invoke(IMessage message)
            {
                var call = (IMethodCallMessage)message;
                Assert.Equal("get_ActiveProject", call.MethodName);
                return new ReturnMessage(_project, null, 0, call.LogicalCallContext, call);
            }
        }

        [Fact]
        public void AProjectWithNoTestProgramsRunsThroughTheHarnessAndAllItsTestsPass()
        {
            ICompositionHost host = CompositionHost.InitializeWithCatalog(new TypeCatalog(typeof(CompositionHost), typeof(SourceFile), typeof(SourceFileParser),
                typeof(Project), typeof(TargetEnvoy), typeof(RootScope), typeof(DefaultTarget), typeof(DefaultTargetParser), typeof(AsyncTransactionAvoider)));
            var test = new AutomatedTest { DocumentManager = (IDocumentManager)new DocumentManager((Project)Project.CreateNewProject(host, null).MainDefinition).GetTransparentProxy() };
            string shown = null;
            var thread = new Thread(() =>
            {
                new Application();
                test.RunCompilerTests();
                // The result shows within the test's time, or the UI thread stops.
                var started = DateTime.UtcNow;
                var poll = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(50) };
                poll.Tick += (sender, e) =>
                {
                    shown = (string)typeof(MessageBox).GetProperty("LastText").GetValue(null);
                    if (shown != null || DateTime.UtcNow - started > TimeSpan.FromSeconds(10))
                    {
                        Dispatcher.CurrentDispatcher.InvokeShutdown();
                    }
                };
                poll.Start();
                Dispatcher.Run();
            });
            thread.Start();
            Assert.True(thread.Join(TimeSpan.FromSeconds(30)));

            Assert.Equal("0/0 tests passed\nAll tests passed.", shown);
        }
    }
}

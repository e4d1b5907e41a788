/*
 * Tests how compiled VIs are deployed and run through the CLR execution target. CLRExecutionTarget
 * looks up a VI method in an assembly from a CLRDeployedPackage and reads its DataContext and
 * VICaller attributes; a VI without them is refused. StartRun invokes the named caller off the
 * test thread, so the tests poll with SpinWait for the result, the reported exception and
 * IsRunning. Each caller in SumVIs takes its data context from PrepareForTopLevelRun and brackets
 * the VI body with EnterCall and ExitCall. The ExecutionContextManager tests check that call
 * stack, run context, aborts, wait handles and StartGlob directly.
 */
using System;
using System.Reflection;
using System.Threading;
using NationalInstruments.LabVIEW.ExecutionFramework.Interfaces;
using Xunit;

namespace NationalInstruments.LabVIEW.ExecutionFramework.Tests
{
    /// <summary>
    /// Data context of the VIs below, shaped as the compiler emits one: a static GetDataContext.
    /// </summary>
    public class SumDataContext : DataContext
    {
        /// <summary>
        /// Returns a new context on each call, so every run the tests start gets its own fields.
        /// </summary>
        public static IDataContext GetDataContext()
        {
            return new SumDataContext();
        }

        /// <summary>
        /// These fields are written by the VI bodies on the run's thread and read by the tests
        /// while they poll.
        /// </summary>
        public int Sum;
        public bool SawRun;
        /// <summary>
        /// Set by Wait once its body has started, so a test can abort a VI that is really running.
        /// </summary>
        public readonly ManualResetEvent Started = new ManualResetEvent(false);
    }

    /// <summary>
    /// VIs as the compiler emits them: the VI method names its data context and its caller, and
    /// the caller takes the run context, enters the call and runs the body.
    /// </summary>
    public static class SumVIs
    {
        /// <summary>
        /// The attributes name the context and caller types by string, so these strings must match
        /// the full type names exactly.
        /// </summary>
        private const string DataContextName = "NationalInstruments.LabVIEW.ExecutionFramework.Tests.SumDataContext";
        private const string TypeName = "NationalInstruments.LabVIEW.ExecutionFramework.Tests.SumVIs";

        [DataContext(DataContextName)]
        [VICaller(TypeName, "CallAdd")]
        public static void Add(SumDataContext context)
        {
            context.Sum = 1 + 2;
        }

        [DataContext(DataContextName)]
        [VICaller(TypeName, "CallFail")]
        public static void Fail(SumDataContext context)
        {
            throw new InvalidOperationException("failed");
        }

        [DataContext(DataContextName)]
        [VICaller(TypeName, "CallWait")]
        public static void Wait(SumDataContext context)
        {
            context.Started.Set();
            // Nothing ever signals this new handle, so only an abort can end the wait.
            ExecutionContextManager.WaitForClump(ExecutionContextManager.AllocateWaitHandle());
        }

        [DataContext(DataContextName)]
        [VICaller(TypeName, "CallOwn")]
        public static void Own(SumDataContext context)
        {
            context.Sum = 1 + 2;
        }

        public static void Bare()
        {
        }

        /// <summary>
        /// The data context a VI keeps for itself, as the compiler's non-reentrant VIs run on when a run brings none.
        /// </summary>
        public static readonly SumDataContext OwnContext = new SumDataContext();

        public static void CallOwn(RunContext runContext)
        {
            // When the run brings no data context this falls back to the shared OwnContext.
            Own(ExecutionContextManager.PrepareForTopLevelRun(runContext) as SumDataContext ?? OwnContext);
        }

        public static void CallAdd(RunContext runContext)
        {
            Call(runContext, Add);
        }

        public static void CallFail(RunContext runContext)
        {
            Call(runContext, Fail);
        }

        public static void CallWait(RunContext runContext)
        {
            Call(runContext, Wait);
        }

        private static void Call(RunContext runContext, Action<SumDataContext> body)
        {
            var context = (SumDataContext)ExecutionContextManager.PrepareForTopLevelRun(runContext);
            // Recorded for the test: true only if a run is in progress and its data context is the
            // one handed to this call.
            context.SawRun = ExecutionContextManager.DoingRun() && ExecutionContextManager.GetDataContextForRun() == context;
            // ExitCall sits in the finally so that a throwing body, as in Fail, still leaves the
            // call stack as it was.
            ExecutionContextManager.EnterCall(context);
            try
            {
                body(context);
            }
            finally
            {
                ExecutionContextManager.ExitCall(context);
            }
        }
    }

    public class VIExecutionTests
    {
        /// <summary>
        /// The deployed VIs are looked up in the assembly that holds SumVIs.
        /// </summary>
        private static readonly Assembly GeneratedAssembly = typeof(SumVIs).Assembly;

        private static IExecutionVI GetVI(string viName)
        {
            var package = new CLRDeployedPackage(GeneratedAssembly, typeof(SumVIs).FullName, viName);
            return new CLRExecutionTarget().GetVI(package);
        }

        private static SumDataContext Run(IExecutionVI vi)
        {
            // The VI's data context is created through its data context type, then handed to the
            // run.
            var context = (SumDataContext)vi.GetDataContext();
            vi.StartRun(context);
            return context;
        }

        [Fact]
        public void DeployedVI_RunsOnAPoolThreadWithItsDataContext()
        {
            var vi = GetVI("Add");
            var context = Run(vi);

            // Waits up to five seconds for the body's result and for the run to finish.
            Assert.True(SpinWait.SpinUntil(() => context.Sum == 3 && !vi.IsRunning, 5000));
            Assert.True(context.SawRun);
            Assert.Null(vi.Exception);
        }

        [Fact]
        public void VIStartedWithoutADataContext_RunsOnItsOwn()
        {
            var vi = GetVI("Own");
            vi.StartRun(null);

            // OwnContext is static, so this test relies on no other test having run Own.
            Assert.True(SpinWait.SpinUntil(() => SumVIs.OwnContext.Sum == 3 && !vi.IsRunning, 5000));
            Assert.Null(vi.Exception);
        }

        [Fact]
        public void FailingVI_ReportsItsException()
        {
            var vi = GetVI("Fail");
            Run(vi);

            Assert.True(SpinWait.SpinUntil(() => vi.Exception != null && !vi.IsRunning, 5000));
            Assert.IsType<InvalidOperationException>(vi.Exception);
        }

        [Fact]
        public void Abort_StopsAWaitingVI_WithoutReportingAnException()
        {
            var vi = GetVI("Wait");
            // Aborting a VI that is not running throws.
            Assert.Throws<ExecutionException>(() => vi.Abort());

            var context = Run(vi);
            // Waits until the body is really blocked before aborting it.
            Assert.True(context.Started.WaitOne(5000));
            // Starting a VI that is already running throws.
            Assert.Throws<ExecutionException>(() => vi.StartRun(context));
            vi.Abort();

            Assert.True(SpinWait.SpinUntil(() => !vi.IsRunning, 5000));
            // An abort ends the run without being reported as the VI's exception.
            Assert.Null(vi.Exception);
        }

        [Fact]
        public void Target_TakesOnlyCLRPackages_AndNamedVIsOfTheSameType()
        {
            var target = new CLRExecutionTarget();
            var package = new CLRDeployedPackage(GeneratedAssembly, typeof(SumVIs).FullName, "Add");

            // A plain VIInfo is not a CLRDeployedPackage, so the target refuses it.
            Assert.Throws<NotImplementedException>(() => target.GetVI(new VIInfo(typeof(SumVIs).FullName, "Add")));

            // The name given here replaces the package's VI name within the same type, so this
            // runs Fail and not Add.
            var vi = target.GetVI(package, "Fail");
            Run(vi);
            Assert.True(SpinWait.SpinUntil(() => vi.Exception != null, 5000));
        }

        [Fact]
        public void VIWithoutCompilerAttributes_IsRefused()
        {
            // Bare has no DataContext or VICaller attribute, so GetVI throws.
            Assert.Throws<ExecutionException>(() => GetVI("Bare"));
        }
    }

    public class ExecutionContextManagerTests
    {
        /// <summary>
        /// The manager keeps its state per thread, so each test runs on a thread of its own.
        /// </summary>
        private static void OnNewThread(Action action)
        {
            // An exception, failed asserts included, is caught on the worker thread and thrown
            // again on the test thread; otherwise it would escape the test instead of failing it.
            Exception failure = null;
            var thread = new Thread(() =>
            {
                try { action(); }
                catch (Exception e) { failure = e; }
            });
            thread.Start();
            thread.Join();
            if (failure != null)
            {
                throw new Exception("Failed on its thread", failure);
            }
        }

        [Fact]
        public void EnterCall_SameDataContextTwice_IsARecursiveCall()
        {
            OnNewThread(() =>
            {
                var outer = new SumDataContext();
                var inner = new SumDataContext();
                ExecutionContextManager.EnterCall(outer);
                ExecutionContextManager.EnterCall(inner);

                // The call stack lists the innermost call first.
                Assert.Equal(new IDataContext[] { inner, outer }, ExecutionContextManager.GetCallStack());
                // Entering a context that is already on the stack is taken as a recursive call and
                // refused.
                Assert.Throws<ExecutionException>(() => ExecutionContextManager.EnterCall(outer));
                // Exiting outer while inner is still the innermost call also throws.
                Assert.Throws<ExecutionException>(() => ExecutionContextManager.ExitCall(outer));
            });
        }

        [Fact]
        public void GetDataContextForRun_OutsideARun_IsNull_UnlessAborted()
        {
            OnNewThread(() =>
            {
                Assert.Null(ExecutionContextManager.GetDataContextForRun());

                var context = new SumDataContext();
                ExecutionContextManager.EnterCall(context);
                // EnterCall without PrepareForTopLevelRun is not a run, so there is still no data
                // context for one.
                Assert.Null(ExecutionContextManager.GetDataContextForRun());

                // A run context exists even so, and once it is aborted GetDataContextForRun throws
                // instead of returning null.
                ExecutionContextManager.GetCurrentRunContext().Abort(new Exception("stop"));
                Assert.Throws<AbortVIException>(() => ExecutionContextManager.GetDataContextForRun());
            });
        }

        [Fact]
        public void WaitForClump_ReturnsWhenSignaled_ThrowsWhenAborted()
        {
            OnNewThread(() =>
            {
                ExecutionContextManager.PrepareForTopLevelRun(new RunContext(new SumDataContext()));
                var handle = ExecutionContextManager.AllocateWaitHandle();
                // The signal comes before the wait, and the wait still returns, so a signal is not
                // lost by coming early.
                ExecutionContextManager.SignalClump(handle);
                ExecutionContextManager.WaitForClump(handle);

                // After the reset the handle is unsignaled, so the wait below can end only through
                // the abort.
                ExecutionContextManager.ResetWaitHandle(handle);
                var first = new Exception("first");
                ExecutionContextManager.GetCurrentRunContext().Abort(first);
                // A second abort does not replace the first reason.
                ExecutionContextManager.GetCurrentRunContext().Abort(new Exception("second"));
                Assert.Throws<AbortVIException>(() => ExecutionContextManager.WaitForClump(handle));
                Assert.Same(first, ExecutionContextManager.GetCurrentRunContext().AbortReason);
            });
        }

        [Fact]
        public void StartGlob_RunsOnAnotherThreadWithTheCallersStackAndRun()
        {
            OnNewThread(() =>
            {
                var context = new SumDataContext();
                ExecutionContextManager.EnterCall(context);
                RunContext callerRun = ExecutionContextManager.GetCurrentRunContext();
                var done = ExecutionContextManager.AllocateWaitHandle();
                IDataContext[] seenStack = null;
                RunContext seenRun = null;
                int seenThread = 0;

                // StartGlob runs the delegate with the context on another thread, which sees the
                // caller's call stack and run context.
                ExecutionContextManager.StartGlob(dc =>
                {
                    seenStack = ExecutionContextManager.GetCallStack();
                    seenRun = ExecutionContextManager.GetCurrentRunContext();
                    seenThread = Thread.CurrentThread.ManagedThreadId;
                    ExecutionContextManager.SignalClump(done);
                }, context);
                // The seen values are assigned on the other thread, so the asserts must wait until
                // it signals done.
                ExecutionContextManager.WaitForClump(done);

                Assert.Equal(new IDataContext[] { context }, seenStack);
                Assert.Same(callerRun, seenRun);
                Assert.NotEqual(Thread.CurrentThread.ManagedThreadId, seenThread);
            });
        }
    }
}

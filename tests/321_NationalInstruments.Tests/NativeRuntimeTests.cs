/*
 * Checks the entry points of the native panel runtime when the native runtime isn't loaded.
 * Loading a panel, closing a panel and initializing a local target each throw
 * InvalidOperationException. A zero app domain handle is refused with ArgumentNullException.
 * Looking up the panel of a VI reference finds none, or names the missing reference in its error.
 */
using System;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.NativeTarget.Runtime;
using Xunit;

namespace NationalInstruments.PanelRuntime.Native.Tests
{
    /// <summary>
    /// The calls into the native runtime without the native runtime (which is not loaded in tests: each call reports
    /// it missing).
    /// </summary>
    public class NativeRuntimeTests
    {
        [Fact]
        public void LoadingOrClosingAPanelWithoutTheNativeRuntimeReportsItMissing()
        {
            var info = new VIRuntimeInfo(7, "Main.gvi", IntPtr.Zero, 0, true);

            // Loading and closing both throw with "not loaded" in the message, whatever panel id
            // or XML is passed.
            var load = Assert.Throws<InvalidOperationException>(() => NativePanelRuntime.LoadFrontPanel("<FrontPanel />", info, new string[0], false));
            var close = Assert.Throws<InvalidOperationException>(() => NativePanelRuntime.CloseFrontPanel(7));

            Assert.Contains("not loaded", load.Message);
            Assert.Contains("not loaded", close.Message);
        }

        [Fact]
        public void AZeroAppDomainHandleIsRefused()
        {
            // The second handle is zero while the first isn't, so ArgumentNullException names the
            // zero app domain handle.
            Assert.Throws<ArgumentNullException>(() => NativePanelRuntime.EnsureRuntimeExecutionTargetCreated(new IntPtr(1), IntPtr.Zero, new string[0]));
            Assert.Throws<ArgumentNullException>(() => NativePanelRuntime.EnableEvaluationMode(new IntPtr(1), IntPtr.Zero));
        }

        [Fact]
        public void ALocalTargetWithoutTheNativeRuntimeHasNoPanelsAndCannotRegister()
        {
            var target = LocalNativeRuntimeExecutionTarget.CreateInstance(null, () => false);

            Assert.Throws<InvalidOperationException>(() => target.Initialize(new NativeLVContext(new IntPtr(5))));
            // Without the runtime no panel was ever registered: the Try lookup returns null, and
            // the Get lookup throws with the reference number 123 in its message.
            Assert.Null(LocalNativeRuntimeExecutionTarget.TryGetPanelExecutable((VIReference)123));
            var error = Assert.Throws<InvalidOperationException>(() => LocalNativeRuntimeExecutionTarget.GetPanelExecutableOfVIReference((VIReference)123));
            Assert.Contains("123", error.Message);
        }
    }
}

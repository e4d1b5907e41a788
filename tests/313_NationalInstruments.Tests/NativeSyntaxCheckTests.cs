using System;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using MessageSeverity = NationalInstruments.SourceModel.MessageSeverity;
using Xunit;

namespace NationalInstruments.NativeTarget.Compiler.Tests
{
    /// <summary>
    /// The native target's check that a call into a shared library can be loaded, for calls into the runtime engine's own
    /// library ("LabVIEW"): a function the target flags gets its warning and no load attempt; any other is looked up among
    /// the loaded runtime's exports, and the runtime is absent here, so the check stops at its not-loaded error.
    /// </summary>
    public class NativeSyntaxCheckTests
    {
        [Fact]
        public void ACallIntoTheRuntimeEngineIsCheckedByItsFunction()
        {
            var rules = new NativeSyntaxCheckRules("NationalInstruments.Target.NativeDesktop", null);
            var root = DfirRoot.Create();

            var flagged = MethodCall.CreateNativeCallWithErrorTerminals(root.BlockDiagram, new NativeMethodTypeBuilder("TraceToolEnableLogging", "LabVIEW").CreateType());
            rules.CheckMethodCallLibraryLoadable(flagged);
            Assert.Equal(MessageSeverity.Warning, Assert.Single(flagged.GetDfirMessages()).Severity);

            var exported = MethodCall.CreateNativeCallWithErrorTerminals(root.BlockDiagram, new NativeMethodTypeBuilder("NCGRunOneButtonDialog", "LabVIEW").CreateType());
            var error = Assert.Throws<InvalidOperationException>(() => rules.CheckMethodCallLibraryLoadable(exported));
            Assert.Contains("not loaded", error.Message);
        }
    }
}

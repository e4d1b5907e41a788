/*
 * Tests RemoteNativeTargetCompiler with every collaborator null or empty. It checks the static
 * mapping from operating system and processor to a code id and how UpdateCodeId sets the
 * instance's code id. It also checks target validation of native calls placed on a fresh diagram.
 */
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.RemoteNativeTarget.DataTypes;
using NationalInstruments.Restricted.RemoteNativeTarget.Compiler;
using Xunit;
using MessageSeverity = NationalInstruments.SourceModel.MessageSeverity;

namespace NationalInstruments.RemoteNativeTarget.Tests
{
    /// <summary>
    /// The remote compiler: its code id comes from the target's operating system and processor, and it checks a VI's
    /// diagram against the remote rules (a call the target refuses gets its error, with no attempt to load the library).
    /// </summary>
    public class RemoteCompilerTests
    {
        /// <summary>
        /// Only the operating system and processor are real; the other dependencies are null and
        /// there are no handler factories, which is enough for the code-id and node-check paths
        /// used here.
        /// </summary>
        private static RemoteNativeTargetCompiler CreateCompiler(TargetOperatingSystem os, TargetProcessor processor) =>
            new RemoteNativeTargetCompiler(os, processor, null, null, null, null, Enumerable.Empty<ITargetCompileHandlerFactory>(), null, null, null);

        [Fact]
        public void CodeId_ComesFromTheTargetsSystemAndProcessor_AndIsInvalidUntilBothMatch()
        {
            // The mapping is not a plain combination of the two inputs: LinuxRT with X32 still
            // gives the x64 real-time id, while plain Linux with X64 gives kNotACodeID.
            Assert.Equal(CodeId.Target_X64_Windows, RemoteNativeTargetCompiler.GetCodeId(TargetOperatingSystem.WindowsCommon, TargetProcessor.X64));
            Assert.Equal(CodeId.Target_X64_Linux_RealTime, RemoteNativeTargetCompiler.GetCodeId(TargetOperatingSystem.LinuxRT, TargetProcessor.X32));
            Assert.Equal(CodeId.kNotACodeID, RemoteNativeTargetCompiler.GetCodeId(TargetOperatingSystem.Linux, TargetProcessor.X64));

            var compiler = CreateCompiler(TargetOperatingSystem.Unknown, TargetProcessor.Unknown);
            // An unknown system and processor leave the code id uninitialized until UpdateCodeId
            // supplies a pair the mapping accepts.
            Assert.False(compiler.IsTargetCodeIdInitialized);
            compiler.UpdateCodeId(TargetOperatingSystem.Linux, TargetProcessor.X32);
            Assert.True(compiler.IsTargetCodeIdInitialized);
            // Linux with X32 gives the x64 Linux id, just as X32 gives an x64 id for LinuxRT
            // above.
            Assert.Equal(CodeId.Target_X64_Linux, compiler.TargetCodeId);
        }

        [Fact]
        public void ASmallVIsCallsAreCheckedAgainstTheRemoteRules()
        {
            var compiler = CreateCompiler(TargetOperatingSystem.Linux, TargetProcessor.X32);
            var root = DfirRoot.Create();
            // Two native calls with error terminals, one into each library; only the first is
            // expected to be refused.
            var fpgaOpen = MethodCall.CreateNativeCallWithErrorTerminals(root.BlockDiagram, new NativeMethodTypeBuilder("NextGen_FPGAOpen", "lvffrt").CreateType());
            var sound = MethodCall.CreateNativeCallWithErrorTerminals(root.BlockDiagram, new NativeMethodTypeBuilder("PlaySound", "lvsound").CreateType());

            // Wait blocks until each check is finished, so its messages exist before the
            // assertions read them.
            compiler.TargetCheckNodeAsync(fpgaOpen).Wait();
            compiler.TargetCheckNodeAsync(sound).Wait();

            // The refused call gets exactly one message, an error carrying the unsupported-feature
            // descriptor.
            var fpgaMessage = Assert.Single(fpgaOpen.GetDfirMessages());
            Assert.Equal(MessageSeverity.Error, fpgaMessage.Severity);
            Assert.Equal(RemoteNativeTargetCompilerErrorMessage.UnsupportedFeatureSimulation, fpgaMessage.Descriptor);
            // The other call still gets messages, but none with that descriptor, so the refusal
            // belongs to that call and is not raised for every native call.
            Assert.NotEmpty(sound.GetDfirMessages());
            Assert.DoesNotContain(sound.GetDfirMessages(), m => m.Descriptor == RemoteNativeTargetCompilerErrorMessage.UnsupportedFeatureSimulation);
        }
    }
}

/*
 * Drives the VI virtual machine target through the harness. Most tests build the x + y -> sum VI
 * with MakeSum and compile it on the project's target services. They then check the bytes
 * produced, the calls logged by the Device and the run state reported back. The device's
 * RuntimeType starts as "PBR" and is read at each compile to choose the file name and format, and
 * a null type makes DownloadFile throw. The analyzer and highlighting tests use the compile target
 * and an ExecutionHighlighting directly, without running anything on the device.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using NationalInstruments.LabVIEW.Compiler;
using NationalInstruments.LabVIEW.ExecutionFramework.Interfaces;
using NationalInstruments.LabVIEW.SemanticAnalysis;
using NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.PBrick;
using NationalInstruments.LabVIEW.VI.SourceModel;
using NationalInstruments.SourceModel.DataTypes;
using Xunit;
using VivmOpCode = NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.Vivm.OpCode;

// Mono's dependency-property registry is not thread-safe and the VI model registers its properties as it loads.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Target.Tests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so each test gets its own host, temporary folder,
    /// project and Device from the harness constructor, and Dispose removes them.
    /// </summary>
    public sealed class TargetTests : TargetHarness
    {
        [Fact]
        public void AVIIsCompiledToABrickProgramThatIsDownloadedToTheProjectsFolderRunAndStopped()
        {
            DataAccessor[] xySum = MakeSum();

            var executionVI = CompileAndDeploy(out BuiltPackage package, out IDeployedPackage deployed);

            Assert.Equal("Main.rbf", package.BuiltPackageIdentity.Name);
            // The root path follows the DeploymentInfo folder name "Robot.ev3" with its extension
            // dropped.
            Assert.Equal("Projects/Robot/", package.RootPath);
            byte[] image = package.GetBinary();
            Assert.Equal("LEGO", Encoding.ASCII.GetString(image, 0, 4));
            // The Int32 at byte 4 holds the whole image's length.
            Assert.Equal(image.Length, BitConverter.ToInt32(image, 4));
            Assert.Equal(1, BitConverter.ToUInt16(image, 10));              // one routine
            Assert.Equal(28, BitConverter.ToInt32(image, 16));             // its code follows its header
            // Four Int32 locals at 4 bytes each give 16.
            Assert.Equal(16, BitConverter.ToInt32(image, 24));             // four Int32 locals: x, y, x + y, and sum's own
            // The symbols the editor probes by give each accessor's local, keyed by the model's identifiers.
            byte[] local = xySum.Select(a => (byte)(0x40 | package.SymbolOffsets[CompileTarget.FormatAllocationIdentifier("Main.vix", a.IdentifierPath, 0)].Offset)).ToArray();
            var code = new[]
            {
                (byte)PBrickOpCode.opADD32, local[1], local[0], local[2],
                (byte)PBrickOpCode.opMOVE3232, local[2], (byte)(0x40 | 12),
                (byte)PBrickOpCode.opOBJECTEND,
            };
            Assert.Equal(code, image.Skip(28));

            executionVI.StartRun(executionVI.GetDataContext());
            Assert.True(executionVI.IsRunning);
            // Assert.Same needs the very array the package returned, so the download is not a
            // copy, and the path is RootPath plus the package name.
            Assert.Same(image, _device.Files["Projects/Robot/Main.rbf"]);
            executionVI.Abort();

            Assert.False(executionVI.IsRunning);
            // The call log fixes the order: download, then start with the top VI's file name, then
            // stop on Abort.
            Assert.Equal(new[] { "Download Projects/Robot/Main.rbf", "Start Projects/Robot/Main.rbf Main.vix", "Stop Projects/Robot/Main.rbf" }, _device.Calls);
        }

        [Fact]
        public void TheConnectedRuntimeChoosesTheByteCodeAtEachCompileAndNoDeviceGetsTheNxts()
        {
            MakeSum();
            var target = Services.CompileTarget;
            // The runtime type is set just before each Compile, which is how this test shows that
            // the choice is made per compile and not once per target.
            Func<string, BuiltPackage> compileFor = runtime =>
            {
                _device.RuntimeType = runtime;
                return (BuiltPackage)target.Compile(new VICompileSpec(_vi, target));
            };

            BuiltPackage nxt = compileFor("NXT"), vivm = compileFor("VIVM"), none = compileFor(null);

            Assert.Equal(new[] { "Main.rxe", "Main.vixe", "Main.rxe" }, new[] { nxt, vivm, none }.Select(p => p.BuiltPackageIdentity.Name));
            // Unlike the default runtime type, none of these three packages has a root path.
            Assert.All(new[] { nxt, vivm, none }, p => Assert.Equal(string.Empty, p.RootPath));
            Assert.Equal("MindstormsNXT", Encoding.ASCII.GetString(nxt.GetBinary(), 0, 13));
            // With no device the compile gives the same bytes as the first runtime type.
            Assert.Equal(nxt.GetBinary(), none.GetBinary());
            byte[] module = vivm.GetBinary();
            var code = new byte[] { (byte)VivmOpCode.opAddInt32, 0x44, 0x40, 0x48, (byte)VivmOpCode.opMoveInt32, 0x48, 0x4C, (byte)VivmOpCode.opDone };
            // Only the module's last eight bytes are compared, since the operands are fixed here
            // and the header is not checked.
            Assert.Equal(code, module.Skip(module.Length - code.Length));
        }

        [Fact]
        public void ARunOnNoDeviceStopsWithTheDevicesErrorAndARunLastsUntilTheDeviceIsIdle()
        {
            MakeSum();
            // The package is compiled with no device, so its file is Main.rxe, the name that Ends
            // below reports.
            _device.RuntimeType = null;
            var executionVI = CompileAndDeploy(out BuiltPackage package, out IDeployedPackage deployed);
            var stops = new List<ExecutionStoppedEventArgs>();
            executionVI.ExecutionStopped += (sender, e) => stops.Add(e);

            // The exception from DownloadFile reaches the caller of StartRun, and the log stays
            // empty because DownloadFile throws before it records the call.
            var refused = Assert.Throws<IOException>(() => executionVI.StartRun(executionVI.GetDataContext()));

            Assert.Equal("No brick is connected.", refused.Message);
            Assert.False(executionVI.IsRunning);
            Assert.Empty(_device.Calls);

            // Setting the runtime type does not recompile, so this run downloads the same Main.rxe
            // package.
            _device.RuntimeType = "NXT";
            executionVI.StartRun(executionVI.GetDataContext());
            Assert.True(executionVI.IsRunning);
            // The run lasts until the device raises its idle status for the module, and that
            // status ends it with exactly one ExecutionStopped event.
            _device.Ends("Main.rxe");
            Assert.False(executionVI.IsRunning);
            Assert.Single(stops);
            // Only the package's top-level VI runs from it.
            Assert.Null(Services.ExecutionTarget.GetVI(deployed, "Other.vix"));
        }

        [Fact]
        public void TheTargetCoercesBooleansAndNumbersWhereTheSharedRulesDoNotAndNamesAndRecursionFollowItsRules()
        {
            var target = (IAnalyzerTarget)Services.CompileTarget;

            Assert.Equal(CopyCompareResult.ConversionRequired, target.CompareTypesForCopy(BuiltinDataType.Boolean, BuiltinDataType.Int32));
            Assert.Equal(CopyCompareResult.ConversionRequired, target.CompareTypesForCopy(BuiltinDataType.Int32, BuiltinDataType.String));
            Assert.Equal(CopyCompareResult.TypeConflict, target.CompareTypesForCopy(BuiltinDataType.String, BuiltinDataType.Int32));
            // Traced from the expected name: the leading digit gains an underscore, each word is
            // capitalized, and the space and hyphen are dropped.
            Assert.Equal("_3DPlotData", target.ConvertToValidCompiledName("3d plot-data"));
            Assert.False(target.IsRecursionSupported());
        }

        [Fact]
        public void ExecutionHighlightingCountsEachNodesRunsFromTheBeginAndEndCountersReadFromTheDevice()
        {
            var highlighting = new ExecutionHighlighting();
            highlighting.SetupExHighlightSymbols(new Dictionary<string, SymbolInfo>
            {
                { "EHBegin:Main.vix:n4", new SymbolInfo { Offset = 100 } },
                { "EHEnd:Main.vix:n4", new SymbolInfo { Offset = 104 } },
                { "EHBegin:Main.vix:n5", new SymbolInfo { Offset = 108 } },
                { "EHEnd:Main.vix:n5", new SymbolInfo { Offset = 112 } },
                { "Main.vix:n4:t0", new SymbolInfo { Offset = 0 } },
            });
            Func<int[], byte[]> counters = values => values.SelectMany(BitConverter.GetBytes).ToArray();

            // Each int becomes 4 bytes, so this update covers offsets 100 to 115: n4 has begin 3
            // and end 2, and n5 has begin 5 and end 5.
            highlighting.ProcessUpdate(counters(new[] { 3, 2, 5, 5 }));
            // This buffer is only 4 bytes, shorter than the 16-byte span, and the asserts below
            // still show the first update's values.
            highlighting.ProcessUpdate(counters(new[] { 9 }));

            Assert.Equal(100, highlighting.MemoryOffset);
            // The span runs from the lowest counter offset, 100, to the end of the one at 112,
            // which gives 16; the non-counter symbol at offset 0 is left out.
            Assert.Equal(16, highlighting.MemoryLength);
            ExHighlightInfo n4 = highlighting.HighlightInfo["Main.vix:n4"], n5 = highlighting.HighlightInfo["Main.vix:n5"];
            // n4 began 3 times but ended 2, so it is running with 2 runs.
            Assert.Equal(new object[] { "Main.vix", "n4", true, 2 }, new object[] { n4.VIName, n4.SymbolPath, n4.IsRunning, n4.RunsSinceLastQuery });
            Assert.Equal(new object[] { false, 5 }, new object[] { n5.IsRunning, n5.RunsSinceLastQuery });

            // n4's end count goes from 2 to 3, so it stops with 1 run since the last query, while
            // n5's counts are unchanged and it has not run.
            highlighting.ProcessUpdate(counters(new[] { 3, 3, 5, 5 }));
            Assert.Equal(new object[] { false, 1, true }, new object[] { n4.IsRunning, n4.RunsSinceLastQuery, n4.HasRunSinceLastQuery });
            Assert.False(n5.HasRunSinceLastQuery);
        }
    }
}

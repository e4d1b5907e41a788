/*
 * A blocks file of one Add block and its en-US strings file are written into a temporary folder.
 * They are parsed through a MEF container with a client that reads plain paths, and the block is
 * listed on the palette, scripted onto the harness's VI and compiled. The compiled image's header
 * offsets are used to slice out the two routines and check their opcodes. The harness's _host and
 * _vi are shared state: the constructor adds the VI parser to _host, and the first test swaps _vi
 * to build the block's VI and then restores it. A second test covers static naming and port
 * helpers of BlockCollectionModel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using NationalInstruments.LabVIEW.Compiler;
using NationalInstruments.LabVIEW.VI.SourceModel;
using NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.PBrick;
using NationalInstruments.LabVIEW.VI.VirtualMachine.Target;
using NationalInstruments.LabVIEW.VI.VirtualMachine.Target.Tests;
using NationalInstruments.X3.Base;
using NationalInstruments.X3.ClientInterfaces;
using NationalInstruments.X3.Model.Block;
using NationalInstruments.X3.Shared;
using Xunit;

// Mono's dependency-property registry is not thread-safe and the VI model registers its properties as it loads.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NationalInstruments.X3.Model.Tests
{
    /// <summary>
    /// The block definitions of a blocks file (with its strings file) read by the editor's parser and listed on the
    /// palette by family; a block scripted onto a program (192's harness: a VI of a project on the VI virtual machine
    /// target) as a drop from the palette does, and the program compiled to the brick's byte code.
    /// </summary>
    public sealed class ModelTests : TargetHarness, IDisposable
    {
        /// <summary>
        /// Each test instance gets its own uniquely named folder under the temp path, so Dispose
        /// can delete the whole tree.
        /// </summary>
        private readonly string _blocks = Path.Combine(Path.GetTempPath(), "x3blocks" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// A static constructor runs once, before the first instance is created.
        /// </summary>
        static ModelTests()
        {
            // The app starts its log once, before any part runs.
            X3Log.Initialize();
        }

        public ModelTests()
        {
            // The VI model's parser, which the editor's host catalogs with the VI model's assembly, reads the merge scripts.
            _host.AddToComposition(new TypeCatalog(typeof(VirtualInstrumentParser)));
            // Creates the root and strings/en-US together, because WriteAllText does not create
            // directories.
            Directory.CreateDirectory(Path.Combine(_blocks, "strings", "en-US"));
            // One DataOperations group with Int32 inputs x (default 40) and y (default 2), an
            // output sum, and one block that refers to Add.vix. The defaults come back later as
            // the scripted call's configured values.
            File.WriteAllText(Path.Combine(_blocks, "blocks.xml"),
                "<?xml version=\"1.0\"?><Root><EditorDefinitions><PolyGroups ModuleName=\"LEGO\">" +
                "<PolyGroup Name=\"Math\" BlockFamily=\"DataOperations\">" +
                "<Parameter Name=\"x\" DataType=\"Int32\" Direction=\"Input\" DefaultValue=\"40\" />" +
                "<Parameter Name=\"y\" DataType=\"Int32\" Direction=\"Input\" DefaultValue=\"2\" />" +
                "<Parameter Name=\"sum\" DataType=\"Int32\" Direction=\"Output\" />" +
                "<Block><Mode>Add</Mode><Reference Type=\"VILib\" Name=\"Add.vix\" /><PaletteInfo Weight=\"2\" />" +
                "<ParameterReference Name=\"x\" /><ParameterReference Name=\"y\" /><ParameterReference Name=\"sum\" /></Block>" +
                "</PolyGroup></PolyGroups></EditorDefinitions></Root>");
            // The en-US folder matches the language string set in ReadBlocks, and the file gives
            // the group and block their display names.
            File.WriteAllText(Path.Combine(_blocks, "strings", "en-US", "blocks.xml"),
                "<EditorStrings><PolyGroups ModuleName=\"LEGO\"><PolyGroup Name=\"Math\" DisplayName=\"Math\">" +
                "<Block Mode=\"Add\" DisplayName=\"Add\" /></PolyGroup></PolyGroups></EditorStrings>");
        }

        /// <summary>
        /// Runs the harness's cleanup first, then removes the temporary folder and everything in
        /// it.
        /// </summary>
        public new void Dispose()
        {
            base.Dispose();
            Directory.Delete(_blocks, true);
        }

        /// <summary>The editor's parser, composed with the launcher client and the editor's language as the editor runs it.</summary>
        private List<BlockDefinition> ReadBlocks()
        {
            // The launcher's token file names the install's root.
            File.WriteAllText(Helpers.GetAndEnsurePathToLauncherCommincationFile("x3config_40566762-4CB3-4726-AC48-40723862C499"),
                "<?xml version=\"1.0\"?><Tokens RootDirectoryAbsolutePath=\"" + _blocks + "\" />");
            // The container composes only these three parts. The batch adds the client and
            // language provider to it, and must be composed before the parser is fetched.
            var host = new CompositionContainer(new TypeCatalog(typeof(BlockCollectionParserCore), typeof(EditorStringsModel), typeof(ConfigTokens)));
            var batch = new CompositionBatch();
            batch.AddExportedValue<IClient>(new FolderClient());
            batch.AddExportedValue(new X3LanguageProvider { LanguageString = "en-US" });
            host.Compose(batch);
            // Parses with a fresh PolyGroupManager, and the hardware definitions are ignored.
            host.GetExportedValue<BlockCollectionParserCore>().ParseEditorDefinitions(
                Path.Combine(_blocks, "blocks.xml"), new PolyGroupManager(), out List<BlockDefinition> blocks, out List<HardwareDefinition> hardwares);
            return blocks;
        }

        [Fact]
        public void ABlockOfTheBlocksFileIsOnThePaletteUnderItsFamilyAndAProgramMadeOfItCompilesToACallOfItsVI()
        {
            // The block's VI in the project: x + y -> sum, x and y its inputs and sum its output.
            VirtualInstrument program = _vi, addVI = AddVI("Add.vix");
            // The harness helpers act on _vi, so it points at the block's VI while MakeSum and
            // Edit build it, and is restored below.
            _vi = addVI;
            MakeSum();
            Edit(() =>
            {
                foreach (var item in _vi.DataItems)
                {
                    // Sets sum as the only output parameter and every other data item as an input.
                    item.CallDirection = item.Name.ToString() == "sum" ? ParameterCallDirection.Output : ParameterCallDirection.Input;
                }
            });
            _vi = program;
            // Single throws unless the file yields exactly one block.
            BlockDefinition add = ReadBlocks().Single();
            var blocksModel = new BlockCollectionModel();
            blocksModel.Blocks.Add(add);
            var palette = new PaletteModel { BlocksModel = blocksModel };

            // Rebuilds RootCategories from the blocks model, one category per family.
            palette.RefreshPalettes();

            Assert.Equal(new object[] { "Add", "Add.vix", BlockFamily.DataOperations }, new object[] { add.DisplayName, add.ReferenceName, add.BlockFamily });
            // The DataOperations category holds exactly one element, a leaf wrapping the parsed
            // definition itself, and every other category is empty.
            var leaf = (X3PaletteElementLeaf)palette.RootCategories.Single(c => c.UniqueId == "DataOperations").Elements.Single();
            Assert.Same(add, leaf.BlockDefinition);
            Assert.All(palette.RootCategories.Where(c => c.UniqueId != "DataOperations"), c => Assert.Empty(c.Elements));

            // The block information the VI model's configurable calls ask for, from the blocks model.
            var blockInfo = new CompositionBatch();
            // Composed into the shared _host so that the scripting below can reach the blocks
            // model.
            blockInfo.AddExportedValue<IProvideBlockInfoForDFIR>(new ProvideBlockInfoForDFIR { BlockCollectionModel = blocksModel });
            _host.Compose(blockInfo);
            ConfigurableMethodCall call = null;
            // Scripting happens inside Edit, and the created call is captured for the checks that
            // follow.
            Edit(() => call = new X3ScriptingSupport { Host = _host }.ScriptBlock(add, _vi.BlockDiagram));

            Assert.Equal("Add.vix", call.Target.ToString());
            // x and y carry the blocks file's defaults, and sum has none, so its configured value
            // prints empty.
            Assert.Equal(new[] { "x=40", "y=2", "sum=" }, call.ConfigurableMethodTerminals.Select(t => t.Identifier + "=" + t.ConfiguredValue));
            // The call resolves to the project's Add.vix VI built above.
            Assert.Same(addVI, call.SelectedMethod);

            var package = (BuiltPackage)Services.CompileTarget.Compile(new VICompileSpec(_vi, Services.CompileTarget));

            // Two routines: the program, which calls the block's VI (object 2, three parameters, x's configured 40
            // first), and the VI, which adds and returns.
            byte[] image = package.GetBinary();
            // The offsets read at bytes 16 and 28 mark the start of the program's routine and of
            // the VI's routine. The program spans from the first to the second, and the VI runs to
            // the end of the image.
            Assert.Equal(2, BitConverter.ToUInt16(image, 10));
            byte[] main = image.Skip(BitConverter.ToInt32(image, 16)).Take(BitConverter.ToInt32(image, 28) - BitConverter.ToInt32(image, 16)).ToArray();
            byte[] sub = image.Skip(BitConverter.ToInt32(image, 28)).ToArray();
            // Joining with commas and padding both ends matches a contiguous run of whole bytes,
            // so 1,2 cannot match inside 11,2.
            Assert.Contains("," + string.Join(",", (byte)PBrickOpCode.opCALL, 2, 3, 0x81, 40) + ",", "," + string.Join(",", main) + ",");
            Assert.Contains((byte)PBrickOpCode.opADD32, sub);
            // The VI's routine must end with opRETURN followed by opOBJECTEND.
            Assert.Equal(new[] { (byte)PBrickOpCode.opRETURN, (byte)PBrickOpCode.opOBJECTEND }, sub.Skip(sub.Length - 2));
        }

        [Fact]
        public void APortTerminalsDirectivesGiveItsPortTypeInTheirOrderOfPrecedenceAndMyBlocksAreNamedAfterTheirPrograms()
        {
            Func<X3TerminalCompilerDirective[], PortType> portType = directives => BlockCollectionModel.GetPortTypeFromDirectives(directives);

            // OneOutputPort wins although it is listed last, so precedence does not depend on
            // array order. InputPort beats TwoOutputPorts, TwoOutputPorts alone gives
            // DualOutputPort, and a directive such as MotorPort gives None.
            Assert.Equal(PortType.OutputPort, portType(new[] { X3TerminalCompilerDirective.TwoOutputPorts, X3TerminalCompilerDirective.InputPort, X3TerminalCompilerDirective.OneOutputPort }));
            Assert.Equal(PortType.InputPort, portType(new[] { X3TerminalCompilerDirective.TwoOutputPorts, X3TerminalCompilerDirective.InputPort }));
            Assert.Equal(PortType.DualOutputPort, portType(new[] { X3TerminalCompilerDirective.TwoOutputPorts }));
            Assert.Equal(PortType.None, portType(new[] { X3TerminalCompilerDirective.MotorPort }));

            // The program name gains ".mbxml", and going back accepts ".MBXML" in upper case.
            Assert.Equal("Spin.mbxml", BlockCollectionModel.GetBlockDefinitionNameFromProgramName("Spin"));
            Assert.Equal("Spin", BlockCollectionModel.GetProgramNameFromBlockDefinitionName("Spin.MBXML"));
            // Any other extension is refused with ArgumentException.
            Assert.Throws<ArgumentException>(() => BlockCollectionModel.GetProgramNameFromBlockDefinitionName("Spin.ev3p"));
        }

        /// <summary>The launcher client (092's): only its file system side is asked, over plain paths.</summary>
        private sealed class FolderClient : IClient
        {
            /// <summary>
            /// Paths are returned unchanged and files are read straight from disk. The events
            /// accept and drop their handlers, and every request, polling and prompt member throws
            /// NotSupportedException, so any use beyond reading files fails at once.
            /// </summary>
            public string AbsolutizePath(string path) => path;
            public Stream OpenRead(string path) => File.OpenRead(path);
            public bool FileExists(string path) => File.Exists(path);
            public bool FileExistsCached(string path) => File.Exists(path);
            public Uri GetUriForFileRead(string path) => new Uri(path);
            public event EventHandler<ServerShutdownArgs> OnServerShutdown { add { } remove { } }
            public event EventHandler<GetMainMenuArgs> OnGetMainMenu { add { } remove { } }
            public event EventHandler<OpenFileFromShellArgs> OnOpenFileFromShell { add { } remove { } }
            public event EventHandler<FileDialogFinishedEventArgs> OnFileDialogFinished { add { } remove { } }
            public void StartShutdown() { }
            public void Dispose() { }
            public void IssueRequest(ClientRequest request, EventHandler<RequestCompletedEventArgs> handler) => throw new NotSupportedException();
            public void IssueRequest(ClientRequest request, EventHandler<RequestCompletedEventArgs> handler, object userState) => throw new NotSupportedException();
            public void IssueRequest(ClientRequest request, EventHandler<RequestCompletedEventArgs> handler, object userState, bool responseCanBeOnAnyThread) => throw new NotSupportedException();
            public void CreatePollingRequest(string pollingRequestID, string ipAddress, TimeSpan interval, ClientRequest request, EventHandler<RequestCompletedEventArgs> handler, object userState) => throw new NotSupportedException();
            public void RemovePollingRequest(string pollingRequestID) => throw new NotSupportedException();
            public void StartPollingRequest(string pollingRequestID) => throw new NotSupportedException();
            public void StopPollingRequest(string pollingRequestID) => throw new NotSupportedException();
            public Uri GetUriForWebserver(string path) => throw new NotSupportedException();
            public void PromptForStorageName(X3PromptForStorageNameOptions options, X3PromptForStorageNameComplete promptComplete) => throw new NotSupportedException();
            public string ComputeInitialDirectory(string initialInitialDirectory) => throw new NotSupportedException();
            public string ComputeInitialDirectoryOrGuaranteedFallback(string initialInitialDirectory) => throw new NotSupportedException();
        }
    }
}

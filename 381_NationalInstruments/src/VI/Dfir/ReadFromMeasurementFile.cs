/*
 * Declares a plugin node with ten fixed terminals that reads signals from a measurement file. At
 * code generation it replaces itself with a call to a subroutine resolved by qualified name.
 * Terminal names are public static strings, and private index constants must match the terminals'
 * order in the list, because the terminal properties look them up by those indexes. Four settings
 * fixed at construction are carried into node copies and become constant inputs of the call during
 * decomposition: a static file path, a choose-file flag, a sample count and a sample-override
 * flag. Type propagation only reasserts the declared terminal types.
 */
using System.Collections.Generic;

using System.Threading.Tasks;

using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DataTypes;


using NationalInstruments.Core;


namespace NationalInstruments.VI.Dfir
{
    public class ReadFromMeasurementFile : PluginNode
    {
        /// <summary>
        /// This order defines the terminal indexes: four inputs (reset, enable, file name, error
        /// in) and then six outputs, matching the index constants 0 through 9.
        /// </summary>
        private static PluginNodeTerminalInfo FormPluginNodeTerminalInfo()
        {
            return new PluginNodeTerminalInfo(new List<CommonPluginNodeTerminalInfo>
            {
                new CommonPluginNodeTerminalInfo { DataType = PFTypes.Boolean, Direction = Direction.Input, Name = ResetTerminalName},
                new CommonPluginNodeTerminalInfo { DataType = PFTypes.Boolean, Direction = Direction.Input, Name = EnableTerminalName},
                new CommonPluginNodeTerminalInfo { DataType = PFTypes.Path, Direction = Direction.Input, Name = FileNameTerminalName},
                new CommonPluginNodeTerminalInfo { DataType = PFTypes.Error, Direction = Direction.Input, Name = ErrorInTerminalName},
                new CommonPluginNodeTerminalInfo { DataType = PFTypes.Path, Direction = Direction.Output, Name = FileNameOutTerminalName},
                new CommonPluginNodeTerminalInfo { DataType = PFTypes.Error, Direction = Direction.Output, Name = ErrorOutTerminalName},
                new CommonPluginNodeTerminalInfo { DataType = PFTypes.Boolean, Direction = Direction.Output, Name = EndTerminalName},
                new CommonPluginNodeTerminalInfo { DataType = PFTypes.String, Direction = Direction.Output, Name = DescriptionTerminalName},
                new CommonPluginNodeTerminalInfo { DataType = PFTypes.String, Direction = Direction.Output, Name = CommentTerminalName},
                new CommonPluginNodeTerminalInfo { DataType = PFTypes.DoubleAnalogWaveformArray1D, Direction = Direction.Output, Name = SignalsTerminalName}
            });
        }

        /// <summary>
        /// These names both label the terminals and serve as keys when DecomposeAsync associates
        /// each terminal with the subroutine call, so both uses stay in step.
        /// </summary>
        public static readonly string ResetTerminalName = "Reset";
        public static readonly string EnableTerminalName = "Enable";
        public static readonly string FileNameTerminalName = "File name";
        public static readonly string ErrorInTerminalName = "error in (no error)";
        public static readonly string FileNameOutTerminalName = "File name Out";
        public static readonly string ErrorOutTerminalName = "error out";
        public static readonly string EndTerminalName = "EOF?";
        public static readonly string DescriptionTerminalName = "Description";
        public static readonly string CommentTerminalName = "Comment";
        public static readonly string SignalsTerminalName = "Signals";

        /// <summary>
        /// These index into Terminals, which keeps declaration order. Reordering the list in
        /// FormPluginNodeTerminalInfo without updating these constants would make the properties
        /// return the wrong terminals.
        /// </summary>
        private const int ResetTerminalIndex = 0;
        private const int EnableTerminalIndex = 1;
        private const int FileNameTerminalIndex = 2;
        private const int ErrorInTerminalIndex = 3;
        private const int FileNameOutTerminalIndex = 4;
        private const int ErrorOutTerminalIndex = 5;
        private const int EndTerminalIndex = 6;
        private const int DescriptionTerminalIndex = 7;
        private const int CommentTerminalIndex = 8;
        private const int SignalsTerminalIndex = 9;

        public Terminal ResetTerminal
        {
            get { return this.Terminals[ResetTerminalIndex]; }
        }

        public Terminal EnableTerminal
        {
            get { return this.Terminals[EnableTerminalIndex]; }
        }

        public Terminal FileNameTerminal
        {
            get { return this.Terminals[FileNameTerminalIndex]; }
        }

        public Terminal ErrorInTerminal
        {
            get { return this.Terminals[ErrorInTerminalIndex]; }
        }

        public Terminal FileNameOutTerminal
        {
            get { return this.Terminals[FileNameOutTerminalIndex]; }
        }

        public Terminal ErrorOutTerminal
        {
            get { return this.Terminals[ErrorOutTerminalIndex]; }
        }

        public Terminal EndTerminal
        {
            get { return this.Terminals[EndTerminalIndex]; }
        }

        public Terminal DescriptionTerminal
        {
            get { return this.Terminals[DescriptionTerminalIndex]; }
        }

        public Terminal CommentTerminal
        {
            get { return this.Terminals[CommentTerminalIndex]; }
        }

        public Terminal SignalsTerminal
        {
            get { return this.Terminals[SignalsTerminalIndex]; }
        }

        /// <summary>
        /// Path text fed to the call's T1 input through a string-to-path conversion during
        /// decomposition. It is separate from the File name input terminal, which goes to L0.
        /// </summary>
        private readonly string _staticFilePath;

        /// <summary>
        /// Becomes a Boolean constant wired to the call's L2 input.
        /// </summary>
        private readonly bool _allowChooseFile;

        /// <summary>
        /// Becomes an Int32 constant wired to the call's L5 input.
        /// </summary>
        private readonly int _samplesToRead;

        /// <summary>
        /// Becomes a Boolean constant wired to the call's B1 input.
        /// </summary>
        private readonly bool _overrideSamples;

        /// <summary>
        /// The settings are fixed here and have no setters, so different settings need a new node.
        /// </summary>
        public ReadFromMeasurementFile(Node parent, string staticFilePath, bool allowChooseFile, int samplesToRead, bool overrideSamples)
            : base(parent, FormPluginNodeTerminalInfo())
        {
            _staticFilePath = staticFilePath;
            _allowChooseFile = allowChooseFile;
            _samplesToRead = samplesToRead;
            _overrideSamples = overrideSamples;
        }

        protected ReadFromMeasurementFile(Node parentNode, ReadFromMeasurementFile nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
            // Copying the settings makes a copied node decompose to the same constants as the
            // original.
            _staticFilePath = nodeToCopy._staticFilePath;
            _allowChooseFile = nodeToCopy._allowChooseFile;
            _samplesToRead = nodeToCopy._samplesToRead;
            _overrideSamples = nodeToCopy._overrideSamples;
        }

        public string StaticFilePath
        {
            get { return _staticFilePath; }
        }

        public bool AllowChooseFile
        {
            get { return _allowChooseFile; }
        }

        public int SamplesToRead
        {
            get { return _samplesToRead; }
        }

        public bool OverrideSamples
        {
            get { return _overrideSamples; }
        }

        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new ReadFromMeasurementFile(newParentNode, this, copyInfo);
        }

        public override async Task DecomposeAsync(
            Diagram diagram,
            DecompositionTerminalAssociator terminalAssociator,
            ISemanticAnalysisTargetInfo targetInfo,
            CompileCancellationToken cancellationToken)
        {
            // Resolves the subroutine by qualified name. The first item of the result is passed as
            // the call target and the second goes to MethodCall.Create, and the await means
            // nothing is wired until resolution finishes.
            var readWFromMeasurementFile = await ResolveUtilities.ResolveDependencyAsync(
                diagram,
                new QualifiedName("NI", "G Core", "File IO (General)", "Legacy", "ex_subFileRead.gvi"));
            var readWFromMeasurementFileValriTor = readWFromMeasurementFile.Item1;
            var readWFromMeasurementFileMethodCall = MethodCall.Create(diagram, readWFromMeasurementFileValriTor, readWFromMeasurementFile.Item2);

            // Each of the ten declared terminals is bound once, by name, to a call terminal
            // identified by its code, so the call takes over all of this node's wiring.
            terminalAssociator.AssociateTerminalByName(ResetTerminalName, readWFromMeasurementFileMethodCall.GetTerminalByName("R1"));
            terminalAssociator.AssociateTerminalByName(EnableTerminalName, readWFromMeasurementFileMethodCall.GetTerminalByName("B2"));
            terminalAssociator.AssociateTerminalByName(FileNameTerminalName, readWFromMeasurementFileMethodCall.GetTerminalByName("L0"));
            terminalAssociator.AssociateTerminalByName(ErrorInTerminalName, readWFromMeasurementFileMethodCall.GetTerminalByName("L6"));
            terminalAssociator.AssociateTerminalByName(FileNameOutTerminalName, readWFromMeasurementFileMethodCall.GetTerminalByName("R0"));
            terminalAssociator.AssociateTerminalByName(CommentTerminalName, readWFromMeasurementFileMethodCall.GetTerminalByName("T4"));
            terminalAssociator.AssociateTerminalByName(DescriptionTerminalName, readWFromMeasurementFileMethodCall.GetTerminalByName("T2"));
            terminalAssociator.AssociateTerminalByName(EndTerminalName, readWFromMeasurementFileMethodCall.GetTerminalByName("B4"));
            terminalAssociator.AssociateTerminalByName(ErrorOutTerminalName, readWFromMeasurementFileMethodCall.GetTerminalByName("R6"));
            terminalAssociator.AssociateTerminalByName(SignalsTerminalName, readWFromMeasurementFileMethodCall.GetTerminalByName("R2"));

            // Call inputs with no counterpart on this node are fed constants: the stored settings
            // go to L2, L5 and B1, and T5 always gets false.
            WiringHelpers.WireTogether(Constant.Create(diagram, _allowChooseFile, PFTypes.Boolean).OutputTerminal, readWFromMeasurementFileMethodCall.GetTerminalByName("L2"));
            WiringHelpers.WireTogether(Constant.Create(diagram, false, PFTypes.Boolean).OutputTerminal, readWFromMeasurementFileMethodCall.GetTerminalByName("T5"));
            WiringHelpers.WireTogether(Constant.Create(diagram, _samplesToRead, PFTypes.Int32).OutputTerminal, readWFromMeasurementFileMethodCall.GetTerminalByName("L5"));
            WiringHelpers.WireTogether(Constant.Create(diagram, _overrideSamples, PFTypes.Boolean).OutputTerminal, readWFromMeasurementFileMethodCall.GetTerminalByName("B1"));

            // The static path is created as a String constant, so it passes through a
            // string-to-path primitive before it reaches T1.
            var pathConstant = Constant.Create(diagram, StaticFilePath, PFTypes.String);
            var stringToPathPrimitive = StringToPathPrimitive.Create(diagram);
            WiringHelpers.WireTogether(pathConstant.OutputTerminal, stringToPathPrimitive.StringTerminal);
            WiringHelpers.WireTogether(stringToPathPrimitive.PathTerminal, readWFromMeasurementFileMethodCall.GetTerminalByName("T1"));
        }

        public override Task DoTypePropagationAsync(
            Node node,
            ITypePropagationAccessor typePropagationAccessor,
            CompileCancellationToken cancellationToken)
        {
            // Types are set from fixed values without reading any wire, and they match the
            // declared types, so connected wires don't change them.
            ResetTerminal.DataType = PFTypes.Boolean;
            EnableTerminal.DataType = PFTypes.Boolean;
            FileNameTerminal.DataType = PFTypes.Path;
            ErrorInTerminal.DataType = PFTypes.Error;
            FileNameOutTerminal.DataType = PFTypes.Path;
            ErrorOutTerminal.DataType = PFTypes.Error;
            EndTerminal.DataType = PFTypes.Boolean;
            DescriptionTerminal.DataType = PFTypes.String;
            CommentTerminal.DataType = PFTypes.String;
            SignalsTerminal.DataType = PFTypes.DoubleAnalogWaveformArray1D;
            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Decomposition waits until code generation, so earlier analysis works with this node
        /// rather than with the subroutine call.
        /// </summary>
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            return DecomposeStrategy.WhenGeneratingCode;
        }
    }
}

/*
 * Defines a measurement-file reading node that stands in during semantic analysis and is later
 * replaced by a call to a subVI resolved by qualified name. Its ten terminals are built fresh for
 * each node from named entries. Decomposition reuses those names as identifiers to hand each outer
 * terminal to a subVI terminal. Four construction settings (static path, choose-file flag, sample
 * count, override flag) are kept when the node is copied. They become constants wired into the
 * remaining subVI inputs. Type propagation only reasserts the fixed terminal types.
 */
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// This node reads signals, a description and a comment from a measurement file.
    /// </summary>
    public sealed class ReadFromMeasurementFile : PluginNode
    {
        /// <summary>
        /// These names serve both as terminal names in the table and as the keys passed to
        /// AssociateTerminalByIdentifier during decomposition, so renaming one here keeps both uses
        /// in step.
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
        /// Builds a new array on each call; entry order must match the index constants below, with
        /// inputs at 0 to 3 and outputs at 4 to 9.
        /// </summary>
        private static IReadOnlyList<CommonPluginNodeTerminalInfo> FormPluginNodeTerminalInfo()
        {
            return new[]
            {
                new CommonPluginNodeTerminalInfo() { DataType = SolvaNia.Boolean, Direction = Direction.Input, Name = ResetTerminalName },
                new CommonPluginNodeTerminalInfo() { DataType = SolvaNia.Boolean, Direction = Direction.Input, Name = EnableTerminalName },
                new CommonPluginNodeTerminalInfo() { DataType = SolvaNia.Path, Direction = Direction.Input, Name = FileNameTerminalName },
                new CommonPluginNodeTerminalInfo() { DataType = SolvaNia.Error, Direction = Direction.Input, Name = ErrorInTerminalName },
                new CommonPluginNodeTerminalInfo() { DataType = SolvaNia.Path, Direction = Direction.Output, Name = FileNameOutTerminalName },
                new CommonPluginNodeTerminalInfo() { DataType = SolvaNia.Error, Direction = Direction.Output, Name = ErrorOutTerminalName },
                new CommonPluginNodeTerminalInfo() { DataType = SolvaNia.Boolean, Direction = Direction.Output, Name = EndTerminalName },
                new CommonPluginNodeTerminalInfo() { DataType = SolvaNia.String, Direction = Direction.Output, Name = DescriptionTerminalName },
                new CommonPluginNodeTerminalInfo() { DataType = SolvaNia.String, Direction = Direction.Output, Name = CommentTerminalName },
                new CommonPluginNodeTerminalInfo() { DataType = SolvaNia.DoubleAnalogWaveformArray1D, Direction = Direction.Output, Name = SignalsTerminalName }
            };
        }

        /// <summary>
        /// A new <see cref="ReadFromMeasurementFile"/> that has its signals terminal configured.
        /// </summary>
        public ReadFromMeasurementFile(Node parent, string staticFilePath, bool allowChooseFile, int samplesToRead, bool overrideSamples) : base(parent, FormPluginNodeTerminalInfo())
        {
            // The settings are readonly and are read only during decomposition, where each one
            // becomes a constant on the generated diagram.
            _staticFilePath = staticFilePath;
            _allowChooseFile = allowChooseFile;
            _samplesToRead = samplesToRead;
            _overrideSamples = overrideSamples;
        }

        private ReadFromMeasurementFile(Node parentNode, ReadFromMeasurementFile nodeToCopy, NodeCopyInfo nodeCopyInfo)
         : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
            // A copy has to carry all four settings, or it would decompose with field defaults: a
            // null path, false flags and zero samples.
            _staticFilePath = nodeToCopy._staticFilePath;
            _allowChooseFile = nodeToCopy._allowChooseFile;
            _samplesToRead = nodeToCopy._samplesToRead;
            _overrideSamples = nodeToCopy._overrideSamples;
        }

        /// <summary>
        /// Not checked on construction; it is passed unchanged to a string constant and a
        /// string-to-path conversion at decomposition.
        /// </summary>
        private readonly string _staticFilePath;
        /// <summary>
        /// Gets the default file path that will be injected.
        /// </summary>
        public string StaticFilePath => _staticFilePath;

        private readonly bool _allowChooseFile;
        /// <summary>
        /// Gets if the user will be allowed to choose a different file.
        /// </summary>
        public bool AllowChooseFile => _allowChooseFile;

        /// <summary>
        /// Passed through as an Int32 constant with no range check here, so zero or negative values
        /// reach the subVI as given.
        /// </summary>
        private readonly int _samplesToRead;
        /// <summary>
        ///     The number of samples in the file to read.
        /// </summary>
        public int SamplesToRead => _samplesToRead;

        /// <summary>
        ///     Whether to override the number of samples
        /// </summary>
        private readonly bool _overrideSamples;
        public bool OverrideSamples => _overrideSamples;

        /// <inheritdoc/>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new ReadFromMeasurementFile(newParentNode, this, copyInfo);
        }

        /// <inheritdoc/>
        public override RuntimeBehaviorFlags RuntimeBehavior => RuntimeBehaviorFlags.HasCorrectiveAction | RuntimeBehaviorFlags.ProducesSideEffects | RuntimeBehaviorFlags.RequiresAllInputs;

        /// <summary>
        /// These indices mirror the entry order in FormPluginNodeTerminalInfo; the terminal
        /// accessors below depend on them.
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
        public Terminal ResetTerminal => Terminals[ResetTerminalIndex];
        public Terminal EnableTerminal => Terminals[EnableTerminalIndex];
        public Terminal FileNameTerminal => Terminals[FileNameTerminalIndex];
        public Terminal ErrorInTerminal => Terminals[ErrorInTerminalIndex];
        public Terminal FileNameOutTerminal => Terminals[FileNameOutTerminalIndex];
        public Terminal ErrorOutTerminal => Terminals[ErrorOutTerminalIndex];
        public Terminal EndTerminal => Terminals[EndTerminalIndex];
        public Terminal DescriptionTerminal => Terminals[DescriptionTerminalIndex];
        public Terminal CommentTerminal => Terminals[CommentTerminalIndex];
        public Terminal SignalsTerminal => Terminals[SignalsTerminalIndex];

        /// <inheritdoc/>
        public override async Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            // Takes the first resolved match; First throws InvalidOperationException when
            // resolution returns nothing, which ends decomposition.
            var envoyUid = (await ResolveUtilities.ResolveDependencyAsync(diagram, new QualifiedName(new[] { "NI", "G Core", "File IO (General)", "Legacy", "ex_subFileRead.gvi" }))).First();
            var signature = envoyUid.Signature;
            // Places a call node for the resolved signature on the target diagram; all
            // associations and wiring below target this call.
            var subVi = MethodCall.Create(diagram, signature, envoyUid.Name.AsCompilableDefinitionName);
            // Maps each outer terminal by its name onto a subVI terminal with a short identifier,
            // so wires on this node reconnect to the call after decomposition; all ten terminals
            // are mapped.
            terminalAssociator.AssociateTerminalByIdentifier(ResetTerminalName, subVi.GetTerminal("R1"));
            terminalAssociator.AssociateTerminalByIdentifier(EnableTerminalName, subVi.GetTerminal("B2"));
            terminalAssociator.AssociateTerminalByIdentifier(FileNameTerminalName, subVi.GetTerminal("L0"));
            terminalAssociator.AssociateTerminalByIdentifier(ErrorInTerminalName, subVi.GetTerminal("L6"));
            terminalAssociator.AssociateTerminalByIdentifier(FileNameOutTerminalName, subVi.GetTerminal("R0"));
            terminalAssociator.AssociateTerminalByIdentifier(CommentTerminalName, subVi.GetTerminal("T4"));
            terminalAssociator.AssociateTerminalByIdentifier(DescriptionTerminalName, subVi.GetTerminal("T2"));
            terminalAssociator.AssociateTerminalByIdentifier(EndTerminalName, subVi.GetTerminal("B4"));
            terminalAssociator.AssociateTerminalByIdentifier(ErrorOutTerminalName, subVi.GetTerminal("R6"));
            terminalAssociator.AssociateTerminalByIdentifier(SignalsTerminalName, subVi.GetTerminal("R2"));

            // SubVI inputs that have no outer terminal are fed from constants. Three constants
            // come from the node's settings, and one input always gets a fixed false.
            WiringHelpers.WireTogether(Constant.Create(diagram, _allowChooseFile, SolvaNia.Boolean).OutputTerminal, subVi.GetTerminal("L2"));
            WiringHelpers.WireTogether(Constant.Create(diagram, false, SolvaNia.Boolean).OutputTerminal, subVi.GetTerminal("T5"));
            WiringHelpers.WireTogether(Constant.Create(diagram, _samplesToRead, SolvaNia.Int32).OutputTerminal, subVi.GetTerminal("L5"));

            WiringHelpers.WireTogether(Constant.Create(diagram, _overrideSamples, SolvaNia.Boolean).OutputTerminal, subVi.GetTerminal("B1"));

            // The static path is stored as a string, so it passes through a string constant and a
            // string-to-path primitive before reaching the subVI input.
            var constantCreateFilePath = Constant.Create(diagram, StaticFilePath, SolvaNia.String);
            var stringToPath = StringToPathPrimitive.Create(diagram);
            WiringHelpers.WireTogether(constantCreateFilePath.OutputTerminal, stringToPath.StringInTerminal);
            WiringHelpers.WireTogether(stringToPath.PathOutTerminal, subVi.GetTerminal("T1"));
        }

        /// <summary>
        /// Sets the same types the terminal table declares without looking at connections, so this
        /// pass ignores wired source types; it completes synchronously.
        /// </summary>
        public override Task DoTypePropagationAsync(ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            ResetTerminal.DataType = SolvaNia.Boolean;
            EnableTerminal.DataType = SolvaNia.Boolean;
            FileNameTerminal.DataType = SolvaNia.Path;
            ErrorInTerminal.DataType = SolvaNia.Error;
            FileNameOutTerminal.DataType = SolvaNia.Path;
            ErrorOutTerminal.DataType = SolvaNia.Error;
            EndTerminal.DataType = SolvaNia.Boolean;
            DescriptionTerminal.DataType = SolvaNia.String;
            CommentTerminal.DataType = SolvaNia.String;
            SignalsTerminal.DataType = SolvaNia.DoubleAnalogWaveformArray1D;
            return AsyncHelpers.CompletedTask;
        }

        /// <inheritdoc/>
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            // Returns decomposition after semantic analysis for every target; targetInfo is not
            // consulted.
            return DecomposeStrategy.AfterSemanticAnalysis;
        }
    }
}

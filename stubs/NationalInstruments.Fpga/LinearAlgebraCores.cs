// Stand-in for the FPGA module's linear-algebra cores that the multirate diagram's linear-algebra nodes (263) place in their FPGA
// templates (dot product, matrix transpose, matrix multiply: DFIR nodes with the cores' handshake terminals and settings), the
// module's error messages about them, the name of its linear-algebra package, and the helpers of their behavioral simulation
// (complex types split into real parts, modes handed to the simulation templates). The cores' HDL is the absent module's: here a
// core is a node with its terminals and settings, which the FPGA code generation (absent) would read. A mode handed to a
// simulation template is its enum value (the templates are not in the tree); the package name is a plain value.
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Fpga.CommonModel;
using NationalInstruments.SourceModel;
using Direction = NationalInstruments.Dfir.Direction;
using Node = NationalInstruments.Dfir.Node;
using Diagram = NationalInstruments.Dfir.Diagram;
using Terminal = NationalInstruments.Dfir.Terminal;

namespace NationalInstruments.Fpga.Dfir
{
    /// <summary>The module's messages about its linear-algebra cores.</summary>
    public static class FpgaTargetErrorMessage
    {
        /// <summary>The dictionary of the module's messages.</summary>
        public const string ResourceDictionaryName = "NationalInstruments.Fpga.Dfir.FpgaTargetErrorMessage";

        /// <summary>A matrix transpose was configured with a 1-by-1 matrix.</summary>
        public static readonly MessageDescriptor MatrixTransposeCannotAccept1By1 = new MessageDescriptor(ResourceDictionaryName, nameof(MatrixTransposeCannotAccept1By1));

        /// <summary>A matrix multiply was configured with 1-by-1 matrices.</summary>
        public static readonly MessageDescriptor MatrixMultiplyCannotAccept1By1 = new MessageDescriptor(ResourceDictionaryName, nameof(MatrixMultiplyCannotAccept1By1));
    }

    /// <summary>The module's package names.</summary>
    public static class FpgaPackageHelper
    {
        /// <summary>The qualified name of the linear-algebra package, which holds the cores' high-resolution VIs.</summary>
        public static readonly QualifiedName FpgaLinearAlgebraPackageName = new QualifiedName("LinearAlgebra");
    }

    /// <summary>A linear-algebra core placed in an FPGA template: a node whose terminals are the core's ports, in order.</summary>
    public abstract class LinearAlgebraCoreNode : Node
    {
        /// <summary>Creates the core's ports: the inputs, then the outputs.</summary>
        protected LinearAlgebraCoreNode(Diagram parentDiagram, int inputs, int outputs) : base(parentDiagram)
        {
            for (int i = 0; i < inputs; i++)
            {
                CreateTerminal(Direction.Input);
            }
            for (int i = 0; i < outputs; i++)
            {
                CreateTerminal(Direction.Output);
            }
        }

        /// <summary>Copies a core with its ports.</summary>
        protected LinearAlgebraCoreNode(Node newParentNode, Node nodeToCopy, NodeCopyInfo copyInfo) : base(newParentNode, nodeToCopy, copyInfo)
        {
        }

        /// <summary>The enable input.</summary>
        public Terminal Enable => InputTerminals.Last();

        /// <summary>The overflow output.</summary>
        public Terminal OperationOverflow => OutputTerminals.ElementAt(1);

        /// <summary>The output-valid output.</summary>
        public Terminal OutputValid => OutputTerminals.ElementAt(2);
    }

    /// <summary>The dot-product core: X, Y, input valid, ready for output in; dot product, overflow, output valid, ready for input out.</summary>
    public sealed class LinearAlgebraDotProductNode : LinearAlgebraCoreNode
    {
        /// <summary>Places the core with its settings.</summary>
        public LinearAlgebraDotProductNode(Diagram parentDiagram, uint vectorSize, uint pipelineStages, LinearAlgebraDotProductConstants.ResourceOptionType resourceOption,
            bool conjugateX, bool conjugateY, bool highResolution) : base(parentDiagram, 5, 4)
        {
            VectorSize = vectorSize;
            PipelineStages = pipelineStages;
            ResourceOption = resourceOption;
            ConjugateX = conjugateX;
            ConjugateY = conjugateY;
            HighResolution = highResolution;
        }

        private LinearAlgebraDotProductNode(Node newParentNode, LinearAlgebraDotProductNode nodeToCopy, NodeCopyInfo copyInfo) : base(newParentNode, nodeToCopy, copyInfo)
        {
            VectorSize = nodeToCopy.VectorSize;
            PipelineStages = nodeToCopy.PipelineStages;
            ResourceOption = nodeToCopy.ResourceOption;
            ConjugateX = nodeToCopy.ConjugateX;
            ConjugateY = nodeToCopy.ConjugateY;
            HighResolution = nodeToCopy.HighResolution;
        }

        public uint VectorSize { get; }
        public uint PipelineStages { get; }
        public LinearAlgebraDotProductConstants.ResourceOptionType ResourceOption { get; }
        public bool ConjugateX { get; }
        public bool ConjugateY { get; }
        public bool HighResolution { get; }

        public Terminal X => InputTerminals.ElementAt(0);
        public Terminal Y => InputTerminals.ElementAt(1);
        public Terminal InputValid => InputTerminals.ElementAt(2);
        public Terminal ReadyForOutput => InputTerminals.ElementAt(3);
        public Terminal DotProduct => OutputTerminals.ElementAt(0);
        public Terminal ReadyForInput => OutputTerminals.ElementAt(3);

        /// <inheritdoc />
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new LinearAlgebraDotProductNode(newParentNode, this, copyInfo);
        }
    }

    /// <summary>The frame-based matrix-transpose core: X, input frame start, enable in; Y, overflow, output valid out.</summary>
    public sealed class LinearAlgebraMatrixTransposeFrameBasedNode : LinearAlgebraCoreNode
    {
        /// <summary>Places the core with its settings.</summary>
        public LinearAlgebraMatrixTransposeFrameBasedNode(Diagram parentDiagram, LinearAlgebraMatrixTransposeConstants.InputPatternType inputPattern,
            LinearAlgebraMatrixTransposeConstants.ResourceOptionType resourceOption, uint rowSize, uint columnSize, bool isConjugation) : base(parentDiagram, 3, 3)
        {
            InputPattern = inputPattern;
            ResourceOption = resourceOption;
            RowSize = rowSize;
            ColumnSize = columnSize;
            IsConjugation = isConjugation;
        }

        private LinearAlgebraMatrixTransposeFrameBasedNode(Node newParentNode, LinearAlgebraMatrixTransposeFrameBasedNode nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentNode, nodeToCopy, copyInfo)
        {
            InputPattern = nodeToCopy.InputPattern;
            ResourceOption = nodeToCopy.ResourceOption;
            RowSize = nodeToCopy.RowSize;
            ColumnSize = nodeToCopy.ColumnSize;
            IsConjugation = nodeToCopy.IsConjugation;
        }

        public LinearAlgebraMatrixTransposeConstants.InputPatternType InputPattern { get; }
        public LinearAlgebraMatrixTransposeConstants.ResourceOptionType ResourceOption { get; }
        public uint RowSize { get; }
        public uint ColumnSize { get; }
        public bool IsConjugation { get; }

        public Terminal X => InputTerminals.ElementAt(0);
        public Terminal InputFrameStart => InputTerminals.ElementAt(1);
        public Terminal Y => OutputTerminals.ElementAt(0);

        /// <inheritdoc />
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new LinearAlgebraMatrixTransposeFrameBasedNode(newParentNode, this, copyInfo);
        }
    }

    /// <summary>The frame-based matrix-multiply core: A, B, input frame start, enable in; C, overflow, output valid out.</summary>
    public sealed class LinearAlgebraMatrixMultiplyFrameBasedNode : LinearAlgebraCoreNode
    {
        /// <summary>Places the core with its settings (the patterns as the node stores them).</summary>
        public LinearAlgebraMatrixMultiplyFrameBasedNode(Diagram parentDiagram, bool conjugateA, bool conjugateB, uint m, uint l, uint n, uint inputPatternA,
            uint inputPatternB, uint initiationInterval, uint outputPatternC, uint pipelineStages) : base(parentDiagram, 4, 3)
        {
            Settings = new uint[] { conjugateA ? 1u : 0u, conjugateB ? 1u : 0u, m, l, n, inputPatternA, inputPatternB, initiationInterval, outputPatternC, pipelineStages };
        }

        private LinearAlgebraMatrixMultiplyFrameBasedNode(Node newParentNode, LinearAlgebraMatrixMultiplyFrameBasedNode nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentNode, nodeToCopy, copyInfo)
        {
            Settings = nodeToCopy.Settings;
        }

        /// <summary>The settings in the constructor's order (conjugates as 0 or 1).</summary>
        public uint[] Settings { get; }

        public Terminal A => InputTerminals.ElementAt(0);
        public Terminal B => InputTerminals.ElementAt(1);
        public Terminal InputFrameStart => InputTerminals.ElementAt(2);
        public Terminal C => OutputTerminals.ElementAt(0);

        /// <inheritdoc />
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new LinearAlgebraMatrixMultiplyFrameBasedNode(newParentNode, this, copyInfo);
        }
    }
}

namespace NationalInstruments.Restricted.Fpga.Compiler.Simulation
{
    /// <summary>The helpers of the linear-algebra cores' behavioral simulation.</summary>
    public static class LinearAlgebraSimulationUtilities
    {
        /// <summary>Whether a type (or an array's element) is complex fixed point.</summary>
        public static bool IsAnyComplexFixedPointDataType(ValriTor type)
        {
            return (type.IsArray() ? type.GetElementType() : type).IsAnyComplexFixedPoint();
        }

        /// <summary>The real-part type of a complex fixed-point type (of an array's element); other types as they are.</summary>
        public static ValriTor GetRealDataType(ValriTor type)
        {
            ValriTor element = type.IsArray() ? type.GetElementType() : type;
            return element.IsAnyComplexFixedPoint()
                ? PFTypes.Factory.MakeFixedPoint(element.IsSigned(), (short)element.GetLeft(), (short)element.GetRight())
                : element;
        }

        /// <summary>The real-part types of a binary operation's inputs and result, and whether each input is real.</summary>
        public static void GetBinaryOpRealDataType(ValriTor xType, ValriTor yType, ValriTor resultType, out ValriTor xRealType, out ValriTor yRealType,
            out ValriTor resultRealType, out bool isXReal, out bool isYReal)
        {
            isXReal = !IsAnyComplexFixedPointDataType(xType);
            isYReal = !IsAnyComplexFixedPointDataType(yType);
            xRealType = GetRealDataType(xType);
            yRealType = GetRealDataType(yType);
            resultRealType = GetRealDataType(resultType);
        }

        /// <summary>The overflow mode as a simulation template takes it.</summary>
        public static uint TranslateOverflowMode(OverflowMode mode) => (uint)mode;

        /// <summary>The quantization mode as a simulation template takes it.</summary>
        public static uint TranslateQuantizationMode(QuantizationMode mode) => (uint)mode;

        /// <summary>Whether the result is a vector (1) or a scalar (0).</summary>
        public static uint TranslateOutputScalarVector(bool isVector) => isVector ? 1u : 0u;

        /// <summary>Retypes the constant that feeds a terminal (through wires) and the terminal.</summary>
        public static void SetUltimateSourceConstantDataType(NationalInstruments.Dfir.Terminal terminal, ValriTor type)
        {
            var source = terminal.GetUltimateSourceTerminal();
            if (source?.ParentNode is Constant constant)
            {
                constant.OutputTerminal.DataType = type;
            }
            terminal.DataType = type;
        }

        /// <summary>Sets the value of the constant that feeds a terminal (through wires).</summary>
        public static void SetUltimateSourceConstantNodeValue(NationalInstruments.Dfir.Terminal terminal, object value)
        {
            var source = terminal.GetUltimateSourceTerminal();
            if (source?.ParentNode is Constant constant)
            {
                constant.Value = value;
            }
        }
    }
}

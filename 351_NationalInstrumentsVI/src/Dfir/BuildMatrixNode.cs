/*
 * Builds a dataflow diagram node that gathers a variable number of numeric inputs into a
 * two-dimensional output array. Terminal 0 is the output and every later terminal is an input.
 * Type propagation pulls each input's type, reports each unconnected input as required, and picks
 * double or complex double as the shared element type depending on whether any input contains a
 * complex type. Each input is then retyped to that element type as a scalar or array, and the
 * output is always a 2D array of it. The node is never decomposed, so DecomposeAsync only throws.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Represents a Build Matrix node in a DFIR diagram.
    /// </summary>
    public sealed class BuildMatrixNode : PluginNode
    {
        private const int FixedOutputTerminalCount = 1;
        /// <summary>
        /// Caps the array rank the node accepts; GetHighestRank ignores deeper arrays and
        /// UpdateNodeTerminalsType retypes them to the nominal array type.
        /// </summary>
        private const int MaxAllowedRank = 2;

        /// <summary>
        /// Produces one output followed by numberOfElements inputs named "element 1", "element 2"
        /// and so on; for example, 3 yields four terminals. Zero or a negative count fails
        /// verification.
        /// </summary>
        private static IReadOnlyList<CommonPluginNodeTerminalInfo> CreateTerminalInfo(int numberOfElements)
        {
            Verifier.Verify(numberOfElements, numberOfElements > 0, ExceptionGenerator.ArgumentOutOfRange, nameof(numberOfElements));
            List<CommonPluginNodeTerminalInfo> terminals = new List<CommonPluginNodeTerminalInfo>()
            {
                new CommonPluginNodeTerminalInfo
                {
                    // These initial types are placeholders that DoTypePropagationAsync overwrites.
                    DataType = SolvaNia.DoubleArray2D,
                    Direction = NationalInstruments.Dfir.Direction.Output,
                    Name = "appended matrix"
                }
            };
            for (int i = 0; i < numberOfElements; i++)
            {
                terminals.Add(new CommonPluginNodeTerminalInfo
                {
                    DataType = SolvaNia.DoubleArray1D,
                    Direction = NationalInstruments.Dfir.Direction.Input,
                    Name = "element " + (i + 1).ToString()
                });
            }
            return terminals;
        }

        private BuildMatrixNode(Diagram parentDiagram, int numberOfInputs)
            : base(parentDiagram, CreateTerminalInfo(numberOfInputs))
        {
        }

        private BuildMatrixNode(Diagram newParentDiagram, BuildMatrixNode nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <inheritdoc/>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The copy constructor does not carry AppendMode, so the object initializer copies it
            // onto the new node.
            return new BuildMatrixNode((Diagram)newParentNode, this, copyInfo)
            {
                AppendMode = AppendMode
            };
        }

        /// <summary>
        /// Gets or sets the operation mode (i.e. Concatenate, Vertical, or Horizontal).
        /// It determines on the next connection what the behavior will be of the node.
        /// </summary>
        public BuildMatrixMode AppendMode { get; set; }

        /// <summary>
        /// Gets the output terminal of the node (i.e. Appended array).
        /// </summary>
        public Terminal MatrixOutTerminal => Terminals[0];

        /// <summary>
        /// Gets a Growable Terminal at the given index.
        /// </summary>
        /// <param name="index">Index of the terminal to get.</param>
        public Terminal GetGrowableTerminal(int index)
        {
            // The index is shifted by one because terminal 0 is the output, so growable index 0 is
            // "element 1".
            return Terminals[1 + index];
        }

        /// <summary>
        /// Gets the number of growable inputs associated to the node.
        /// </summary>
        public int NumberOfGrowableInputs { get => (Terminals.Count - 1); }

        /// <summary>
        /// Returns the largest input array rank between 1 and MaxAllowedRank; scalars and too-deep
        /// arrays leave it unchanged. For example, ranks 1 and 2 give 2, while a lone rank-3 array
        /// gives 1.
        /// </summary>
        private int GetHighestRank()
        {
            int highestRank = 1;
            foreach (var inTerm in InputTerminals)
            {
                ValriTor type = inTerm.DataType;
                // Once the cap is reached no higher rank can be accepted, so the scan stops early.
                if (highestRank == MaxAllowedRank)
                {
                    break;
                }
                if (highestRank < MaxAllowedRank && type.IsArray())
                {
                    int rank = type.GetRank();
                    if (rank > highestRank && rank <= MaxAllowedRank)
                    {
                        highestRank = rank;
                    }
                }
            }
            return highestRank;
        }

        private void UpdateNodeTerminalsType(ValriTor widestInputType, int highestRank)
        {
            // The fallback type for unconnected or unsupported inputs, e.g. a 2D double array when
            // highestRank is 2.
            ValriTor nominalType = widestInputType.MakeArray(highestRank);
            foreach (var inTerm in InputTerminals)
            {
                ValriTor currentType = inTerm.DataType;
                if (inTerm.IsConnected)
                {
                    // Numeric scalars stay scalar and are widened to the shared element type.
                    if (currentType.IsNumeric())
                    {
                        inTerm.DataType = widestInputType;
                    }
                    else if (currentType.IsArray())
                    {
                        // Arrays that are too deep or hold non-numeric elements fall back to
                        // nominalType; valid arrays keep their own rank, so a 1D int input becomes
                        // a 1D double even when highestRank is 2.
                        if (currentType.GetRank() > MaxAllowedRank || !currentType.GetElementType().IsNumeric())
                        {
                            inTerm.DataType = nominalType;
                        }
                        else
                        {
                            inTerm.DataType = widestInputType.MakeArray(inTerm.DataType.GetRank());
                        }
                    }
                    else
                    {
                        // Any other connected type, such as a string, is forced to nominalType.
                        inTerm.DataType = nominalType;
                    }
                }
                else
                {
                    // Unconnected inputs have no source type to keep, so they take nominalType.
                    inTerm.DataType = nominalType;
                }
            }
        }

        /// <summary>
        /// Creates a new <see cref="BuildMatrixNode"/> instance and adds it to the target diagram.
        /// </summary>
        /// <param name="parentDiagram">The Diagram to add the new node to.</param>
        /// <param name="numberOfInputs">Number of input terminals for the node.</param>
        /// <returns>Instance of the newly created plugin node.</returns>
        public static BuildMatrixNode Create(Diagram parentDiagram, int numberOfInputs)
        {
            return new BuildMatrixNode(parentDiagram, numberOfInputs);
        }

        /// <inheritdoc/>
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            // Because the node is never decomposed, DecomposeAsync is not expected to be reached
            // and throws.
            return DecomposeStrategy.Never;
        }

        /// <inheritdoc/>
        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            throw new NotSupportedException();
        }

        /// <inheritdoc/>
        public override Task DoTypePropagationAsync(ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Input types must be pulled first so the complex check and rank scan see the
            // connected sources' types.
            SemanticAnalysisTools.PullInputTypes(this);
            bool isAnyInputComplex = false;
            foreach (var inTerm in InputTerminals)
            {
                SemanticAnalysisTools.TestRequiredTerminalConnected(inTerm);
                // IsOrContains also catches complex elements inside arrays, so a 1D complex input
                // makes the shared type ComplexDouble.
                isAnyInputComplex |= inTerm.DataType.IsOrContains((type) => type.IsComplex());
            }
            int highestRank = GetHighestRank();
            ValriTor widestType = isAnyInputComplex ? SolvaNia.ComplexDouble : SolvaNia.Double;
            UpdateNodeTerminalsType(widestType, highestRank);
            // The output is fixed at rank 2 regardless of highestRank; for example, all 1D double
            // inputs still yield a 2D double output.
            MatrixOutTerminal.DataType = widestType.MakeArray(2);

            return Core.AsyncHelpers.CompletedTask;
        }
    }
}

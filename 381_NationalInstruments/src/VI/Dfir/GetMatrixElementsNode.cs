using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.NativeTarget.Compiler.Dfir;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    ///  This node returns the elements of a matrix at the given row and column indexes.
    /// </summary>
    public sealed class GetMatrixElementsNode : PluginNode
    {
        private const int FixedInputTerminalCount = 1;
        private const int FixedOutputTerminalCount = 0;

        /// <summary>
        /// Terminal order is fixed: the matrix first, then one row, column and element triple per
        /// chunk in chunk order. With two chunks that gives matrix, row 1, column 1, element 1, row
        /// 2, column 2, element 2.
        /// </summary>
        private static PluginNodeTerminalInfo TerminalInfo(int numberOfElements)
        {
            // At least one chunk is required, so a node never has only the matrix terminal.
            Verifier.Verify(numberOfElements, numberOfElements > 0,
                            ExceptionGenerator.ArgumentOutOfRange,
                            "numberOfElements");
            List<CommonPluginNodeTerminalInfo> terminalInfo =
                     new List<CommonPluginNodeTerminalInfo>
                     {    
                         new CommonPluginNodeTerminalInfo
                         {
                             // Double is the starting element type; type propagation later changes
                             // it to the wired matrix type when that matrix is usable.
                             DataType = PFTypes.DoubleArray2D,
                             Direction = NationalInstruments.Dfir.Direction.Input,
                             Name = "matrix"
                         }
                     };
            for (int i = 0; i < numberOfElements; i++)
            {
                // Each row input comes just before its column input, so the index terminals of
                // chunk i sit at input positions 1 + 2i and 2 + 2i. GetIndexTerminal depends on
                // this order.
                terminalInfo.Add(new CommonPluginNodeTerminalInfo { DataType = PFTypes.Int32, Direction = NationalInstruments.Dfir.Direction.Input, Name = "row " + (i + 1) });
                terminalInfo.Add(new CommonPluginNodeTerminalInfo { DataType = PFTypes.Int32, Direction = NationalInstruments.Dfir.Direction.Input, Name = "column " + (i + 1) });
                // An element output starts as a 2D array and is narrowed to a scalar only when
                // both of its indexes are usable.
                terminalInfo.Add(new CommonPluginNodeTerminalInfo { DataType = PFTypes.DoubleArray2D, Direction = NationalInstruments.Dfir.Direction.Output, Name = "element " + (i + 1) });
            }
            return new PluginNodeTerminalInfo(terminalInfo);
        }

        /// <summary>
        /// numberOfInputs is the number of chunks, not the number of terminals. A value of 3 gives
        /// 1 + 3 * 3 = 10 terminals.
        /// </summary>
        private GetMatrixElementsNode(Diagram parentDiagram, int numberOfInputs)
            : base(parentDiagram, TerminalInfo(numberOfInputs))
        {
        }

        private GetMatrixElementsNode(Diagram newParentDiagram, GetMatrixElementsNode nodeToCopy, NodeCopyInfo copyInfo) :
            base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// See GetMatrixElementsNode.CopyNodeInto
        /// </summary>
        /// <param name="newParentNode">See Node.CopyNodeInto</param>
        /// <param name="copyInfo">See Node.CopyNodeInto</param>
        /// <returns>See Node.CopyNodeInto</returns>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new GetMatrixElementsNode((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Terminal to receive the matrix.
        /// </summary>
        public Terminal MatrixTerminal
        {
            get
            {
                // This index is valid only because TerminalInfo always puts the matrix first.
                return Terminals[0];
            }
        }

        /// <summary>
        /// Gets the indexterminal at the given chunk and dimension.
        /// </summary>
        /// <param name="chunk">Which chunk of index pairs</param>
        /// <param name="dimension">Which dimension (0=row, 1=column).</param>
        /// <returns>The index terminal corresponding to chunk and dimension.</returns>
        public Terminal GetIndexTerminal(int chunk, int dimension)
        {
            Verifier.Verify(chunk, chunk >= 0 && chunk < NumberOfChunks, ExceptionGenerator.ArgumentOutOfRange, "chunk");
            Verifier.Verify(dimension, dimension >= 0 && dimension < NumberOfDimensions, ExceptionGenerator.ArgumentOutOfRange, "dimension");
            // The offset skips the single matrix input and then counts two inputs per chunk. Chunk
            // 1, dimension 1 maps to input 1 + 1 * 2 + 1 = 4.
            return InputTerminals[FixedInputTerminalCount + chunk * NumberOfDimensions + dimension];
        }

        /// <summary>
        /// Gets the outputterminal at the given index.
        /// </summary>
        /// <param name="chunk">Which chunk of index  and data pairs.</param>
        /// <returns>The output terminal corresponding to index.</returns>
        public Terminal GetElementTerminal(int chunk)
        {
            Verifier.Verify(chunk, chunk >= 0 && chunk < NumberOfChunks, ExceptionGenerator.ArgumentOutOfRange, "chunk");
            // Outputs are only the element terminals, so output position equals chunk number.
            return OutputTerminals.ElementAt(chunk);
        }

        /// <summary>
        /// Number of growable terminals.
        /// </summary>
        public int NumberOfGrowableInputs
        {
            // This counts every terminal except the matrix, outputs included. With two chunks it
            // returns 6.
            get { return Terminals.Count - FixedInputTerminalCount; }
        }

        /// <summary>
        /// Number of index data pairs chunks.
        /// </summary>
        public int NumberOfChunks
        {
            // This counts inputs only, so element outputs don't affect it. With five inputs it
            // returns (5 - 1) / 2 = 2.
            get { return (InputTerminals.Count - FixedInputTerminalCount) / NumberOfDimensions; }
        }

         /// <summary>
        /// See PluginNode.GetTerminalNameByIndex
        /// </summary>
        /// <param name="index">See PluginNode.GetTerminalNameByIndex</param>
        /// <returns>See PluginNode.GetTerminalNameByIndex</returns>
        protected override string GetTerminalNameByIndex(int index)
        {
            return Terminals[index].Name;
        }

        /// <summary>
        /// Row and column are the only dimensions; index layout and the rank check in type
        /// propagation both rely on this value being 2.
        /// </summary>
        private const int NumberOfDimensions = 2;

        /// <summary>
        /// Creation method for a node with the given number of row, column and element chunks.
        /// </summary>
        /// <param name="parentDiagram">Diagram that should contain this node.</param>
        /// <param name="numberOfInputs">The number of row, column and element chunks.</param>
        /// <returns>Newly created node.</returns>
        public static GetMatrixElementsNode Create(Diagram parentDiagram, int numberOfInputs)
        {
            return new GetMatrixElementsNode(parentDiagram, numberOfInputs);
        }

        #region Analysis methods
        /// <summary>
        /// Returns only AlwaysDecompose
        /// </summary>
        /// <param name="targetInfo">See PluginNode.DecomposeWhen</param>
        /// <returns>The decompose strategy for this node.</returns>
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            // The node is always replaced by the runtime function during compilation and never
            // compiled as itself.
            return DecomposeStrategy.AlwaysDecompose;
        }

        /// <summary>
        /// See PluginNode.DecomposeAsync
        /// </summary>
        /// <param name="diagram">See PluginNode.DecomposeAsync</param>
        /// <param name="terminalAssociator">See PluginNode.DecomposeAsync</param>
        /// <param name="targetInfo">See PluginNode.DecomposeAsync</param>
        /// <param name="cancellationToken">See PluginNode.DecomposeAsync</param>
        /// <returns>A task representing the asynchronous operation.</returns>
        public override System.Threading.Tasks.Task DecomposeAsync(Diagram diagram,
            DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            // The runtime function gets exactly as many terminals as this node, so the terminals
            // can be mapped one to one by position.
            LegacyNode functionInvocation = LegacyNode.Create(diagram, "idxAry", "idxAry",
                RuntimeBehavior.IsFunctional(), false /*setsState*/, Terminals.Count);
            // Copying type and direction per position relies on both nodes using the same terminal
            // order.
            for (int terminalIndex = 0; terminalIndex < Terminals.Count; terminalIndex++)
            {
                Terminal mappedTerminal = functionInvocation.Terminals[terminalIndex];
                mappedTerminal.DataType = Terminals[terminalIndex].DataType;
                mappedTerminal.Direction = Terminals[terminalIndex].Direction;
                terminalAssociator.AssociateTerminalByIndex(terminalIndex, mappedTerminal);
            }
            functionInvocation.Attributes.Add(new KeyValuePair<string, object>("diag", false));
            functionInvocation.Attributes.Add(new KeyValuePair<string, object>("ele", true));
            return AsyncHelpers.CompletedTask;
        }
        
        /// <summary>
        /// See PluginNode.DoTypePropagationAsync
        /// </summary>
        /// <param name="node">See PluginNode.DoTypePropagationAsync</param>
        /// <param name="typePropagationAccessor">See PluginNode.DoTypePropagationAsync</param>
        /// <param name="cancellationToken">See PluginNode.DoTypePropagationAsync</param>
        /// <returns>A task representing the asynchronous operation.</returns>
        public override Task DoTypePropagationAsync(
            Node node,
            ITypePropagationAccessor typePropagationAccessor,
            CompileCancellationToken cancellationToken)
        {
            // The matrix is required, while index terminals below are only recommended.
            SemanticAnalysisTools.TestRequiredTerminalConnected(MatrixTerminal);
            // Wired input types are pulled in first so that the matrix type check below sees the
            // real source type.
            SemanticAnalysisTools.PullInputTypes(node);

            // Only a rank-2 numeric array is kept as it is; any other type is replaced with a 2D
            // double array.
            if (!MatrixTerminal.DataType.IsArray() || MatrixTerminal.DataType.GetRank() != NumberOfDimensions 
                 || !MatrixTerminal.DataType.GetElementType().IsNumeric())
            {
                // If matrix is unwired or invalid, use double as a default.
                MatrixTerminal.DataType = PFTypes.DoubleArray2D;
            }

            // Note: Intentionally verifying all terminals separately to give the user the most information on each pass.
            for(int index = 0; index < NumberOfChunks; ++index)
            {
                // Both dimensions of every chunk are normalized, even when an earlier chunk
                // already reported a problem.
                for (int dimension = 0; dimension < NumberOfDimensions; ++dimension)
                {
                    Terminal indexTerminal = GetIndexTerminal(index, dimension);
                    SemanticAnalysisTools.TestRecommendedTerminalConnected(indexTerminal);
                    ValriTor dataType = indexTerminal.DataType;

                    // Note: Intentionally setting data types separately so the same path is executed each pass, 
                    // so errors appear correctly.
                    if (dataType.IsArray() && dataType.GetRank() == 1
                        && dataType.GetElementType().IsNumeric())
                    {
                        // U8-U64, I8-I64, SGL, DBL
                        GetIndexTerminal(index, dimension).DataType = PFTypes.Int32Array1D;
                    }
                    else
                    {
                        // U8-U32, I8-I32, SGL, DBL, Scalar
                        GetIndexTerminal(index, dimension).DataType = PFTypes.Int32;
                    }
                }

                // This check runs after both index types of the chunk have been set, so an array
                // index (which is not numeric) yields the array output type.
                if (GetIndexTerminal(index, 0).IsConnected && GetIndexTerminal(index, 0).DataType.IsNumeric()
                    && GetIndexTerminal(index, 1).IsConnected && GetIndexTerminal(index, 1).DataType.IsNumeric())
                {
                    // If there are two usable indexes, the outputs match the matrix element type.
                    GetElementTerminal(index).DataType = MatrixTerminal.DataType.GetElementType();
                }
                else
                {
                    // If there are no indexes, or only one usable index, match the output to the matrix's type.
                    GetElementTerminal(index).DataType = MatrixTerminal.DataType;
                }
            }
            // All typing here is synchronous, so a completed task is returned.
            return AsyncHelpers.CompletedTask;
        }
        #endregion
    }
}

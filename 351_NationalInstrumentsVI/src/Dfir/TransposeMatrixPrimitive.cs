/*
 * Defines a compiler node that transposes a two-dimensional matrix, with one output and one input
 * terminal. Nodes come from Create or, when a diagram is copied, from CopyNodeInto. During type
 * propagation the wired type is pulled onto the input and kept only if it is a 2-D array of
 * complex doubles; any other type is replaced by a 2-D double array. The output type then follows
 * the input type.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.Common;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir.Plugin;
using TerminalUsage = NationalInstruments.Dfir.TerminalUsage;

namespace NationalInstruments.VI.Dfir
{
    public sealed class TransposeMatrixPrimitive : PluginPrimitiveNode
    {
        /// <summary>
        /// The output is listed first, so Terminals[0] is the transposed matrix and Terminals[1] is
        /// the input; reordering these entries would break MatrixOutTerminal and MatrixInTerminal.
        /// </summary>
        static readonly IReadOnlyList<CommonPluginNodeTerminalInfo> _terminalData = new[]
        {
            new CommonPluginNodeTerminalInfo()
            {
                Name = "transposed matrix",
                Direction = Direction.Output,
                Usage = TerminalUsage.Optional,
                DataType = ValriTorExtensions.MakeArray(SolvaNia.Double,2)
            },
            new CommonPluginNodeTerminalInfo()
            {
                Name = "matrix",
                Direction = Direction.Input,
                Usage = TerminalUsage.Required,
                DataType = ValriTorExtensions.MakeArray(SolvaNia.Double,2)
            }
        };

        private TransposeMatrixPrimitive(Diagram diagram)
            : base(diagram, _terminalData)
        {
        }

        private TransposeMatrixPrimitive(Diagram newParentDiagram, TransposeMatrixPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Creates a new TransposeMatrixPrimitive
        /// </summary>
        public static TransposeMatrixPrimitive Create(Diagram diagram)
        {
            return new TransposeMatrixPrimitive(diagram);
        }

        /// <summary>
        /// Getter to access the Matrix Out terminal
        /// </summary>
        public Terminal MatrixOutTerminal
        {
            // Index 0 matches the first entry of _terminalData.
            get { return Terminals[0]; }
        }

        /// <summary>
        /// Getter to access the Matrix In terminal
        /// </summary>
        public Terminal MatrixInTerminal
        {
            get { return Terminals[1]; }
        }

        #region Node Copy

        /// <summary>
        /// Creates a new TransposeMatrix node that is a copy of this TransposeMatrix into the diagram.
        /// </summary>
        /// <param name="newParentNode">New parent Node for the copied node.</param>
        /// <param name="copyInfo">Information about the new nodes Copy.</param>
        /// <returns>The Node that is a copy of this TransposeMatrix</returns>
        protected override NationalInstruments.Dfir.Node CopyNodeInto(NationalInstruments.Dfir.Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new TransposeMatrixPrimitive((Diagram)newParentNode, this, copyInfo);
        }
        #endregion

        #region Semantic Analysis

        public override Task DoTypePropagationAsync(ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Pulls the connected wire types onto this node's input terminals before the check
            // below reads MatrixInTerminal.DataType.
            SemanticAnalysisTools.PullInputTypes(this);
            // Checks the terminals against their declared usage before the input type is adjusted.
            this.TestTerminalUsage();

            // Only a rank-2 array of complex doubles passes through unchanged; a 1-D array, a 3-D
            // array, or a 2-D array of integers all fall into the branch below.
            if (!(MatrixInTerminal.DataType.IsArray()
                && MatrixInTerminal.DataType.GetRank() == 2
                && MatrixInTerminal.DataType.GetElementType().IsComplexDouble()))
            {
                // Coerces every other input type to a 2-D double array, so non-complex input is
                // handled as double data.
                MatrixInTerminal.DataType = SolvaNia.DoubleArray2D;
            }

            // The output follows the input type after any coercion, so complex input gives complex
            // output and any other input gives a 2-D double array.
            MatrixOutTerminal.DataType = MatrixInTerminal.DataType;

            // No asynchronous work is done, so an already completed task is returned.
            return AsyncHelpers.CompletedTask;
        }
        #endregion Semantic Analysis
    }
}

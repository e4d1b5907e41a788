using System;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Heap.Interfaces;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Core;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.Conversion.Classic.Heap
{
    [ClassID(ClassID.ArrayBuilder)]
    public class ArrayBuilder : GrowNode, IArrayBuilder
    {
        /// <summary>
        /// Gets whether or not this is a build matrix (Append mode).
        /// </summary>
        public bool IsBuildMatrix
        {
            get
            {
                // Either append flag makes the node a build-matrix node rather than a build-array
                // node.
                return this.IsAppendByColumns || this.IsAppendByRows;
            }
        }

        /// <summary>
        /// True if Append Columns.
        /// </summary>
        public bool IsAppendByColumns
        {
            get
            {
                return (this.Flags & BasicObjectFlag.ClusterAutoSizeHorizontalMask) != 0;
            }
        }

        /// <summary>
        /// True if Append Rows.
        /// </summary>
        public bool IsAppendByRows
        {
            get
            {
                return (this.Flags & BasicObjectFlag.ClusterAutoSizeVerticalMask) != 0;
            }
        }

        /// <summary>
        /// Indicates whether the build array input terminals are of the same type and form concatenated arrays. For example, whether building an array of strings
        /// combines the input array strings all into one array of strings.
        /// </summary>
        public bool ConcatenateInputs
        {
            get 
            {
                // Assumes the first controller is an ArrayBuilderController; any other type makes
                // the cast throw.
                return ((ArrayBuilderController)(this.Controllers[0])).ConcatenateInputs;
            }
        }
        
        /// <summary>
        /// Gets the output terminal.
        /// </summary>
        public Terminal OutputTerminal
        {
            get 
            {
                // Terminal 0 is the output; the inputs start at index 1.
                return Terminals[0];
            }
        }
                
        /// <summary>
        /// Gets the specified input terminal based on index.
        /// </summary>
        public Terminal InputTerminal(int index)
        {
            // Input index i maps to terminal i + 1. For example, with four terminals the valid
            // input indexes are 0 to 2.
            if (index + 1 >= Terminals.Count)
            {
                throw new ArgumentException("Index out of range", "index");
            }
            else
            {
                return Terminals[index + 1];
            }
        }
        
        internal override async Task DoPostTraversalAsync(BasicObjectConversionContext context)
        {
          if (this.IsBuildMatrix)
          {
              this.ConvertBuildMatrix(context);
          }
          else
          {
              await this.ConvertBuildArrayAsync(context);
          }
        }

        private void ConvertBuildMatrix(BasicObjectConversionContext context)
        {
            var buildMatrixNode = context.VirtualInstrument.CreateNode<global::NationalInstruments.VI.SourceModel.BuildMatrix>();
            ClassicConversionHelpers.ConvertGrowableNode(context, this, buildMatrixNode);
            ClassicConversionHelpers.AddNode<global::NationalInstruments.VI.SourceModel.BuildMatrix>(context, this, buildMatrixNode);

            // Append-by-columns maps to concatRows and append-by-rows to concatCols. When both
            // flags are set, columns wins.
            buildMatrixNode.AppendMode = this.IsAppendByColumns ? NationalInstruments.VI.Dfir.BuildMatrixMode.concatRows : NationalInstruments.VI.Dfir.BuildMatrixMode.concatCols;
        }

        private async Task ConvertBuildArrayAsync(BasicObjectConversionContext context)
        {
            var buildArrayNode = context.VirtualInstrument.CreateNode<global::NationalInstruments.VI.SourceModel.BuildArray>();

            // Set the special behavior flag before the connector pane is created since this effects how the node is
            // created.
            context.DiagramBuilder.SetArrayBuilderConcatenateInputs(buildArrayNode, this.ConcatenateInputs);

            ClassicConversionHelpers.ConvertGrowableNode(context, this, buildArrayNode);
            ClassicConversionHelpers.AddNode<global::NationalInstruments.VI.SourceModel.BuildArray>(context, this, buildArrayNode);
            // When the inputs' cluster names differ, the output is coerced to the original type so
            // that downstream wires keep their type.
            await ClassicConversionHelpers.InsertCoerceToTypeIfInputTerminalsHaveClusterNameMismatchAsync(context, this.OutputTerminal, this.InputTerminals, buildArrayNode.ArrayOutTerminal, this.Bounds);
        }
    }
}

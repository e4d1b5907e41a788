using System;
using System.Collections.Generic;
using System.Windows;
using NationalInstruments.Composition;


using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.SourceModel.Modeling;
using System.ComponentModel.Composition;
using NationalInstruments.X3.Shared;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    /// <summary>
    /// The shape of an array can be changed with this the reshape array node.
    /// </summary>
    public class ReshapeArray: Node, IViewVerticalGrowNode
    {
        private const string InputArrayTerminalIdentifier = "inArray";
        private const string OutputArrayTerminalIdentifier = "outArray";
        private const string InputArrayTerminalDesc = "n-dim array";
        private const string OutputArrayTerminalDesc = "m-dim array";
        private const string DimensionSizeTerminalDesc = "dimension size";
   
        private int _verticalChunkCount;

        /// <summary>
        /// Construct a Reshape Array node
        /// </summary>
        public ReshapeArray()
        {
            Terminals.Insert(0, new NodeTerminal(Direction.Input, BuiltinDataType.DoubleArray1D, InputArrayTerminalIdentifier, InputArrayTerminalDesc, PrimitiveGeometries.Input1TerminalGeometry));
            Terminals.Insert(1, new NodeTerminal(Direction.Output, BuiltinDataType.DoubleArray1D, OutputArrayTerminalIdentifier, OutputArrayTerminalDesc, PrimitiveGeometries.Output1TerminalGeometry));
            Width = 28;
            // The chunk count has to be set before RecalculateNodeHeight, which sizes the node
            // from the chunk count and VerticalChunkHeight.
            this.SetVerticalChunkCount(1, GrowNodeResizeDirection.Both);
            this.RecalculateNodeHeight();
        }

        /// <summary>
        /// Gets the array input terminal
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "TODO")]
        public Terminal GetInputArrayTerminal()
        {
            return Terminals[0];
        }

        /// <summary>
        /// Gets the array output terminal
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "TODO")]
        public Terminal GetOutputArrayTerminal()
        {
            return Terminals[1];
        }

        /// <summary>
        /// Gets the dimension size input terminal.
        /// </summary>
        /// <param name="dimension">The desired dimension.</param>
        /// <returns>The desired dimension size terminal.</returns>
        public Terminal GetDimensionSizeTerminal(int dimension)
        {
            // There is one dimension size terminal per chunk, so the number of dimensions equals
            // VerticalChunkCount.
            Verifier.Verify(dimension, dimension >= 0 && dimension < VerticalChunkCount, ExceptionGenerator.ArgumentOutOfRange, "dimension");

            // Dimension terminals follow the two fixed array terminals directly; dimension 2 is
            // Terminals[4].
            return Terminals[FixedTerminalCount + dimension];
        }

        /// <summary>
        /// Gets the dimension size terminal identifier given the chunk index.
        /// </summary>
        /// <param name="chunk">The chunk index.</param>
        /// <returns>The string identifier of the terminal.</returns>
        public static string GetDimensionSizeTerminalName(int chunk)
        {
            // Each chunk holds a single terminal, so its slot within the chunk is always 0.
            return VerticalGrowNodeExtensions.CreateTerminalIDString(chunk, 0);
        }

        /// <summary>
        /// Specifies whether this is a resizable node
        /// </summary>
        public override bool Resizable
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// An override for the Node method, which implements the visitor pattern
        /// </summary>
        /// <param name="visitor">The visitor</param>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            // Visitors that do not know this node type fall back to the plain Node visit.
            IVirtualInstrumentVisitor virtualInstrumentVisitor = visitor as IVirtualInstrumentVisitor;
            if (virtualInstrumentVisitor != null)
            {
                if (virtualInstrumentVisitor.BaseCalling == ElementVisitorBaseCalling.Before)
                {
                    base.AcceptVisitor(visitor);
                }
                virtualInstrumentVisitor.VisitReshapeArray(this);
                if (virtualInstrumentVisitor.BaseCalling == ElementVisitorBaseCalling.AfterForSuccessForm)
                {
                    base.AcceptVisitor(visitor);
                }
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

        #region IViewVerticalGrowNode Members

        /// <summary>
        /// Gets the bottom margin of this node.
        /// No autosize margins are needed for this node.
        /// </summary>
        public double BottomMargin
        {
            get { return 0; }
        }

        /// <summary>
        /// Gets the top margin of this node.
        /// There needs to be space for the increment, decrement buttons.
        /// </summary>
        public double TopMargin
        {
            // The top margin leaves a row free for the increment and decrement buttons above the
            // first chunk.
            get { return PrimitiveGeometries.GrowableTerminalHeight; }
        }

        /// <summary>
        /// Gets the vertical chunk height.
        /// </summary>
        public double VerticalChunkHeight
        {
            // Each chunk holds exactly one dimension size terminal, so a chunk is one growable row
            // high.
            get { return PrimitiveGeometries.GrowableTerminalHeight; }
        }

        /// <summary>
        /// Creates one dimension size terminal per chunk.
        /// </summary>
        /// <param name="newTerminals">The list where the new terminals will be stored.</param>
        public void CreateOneChunkOfTerminalsVertical(ref List<WireableTerminal> newTerminals)
        {
            // The geometry is relative to the chunk, so the single terminal sits at offset 0
            // within its row.
            newTerminals.Add(
                new NodeTerminal(
                    Direction.Input,
                    BuiltinDataType.Int32,
                    DimensionSizeTerminalDesc,
                    new TerminalGeometry(
                        0,
                        0,
                        PrimitiveGeometries.GrowableTerminalHeight,
                        PrimitiveGeometries.GrowableTerminalHeight,
                        0,
                        0.5)));
        }

        /// <summary>
        /// Gets or sets the number of vertical chunks.
        /// </summary>
        public int VerticalChunkCount
        {
            get
            {
                return _verticalChunkCount;
            }
            set
            {
                // The old value is captured before the field is assigned so the transaction can
                // restore it; there is no equality check, so the same value is still enlisted.
                int propertyName = _verticalChunkCount;
                _verticalChunkCount = value;

                this.TransactionRecruiter.EnlistPropertyItem(
                    this,
                    "VerticalChunkCount",
                    propertyName,
                    _verticalChunkCount,
                    (r, reason) => _verticalChunkCount = r);
            }
        }

        /// <summary>
        /// Gets the number of fixed terminals in the node.
        /// </summary>
        public int FixedTerminalCount
        {
            get { return 2; }
        }

        /// <summary>
        /// Gets the minimum number of vertical chunks.
        /// </summary>
        public int MinVerticalChunkCount
        {
            // At least one dimension size input always remains, so the output has a rank of at
            // least 1.
            get { return 1; }
        }

        /// <summary>
        /// Gets the number of terminals per vertical chunk.
        /// </summary>
        public int TerminalsPerVerticalChunk
        {
            // This must agree with CreateOneChunkOfTerminalsVertical and with the indexing in
            // GetDimensionSizeTerminal.
            get { return 1; }
        }
        #endregion
    }
}

using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.SourceModel.Modeling;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    /// <summary>
    /// Node for concatenating a variable number of strings into another string.
    /// </summary>
    public class ConcatenateStrings : Node, IViewVerticalGrowNode
    {
        /// <summary>
        /// Number of input chunks; with one terminal per chunk this equals the number of string
        /// inputs.
        /// </summary>
        private int _verticalChunkCount;

        private const string ConcatenatedStringTerminalIdentifier = "outString";
        private const string ConcatenatedStringTerminalDesc = "concatenated string";
        private const string InputTerminalDesc = "string";

        /// <summary>
        /// Constructor
        /// </summary>
        public ConcatenateStrings()
        {
            // The output goes in at index 0 so that it stays the single fixed terminal and the
            // input chunks follow from index FixedTerminalCount.
            Terminals.Insert(0, new NodeTerminal(Direction.Output, BuiltinDataType.String,
                    ConcatenatedStringTerminalIdentifier, ConcatenatedStringTerminalDesc, PrimitiveGeometries.Output1TerminalGeometry));
            Width = 28;
            // Starts with two string inputs; the chunk count must be set before the height is
            // recalculated from it.
            this.SetVerticalChunkCount(2, GrowNodeResizeDirection.Down);
            this.RecalculateNodeHeight();
        }

        /// <summary>
        /// Gets the identifier of the single concatenated string output terminal.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "TODO")]
        public static string GetConcatenatedStringTerminalIdentifier()
        {
            return ConcatenatedStringTerminalIdentifier;
        }

        /// <summary>
        /// Gets the single concatenated string output terminal.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "TODO")]
        public Terminal GetConcatenatedStringTerminal()
        {
            // Relies on the constructor having put the output at index 0.
            return Terminals[0];
        }

        /// <summary>
        /// Gets the name, (a.k.a the identifier) of an input terminal.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <returns>Returns the name of an input terminal.</returns>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        public string GetStringInputTerminalName(int index)
        {
            // The name depends only on the index, so it can be built before that terminal exists.
            return VerticalGrowNodeExtensions.CreateTerminalIDString(index, 0);
        }

        /// <summary>
        /// Gets one of the input terminals.
        /// </summary>
        /// <param name="index">The index of the input terminal to return.</param>
        /// <returns>One of the input terminals.</returns>
        public Terminal GetStringInputTerminal(int index)
        {
            // Valid indices are 0 through VerticalChunkCount - 1; anything else throws
            // ArgumentOutOfRange.
            Verifier.Verify(index, (index >= 0) && (index < VerticalChunkCount), ExceptionGenerator.ArgumentOutOfRange, "index");
            // Input chunks follow the single fixed output terminal, so input 0 is at index 1.
            return Terminals[FixedTerminalCount + index];
        }

        public override bool Resizable
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Accept visitor, and call specialized call for the interface
        /// </summary>
        /// <param name="visitor">visitor</param>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            // Try to cast to VI visitor for specialized VI traversal
            var virtualInstrumentVisitor = visitor as IVirtualInstrumentVisitor;
            if (virtualInstrumentVisitor != null)
            {
                // Should we go before or after specialized code?
                if (virtualInstrumentVisitor.BaseCalling == ElementVisitorBaseCalling.BeforeSpecializedCall)
                {
                    base.AcceptVisitor(visitor);
                }

                // Specialized code
                virtualInstrumentVisitor.VisitConcatenateStrings(this);

                // Should we go before or after specialized code?
                if (virtualInstrumentVisitor.BaseCalling == ElementVisitorBaseCalling.AfterSpecializedCall)
                {
                    base.AcceptVisitor(visitor);
                }
                return;
            }

            // Call base
            base.AcceptVisitor(visitor);
        }

        #region IViewVerticalGrowNode members

        /// <summary>
        /// Gets the bottom margin.
        /// </summary>
        /// <value>The bottom margin.</value>
        public double BottomMargin
        {
            get { return 0; }
        }

        /// <summary>
        /// Gets the top margin.
        /// </summary>
        /// <value>The top margin.</value>
        public double TopMargin
        {
            get { return 0; }
        }

        /// <summary>
        /// Gets the height of a vertical chunk.
        /// </summary>
        /// <value>The height of a vertical chunk.</value>
        public double VerticalChunkHeight
        {
            // Each input chunk adds 14 units of height; with zero margins two inputs make the node
            // 28 tall.
            get { return 14; }
        }

        /// <summary>
        /// The current vertical chunk count.
        /// </summary>
        public int VerticalChunkCount
        {
            get
            {
                return this._verticalChunkCount;
            }
            set
            {
                // Setter must store old value, apply new value, and enlist property item in transaction recruiter
                int oldVal = this._verticalChunkCount;
                this._verticalChunkCount = value;
                // Enlisting the old and new values lets the transaction undo or redo the change
                // through the setter lambda.
                TransactionRecruiter.EnlistPropertyItem((Element)this, "VerticalChunkCount", oldVal, this._verticalChunkCount,
                    (c, _) => this._verticalChunkCount = c, TransactionHints.DesignerInitiated);
            }
        }

        /// <summary>
        /// Creates one chunk of terminals, for a VerticalGrowNode, which is intended to be compatible with a ListView
        /// </summary>
        /// <param name="newTerminals">the list to which the newly created terminal will be inserted</param>
        /// <remarks>Implementations of this method should 
        /// create a new instance of the VG nodes terminal type, and insert it into the list supplied.
        /// </remarks>
        public void CreateOneChunkOfTerminalsVertical(ref List<WireableTerminal> newTerminals)
        {
            // Each chunk adds one string input; the geometry is copied into a new TerminalGeometry
            // per terminal rather than shared.
            newTerminals.Add(new NodeTerminal(Direction.Input, BuiltinDataType.String, InputTerminalDesc, new TerminalGeometry(PrimitiveGeometries.Input1TerminalGeometry.Bounds, PrimitiveGeometries.Input1TerminalGeometry.RelativeHotspot)));
        }
        #endregion

        /// <summary>
        /// Gets the fixed number of terminals on the Node not including chunks of dynamic terminals.
        /// </summary>
        public int FixedTerminalCount
        {
            // Must match the single terminal inserted by the constructor, or input indexing
            // shifts.
            get { return 1; }
        }

        /// <summary>
        /// For a VerticalGrowNode, this is the minimum number of vertical
        /// chunks of terminals
        /// </summary>
        public int MinVerticalChunkCount
        {
            // At least one string input is kept when the node shrinks.
            get { return 1; }
        }

        /// <summary>
        /// Returns the number of terminals in each vertical chunk
        /// </summary>
        public int TerminalsPerVerticalChunk
        {
            get { return 1; }
        }
    }
}

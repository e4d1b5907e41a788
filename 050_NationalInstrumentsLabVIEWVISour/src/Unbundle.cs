using System;
using System.Collections.Generic;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.DataTypes;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    /// <summary>
    /// This IVSymbol is one of the symbols related to composite data types. The symbol has one
    /// input (Cluster) terminal on the left. On the right it has a variable number
    /// of output (Element) terminals. Its output terminals can have any data type.
    /// </summary>
    /// <remarks><NonLVName>Unbundle By Name</NonLVName></remarks>
    public class Unbundle : Node, IViewVerticalGrowNode
    {
        /// <summary>
        /// The identifier (<see cref="Terminal.Identifier" />) of the Cluster terminal.
        /// </summary>
        private const string InputClusterTerminalIdentifier = "cluster";

        /// <summary>
        /// The description (used as <see cref="Element.Name" />) of the Cluster terminal.
        /// </summary>
        private const string InputClusterTerminalDesc = "cluster";

        /// <summary>
        /// The description (used as <see cref="Element.Name" />) of the element (unbundle) terminals.
        /// </summary>
        private const string ElementTerminalDescription = "element";

        /// <summary>
        /// The current number of vertical chunks.
        /// </summary>
        private int _verticalChunkCount;

        /// <summary>
        /// Initializes a new instance of <see cref="Unbundle" />.
        /// </summary>
        public Unbundle()
        {
            // Create the Cluster terminal and insert it into the Terminals collection.
            Terminals.Insert(0, new NodeTerminal(
                                    Direction.Input,
                                    BuiltinDataType.Double,
                                    InputClusterTerminalIdentifier,
                                    InputClusterTerminalDesc,
                                    PrimitiveGeometries.Input1TerminalGeometry));
            // The fixed width is set before the chunk count so the height recalculation below
            // works from a complete node size.
            Width = 28;

            // Set default node size
            this.SetVerticalChunkCount(2, GrowNodeResizeDirection.ResizeTop);
            // The chunk count setter only records the value, so the height is recalculated
            // explicitly here to match the two default chunks.
            this.RecalculateNodeHeight();
        }

        /// <summary>
        /// Gets the Cluster terminal.
        /// </summary>
        /// <returns> Input (Cluster) <see cref="Terminal"/>. </returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "TODO")]
        public Terminal GetInputClusterTerminal()
        {
            // The constructor inserts the cluster terminal at index 0, ahead of every element
            // terminal, so it always occupies the first slot.
            return Terminals[0];
        }

        /// <summary>
        /// Return the element terminal for the chunk at the given index.
        /// </summary>
        /// <param name="index">The chunk index: 0 .. <see cref="VerticalChunkCount" /> - 1. </param>
        /// <returns> Output (Element) <see cref="Terminal"/>. </returns>
        public Terminal GetElementTerminal(int index)
        {
            // Valid indexes run from 0 to VerticalChunkCount - 1; anything outside that range is
            // rejected before the terminal list is indexed.
            Verifier.Verify(index, index >= 0 && index < VerticalChunkCount,
                ExceptionGenerator.ArgumentOutOfRange, "index");
            // Element terminals follow the fixed cluster terminal, one per chunk, so chunk 2 maps
            // to Terminals[1 + 2], which is Terminals[3].
            return Terminals[FixedTerminalCount + index];
        }

        /// <summary>
        /// Gets the terminal name for the specified <paramref name="chunk"/>.
        /// </summary>
        /// <param name="chunk">The vertical chunk to get the terminal name for.</param>
        /// <returns>The terminal name for the specified <paramref name="chunk"/>.</returns>
        public static string GetElementTerminalName(int chunk)
        {
            // Each chunk holds a single terminal, so the terminal position within the chunk is
            // always 0.
            return VerticalGrowNodeExtensions.CreateTerminalIDString(chunk, 0);
        }

        #region IViewResizableElementOverride Members

        /// <summary>
        /// Gets a boolean value that indicates if the symbol is resizable or not.
        /// </summary>
        public override bool Resizable
        {
            get
            {
                return true;
            }
        }

        #endregion

        /// <summary>
        /// Called when this object is offered the specified visitor.
        /// </summary>
        /// <param name="visitor">The visitor being offered.</param>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            // Visitors that are not VI visitors get only the base visit and never reach
            // VisitUnbundle.
            IVirtualInstrumentVisitor vivisitor = visitor as IVirtualInstrumentVisitor;
            if (vivisitor != null)
            {
                // BaseCalling decides whether the base visit runs before or after the specialized
                // visit, so the two calls cannot be merged or reordered.
                if (vivisitor.BaseCalling == ElementVisitorBaseCalling.BeforeSpecializedVisit)
                {
                    base.AcceptVisitor(visitor);
                }

                vivisitor.VisitUnbundle(this);

                if (vivisitor.BaseCalling == ElementVisitorBaseCalling.AfterSpecializedVisit)
                {
                    base.AcceptVisitor(visitor);
                }
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

        /// <summary>
        /// Gets the margin between node node edge and border top/bottom edge.
        /// </summary>
        public double BottomMargin
        { 
            get 
            {
                return 0.0;
            }
        }

        /// <summary>
        /// Gets the margin between node node edge and border top/bottom edge.
        /// </summary>
        public double TopMargin
        { 
            get 
            {
                return 0.0;
            } 
        }

        /// <summary>
        /// Gets the height of a vertical chunk.
        /// </summary>
        public double VerticalChunkHeight
        { 
            get 
            {
                // Each chunk is 14 units tall, so the two default chunks with zero margins give a
                // 28-unit body.
                return 14.0; 
            } 
        }

        /// <summary>
        /// Called when a new chunk is created. The new chunk must be filled with terminals.
        /// </summary>
        /// <param name="newTerminals">Collection of to be added terminals..</param>
        public void CreateOneChunkOfTerminalsVertical(ref List<WireableTerminal> newTerminals)
        {
            // Every new chunk adds exactly one output terminal, matching
            // TerminalsPerVerticalChunk; adding more would shift the indexes used by
            // GetElementTerminal.
            newTerminals.Add(new NodeTerminal(
                Direction.Output, BuiltinDataType.Double, ElementTerminalDescription,
                new TerminalGeometry(PrimitiveGeometries.Output1TerminalGeometry.Bounds, PrimitiveGeometries.Output1TerminalGeometry.RelativeHotspot)));
        }

        /// <summary>
        /// This is the number of fixed terminals (terminals that are always there).
        /// </summary>
        public int FixedTerminalCount
        {
            get
            {
                // For the unbundle, it is the cluster terminal that is the fixed
                // terminal count.
                return 1;
            }
        }

        /// <summary>
        /// Gets the minimal number of chunks that can be placed in the element.
        /// </summary>
        public int MinVerticalChunkCount
        { 
            get 
            {
                // At least one element terminal always remains, so the node cannot be shrunk to
                // the cluster input alone.
                return 1; 
            } 
        }

        /// <summary>
        /// Get the number of terminals for each terminal on the right side.
        /// </summary>
        public int TerminalsPerVerticalChunk
        { 
            get 
            {
                // There will be only one output terminal on the right side
                // for each bundle to be bundled.
                return 1; 
            } 
        }

        /// <summary>
        /// Gets or sets the number of chunks.
        /// </summary>
        public int VerticalChunkCount
        { 
            get 
            {
                return _verticalChunkCount; 
            }
            set 
            {
                // The old value is captured before assignment so the transaction can restore it.
                int oldValue = _verticalChunkCount;
                _verticalChunkCount = value;

                // Enlist this property change as part of the transaction.
                this.TransactionRecruiter.EnlistPropertyItem(this, "VerticalChunkCount", oldValue, _verticalChunkCount,
                    delegate(int newValue, TransactionItemCallbackReason reason)
                    {
                        // The callback writes only the field and bypasses the setter, so an undo
                        // or redo does not enlist a second transaction item.
                        _verticalChunkCount = newValue;
                    }
                );
            } 
        }
    }
}

/*
 * Bundle node model: two fixed cluster terminals followed by a growable column of element input
 * terminals, one per vertical chunk. The constructor inserts the cluster terminals at indexes 0
 * and 1, then sets one chunk and recalculates height through the vertical grow-node extensions,
 * which read the margin, chunk-height and count members below. Element lookups offset the chunk
 * number by FixedTerminalCount, so the fixed terminals must stay first. Chunk count writes are
 * enlisted in the transaction together with a callback that writes a supplied value back into the
 * field.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

using System.Windows;

using NationalInstruments;
using NationalInstruments.LabVIEW.VI;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.DataTypes;

using PrimitiveGeometries = NationalInstruments.LabVIEW.VI.SourceModel.PrimitiveGeometries;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    public class Bundle : Node, IViewVerticalGrowNode
    {
        private const string InputClusterTerminalIdentifier = "inCluster";
        private const string OutputClusterTerminalIdentifier = "outCluster";
        private const string InputClusterTerminalDesc = "cluster";
        private const string OutputClusterTerminalDesc = "output cluster";
        private const string ElementTerminalDescription = "element";
        private int _verticalChunkCount;

        public Bundle()
        {
            // Both cluster terminals start as Double; index 0 is the input cluster and index 1 the
            // output, matching the two getters and FixedTerminalCount of 2.
            Terminals.Insert(0, new NodeTerminal(Direction.Input, BuiltinDataType.Double, InputClusterTerminalIdentifier, InputClusterTerminalDesc, PrimitiveGeometries.Input1TerminalGeometry));
            Terminals.Insert(1, new NodeTerminal(Direction.Output, BuiltinDataType.Double, OutputClusterTerminalIdentifier, OutputClusterTerminalDesc, PrimitiveGeometries.Output1TerminalGeometry));

            Width = 28;
            // One chunk equals MinVerticalChunkCount, so a new bundle starts with a single element
            // terminal. Height is recalculated after the count is set so it reflects that count.
            this.SetVerticalChunkCount(1, GrowNodeResizeDirection.Start);
            this.RecalculateNodeHeight();
        }

        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "TODO")]
        public Terminal GetInputClusterTerminal()
        {
            return Terminals[0];
        }

        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "TODO")]
        public Terminal GetOutputClusterTerminal()
        {
            return Terminals[1];
        }

        public Terminal GetElementTerminal(int chunkNumber)
        {
            // Valid chunks run from 0 to VerticalChunkCount - 1. For example, with 3 chunks,
            // chunkNumber 2 maps to Terminals[4], and chunkNumber 3 fails the check.
            Verifier.Verify(chunkNumber, chunkNumber >= 0 && chunkNumber < VerticalChunkCount, ExceptionGenerator.ArgumentOutOfRange, "chunkNumber");
            return Terminals[FixedTerminalCount + chunkNumber];
        }

        public static string GetElementTerminalName(int chunk)
        {
            return VerticalGrowNodeExtensions.CreateTerminalIDString(chunk, 0);
        }

        public override bool Resizable
        {
            get { return true; }
        }

        public override void AcceptVisitor(IElementVisitor visitor)
        {
            IVirtualInstrumentVisitor vsm;
            if ((vsm = visitor as IVirtualInstrumentVisitor) != null)
            {
                if (vsm.BaseCalling == ElementVisitorBaseCalling.BeforeVisitorMethod)
                    base.AcceptVisitor(visitor);
                vsm.VisitBundle(this);
                if (vsm.BaseCalling == ElementVisitorBaseCalling.AfterVisitorMethod)
                    base.AcceptVisitor(visitor);
            }
            else base.AcceptVisitor(visitor);
        }

        #region IVerticalGrowNode
        public double BottomMargin
        {
            get { return 0; }
        }

        public double TopMargin
        {
            get { return 14; }
        }

        public double VerticalChunkHeight
        {
            get { return 14; }
        }

        public void CreateOneChunkOfTerminalsVertical(ref List<WireableTerminal> newTerminals)
        {
            // Each chunk adds one Int32 input element terminal, 14 by 14 to match
            // VerticalChunkHeight, with its hotspot at relative (0, 0.5), the middle of its left
            // edge.
            newTerminals.Add(new NodeTerminal(Direction.Input, BuiltinDataType.Int32, ElementTerminalDescription, new TerminalGeometry(0, 0, 14, 14, 0, 0.5)));
        }

        public int FixedTerminalCount
        {
            get { return 2; }
        }

        public int MinVerticalChunkCount
        {
            get { return 1; }
        }

        public int TerminalsPerVerticalChunk
        {
            get { return 1; }
        }

        public int VerticalChunkCount
        {
            get
            {
                return _verticalChunkCount;
            }
            set
            {
                // The old value is captured before the write so the transaction item holds both
                // values. The callback assigns the field directly, so applying a value through it
                // does not enlist a new item.
                int oldVal = _verticalChunkCount;
                _verticalChunkCount = value;
                this.TransactionRecruiter.EnlistPropertyItem(
                    this,
                    "VerticalChunkCount",
                    oldVal,
                    _verticalChunkCount,
                    (c, r) =>
                        {
                            _verticalChunkCount = c;
                        },
                    TransactionHints.NeedsProcessing);
            }
        }
        #endregion // IVerticalGrowNode
    }
}

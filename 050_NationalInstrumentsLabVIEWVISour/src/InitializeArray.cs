/*
 * Models a growable node with two fixed terminals, an element input at position 0 and the
 * initialized-array output at position 1, followed by one Int32 dimension-size input per vertical
 * chunk. The constructor requests one chunk through the SetVerticalChunkCount extension and then
 * recalculates the height. CreateOneChunkOfTerminalsVertical supplies the terminal for one chunk,
 * and the margin and chunk-height members describe the layout through IViewVerticalGrowNode.
 * Dimension terminals are found by position, FixedTerminalCount + dimension.
 */
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.SourceModel.Modeling;

namespace NationalInstruments.LabVIEW.VI.SourceModel
    {
    public class InitializeArray : Node, IViewVerticalGrowNode
        {
        private const string ElementTerminalIdentifier = "element";
        private const string InitializedArrayTerminalIdentifier = "outArray";
        private const string ElementTerminalDesc = "element";
        private const string DimensionSizeTerminalDesc = "dimension size";
        private const string InitializedArrayTerminalDesc = "initialized array";

        private int _verticalChunkCount;

        public InitializeArray()
            {
            Terminals.Insert(0, new NodeTerminal(Direction.Input, BuiltinDataType.Double, ElementTerminalIdentifier,
                                                 ElementTerminalDesc, PrimitiveGeometries.Input1TerminalGeometry));
            Terminals.Insert(1, new NodeTerminal(Direction.Output, BuiltinDataType.DoubleArray1D,
                                                 InitializedArrayTerminalIdentifier, InitializedArrayTerminalDesc,
                                                 PrimitiveGeometries.Output1TerminalGeometry));

            // Width is fixed here; the height comes from RecalculateNodeHeight after one chunk has
            // been requested with MinimumOnly.
            Width = 28;
            this.SetVerticalChunkCount(1, GrowNodeResizeDirection.MinimumOnly);
            this.RecalculateNodeHeight();
            }

        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate",
            Justification = "TODO")]
public Terminal GetElementTerminal()
            {
            return Terminals[0];
            }

        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate",
            Justification = "TODO")]
public Terminal GetInitializedArrayTerminal()
            {
            return Terminals[1];
            }

public Terminal GetDimensionSizeTerminal(int dimension)
            {
            // The dimension must be below VerticalChunkCount; dimension 1 resolves to
            // Terminals[3].
            Verifier.Verify(dimension, dimension >= 0 && dimension < VerticalChunkCount,
                            ExceptionGenerator.ArgumentOutOfRange, "dimension");
            return Terminals[FixedTerminalCount + dimension];
            }

public static string GetDimensionSizeTerminalName(int chunk)
            {
            // Builds the identifier with the shared grow-node helper from the chunk number and a
            // second argument of 0.
            return VerticalGrowNodeExtensions.CreateTerminalIDString(chunk, 0);
            }

        public override bool Resizable
            {
            get { return true; }
            }

public override void AcceptVisitor(IElementVisitor visitor)
            {
            // Visitors that are not IVirtualInstrumentVisitor get only the base visit; for those
            // that are, BaseCalling puts the base visit before or after VisitInitializeArray, and
            // any other value skips it.
            var virtualInstrumentVisitor = visitor as IVirtualInstrumentVisitor;
            if (virtualInstrumentVisitor != null)
                {
                if (virtualInstrumentVisitor.BaseCalling == ElementVisitorBaseCalling.BeforeTargetSpecificVisit)
                    {
                    base.AcceptVisitor(visitor);
                    }

                virtualInstrumentVisitor.VisitInitializeArray(this);

                if (virtualInstrumentVisitor.BaseCalling == ElementVisitorBaseCalling.AfterTargetSpecificVisit)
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
        /// Each chunk contributes exactly one 14×14 Int32 input terminal, matching
        /// TerminalsPerVerticalChunk of 1; the list passed by ref is only appended to.
        /// </summary>
        public void CreateOneChunkOfTerminalsVertical(ref System.Collections.Generic.List<WireableTerminal> newTerminals)
            {
            newTerminals.Add(new NodeTerminal(Direction.Input, BuiltinDataType.Int32,
                                              DimensionSizeTerminalDesc, 
                                              new TerminalGeometry(0, 0, 14, 14, 0, .5)));
            }

        /// <summary>
        /// Two terminals precede the dimension-size terminals, so chunk k's terminal sits at
        /// position 2 + k.
        /// </summary>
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
            get { return _verticalChunkCount; }
            // The setter has no equality check, so assigning the current value still enlists a
            // transaction item; it changes only the stored count, not the terminal list.
            set
                {
                int oldValue = _verticalChunkCount;
                _verticalChunkCount = value;

                TransactionRecruiter.EnlistPropertyItem(this, "VerticalChunkCount", oldValue, _verticalChunkCount,
                                        (c, reason) => _verticalChunkCount = c, TransactionHints.SelectionInvolved);
                }
            }

        public double BottomMargin
            {
            get { return 0; }
            }

        /// <summary>
        /// A 14-unit top margin with 14-unit chunks and no bottom margin are the layout values this
        /// node reports to the vertical-grow interface.
        /// </summary>
        public double TopMargin
            {
            get { return 14; }
            }

        public double VerticalChunkHeight
            {
            get { return 14; }
            }
        }
    }

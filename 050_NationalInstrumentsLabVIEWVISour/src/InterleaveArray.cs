/*
 * Models a growable node with a single fixed terminal, the interleaved-array output at position 0,
 * followed by one 1-D double array input per vertical chunk. The constructor requests two chunks
 * through the SetVerticalChunkCount extension with MinimumOnly and recalculates the height, while
 * MinVerticalChunkCount reports 1. Inputs are located by position, FixedTerminalCount + arrayNum,
 * so their order in Terminals determines which array each one is.
 */
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.SourceModel.Modeling;

namespace NationalInstruments.LabVIEW.VI.SourceModel
    {
    public class InterleaveArray : Node, IViewVerticalGrowNode
        {
        /// <summary>
        /// This identifier is public, so code outside the class can refer to the output terminal by
        /// it.
        /// </summary>
        public const string OutputArrayTerminalIdentifier = "outArray";
        private const string InputArrayTerminalDesc = "array";
        private const string OutputArrayTerminalDesc = "interleaved array";

        private int _verticalChunkCount;

        public InterleaveArray()
            {
            Terminals.Insert(0, new NodeTerminal(Direction.Output, BuiltinDataType.DoubleArray1D, OutputArrayTerminalIdentifier,
                                                 OutputArrayTerminalDesc, PrimitiveGeometries.Output1TerminalGeometry));

            Width = 28;
            this.SetVerticalChunkCount(2, GrowNodeResizeDirection.MinimumOnly);
            this.RecalculateNodeHeight();
            }

        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate",
            Justification = "TODO")]
public Terminal GetOutputArrayTerminal()
            {
            return Terminals[0];
            }

        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Num",
             Justification = "TODO"
            )]
public Terminal GetInputArrayTerminal(int arrayNum)
            {
            // arrayNum must be below VerticalChunkCount; array 1 resolves to Terminals[2].
            Verifier.Verify(arrayNum, arrayNum >= 0 && arrayNum < VerticalChunkCount, ExceptionGenerator.ArgumentOutOfRange, "arrayNum");
            return Terminals[FixedTerminalCount + arrayNum];
            }

public static string GetInputArrayTerminalName(int chunk)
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
            // that are, BaseCalling puts the base visit before or after VisitInterleaveArray, and
            // any other value skips it.
            var virtualInstrumentVisitor = visitor as IVirtualInstrumentVisitor;
            if (virtualInstrumentVisitor != null)
                {
                if (virtualInstrumentVisitor.BaseCalling == ElementVisitorBaseCalling.BeforeTargetSpecificVisit)
                    {
                    base.AcceptVisitor(visitor);
                    }

                virtualInstrumentVisitor.VisitInterleaveArray(this);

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

        public double BottomMargin
            {
            get { return 0; }
            }

        /// <summary>
        /// Both margins are 0 here, unlike the 14-unit top margin of InitializeArray.
        /// </summary>
        public double TopMargin
            {
            get { return 0; }
            }

        public double VerticalChunkHeight
            {
            get { return 14; }
            }

        public void CreateOneChunkOfTerminalsVertical(ref System.Collections.Generic.List<WireableTerminal> newTerminals)
            {
            // Each chunk contributes one 14×14 DoubleArray1D input described as "array".
            newTerminals.Add(new NodeTerminal(Direction.Input, BuiltinDataType.DoubleArray1D,
                                              InputArrayTerminalDesc, new TerminalGeometry(0, 0, 14, 14, 0, .5)));
            }

        public int FixedTerminalCount
            {
            // Only the output precedes the inputs, so chunk k's input sits at position 1 + k.
            get { return 1; }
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
            // No equality check: assigning the current value still enlists a transaction item, and
            // only the stored count changes.
            set
                {
                int oldValue = _verticalChunkCount;
                _verticalChunkCount = value;

                TransactionRecruiter.EnlistPropertyItem(this, "VerticalChunkCount", oldValue, _verticalChunkCount,
                                        (c, reason) => _verticalChunkCount = c, TransactionHints.SelectionInvolved);
                }
            }
        }
    }

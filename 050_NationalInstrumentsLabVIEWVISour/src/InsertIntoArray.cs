/*
 * Models a node whose terminals form three runs: input and output arrays at positions 0 and 1,
 * then one Int32 index terminal per dimension, then one Double element input per vertical chunk.
 * Because FixedTerminalCount is 2 + Rank, the element run starts after the index run and shifts
 * whenever the rank changes. The Rank setter stores the new rank, enlists a transaction item and
 * calls AdaptTerminalsToRank, which edits the middle of the list, restacks what follows and
 * recalculates the height. Element chunks are added through the vertical-grow extension methods,
 * and TopMargin grows with Rank.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows;
using NationalInstruments.LabVIEW.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.SourceModel.Modeling;

namespace NationalInstruments.LabVIEW.VI.SourceModel
    {
    public class InsertIntoArray : Node, IViewVerticalGrowNode, IRankAdaptiveNode
        {
        private const string OutputArrayTerminalIdentifier = "outArray";
        private const string InputArrayTerminalIdentifier = "inArray";
        private const string IndexTerminalIdFormat = "index{0}";
        private const string InputArrayTerminalDesc = "n-dim array";
        private const string OutputArrayTerminalDesc = "output array";
        private const string IndexTerminalDesc = "index";
        private const string ElementTerminalDesc = "new element/subarray";

        private int _verticalChunkCount;
        private int _rank;

        public InsertIntoArray()
            {
            Terminals.Insert(0, new NodeTerminal(Direction.Input, BuiltinDataType.DoubleArray1D,
                                                 InputArrayTerminalIdentifier, InputArrayTerminalDesc,
                                                 PrimitiveGeometries.Input1TerminalGeometry));
            Terminals.Insert(1, new NodeTerminal(Direction.Output, BuiltinDataType.DoubleArray1D,
                                                 OutputArrayTerminalIdentifier, OutputArrayTerminalDesc,
                                                 PrimitiveGeometries.Output1TerminalGeometry));
            // The index0 terminal uses the shared Input2 geometry, while index terminals added
            // later get a 14×14 rect.
            Terminals.Insert(2, new NodeTerminal(Direction.Input, BuiltinDataType.Int32, GetIndexTerminalIdentifier(0),
                                                 IndexTerminalDesc, PrimitiveGeometries.Input2TerminalGeometry));


            // _rank is set before SetVerticalChunkCount, so FixedTerminalCount is already 3 when
            // the chunk is requested, the position GetElementTerminal(0) reads.
            _rank = 1;
            Width = 28;
            this.SetVerticalChunkCount(1, GrowNodeResizeDirection.MinimumOnly);
            this.RecalculateNodeHeight();
            }

        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate",
            Justification = "TODO")]
public Terminal GetInputArrayTerminal()
            {
            return Terminals[0];
            }

        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate",
            Justification = "TODO")]
public Terminal GetOutputArrayTerminal()
            {
            return Terminals[1];
            }

public Terminal GetIndexTerminal(int dimension)
            {
            // Dimension d sits at d + 2 and must be below Rank; with Rank 2, dimension 1 is
            // Terminals[3].
            Verifier.Verify(dimension, dimension >= 0 && dimension < Rank, ExceptionGenerator.ArgumentOutOfRange,
                            "dimension");
            return Terminals[dimension + 2];
            }

public Terminal GetElementTerminal(int chunk)
            {
            // Element chunks start after the index run: with Rank 2, chunk 0 is Terminals[4].
            Verifier.Verify(chunk, chunk >= 0 && chunk < VerticalChunkCount, ExceptionGenerator.ArgumentOutOfRange,
                            "chunk");
            return Terminals[FixedTerminalCount + chunk];
            }

public static string GetIndexTerminalIdentifier(int dimension)
            {
            // The invariant culture keeps the identifier as "index" followed by plain digits
            // whatever the current locale.
            return string.Format(CultureInfo.InvariantCulture, IndexTerminalIdFormat, dimension);
            }

public static string GetElementTerminalName(int chunk)
            {
            return VerticalGrowNodeExtensions.CreateTerminalIDString(chunk, 0);
            }

        public override bool Resizable
            {
            get { return true; }
            }

/// <summary>
/// Visitors that are not IVirtualInstrumentVisitor get only the base visit; for those that are,
/// BaseCalling puts the base visit before or after VisitInsertIntoArray, and any other value skips
/// it.
/// </summary>
public override void AcceptVisitor(IElementVisitor visitor)
            {
            var virtualInstrumentVisitor = visitor as IVirtualInstrumentVisitor;
            if (virtualInstrumentVisitor != null)
                {
                if (virtualInstrumentVisitor.BaseCalling == ElementVisitorBaseCalling.BeforeTargetSpecificVisit)
                    {
                    base.AcceptVisitor(visitor);
                    }

                virtualInstrumentVisitor.VisitInsertIntoArray(this);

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

        [SuppressMessage("Microsoft.Usage", "CA2233:OperationsShouldNotOverflow", MessageId = "newRank+1", Justification = "newRank should never get big enough to overflow")]
private bool AdaptTerminalsToRank(int oldRank, int newRank)
            {
            int diff = newRank - oldRank;

            bool increasing = true;
            // firstIndex starts at oldRank + 2, just after the last existing index terminal; when
            // shrinking, adding the negative diff moves it to newRank + 2, the first index
            // terminal to drop.
            int firstIndex = oldRank + 2;
            if (diff < 0)
                {
                increasing = false;
                firstIndex = firstIndex + diff;
                }

            if (increasing)
                {
                for (int i = 0; i < diff; i++)
                    {
                    // From rank 1 to 2, "index1" is inserted at position 3, pushing the first
                    // element terminal from 3 to 4.
                    int indexToInsert = firstIndex + i;
                    var nodeTerminal = new NodeTerminal(Direction.Input, BuiltinDataType.Int32,
                                                        GetIndexTerminalIdentifier(oldRank + i), IndexTerminalDesc,
                                                        new Rect(0, 0, 14, 14), new Point(0, 0.5));
                    Terminals.Insert(indexToInsert, nodeTerminal);
                    }
                }
            else
                {
                for (int i = 0; i < Math.Abs(diff); i++)
                    {
                    // Removing at one position repeatedly takes out consecutive index terminals;
                    // from rank 3 to 1, position 3 is removed twice, dropping index1 and index2
                    // and pulling the element terminals up by two.
                    Terminals.RemoveAt(firstIndex);
                    }
                }

            // Only terminals from the change point on are restacked, at Top (i - 1) × 14, so
            // position 3 gets 28 and position 4 gets 42; earlier terminals keep their offsets.
            for (int i = firstIndex; i < NodeTerminals.Count; i++)
                {
                NodeTerminals[i].Top = (i - 1)*14.0;
                }

            // Height is recomputed after the terminal list has changed; the method returns true on
            // every path.
            this.RecalculateNodeHeight();

            return true;
            }

        public int Rank
            {
            get { return _rank; }
            set
                {
                int currentRank = _rank;
                int newRank = value;
                // Equal values do nothing. The field is assigned before AdaptTerminalsToRank runs,
                // so FixedTerminalCount and TopMargin already reflect the new rank when the height
                // is recalculated.
                if (newRank != currentRank)
                    {
                    _rank = newRank;
                    TransactionRecruiter.EnlistPropertyItem(this, "Rank", currentRank, newRank, (r, reason) => _rank = r,
                                                            TransactionHints.SelectionInvolved);

                    AdaptTerminalsToRank(currentRank, newRank);
                    }
                }
            }

        public double BottomMargin
            {
            get { return 0; }
            }

        public double TopMargin
            {
            // Matches the restacking: index terminal k sits at Top 14 × (k + 1), so with Rank 2
            // the margin is 42, just below index1 at 28.
            get { return 14.0*(Rank + 1); }
            }

        public double VerticalChunkHeight
            {
            get { return 14; }
            }

        public void CreateOneChunkOfTerminalsVertical(ref System.Collections.Generic.List<WireableTerminal> newTerminals)
            {
            // Each chunk contributes one 14×14 Double input for a new element or subarray.
            newTerminals.Add(new NodeTerminal(Direction.Input, BuiltinDataType.Double,
                                              ElementTerminalDesc, new TerminalGeometry(0, 0, 14, 14, 0, .5)));
            }

        public int FixedTerminalCount
            {
            // Grows with Rank, so every position-based element lookup shifts when the rank
            // changes.
            get { return 2 + Rank; }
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

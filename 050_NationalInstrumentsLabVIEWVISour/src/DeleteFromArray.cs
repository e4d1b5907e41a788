/*
 * Models an array node whose terminal list holds four fixed terminals at positions 0 to 3 (input
 * array, length, output array, deleted portion), followed by one Int32 index terminal per
 * dimension. The constructor builds the rank-1 layout directly. The Rank setter later inserts or
 * removes index terminals at the tail, restacks their Top offsets, enlists the change with the
 * transaction recruiter and resizes the node. Every getter resolves its terminal purely by
 * position, so any change to terminal order changes what they return.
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
    public class DeleteFromArray : Node, IRankAdaptiveNode
        {
        private const string InputArrayTerminalIdentifier = "inArray";
        private const string LengthTerminalIdentifier = "length";
        private const string OutputArrayTerminalIdentifier = "outArray";
        private const string DeletedPortionTerminalIdentifier = "deleted";
        private const string InputArrayTerminalDesc = "n-dim array";
        private const string LengthTerminalDesc = "length (1)";
        private const string OutputArrayTerminalDesc = "array w/ subset deleted";
        private const string DeletedPortionTerminalDesc = "deleted portion";
        private const string IndexTerminalIdentifierFormat = "index{0}";
        private const string IndexTerminalDescFormat = "index {0}";
        /// <summary>
        /// Number of terminals placed before the first index terminal; index terminal k lives at
        /// position FixedTerminalCount + k.
        /// </summary>
        private const int FixedTerminalCount = 4;

        private int _rank;

        public DeleteFromArray()
            {
            Terminals.Insert(0, new NodeTerminal(Direction.Input, BuiltinDataType.DoubleArray1D, InputArrayTerminalIdentifier,
                                                 InputArrayTerminalDesc, PrimitiveGeometries.Input1TerminalGeometry));
            Terminals.Insert(1, new NodeTerminal(Direction.Input, BuiltinDataType.Int32, LengthTerminalIdentifier,
                                                 LengthTerminalDesc, PrimitiveGeometries.Input2TerminalGeometry));
            Terminals.Insert(2, new NodeTerminal(Direction.Output, BuiltinDataType.DoubleArray1D, OutputArrayTerminalIdentifier,
                                                 OutputArrayTerminalDesc, PrimitiveGeometries.Output1TerminalGeometry));
            Terminals.Insert(3, new NodeTerminal(Direction.Output, BuiltinDataType.Double, DeletedPortionTerminalIdentifier,
                                                 DeletedPortionTerminalDesc, PrimitiveGeometries.Output2TerminalGeometry));

            // The first index terminal gets identifier "index0" and description "index 0", built
            // from the same formats the Rank setter uses for later ones.
            string indexTerminalId = string.Format(CultureInfo.InvariantCulture, IndexTerminalIdentifierFormat, 0);
            string indexTerminalDesc = string.Format(CultureInfo.InvariantCulture, IndexTerminalDescFormat, 0);
            // Inserted at position 4, right after the fixed terminals, with the shared Input3
            // geometry instead of the 14×14 rect given to index terminals added later.
            Terminals.Insert(4, new NodeTerminal(Direction.Input, BuiltinDataType.Int32, indexTerminalId,
                                                 indexTerminalDesc, PrimitiveGeometries.Input3TerminalGeometry));

            // The field is assigned directly rather than through Rank, so construction neither
            // adds terminals nor enlists a transaction; Height starts at 28 + 14 = 42.
            _rank = 1;
            Width = 28;
            Height = 28 + 14*Rank;
            }

        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate",
            Justification = "TODO")]
public Terminal GetInputArrayTerminal()
            {
            return Terminals[0];
            }

        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate",
            Justification = "TODO")]
public Terminal GetLengthTerminal()
            {
            return Terminals[1];
            }

        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate",
            Justification = "TODO")]
public Terminal GetOutputArrayTerminal()
            {
            return Terminals[2];
            }

        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate",
            Justification = "TODO")]
public Terminal GetDeletedPortionTerminal()
            {
            return Terminals[3];
            }

public Terminal GetIndexTerminal(int index)
            {
            // Only 0 to Rank - 1 pass the check; with Rank 3, index 2 resolves to Terminals[6].
            Verifier.Verify(index, index >= 0 && index < Rank, ExceptionGenerator.ArgumentOutOfRange, "index");
            return Terminals[FixedTerminalCount + index];
            }

public override void AcceptVisitor(IElementVisitor visitor)
            {
            // Visitors that are not IVirtualInstrumentVisitor get only the base visit; for those
            // that are, BaseCalling puts the base visit before or after VisitDeleteFromArray, and
            // any other BaseCalling value skips the base visit.
            var virtualInstrumentVisitor = visitor as IVirtualInstrumentVisitor;
            if (virtualInstrumentVisitor != null)
                {
                if (virtualInstrumentVisitor.BaseCalling == ElementVisitorBaseCalling.BeforeTargetSpecificVisit)
                    {
                    base.AcceptVisitor(visitor);
                    }

                virtualInstrumentVisitor.VisitDeleteFromArray(this);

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

        public int Rank
            {
            get { return _rank; }
            set
                {
                // Assigning the current rank returns here, so no terminals change and no
                // transaction item is recorded.
                if (_rank == value)
                    {
                    return;
                    }
                int currentRank = _rank;
                int newRank = value;

                // The sign of diff picks insertion or removal; when shrinking, firstIndex becomes
                // the new rank, the number of the first index terminal to drop.
                int diff = newRank - currentRank;

                bool increasing = true;
                int firstIndex = currentRank;
                if (diff < 0)
                    {
                    increasing = false;
                    firstIndex = currentRank + diff;
                    }

                if (increasing)
                    {
                    for (int i = 0; i < diff; i++)
                        {
                        // New terminals go right after the last existing index terminal and are
                        // numbered on from currentRank; going from rank 1 to 3 inserts "index1" at
                        // position 5 and "index2" at position 6.
                        int indexToInsert = FixedTerminalCount + firstIndex + i;
                        string identifier = string.Format(CultureInfo.InvariantCulture, IndexTerminalIdentifierFormat, currentRank + i);
                        string description = string.Format(CultureInfo.InvariantCulture, IndexTerminalDescFormat,
                                                           currentRank + i);
                        var nodeTerminal = new NodeTerminal(Direction.Input, BuiltinDataType.Int32, identifier, description,
                                                            new Rect(0, 0, 14, 14), new Point(0, 0.5));
                        Terminals.Insert(indexToInsert, nodeTerminal);
                        }
                    }
                else
                    {
                    // Removing repeatedly at one position drops consecutive tail terminals, since
                    // each removal shifts the next one down; going from rank 3 to 1 removes
                    // position 5 twice, taking out index1 and index2.
                    int indexToRemove = FixedTerminalCount + firstIndex;
                    for (int i = 0; i < Math.Abs(diff); i++)
                        {
                        Terminals.RemoveAt(indexToRemove);
                        }
                    }

                // Every index terminal is restacked 14 units apart: position 4 gets Top 28,
                // position 5 gets Top 42, and so on.
                for (int i = FixedTerminalCount; i < NodeTerminals.Count; i++)
                    {
                    NodeTerminals[i].Top = 14*(i - 2);
                    }

                // The field is updated before the transaction item is enlisted; the item records
                // old and new rank with a callback that assigns the field.
                _rank = newRank;
                TransactionRecruiter.EnlistPropertyItem(this, "Rank", currentRank, newRank, (r, reason) => _rank = r,
                                                        TransactionHints.SelectionInvolved);

                // Height grows by 14 per dimension, so rank 3 gives 70.
                Height = 28 + 14*Rank;
                }
            }
        }
    }

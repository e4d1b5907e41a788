using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// Maps each connector pane pattern to its unrotated terminal order, and applies rotations and
    /// flips on request. The table is built lazily on first lookup and never rebuilt.
    /// </summary>
    public static class ConnectorPaneTerminalOrders
    {
        /// <summary>
        /// Stays null until the first call to GetTerminalOrderBySides. There is no locking, so two
        /// threads making that first call may each build a table; the tables hold the same entries.
        /// </summary>
        private static Dictionary<ConnectorPanePattern, TerminalOrder> _connectorPaneToTerminalOrderMap;

        /// <summary>
        /// Each entry lists the terminal indexes on the left, right, top and bottom sides, in that
        /// order. An index on both left and right is a single corner terminal shared by those
        /// sides.
        /// </summary>
        private static Dictionary<ConnectorPanePattern, TerminalOrder> GenerateTerminalOrders()
        {
            var terminalOrders = new Dictionary<ConnectorPanePattern, TerminalOrder>();

            // Refer to CPaneTerminalTables.cpp and CPaneTerminalTables.h.

            ////      L R T B
            terminalOrders[ConnectorPanePattern.Pattern1x0x0x0] = new TerminalOrder(new byte[] {0}, new byte[] {0}, new byte[] {} , new byte[] {});
            // The TerminalOrder constructor validates every row. An index shared between the
            // left/right sides and the top/bottom sides, a missing terminal 0, or a gap in the
            // numbering throws while the table is built.
            terminalOrders[ConnectorPanePattern.Pattern1x0x0x1] = new TerminalOrder(new byte[] {1}, new byte[] {0}, new byte[] {} , new byte[] {});
            terminalOrders[ConnectorPanePattern.Pattern2x0x0x1] = new TerminalOrder(new byte[] {2, 1}, new byte[] {0}, new byte[] {} , new byte[] {});
            terminalOrders[ConnectorPanePattern.Pattern3x0x0x0] = new TerminalOrder(new byte[] {2, 1, 0}, new byte[] {2, 1, 0}, new byte[] {} , new byte[] {});
            terminalOrders[ConnectorPanePattern.Pattern3x0x0x1] = new TerminalOrder(new byte[] {3, 2, 1}, new byte[] {0}, new byte[] {} , new byte[] {});
            terminalOrders[ConnectorPanePattern.Pattern2x0x0x2] = new TerminalOrder(new byte[] {3, 2}, new byte[] {1, 0}, new byte[] {} , new byte[] {});
            terminalOrders[ConnectorPanePattern.Pattern4x0x0x0] = new TerminalOrder(new byte[] {3, 2, 1, 0}, new byte[] {3, 2, 1, 0}, new byte[] {} , new byte[] {});
            terminalOrders[ConnectorPanePattern.Pattern3x0x0x2] = new TerminalOrder(new byte[] {4, 3, 2}, new byte[] {1, 0}, new byte[] {} , new byte[] {});
            terminalOrders[ConnectorPanePattern.Pattern4x0x0x1] = new TerminalOrder(new byte[] {4, 3, 2, 1}, new byte[] {0}, new byte[] {} , new byte[] {});
            terminalOrders[ConnectorPanePattern.Pattern4x0x0x2] = new TerminalOrder(new byte[] {5, 4, 3, 2}, new byte[] {1, 0}, new byte[] {} , new byte[] {});
            terminalOrders[ConnectorPanePattern.Pattern3x0x0x3] = new TerminalOrder(new byte[] {5, 4, 3}, new byte[] {2, 1, 0}, new byte[] {} , new byte[] {});
            terminalOrders[ConnectorPanePattern.Pattern4x0x0x3] = new TerminalOrder(new byte[] {6, 5, 4, 3}, new byte[] {2, 1, 0}, new byte[] {} , new byte[] {});
            terminalOrders[ConnectorPanePattern.Pattern4x0x0x4] = new TerminalOrder(new byte[] {7, 6, 5, 4}, new byte[] {3, 2, 1, 0}, new byte[] {} , new byte[] {});
            // Top and bottom both list 4 here. Those two sides may share an index just as left and
            // right may; only sharing across the two pairs is rejected.
            terminalOrders[ConnectorPanePattern.Pattern4x1x0x4] = new TerminalOrder(new byte[] {8, 7, 6, 5}, new byte[] {3, 2, 1, 0}, new byte[] {4} , new byte[] {4});
            terminalOrders[ConnectorPanePattern.Pattern4x1x1x4] = new TerminalOrder(new byte[] {9, 8, 7, 6}, new byte[] {3, 2, 1, 0}, new byte[] {5} , new byte[] {4});
            terminalOrders[ConnectorPanePattern.Pattern4x2x2x4] = new TerminalOrder(new byte[] {11, 10, 9, 8}, new byte[] {3, 2, 1, 0}, new byte[] {7, 5} , new byte[] {6, 4});
            // In these rows the left side runs in ascending order and starts at 0, while the
            // earlier rows list the left side in descending order.
            terminalOrders[ConnectorPanePattern.Pattern3x1x1x1] = new TerminalOrder(new byte[] {0, 2, 3}, new byte[] {5}, new byte[] {1}, new byte[] {4});
            terminalOrders[ConnectorPanePattern.Pattern3x1x1x2] = new TerminalOrder(new byte[] {0, 2, 3}, new byte[] {5, 6}, new byte[] {1}, new byte[] {4});
            terminalOrders[ConnectorPanePattern.Pattern3x1x1x3] = new TerminalOrder(new byte[] {0, 2, 3}, new byte[] {5, 6, 7}, new byte[] {1}, new byte[] {4});
            terminalOrders[ConnectorPanePattern.Pattern3x1x1x4] = new TerminalOrder(new byte[] {0, 2, 3}, new byte[] {5, 6, 7, 8}, new byte[] {1}, new byte[] {4});
            terminalOrders[ConnectorPanePattern.Pattern3x2x2x3] = new TerminalOrder(new byte[] {0, 2, 3}, new byte[] {6, 7, 9}, new byte[] {1, 5}, new byte[] {4, 8});
            terminalOrders[ConnectorPanePattern.Pattern3x2x2x4] = new TerminalOrder(new byte[] {0, 2, 3}, new byte[] {6, 7, 9, 10}, new byte[] {1, 5}, new byte[] {4, 8});
            terminalOrders[ConnectorPanePattern.Pattern4x1x1x3] = new TerminalOrder(new byte[] {0, 2, 3, 5}, new byte[] {6, 7, 8}, new byte[] {1}, new byte[] {4});
            terminalOrders[ConnectorPanePattern.Pattern4x1x0x1] = new TerminalOrder(new byte[] {0, 1, 2, 3}, new byte[] {5}, new byte[] {4}, new byte[] {4});
            terminalOrders[ConnectorPanePattern.Pattern4x1x0x2] = new TerminalOrder(new byte[] {0, 1, 2, 3}, new byte[] {5, 6}, new byte[] {4}, new byte[] {4});
            terminalOrders[ConnectorPanePattern.Pattern4x1x0x3] = new TerminalOrder(new byte[] {0, 1, 2, 3}, new byte[] {5, 6, 7}, new byte[] {4}, new byte[] {4});
            terminalOrders[ConnectorPanePattern.Pattern4x2x0x4] = new TerminalOrder(new byte[] {9, 8, 7, 6}, new byte[] {3, 2, 1, 0}, new byte[] {5, 4} , new byte[] {5, 4});
            terminalOrders[ConnectorPanePattern.Pattern4x1x1x1] = new TerminalOrder(new byte[] {6, 5, 4, 3}, new byte[] {0}, new byte[] {2}, new byte[] {1});
            terminalOrders[ConnectorPanePattern.Pattern4x1x1x2] = new TerminalOrder(new byte[] {7, 6, 5, 4}, new byte[] {1, 0}, new byte[] {3}, new byte[] {2});
            terminalOrders[ConnectorPanePattern.Pattern4x2x1x4] = new TerminalOrder(new byte[] {10, 9, 8, 7}, new byte[] {3, 2, 1, 0}, new byte[] {6, 4} , new byte[] {5, 4});
            terminalOrders[ConnectorPanePattern.Pattern2x1x0x1] = new TerminalOrder(new byte[] {3, 2}, new byte[] {0}, new byte[] {1}, new byte[] {1});
            terminalOrders[ConnectorPanePattern.Pattern3x1x0x1] = new TerminalOrder(new byte[] {4, 3, 2}, new byte[] {0}, new byte[] {1}, new byte[] {1});
            terminalOrders[ConnectorPanePattern.Pattern3x1x0x2] = new TerminalOrder(new byte[] {5, 4, 3}, new byte[] {1, 0}, new byte[] {2}, new byte[] {2});
            // Left starts with 0 and right ends with 15, so neither side shares a corner with the
            // other. Each terminal appears on exactly one side.
            terminalOrders[ConnectorPanePattern.Pattern5x3x3x5] = new TerminalOrder(new byte[] {0, 5, 7, 9, 11}, new byte[] {4, 6, 8, 10, 15}, new byte[] {1, 2, 3}, new byte[] {12, 13, 14});
            terminalOrders[ConnectorPanePattern.Pattern6x4x4x6] = new TerminalOrder(new byte[] {0, 1, 2, 3, 4, 5}, new byte[] {14, 15, 16, 17, 18, 19}, new byte[] {6, 8, 10, 12}, new byte[] {7, 9, 11, 13});
            terminalOrders[ConnectorPanePattern.Pattern8x6x6x8] = new TerminalOrder(new byte[] {0, 1, 2, 3, 4, 5, 6, 7}, new byte[] {20, 21, 22, 23, 24, 25, 26, 27}, new byte[] {8, 10, 12, 14, 16, 18}, new byte[] {9, 11, 13, 15, 17, 19});

            return terminalOrders;
        }

        /// <summary>Retrieves the terminal order based on connector pane's permutation.  This is used when loading a BlockDiagram.</summary>
        /// <param name="pattern">The connector pane pattern.</param>
        /// <param name="permutation">The permutation of connector pane.</param>
        /// <returns>The terminal order.  The terminal order can be used to infer the indices of terminals in each edges of the terminal.  For example,
        /// the pattern is { { 0 },  { 0 },  { },  { } }.  { } terminal order will be returned.  This function takes connector pane permutation into account.
        /// If the pattern is not found, a runtime exception will be thrown.</returns>
        /// <exception cref="T:System.ArgumentOutOfRangeException">If pattern is not found.</exception>
        public static TerminalOrder GetTerminalOrderBySides(ConnectorPanePattern pattern, ConnectorPanePatternPermutation permutation)
        {
            // Builds the table on first use so that loading the class costs nothing until a lookup
            // is made.
            if (_connectorPaneToTerminalOrderMap == null)
            {
                _connectorPaneToTerminalOrderMap = GenerateTerminalOrders();
            }

            // A pattern with no row in the table is rejected here, before any permutation is
            // applied.
            if (!_connectorPaneToTerminalOrderMap.ContainsKey(pattern))
            {
                throw new ArgumentOutOfRangeException("pattern");
            }

            return _connectorPaneToTerminalOrderMap[pattern]
                .GetPermutedConnectorPane(permutation);
        }
    }

    /// <summary>TerminalOrder represents the physical ordering of terminals on a terminal skeleton in classic.  </summary>
    /// <remarks>
    /// TerminalOrder makes it easy to create terminal skeleton shape in the new BlockDiagram.
    /// 
    /// Unlike in classic Labview, the index of each terminal doesn't refer to it's position in a ConnectorPane.
    /// </remarks>
    public struct TerminalOrder : System.IEquatable<TerminalOrder>
    {
        /// <summary>Gets or sets the indexes in left side of terminal skeleton.</summary>
        /// <value>The left indexes.</value>
        public List<byte> LeftIndexes { get; private set; }

        /// <summary>Gets or sets the indexes in right side of terminal skeleton.</summary>
        /// <value>The right indexes.</value>
        public List<byte> RightIndexes { get; private set; }

        /// <summary>Gets or sets the indexes in top side of terminal skeleton.</summary>
        /// <value>The top indexes.</value>
        public List<byte> TopIndexes { get; private set; }

        /// <summary>Gets or sets the indexes in bottom side of terminal skeleton.</summary>
        /// <value>The bottom indexes.</value>
        public List<byte> BottomIndexes { get; private set; }

        /// <summary>Gets the left corner indexes.</summary>
        /// <value>The left corner indexes.</value>
        public List<byte> LeftCornerIndexes { get; private set; }

        /// <summary>Gets the right corner indexes.</summary>
        /// <value>The right corner indexes.</value>
        public List<byte> RightCornerIndexes { get; private set; }

        /// <summary>Gets the number of terminals.</summary>
        /// <value>The number of terminals.</value>
        public int NumberOfTerminals { get; private set; }

        /// <summary>
        /// Copies every input into a new list, so later changes to the caller's arrays do not
        /// affect this order. Left and right must each be non-empty, because UpdateCornerIndex
        /// calls First() and Last() on them.
        /// </summary>
        public TerminalOrder(IEnumerable<byte> lefts, IEnumerable<byte> rights, IEnumerable<byte> tops, IEnumerable<byte> bottoms) : this()
        {
            LeftIndexes = new List<byte>(lefts);
            RightIndexes = new List<byte>(rights);
            TopIndexes = new List<byte>(tops);
            BottomIndexes = new List<byte>(bottoms);

            // Must run after the four side lists are assigned, because it reads them.
            UpdateCornerIndex();

            // Validate
            HashSet<byte> left_right_indexes = new HashSet<byte>();
            HashSet<byte> top_bottom_indexes = new HashSet<byte>();
            HashSet<byte> all_indexes = new HashSet<byte>();

            left_right_indexes.AddRange(LeftIndexes);
            left_right_indexes.AddRange(RightIndexes);
            top_bottom_indexes.AddRange(TopIndexes);
            top_bottom_indexes.AddRange(BottomIndexes);
            // The count is taken from the union, so an index listed on two sides counts once. For
            // example, left {0} and right {0} give one terminal.
            all_indexes.AddRange(left_right_indexes);
            all_indexes.AddRange(top_bottom_indexes);

            NumberOfTerminals = all_indexes.Count;
            // IntersectWith changes left_right_indexes in place. NumberOfTerminals must therefore
            // be computed before this line.
            left_right_indexes.IntersectWith(top_bottom_indexes);

            if (left_right_indexes.Count > 0)
            {
                throw new ArgumentException("There should be no indices in (lefts + rights) that are also in (tops + bottoms).  Invalid indices: " + string.Join(", ", left_right_indexes));
            }

            // Make sure all value of Indexes are valid.  That is, the terminal order has the minimum value of 0 and contiguous ordering.
            if (all_indexes.Min() != 0)
            {
                throw new ArgumentException("There should be a terminal 0.");
            }

            var max = all_indexes.Max();

            // The loop stops below max, which is itself present in the set. A byte counter cannot
            // overflow here, since max is at most 255.
            for (byte i = 0; i < max; ++i)
            {
                if (!all_indexes.Contains(i))
                {
                    throw new ArgumentException("Terminal missing from terminal order: " + i);
                }
            }
        }

        /// <summary>
        /// A corner is recorded only when the left and right sides differ at that end. A
        /// single-entry side yields no bottom corner.
        /// </summary>
        private void UpdateCornerIndex()
        {
            LeftCornerIndexes = new List<byte>();
            RightCornerIndexes = new List<byte>();

            // When left and right start with the same index, that terminal spans the top edge. It
            // is treated as shared rather than as two separate corners.
            if (LeftIndexes.First() != RightIndexes.First())
            {
                LeftCornerIndexes.Add(LeftIndexes.First());
                RightCornerIndexes.Add(RightIndexes.First());
            }

            if (LeftIndexes.Last() != RightIndexes.Last())
            {
                if (LeftIndexes.Count > 1)
                {
                    LeftCornerIndexes.Add(LeftIndexes.Last());
                }

                if (RightIndexes.Count > 1)
                {
                    RightCornerIndexes.Add(RightIndexes.Last());
                }
            }
        }

        /// <summary>Determines whether the terminal at the specified index is a top left corner terminal or isn't.</summary>
        /// <param name="terminalIndex">Index of the terminal.</param>
        /// <returns>true if the terminal is a top left corner terminal, false otherwise.</returns>
        public bool IsTopLeftCornerTerminal(byte terminalIndex)
        {
            // This only reads First(), so it throws if LeftIndexes is empty. The constructor
            // cannot produce an empty left side, since UpdateCornerIndex would already have
            // failed.
            return terminalIndex == LeftIndexes.First();
        }

        /// <summary>Determines whether the terminal at the specified index is a bottom left corner terminal or isn't.</summary>
        /// <param name="terminalIndex">Index of the terminal.</param>
        /// <returns>true if the terminal is a bottom left corner terminal, false otherwise.</returns>
        public bool IsBottomLeftCornerTerminal(byte terminalIndex)
        {
            // A single left terminal counts as top-left only, never as bottom-left.
            return LeftIndexes.Count > 1 && terminalIndex == LeftIndexes.Last();
        }

        /// <summary>Determines whether the terminal at the specified index is a top right corner terminal or isn't.</summary>
        /// <param name="terminalIndex">Index of the terminal.</param>
        /// <returns>true if the terminal is a top right corner terminal, false otherwise.</returns>
        public bool IsTopRightCornerTerminal(byte terminalIndex)
        {
            return terminalIndex == RightIndexes.First();
        }

        /// <summary>Determines whether the terminal at the specified index is a bottom right corner terminal or isn't.</summary>
        /// <param name="terminalIndex">Index of the terminal.</param>
        /// <returns>true if the terminal is a bottom right corner terminal, false otherwise.</returns>
        public bool IsBottomRightCornerTerminal(byte terminalIndex)
        {
            return RightIndexes.Count > 1 && terminalIndex == RightIndexes.Last();
        }

        /// <summary>Gets the indexes in the given side.</summary>
        /// <param name="side">The side.</param>
        /// <returns>A list of indexes on the given side.</returns>
        /// <exception cref="T:System.ArgumentOutOfRangeException">if side is an invalid side.</exception>
        public List<byte> GetIndexes(NationalInstruments.CommonModel.TerminalSide side)
        {
            switch (side)
            {
                case NationalInstruments.CommonModel.TerminalSide.Right:
                    return RightIndexes;
                case NationalInstruments.CommonModel.TerminalSide.Left:
                    return LeftIndexes;
                case NationalInstruments.CommonModel.TerminalSide.Top:
                    return TopIndexes;
                case NationalInstruments.CommonModel.TerminalSide.Bottom:
                    return BottomIndexes;
                default:
                    throw new System.ArgumentOutOfRangeException("side");
            }
        }

        [SuppressMessage("Microsoft.Maintainability", "CA1502", Justification = "It's okay to have a cyclomatic complexity of 17 (> 15) without refactoring this method.")]
        private TerminalOrder Rotate(int numberOfRotations)
        {
            // Only 0 to 3 are reached. A negative count gives a negative remainder, which falls
            // through to the exception.
            var modRotation = numberOfRotations % 4;

            // No rotation
            if (modRotation == 0)
            {
                return this;
            }
            // One clockwise ninety rotation
            else if (modRotation == 1)
            {
                var newLefts = new List<byte>();
                var newRights = new List<byte>();
                var newTops = new List<byte>();
                var newBottoms = new List<byte>();

                // Rotating clockwise moves the old bottom-left corner to the top of the new left
                // side. The old bottom row then follows it down the new left side.
                if (LeftIndexes.Count > 0)
                {
                    newLefts.Add(LeftIndexes[LeftIndexes.Count - 1]);
                }

                newLefts.AddRange(BottomIndexes);

                // newLefts[0] exists only when the left side is non-empty. When the left end
                // already equals the right end (a shared corner), it is not added twice.
                if (RightIndexes.Count > 0 && newLefts[0] != RightIndexes[RightIndexes.Count - 1])
                {
                    newLefts.Add(RightIndexes[RightIndexes.Count - 1]);
                }

                // The interior of the right side (excluding both corners) becomes the new bottom,
                // read bottom-up.
                for (var i = RightIndexes.Count - 2; i >= 1; --i)
                {
                    newBottoms.Add(RightIndexes[i]);
                }

                if (LeftIndexes.Count > 0)
                {
                    newRights.Add(LeftIndexes[0]);
                }

                if (TopIndexes.Count > 0)
                {
                    newRights.AddRange(TopIndexes);
                }

                // Same rule as for the left side. A right-top terminal that is also the left-top
                // is not repeated.
                if (RightIndexes.Count > 0 && newRights[0] != RightIndexes[0])
                {
                    newRights.Add(RightIndexes[0]);
                }

                // The interior of the left side becomes the new top, read bottom-up.
                for (var i = LeftIndexes.Count - 2; i >= 1; --i)
                {
                    newTops.Add(LeftIndexes[i]);
                }

                return new TerminalOrder(newLefts.ToArray(), newRights.ToArray(), newTops.ToArray(), newBottoms.ToArray());
            }
            // Two clockwise ninety rotation
            else if (modRotation == 2)
            {
                // Rotating by 180 degrees swaps opposite sides and reverses each of them, so every
                // side keeps its reading direction.
                var newLefts = new List<byte>(RightIndexes);
                var newRights = new List<byte>(LeftIndexes);
                var newTops = new List<byte>(BottomIndexes);
                var newBottoms = new List<byte>(TopIndexes);

                newLefts.Reverse();
                newRights.Reverse();
                newTops.Reverse();
                newBottoms.Reverse();

                return new TerminalOrder(newLefts, newRights, newTops, newBottoms);
            }
            // Three clockwise ninety rotation
            else if (modRotation == 3)
            {
                // Composed from the half and quarter turns so the rotation logic lives only in
                // those two cases.
                return Rotate(2).Rotate(1);
            }

            throw new System.ArgumentOutOfRangeException("numberOfRotations");
        }

        /// <summary>
        /// Only the left and right sides are reversed. The top and bottom lists swap sides and keep
        /// their order.
        /// </summary>
        private TerminalOrder FlipVertically()
        {
            var newLefts = new List<byte>(LeftIndexes);
            var newRights = new List<byte>(RightIndexes);
            var newTops = new List<byte>(BottomIndexes);
            var newBottoms = new List<byte>(TopIndexes);

            newLefts.Reverse();
            newRights.Reverse();

            return new TerminalOrder(newLefts, newRights, newTops, newBottoms);
        }

        /// <summary>
        /// Gets the terminal order for the permuted connector pane.  Connector panes are clockwise rotated by default.
        /// </summary>
        /// <param name="permutation">The permutation of connector panes.</param>
        /// <returns>The terminal order for the permuted connector pane.</returns>
        /// <exception cref="T:System.ArgumentOutOfRangeException">if the permutation is not a valid option.</exception>
        public TerminalOrder GetPermutedConnectorPane(ConnectorPanePatternPermutation permutation)
        {
            switch (permutation)
            {
                case ConnectorPanePatternPermutation.Identity:
                    return this;
                case ConnectorPanePatternPermutation.RotateOnce:
                    return Rotate(1);
                case ConnectorPanePatternPermutation.RotateTwice:
                    return Rotate(2);
                case ConnectorPanePatternPermutation.RotateThrice:
                    return Rotate(3);
                case ConnectorPanePatternPermutation.VerticalFlip:
                    return FlipVertically();
                case ConnectorPanePatternPermutation.VerticalFlipAndRotateOnce:
                    // The flip is applied first and the rotation second. Reversing this order
                    // gives a different layout.
                    return FlipVertically().Rotate(1);
                case ConnectorPanePatternPermutation.VerticalFlipAndRotateTwice:
                    return FlipVertically().Rotate(2);
                case ConnectorPanePatternPermutation.VerticalFlipAndRotateThrice:
                    return FlipVertically().Rotate(3);
                default:
                    throw new System.ArgumentOutOfRangeException("permutation");
            }
        }

        /// <summary>	Determines if any object is equal to this. </summary>
        /// <remarks>	10/14/2015. </remarks>
        /// <returns>	true if the parameters are considered equivalent. </returns>
        public override bool Equals(object obj)
        {
            // A boxed TerminalOrder is compared by value through Equals(TerminalOrder); any other
            // argument is unequal.
            return obj is TerminalOrder && Equals((TerminalOrder)obj);
        }

        /// <summary>	Serves as a hash function for a particular type. </summary>
        /// <remarks>	10/14/2015. </remarks>
        /// <returns>	A hash code for the current Object. </returns>
        public override int GetHashCode()
        {
            // Combines the references of the lists rather than their contents, so two orders that
            // Equals(TerminalOrder) treats as equal can hash differently.
            return LeftIndexes.GetHashCode() ^ RightIndexes.GetHashCode() ^ TopIndexes.GetHashCode() ^ BottomIndexes.GetHashCode();
        }

        /// <summary>Determines if another object is equal to this TerminalOrder.</summary>
        /// <param name="other">The other object to compare to.</param>
        /// <returns> true if the parameters are considered equivalent. </returns>
        public bool Equals(TerminalOrder other)
        {
            // Compares the four sides element by element and in order. The corner lists are not
            // compared, since they are derived from the sides.
            return LeftIndexes.SequenceEqual(other.LeftIndexes) && RightIndexes.SequenceEqual(other.RightIndexes) &&
                TopIndexes.SequenceEqual(other.TopIndexes) && BottomIndexes.SequenceEqual(other.BottomIndexes);
        }

        /// <summary>	Equality operator. </summary>
        /// <remarks>	10/14/2015. </remarks>
        /// <param name="first"> The first. </param>
        /// <param name="second"> The second. </param>
        /// <returns>	true if the parameters are considered equivalent. </returns>
        public static bool operator ==(TerminalOrder first, TerminalOrder second)
        {
            return first.Equals(second);
        }

        /// <summary>	Inequality operator. </summary>
        /// <remarks>	10/14/2015. </remarks>
        /// <param name="first"> The first. </param>
        /// <param name="second"> The second. </param>
        /// <returns>	true if the parameters are not considered equivalent. </returns>
        public static bool operator !=(TerminalOrder first, TerminalOrder second)
        {
            return !first.Equals(second);
        }
    }
}

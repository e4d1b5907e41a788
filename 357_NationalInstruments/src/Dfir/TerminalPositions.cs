using System;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// default(TerminalPositions) (None) names no position.
    /// </summary>
    [Flags]
    public enum TerminalPositions
    {
        OuterLeft = 1,
        InnerLeft = 2,
        InnerRight = 4,
        OuterRight = 8,
        AllTerminals = OuterLeft | InnerLeft | InnerRight | OuterRight,
        LeftTerminals = OuterLeft | InnerLeft,
        RightTerminals = InnerRight | OuterRight,
        OuterTerminals = OuterLeft | OuterRight,
        InnerTerminals = InnerLeft | InnerRight,
        /// <summary>
        /// Inputs are OuterLeft|InnerRight (5), outputs InnerLeft|OuterRight (10); AllTerminals is
        /// 15.
        /// </summary>
        InputTerminals = OuterLeft | InnerRight,
        OutputTerminals = InnerLeft | OuterRight,

        // Named by 133's timed-structure converters (another version's positions), each the position above it stands for:
        // the left and right inputs are the input positions, Left/Right the left and right data nodes' inner sides (the
        // timing statistics, the right data node's values), the polymorphic right the right node's output side (the
        // processor out). A timed sequence's routing edges are its inputs (the left node's from outside, the right
        // node's from the last frame), its frame edge the left side's outputs into a frame, its bottom the right node's
        // outputs.
        None = 0,
        LeftInput = OuterLeft,
        RightInput = InnerRight,
        Left = InnerLeft,
        Right = InnerRight,
        PolymorphicRight = OuterRight,
        FrameLeftLoopEdge = InnerLeft,
        RoutingFrameLeftLoopEdge = OuterLeft,
        RoutingFrameRightLoopEdge = InnerRight,
        Bottom = OuterRight,
    }
}

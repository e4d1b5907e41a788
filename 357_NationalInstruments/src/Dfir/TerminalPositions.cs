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

        // Named by 133's timed-structure converters (another version's positions). The left and right inputs are the
        // input positions above, and Left/Right the left and right data nodes' inner sides (the timing statistics, the
        // right data node's values); the others name no position here: next free bits, numbers not in the tree.
        None = 0,
        LeftInput = OuterLeft,
        RightInput = InnerRight,
        Left = InnerLeft,
        Right = InnerRight,
        PolymorphicRight = 256,
        FrameLeftLoopEdge = 512,
        RoutingFrameLeftLoopEdge = 1024,
        RoutingFrameRightLoopEdge = 2048,
        Bottom = 4096,
    }
}

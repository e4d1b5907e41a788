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

        // Named by 133's timed-structure converters (another version's positions; next free bits, numbers not in the tree).
        None = 0,
        LeftInput = 16,
        RightInput = 32,
        Left = 64,
        Right = 128,
        PolymorphicRight = 256,
        FrameLeftLoopEdge = 512,
        RoutingFrameLeftLoopEdge = 1024,
        RoutingFrameRightLoopEdge = 2048,
        Bottom = 4096,
    }
}

using System;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// No member is zero, so default(TerminalPositions) names no position.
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
    }
}

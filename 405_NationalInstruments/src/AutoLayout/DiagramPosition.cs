namespace NationalInstruments.AutoLayout
{
    // Written new (declared in no part): 351's layout visitor holds a VI's controls to the left of its diagram and its
    // indicators to the right.

    /// <summary>The side of its diagram a layout node is held to.</summary>
    public enum DiagramPosition
    {
        /// <summary>The node goes where its wires take it.</summary>
        None = 0,

        /// <summary>The node goes in the first (leftmost) layer.</summary>
        Left,

        /// <summary>The node goes in the last (rightmost) layer.</summary>
        Right
    }
}

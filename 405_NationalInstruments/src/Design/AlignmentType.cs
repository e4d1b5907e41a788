namespace NationalInstruments.Design
{
    /// <summary>
    /// The edge or center line on which the align commands line up the selected elements.
    /// </summary>
    public enum AlignmentType
    {
        /// <summary>Line up the top edges.</summary>
        TopEdges,

        /// <summary>Line up the centers of the vertical extent (the middle between top and bottom).</summary>
        VerticalCenters,

        /// <summary>Line up the bottom edges.</summary>
        BottomEdges,

        /// <summary>Line up the left edges.</summary>
        LeftEdges,

        /// <summary>Line up the centers of the horizontal extent (the middle between left and right).</summary>
        HorizontalCenters,

        /// <summary>Line up the right edges.</summary>
        RightEdges
    }
}

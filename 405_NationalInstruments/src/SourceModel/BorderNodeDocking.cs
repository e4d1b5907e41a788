namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Where on its structure's border a border node sits, or how freely a guide lets it move.
    /// Written new: declared in no part; the names are the ones the VI model's border nodes and guides give (351, 405).
    /// </summary>
    public enum BorderNodeDocking
    {
        /// <summary>Not docked.</summary>
        None,
        /// <summary>On the left side.</summary>
        Left,
        /// <summary>On the top side.</summary>
        Top,
        /// <summary>On the right side.</summary>
        Right,
        /// <summary>On the bottom side.</summary>
        Bottom,
        /// <summary>On the top right corner.</summary>
        TopRight,
        /// <summary>On the right or the bottom side.</summary>
        RightOrBottom,
        /// <summary>On the left and the right side.</summary>
        LeftAndRight,
        /// <summary>On both sides of a border.</summary>
        Both,
        /// <summary>On a horizontal side.</summary>
        Horizontal,
        /// <summary>On a vertical side.</summary>
        Vertical,
        /// <summary>Outside, left.</summary>
        OuterLeft,
        /// <summary>Outside, top.</summary>
        OuterTop,
        /// <summary>Outside, right.</summary>
        OuterRight,
        /// <summary>Outside, bottom.</summary>
        OuterBottom,
        /// <summary>Inside the structure.</summary>
        Inside,
        /// <summary>In the middle between two inner diagrams.</summary>
        InnerMiddle,
        /// <summary>On the stacked side (a timed loop's).</summary>
        StackedSide,
        /// <summary>In an expression.</summary>
        Expression,
        /// <summary>On a horizontal splitter.</summary>
        HorizontalSplitter,
        /// <summary>On a vertical splitter.</summary>
        VerticalSplitter,
        /// <summary>Only at the container's corners.</summary>
        ContainerCornersOnly,
        /// <summary>A guide that lets the node float anywhere on its sides.</summary>
        FloatAnywhere,
        /// <summary>A guide that keeps the node on the border line.</summary>
        Borderline,
        /// <summary>A guide that keeps the node near its sides.</summary>
        Relaxed,
        /// <summary>Outside the guide's sides.</summary>
        Outside,
        /// <summary>Placed relative to the structure it follows (381's case selector; a plain value).</summary>
        Follower,
        /// <summary>Named by 133's timed-structure converters (next free values, numbers not in the tree): between two frames.</summary>
        InnerVertical,
        /// <summary>At the bottom left corner.</summary>
        BottomLeft,
        /// <summary>At the bottom right corner.</summary>
        BottomRight,
        /// <summary>Same as <see cref="Right"/>.</summary>
        East = Right,
        /// <summary>Same as <see cref="Left"/>.</summary>
        West = Left,
    }
}

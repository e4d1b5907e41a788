namespace NationalInstruments.HtmlVI.SourceModel
{
    /// <summary>
    /// Defines whether the layout is horizontal or vertical for a flexible layout.
    /// </summary>
    public enum FlexibleLayoutDirection
    {
        
        /// <summary>
        /// Horizontal Layout
        /// </summary>
        Row,
        /// <summary>
        /// Vertical Layout
        /// </summary>
        Column,
    }

    /// <summary>
    /// Defines how the element will change its horizontal position.
    /// </summary>
    public enum FlexibleLayoutHorizontalContentAlignment
    {
        
        /// <summary>
        /// Items are packed toward the left edge of the container
        /// </summary>
        Left,
        /// <summary>
        /// Items are packed toward the right edge of the container.
        /// </summary>
        Right,
        /// <summary>
        /// Items are centered in the free space.
        /// </summary>
        Center,
        /// <summary>
        /// Items are evenly distributed in the line; the first item is on the start line, the last is on the end line.
        /// </summary>
        SpaceBetween,
        /// <summary>
        /// Items are evenly distributed in the line with equal space around them.
        /// </summary>
        SpaceAround,
    }

    /// <summary>
    /// Defines how the element will change its vertical position.
    /// </summary>
    public enum FlexibleLayoutVerticalContentAlignment
    {
        /// <summary>
        /// Items are packed toward the top edge of the container
        /// </summary>
        Top,
        
        /// <summary>
        /// Items are packed toward the bottom edge of the container
        /// </summary>
        Bottom,

        /// <summary>
        /// Items are centered in the free space
        /// </summary>
        Center,

        /// <summary>
        /// Items are evenly distributed in the line; the first item is on the start line, the last is on the end line.
        /// </summary>
        SpaceBetween,

        /// <summary>
        /// Items are evenly distributed in the line with equal space around them.
        /// </summary>
        SpaceAround,
    }
}

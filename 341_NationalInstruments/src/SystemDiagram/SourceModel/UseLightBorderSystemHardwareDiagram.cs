namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// The border measures of a hardware group drawn with the light border, which
    /// PlaceholderMoveableTerminal adds to the hardware's ports-group bottom to place itself
    /// (the class is not in the tree; its values are the ones that terminal's comment gives:
    /// bottom 40, top 100, delta 2, border 5 gives 143).
    /// </summary>
    public static class UseLightBorderSystemHardwareDiagram
    {
        /// <summary>The amount taken off the hardware's bottom edge.</summary>
        public const int BorderDelta = 2;

        /// <summary>The light border's width, added below the hardware.</summary>
        public const int DefaultBorder = 5;
    }
}

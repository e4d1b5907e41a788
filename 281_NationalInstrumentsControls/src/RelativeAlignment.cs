namespace NationalInstruments.Controls
{
    /// <summary>Specifies how an element is aligned to its relative position: its near edge, its center or its far edge on the position.</summary>
    public enum RelativeAlignment
    {
        /// <summary>The near edge of the element is on the position.</summary>
        Near = 0,
        /// <summary>The center of the element is on the position.</summary>
        Center,
        /// <summary>The far edge of the element is on the position.</summary>
        Far,
        /// <summary>The element is centred on the position and sized by its relative width and height alone (the vector render target's shapes).</summary>
        Absolute,
        /// <summary>The elements are centred on their positions, and the outermost ones are moved inward to stay within their range (a polar radius axis's labels).</summary>
        AllCenteredInward,
    }
}

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// Operations on <see cref="RelativeAlignment"/> values.
    /// </summary>
    internal static class RelativeAlignmentExtensions
    {
        /// <summary>Returns the alignment seen from the other end: Near and Far trade places.</summary>
        public static RelativeAlignment Invert(this RelativeAlignment alignment)
        {
            switch (alignment)
            {
                case RelativeAlignment.Near:
                    return RelativeAlignment.Far;
                case RelativeAlignment.Far:
                    return RelativeAlignment.Near;
                default:
                    return alignment;
            }
        }

        /// <summary>Returns the fraction of an element's length that lies before its position: 0 for Near, 0.5 for Center, 1 for Far.</summary>
        public static double ToRelativeFactor(this RelativeAlignment alignment)
        {
            switch (alignment)
            {
                case RelativeAlignment.Center:
                case RelativeAlignment.Absolute:
                    return 0.5;
                case RelativeAlignment.Far:
                    return 1.0;
                default:
                    return 0.0;
            }
        }
    }
}

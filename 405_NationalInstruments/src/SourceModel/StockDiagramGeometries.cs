using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Stock geometry and font settings shared by the diagrams.
    /// </summary>
    public static class StockDiagramGeometries
    {
        /// <summary>
        /// Gets the font family name of diagram text. The tree gives no diagram font of its own, so
        /// diagrams use the IDE's default family.
        /// </summary>
        public static string DiagramFontFamilyName => SMFont.WpfDefaultFontFamily;

        /// <summary>
        /// Gets the font of diagram text: the diagram family at the IDE's default size, normal style.
        /// </summary>
        public static SMFont Font => new SMFont(DiagramFontFamilyName, SMFontStyles.Normal, SMFont.WpfDefaultFontSize);

        /// <summary>
        /// The space kept between an element and the elements pushed out of its way (one step of the diagrams' 7-point
        /// wiring grid).
        /// </summary>
        public const float WhiteSpaceBuffer = 7f;

        /// <summary>
        /// Gets the largest size a container (a structure or a panel's group) on a diagram may take.
        /// </summary>
        public static SMSize ContainerMaximumSize { get; } = new SMSize(10000, 10000);

        /// <summary>
        /// Gets the largest size an element on a diagram or panel may take (the same bound as a container's).
        /// </summary>
        public static SMSize MaximumSize => ContainerMaximumSize;

        /// <summary>The spacing of the diagram grid that places snap to.</summary>
        private const int SnapToGridSize = 7;

        /// <summary>The width a node drawn as a list of its terminals takes when none of its terminals is matched (six grid
        /// units).</summary>
        public const float ListViewNoMatchedTerminalsDefaultWidth = 6 * SnapToGridSize;

        /// <summary>Gets how far a point must move to stand on the diagram's grid.</summary>
        /// <param name="point">The point.</param>
        /// <returns>The offset (X and Y) from the point to the nearest grid point.</returns>
        public static SMPoint GetSnapToGridOffset(SMPoint point)
        {
            return new SMPoint(point.X.CoerceToGrid() - point.X, point.Y.CoerceToGrid() - point.Y);
        }

        /// <summary>Gets whether two lengths or coordinates agree within the diagram grid: they differ by less than one grid
        /// step (351's structures check their sizes against their diagrams' so).</summary>
        /// <param name="first">The first value.</param>
        /// <param name="second">The second value.</param>
        /// <returns>Whether they agree.</returns>
        public static bool CompareFloatsWithGridTolerance(float first, float second)
        {
            return System.Math.Abs(first - second) < SnapToGridSize;
        }

        /// <summary>Rounds a coordinate to the nearest line of the diagram grid.</summary>
        /// <param name="value">The coordinate.</param>
        public static float CoerceToGrid(this float value)
        {
            return NationalInstruments.AutoLayout.DiagramConstants.RoundToGrid(value, SnapToGridSize);
        }
    }
}

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A panel element that places its children at absolute positions: their <see cref="VisualModel.Left"/>,
    /// <see cref="VisualModel.Top"/>, <see cref="VisualModel.Width"/> and <see cref="VisualModel.Height"/>, the
    /// properties whose names rules watch.
    /// </summary>
    public abstract class CanvasModel : LayoutControlModel
    {
        /// <summary>The name of a child's left position property.</summary>
        public const string LeftPropertyName = "Left";

        /// <summary>The name of a child's top position property.</summary>
        public const string TopPropertyName = "Top";

        /// <summary>The name of a child's width property.</summary>
        public const string WidthPropertyName = VisualModel.WidthPropertyName;

        /// <summary>The name of a child's height property.</summary>
        public const string HeightPropertyName = VisualModel.HeightPropertyName;
    }
}

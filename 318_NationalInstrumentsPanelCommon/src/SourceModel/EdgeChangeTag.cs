using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// A tag to indicate an edge change for coercion.
    /// </summary>
    public class EdgeChangeTag : BasicTag
    {
        /// <summary>
        /// Initializes a new instance of <see cref="EdgeChangeTag"/>.
        /// </summary>
        /// <param name="topLeft">true if the top and left have changed.</param>
        public EdgeChangeTag(bool topLeft)
            : base(nameof(EdgeChangeTag))
        {
            // Fixed at construction; the deltas can be set afterwards.
            this.TopLeft = topLeft;
        }

        /// <summary>
        /// Gets a <see cref="bool"/> indicating if the top or left edges have changed.
        /// </summary>
        public bool TopLeft { get; private set; }

        /// <summary>
        /// Gets or sets the change in horizontal position of the moved element.
        /// </summary>
        public float HorizontalDelta { get; set; }

        /// <summary>
        /// Gets or sets the change in vertical position of the moved element.
        /// </summary>
        public float VerticalDelta { get; set; }
    }
}

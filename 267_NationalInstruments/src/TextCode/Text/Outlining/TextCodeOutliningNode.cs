using NationalInstruments.Core;

namespace NationalInstruments.TextCode.Text.Outlining
{
    /// <summary>
    /// Represents a node in the outlining mechanism of <see cref="TextCodeOutliningProvider"/>.
    /// </summary>
    public class TextCodeOutliningNode
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TextCodeOutliningNode"/> class.
        /// </summary>
        /// <param name="textRange">The text range of the outline node.</param>
        /// <param name="nodeDefinition">The definition of the outlining node.</param>
        public TextCodeOutliningNode(TextOffsetRange textRange, TextCodeOutliningNodeDefinition nodeDefinition)
        {
            // Both values are stored as given, without null checks.
            TextOffsetRange = textRange;
            NodeDefinition = nodeDefinition;
        }

        /// <summary>
        /// Gets the source text range of the outlining node.
        /// </summary>
        public TextOffsetRange TextOffsetRange { get; private set; }

        /// <summary>
        /// Gets the <see cref="TextCodeOutliningNodeDefinition"/>.
        /// </summary>
        public TextCodeOutliningNodeDefinition NodeDefinition { get; private set; }
    }
}

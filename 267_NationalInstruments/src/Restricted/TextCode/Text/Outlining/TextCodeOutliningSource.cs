/*
 * Turns the document's outlining nodes into SyntaxEditor outlining ranges for one snapshot. Each
 * node is copied, in enumeration order, into a library node definition and added either as a
 * closed range or as an open node.
 */
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Outlining;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Outlining.Implementation;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;
using NationalInstruments.TextCode.Text.Outlining;
using NationalInstruments.TextCode.SourceModel;
using NationalInstruments.TextCode.Text;
using System.Collections.Generic;

namespace NationalInstruments.Restricted.TextCode.Text.Outlining
{
    /// <summary>
    /// Represents an outlining source that wraps a text code document.
    /// </summary>
    internal class TextCodeOutliningSource : RangeOutliningSourceBase, IParseData
    {
        /// <summary>
        /// Initializes an instance of the <see cref="TextCodeOutliningSource"/> class.
        /// </summary>
        /// <param name="snapshot">The snapshot.</param>
        /// <param name="outliningNodes">The outlining nodes.</param>
        public TextCodeOutliningSource(ITextSnapshot snapshot, IEnumerable<TextCodeOutliningNode> outliningNodes) : base (snapshot)
        {
            foreach (TextCodeOutliningNode node in outliningNodes)
                AddNode(node);
        }

        private void AddNode(TextCodeOutliningNode node)
        {
            // The library definition reuses the node's key and copies its delimiter, collapse and
            // implementation flags plus its collapsed content.
            var nodeDefinition = new OutliningNodeDefinition(node.NodeDefinition.Key)
            {
                HasEndDelimiter = node.NodeDefinition.HasEndDelimiter,
                IsCollapsible = node.NodeDefinition.IsCollapsible,
                IsDefaultCollapsed = node.NodeDefinition.IsDefaultCollapsed,
                IsImplementation = node.NodeDefinition.IsImplementation,
                DefaultCollapsedContent = node.NodeDefinition.DefaultCollapsedContent,
            };

            // A node spanning 10 to 25 has length 15 and becomes a closed range from 10 to 25.
            if (node.TextOffsetRange.Length > 0)
            {
                var textRange = new TextRange(node.TextOffsetRange.StartOffset, node.TextOffsetRange.EndOffset);
                AddNode(textRange, nodeDefinition);
            }
            else
            {
                // A node whose length is zero or less, such as one at 40 to 40, is added as an
                // open node starting at its start offset, with no end given.
                AddOpenNode(node.TextOffsetRange.StartOffset, nodeDefinition);
            }
        }
    }
}

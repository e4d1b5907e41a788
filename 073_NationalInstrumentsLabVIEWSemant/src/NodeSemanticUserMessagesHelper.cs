using System.Diagnostics.CodeAnalysis;
using Node=NationalInstruments.LabVIEW.DFIR.Node;
using DataItem=NationalInstruments.LabVIEW.DFIR.DataItem;
using Terminal=NationalInstruments.LabVIEW.DFIR.Terminal;

namespace NationalInstruments.LabVIEW.SemanticAnalysis
{
    /// <summary>
    /// Contains extension methods for dfir nodes that allow users to retrieve the semantic user messages
    /// that the semantic analyzer has placed on that node.
    /// </summary>
    public static class NodeSemanticUserMessagesHelper
    {
        /// <summary>
        /// Gets the semantic user messages associated with the passed in node.
        /// </summary>
        /// <param name="node">The node to retrieve semantic user messages for.</param>
        /// <param name="typePropVisitor">The semantic analyzer which should be queried for semantic user messages.</param>
        /// <returns>The collection of semantic user messages associated with the node.</returns>
        public static SemanticUserMessageCollection GetSemanticUserMessages(this Node node, SemanticAnalyzer typePropVisitor)
        {
            // The messages are stored on the analyzer, not the node, so the same node can give
            // different results from different analyzers. A null analyzer throws.
            return typePropVisitor.GetNodeUserMessages(node);
        }

        /// <summary>
        /// Gets the semantic user messages associated with the passed in data item.
        /// </summary>
        /// <param name="dataItem">The data item to retrieve semantic user messages for.</param>
        /// <param name="typePropVisitor">The semantic analyzer which should be queried for semantic user messages.</param>
        /// <returns>The collection of semantic user messages associated with the data item.</returns>
        public static SemanticUserMessageCollection GetSemanticUserMessages(this DataItem dataItem, SemanticAnalyzer typePropVisitor)
        {
            // Same lookup as for nodes, but against the analyzer's data-item table.
            return typePropVisitor.GetDataItemUserMessages(dataItem);
        }
        
        /// <summary>
        /// Gets the semantic user messages associated with the passed in terminal.
        /// </summary>
        /// <param name="terminal">The terminal to retrieve semantic user messages for.</param>
        /// <param name="analyzer">The semantic analyzer which should be queried for semantic user messages.</param>
        /// <returns>The collection of semantic user messages associated with the terminal.</returns>
        public static SemanticUserMessageCollection GetSemanticUserMessages(this Terminal terminal, SemanticAnalyzer analyzer)
        {
            // Same lookup, against the analyzer's terminal table.
            return analyzer.GetTerminalUserMessages(terminal);
        }
    }
}

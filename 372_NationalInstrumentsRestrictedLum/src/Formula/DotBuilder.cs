/*
 * Converts an ANTLR syntax tree into Graphviz DOT text. MakeDotString writes a header and the
 * formula text, recursively emits one node statement per tree node and one edge per parent-child
 * pair, then closes the graph with a brace. AppendHeader and AppendScript are marked
 * Conditional("DEBUG"), so in other builds their calls are dropped and only the node lines, edge
 * lines and closing brace are written.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Text;
using Antlr.Runtime.Tree;

namespace NationalInstruments.Restricted.Lumberjack.Providers.CalculatedChannel.Formula
{
    /// <summary>
    /// Builds DOT (Graph) files from ANTLR trees
    /// </summary>
    [ExcludeFromCodeCoverage]
    public static class DotBuilder
    {
        /// <summary>
        /// Given an ANTLR tree and a string representing the formula this methods generates
        /// a .DOT file that represents the syntax tree
        /// </summary>
        internal static string MakeDotString(CommonTree tree, string script)
        {
            StringBuilder builder = new StringBuilder();

            AppendHeader("AST", builder);
            AppendScript(script, builder);

            AstToDot(builder, tree);

            builder.Append("}");

            return builder.ToString();
        }

        [Conditional("DEBUG")]
        private static void AppendScript(string script, StringBuilder builder)
        {
            // Every line break becomes \l, which ends a left-justified line in a DOT label; "\r\n"
            // is replaced first so it yields one \l rather than two.
            var escapedScript = script.Replace("\r\n", "\\l");
            escapedScript = escapedScript.Replace("\n", "\\l");
            escapedScript = escapedScript.Replace("\r", "\\l");
            // Record-shaped nodes treat | as a field separator, so it is escaped to stay literal
            // text.
            escapedScript = escapedScript.Replace("|", "\\|");

            builder.Append("script [fillcolor=\"#ffffff\" color =\"#ffffff\" fontname=\"Courier\" fontsize=12 label=\"");
            builder.Append(escapedScript);
            builder.Append("\\l\"]\n");
        }

        [Conditional("DEBUG")]
        private static void AppendHeader(string graphName, StringBuilder builder)
        {
            string header = "digraph {0}{\r\nlabel=\"Created: {1}\";\r\nnode [fontname=Verdana,fontsize=12];\r\nnode [style=filled];\r\nnode [fillcolor=\"#f0e68c\"];\r\nnode [color=\"#f0e68c\"];\r\nedge [color=\"#4169e1\"];\r\nnode [shape=record];\r\n";
            // Plain Replace is used rather than string.Format because the header contains literal
            // braces.
            header = header.Replace("{0}", graphName);
            header = header.Replace("{1}", DateTime.Now.ToString(CultureInfo.InvariantCulture));

            builder.Append(header);
        }

        private static void AstToDot(StringBuilder builder, CommonTree tree)
        {
            // Hash codes serve as node identifiers, so the edge lines below refer to the same
            // values as each child's node statement.
            builder.AppendFormat(CultureInfo.InvariantCulture, " {0} [label=\"{1}\"];\n", tree.GetHashCode(), GetAstNodeLabel(tree));

            if (tree.ChildCount <= 0) 
                return;

            foreach (CommonTree child in tree.Children)
            {
                // The edge has no terminator, so the recursive call appends the child's node
                // statement on the same line.
                builder.AppendFormat(CultureInfo.InvariantCulture, " {0} -> {1}", tree.GetHashCode(), child.GetHashCode());

                AstToDot(builder, child);
            }
        }

        private static string GetAstNodeLabel(CommonTree tree)
        {
            if (tree != null && tree.Token != null)
            {
                return tree.Token.Text ?? String.Empty;
            }
            return "ERROR!";
        }
    }
}

using System;
using System.Collections.Generic;

namespace NationalInstruments.LabVIEW.DFIR.Transforms.Decomposition
{
    /// <summary>
    /// Transform for removing commented code from an ev3p file back to an ev3 VI. Hooks up constants with default
    /// when necessary for inputs to nodes. 
    /// </summary>
    public class X3RemoveCommentedCode : IDFIRTransform
    {
        private SparseAttributeToken<bool> _unwiredSequenceAttribute;

        /// <summary>
        /// Initializes a new instance of the X3RemoveCommentedCode class.
        /// </summary>
        public X3RemoveCommentedCode()
        {
        }

        /// <summary>
        /// Executes the X3RemoveCommentedCode DFIR transform.
        /// </summary>
        /// <param name="dfirVI">The dfirVI parameter is the VI to be transformed.</param>
        public void Execute(VirtualInstrument dfirVI)
        {
            // Only names ending in .ev3p are processed, compared ordinally and so case-sensitive.
            if (dfirVI.Name.EndsWith(".ev3p", StringComparison.Ordinal))
            {
                _unwiredSequenceAttribute = dfirVI.GetOrCreateNamedSparseAttributeToken<bool>("X3UnwiredSequenceIn");
                CheckForCommentedCode(dfirVI);
            }
        }

        private void CheckForCommentedCode(Structure structure)
        {
            foreach (Diagram diagram in structure.Diagrams)
            {
                List<Node> commentedOutNodes = new List<Node>();
                foreach (Node node in diagram.Nodes)
                {
                    // GetAttribute is used without HasAttribute, so nodes lacking the attribute
                    // are taken to read false.
                    if (node.GetAttribute<bool>(_unwiredSequenceAttribute))
                    {
                        commentedOutNodes.Add(node);
                        continue;
                    }

                    Structure child = node as Structure;
                    if (child != null)
                    {
                        CheckForCommentedCode(child);
                    }
                }

                // Removal is deferred until after enumeration, since destroying nodes mutates
                // diagram.Nodes.
                foreach (Node commentedOutNode in commentedOutNodes)
                {
                    CommentOutNode(commentedOutNode);
                }
            }
        }

        /// <summary>
        /// Each connected output sink gets a default-valued constant of the same type, so
        /// downstream inputs stay wired once the node is gone. Input sources are just unwired.
        /// </summary>
        private static void CommentOutNode(Node node)
        {
            Diagram diagram = node.ParentDiagram;
            Terminal oldTerminal;
            foreach (Terminal terminal in node.Terminals)
            {
                if (terminal.IsConnected && terminal.Direction == Direction.Output)
                {
                    oldTerminal = terminal.ConnectedTerminal;
                    terminal.Disconnect();
                    oldTerminal.ConnectTo(Constant.Create(diagram, terminal.DataType.CreateDefaultValue()).OutputTerminal);
                    continue;
                }
            }

            node.UnwireAndDestroy();
        }
    }
}

using System.Collections.Generic;
using Antlr.Runtime.Tree;
using NationalInstruments.ConfigurationUI.FormulaAnalyzer;

namespace NationalInstruments.Restricted.Lumberjack.Providers.CalculatedChannel.Formula
{
    /// <summary>
    /// Performs semantic analysis on an AST.  This should be called on a valid AST to obtain a list of
    /// semantic errors for an expression.
    /// </summary>
    internal class FormulaSemanticAnalyzer
    {
        /// <summary>
        /// Maps each unquoted channel name to the character positions where it appears; it is
        /// shared with the caller and filled in as the tree is visited.
        /// </summary>
        private readonly IDictionary<string, IList<int>> _usedChannels;

        /// <summary>
        /// Initializes a new instance of the <see cref="FormulaSemanticAnalyzer"/> class.
        /// </summary>
        public FormulaSemanticAnalyzer(IDictionary<string, IList<int>> usedChannels)
        {
            _usedChannels = usedChannels;
        }

        /// <summary>
        /// Visits a node by performing semantic analysis on it.
        /// </summary>
        /// <param name="tree">The tree node to visit.</param>
        /// <param name="messages">The list to append any new messages to as they are found.</param>
        internal void VisitTree(CommonTree tree, List<ISyntaxDiagnosticMessage> messages)
        {
            // Channel, call, identifier and number nodes are handled by their own visitors; every
            // other node only passes the walk down to its children.
            switch (tree.Type)
            {
                case 29:
                    VisitChannelName(tree, messages);
                    break;
                case 15:
                    VisitCall(tree, messages);
                    break;
                case 30:
                    VisitIdentifier(tree, messages);
                    break;
                case 27:
                case 28:
                    // Both integer and float literals are NumericNode instances, so the cast holds
                    // for types 27 and 28.
                    VisitNumber((NumericNode)tree, messages);
                    break;

                default:
                    // This node does not require special handling, but its children might.
                    for (int i = 0; i < tree.ChildCount; i++)
                    {
                        VisitTree((CommonTree)tree.Children[i], messages);
                    }

                    break;
            }
        }

        /// <summary>
        /// Analyzes an numeric node.
        /// </summary>
        /// <param name="tree">Tree node being analyzed.</param>
        /// <param name="messages">List of messages to append to as errors are found.</param>
        private void VisitNumber(NumericNode tree, List<ISyntaxDiagnosticMessage> messages)
        {
            if (tree.Value == null)
            {
                // Error 105 marks a literal that could not be parsed into any numeric value.
                messages.Add(new SyntaxDiagnosticMessage(105, tree, null));
            }
        }

        /// <summary>
        /// Analyzes a call node by checking the called function and visiting any child nodes.
        /// </summary>
        /// <param name="tree">The tree node to visit.</param>
        /// <param name="messages">The list to append any new messages to as they are found.</param>
        private void VisitCall(CommonTree tree, List<ISyntaxDiagnosticMessage> messages)
        {
            // A nonzero code is 101 for an unknown function or 102 for a wrong argument count.
            int errorCode = FormulaSyntaxFacts.IsValidFunctionCall(tree);
            if (errorCode != 0)
            {
                var diagnosticData = new Dictionary<ErrorMessageAttributes, object>
                {
                    {ErrorMessageAttributes.IdentifierName, FormulaSyntaxFacts.GetFunctionName(tree)}
                };

                messages.Add(new SyntaxDiagnosticMessage(errorCode, tree, diagnosticData));
            }

            // Visit children to see if they contain errors as well.
            for (int i = 1 /* Skip the first node, it is a function call, not an argument. */;
                i < tree.ChildCount;
                i++)
            {
                // Arguments are checked even when the call itself is invalid, so a single pass
                // reports every error.
                VisitTree((CommonTree)tree.Children[i], messages);
            }
        }

        /// <summary>
        /// Analyzes a channel name node.
        /// </summary>
        /// <param name="tree">Tree node being analyzed.</param>
        /// <param name="messages">List of messages to append to as errors are found.</param>
        private void VisitChannelName(CommonTree tree, List<ISyntaxDiagnosticMessage> messages)
        {
            string channel = FormulaSyntaxFacts.GetChannelName(tree.Text);
            // Text made of just two quotes unquotes to an empty name and is reported as error 100.
            if (string.IsNullOrEmpty(channel))
            {
                var diagnosticData = new Dictionary<ErrorMessageAttributes, object>
                {
                    {
                        ErrorMessageAttributes.IdentifierName, string.Empty
                    }
                };
                messages.Add(new SyntaxDiagnosticMessage(100, tree, diagnosticData));
            }
            else
            {
                IList<int> names;
                // A channel named more than once gets one entry holding several positions; for
                // example 'a'+'a' gives a -> [0, 4].
                if (!_usedChannels.TryGetValue(channel, out names))
                {
                    names = new List<int>();
                    _usedChannels.Add(channel, names);
                }

                // The column is recorded from the token, not the unescaped name, so it points at
                // the opening quote.
                names.Add(tree.Token.CharPositionInLine);
            }
        }

        /// <summary>
        /// Analyzes an identifier node.
        /// </summary>
        /// <param name="tree">Tree node being analyzed.</param>
        /// <param name="messages">List of messages to append to as errors are found.</param>
        private void VisitIdentifier(CommonTree tree, List<ISyntaxDiagnosticMessage> messages)
        {
            int errorCode = FormulaSyntaxFacts.IsValidConstant(tree);
            if (errorCode != 0)
            {
                var diagnosticData = new Dictionary<ErrorMessageAttributes, object>
                {
                    {ErrorMessageAttributes.IdentifierName, tree.Text}
                };
                messages.Add(new SyntaxDiagnosticMessage(errorCode, tree, diagnosticData));
            }
        }
    }
}

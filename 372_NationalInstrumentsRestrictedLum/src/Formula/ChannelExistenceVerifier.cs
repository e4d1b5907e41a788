/*
 * Walks a parsed formula tree and adds a diagnostic for every channel reference that the supplied
 * predicate rejects. Verify starts a recursive descent in VisitTree, which dispatches on node
 * type. Call nodes have only their argument subtrees searched, channel-name nodes are checked, and
 * any other node is walked child by child.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Antlr.Runtime;
using Antlr.Runtime.Tree;
using NationalInstruments.ConfigurationUI.FormulaAnalyzer;

namespace NationalInstruments.Restricted.Lumberjack.Providers.CalculatedChannel.Formula
{
    internal class ChannelExistenceVerifier
    {
        /// <summary>
        /// Returns true when a channel of the given name exists; it is called once per channel-name
        /// node, so its cost is paid per reference rather than per distinct name.
        /// </summary>
        private readonly Predicate<string> _channelExistenceChecker;

        public ChannelExistenceVerifier(Predicate<string> channelExistenceChecker)
        {
            Debug.Assert(channelExistenceChecker != null, "Channel existence checker cannot be null.");

            _channelExistenceChecker = channelExistenceChecker;
        }

        public void Verify(
            CommonTree tree,
            List<ISyntaxDiagnosticMessage> messages)
        {
            Debug.Assert(messages != null, "Error group list cannot be null.");

            VisitTree(tree, messages);
        }

        private void VisitChannelName(
            CommonTree tree,
            List<ISyntaxDiagnosticMessage> messages)
        {
            string channelName = FormulaSyntaxFacts.GetChannelName(tree.Text);
            // Nothing deduplicates, so a missing channel named twice yields two messages, each
            // placed at its own reference.
            if (!_channelExistenceChecker(channelName))
            {
                var attributes = new Dictionary<ErrorMessageAttributes, object>
                {
                    [ErrorMessageAttributes.IdentifierName] = channelName
                };
                // The IdentifierName attribute is what BuildDescription later reads to put the
                // channel name into the message text.
                messages.Add(new SyntaxDiagnosticMessage((int)FormulaSyntaxFacts.ErrorCode.NonExistChannelName, tree, attributes));
            }
        }

        private void VisitTree(
            CommonTree tree,
            List<ISyntaxDiagnosticMessage> messages)
        {
            switch (tree.Type)
            {
                // Call expression
                case 15:
                    VisitCall(tree, messages);
                    break;

                // Channel name
                case 29:
                    VisitChannelName(tree, messages);
                    break;
                default:
                    {
                        for (int i = 0; i < tree.ChildCount; ++i)
                        {
                            VisitTree((CommonTree)tree.Children[i], messages);
                        }
                        break;
                    }
            }
        }

        private void VisitCall(
            CommonTree tree,
            List<ISyntaxDiagnosticMessage> messages)
        {
            // Visit arguments of call expression
            for (int i = 1; i < tree.ChildCount; ++i)
            {
                // Starting at 1 skips child 0, which SyntaxDiagnosticMessage treats as the
                // function-name position, so a function name is never checked as a channel.
                VisitTree((CommonTree)tree.Children[i], messages);
            }
        }
    }
}

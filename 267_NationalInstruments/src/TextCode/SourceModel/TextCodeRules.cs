using NationalInstruments.SourceModel;
using System.Collections.Generic;
using System;


namespace NationalInstruments.TextCode.SourceModel
{
    #region TextCodeNodeRule

    /// <summary>
    /// Factory for creating TextCodeNodeRule instances.
    /// </summary>
    [ExportBatchRuleFactory(typeof(DiagramDefinition))]
    public sealed class TextCodeNodeRuleFactory : BatchRuleFactory<TextCodeNodeRule> 
    {
    }

    /// <summary>
    /// A default rule which handles testcode nodes in generic way.
    /// </summary>
    /// <seealso cref="NationalInstruments.SourceModel.BatchRule" />
    public class TextCodeNodeRule : BatchRule
    {
        /// <summary>
        /// Handles the changes to terminal variable's bounds.
        /// </summary>
        private void HandleVariableBoundsChanges(IRuleExecuteContext context)
        {
            // Bounds changes to terminal variables in this transaction are merged so each terminal
            // is handled once per pass.
            var merger = context.MergeItems<BoundsChangeMerger<TerminalVariable>>();

            HashSet<TextCodeNode> updatedNestedTextCodeNodes = null;
            foreach (var change in merger)
            {
                var terminal = change.TargetElement;
                // The view is adjusted in the direction of the change before any enclosing diagram
                // is grown, so the growth below sees the terminal's final bounds.
                terminal.EnsureViewDirectional(EnsureViewHints.All, change.Difference);

                var node = terminal.TextCodeNode;
                // Only nodes whose diagram is a NestedDiagram need the diagram grown; nodes on
                // other diagrams, or terminals with no node, are skipped.
                if ((node?.Diagram as NestedDiagram) != null)
                {
                    // The set is created lazily, so a pass with no nested nodes allocates nothing;
                    // the HashSet grows each node once even when several of its terminals moved.
                    updatedNestedTextCodeNodes = updatedNestedTextCodeNodes ?? new HashSet<TextCodeNode>();
                    updatedNestedTextCodeNodes.Add(terminal.TextCodeNode);
                }
            }

            if (updatedNestedTextCodeNodes != null)
            {
                foreach (var node in updatedNestedTextCodeNodes)
                {
                    // Terminal bounds are relative to the node, so they are shifted by the node's
                    // left edge. Example: node Left 100, terminal Left -8 and Right 30 give left
                    // 92 and right 130.
                    var left = node.Bounds.Left;
                    var right = node.Bounds.Right;

                    // The rectangle widens to cover terminals that stick out past either side of
                    // the node, while keeping the node's own top and height.
                    foreach(var terminal in node.TerminalVariables)
                    {
                        left = Math.Min(left, node.Bounds.Left + terminal.Bounds.Left);
                        right = Math.Max(right, node.Bounds.Left + terminal.Bounds.Right);
                    }

                    ((NestedDiagram)node.Diagram).AutoGrowAroundBoundsIfNecessary(new Core.SMRect(left, node.Top, right - left, node.Height));
                }
            }
        }

        /// <summary>
        /// Called when beginning to handle a transaction.
        /// </summary>
        protected override void OnBeginExecuteTransactionItems(IRuleExecuteContext context)
        {
            // Bounds handling runs only when intermediate rules are allowed for this execution.
            if (context.ShouldRunIntermediateRules)
            {
                HandleVariableBoundsChanges(context);
            }

            // Clearing this flag stops per-item processing, since all the work is already done in
            // this batch step.
            ProcessTransactionItems = false;
        }

        /// <summary>
        /// Initializes rule for current transaction.
        /// </summary>
        public override ModelBatchRuleExecuteLevels InitializeForTransaction(IRuleInitializeContext context)
        {
            // Execute this rule if either no root element has been explicitly set, or the root element is an instance of type "Diagram".
            if (RootEditElementTagHelpers.IsRootElementUnsetOrMatches<Diagram>(context))
            {
                // The rule runs at element level only when no root element is set or the root is a
                // Diagram.
                return ModelBatchRuleExecuteLevels.Final;
            }
            return ModelBatchRuleExecuteLevels.None;
        }
    }

    #endregion

}

using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// How a nested diagram rearranges its elements when its structure's bounds change (written new from the behaviors
    /// that derive from it: a loop keeps its condition at the diagram's lower right, an event case its data node at its
    /// left). A nested diagram gives its behaviors through <see cref="Element.QueryService{T}"/>; the core rule
    /// (<see cref="CoreBatchRule"/>) asks them after a structure's bounds changed.
    /// </summary>
    public class DiagramArrangeBehavior
    {
        /// <summary>
        /// Rearranges the elements of a nested diagram after its bounds changed: each of its view elements in turn
        /// (<see cref="UpdateComponentPosition"/>).
        /// </summary>
        /// <param name="diagram">The nested diagram.</param>
        /// <param name="change">The diagram's old bounds less its new bounds.</param>
        /// <param name="context">The context of the rule that runs the behavior.</param>
        public virtual void ArrangeComponents(NestedDiagram diagram, RectDifference change, IRuleExecuteContext context)
        {
            foreach (var element in diagram.Components.OfType<IViewElement>().ToList())
            {
                UpdateComponentPosition(element, diagram, change, context);
            }
        }

        /// <summary>
        /// Places an element of the diagram after the diagram's bounds changed; by default the element keeps its place
        /// in the diagram.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="diagram">The nested diagram.</param>
        /// <param name="change">The diagram's old bounds less its new bounds.</param>
        /// <param name="context">The context of the rule that runs the behavior.</param>
        protected virtual void UpdateComponentPosition(IViewElement element, NestedDiagram diagram, RectDifference change, IRuleExecuteContext context)
        {
        }
    }

    /// <summary>
    /// The arrangement of nested diagrams after their structures' bounds changed.
    /// </summary>
    public partial class CoreBatchRule
    {
        /// <summary>
        /// Lets the nested diagrams of each structure whose bounds the transaction changed rearrange their elements,
        /// through the <see cref="DiagramArrangeBehavior"/>s they give: the change is the structure's old bounds less its
        /// new bounds (its diagrams move and grow with it).
        /// </summary>
        /// <param name="items">The transaction's items.</param>
        /// <param name="context">The rule's context.</param>
        protected void ArrangeNestedDiagrams(IEnumerable<TransactionItem> items, IRuleExecuteContext context)
        {
            var changes = items
                .Select(item => item.AsPropertyChange<Structure, SMRect>(nameof(Node.Bounds)))
                .Where(change => change.IsValid)
                .GroupBy(change => change.Element)
                .Select(group => new { Structure = group.Key, OldBounds = group.First().OldValue, NewBounds = group.Last().NewValue })
                .ToList();
            foreach (var change in changes)
            {
                var difference = change.OldBounds.Subtract(change.NewBounds);
                if (difference.X == 0 && difference.Y == 0 && difference.Width == 0 && difference.Height == 0)
                {
                    continue;
                }
                foreach (var diagram in change.Structure.NestedDiagrams.ToList())
                {
                    foreach (var behavior in diagram.QueryService<DiagramArrangeBehavior>())
                    {
                        behavior.ArrangeComponents(diagram, difference, context);
                    }
                }
            }
        }
    }
}

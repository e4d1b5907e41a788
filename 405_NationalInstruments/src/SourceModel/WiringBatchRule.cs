using System.Collections.Generic;
using System.Linq;

// Written new (declared in no part of this generation; 094 holds the older one): the rule that keeps wires on the
// terminals they connect when the elements move.
namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Lays again the wires of the nodes whose bounds a transaction changed, through their diagram's wiring behavior.
    /// </summary>
    public class WiringBatchRule : ModelBatchRule
    {
        /// <inheritdoc />
        public override void ExecuteRule(IEnumerable<TransactionItem> items, IRuleExecuteContext context)
        {
            var wires = items.Where(item => item.PropertyName == nameof(Node.Bounds))
                .Select(item => item.TargetElement).OfType<Node>().Where(node => node.Diagram != null)
                .SelectMany(node => node.GetConnectedWires()).Distinct().ToList();
            foreach (var wire in wires)
            {
                wire.GetWiringBehavior().RouteWire(wire);
            }
        }
    }
}

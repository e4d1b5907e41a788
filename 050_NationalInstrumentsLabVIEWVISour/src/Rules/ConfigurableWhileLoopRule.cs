/*
 * Keeps configurable while loops and their built-in method calls aligned after each transaction
 * batch. The rule is exported for the "VirtualInstrument" model as a non-shared part, so each
 * import gets its own instance. Execute first reacts to bounds changes: it snaps the loop's sides
 * to moved built-ins, snaps built-ins to moved loops, and re-slaves sequence terminals. It then
 * snaps the built-ins of newly parented loops to the sides and always returns Success.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Modeling;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.LabVIEW.VI.SourceModel.Rules
{
    /// <summary>
    /// A rule to move while loop built-ins
    /// </summary>
    [Export(typeof(ModelBatchRule))]
    [ExportMetadata("ModelName", "VirtualInstrument")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class ConfigurableWhileLoopRule : ModelBatchRule
    {
        /// <inheritdoc />
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification="TODO")]
        public override TransactionResultStatus Execute(List<TransactionItem> transactions, TransactionContext context)
        {
            HandleBuiltInMethodLockingAndMovement(transactions);
            HandleBuiltInMethodInitialPositioning(transactions, context);
            return TransactionResultStatus.Success;
        }

        private static void HandleBuiltInMethodInitialPositioning(List<TransactionItem> transactions, TransactionContext context)
        {
            // Handle parenting
            var addingChildren = from t in transactions.OfType<ParentChildTransactionItem>()
                                 where t.TargetElement is ConfigurableWhileLoop &&
                                      t.ChangeType == ParentChildChangeType.ParentAdded &&
                                      context.ParentTransaction.GetTag("ParseTransaction") == null
                                 select t;
            foreach (var transaction in addingChildren)
            {
                ((ConfigurableWhileLoop)transaction.TargetElement).SnapBuiltInsToSides();
            }
        }

        private static void HandleBuiltInMethodLockingAndMovement(List<TransactionItem> transactions)
        {
            // Handle built-in moving
            var builtInMovements = transactions.BoundsChanges<BuiltInConfigurableMethodCall>().ToList();
            foreach (var builtInMethod in builtInMovements)
            {
                ((ConfigurableWhileLoop)builtInMethod.TargetElement.StructureBuiltInHelper.Structure).SnapSidesToBuiltIns();
                ((ConfigurableWhileLoop)builtInMethod.TargetElement.StructureBuiltInHelper.Structure).SlaveSequenceTerminalsToBuiltIns();
            }

            // Handle moving while loops
            {
                // Moving or resizing a loop works the other way round: it pulls the built-ins to
                // the loop's sides before re-slaving the sequence terminals.
                var loopMovements = transactions.BoundsChanges<ConfigurableWhileLoop>().ToList();
                foreach (var loop in loopMovements)
                {
                    loop.TargetElement.SnapBuiltInsToSides();
                    loop.TargetElement.SlaveSequenceTerminalsToBuiltIns();
                }
            }

            // Handle while loops being sized to tight
            {
                // Only sequence-wire terminals on a configurable while loop count here; a bounds
                // change on one re-slaves the loop's sequence terminals without snapping anything.
                var nodeTerminalChange = transactions.BoundsChanges<NodeTerminal>().Where(t => t.TargetElement.Node is ConfigurableWhileLoop &&
                    t.TargetElement.DataType == NationalInstruments.SourceModel.DataTypes.X3SequenceWireDataType.DataType).ToList();
                foreach (var terminalChange in nodeTerminalChange)
                {
                    ((ConfigurableWhileLoop)terminalChange.TargetElement.Node).SlaveSequenceTerminalsToBuiltIns();
                }
            }
        }
    }
}

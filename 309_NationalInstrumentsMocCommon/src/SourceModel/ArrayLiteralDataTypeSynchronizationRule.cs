using System;
using System.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// This rule runs on the Diagram level and synchromizes the data of the
    /// Array literal with the elements it contains.  For example, since it
    /// doesn't make sense to have a 1D array have a 2D value, this rule
    /// will set the value of the array to the transposed (single row), version.
    ///
    /// This can't be done in the core since the Array literal resides in MOCC.
    ///
    /// Also, unlike other BatchRules, this rule only sets properties.
    /// </summary>
    [ExportBatchRuleFactory(typeof(FunctionDefinition))]
    public sealed class ArrayLiteralDataTypeSynchronizationRuleFactory : BatchRuleFactory<ArrayLiteralDataTypeSynchronizationRule>
    {
        // For VI XML level, we need to synchronize all array literals. So register this rule to DefineElement.
        // The BatchRuleFactory iterates the hierarchy of elements that this factory targets, and instantiates
        //      this factory for a module when extracting a module. If any rule is registered for FunctionDefinition,
        //      the rule instance is also created for DiagramElement, and vice versa.
        // Following same scheme as diagram label, which will be registered to diagram and all arrayliterals.
    }

    /// <inheritdoc />
    public class ArrayLiteralDataTypeSynchronizationRule : BatchRule
    {
        /// <inheritdoc />
        public override ModelBatchRuleExecuteLevels InitializeForTransaction(IRuleInitializeContext context)
        {
            // The rule runs once per transaction for diagram roots, or when no root is set.
            if (context.IsRootElementUnsetOrMatches<Diagram>())
            {
                return ModelBatchRuleExecuteLevels.Transaction;
            }
            return base.InitializeForTransaction(context);
        }

        /// <inheritdoc />
        protected override void ExecuteCore(TransactionItemCollection transactions, IRuleExecuteContext context)
        {
            //extract the property changes where the data was modified
            var dataChanges = transactions.OfType<PropertyTransactionItem>()
                                .Where(t => t.TargetElement is ArrayLiteral && t.PropertyName == "Data");

            foreach (PropertyTransactionItem change in dataChanges)
            {
                var literal = (change.TargetElement as ArrayLiteral);
                var newData = literal.Data as Array;
                var oldData = change.OldValue as Array;
                // Only fixed-size arrays whose old data was one-dimensional and whose new data no
                // longer fits the type have their size fixed up.
                if (newData != null
                    && oldData != null
                    && ListHelper.GetRank(oldData) == 1
                    && literal.IsFixedSize
                    && !DataServices.IsValueForValriTorForEditTime(newData, literal.DataType))
                {
                    int[] changedIndices;
                    GetChangedIndices(change.OldValue as Array, change.NewValue as Array, out changedIndices);
                    UpdateFixedSizeIfNeeded(literal, newData, changedIndices);
                }
            }
        }

        static bool GetChangedIndices(Array oldArray, Array newArray, out int[] indices)
        {
            if (oldArray != null && newArray != null)
            {
                if (oldArray.Length == newArray.Length)
                {
                    for (int i = 0; i < oldArray.Length; i++)
                    {
                        object oldDataValue = oldArray.GetValue(i);
                        object newDataValue = newArray.GetValue(i);
                        ICluster oldInnerCluster = oldDataValue as ICluster;
                        ICluster newInnerCluster = newDataValue as ICluster;

                        // Return all empty lists and check ArrayElement later in UpdateFixedSizeIfNeeded when type changes from Void
                        if (newDataValue != null && newInnerCluster == null)
                        {
                            // Any non-cluster value stops the scan; the search then returns no
                            // indices and false, and the caller checks the data sizes.
                            break;
                        }

                        if (GetChangedIndices(oldInnerCluster, newInnerCluster, out indices))
                        {
                            int[] innerIndices = indices;
                            indices = new int[innerIndices.Length + 1];
                            indices[0] = i;
                            innerIndices.CopyTo(indices, 1);
                            return true;
                        }
                    }
                }
                else
                {
                    // If newArray add one array at end with oldArray, we need to hanlde it same as other cases when one cluster (array) added
                    if (newArray.Length > oldArray.Length && oldArray.Length > 0)
                    {
                        ICluster innerOldCluster = oldArray.GetValue(oldArray.Length - 1) as ICluster;
                        ICluster innerNewCluster = newArray.GetValue(newArray.Length - 1) as ICluster;
                        int[] innerIndices;

                        if (GetChangedIndices(innerOldCluster, innerNewCluster, out innerIndices))
                        {
                            indices = new int[innerIndices.Length + 1];
                            indices[0] = newArray.Length - 1;
                            innerIndices.CopyTo(indices, 1);
                            return true;
                        }
                        else
                        {
                            // This returns empty indices, return true, check in caller. When cluster is added, array is dropped around.
                            indices = new int[0];
                            // A true result with no indices still tells the caller that the outer
                            // length changed.
                            return true;
                        }
                    }
                    else
                    {
                        // This returns empty indices, return true, check in caller. When cluster is added, array is dropped around.
                        indices = new int[0];
                        return true;
                    }
                }
            }

            indices = new int[0];
            return false;
        }

        /// <summary>
        /// The indices alternate between array index and cluster field index, for example [2,1,0]
        /// means cell 2, field 1, then inner cell 0.
        /// </summary>
        static bool GetChangedIndices(ICluster oldCluster, ICluster newCluster, out int[] indices)
        {
            if (oldCluster != null && newCluster != null && oldCluster.Count == newCluster.Count)
            {
                for (int i = 0; i < oldCluster.Count; i++)
                {
                    object oldFieldValue = oldCluster[i];
                    object newFieldValue = newCluster[i];
                    Array oldInnerArray = oldFieldValue as Array;
                    Array newInnerArray = newFieldValue as Array;

                    if (oldInnerArray != null && newInnerArray != null)
                    {
                        int[] innerIndices;
                        if (GetChangedIndices(oldInnerArray, newInnerArray, out innerIndices))
                        {
                            indices = new int[innerIndices.Length + 1];
                            indices[0] = i;
                            innerIndices.CopyTo(indices, 1);
                            return true;
                        }
                    }
                }
            }

            indices = new int[0];
            return false;
        }

        // Check if fixed size is matched to arrayData to update it.
        static void UpdateFixedSizeIfNeeded(ArrayLiteral literal, Array arrayData, int[] indices)
        {
            // Empty or missing data resets the fixed size to Empty instead of reading lengths from
            // it.
            if (arrayData == null || arrayData.Length == 0)
            {
                if (literal.IsFixedSize && literal.FixedSize != ArrayElementIndex.Empty)
                {
                    literal.FixedSize = ArrayElementIndex.Empty;
                }
                return;
            }

            if (literal.IsFixedSize && !CheckFixedSizeMatchArrayData(literal.FixedSize, arrayData))
            {
                // The new fixed size is taken from the data's actual lengths in each dimension,
                // for example data of 2 by 5 gives [2,5].
                int[] fixedSize = new int[arrayData.Rank];

                for (int i = 0; i < arrayData.Rank; i++)
                {
                    fixedSize[i] = arrayData.GetLength(i);
                }

                literal.FixedSize = new ArrayElementIndex(fixedSize);
            }

            // If there are inner array changes, get the Array literal in cluster cell where the change is, call this function recursively.
            // Indices[0] gives the index of cluster field. Indices[1] gives the index of Array in cluster.
            // If indices contains 2 or more items, there is an inner array change.
            var clusterLiteral = literal.ArrayElement as ClusterLiteral;
            if (clusterLiteral != null)
            {
                // At least a cell index and a field index are needed to find the inner array
                // literal; the rest of the indices are passed down in the recursive call.
                if (indices.Length >= 2)
                {
                    var cluster = arrayData.GetValue(indices[0]) as ICluster;

                    if (cluster != null)
                    {
                        var arrayValue = cluster[indices[1]] as Array;
                        var arrayLiteral = clusterLiteral.ChildrenInDataOrder.ElementAt(indices[1]) as ArrayLiteral;

                        if (arrayLiteral != null)
                        {
                            var innerIndices = new int[indices.Length - 2];
                            if (innerIndices.Length != 0)
                            {
                                Array.Copy(indices, 2, innerIndices, 0, innerIndices.Length);
                            }
                            UpdateFixedSizeIfNeeded(arrayLiteral, arrayValue, innerIndices);
                        }
                    }
                }
            }
        }

        static bool CheckFixedSizeMatchArrayData(ArrayElementIndex fixedSize, Array arrayData)
        {
            // A rank mismatch never matches, whatever the lengths are.
            if (fixedSize.Rank == arrayData.Rank)
            {
                for (int i = 0; i < arrayData.Rank; i++)
                {
                    if (fixedSize.IndexData[i] != arrayData.GetLength(i))
                    {
                        return false;
                    }
                }
            }
            else
            {
                return false;
            }

            return true;
        }
    }
}

/*
 * Keeps a NumericPointerModel's custom divisions consistent with its text-label settings as
 * transaction items pass through the rule. Execute hands each item to four handlers; each checks
 * the target element and property name and does nothing on a mismatch. Turning EnableTextLabels on
 * sets up default Min/Max divisions. Turning it off copies scale settings back from the first
 * division and then clears the list. While text labels and ShowEndPointsOnCustomDivisions are both
 * on, a change to a division's value or owner, or to the end-points flag itself, recomputes label
 * visibility so that only the smallest and largest values keep visible labels.
 */
using System.Linq;
using NationalInstruments.Controls.LabVIEW;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.SourceModel;
using NationalInstruments.MocCommon.SourceModel;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// BatchRuleFactory for CustomDivisionModelBatchRule
    /// </summary>
    [ExportBatchRuleFactory(typeof(FunctionDefinition), typeof(ControlDefinition))]
    public sealed class CustomDivisionModelBatchRuleFactory : BatchRuleFactory<CustomDivisionModelBatchRule>
    {
    }

    /// <summary>
    /// The batch rule for custom divisions, encapsulates some miscellaneous functionality
    /// to handle modifying the property of a <see cref="CustomDivisionModel"/> or the movement 
    /// of one onto an owner that requires attention.
    /// </summary>
    public class CustomDivisionModelBatchRule : BatchRule
    {
        protected override void Execute(TransactionItem item, IRuleExecuteContext context)
        {
            // Each handler does its own filtering, so every item is offered to all four.
            HandleCustomDivisionOwnerChanged(item);
            HandleCustomDivisionValueChanged(item);
            HandleShowEndPointsOnCustomDivisionsPropertyChanged(item);
            HandleNumericPointerEnableTextLabelsChanged(item);
        }

        private static void HandleNumericPointerEnableTextLabelsChanged(TransactionItem item)
        {
            var targetNumericPointerModel = item.TargetElement as NumericPointerModel;
            if (targetNumericPointerModel != null && item.PropertyName == NumericPointerModel.EnableTextLabelsName)
            {
                // Turning text labels on sets up the defaults and returns early, skipping the
                // clear at the end.
                if (targetNumericPointerModel.EnableTextLabels)
                {
                    CreateDefaultCustomDivisions(targetNumericPointerModel);
                    return;
                }
                else if (targetNumericPointerModel.ShowEndPointsOnCustomDivisions)
                {
                    targetNumericPointerModel.RangeLabelsVisibility = SMVisibility.Visible;
                    // First() needs at least one division. With end points shown, the scale's
                    // range labels are made visible and its major tick takes the first division's
                    // tick visibility, and the major divisions switch to a count mode of 2.
                    targetNumericPointerModel.MajorTickVisibility = targetNumericPointerModel.CustomDivisions.First().TickVisibility;
                    targetNumericPointerModel.MajorRangeDivisionsMode = RangeDivisionsMode.CreateCountMode(2);
                }
                else
                {
                    // Without end points, the scale's range labels and major ticks take the first
                    // division's visibility, so that look carries over once the divisions are
                    // gone.
                    var divisionToCopy = targetNumericPointerModel.CustomDivisions.First();
                    targetNumericPointerModel.RangeLabelsVisibility = divisionToCopy.LabelVisibility;
                    targetNumericPointerModel.MajorTickVisibility = divisionToCopy.TickVisibility;
                }
                // Must come after the copies above, which read from the first division before it
                // is removed.
                targetNumericPointerModel.ClearCustomDivisions();
            }
        }

        internal static void CreateDefaultCustomDivisions(NumericPointerModel numericModel)
        {
            // These scale settings are reset even when divisions already exist; only the creation
            // of default divisions is skipped.
            numericModel.ScaleKind = RangeScaleKind.Linear;
            numericModel.MajorTickVisibility = SMVisibility.Collapsed;
            numericModel.RangeLabelsVisibility = SMVisibility.Collapsed;

            if (numericModel.CustomDivisions.Any())
            {
                return;
            }

            // Example: an empty list ends up with "Min" at 0 and "Max" at 1, a range from 0 to 1,
            // and an Int32 value type.
            var minCustomDivison = numericModel.CreateCustomDivision();
            minCustomDivison.Label = "Min";
            minCustomDivison.Value = 0;
            numericModel.AddCustomDivision(minCustomDivison);

            var maxCustomDivison = numericModel.CreateCustomDivision();
            maxCustomDivison.Label = "Max";
            maxCustomDivison.Value = 1;
            numericModel.AddCustomDivision(maxCustomDivison);

            numericModel.Minimum = 0;
            numericModel.Maximum = 1;
            numericModel.ValueType = PFTypes.Int32;
        }

        private static void HandleShowEndPointsOnCustomDivisionsPropertyChanged(TransactionItem item)
        {
            var targetModel = item.TargetElement as NumericPointerModel;
            // Acts only when this flag itself changed and both flags are now true; turning end
            // points off leaves the current label visibility as it is.
            if (targetModel != null && item.PropertyName == NumericPointerModel.ShowEndPointsOnCustomDivisionsName
                && targetModel.EnableTextLabels && targetModel.ShowEndPointsOnCustomDivisions)
            {
                ShowEndPointsForCustomDivisions(targetModel);
            }
        }

        private static void HandleCustomDivisionValueChanged(TransactionItem item)
        {
            var targetModel = item.TargetElement as CustomDivisionModel;
            if (targetModel != null && item.PropertyName == CustomDivisionModel.ValueName)
            {
                // Recomputes only when the division belongs to a NumericPointerModel with both
                // text labels and end points turned on.
                var targetNumericPointerModel = targetModel.Owner as NumericPointerModel;
                if (targetNumericPointerModel != null && targetNumericPointerModel.EnableTextLabels
                    && targetNumericPointerModel.ShowEndPointsOnCustomDivisions)
                {
                    ShowEndPointsForCustomDivisions(targetNumericPointerModel);
                }
            }
        }

        private static void HandleCustomDivisionOwnerChanged(TransactionItem item)
        {
            var customDivision = item.TargetElement as CustomDivisionModel;
            var ownerComponentTransactionItem = item as OwnerComponentTransactionItem;
            if (customDivision != null && ownerComponentTransactionItem != null)
            {
                // AnyOwner from the owner transaction item supplies the numeric whose labels are
                // recomputed.
                var effectiveOwner = ownerComponentTransactionItem.AnyOwner as NumericPointerModel;
                if (effectiveOwner != null && effectiveOwner.EnableTextLabels
                    && effectiveOwner.ShowEndPointsOnCustomDivisions)
                {
                    ShowEndPointsForCustomDivisions(effectiveOwner);
                }
            }
        }

        /// <summary>
        /// Closes Compare&lt;T&gt; over a runtime type on request, so boxed values are compared by
        /// the descriptor for the numeric's value type.
        /// </summary>
        private static readonly IGenericMaker<System.Func<object, object, int?>> _compareMaker =
            GenericMemberUtility.CreateMethodMaker<object, object, int?>(() => Compare<object>(null, null));

        private static int? Compare<TValue>(TValue left, TValue right)
        {
            // The cast requires the descriptor for TValue to implement IOpComparison<TValue>; an
            // undefined left value returns null, which the caller treats as "not a new extreme".
            var comparisonDescriptor = (IOpComparison<TValue>)DataTypeDescriptors.GetDescriptorInstance<TValue>();
            if (!comparisonDescriptor.IsDefined(left))
            {
                return null;
            }
            return comparisonDescriptor.Compare(left, right);
        }

        private static void ShowEndPointsForCustomDivisions(NumericPointerModel model)
        {
            var customDivisions = model.CustomDivisions.ToArray();
            int numDivisions = customDivisions.Length;

            // both custom divisions are visible when there are exactly two
            if (numDivisions == 2)
            {
                foreach (var division in customDivisions)
                {
                    division.LabelVisibility = SMVisibility.Visible;
                }
                return;
            }
            
            // The comparer is made for the model's current value type, and the values are passed
            // to it as objects.
            var compareFunc = _compareMaker.Make(model.ValueType.ValriTorToRuntimeType());
            int maxIndex = 0;
            int minIndex = 0;
            // The first division starts as both minimum and maximum; with a single division the
            // loop never runs, so that division alone keeps a visible label.
            object maxValue = customDivisions.First().Value;
            object minValue = maxValue;

            for (int i = 1; i < numDivisions; i++)
            {
                int? diff = compareFunc(customDivisions[i].Value, maxValue);
                // The comparison is strict, so on ties the earliest division wins. Example: values
                // 3, 7, 7, 1 give maxIndex 1 and minIndex 3.
                if (diff != null && diff > 0)
                {
                    maxValue = customDivisions[i].Value;
                    maxIndex = i;
                }
                diff = compareFunc(customDivisions[i].Value, minValue);
                if (diff != null && diff < 0)
                {
                    minValue = customDivisions[i].Value;
                    minIndex = i;
                }
            }

            // When all values are equal, maxIndex and minIndex are both 0, so only one label stays
            // visible.
            customDivisions[maxIndex].LabelVisibility = SMVisibility.Visible;
            customDivisions[minIndex].LabelVisibility = SMVisibility.Visible;

            for (int i = 0; i < numDivisions; i++)
            {
                // Every other division is collapsed, including any that were visible before.
                if (i != maxIndex && i != minIndex)
                {
                    customDivisions[i].LabelVisibility = SMVisibility.Collapsed;
                }
            }
        }
    }
}

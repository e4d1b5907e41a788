using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.LabVIEW.Editor.Interfaces;
using NationalInstruments.LabVIEW.VI.SourceModel;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;

namespace NationalInstruments.Controls.LabVIEW.Design.Modeling
{
    /// <summary>
    /// This rule operates on a VirtualInstrument's collection of ModelTransactionItems and applies changes that are
    /// dependent on other ModelTransactionItems in the batch as a whole.
    /// </summary>
    [Export(typeof(ModelBatchRule))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ExportMetadata("ModelName", "VirtualInstrument")]
    public class ArrayViewerBatchRule : ModelBatchRule
    {
        private static readonly PropertyIdentifier _arrayRankIdentifier = new PropertyIdentifier("ArrayRank");
        private static readonly PropertyIdentifier _actualRowsIdentifier = new PropertyIdentifier("ActualRows");
        private static readonly PropertyIdentifier _acutalColumnsIdentifier = new PropertyIdentifier("AcutalColumns");

        /// <summary>
        /// Executes this rule with the specified item to update.
        /// </summary>
        /// <param name="transactions">The list of <see cref="TransactionItem"/>s to process.</param>
        /// <param name="context">The <see cref="TransactionContext"/> in which the transactions are operating.</param>
        /// <returns>
        /// A TransactionResultStatus indicating what actions were taken by the rule. The parent ModelTransaction
        /// uses this value to decide if subsequent rules need to be processed.
        /// </returns>
        public override TransactionResultStatus Execute(List<TransactionItem> transactions, TransactionContext context)
        {
            // Template children are removed before type and value changes are examined, so a
            // deleted element no longer counts as the viewer's template content when later steps
            // run.
            HandleTemplateVisualTreeRemoval(transactions);

            // The type-change result wins: if it is Succeeded it is returned even when
            // element-value handling reported nothing, otherwise the element-value result is
            // returned.
            var typeChangeStatus = HandleTypeChanges(transactions, context);

            // The template is refreshed after element types and dimensions have been updated, so
            // the regenerated template reflects the new type.
            HandleTemplateUpdates(transactions);
            var elementValueChangeStatus = HandleElementValueChanges(transactions, context);

            var result = typeChangeStatus == TransactionResultStatus.Succeeded ? typeChangeStatus : elementValueChangeStatus;
            return result;
        }

        private void HandleTemplateVisualTreeRemoval(List<TransactionItem> transactions)
        {
            // Only deletions whose parent was a data template matter; the ReferenceEquals check
            // below limits action to the template currently owned by the viewer.
            var templateChildDeletions = from t
                                         in transactions.OfType<ParentChildTransactionItem>()
                                         where t.TargetElement is XamlElement && t.AnyParent is DataTemplateProxy
                                         select t;
            foreach (var templateChildDeletion in templateChildDeletions)
            {
                var oldParentTemplate = templateChildDeletion.OldParent as DataTemplateProxy;
                if (oldParentTemplate != null)
                {
                    var arrayViewer = oldParentTemplate.OwningXamlElement as ArrayViewerProxy;
                    if (arrayViewer != null && ReferenceEquals(arrayViewer.ElementTemplateProxy, oldParentTemplate))
                    {
                        // The element of the array viewer should be removed. Perform that removal.
                        arrayViewer.RemoveElement();
                    }
                }
            }
        }

        private TransactionResultStatus HandleTypeChanges(List<TransactionItem> transactions, TransactionContext context)
        {
            TransactionResultStatus result = TransactionResultStatus.NoChange;

            // Changes made while a saved diagram is being parsed are skipped, so loading a file
            // never rewrites the element type.
            var dataTypeChanges = from t
                                    in transactions.OfType<PropertyTransactionItem>()
                                  where t.TargetElement is XamlElement &&
                                        context.ParentTransaction.GetTag("ParseTransaction") == null
                                  select t;

            foreach (var dataTypeChange in dataTypeChanges)
            {
                var targetElement = dataTypeChange.TargetElement as XamlElement;
                var parentTemplate = targetElement.Parent as DataTemplateProxy;
                if (parentTemplate != null)
                {
                    var arrayViewer = parentTemplate.OwningXamlElement as ArrayViewerProxy;
                    if (arrayViewer != null &&
                        ReferenceEquals(arrayViewer.ElementTemplateProxy, parentTemplate) &&
                        !targetElement.IsPureModel)
                    {
                        // If control is not PureModel
                        // Handle binding of arrayViewer's Value to changes in targetElement's Value path.
                        var valuePath = targetElement.PropertyBoundToValuePath();
                        if (valuePath != null)
                        {
                            // The element type follows the compiled type of whichever property is
                            // bound to the cell's Value path; a control with no such binding
                            // leaves ElementType unchanged.
                            var dataType = targetElement.GetPropertyIDataType(valuePath);
                            arrayViewer.ElementType = dataType.CompiledType;
                        }
                    }
                }
            }

            var moveNumericsBatchRule = from t
                                          in transactions.OfType<PropertyTransactionItem>()
                                        where t.TargetElement is DataItem
                                        select t;

            var propertyTransactionItems = moveNumericsBatchRule as IList<PropertyTransactionItem> ?? moveNumericsBatchRule.ToList();
            // The status from the template loop is discarded here; only the data-item DataType
            // changes decide the result.
            result = TransactionResultStatus.NoChange;

            foreach (var change in propertyTransactionItems)
            {
                // A null OldValue means the data item is getting its first type rather than
                // changing one, so there is nothing to swap.
                if (change.PropertyName != "DataType" || change.OldValue == null) continue;

                var changeResult = HandleDataItemDataTypeChange(change);
                if (changeResult == TransactionResultStatus.NoChange) continue;

                result = changeResult;
                // Stop at the first Succeeded so the default executor stays suppressed even if
                // later items would report something else.
                if (result == TransactionResultStatus.Succeeded) break;
            }

            return result;
        }

        private TransactionResultStatus HandleDataItemDataTypeChange(PropertyTransactionItem change)
        {
            // Both casts are assumed to succeed: the caller passes only DataType changes on
            // DataItem targets.
            var newDataType = change.NewValue as IDataType;
            var targetElement = change.TargetElement as DataItem;

            // If the data item has moved into or out of an array, swap the array viewer into its appropriate type
            if (newDataType.IsArray)
            {
                var elementType = newDataType.GetElementType();
                // Replacements are collected and applied after the binding loop, so replacing
                // elements does not alter the bindings being enumerated.
                var toReplace = new List<Tuple<ArrayViewerProxy, Type>>();
                foreach (var binding in targetElement.DPBindings())
                {
                    var arrayViewerProxy = binding.Control as ArrayViewerProxy;
                    if (arrayViewerProxy != null && binding.PropertyIdentifier.Name.Equals("Value"))
                    {
                        Type newControlType = null;
                        if (arrayViewerProxy.ElementVisual != null)
                        {
                            // Choose an appropriate visual for the column of the grid
                            var replace = arrayViewerProxy.ElementVisual as IProvidePropertyBindingBehavior;
                            DependencyPropertyInfo dependencyPropertyInfo;
                            if (replace != null &&
                                DataItemHelpers.TryGetDefaultDependencyProperty(arrayViewerProxy.ElementVisual, out dependencyPropertyInfo))
                            {
                                var propertyName = dependencyPropertyInfo.PropertyName.Name;
                                var propertyIdentifier = new PropertyIdentifier(propertyName);
                                // The new visual stays in the same control category as the current
                                // one, keyed on its default property and the array's element type.
                                newControlType = replace.GetControlTypeInCategory(propertyIdentifier, elementType);
                            }
                        }

                        if (newControlType != null &&
                            arrayViewerProxy.ElementVisual.ReflectedType != newControlType)
                        {
                            toReplace.Add(new Tuple<ArrayViewerProxy, Type>(arrayViewerProxy, newControlType));
                        }

                        // The dimension count is updated for every bound viewer, even when its
                        // element visual is kept.
                        arrayViewerProxy.NumDimensions = newDataType.GetArrayRank();
                    }
                }

                foreach (var t in toReplace)
                {
                    t.Item1.ReplaceElementWithType(t.Item2);
                }
            }
            else
            {
                foreach (var binding in targetElement.DPBindings())
                {
                    var arrayViewerProxy = binding.Control as ArrayViewerProxy;
                    if (arrayViewerProxy != null && binding.PropertyIdentifier.Name.Equals("Value"))
                    {
                        // We don't want the default executor to run as this would delete the arrayviewer
                        // as strong typing does not allow replacing a scalar with an array.
                        return TransactionResultStatus.Succeeded;
                    }
                }
            }

            return TransactionResultStatus.NoChange;
        }

        private void HandleTemplateUpdates(List<TransactionItem> transactions)
        {
            // If any transaction has a target or propery that indicates they are part of the visual tree of
            // a data template in an ArrayViewer, we want to refresh the generated data template.
            var arrayViewersToRefresh = new List<ArrayViewerProxy>();
            var dataTemplateChanges = from t
                                        in transactions.OfType<PropertyTransactionItem>()
                                      where t.TargetElement is DataTemplateProxy
                                      select t;

            foreach (var change in dataTemplateChanges)
            {
                var dataTemplateChange = change;
                var dataTemplate = dataTemplateChange.TargetElement as DataTemplateProxy;
                if (dataTemplate != null)
                {
                    var arrayViewer = dataTemplate.OwningXamlElement as ArrayViewerProxy;
                    if (arrayViewer != null && ReferenceEquals(arrayViewer.ElementTemplateProxy, dataTemplate))
                    {
                        arrayViewersToRefresh.Add(arrayViewer);
                    }
                }
            }

            // Refresh the element template of any array viewer where a change to its template has been observed.
            foreach (var arrayViewer in arrayViewersToRefresh.Distinct())
            {
                arrayViewer.RefreshElementTemplate();
            }
        }

        private TransactionResultStatus HandleElementValueChanges(List<TransactionItem> transactions, TransactionContext context)
        {
            var result = TransactionResultStatus.NoChange;
            var elementValueChange = (from t in transactions.OfType<PropertyExpressionSetTransactionItem>()
                                      where t.TargetElement is XamlElement &&
                                            context.ParentTransaction.GetTag("ParseTransaction") == null
                                      select t).ToArray();
            foreach (var propertyChange in elementValueChange)
            {
                var targetElement = propertyChange.TargetElement as XamlElement;
                var parentTemplate = targetElement.Parent as DataTemplateProxy;
                if (parentTemplate != null)
                {
                    var arrayViewer = parentTemplate.OwningXamlElement as ArrayViewerProxy;
                    if (arrayViewer != null &&
                        ReferenceEquals(arrayViewer.ElementTemplateProxy, parentTemplate) &&
                        !targetElement.IsPureModel)
                    {
                        string defaultProperty = null;
                        if (DataItemHelpers.TryGetDefaultDependencyProperty(targetElement, out DependencyPropertyInfo defaultPropertyInfo))
                        {
                            defaultProperty = defaultPropertyInfo.PropertyName.Name;
                        }
                        // If the default visual property is no longer driven by a binding to our cell's value path,
                        // revert the change through the arrayViewer's smarts.
                        if (propertyChange.Property.Name == defaultProperty)
                        {
                            var bindingExpression = targetElement.GetPropertyExpression(propertyChange.Property) as BindingExpression;
                            // Only a binding with no explicit source and the path "Value" counts
                            // as still driven by the cell; anything else, including no binding at
                            // all, is reverted.
                            if (bindingExpression == null ||
                                (bindingExpression.BindingSource != null || bindingExpression.Path != "Value"))
                            {
                                arrayViewer.RevertElementValueChange();
                                result = TransactionResultStatus.Succeeded;
                            }
                        }
                    }
                }
            }

            return result;
        }
    }
}

/*
 * Keeps legends and other elements bound to a graph (through an ItemsSource, Graph or
 * CursorsSource binding whose ElementName equals the graph's XamlName) in step with that graph
 * when a front-panel transaction batch deletes, moves, resizes or reparents it. Execute sorts the
 * batch: a plain add is accepted untouched, removals without additions go to legend removal, and
 * anything else drives legend moves from the property changes. Reparent handling runs after either
 * path. Bound elements are found by walking the front panel breadth-first, and the statuses of the
 * steps are merged by the transaction helper.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows.Controls;
using NationalInstruments.Controls.Graphs;
using NationalInstruments.LabVIEW.VI.SourceModel;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;

namespace NationalInstruments.Controls.LabVIEW.Design.Modeling
{
    /// <summary>
    /// A <see cref="ModelBatchRule"/> that detects that a graph is being moved or sized and checks to see if it has any legends.
    /// If it has a legend it will calculate the delta in top and left and apply that to the legend so that the legend stays
    /// in the same relative position to the graph.
    /// </summary>
    [Export(typeof(ModelBatchRule))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [System.ComponentModel.Composition.ExportMetadata("ModelName", "VirtualInstrument")]
    public class GraphBatchRule : ModelBatchRule
    {
        /// <summary>
        /// Shared, read-only identifiers: the Canvas attached properties give positions, and the
        /// actual sizes are read from the model during resize handling.
        /// </summary>
        private static readonly PropertyIdentifier _canvasTopPropIdentifier = new PropertyIdentifier("Top", typeof(Canvas));
        private static readonly PropertyIdentifier _canvasLeftPropIdentifier = new PropertyIdentifier("Left", typeof(Canvas));
        private static readonly PropertyIdentifier _heightPropIdentifier = new PropertyIdentifier("ActualHeight");
        private static readonly PropertyIdentifier _widthPropIdentifier = new PropertyIdentifier("ActualWidth");

        /// <inheritdoc />
        public override TransactionResultStatus Execute(System.Collections.Generic.List<TransactionItem> transactions, TransactionContext context)
        {
            // Each handler adds one status here, and they are merged into a single result at the
            // end.
            var results = new List<TransactionResultStatus>();

            // Only property changes feed the move/resize path; parent-child items are filtered
            // separately below.
            var propertyTransactions = transactions.OfType<PropertyTransactionItem>().ToList();

            // Only parent-child items on XAML elements whose AnyParent is a FrontPanel count
            // toward the plain-add check below.
            var parentChildTransactions = transactions.OfType<ParentChildTransactionItem>().Where(t => t.TargetElement is XamlElement && t.AnyParent is FrontPanel).ToList();

            // These two queries are lazy and are re-enumerated by each Count() call.
            var removedTransactions = transactions.OfType<ParentChildTransactionItem>().Where(t => t.ChangeType == ParentChildChangeType.Removed);
            var addedTransactions = transactions.OfType<ParentChildTransactionItem>().Where(t => t.ChangeType == ParentChildChangeType.Added);

            // If the graph (or the rest of the hierarchy going up) is added then this should be ignored since it's been added
            // with the Canvas.Left set so it should be ok and don't want to move the legend below.
            if (parentChildTransactions.Count == 2 && (parentChildTransactions[0].TargetElement == parentChildTransactions[1].TargetElement && parentChildTransactions[0].NewParent == null && parentChildTransactions[1].OldParent == null))
            {
                // Returning here skips deletion, move and reparent handling, so a legend is never
                // shifted for this batch.
                return TransactionResultStatus.Processed;
            }

            //  It seems when a graph is deleted that it goes to Delete mode
            if (removedTransactions.Count() > 0 && addedTransactions.Count() == 0)
            {
                // With removals and no additions, the property changes in the batch are not used
                // to move legends.
                results.Add(HandleGraphDeletion(transactions, context));
            }
            else
            {
                // Also reached by batches with no parent-child items at all, such as a plain drag
                // or resize.
                results.Add(HandleGraphMoveResize(propertyTransactions, context));
            }
            // Runs after both branches, so a reparented graph's legends are realigned even after a
            // move pass.
            results.Add(HandleGraphParentChange(transactions));

            return context.TransactionHelper.GetEffectiveResult(results);
        }

        /// <summary>
        /// Handles graphs whose parent changed (Moved): each bound legend is placed at its old
        /// offset from the graph's new position and added to the graph's new parent. Example: graph
        /// Left 100 to 300, legend old Left 120, so the offset is 20 and the legend's Left becomes
        /// 320.
        /// </summary>
        private TransactionResultStatus HandleGraphParentChange(List<TransactionItem> transactions)
        {
            // All items targeting a graph; the query is lazy and is enumerated again by each use
            // below.
            var graphTransactions = transactions.Where(t => t.TargetElement is GraphModelElement);
            if (graphTransactions.Any())
            {
                // assume there is one for each
                var leftTrans = graphTransactions.OfType<PropertyTransactionItem>().Where(t => t.PropertyName == "Canvas.Left").FirstOrDefault();
                // Only the first Left and Top changes are taken, so with several graphs in one
                // batch every graph uses these same values.
                var topTrans = graphTransactions.OfType<PropertyTransactionItem>().Where(t => t.PropertyName == "Canvas.Top").FirstOrDefault();
                // Nothing to do unless a graph itself changed parent.
                if (graphTransactions.OfType<ParentChildTransactionItem>().Count() > 0)
                {
                    foreach (var t3 in graphTransactions.OfType<ParentChildTransactionItem>())
                    {
                        // Cannot yield null, because graphTransactions holds only graph targets.
                        var model = t3.TargetElement as GraphModelElement;
                        // Only reparenting counts, and only when the graph still has a parent
                        // afterwards to receive the legend.
                        if (model.Parent != null && t3.ChangeType == ParentChildChangeType.Moved)
                        {
                            // The VI is resolved from this parent-child item, falling back to its
                            // old parent.
                            var legends = GetGraphLegends(model, t3);
                            foreach (var legend in legends)
                            {
                                // The legend's old position comes from its own transaction in the
                                // same batch; without one, that axis is left unchanged.
                                var l1 = transactions.OfType<PropertyTransactionItem>().Where(t => t.PropertyName == "Canvas.Left" &&
                                                                                                    object.ReferenceEquals(t.TargetElement, legend)).FirstOrDefault();
                                var t1 = transactions.OfType<PropertyTransactionItem>().Where(t => t.PropertyName == "Canvas.Top" &&
                                                                                                   object.ReferenceEquals(t.TargetElement, legend)).FirstOrDefault();
                                // Both the legend's and the graph's Left changes are needed to
                                // compute the offset.
                                if (l1 != null && leftTrans != null)
                                {
                                    // Offset measured between the old positions, then applied to
                                    // the graph's new Left.
                                    var diff = (double)l1.OldValue - (double)leftTrans.OldValue;
                                    legend.SetValueProperty(_canvasLeftPropIdentifier, (double)leftTrans.NewValue + diff);
                                }

                                // Same rule for the vertical axis, using Canvas.Top.
                                if (t1 != null && topTrans != null)
                                {
                                    var diff = (double)t1.OldValue - (double)topTrans.OldValue;
                                    legend.SetValueProperty(_canvasTopPropIdentifier, (double)topTrans.NewValue + diff);
                                }


                                // Guards against adding the legend twice when it is already under
                                // the graph's new parent.
                                if (!model.Parent.Children.Contains(legend))
                                {
                                    model.Parent.Children.Add(legend);
                                }
                            }
                        }
                    }
                }
            }

            return TransactionResultStatus.Processed;
        }

        /// <summary>
        /// Each Removed parent-child item whose target is a graph triggers removal of every element
        /// bound to that graph.
        /// </summary>
        private TransactionResultStatus HandleGraphDeletion(List<TransactionItem> transactions, TransactionContext context)
        {
              // find all legends associated with this graph and remove
              foreach (var transaction in transactions)
              {
                  var t3 = transaction as ParentChildTransactionItem;
                  var model = transaction.TargetElement as GraphModelElement;
                  if (model != null && t3 != null && t3.ChangeType == ParentChildChangeType.Removed)
                  {
                      // The item is passed on so the VI can still be found through the old parent
                      // once the graph is detached.
                      RemoveLegend(model, transaction);
                  }
              }

            return TransactionResultStatus.Processed;
        }

        /// <summary>
        /// Removes each element bound to the graph from its own parent after clearing its bindings;
        /// the bound elements are gathered into a list before any removal starts.
        /// </summary>
        private void RemoveLegend(GraphModelElement graphModel, TransactionItem item)
        {
            // For a removed graph the target no longer leads to the VI, so lookup falls back to
            // the old parent.
            VirtualInstrument vi = GetVirtualInstrument(item);
            FrontPanel fp = vi.FrontPanel;

            List<Element> elements = new List<Element>();

            // Collect all legends
            foreach (var leg in GetGraphLegends(graphModel, item))
            {
                elements.Add(leg);
            }
            
            // get rid of binding and remove legend
            foreach (var element in elements)
            {
                // Bindings are cleared before the legend is taken off its parent, so no
                // binding is left pointing at the removed graph.
                var legendElement = (XamlElement)element;
                vi.BindingManager.ClearBindings(legendElement);
                // The legend is removed from its own parent, which need not be the graph's parent.
                legendElement.Parent.Children.Remove(legendElement);
            }
        }

        /// <summary>
        /// An empty list returns Processed at once without searching for the front panel.
        /// </summary>
        private TransactionResultStatus HandleGraphMoveResize(List<PropertyTransactionItem> propertyTransactions, TransactionContext context)
        {
            if (propertyTransactions.Count == 0)
            {
                return TransactionResultStatus.Processed;
            }

            MoveLegends(propertyTransactions);

            return TransactionResultStatus.Processed;
        }

        /// <summary>
        /// Groups property changes by graph and computes the Left, Top, Width and Height deltas.
        /// With no size change, bound legends are shifted by the same offset. With a size change, a
        /// legend follows the edge that moved, depending on which half of the graph its centre is
        /// in.
        /// </summary>
        private void MoveLegends(List<PropertyTransactionItem> allTransactions)
        {
            // get them grouped by element
            var groupedTransactions = from t in allTransactions
                                      where t.TargetElement is GraphModelElement
                                      group t by t.TargetElement as Element;

            // The VI and front panel are looked up once, from the first group's first item, and
            // reused for every graph in the batch.
            VirtualInstrument vi = null;
            FrontPanel fp = null;

            // Get the FrontPanel while we are here to avoid going up the heirarchy for each legend
            if (groupedTransactions.Count() > 0)
            {
                var firstGroup = groupedTransactions.FirstOrDefault();
                if (firstGroup != null && firstGroup.Count() > 0)
                {
                    vi = GetVirtualInstrument(firstGroup.FirstOrDefault());

                    if (vi != null)
                    {
                        fp = vi.FrontPanel;
                    }
                }
            }
            else
            {
                // No graph property changed, so no legend needs moving.
                return;
            }

            // Without a front panel there is nothing to search for legends.
            if (fp == null)
            {
                return;
            }

            foreach (var group in groupedTransactions)
            {
                // the graph we are dealing with
                // get all the transactions
                var left = group.Where(t => t.PropertyName == "Canvas.Left").FirstOrDefault();
                var top = group.Where(t => t.PropertyName == "Canvas.Top").FirstOrDefault();
                var width = group.Where(t => t.PropertyName == "Width").FirstOrDefault();
                var height = group.Where(t => t.PropertyName == "Height").FirstOrDefault();

                // The key is always a graph, because of the where clause in the grouping.
                var model = (GraphModelElement)group.Key;

                // A property with no transaction leaves its delta at 0. Example: Left 100 to 150
                // gives deltaLeft 50.
                double deltaLeft = 0.0;
                double deltaTop = 0.0;
                double deltaWidth = 0.0;
                double deltaHeight = 0.0;

                if (left != null)
                {
                    deltaLeft = (double)left.NewValue - (double)left.OldValue;
                }
                if (top != null)
                {
                    deltaTop = (double)top.NewValue - (double)top.OldValue;
                }
                if (width != null)
                {
                    deltaWidth = (double)width.NewValue - (double)width.OldValue;
                }
                if (height != null)
                {
                    deltaHeight = (double)height.NewValue - (double)height.OldValue;
                }

                // A NaN or infinite old or new value makes the delta non-finite; that graph is
                // skipped instead of pushing legends to an invalid position.
                if (double.IsNaN(deltaLeft) || double.IsInfinity(deltaLeft) ||
                    double.IsNaN(deltaTop) || double.IsInfinity(deltaTop) ||
                    double.IsNaN(deltaWidth) || double.IsInfinity(deltaWidth) ||
                    double.IsNaN(deltaHeight) || double.IsInfinity(deltaHeight))
                {
                    continue;
                }
                // The whole front panel is walked once for each graph group.
                foreach (var element in fp.GetDescendantsBreadthFirst())
                {
                    var possibleLegendModel = element as XamlElement;
                    if (possibleLegendModel != null)
                    {
                        // Same binding lookup order as GetGraphLegends: ItemsSource first, then
                        // Graph, then CursorsSource.
                        var markup = possibleLegendModel.GetPropertyExpression(new PropertyIdentifier("ItemsSource")) as MarkupExtensionExpression;

                        if (markup == null)
                        {
                            // XYGraph
                            markup = possibleLegendModel.GetPropertyExpression(new PropertyIdentifier("Graph")) as MarkupExtensionExpression;
                        }

                        if (markup == null)
                        {
                            // Cursor implementation class
                            markup = possibleLegendModel.GetPropertyExpression(new PropertyIdentifier("CursorsSource")) as MarkupExtensionExpression;
                        }

                        if (markup != null)
                        {
                            var expression = markup.Expression;
                            // Only elements whose binding names this graph are adjusted.
                            if ((string)expression.Properties["ElementName"] == model.XamlName)
                            {
                                // Check if the legend itself has been moved recently and skip it if it has
                                var tLeft = allTransactions.OfType<PropertyTransactionItem>().FirstOrDefault(item => 
                                    object.ReferenceEquals(item.TargetElement, possibleLegendModel) &&
                                    (item.PropertyName == "Canvas.Top" || item.PropertyName == "Canvas.Left"));
                                // A legend that has its own Top or Left change in this batch was
                                // moved together with the graph, so it keeps that position.
                                if (tLeft == null)
                                {
                                    // is it a move or a size change
                                    if (deltaHeight == 0.0 && deltaWidth == 0.0)
                                    {
                                        // move
                                        if (deltaTop != 0.0)
                                        {
                                            // Pure move: for example, legend Top 40 with deltaTop
                                            // 10 becomes 50.
                                            var oldValue = (double)possibleLegendModel.GetValueProperty(_canvasTopPropIdentifier);
                                            possibleLegendModel.SetValueProperty(_canvasTopPropIdentifier, (oldValue + deltaTop));
                                        }
                                        if (deltaLeft != 0.0)
                                        {
                                            var oldValue = (double)possibleLegendModel.GetValueProperty(_canvasLeftPropIdentifier);
                                            possibleLegendModel.SetValueProperty(_canvasLeftPropIdentifier, (oldValue + deltaLeft));
                                        }
                                    }
                                    else
                                    {
                                        // size
                                        if (deltaHeight != 0.0)
                                        {
                                            // Dragging the top edge changes both Top and Height,
                                            // while dragging the bottom edge changes only Height;
                                            // the branches below tell these apart by deltaTop.
                                            var legendTop = (double)possibleLegendModel.GetValueProperty(_canvasTopPropIdentifier);
                                            var legendHeight = (double)possibleLegendModel.GetValueProperty(_heightPropIdentifier);
                                            var graphTop = (double)model.GetValueProperty(_canvasTopPropIdentifier);
                                            var graphHeight = (double)model.GetValueProperty(_heightPropIdentifier);

                                            if (deltaTop != 0.0)
                                            {
                                                // top and height are non-null here because both
                                                // deltas are non-zero. Example: graph old Top 100
                                                // and Height 200 give centre 200; a legend at Top 50
                                                // with Height 20 has centre 60, which is above it,
                                                // so with deltaTop -30 it moves to Top 20.
                                                if (legendTop + (legendHeight / 2.0) < ((double)top.OldValue + ((double)height.OldValue / 2.0)))
                                                {
                                                    // on top half
                                                    possibleLegendModel.SetValueProperty(_canvasTopPropIdentifier, (legendTop + deltaTop));
                                                }
                                            }
                                            else
                                            {
                                                // on bottom half
                                                if (legendTop + (legendHeight / 2.0) > (graphTop + ((double)height.OldValue / 2.0)))
                                                {
                                                    // A legend whose centre is below the graph's current
                                                    // Top plus half its old height follows the bottom
                                                    // edge. Example: graph Top 100, old Height 200,
                                                    // threshold 200; a legend centred at 320 moves down
                                                    // by deltaHeight 50.
                                                    possibleLegendModel.SetValueProperty(_canvasTopPropIdentifier, (legendTop + deltaHeight));
                                                }
                                            }
                                        }
                                        // Horizontal counterpart: dragging the left edge changes
                                        // Left and Width, while dragging the right edge changes
                                        // only Width.
                                        if (deltaWidth != 0.0)
                                        {
                                            var legendLeft = (double)possibleLegendModel.GetValueProperty(_canvasLeftPropIdentifier);
                                            var legendWidth = (double)possibleLegendModel.GetValueProperty(_widthPropIdentifier);
                                            var graphLeft = (double)model.GetValueProperty(_canvasLeftPropIdentifier);
                                            var graphWidth = (double)model.GetValueProperty(_widthPropIdentifier);

                                            if (deltaLeft != 0.0)
                                            {
                                                // left and width are non-null here because both
                                                // deltas are non-zero; a legend centred left of the
                                                // graph's old centre follows the left edge by
                                                // deltaLeft.
                                                if (legendLeft + (legendWidth / 2.0) < ((double)left.OldValue + ((double)width.OldValue / 2.0)))
                                                {
                                                    // on left half
                                                    possibleLegendModel.SetValueProperty(_canvasLeftPropIdentifier, (legendLeft + deltaLeft));
                                                }
                                            }
                                            else
                                            {
                                                // on right half
                                                if (legendLeft + (legendWidth / 2.0) > (graphLeft + ((double)width.OldValue / 2.0)))
                                                {
                                                    // A legend centred right of the graph's current Left
                                                    // plus half its old width follows the right edge by
                                                    // deltaWidth. Example: Left 0, old Width 400,
                                                    // threshold 200; a legend centred at 380 with
                                                    // deltaWidth 60 moves 60 to the right.
                                                    possibleLegendModel.SetValueProperty(_canvasLeftPropIdentifier, (legendLeft + deltaWidth));
                                                }
                                            }
                                        }

                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns every XAML element on the VI's front panel whose binding names this graph, in
        /// breadth-first order; the list is empty when none match.
        /// </summary>
        private static IEnumerable<XamlElement> GetGraphLegends(GraphModelElement graphModel, TransactionItem item)
        {
            VirtualInstrument vi = GetVirtualInstrument(item);
            List<XamlElement> legends = new List<XamlElement>();

            // Collect all legends
            foreach (Element iterElement in vi.FrontPanel.GetDescendantsBreadthFirst())
            {
                var possibleLegendModel = iterElement as XamlElement;
                if (possibleLegendModel != null)
                {
                    var markup = possibleLegendModel.GetPropertyExpression(new PropertyIdentifier("ItemsSource")) as MarkupExtensionExpression;

                    if (markup == null)
                    {
                        // XYGraph
                        markup = possibleLegendModel.GetPropertyExpression(new PropertyIdentifier("Graph")) as MarkupExtensionExpression;
                    }

                    if (markup == null)
                    {
                        // Cursor implementation class
                        markup = possibleLegendModel.GetPropertyExpression(new PropertyIdentifier("CursorsSource")) as MarkupExtensionExpression;
                    }

                    if (markup != null)
                    {
                        var expression = markup.Expression;
                        // The match is a string comparison of the binding's ElementName with the
                        // graph's XamlName.
                        if ((string)expression.Properties["ElementName"] == graphModel.XamlName)
                        {
                            legends.Add(possibleLegendModel);
                        }
                    }
                }
            }

            return legends;
        }

        /// <summary>
        /// Finds the VI from the transaction's target element, falling back to the old parent for
        /// parent-child items; the result can still be null.
        /// </summary>
        private static VirtualInstrument GetVirtualInstrument(TransactionItem transaction)
        {
            VirtualInstrument vi = null;

            // A target that is not an Element is passed on as null.
            vi = VirtualInstrument.GetVirtualInstrument(transaction.TargetElement as Element);

            if (vi != null)
            {
                return vi;
            }

            // check if parent change as the Vi Models have probably been removed
            ParentChildTransactionItem pci = transaction as ParentChildTransactionItem;
            if (pci != null)
            {
                // A detached element no longer leads to the VI, but its old parent still can.
                vi = VirtualInstrument.GetVirtualInstrument(pci.OldParent);

                if (vi != null)
                {
                    return vi;
                }
            }

            // Reached only when neither the target nor the old parent leads to a VI, so this
            // returns null.
            return vi;
        }


    }

}

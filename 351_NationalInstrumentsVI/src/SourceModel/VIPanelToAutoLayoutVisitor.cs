/*
 * Turns a VI front panel into an auto-layout graph. It adds a node for each visual model except
 * labels and graph followers, and records each model-to-node pair in Context.NodeMapping. A docked
 * label or graph follower instead enlarges its owner's node to cover it, and the owner-to-item
 * offset is stored in Context.NodeConsumptionInformation. AutoLayoutToVIPanelVisitor later reads
 * that offset to place the item again after layout.
 */
using NationalInstruments.SourceModel;
using System;
using System.Linq;
using NationalInstruments.AutoLayout;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>Represents a visitor which visits a <see cref="VisualModel"/> tree to convert it into an <see cref="AutoLayoutGraph"/></summary>
    public class VIPanelToAutoLayoutVisitor : SourceModelPanelToAutoLayoutVisitor
    {
        /// <inheritdoc/>
        protected override void VisitContainerControl(LayoutControlModel containerControl)
        {
            // Menus are left out of the graph, so no nodes exist for them or their contents.
            if(!(containerControl is NationalInstruments.PanelCommon.SourceModel.MenuModel))
            {
                base.VisitContainerControl(containerControl);
            }
        }

        /// <inheritdoc/>
        protected override void VisitContainerControlChildren(LayoutControlModel containerControl)
        {
            if (containerControl is LVTabControlModel tabEnvelope)
            {
                foreach (LVTabItemModel tab in tabEnvelope.Tabs)
                {
                    // Only the first canvas of each tab is entered. The tab item itself gets no
                    // node through this path.
                    CanvasModel canvas = tab.Children.OfType<CanvasModel>().FirstOrDefault();
                    if (canvas != null)
                    {
                        base.VisitContainerControlChildren(canvas);
                    }
                }
            }
            else
            {
                base.VisitContainerControlChildren(containerControl);
            }


        }

        /// <inheritdoc/>
        protected override bool VisitNodeCore(VisualModel visualModel)
        {
            if (!(visualModel is NationalInstruments.PanelCommon.SourceModel.LabelModel) && !(visualModel is NationalInstruments.Controls.SourceModel.GraphFollowerModel) && visualModel != null) //LogModelRange control has Graph as output with logrange control as its label owner which should be ignored for creation of node.
            {
                // Each node is keyed by the model's identifier string and starts with the model's
                // current bounds.
                TerminalNode node = CurrentLayoutGraph.AddNode(visualModel.Identifier.IdToString());
                node.Bounds = visualModel.Bounds;
                Context.AddNodeMap(visualModel, node);
            }

            return true;
        }

        /// <inheritdoc/>
        protected override void HandleConsumable(IViewElement item)
        {
            VisualModel dockedItem = item as VisualModel;
            VisualModel owner = ConsumptionHelper.GetOwner(dockedItem);

            if (owner != null && dockedItem != null)
            {
                TerminalNode node;
                // When the owner has no node, such as when it sits in a skipped menu, the docked
                // item is ignored.
                Context.NodeMapping.TryGetValue(owner, out node);

                if (node != null)
                {
                    SMRect nodeBounds = node.Bounds;
                    // Growing the owner's node to cover the docked item makes layout reserve room
                    // for both. For example, an owner at (100,50,80x40) joined with a label at
                    // (100,30,40x15) gives (100,30,80x60).
                    nodeBounds.Union(dockedItem.Bounds);
                    node.Bounds = nodeBounds;

                    // The offset is owner top-left minus docked top-left, so (0,20) in the example
                    // above.
                    Context.NodeConsumptionInformation.Add(new Tuple<VisualModel, VisualModel, SMPoint>(owner, dockedItem, owner.Bounds.TopLeft() - dockedItem.Bounds.TopLeft()));
                }
            }
        }
    }
}

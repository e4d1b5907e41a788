/*
 * Copies auto-layout results back onto a VI panel's visual models, walking the tree exactly as
 * VIPanelToAutoLayoutVisitor does. Each model other than labels and graph followers takes its
 * position from its node in Context.NodeMapping. Docked items are then placed from their owner's
 * node using offsets in Context.NodeConsumptionInformation. Both collections must already hold
 * entries for these same models, as that earlier pass records them.
 */
using NationalInstruments.SourceModel;
using System;
using System.Linq;
using NationalInstruments.AutoLayout;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.PanelCommon.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>Represents a visitor which visits an <see cref="AutoLayoutGraph"/> tree to convert it into an <see cref="VisualModel"/></summary>
    public class AutoLayoutToVIPanelVisitor : SourceModelAutoLayoutToPanelVisitor
    {
        /// <inheritdoc/>
        protected override void VisitContainerControl(LayoutControlModel containerControl)
        {
            // Menus get no layout node in the panel-to-layout pass, so they are skipped here too,
            // and no lookup is attempted for them.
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
                    // Only the first canvas of each tab is walked, and a tab without one
                    // contributes nothing, mirroring how the nodes were created.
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
                TerminalNode node = Context.NodeMapping[visualModel];

                // Only X and Y come from the node. Width and height stay the model's own, because
                // the node may have been enlarged to take in docked labels.
                visualModel.Bounds = new SMRect(node.Bounds.X, node.Bounds.Y, visualModel.Width, visualModel.Height);
            }

            return true;
        }

        /// <inheritdoc/>
        protected override void HandleConsumable(IViewElement item)
        {
            VisualModel dockedItem = item as VisualModel;
            VisualModel owner = ConsumptionHelper.GetOwner(dockedItem);

            TerminalNode node;
            if (owner != null && dockedItem != null && Context.NodeMapping.TryGetValue(owner, out node))
            {
                Tuple<VisualModel, VisualModel, SMPoint> info =
                    Context.NodeConsumptionInformation.FirstOrDefault(n => n.Item1 == owner && n.Item2 == dockedItem);
                // With no recorded entry the offset is zero, so the docked item lands on the
                // node's top-left corner.
                SMPoint heightPadding = info == null ? SMPoint.Empty : info.Item3;
                SMRect ownerBounds = node.Bounds;
                SMRect bounds = dockedItem.Bounds;

                // The stored offset is owner top-left minus docked top-left. For example, with
                // offset (0,20) and the node at (200,130) the label goes to (200,110), and a node
                // height of 60 gives the owner a height of 60-20=40.
                bounds.X = ownerBounds.Left - heightPadding.X;
                bounds.Y = ownerBounds.Top - heightPadding.Y;
                dockedItem.Bounds = bounds;

                owner.Height = node.Bounds.Height - heightPadding.Y;
            }
        }
    }
}

using System;
using System.Linq;
using Core = NationalInstruments.Core;
using AutoLayout = NationalInstruments.AutoLayout;
using Controls = NationalInstruments.Controls;
using PanelCommon = NationalInstruments.PanelCommon;
using VisualModel = NationalInstruments.SourceModel.VisualModel;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Factory for VI panel auto layout facade service.
    /// </summary>
    [NationalInstruments.SourceModel.Envoys.ExportEnvoyServiceFactory(typeof(NationalInstruments.SourceModel.IPanelAutoLayoutFacade))]
    [NationalInstruments.SourceModel.Envoys.BindsToModelDefinitionType("NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument")]
    public class VIPanelAutoLayoutFacadeFactory : NationalInstruments.SourceModel.Envoys.EnvoyServiceFactory, NationalInstruments.SourceModel.IPanelAutoLayoutFacadeFactory
    {
        /// <summary>
        /// Creates a new VI panel auto layout facade service.
        /// </summary>
        /// <returns>A new VI panel auto layout facade service.</returns>
        protected override NationalInstruments.SourceModel.Envoys.EnvoyService CreateService()
        {
            return new VIPanelAutoLayoutFacade();
        }

        /// <summary>
        /// Creates a new VI panel auto layout facade.
        /// </summary>
        /// <returns>A new VI panel auto layout facade.</returns>
        public NationalInstruments.SourceModel.IPanelAutoLayoutFacade CreateFacade()
        {
            return new VIPanelAutoLayoutFacade();
        }
    }

    /// <summary>
    /// Facade that defines how to make panel auto layout calls to the AutoLayout engine
    /// </summary>
    public class VIPanelAutoLayoutFacade : NationalInstruments.SourceModel.SourceModelPanelLayoutFacade
    {
        /// <summary>
        /// Gets the Panel To AutoLayout Mapper Visitor
        /// </summary>
        protected override NationalInstruments.SourceModel.SourceModelPanelToAutoLayoutVisitor PanelToAutoLayoutMapperVisitor
        {
            get { return new VIPanelToAutoLayoutVisitor(); }
        }

        /// <summary>
        /// Gets the AutoLayout To Panel Mapper Visitor.
        /// </summary>
        protected override NationalInstruments.SourceModel.SourceModelAutoLayoutToPanelVisitor AutoLayoutToPanelMapperVisitor
        {
            get { return new AutoLayoutToVIPanelVisitor(); }
        }

    }

    /// <summary>
    /// Implements the panel to auto layout mapping rules
    /// </summary>
    public class VIPanelToAutoLayoutVisitor : NationalInstruments.SourceModel.SourceModelPanelToAutoLayoutVisitor
    {
        /// <summary>
        /// Visits the control.
        /// </summary>
        /// <param name="containerControl">The control.</param>
        protected override void VisitContainerControl(NationalInstruments.SourceModel.LayoutControlModel containerControl)
        {
            // Menus are skipped as containers because their size and location are not
            // user-editable.
            if (!(containerControl is PanelCommon.SourceModel.MenuModel))
            {
                // User can't change menu size/location. So There's no need to consider Menu as container control
                base.VisitContainerControl(containerControl);
            }
        }

        /// <summary>
        /// Visits the container control children.
        /// </summary>
        /// <param name="containerControl">The container control.</param>
        protected override void VisitContainerControlChildren(NationalInstruments.SourceModel.LayoutControlModel containerControl)
        {
            // For tab controls only visit the children of each page's Canvas, since the Canvas is the only thing
            // from a page that we consider during panel auto layout facade
            Controls.SourceModel.LVTabControlModel tabControl = containerControl as Controls.SourceModel.LVTabControlModel;
            // Tab controls contribute only the children of each page's first canvas; pages without
            // a canvas add nothing.
            if (tabControl != null)
            {
                foreach(Controls.SourceModel.LVTabItemModel tab in tabControl.Tabs)
                {
                    NationalInstruments.SourceModel.CanvasModel canvas = (from child in tab.Children where child is NationalInstruments.SourceModel.CanvasModel 
                                                            select child).FirstOrDefault() as NationalInstruments.SourceModel.CanvasModel;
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

        /// <summary>
        /// Visits the node.
        /// </summary>
        /// <param name="visualModel">The visual model.</param>
        /// <returns>Always true.</returns>
        protected override bool VisitNodeCore(VisualModel visualModel)
        {
            //We ignore all panel labels + graphfollowers since they are handled differently by the VI and cause problems with autolayout
            if (!(visualModel is PanelCommon.SourceModel.LabelModel || visualModel is Controls.SourceModel.GraphFollowerModel) && visualModel != null)
            {
                AutoLayout.TerminalNode node = CurrentLayoutGraph.AddNode(visualModel.Identifier.IdToString());
                node.Bounds = visualModel.Bounds;
                Context.AddNodeMap(visualModel, node);
            }

            return true;
        }

        /// <summary>
        /// Handles the consumable/owner situation for when the consumable can be contained within the owner's SourceModelBounds
        /// </summary>
        /// <param name="item">Consumable/owner to handle</param>
        protected override void HandleConsumable(NationalInstruments.SourceModel.IViewElement item)
        {
            var consumable = item as VisualModel;

            var owner = ConsumptionHelper.GetOwner(consumable);
            if(owner != null && consumable != null)
            {
                AutoLayout.TerminalNode node;
                // The owner may have no node, for example when it was skipped above, in which case
                // the consumable is left unmapped.
                Context.NodeMapping.TryGetValue(owner, out node);
                if (node != null)
                {
                    //Union the bounds so that the consumable and owner are anchored to the same point
                    Core.SMRect bounds = node.Bounds;
                    // Example: owner at (10,10,20,20) and consumable at (0,5,10,10) union to
                    // (0,5,30,25), so both move as one node.
                    bounds.Union(consumable.Bounds);
                    node.Bounds = bounds;

                    //Adjust the mapping to keep track of the difference in the position
                    Context.NodeConsumptionInformation.Add(new Tuple<VisualModel, VisualModel, Core.SMPoint>(owner, consumable,
                                                                                                                owner.Bounds.TopLeft() - consumable.Bounds.TopLeft()));
                }
            }
        }
    }
}

/*
 * Gives the panel layout tool drag behaviour based on the panel layout services. While a drag is
 * in progress, UpdateMovementStateDuringMove asks the layout service for an insertion edge at the
 * pointer. It then draws that edge on the tool as an insertion line and hover-selects the controls
 * along it, or clears both when there is no edge. On drop, ChangeParentsToFirstAvailableParent
 * removes the line, asks the service to create layout containers at the drop point and moves each
 * control into its new container. It uses the base behaviour when the target is not a layout
 * control or no containers are created.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
namespace NationalInstruments.PanelCommon.Design
{
  /// <summary>
  /// Implements move operations for <see cref="T:NationalInstruments.PanelCommon.Design.PanelLayoutToolViewModel" />.
  /// </summary>
  public class PanelLayoutMovementHelper : MovementHelper
  {
    private readonly PanelLayoutToolViewModel _panelLayoutTool;
    public PanelLayoutMovementHelper(
      PanelLayoutToolViewModel panelLayoutTool,
      DesignerEditControlViewModel editControl,
      MovementOptions options)
      : base(editControl, options)
    {
      this._panelLayoutTool = panelLayoutTool;
    }
    protected override bool ShouldAttemptToChangeParentToFirstAvailableParent(
      ReparentingInformation anchor)
    {
      MovementOptions options = this.Options;
      // Reparenting by the first available parent needs both the move options to allow interactive
      // reparenting and the anchor element to be reparentable.
      if (!options.AllowInteractiveReparenting)
        return false;
      return anchor.Reparentable;
    }
    /// <summary>
    /// Gets the index of the view model in its parent's collection based on the state of the move operation
    /// </summary>
    /// <param name="viewModel">IElementViewModel</param>
    /// <returns>index of the view model in its parent's collection, not including hidden element</returns>
    public override int GetModelOrderIndex(IElementViewModel viewModel)
    {
      // The panel layout service's index is used first; -1 means the service has no index for this
      // element, and then the base calculation applies.
      int num = this.EditControl.RootModel.QueryService<IPanelLayoutService>().First<IPanelLayoutService>().GetModelOrderIndex((VisualModel) viewModel.Element);
      if (num == -1)
        num = base.GetModelOrderIndex(viewModel);
      return num;
    }
    /// <remarks>When overriding this method be sure to call this first. Or make sure to call <see cref="M:NationalInstruments.Design.MovementHelper.UpdateParentBoundsDuringMove(MovementHelper.MovementState)" />.</remarks>
    public override void UpdateMovementStateDuringMove()
    {
      // Base state, including parent bounds, must be updated first, because NewPosition and parent
      // information below come from it.
      base.UpdateMovementStateDuringMove();
      // The services come from the root model's view model.
      IQueryService service = (IQueryService) this.EditControl.FindOrCreateViewModelForModel((IViewModel) null, this.EditControl.RootModel);
      IPanelLayoutService panelLayoutService = service.QueryService<IPanelLayoutService>().First<IPanelLayoutService>();
      IPanelLayoutSelectionService selectionService = service.QueryService<IPanelLayoutSelectionService>().First<IPanelLayoutSelectionService>();
      List<VisualModel> list = this.ReparentingInformation.Select<ReparentingInformation, VisualModel>((Func<ReparentingInformation, VisualModel>) (x => x.Element as VisualModel)).ToList<VisualModel>();
      // The pointer position is made relative to the root modeled visual here, while the drop path
      // makes it relative to the interactive parent visual.
      ModelPosition asModelPosition = DesignerSurfaceProperties.GetAsModelPosition(this.NewPosition, this.EditControl.RootModeledVisual);
      LayoutInsertionEdge insertionEdge;
      if (this.FirstDesignerParentInfo.Model is LayoutControlModel model && panelLayoutService.TryGetLayoutInsertionEdge(model, asModelPosition, list, out insertionEdge))
      {
        // The edge endpoints are relative to the edge's view element; they are converted to root
        // model coordinates and then to edit panel UI coordinates, which the tool draws in.
        ModelPosition start = new ModelPosition(insertionEdge.ViewElement, insertionEdge.StartPoint);
        ModelPosition modelPosition = new ModelPosition(insertionEdge.ViewElement, insertionEdge.EndPoint);
        SMPoint position1 = start.GetPosition((IViewElement) this.EditControl.RootModel);
        SMPoint position2 = modelPosition.GetPosition((IViewElement) this.EditControl.RootModel);
        SMPoint point1 = DesignerSurfaceProperties.TranslateToUIPosition(this.EditControl.EditPanel, position1).GetPosition(this.EditControl.EditPanel);
        SMPoint point2 = DesignerSurfaceProperties.TranslateToUIPosition(this.EditControl.EditPanel, position2).GetPosition(this.EditControl.EditPanel);
        this._panelLayoutTool.DrawInsertionLine((Point) point1, point2);
        // Controls along the edge are hover-selected so the drop target is visible together with
        // the line.
        selectionService.SelectControlsAlongInsertionEdge(this._panelLayoutTool, insertionEdge);
      }
      else
      {
        // With no layout control parent or no edge at this position, the line and hover selection
        // are cleared so feedback from the last position does not remain.
        this._panelLayoutTool.ClearInsertionLine();
        selectionService.ClearHoverSelectedVisuals(this._panelLayoutTool);
      }
    }
    /// <summary>
    /// Change the parent of all of the elements in the operation to the first available parent that will accept the
    /// element. This operation exists so that tools, such as the structure tool, can override this functionality for
    /// their own operations.
    /// </summary>
    public override void ChangeParentsToFirstAvailableParent()
    {
      // The line is cleared whichever branch is taken, since the drag is ending.
      this._panelLayoutTool.ClearInsertionLine();
      IPanelLayoutService panelLayoutService = this.EditControl.RootModel.QueryService<IPanelLayoutService>().First<IPanelLayoutService>();
      ModelPosition asModelPosition = DesignerSurfaceProperties.GetAsModelPosition(this.NewPosition, this.InteractiveDesignerParentInfo.Visual);
      // Moved elements are taken in their old parent order, and follower models are left out, so
      // they are not placed in containers of their own.
      List<VisualModel> list = this.ReparentingInformation.OrderBy<ReparentingInformation, int>((Func<ReparentingInformation, int>) (x => x.OldParentIndex)).Select<ReparentingInformation, VisualModel>((Func<ReparentingInformation, VisualModel>) (x => x.Element as VisualModel)).Where<VisualModel>((Func<VisualModel, bool>) (x => !(x is IFollowerModel))).ToList<VisualModel>();
      LayoutControlModel controlModel;
      IDictionary<VisualModel, VisualModel> newLayoutContainers;
      if ((controlModel = this.FirstDesignerParentInfo.Model as LayoutControlModel) != null && panelLayoutService.TryCreateLayoutContainers(controlModel, asModelPosition, (IEnumerable<VisualModel>) list, out newLayoutContainers))
      {
        // Only controls the service mapped to a new container are reparented here; the rest keep
        // their current parent in this branch.
        foreach (VisualModel controlToAdd in ((IEnumerable<VisualModel>) list).Where<VisualModel>((Func<VisualModel, bool>) (x => newLayoutContainers.ContainsKey(x))))
        {
          VisualModel visualModel = newLayoutContainers[controlToAdd];
          // The container's view model is found or created as the designer parent, and only this
          // control's reparenting entries are moved into it.
          IDesignerParent designerParent = (IDesignerParent) this.EditControl.FindOrCreateViewModelForModel((IViewModel) null, (Element) visualModel);
          this.ChangeParents(this.ReparentingInformation.Where<ReparentingInformation>((Func<ReparentingInformation, bool>) (x => x.Element == controlToAdd)), designerParent);
        }
      }
      else
        base.ChangeParentsToFirstAvailableParent();
    }
  }
}

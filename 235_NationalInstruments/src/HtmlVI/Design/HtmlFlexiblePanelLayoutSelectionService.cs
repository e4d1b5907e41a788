using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.HtmlControls.Design;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using System.Windows.Shapes;

namespace NationalInstruments.HtmlVI.Design
{
  /// <summary>
  /// Flexible panel layout selection service for HTML VI. Furnishes domain-specific logic mainly about soft selection, such as selecting relevant child view models
  /// in the containers contained by dragged group.
  /// </summary>
  public class HtmlFlexiblePanelLayoutSelectionService : PanelLayoutSelectionService
  {
    internal const double StrokeDashedValue = 5;

    private Lazy<IResizeThumbManager> _thumbMananger;

    public HtmlFlexiblePanelLayoutSelectionService()
    {
      // The thumb manager is built on the first IResizeThumbManager query, and later queries reuse
      // that one instance.
      _thumbMananger = new Lazy<IResizeThumbManager>(CreateResizeThumbManager);
    }

    /// <inheritdoc />
    public override QueryResult<T> QueryService<T>()
    {
      if (typeof(T) == typeof(IResizeThumbManager))
      {
        return new QueryResult<T>(_thumbMananger.Value as T);
      }

      // Any other requested type is served by this service. The result holds null when the service
      // does not implement T.
      return new QueryResult<T>(this as T);
    }

    /// <summary>
    /// SoftSelection occurs when there is a collection of elements that could be reordered relative to one another.  For example, a LayoutControl's
    /// children can not only be resized but also reordered.  In such cases, it can be often be useful to soft select all of the sibling elements
    /// so that reordering is easier for the user, especially when mouse drag-and-drop is the way of reordering things.
    /// </summary>
    /// <param name="designer">The designer where the selection is happening.</param>
    /// <param name="insertionEdge">The targeted insertion edge.</param>
    /// <param name="currentlySelectedItems">The elements that are currently selected.</param>
    /// <returns>All of the elements that should be selected after using the given insertion edge.</returns>
    protected override IEnumerable<PanelLayoutSelectionInfo> FindItemsToSelectAlongInsertionEdge(DesignerEditControlViewModel designer, LayoutInsertionEdge insertionEdge, IEnumerable<PanelLayoutSelectionInfo> currentlySelectedItems)
    {
      return FindItemsToSelectAlongInsertionEdgeCore(designer, insertionEdge, currentlySelectedItems);
    }

    internal IEnumerable<PanelLayoutSelectionInfo> FindItemsToSelectAlongInsertionEdgeCore(DesignerEditControlViewModel designer, LayoutInsertionEdge insertionEdge, IEnumerable<PanelLayoutSelectionInfo> currentlySelectedItems)
    {
      HtmlFlexibleLayoutModel layoutControlModel = insertionEdge.ViewElement as HtmlFlexibleLayoutModel;
      HtmlFlexibleLayoutGroupModel groupModel = insertionEdge.ViewElement as HtmlFlexibleLayoutGroupModel;

      if (layoutControlModel != null)
      {
        // Walks up to the nearest enclosing group, stopping at the layout control boundary.
        if (groupModel == null)
        {
          groupModel = layoutControlModel.GetFirstAncestorOfType<HtmlFlexibleLayoutGroupModel>(StopAtAncestor.LayoutControl);
        }

        // The view model found or created for the group must be an
        // HtmlFlexibleLayoutGroupViewModel, otherwise the cast throws.
        HtmlFlexibleLayoutGroupViewModel groupViewModel = (HtmlFlexibleLayoutGroupViewModel)designer.FindOrCreateViewModelForModel(null, groupModel);

        return SelectAllChildContainers(groupViewModel, currentlySelectedItems);
      }

      // Edges not on a flexible layout leave the selection unchanged.
      return currentlySelectedItems;
    }

    /// <inheritdoc />
    protected override IEnumerable<PanelLayoutSelectionInfo> FindItemsForMouseMoveEvent(DesignerHitTest hitTest)
    {
      return FindItemsForMouseMoveEventCore(hitTest);
    }
    
    internal IEnumerable<PanelLayoutSelectionInfo> FindItemsForMouseMoveEventCore(DesignerHitTest hitTest)
    {
      IElementViewModel bestViewModel = hitTest.BestViewModel();
      List<PanelLayoutSelectionInfo> results = new List<PanelLayoutSelectionInfo>();

      // When the pointer is directly over a component view model, nothing is highlighted and an
      // empty list is returned.
      if (bestViewModel != null && !(hitTest.OverViewModel is HtmlFlexibleLayoutComponentViewModel))
      {
        HtmlFlexibleLayoutContainerViewModel containerViewModel = bestViewModel as HtmlFlexibleLayoutContainerViewModel;
        HtmlFlexibleLayoutComponentViewModel componentViewModel = bestViewModel.ParentViewModel as HtmlFlexibleLayoutComponentViewModel;

        if (containerViewModel != null)
        {
          if (containerViewModel.IsSelectable(hitTest.BestVisual()))
          {
            // Hovering a selectable container hard selects it. Its siblings are then added as soft
            // selections so they read as reorder targets.
            results.Add(CreateSelectionInfo(containerViewModel, true, null));

            // This assumes the container sits inside a wrapper whose parent is the layout control.
            // Any other nesting throws InvalidCastException.
            PanelLayoutControlViewModel layoutControlViewModel = (PanelLayoutControlViewModel)containerViewModel.ParentViewModel.ParentViewModel;

            results = GetAdjacentSelectionInfos(layoutControlViewModel, results).ToList();
          }
        }
        else if (componentViewModel != null)
        {
          IElementViewModel parentContainerViewModel = (IElementViewModel)componentViewModel.ParentViewModel;
          results.Add(CreateSelectionInfo(parentContainerViewModel, true, CustomizeContainerSelectionRect));
        }
      }

      return results;
    }

    /// <inheritdoc />
    protected override IEnumerable<PanelLayoutSelectionInfo> FindItemsForSelectionChangedEvent(IEnumerable<IViewModel> currentlySelectedItems)
    {
      return FindItemsForSelectionChangedEventCore(currentlySelectedItems);
    }

    internal IEnumerable<PanelLayoutSelectionInfo> FindItemsForSelectionChangedEventCore(IEnumerable<IViewModel> currentlySelectedItems)
    {
      List<PanelLayoutSelectionInfo> selection = new List<PanelLayoutSelectionInfo>();

      foreach (var item in currentlySelectedItems)
      {
        HtmlFlexibleLayoutContainerViewModel containerViewModel = item as HtmlFlexibleLayoutContainerViewModel;
        HtmlFlexibleLayoutComponentViewModel componentViewModel = item.ParentViewModel as HtmlFlexibleLayoutComponentViewModel;

        if (containerViewModel != null)
        {
          // Hard select the item dragged, or convert the existing selection info to hard selection info
          int index = selection.IndexOf(x => x.ViewModel == containerViewModel);
          // Only a soft entry is replaced. An existing hard entry is left as it is, so a container
          // never appears twice.
          if (index != -1)
          {
            if (selection[index].IsSoftSelected)
            {
              selection[index] = CreateSelectionInfo(containerViewModel, false, null);
            }
          }
          else
          {
            selection.Add(CreateSelectionInfo(containerViewModel, false, null));
          }

          PanelLayoutControlViewModel layoutControlViewModel = (PanelLayoutControlViewModel)containerViewModel.ParentViewModel.ParentViewModel;

          // When dragging a component, soft select other components in the same parent layoutcontrol
          selection = GetAdjacentSelectionInfos(layoutControlViewModel, selection).ToList();
        }
        else if (componentViewModel != null)
        {
          IElementViewModel parentContainerViewModel = (IElementViewModel)componentViewModel.ParentViewModel;

          // Several selected components in one container yield a single soft highlight for that
          // container.
          if (selection.IndexOf(x => x.ViewModel == parentContainerViewModel) == -1)
          {
            selection.Add(CreateSelectionInfo(parentContainerViewModel, true, CustomizeContainerSelectionRect));
          }
        }
      }

      return selection;
    }

    /// <summary>
    /// Get selection infos of items that soft selection should be applied to, 
    /// given the selection infos of items that about to be moved by mouse drag-and-drop.
    /// </summary>
    /// <remarks>This method should only be called on places where containers are allowed to be
    /// reordered by dragging. Calls on other places should be disallowed.</remarks>
    protected override IEnumerable<PanelLayoutSelectionInfo> GetAdjacentSelectionInfos(PanelLayoutControlViewModel parentViewModel, IEnumerable<PanelLayoutSelectionInfo> currentSelectionInfos)
    {
      var selection = new List<PanelLayoutSelectionInfo>();
      var layoutControlModel = parentViewModel.Model;
      var siblings = new List<ViewElementParentViewModel>(((ViewElementParentViewModel)parentViewModel).ChildViewModels.OfType<ViewElementParentViewModel>());

      //Clearing out all view models that have been selected
      foreach (var viewModel in currentSelectionInfos)
      {
        // Each selected info is assumed to wrap a ViewElementParentViewModel whose parent is one
        // of the siblings. Removing that parent keeps an already selected container from also
        // being soft selected. Any other view model type throws InvalidCastException.
        var parentContainerViewModel = (ViewElementParentViewModel)((ViewElementParentViewModel)viewModel.ViewModel).ParentViewModel;
        siblings.Remove(parentContainerViewModel);
      }

      //Creating selection info for the remaining view models
      foreach (var parent in siblings)
      {
        // Soft selection targets the sibling's first child, matching how selected containers map
        // to their parent. A sibling with no children makes First throw InvalidOperationException.
        var firstChild = parent.ChildViewModels.First();
        selection.Add(CreateSelectionInfo(firstChild, true, CustomizeContainerSelectionRect));
      }
      // The incoming infos come first and keep their hard or soft state. The result is lazy, so
      // callers materialize it with ToList before mutating.
      return currentSelectionInfos.Concat(selection);   
    }
    
    /// <summary>
    /// Select all the child containers of the given group view model.
    /// </summary>
    /// <param name="groupViewModel">The view model whose child containers to be selected.</param>
    /// <param name="currentSelectionInfos">The current selection list.</param>
    /// <returns>New list with all child containers selected in the input group</returns>
    private IEnumerable<PanelLayoutSelectionInfo> SelectAllChildContainers(HtmlFlexibleLayoutGroupViewModel groupViewModel, IEnumerable<PanelLayoutSelectionInfo> currentSelectionInfos)
    {
      var selection = new List<PanelLayoutSelectionInfo>();
      var layoutControlModel = groupViewModel.Model;

      // Iterates over a snapshot of the group's wrappers rather than the live child collection.
      foreach (var wrapper in new List<HtmlFlexibleLayoutWrapperViewModel>(groupViewModel.ChildViewModels.OfType<HtmlFlexibleLayoutWrapperViewModel>()))
      {
        var containerViewModel = wrapper.ChildViewModels.First();

        // Containers already in the selection keep their existing info and are not added again.
        if (currentSelectionInfos.Any(x => x.ViewModel == containerViewModel) == false)
        {
          selection.Add(CreateSelectionInfo(containerViewModel, true, CustomizeContainerSelectionRect));
        }
      }
      return currentSelectionInfos.Concat(selection);
    }    

    /// <summary>
    /// Modify the selection rendering for container
    /// </summary>
    private void CustomizeContainerSelectionRect(IElementViewModel elementViewModel, System.Windows.Shapes.Rectangle selectionRect)
    {
      //We are drawing this highlight by ourselves rather than relying on the BorderHighlightAdorner
      var selectionTool = SelectionToolViewModel.GetSelectionTool(elementViewModel);
      // WPF measures dash lengths in multiples of StrokeThickness, so a thickness of 1 gives
      // 5-unit dashes with 5-unit gaps.
      selectionRect.StrokeDashArray = new DoubleCollection() { StrokeDashedValue, StrokeDashedValue };
      selectionRect.Stroke = selectionTool.SoftSelectionBrush;
    }

    private IResizeThumbManager CreateResizeThumbManager()
    {
      return new FlexibleResizeThumbManager();
    }
  }
}

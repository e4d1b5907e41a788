using NationalInstruments.Core;
using NationalInstruments.HtmlControls.SourceModel;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.HtmlVI.SourceModel
{
    /// <summary>
    /// The service responsible for Layout in Panels containing Controls that use my new CSS Flex layout system
    /// </summary>
    /// <remarks>
    /// This service is public, but it is not intended to be called by any external classes.
    /// Just the public interface of the its base class is intended for use by other classes.
    /// This is public so it can be created by reflection.
    /// </remarks>
    public class HtmlFlexiblePanelLayoutService : IPanelLayoutService
    {
        private DataItemControlPanelModel _frontPanel;

        // We set the minimum edge length of empty containers to be a large number to aide in positioning when an empty container is anchored
        private const float EmptyContainerInsertionEdgeLength = 40f;

        /// <summary>
        /// The buffer we add to a flexible layout control's bounds for where we should hit test the row below it.
        /// </summary>
        public const float BottomControlEdgeBuffer = 3;

        /// <summary>
        /// The constant Flex Basis for child elements of FlexibleLayoutContainer elements
        /// </summary>
        public const int ChildFlexBasis = 10;

        /// <summary>
        /// An internal method for calculating where to insert new HtmlFlexibleLayoutComponentModels into a flex container.
        /// </summary>
        /// <param name="containerModel"></param>
        /// <param name="startPosition"></param>
        /// <param name="modelsToAdd"></param>
        /// <returns></returns>
        internal static HtmlFlexibleLayoutInsertionInfo GetFlexibleLayoutContainerChildInsertionInfo(HtmlFlexibleLayoutContainerModel containerModel, ModelPosition startPosition, IEnumerable<VisualModel> modelsToAdd)
        {
            // These are the defaults returned when nothing gets placed: index 0, same row.
            var insertionInfo = new HtmlFlexibleLayoutInsertionInfo { ControlWillAppearInNextRow = false, InsertionIndex = 0 };
            var insertionPosition = startPosition.GetPosition(containerModel);
            var direction = containerModel.Direction;
            
            // Followers and nested layout containers get no slot of their own. If only such models
            // are dragged, index 0 and no wrap are returned.
            var controlModelsToAdd = modelsToAdd.Where(obj =>
                !(obj is IFollowerModel) && !(obj is HtmlFlexibleLayoutContainerModel)).ToList();

            if (!controlModelsToAdd.Any())
            {
                return insertionInfo;
            }

            // Only flexible layout components count as siblings, and a component that already
            // holds one of the dragged controls is left out, so a control moved inside its own
            // container is not measured against itself. The returned InsertionIndex indexes this
            // filtered list, not Children.
            var flexiblelayoutContainerComponentsOnly = containerModel.Children
                .Where(obj => obj is HtmlFlexibleLayoutComponentModel && !obj
                    .GetChildren()
                    .Intersect(controlModelsToAdd)
                    .Any())
                .ToList();

            if (direction == FlexibleLayoutDirection.Row)
            {
                bool reparentingElementMightWrap;
                IList<IViewElement> elementsInRow;
                insertionInfo.InsertionIndex = CalculateInsertionIndexForRowLayout(flexiblelayoutContainerComponentsOnly, insertionPosition, out reparentingElementMightWrap, out elementsInRow);
                
                // if the control will wrap into the next row add in a CR after inserting our control models
                if (reparentingElementMightWrap)
                {
                    // Only the first dragged control is measured. When it does not fit in the
                    // width left in the row, flex wraps it, and the insertion edge is drawn on the
                    // next row.
                    insertionInfo.ControlWillAppearInNextRow = !EnoughSpaceForElementInRow(containerModel, controlModelsToAdd.First(), elementsInRow);
                }
            }
            else
            {
                insertionInfo.InsertionIndex = CalculateInsertionIndexForColumnLayout(flexiblelayoutContainerComponentsOnly, insertionPosition);
            }

            //For case where we are adding to the end of a wrapper with no ControlModel present
            if (insertionInfo.InsertionIndex > flexiblelayoutContainerComponentsOnly.Count)
            {
                insertionInfo.InsertionIndex = flexiblelayoutContainerComponentsOnly.Count;
            }
            return insertionInfo;
        }

        private static int CalculateInsertionIndexForRowLayout(List<IViewElement> siblings, SMPoint newPosition, out bool reparentingElementMightWrap, out IList<IViewElement> elementsInRow)
        {
            reparentingElementMightWrap = false;
            elementsInRow = null;

            float[] rowInsertionAreaTopEdges;
            var rowInformation = CalculateRowInformation(siblings, out rowInsertionAreaTopEdges);
            
            // First, we find which row, if any, we are concerned with (e.g., the mouse is in it's vicinity)
            var targetRowIndex = 0;
            // This picks the last row whose insertion area starts strictly above the pointer. A
            // pointer at or above Y = 0 matches no row and keeps row 0.
            for (int i = rowInsertionAreaTopEdges.Length - 1; i >= 0; i--)
            {
                if (newPosition.Y > rowInsertionAreaTopEdges[i])
                {
                    targetRowIndex = i;
                    break;
                }
            }

            // The dictionary has no entry when the container has no components.
            elementsInRow = rowInformation.ContainsKey(targetRowIndex) ? rowInformation[targetRowIndex] : new List<IViewElement>();

            // This is the default when the pointer is left of every center in the row: insert
            // before the row's first element. An empty row gives index 0.
            var newInsertionIndex = elementsInRow.Any() ? siblings.IndexOf(elementsInRow[0]) : 0;

            // Iterate in reverse to figure out our insertion index.
            // If our new position if right of the center of a control, insert right after it. (We check the last (right-most) control first.)
            // Otherwise, keep checking until we find the first element to our left, and insert before it.
            for (int i = elementsInRow.Count - 1; i >= 0; i--)
            {
                if (newPosition.X > elementsInRow[i].Bounds.Center.X)
                {
                    //technically we need to insert Before the center X if it's the last control in the row
                    //but for simplicity of this without too many edge cases, we just insert after the CenterX
                    newInsertionIndex = siblings.IndexOf(elementsInRow[i]) + 1;

                    //For the case where the flex items are uneven and the reparenting
                    //element might wrap onto the next row
                    if (i == elementsInRow.Count - 1)
                    {
                        // Dropping after the last element of a row lands next to the first element
                        // of the next row. Whether the control stays in this row then depends on
                        // the width that is left.
                        reparentingElementMightWrap = true;
                    }

                    break;
                }
                // This is reached only when the pointer is left of the center of the row's first
                // element, because a match breaks out first. Inserting at the start of a row is
                // the same slot as after the previous row's last element. So the space check is
                // pointed at the previous row, and whether the control fits there sets
                // ControlWillAppearInNextRow.
                if (i == 0 && targetRowIndex != 0)
                {
                    //Since we are inserting to be the first element in a row check the row below just in case
                    //We should force that the reparenting element might wrap to make the EnoughSpace check
                    //accurate for inserting at the next row.
                    reparentingElementMightWrap = true;

                    elementsInRow = rowInformation.ContainsKey(targetRowIndex - 1)
                        ? rowInformation[targetRowIndex - 1]
                        : new List<IViewElement>();
                }
            }

            return newInsertionIndex;
        }

        /// <summary>
        /// Creates a dictionary containing information about the rows and their  insertion area for given elements.
        /// The insertion area can be thought of as a range that contains no elements.
        /// The way we mach reparenting elements to rows is by using the top edge of the insertion area.
        /// </summary>
        /// <param name="elements"></param>
        /// <param name="rowInsertionAreaTopEdges"></param>
        /// <returns></returns>
        private static Dictionary<int, List<IViewElement>> CalculateRowInformation(List<IViewElement> elements, out float[] rowInsertionAreaTopEdges)
        {
            var rowBottomEdges = new List<float>();
            var rowTopEdges = new List<float>();
            var rowCount = 0;
            var rowInformation = new Dictionary<int, List<IViewElement>>();
            
            // Elements are taken in list order, which is assumed to be layout order. A new row
            // starts when an element's top is at or below the current row's bottom; otherwise the
            // element overlaps the row vertically and widens its top and bottom. The i == 0 test
            // comes first, so the empty rowBottomEdges list is never indexed.
            for (int i = 0; i < elements.Count; i++)
            {
                var element = elements[i];
                //if it is the first element in a row or the next element is in a new row
                if (i == 0 || element.Bounds.Top >= rowBottomEdges[rowCount])
                {
                    //on all but the first row update the row counter
                    if (i != 0)
                    {
                        rowCount++;
                    }

                    //set this element as the farthest down and up element
                    rowBottomEdges.Add(element.Bounds.Bottom);
                    rowTopEdges.Add(element.Bounds.Top);
                    
                    rowInformation[rowCount] = new List<IViewElement>();
                }
                else
                {
                    //there is overlap update the lowest bottom edge and the highest top edge as needed
                    rowBottomEdges[rowCount] = Math.Max(element.Bounds.Bottom, rowBottomEdges[rowCount]);
                    rowTopEdges[rowCount] = Math.Min(element.Bounds.Top, rowTopEdges[rowCount]);
                }
                
                rowInformation[rowCount].Add(element);
            }

            // With no elements the loop never runs, so one row starting at 0 is reported and the
            // dictionary stays empty. Callers must check ContainsKey.
            var numberOfRows = rowCount + 1;

            rowInsertionAreaTopEdges = new float[numberOfRows];

            for (int i = 0; i < numberOfRows; i++)
            {
                if (i == 0)
                {
                    rowInsertionAreaTopEdges[i] = 0;
                }
                else
                {
                    // A row's insertion area starts at the rounded midpoint of the gap between the
                    // previous row's bottom and this row's top. For example, a bottom of 50 and a
                    // top of 56 give 53.
                    rowInsertionAreaTopEdges[i] = (float)Math.Round((rowBottomEdges[i - 1] + rowTopEdges[i]) / 2);
                }
            }

            return rowInformation;
        }

        /// <summary>
        /// Determines if the reparenting element will fit into a flexible wrapper. This is used only for the row layout type. 
        /// Thus all control elements must be on the same line.
        /// We will need another algorithm for the column layout type that is less computationaly expensive.
        /// </summary>
        /// <param name="flexContainer">The container we are interested in reparenting into</param>
        /// <param name="reparentingElement">The element we are interested in reparenting</param>
        /// <param name="elementsInRow">The elements in the current row of the reparenting element.</param>
        /// <returns></returns>
        private static bool EnoughSpaceForElementInRow(HtmlFlexibleLayoutContainerModel flexContainer, IViewElement reparentingElement, IList<IViewElement> elementsInRow)
        {
            var availableWidth = PanelCommon.SourceModel.VisualModelExtensions.GetAvailableWidthForChildren(flexContainer);

            // The foreach casts each row element to VisualModel, which supplies
            // GetWidthIncludingMargin.
            foreach (VisualModel item in elementsInRow)
            {
                availableWidth -= PanelCommon.SourceModel.VisualModelExtensions.GetWidthIncludingMargin(item);
            }

            // get the element width including a bit of breathing room for a margin, 
            // compare it to the returned flexcontainer available width
            var reparentingElementWidth = reparentingElement.Width + 8;
            // For example, an available width of 300 minus row elements of 120 and 100, margins
            // included, leaves 80. A 70-wide element needs 78, so it fits; equality also fits.
            return availableWidth >= reparentingElementWidth;
        }
        
        /// <summary>
        /// An internal method for calculating where to insert new HtmlFlexibleLayoutContainerModels into a flex component.
        /// </summary>
        /// <param name="siblings"></param>
        /// <param name="newPosition"></param>
        /// <returns></returns>
        private static int CalculateInsertionIndexForColumnLayout(List<IViewElement> siblings, SMPoint newPosition)
        {
            // We initialize it to 0 so that if we don't find an insert index that's forward of the start of a control, we insert at the beginning
            var insertIndex = 0;
            for (int i = siblings.Count - 1; i >= 0; i--)
            {
                if (newPosition.Y > siblings[i].Bounds.Center.Y)
                {
                    // IndexOf gives i here as long as each sibling appears once. The new item goes
                    // after the last sibling whose center lies above the pointer. For example,
                    // centers at 20, 60 and 100 with the pointer at 70 give index 2.
                    insertIndex = siblings.IndexOf(siblings[i]) + 1;
                    break;
                }
            }
            return insertIndex;
        }

        /// <summary>
        /// A constructor for HtmlFlexiblePanelLayoutService
        /// </summary>
        /// <remarks>
        /// The constructor should never be called by anything besides this class's creator.
        /// </remarks>
        /// <param name="frontPanel">The panel containing this layout service.</param>
        public HtmlFlexiblePanelLayoutService(DataItemControlPanelModel frontPanel)
        {
            _frontPanel = frontPanel;
        }

        /// <summary>
        /// Try to create a new layout container system.
        /// </summary>
        /// <param name="parentModel">The container within which the new HtmlLayoutContainer should be created.</param>
        /// <param name="startPosition">The first drag position over the front panel at which we attempt to create a new layout container.</param>
        /// <param name="modelsToAdd">The models to add that started the screen drag.</param>
        /// <param name="newLayoutContainers">A dictionary mapping from existing models where we add a layout container as a child to the new layout container we added above them.</param>
        /// <returns>True if the new layout containers were created successfully, false otherwise.</returns>
        /// <remarks>
        /// The Layout service should override this method if it is going to display layout containers.
        /// </remarks>
        public bool TryCreateLayoutContainers(LayoutControlModel parentModel, ModelPosition startPosition,
            IEnumerable<VisualModel> modelsToAdd, out IDictionary<VisualModel, VisualModel> newLayoutContainers)
        {
            // This stays null whenever false is returned.
            newLayoutContainers = null;
            LayoutControlModel newParent;
            HtmlFlexibleLayoutInsertionInfo insertionInfo;

            // TryCreateLayoutContainers and TryGetLayoutInsertionEdge both decide through
            // ShouldCreateNewLayoutContainer with the same arguments. That way the line drawn
            // during a drag marks the same parent and index the drop will use, so keep the two
            // paths in step.
            if (ShouldCreateNewLayoutContainer(parentModel, startPosition, modelsToAdd, out newParent, out insertionInfo))
            {
                var container = new HtmlFlexibleLayoutHierarchyCreator();

                newLayoutContainers = container.CreateAndConfigureNewLayoutContainers(newParent, insertionInfo.InsertionIndex, modelsToAdd);

                return true;
            }
            return false;
        }

        /// <summary>
        /// Whether or not we should create a new layout container hierarchy, and if so gets the desired insertion edge. A layout container hierarchy is anything
        /// that should be created to enable the addition of the new models. In flex layout, this normally means creating a wrapper and flex container around new
        /// models. In other words, we only create new layout container hierarchies in places where we normally wouldn't accept the add.
        /// </summary>
        /// <param name="potentialParentModel">The container within which the LayoutContainer would be created.</param>
        /// <param name="startPosition">The first drag position over the front panel at which we might create a new layout container.</param>
        /// <param name="modelsToAdd">The models to add that started the screen drag.</param>
        /// <param name="insertionEdge">If we should create a new layout container hierarchy, has the piecewise linear representation of where it would be created.</param>
        /// <returns>True if we should create a new layout container hierarchy, false otherwise.</returns>
        public bool TryGetLayoutInsertionEdge(LayoutControlModel potentialParentModel, ModelPosition startPosition,
            IEnumerable<VisualModel> modelsToAdd, out LayoutInsertionEdge insertionEdge)
        {
            insertionEdge = LayoutInsertionEdge.InvalidInsertionEdge;

            LayoutControlModel newParent;
            HtmlFlexibleLayoutInsertionInfo insertionInfo;

            if (ShouldCreateNewLayoutContainer(potentialParentModel, startPosition, modelsToAdd, out newParent, out insertionInfo))
            {
                insertionEdge = GetContainerInsertionEdge(newParent, insertionInfo, modelsToAdd);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Get the Z-order index of the reparenting element.
        /// </summary>
        /// <param name="reparentingElement">The element being moved by layout service</param>
        /// <returns>The previous Z-order of the reparenting element</returns>
        public int GetModelOrderIndex(VisualModel reparentingElement)
        {
            var wrapperModel = reparentingElement?.GetFirstAncestorOfType<HtmlFlexibleLayoutComponentModel>();
            var owner = wrapperModel?.Owner;
            
            if (wrapperModel != null && owner != null)
            {
                // The order is that of the enclosing flexible layout component among its owner's
                // components, not that of the control itself.
                return owner.Components.IndexOf(wrapperModel);
            }
            
            return -1; //Default errors to -1, which typically means the object should be added to the end of the z-order
        }
        
        /// <summary>
        /// Resizes the panel to accomodate its children.
        /// </summary>
        public void ResizePanelToAccommodateChildren()
        {
            //Nothing needs to be done since Html scrolls to accomodate for overflow
        }

        /// <summary>
        /// Update the boudns of the models
        /// </summary>
        /// <param name="modelsAndBounds">list of models and bounds to be uppdated</param>
        public void UpdateModelBounds(IEnumerable<Tuple<VisualModel, SMRect>> modelsAndBounds)
        {
            foreach (var modelAndBounds in modelsAndBounds)
            {
                var model = modelAndBounds.Item1;
                var bounds = modelAndBounds.Item2;

                // Get all the behaviors
                var allBehaviors = model.QueryService<VI.SourceModel.IUpdateBoundsFromHtmlBehavior>();

                // Assumption is that all behaviors prevent changes and that there will not be mix and match.
                // Otherwise there are multiple service access points on models.
                var behavior = allBehaviors.FirstOrDefault();
                // With no behavior nothing is applied. Position and size are decided separately,
                // so a model can take one without the other.
                if (behavior?.ShouldApplyPositionUpdatesToModel(model) ?? false)
                {
                    model.Left = bounds.Left;
                    model.Top = bounds.Top;
                }

                if (behavior?.ShouldApplySizeUpdatesToModel(model) ?? false)
                {
                    model.Width = bounds.Width;
                    model.Height = bounds.Height;
                }
            }
        }

        /// <summary>
        /// Determines if we should create a new layout container
        /// </summary>
        /// <param name="parentModel">The container within which the LayoutContainer would be created.</param>
        /// <param name="startPosition">The first drag position over the front panel at which we might create a new layout container.</param>
        /// <param name="modelsToAdd">The models to add that started the screen drag.</param>
        /// <param name="newParent">The layout control model where the new layout container should be created if we create a new layout container.</param>
        /// <param name="insertionInfo">The info about where to insert the model being dragged over.</param>
        /// <returns>True if we should create a new layout container hierarchy, false otherwise.</returns>
        private bool ShouldCreateNewLayoutContainer(LayoutControlModel parentModel, ModelPosition startPosition, IEnumerable<VisualModel> modelsToAdd, out LayoutControlModel newParent, out HtmlFlexibleLayoutInsertionInfo insertionInfo)
        {
            newParent = null;
            // -1 stands for no insertion and is replaced only on paths that return true.
            insertionInfo = new HtmlFlexibleLayoutInsertionInfo { InsertionIndex = -1 };

            if (IsFlexibleLayoutRoot(parentModel))
            {
                int insertionIndex;
                // Case 1: drag is entirely above the top or below the bottom group.
                if (ShouldCreateNewGroup(parentModel, startPosition, out insertionIndex))
                {
                    insertionInfo.InsertionIndex = insertionIndex;
                    newParent = parentModel;
                    return true;
                }

                // Case 2: drag is within the range of an existing group.
                var intersectingContainer = ShouldCreateNewContainer(parentModel, startPosition, out insertionIndex);
                // Case 2 always returns true. Either a new wrapper and container go into the group
                // at insertionIndex, or the controls go into an existing container near that
                // position.
                if (intersectingContainer != null)
                {
                    if (HasEnoughSpaceForNewContainer(intersectingContainer, modelsToAdd))
                    {
                        insertionInfo.InsertionIndex = insertionIndex;
                        newParent = intersectingContainer;
                    }
                    else
                    {
                        // This is the fallback when the group is too narrow for another container.
                        // newParent becomes an existing flex container, so the index is recomputed
                        // as a child slot in that container rather than a wrapper index.
                        var containerToInsertInto = GetContainerToInsertInto(insertionIndex, intersectingContainer, startPosition);
                        insertionInfo = GetFlexibleLayoutContainerChildInsertionInfo(containerToInsertInto, startPosition, modelsToAdd);
                        newParent = containerToInsertInto;
                    }
                    return true;
                }
            }
            else if (parentModel is HtmlFlexibleLayoutContainerModel)
            {
                var containerModel = (HtmlFlexibleLayoutContainerModel)parentModel;
                insertionInfo = GetFlexibleLayoutContainerChildInsertionInfo(containerModel, startPosition, modelsToAdd);
                newParent = parentModel;
                return true;
            }
            // This is also reached at the root when the pointer is neither between groups nor
            // inside a group's range.
            return false;
        }

        /// <summary>
        /// Gets the desired insertion edge if we are inserting into an empty layout.
        /// </summary>
        /// <param name="parentModel">The layout control model to be inserted into.</param>
        /// <returns>The layout insertion edge for an empty container.</returns>
        private LayoutInsertionEdge GetEmptyPanelInsertionEdge(LayoutControlModel parentModel)
        {
            if (IsFlexibleLayoutRoot(parentModel) && parentModel.Children.OfType<HtmlFlexibleLayoutGroupModel>().IsEmpty())
            {
                var boundingRect = parentModel.Bounds;
                var rightPoint = new SMPoint(boundingRect.Left + parentModel.Padding.Left,
                    boundingRect.Top + parentModel.Padding.Top);
                var leftPoint = new SMPoint(boundingRect.Right - parentModel.Padding.Right, rightPoint.Y);
                // This is a horizontal line across the top of the content area, running between
                // the left and right padding.
                return new LayoutInsertionEdge(parentModel, rightPoint, leftPoint);
            }
            return LayoutInsertionEdge.InvalidInsertionEdge;
        }

        /// <summary>
        /// Gets the desired insertion edge when inserting a flex group.
        /// </summary>
        /// <param name="parentModel">The layout control model where the group will be inserted.</param>
        /// <param name="insertionIndex">The insertion index at which to insert the new model.</param>
        /// <returns>The layout insertion edge for a flex group.</returns>
        private LayoutInsertionEdge GetFlexGroupInsertionEdge(LayoutControlModel parentModel, int insertionIndex)
        {
            var isPositivelyOriented = true;

            var groupModels = parentModel.Children.OfType<HtmlFlexibleLayoutGroupModel>().ToList();
            var modelIndex = insertionIndex;

            // An index equal to the group count means after the last group, so the line runs along
            // that group's bottom instead of the top of the group at the index. At least one group
            // must exist.
            if (insertionIndex == groupModels.Count)
            {
                isPositivelyOriented = false;
                modelIndex--;
            }
            var intersectingGroup = groupModels[modelIndex];

            var bounds = intersectingGroup.Bounds;
            var oldEdgeHorizontalPoint = new SMPoint(bounds.Left, isPositivelyOriented ? bounds.Top : bounds.Bottom);
            var newEdgeHorizontalPoint = new SMPoint(bounds.Right, oldEdgeHorizontalPoint.Y);

            return new LayoutInsertionEdge(parentModel, oldEdgeHorizontalPoint, newEdgeHorizontalPoint);
        }

        /// <summary>
        /// Gets the desired insertion edge when inserting a flex container model.
        /// </summary>
        /// <param name="newParent">The layout control model where the container will be inserted.</param>
        /// <param name="insertionIndex">The insertion index at which to insert the new model.</param>
        /// <returns>The layout insertion edge for a flex container.</returns>
        private LayoutInsertionEdge GetFlexContainerInsertionEdge(UIModel newParent, int insertionIndex)
        {
            // The wrapper just before the slot supplies the top and the reference edge. At index 0
            // the first wrapper is used and the line sits at its left.
            var indexToUse = Math.Max(0, insertionIndex - 1);

            var newParentModel = (VisualModel)newParent.Components.ElementAt(indexToUse);
            var newParentModelBounds = newParentModel.Bounds;

            var nextSiblingBounds = SMRect.InvalidSMRect;

            float xCoordinate;
            if (insertionIndex == 0)
            {
                xCoordinate = newParentModelBounds.Left;
            }
            else if (insertionIndex == newParent.Components.Count())
            {
                xCoordinate = newParentModelBounds.Right;
            }
            else
            {
                nextSiblingBounds = ((VisualModel)newParent.Components.ElementAt(insertionIndex)).Bounds;
                // The line sits at the midpoint of the gap between the two wrappers. For example,
                // a previous right edge of 100 and a next left edge of 120 give 110.
                xCoordinate = ((nextSiblingBounds.Left - newParentModelBounds.Right) / 2) + newParentModelBounds.Right;
            }

            var oldEdgeVerticalPoint = new SMPoint(xCoordinate, newParentModelBounds.Top);
            var newEdgeVerticalPoint = new SMPoint(oldEdgeVerticalPoint.X, newParentModelBounds.Bottom);
            return new LayoutInsertionEdge((IViewElement)newParent, oldEdgeVerticalPoint, newEdgeVerticalPoint);
        }

        /// <summary>
        /// Gets the desired insertion edge when inserting a new Flex Component model.
        /// </summary>
        /// <param name="container">The layout container where the component should be inserted.</param>
        /// <param name="insertionInfo">The info about where to insert the model being dragged over.</param>
        /// <param name="modelsToAdd">The model to add that started the screen drag.</param>
        /// <returns>The layout insertion edge for a flex container.</returns>
        private LayoutInsertionEdge GetFlexComponentInsertionEdge(HtmlFlexibleLayoutContainerModel container,
            HtmlFlexibleLayoutInsertionInfo insertionInfo, IEnumerable<VisualModel> modelsToAdd)
        {
            var insertionIndex = insertionInfo.InsertionIndex;

            // This uses the same filtering as GetFlexibleLayoutContainerChildInsertionInfo, so
            // InsertionIndex indexes this list. The neighbors on either side of the slot are null
            // at the ends.
            var flexContainerChildrenExceptControlModels = container.Children.Where(obj => obj is HtmlFlexibleLayoutComponentModel && !obj.GetChildren().Intersect(modelsToAdd).Any()).ToList();

            // No controls are being added and no controls already here
            if (!flexContainerChildrenExceptControlModels.Any())
            {
                return CalculateInsertionEdgeForEmptyContainer(container);
            }
            
            VisualModel previousSibling = insertionIndex == 0 ? null : (VisualModel)flexContainerChildrenExceptControlModels.ElementAt(insertionIndex - 1);
            VisualModel nextSibling = insertionIndex == flexContainerChildrenExceptControlModels.Count ? null : (VisualModel)flexContainerChildrenExceptControlModels.ElementAt(insertionIndex);

            if (container.Direction == FlexibleLayoutDirection.Row)
            {
                return CalculateInsertionEdgeForRowContainer(container, insertionInfo, previousSibling, nextSibling);
            }
            return CalculateInsertionEdgeForColumnContainer(container, previousSibling, nextSibling);
        }

        /// <summary>
        /// Calculate the bottom edge when the Flex Container is empty
        /// </summary>
        /// <param name="container"></param>
        /// <returns></returns>
        private LayoutInsertionEdge CalculateInsertionEdgeForEmptyContainer(HtmlFlexibleLayoutContainerModel container)
        {
            var edgeLength = EmptyContainerInsertionEdgeLength;
            // The offset from the aligned edge is 4 plus twice ChildFlexBasis, that is 24, before
            // padding and border are added.
            var flexBasis = 2 * ChildFlexBasis;

            float widthWithFlexOffset = 4 + flexBasis;

            float p1x, p2x; // defaults to Left    
            switch (container.HorizontalContentAlignment)
            {
                case FlexibleLayoutHorizontalContentAlignment.Right:
                    widthWithFlexOffset += container.Padding.Right + container.BorderThickness.Right;
                    p1x = p2x = container.Width - widthWithFlexOffset;
                    // In column direction the line is horizontal and extends edgeLength left of
                    // the offset point.
                    if (container.Direction == FlexibleLayoutDirection.Column)
                    {
                        p1x -= edgeLength;
                    }
                    break;

                case FlexibleLayoutHorizontalContentAlignment.Center:
                case FlexibleLayoutHorizontalContentAlignment.SpaceAround: // spaceAround is currently an alias to center so any change should reflect here as well
                    p1x = p2x = (container.Width / 2);
                    // For example, a width of 200 in column direction gives a line from x 80 to
                    // 120.
                    if (container.Direction == FlexibleLayoutDirection.Column)
                    {
                        p1x -= edgeLength / 2;
                        p2x += edgeLength / 2;
                    }
                    break;

                default: //case FlexibleLayoutHorizontalContentAlignment.Left:
                    // For example, a left padding of 5 and a left border of 1 put the line at x =
                    // 30.
                    widthWithFlexOffset += container.Padding.Left + container.BorderThickness.Left;
                    p1x = p2x = widthWithFlexOffset;
                    if (container.Direction == FlexibleLayoutDirection.Column)
                    {
                        p2x += edgeLength;
                    }
                    break;
            }

            float p1y, p2y; // default to Top
            switch (container.VerticalContentAlignment)
            {
                case FlexibleLayoutVerticalContentAlignment.Bottom:
                    widthWithFlexOffset += container.Padding.Bottom + container.BorderThickness.Bottom;
                    p1y = p2y = container.Height - widthWithFlexOffset;
                    // In row direction the line is vertical and runs edgeLength up from the offset
                    // point.
                    if (container.Direction == FlexibleLayoutDirection.Row)
                    {
                        p1y -= edgeLength;
                    }
                    break;

                case FlexibleLayoutVerticalContentAlignment.Center:
                case FlexibleLayoutVerticalContentAlignment.SpaceAround: // spaceAround is currently an alias to center so any change should reflect here as well
                    p1y = p2y = (container.Height / 2);
                    if (container.Direction == FlexibleLayoutDirection.Row)
                    {
                        p1y -= edgeLength / 2;
                        p2y += edgeLength / 2;
                    }
                    break;
                default: //case FlexibleLayoutVerticalContentAlignment.Top:
                    // The vertical offset keeps whatever the horizontal switch added. With Left
                    // and Top alignment and padding 5 and border 1 on every side, y = 30 + 5 + 1 =
                    // 36; with Center and Top, y = 24 + 6 = 30.
                    widthWithFlexOffset += container.Padding.Top + container.BorderThickness.Top;
                    p1y = p2y = widthWithFlexOffset;
                    if (container.Direction == FlexibleLayoutDirection.Row)
                    {
                        p2y += edgeLength;
                    }
                    break;
            }

            var insertionPoint1 = new SMPoint(p1x, p1y);
            var insertionPoint2 = new SMPoint(p2x, p2y);
            return new LayoutInsertionEdge(container, insertionPoint1, insertionPoint2);
        }

        /// <summary>
        /// Calculate the insertion line point values for a flex container containing Flex Components in row mode within it
        /// </summary>
        /// <param name="container"></param>
        /// <param name="insertionInfo"></param>
        /// <param name="previousSibling"></param>
        /// <param name="nextSibling"></param>
        /// <returns></returns>
        private LayoutInsertionEdge CalculateInsertionEdgeForRowContainer(HtmlFlexibleLayoutContainerModel container, 
            HtmlFlexibleLayoutInsertionInfo insertionInfo,
            VisualModel previousSibling, 
            VisualModel nextSibling)
        {
            // We only care about the previous sibling if the next one is on a new row.
            if ((nextSibling != null) && (previousSibling != null))
            {
                // At a row break the two neighbors are on different rows. Only the one on the row
                // the control will land on is kept: the previous sibling is dropped if the control
                // wraps to the next row, otherwise the next sibling is dropped.
                if (nextSibling.Bounds.IsBelowRect(previousSibling.Bounds))
                {
                    if (insertionInfo.ControlWillAppearInNextRow)
                    {
                        previousSibling = null;
                    }
                    else
                    {
                        nextSibling = null;
                    }
                }
            }

            float topOfEdge, bottomOfEdge, xLocationOfEdge;

            // At least one neighbor is non-null here, since an empty list returns earlier in
            // GetFlexComponentInsertionEdge.
            if (previousSibling == null)
            {
                topOfEdge = nextSibling.Bounds.Top;
                bottomOfEdge = nextSibling.Bounds.Bottom;
                // Margins are counted so the line sits outside the neighbor's margin.
                xLocationOfEdge = nextSibling.Bounds.Left - nextSibling.Margin.Left;
            }
            else if(nextSibling == null)
            {
                topOfEdge = previousSibling.Bounds.Top;
                bottomOfEdge = previousSibling.Bounds.Bottom;
                xLocationOfEdge = previousSibling.Bounds.Right + previousSibling.Margin.Right;
            }
            else
            {
                topOfEdge = Math.Min(previousSibling.Bounds.Top, nextSibling.Bounds.Top);
                bottomOfEdge = Math.Max(previousSibling.Bounds.Bottom, nextSibling.Bounds.Bottom);
                // For example, a previous right edge of 100 and a next left edge of 110 put the
                // line at 105.
                xLocationOfEdge = (previousSibling.Bounds.Right + nextSibling.Bounds.Left) / 2;
            }

            var insertionPoint1 = new SMPoint(xLocationOfEdge, topOfEdge);
            // The line extends BottomControlEdgeBuffer, 3, below the lower edge.
            var insertionPoint2 = new SMPoint(xLocationOfEdge, bottomOfEdge + BottomControlEdgeBuffer);
            return new LayoutInsertionEdge(container, insertionPoint1, insertionPoint2);
        }

       /// <summary>
        /// Calculate the insertion line point values for a flex container containing Flex Components in column mode within it
        /// </summary>
       /// <param name="container"></param>
       /// <param name="previousSibling"></param>
       /// <param name="nextSibling"></param>
       /// <returns></returns>
        private LayoutInsertionEdge CalculateInsertionEdgeForColumnContainer(HtmlFlexibleLayoutContainerModel container, 
        VisualModel previousSibling, VisualModel nextSibling) 
        {
            float leftOfEdge, rightOfEdge, yLocationOfEdge;

            if (previousSibling == null)
            {
                leftOfEdge = nextSibling.Bounds.Left;
                rightOfEdge = nextSibling.Bounds.Right;
                yLocationOfEdge = nextSibling.Bounds.Top - nextSibling.Margin.Top;
            }
            else if (nextSibling == null)
            {
                leftOfEdge = previousSibling.Bounds.Left;
                rightOfEdge = previousSibling.Bounds.Right;
                yLocationOfEdge = previousSibling.Bounds.Bottom + previousSibling.Margin.Bottom;
            }
            else
            {
                leftOfEdge = Math.Min(previousSibling.Bounds.Left, nextSibling.Bounds.Left);
                rightOfEdge = Math.Max(previousSibling.Bounds.Right, nextSibling.Bounds.Right);
                // Between two siblings the line sits under the previous sibling's margin and spans
                // the wider of the two.
                yLocationOfEdge = previousSibling.Bounds.Bottom + previousSibling.Margin.Bottom;
            }

            var insertionPoint1 = new SMPoint(leftOfEdge, yLocationOfEdge);
            var insertionPoint2 = new SMPoint(rightOfEdge, yLocationOfEdge);
            return new LayoutInsertionEdge(container, insertionPoint1, insertionPoint2);
        }

        /// <summary>
        /// Calculates if we should insert a new group (+ wrapper and flex container).
        /// </summary>
        /// <param name="parentModel">The root level flex layout container.</param>
        /// <param name="startPosition">The position at which we are attempting to create new horizontal edge.</param>
        /// <param name="groupInsertionIndex">The index within group children at which we are inserting a group</param>
        /// <returns>A boolean representing if we should create a new group.</returns>
        /// <remarks>
        /// Should create a new group in one of two cases:
        /// 1) The drag is above the top group or below the bottom group.
        /// 2) The drag starts in the zone between two groups.
        /// </remarks>
        private bool ShouldCreateNewGroup(LayoutControlModel parentModel, ModelPosition startPosition, out int groupInsertionIndex)
        {
            var position = startPosition.GetPosition(parentModel);

            var groupModels = parentModel.Children.OfType<HtmlFlexibleLayoutGroupModel>().ToList();
            groupInsertionIndex = 0;

            // If there are no groups, we certainly need to add a group.
            if (groupModels.Count == 0)
            {
                return true;
            }

            // Groups are taken in Children order, which is assumed to run top to bottom.
            var topGroupModel = groupModels[0];
            var bottomGroupModel = groupModels[groupModels.Count - 1];

            // If the drag starts above the topmost group, create a group. Adjust for margin applied to answer margin checks.
            if (position.Y <= topGroupModel.Top + HtmlFlexibleLayoutContainerModel.DefaultMargin.Top)
            {
                groupInsertionIndex = 0;
                return true;
            }
            // If the drag starts below the bottom-most group, create a group. Adjust for margin applied to answer margin checks.
            if (position.Y >= bottomGroupModel.Bounds.Bottom - HtmlFlexibleLayoutContainerModel.DefaultMargin.Bottom)
            {
                groupInsertionIndex = groupModels.Count;
                return true;
            }

            var prevGroupModel = topGroupModel;
            // This returns k when the pointer lies in the margin band between the bottom of group
            // k-1 and the top of group k. The first pass compares the top group with itself.
            foreach (var groupModel in groupModels)
            {
                // If the drag starts within two groups, create a group.
                if (position.Y >= prevGroupModel.Bounds.Bottom - HtmlFlexibleLayoutContainerModel.DefaultMargin.Bottom)
                {
                    if (position.Y <= groupModel.Top + HtmlFlexibleLayoutContainerModel.DefaultMargin.Top)
                    {
                        return true;
                    }
                }
                prevGroupModel = groupModel;
                groupInsertionIndex++;
            }
            // This is -1 when the pointer is inside a group's body rather than between groups.
            groupInsertionIndex = -1;
            return false;
        }

        /// <summary>
        /// Calculates if we should insert a new container within an existing group (wrapper + flex container).
        /// </summary>
        /// <param name="parentModel">The root level flex layout container.</param>
        /// <param name="startPosition">The position at which we are attempting to create new container.</param>
        /// <param name="insertionIndex">The index within the group's children at which to insert a new container.</param>
        /// <returns>The group in which a new container should be inserted, or null if none.</returns>
        /// <remarks>
        /// We should insert a new container if the position is within the range of a group.
        /// </remarks>
        private HtmlFlexibleLayoutGroupModel ShouldCreateNewContainer(LayoutControlModel parentModel, ModelPosition startPosition, out int insertionIndex)
        {
            var groupModels = parentModel.Children.OfType<HtmlFlexibleLayoutGroupModel>().ToList();

            foreach (var groupModel in groupModels)
            {
                // Only the first group whose vertical span holds the pointer can return.
                var startPositionInParent = startPosition.GetPosition(parentModel);

                // First, check if the start position is within the group's vertical range.
                if (startPositionInParent.Y >= groupModel.Top && startPositionInParent.Y <= groupModel.Bounds.Bottom)
                {
                    var startPositionInGroup = startPosition.GetPosition(groupModel);
                    var childrenModels = groupModel.Children.ToList(); 
                    
                    // Special case for if we are extremely near the right edge of the group.
                    var firstWrapper = childrenModels[0];
                    // This assumes every group has at least one wrapper, and that every wrapper's
                    // first child is a flexible layout container. Otherwise the indexing or the
                    // cast throws.
                    var firstContainer = (HtmlFlexibleLayoutContainerModel)firstWrapper.GetChildren().First();
                    var lastWrapper = childrenModels[childrenModels.Count - 1];
                    // Being within the first container's left padding of the last wrapper's right
                    // edge counts as appending after the last wrapper.
                    if (startPositionInGroup.X >= lastWrapper.Bounds.Right - firstContainer.Padding.Left)
                    {
                        insertionIndex = childrenModels.Count;
                        return groupModel;
                    }
                    
                    // Create a sliding window of two wrapper children at a time to determine if we should insert in that space.
                    var previousWrapper = firstWrapper;
                    insertionIndex = 0;
                    foreach (var currentWrapper in childrenModels)
                    {
                        var currentContainer = (HtmlFlexibleLayoutContainerModel)currentWrapper.GetChildren().First();

                        // The start position is before the current wrapper's content.
                        if (startPositionInGroup.X <= currentWrapper.Left + currentContainer.Padding.Left)
                        {
                            // The first wrapper whose content starts at or right of the pointer
                            // gives the index, so the new container goes before it.
                            return groupModel;
                        }

                        // The start position is between the previous wrapper and the current wrapper.
                        if ((startPositionInGroup.X >= previousWrapper.Left - currentContainer.Padding.Left)
                             && (startPositionInGroup.X <= currentWrapper.Left + currentContainer.Padding.Left))
                        {
                            return groupModel;
                        }

                        previousWrapper = currentWrapper;
                        insertionIndex++;
                    }
                }
            }

            // This is reached when no group spans the pointer, or when the pointer is past every
            // wrapper's content start without reaching the right-edge zone.
            insertionIndex = -1;
            return null;
        }

        /// <summary>
        /// Determines if we have enough width to insert a new container.
        /// </summary>
        /// <param name="groupModel">The wrapper in which the new container will be inserted.</param>
        /// <param name="modelsToAdd">The model to add that started the screen drag.</param>
        /// <returns>A boolean representing where or not an HtmlFlexibleLayoutContainerModel would be truncated if we added one to this wrapper.</returns>
        private bool HasEnoughSpaceForNewContainer(HtmlFlexibleLayoutGroupModel groupModel, IEnumerable<VisualModel> modelsToAdd)
        {
            var totalAvailableWidthForChildren = PanelCommon.SourceModel.VisualModelExtensions.GetAvailableWidthForChildren(groupModel);

            foreach (var child in groupModel.Children)
            {
                // Every child is cast to a wrapper model, and the cast throws otherwise.
                var minWrapperWidth = ((HtmlFlexibleLayoutWrapperModel) child).CalculateMinWidthForWrapper();
                totalAvailableWidthForChildren -= minWrapperWidth;
            }

            foreach (var model in modelsToAdd)
            {
                // Each dragged model is budgeted its own default-width container, sized from its
                // width plus 8 for margin. The result is true when the width left is zero or more.
                var minWidth = model.Width + 8;
                var newContainerDefaultWidth = (new HtmlFlexibleLayoutHierarchyCreator()).GetDefaultWidthForFlexibleLayoutContainer(minWidth);
                totalAvailableWidthForChildren -= newContainerDefaultWidth;
            }

            return totalAvailableWidthForChildren >= 0;
        }

        /// <summary>
        /// Determine which container to insert something into.
        /// </summary>
        /// <param name="insertionIndex">The index at which to potentially insert a container.</param>
        /// <param name="groupModel">The group in which to insert the container.</param>
        /// <param name="startPosition">The position at which to insert the container.</param>
        /// <returns>The container we should add into.</returns>
        private HtmlFlexibleLayoutContainerModel GetContainerToInsertInto(int insertionIndex, HtmlFlexibleLayoutGroupModel groupModel, ModelPosition startPosition)
        {
            // insertionIndex can equal the wrapper count in the append case, so it is clamped to
            // the last wrapper.
            var indexModifier = Math.Min(insertionIndex, groupModel.Children.Count() - 1);
            var childToInsertInto = groupModel.Children.ElementAt(indexModifier);
            
            // Special case if we are on the left side of a container.
            if (startPosition.GetPosition(groupModel).X < childToInsertInto.Left)
            {
                // Left of that wrapper, this steps back to the one before, never below the first.
                indexModifier = Math.Max(0, indexModifier - 1);
            }

            // The wrapper's first child is taken as its flex container.
            return (HtmlFlexibleLayoutContainerModel)groupModel.Children.ElementAt(indexModifier).GetChildren().First();
        }

        /// <summary>
        /// Using awesomely ugly code, find what edge we should show based on the parent model we are inserting into.
        /// </summary>
        /// <param name="parentModel">The layout control model calculating insertion edge.</param>
        /// <param name="insertionInfo">The info about where to insert the model being dragged over.</param>
        /// <param name="modelsToAdd">The model to add that started the screen drag.</param>
        /// <returns>The appropriate insertion edge.</returns>
        private LayoutInsertionEdge GetContainerInsertionEdge(LayoutControlModel parentModel, 
            HtmlFlexibleLayoutInsertionInfo insertionInfo,
            IEnumerable<VisualModel> modelsToAdd)
        {
            var groupModel = parentModel as HtmlFlexibleLayoutGroupModel;
            var containerModel = parentModel as HtmlFlexibleLayoutContainerModel;

            // This must run before the root branch. With no groups, GetFlexGroupInsertionEdge
            // would turn index 0 into -1 and index the empty group list.
            var emptyPanelInsertionEdge = GetEmptyPanelInsertionEdge(parentModel);
            if (emptyPanelInsertionEdge != LayoutInsertionEdge.InvalidInsertionEdge)
            {
                return emptyPanelInsertionEdge;
            }

            if (IsFlexibleLayoutRoot(parentModel))
            {
                return GetFlexGroupInsertionEdge(parentModel, insertionInfo.InsertionIndex);
            }
            if (groupModel != null)
            {
                return GetFlexContainerInsertionEdge(groupModel, insertionInfo.InsertionIndex);
            }
            if (containerModel != null)
            {
                return GetFlexComponentInsertionEdge(containerModel, insertionInfo, modelsToAdd);
            }

            return LayoutInsertionEdge.InvalidInsertionEdge;
        }

        /// <summary>
        /// Determines if the container is the root flex layout.
        /// </summary>
        /// <param name="container">The parent model of the control.</param>
        /// <returns>A boolean representing if the layout system.</returns>
        private bool IsFlexibleLayoutRoot(LayoutControlModel container)
        {
            ILayoutBehavior layoutBehavior;
            // A layout root with a different layout behavior does not take the root cases here.
            return container.IsLayoutSystemRoot(out layoutBehavior) && layoutBehavior is FlexibleLayoutBehavior;
        }
    }
}

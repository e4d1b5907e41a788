/*
 * Works out, while models are dragged onto a panel whose layout root uses FlexibleLayoutBehavior,
 * where they land: in a new group on the root, in a new container inside a group, or at an index
 * among an existing container's children. It also builds the on-screen insertion edge that
 * previews that spot. TryCreateLayoutContainers and TryGetLayoutInsertionEdge both go through
 * ShouldCreateNewLayoutContainer, so the preview and the actual creation use the same parent and
 * index. The first hands the result to FlexibleLayoutHierarchyCreator and the second to
 * GetContainerInsertionEdge. The code treats the hierarchy as root, then groups, then group
 * children whose first child is a FlexibleLayoutContainerModel, then component children. Every
 * answer is recomputed from the current bounds of those models.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// The panel passed to the constructor is the only instance state; every placement decision
    /// comes from the bounds of the models passed into each call.
    /// </summary>
    public class FlexiblePanelLayoutService : IPanelLayoutService
    {
        private readonly ControlPanelModel _panel;
        /// <summary>
        /// Length of the marker drawn in an empty container. It runs along X for a Column container
        /// and along Y for a Row container.
        /// </summary>
        const float EmptyContainerInsertionEdgeLength = 40;
        /// <summary>
        /// Added to the bottom end of a row-container marker so the vertical line reaches slightly
        /// past the siblings' bottom.
        /// </summary>
        public const float BottomControlEdgeBuffer = 3;
        /// <summary>
        /// Used as the per-child extra width (ChildFlexBasis - 2 = 8) when checking whether a
        /// control fits, and doubled (20) as the inset for empty-container markers.
        /// </summary>
        public const int ChildFlexBasis = 10;

        /// <summary>
        /// Returns the insertion index among the container's component children and, for Row
        /// containers, whether the control is expected to wrap into the next row. The index counts
        /// only the siblings that remain once the dragged models are taken out, so a move inside
        /// the same container is measured against the other children.
        /// </summary>
        internal static FlexibleLayoutInsertionInfo GetFlexibleLayoutContainerChildInsertionInfo(
            FlexibleLayoutContainerModel containerModel, ModelPosition startPosition,
            IEnumerable<VisualModel> modelsToAdd)
        {
            var retVal = new FlexibleLayoutInsertionInfo
            {
                ControlWillAppearInNextRow = false,
                InsertionIndex = 0
            };
            SMPoint newPosition = startPosition.GetPosition(containerModel);
            FlexibleLayoutDirection layoutDirection = containerModel.Direction;
            // Follower models and nested containers are not placed by index. If nothing else is
            // dragged, index 0 with no wrap is returned.
            List<VisualModel> controlModelsToAdd = modelsToAdd.Where(obj => !(obj is IFollowerModel) && !(obj is FlexibleLayoutContainerModel)).ToList();
            if (!controlModelsToAdd.Any())
                return retVal;

            // A component that already holds any dragged model is skipped, so the slot being
            // vacated does not shift the computed index.
            var siblings = containerModel.Children.Where(obj =>
                    obj is FlexibleLayoutComponentModel
                    && !(obj.GetChildren().Intersect(controlModelsToAdd)).Any()).ToList();

            // determine correct insertion index
            if (layoutDirection == FlexibleLayoutDirection.Row)
            {
                retVal.InsertionIndex = CalculateInsertionIndexForRowLayout(siblings, newPosition,
                    out var reparentingElementMightWrap, out var elementsInRow);
                // Only the first dragged control is measured. The check runs only when the row
                // scan reports an end-of-row or start-of-row drop.
                if (reparentingElementMightWrap)
                    retVal.ControlWillAppearInNextRow = !EnoughSpaceForElementInRow(containerModel, controlModelsToAdd.First(), elementsInRow);
            }
            else // Column
                retVal.InsertionIndex = CalculateInsertionIndexForColumnLayout(siblings, newPosition);

            // Keeps the result a valid List insertion position, at most one past the last sibling.
            if (retVal.InsertionIndex > siblings.Count)
                retVal.InsertionIndex = siblings.Count;

            return retVal;
        }

        /// <summary>
        /// Splits siblings into visual rows, picks the row whose insertion band holds the drop Y,
        /// then scans that row right to left for the first element whose center X is left of the
        /// drop. For example, with centers at 50, 150 and 250 and drop X 200, the scan skips 250,
        /// stops at 150 and returns that element's sibling index plus one. Dropping past the last
        /// element of a row, or left of every element in any row but the first, flags a possible
        /// wrap.
        /// </summary>
        private static int CalculateInsertionIndexForRowLayout(
            List<IViewElement> siblings,
            SMPoint newPosition, out bool reparentingElementMightWrap,
            out IList<IViewElement> elementsInRow)
        {
            reparentingElementMightWrap = false;
            elementsInRow = null;
            float[] rowInsertionAreaTopEdges;
            var elementsByRow = CalculateRowInformation(siblings, out rowInsertionAreaTopEdges);

            // Scans from the bottom row up and takes the first band whose top is strictly above
            // the drop Y. Row 0's band starts at 0, so a drop at Y 0 or above the panel still
            // resolves to row 0.
            int rowNum = 0;
            // figure out what row the element is in
            for (int i = rowInsertionAreaTopEdges.Length - 1; i >= 0; i--)
            {
                if (newPosition.Y > rowInsertionAreaTopEdges[i])
                {
                    rowNum = i;
                    break;
                }
            }

            // With no siblings the dictionary is empty, so the row is an empty list and the index
            // stays 0.
            elementsInRow = elementsByRow.TryGetValue(rowNum, out var container) ? container : new List<IViewElement>();

            // Default result when the drop is left of every element's center: insert before the
            // row's first element.
            int retVal = elementsInRow.Any()
                ? siblings.IndexOf(elementsInRow[0])
                : 0;

            for (int i = elementsInRow.Count - 1; i >= 0; i--)
            {
                if (newPosition.X > elementsInRow[i].Bounds.Center.X)
                {
                    retVal = siblings.IndexOf(elementsInRow[i]) + 1;
                    // Dropped after the row's last element, so flex wrapping may push the control
                    // onto the next line.
                    if (i == elementsInRow.Count - 1)
                        reparentingElementMightWrap = true;
                    break;
                }

                // Reached only after i == 0 also failed the center test, meaning the drop is left
                // of the whole row. The row list is swapped for the previous row so the space
                // check asks whether the control fits at that row's end.
                if (i == 0 && rowNum != 0)
                {
                    reparentingElementMightWrap = true;
                    elementsInRow = elementsByRow.TryGetValue(rowNum - 1, out container) ? container : new List<IViewElement>();
                }
            }

            return retVal;
        }

        /// <summary>
        /// Relies on the list being in layout order. An element starts a new row when its top is at
        /// or below the running bottom of the current row; otherwise it widens that row's top and
        /// bottom. Each row after the first has a band starting at the rounded midpoint between the
        /// previous row's bottom and its own top. For example, a bottom of 40 and a next top of 50
        /// give a boundary of 45. An empty list yields one band at 0 and no rows.
        /// </summary>
        private static Dictionary<int, List<IViewElement>> CalculateRowInformation(List<IViewElement> elements,
            out float[] rowInsertionAreaTopEdges)
        {
            var rowBottomEdge = new List<float>();
            var rowTopEdge = new List<float>();
            int rowIndex = 0;
            var elementsByRow = new Dictionary<int, List<IViewElement>>();

            for (var modelIndex = 0; modelIndex < elements.Count; modelIndex++)
            {
                IViewElement model = elements[modelIndex];
                // check if the model is on a new row
                if (modelIndex == 0 || model.Bounds.Top >= rowBottomEdge[rowIndex])
                {
                    if (modelIndex != 0)
                    {
                        rowIndex++;
                    }

                    // The first element of a row sets that row's initial vertical extent; the else
                    // branch then grows it for overlapping elements.
                    rowBottomEdge.Add(model.Bounds.Bottom);
                    rowTopEdge.Add(model.Bounds.Top);
                    elementsByRow[rowIndex] = new List<IViewElement>();
                }
                else
                {
                    rowBottomEdge[rowIndex] = Math.Max(model.Bounds.Bottom, rowBottomEdge[rowIndex]);
                    rowTopEdge[rowIndex] = Math.Min(model.Bounds.Top, rowTopEdge[rowIndex]);
                }

                elementsByRow[rowIndex].Add(model);
            }

            int numRows = rowIndex + 1;
            rowInsertionAreaTopEdges = new float[numRows];
            for (int i = 0; i < numRows; i++)
            {
                if (i == 0)
                    rowInsertionAreaTopEdges[i] = 0;
                else
                    rowInsertionAreaTopEdges[i] = (float)Math.Round(((rowBottomEdge[i - 1] + rowTopEdge[i]) / 2));
            }

            return elementsByRow;
        }

        /// <summary>
        /// Subtracts each row element's width including margin from the container's available child
        /// width. The dragged control then needs its own width plus 8. For example, 300 available
        /// minus 120 and 100 leaves 80, and a 60-wide control needs 68, so it fits. The foreach
        /// casts every row element to VisualModel.
        /// </summary>
        private static bool EnoughSpaceForElementInRow(FlexibleLayoutContainerModel flexContainer, IViewElement reparentingElement, IList<IViewElement> elementsInRow)
        {
            float availableSpace = flexContainer.GetAvailableWidthForChildren();

            // for elements within the row, flex-shrink will account for reduced width
            foreach (VisualModel child in elementsInRow)
            {
                availableSpace -= child.GetWidthIncludingMargin();
            }

            float reparentingElementMinWidth = reparentingElement.Width + ChildFlexBasis - 2; //child border
            return availableSpace >= reparentingElementMinWidth;
        }

        /// <summary>
        /// Scans from the last sibling up and inserts after the first one whose vertical center is
        /// above the drop Y, or at 0 if none is. For example, centers at 20, 60 and 100 with drop Y
        /// 70 give index 2.
        /// </summary>
        private static int CalculateInsertionIndexForColumnLayout(List<IViewElement> siblings, SMPoint newPosition)
        {
            int retVal = 0;
            for (int i = siblings.Count - 1; i >= 0; i--)
            {
                if (newPosition.Y > siblings[i].Bounds.Center.Y)
                {
                    retVal = siblings.IndexOf(siblings[i]) + 1;
                    break;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Estimates whether a new container still fits in the group. The group's available width
        /// is reduced by each existing wrapper's minimum width, the default width of a new
        /// container, and each non-follower model's visible width plus 8. The answer is whether the
        /// result stays at or above zero. For example, 500 - 150 - 150 - 100 - (80 + 8) leaves 12,
        /// so there is room. Every group child is cast to FlexibleLayoutWrapperModel.
        /// </summary>
        internal static bool HasEnoughSpaceForNewContainer(FlexibleLayoutGroupModel groupModel,
            IEnumerable<VisualModel> modelsToAdd)
        {
            var availableWidth = groupModel.GetAvailableWidthForChildren();

            // go through all the children of the group model and subtract their calculated min width from the available width
            foreach (FlexibleLayoutWrapperModel child in groupModel.Children)
            {
                var minWidth = child.CalculateMinWidthForWrapper();
                availableWidth -= minWidth;
            }

            // also subtract the calculated min width of the new container that will be created with these models
            var hierarchyCreator = new FlexibleLayoutHierarchyCreator();

            // Uses the same default width that FlexibleLayoutHierarchyCreator gives a newly
            // created container.
            availableWidth -= hierarchyCreator.GetDefaultWidthForFlexibleLayoutContainer();

            // if the available width of the group is negative, there is not enough space because we need to create a new container
            float extraSpace = ChildFlexBasis - 2;
            foreach (var model in modelsToAdd.Where(x => !(x is IFollowerModel)))
            {
                float childMinWidth = model.GetTotalVisibleBoundingWidth() + extraSpace;
                availableWidth -= childMinWidth;
            }

            // Exactly zero width left still counts as room.
            if (availableWidth < 0)
                return false;

            return true;
        }

        public FlexiblePanelLayoutService(ControlPanelModel frontPanel)
        {
            _panel = frontPanel;
        }

        /// <summary>
        /// On true, the dictionary comes from FlexibleLayoutHierarchyCreator for the chosen parent
        /// and index. That includes the case where the parent is an existing container and no group
        /// or container is added. On false it is null.
        /// </summary>
        public bool TryCreateLayoutContainers(LayoutControlModel parentModel, ModelPosition startPosition,
            IEnumerable<VisualModel> modelsToAdd, out IDictionary<VisualModel, VisualModel> newLayoutContainers)
        {
            newLayoutContainers = null;
            LayoutControlModel newParent;
            FlexibleLayoutInsertionInfo insertionInfo;
            if (ShouldCreateNewLayoutContainer(parentModel, startPosition, modelsToAdd, out newParent,
                out insertionInfo))
            {
                // We are creating new flex container hierarchies
                var flexiblePanelHierarchyObserver = new FlexibleLayoutHierarchyCreator();
                // InsertionIndex means a group position when newParent is the root, a container
                // position when it is a group, and a component position when it is a container.
                newLayoutContainers = flexiblePanelHierarchyObserver.CreateAndConfigureNewLayoutContainers(
                    newParent, insertionInfo.InsertionIndex, modelsToAdd);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Shares the decision with TryCreateLayoutContainers, so the previewed edge matches where
        /// the models will be created. On false the edge stays InvalidInsertionEdge.
        /// </summary>
        public bool TryGetLayoutInsertionEdge(LayoutControlModel potentialParentModel, ModelPosition startPosition,
            IEnumerable<VisualModel> modelsToAdd, out LayoutInsertionEdge insertionEdge)
        {
            insertionEdge = LayoutInsertionEdge.InvalidInsertionEdge;
            LayoutControlModel newParent;
            FlexibleLayoutInsertionInfo insertionInfo;
            if (ShouldCreateNewLayoutContainer(potentialParentModel, startPosition, modelsToAdd, out newParent,
                   out insertionInfo))
            {
                insertionEdge = GetContainerInsertionEdge(newParent, insertionInfo, modelsToAdd);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns the position of the nearest FlexibleLayoutComponentModel ancestor within its
        /// owner's Components, or -1 when there is no such ancestor or it has no owner.
        /// </summary>
        public int GetModelOrderIndex(VisualModel reparentingElement)
        {
            var flexElement = (reparentingElement as Element)?.GetFirstAncestorOfType<FlexibleLayoutComponentModel>();
            var ownerElement = (flexElement as Element)?.Owner;
            if (flexElement != null && ownerElement != null)
            {
                // Return the index of the flex element if found
                return ((Element)ownerElement).Components.IndexOf((Element)flexElement);
            }

            // Didn't find the flex element, or its owner element.
            return -1;
        }

        public void ResizePanelToAccommodateChildren()
        {
            // No-op for now
        }

        /// <summary>
        /// A model with no IUpdateBoundsFromHtmlBehavior service is skipped by the null-conditional
        /// call. When there are several, only the first is applied.
        /// </summary>
        public void UpdateModelBounds(IEnumerable<Tuple<VisualModel, SMRect>> modelsAndBounds)
        {
            foreach (var modelBoundTriple in modelsAndBounds)
            {
                var model = modelBoundTriple.Item1;
                var bounds = modelBoundTriple.Item2;

                model
                    .QueryService<NationalInstruments.SourceModel.IUpdateBoundsFromHtmlBehavior>()
                    .FirstOrDefault()?
                    .ApplyBoundsUpdateToModel(model, bounds);
            }
        }

        /// <summary>
        /// Decision order on the root: a drop between, above or below groups gives a new group; a
        /// drop at a container edge inside a group gives a new container, or, when
        /// HasEnoughSpaceForNewContainer fails, an insertion into the nearest existing container. A
        /// drop anywhere else on the root returns false. A drop on a container always inserts into
        /// it. Any other parent returns false with index -1.
        /// </summary>
        private bool ShouldCreateNewLayoutContainer(LayoutControlModel parentModel, ModelPosition startPosition,
            IEnumerable<VisualModel> modelsToAdd, out LayoutControlModel newParent,
            out FlexibleLayoutInsertionInfo insertionInfo)
        {
            newParent = null;
            insertionInfo = new FlexibleLayoutInsertionInfo { InsertionIndex = -1 };

            if (IsFlexibleLayoutRoot(parentModel))
            {
                // We are being dropped either on the panel itself or one of the new containers.
                // See if we need to insert a new flex group.
                int groupInsertionIndex;
                if (ShouldCreateNewGroup(parentModel, startPosition, out groupInsertionIndex))
                {
                    insertionInfo.InsertionIndex = groupInsertionIndex;
                    newParent = parentModel;
                    return true;
                }

                // We are being dropped on the group model or one of its child container model.
                FlexibleLayoutGroupModel groupModel = ShouldCreateNewContainer(parentModel, startPosition,
                    out groupInsertionIndex);
                if (groupModel != null)
                {
                    // A drop with too little width is redirected into an existing container of the
                    // same group, not refused.
                    if (HasEnoughSpaceForNewContainer(groupModel, modelsToAdd))
                    {
                        insertionInfo.InsertionIndex = groupInsertionIndex;
                        newParent = groupModel;
                    }
                    else
                    {
                        // Find the container to insert into within the group, and use that as the parent model
                        FlexibleLayoutContainerModel containerModel =
                            GetContainerToInsertInto(groupInsertionIndex, groupModel, startPosition);

                        // The whole insertion info is replaced, so the wrap flag from the
                        // container calculation carries through to the edge preview.
                        insertionInfo = GetFlexibleLayoutContainerChildInsertionInfo(containerModel, startPosition,
                            modelsToAdd);
                        newParent = containerModel;
                    }

                    return true;
                }
            }
            else if (parentModel is FlexibleLayoutContainerModel)
            {
                // We are being dropped on a flex column (or the list of controls within)
                var containerModel = (FlexibleLayoutContainerModel)parentModel;
                insertionInfo = GetFlexibleLayoutContainerChildInsertionInfo(containerModel, startPosition,
                    modelsToAdd);
                newParent = parentModel;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Only for a flexible root with no groups. The edge spans the inner width between left and
        /// right padding, at the top padding line.
        /// </summary>
        private LayoutInsertionEdge GetEmptyPanelInsertionEdge(LayoutControlModel parentModel)
        {
            if (!IsFlexibleLayoutRoot(parentModel))
                return LayoutInsertionEdge.InvalidInsertionEdge;

            // If the panel is empty, return an edge indicating a new flex group can be inserted
            // The edge should span the entire panel area horizontally, at the top of the panel (after padding is accounted for).
            if (parentModel.Children.OfType<FlexibleLayoutGroupModel>().IsEmpty())
            {
                SMRect bounds = parentModel.Bounds;
                var start = new SMPoint(bounds.Left + parentModel.Padding.Left, bounds.Top + parentModel.Padding.Top);
                var end = new SMPoint(bounds.Right - parentModel.Padding.Right, start.Y);
                return new LayoutInsertionEdge(parentModel, start, end);
            }

            return LayoutInsertionEdge.InvalidInsertionEdge;
        }

        /// <summary>
        /// Draws a horizontal edge across the group at the insertion index, along its top. When the
        /// index equals the group count, it uses the bottom of the last group.
        /// GetContainerInsertionEdge handles the empty root first, so at least one group exists
        /// here.
        /// </summary>
        private LayoutInsertionEdge GetFlexGroupInsertionEdge(LayoutControlModel parentModel, int insertionIndex)
        {
            bool startIndexIsElement = true;
            List<FlexibleLayoutGroupModel> flexGroups = parentModel.Children.OfType<FlexibleLayoutGroupModel>().ToList();
            int groupIndex = insertionIndex;

            // When the new insertion index is at the end of the existing groups, we need to subtract one from
            // the group index and instead of using the Top of the group model bounds for the start point, 
            // use the bottom
            if (insertionIndex == flexGroups.Count)
            {
                startIndexIsElement = false;
                groupIndex--;
            }

            SMRect flexGroupBounds = flexGroups[groupIndex].Bounds;
            var topInsertionPoint = new SMPoint(flexGroupBounds.Left,
                startIndexIsElement ? flexGroupBounds.Top : flexGroupBounds.Bottom);
            var bottomInsertionPoint = new SMPoint(flexGroupBounds.Right, topInsertionPoint.Y);
            return new LayoutInsertionEdge(parentModel, topInsertionPoint, bottomInsertionPoint);
        }

        /// <summary>
        /// Draws a vertical edge between a group's children. Index 0 puts it at the first child's
        /// left, an index equal to the child count puts it at the last child's right, and otherwise
        /// it sits at the midpoint of the gap. For example, a previous right of 200 and a next left
        /// of 220 give X 210. The edge takes its height from the child before the insertion point.
        /// </summary>
        private LayoutInsertionEdge GetFlexContainerInsertionEdge(UIModel newParent, int insertionIndex)
        {
            // The child just before the insertion point, or the first child when inserting at the
            // front.
            int siblingIndex = Math.Max(0, insertionIndex - 1);
            var sibling = (VisualModel)newParent.Components.ElementAt(siblingIndex);
            SMRect bounds = sibling.Bounds;

            SMRect nextBoundIfExists = SMRect.InvalidSMRect;
            Single xPos;
            if (insertionIndex == 0)
            {
                xPos = bounds.Left;
            }
            else if (insertionIndex == newParent.Components.Count())
            {
                xPos = bounds.Right;
            }
            else
            {
                nextBoundIfExists = ((VisualModel)newParent.Components.ElementAt(insertionIndex)).Bounds;
                xPos = ((nextBoundIfExists.Left - bounds.Right) / 2) + bounds.Right;
            }

            var topInsertionPoint = new SMPoint(xPos, bounds.Top);
            var bottomInsertionPoint = new SMPoint(topInsertionPoint.X, bounds.Bottom);

            return new LayoutInsertionEdge((IViewElement)newParent, topInsertionPoint, bottomInsertionPoint);
        }

        /// <summary>
        /// Note: I had to adjust the insertion edges by 3 because the visual is drawn like this:
        /// A
        /// =======  <- where the center A is, is not exactly where the visual gets drawn.
        /// </summary>
        private LayoutInsertionEdge GetFlexComponentInsertionEdge(FlexibleLayoutContainerModel container,
            FlexibleLayoutInsertionInfo insertionInfo, IEnumerable<VisualModel> modelsToAdd)
        {
            // Built with the same filter as GetFlexibleLayoutContainerChildInsertionInfo, so the
            // insertion index points into an equivalent list.
            var insertionIndex = insertionInfo.InsertionIndex;
            var siblings = container.Children.Where(obj =>
                    obj is FlexibleLayoutComponentModel
                    && !(obj.GetChildren().Intersect(modelsToAdd)).Any()).ToList();

            // With no remaining children there is nothing to place the edge beside, so a
            // fixed-length marker is positioned from the container's alignment.
            if (!siblings.Any())
                return CalculateInsertionEdgeForEmptyContainer(container);

            // Either neighbour is null at the ends of the list; the row and column helpers pick
            // their edge from whichever neighbours exist.
            var previousSibling = insertionIndex == 0 ? null : (VisualModel)siblings.ElementAt(insertionIndex - 1);
            var nextSibling = insertionIndex == siblings.Count ? null : (VisualModel)siblings.ElementAt(insertionIndex);

            if (container.Direction == FlexibleLayoutDirection.Row)
                return CalculateInsertionEdgeForRowContainer(container, insertionInfo, previousSibling, nextSibling);

            return CalculateInsertionEdgeForColumnContainer(container, previousSibling, nextSibling);
        }

        /// <summary>
        /// Coordinates come from the container's Width and Height, starting at 0. The marker is
        /// inset 4 + 20 = 24 plus padding and border on the aligned side. For a left-aligned Column
        /// container with left padding 5 and border 1, startX is 30 and endX is 70. Column
        /// containers get a horizontal marker and Row containers a vertical one.
        /// </summary>
        private LayoutInsertionEdge CalculateInsertionEdgeForEmptyContainer(FlexibleLayoutContainerModel container)
        {
            float length = EmptyContainerInsertionEdgeLength;

            // where should the default insertion length be
            var placementBuffer = ChildFlexBasis * 2;

            // based on stylesheet
            float insertionPoint = 4 + placementBuffer;

            float startX, endX, startY, endY;
            switch (container.HorizontalContentAlignment)
            {
                case FlexibleLayoutHorizontalContentAlignment.Right:
                    insertionPoint += container.Padding.Right + container.BorderThickness.Right;
                    endX = startX = container.Width - insertionPoint;
                    if (container.Direction == FlexibleLayoutDirection.Column)
                        startX -= length;
                    break;
                case FlexibleLayoutHorizontalContentAlignment.SpaceAround:
                case FlexibleLayoutHorizontalContentAlignment.Center:
                    // SpaceAround is placed the same way as Center: at the midpoint, with the
                    // marker split evenly on both sides when it runs along this axis.
                    endX = startX = container.Width / 2;
                    if (container.Direction == FlexibleLayoutDirection.Column)
                    {
                        startX -= length / 2;
                        endX += length / 2;
                    }

                    break;
                default:
                    insertionPoint += container.Padding.Left + container.BorderThickness.Left;
                    endX = startX = insertionPoint;
                    if (container.Direction == FlexibleLayoutDirection.Column)
                        endX += length;
                    break;
            }

            switch (container.VerticalContentAlignment)
            {
                case FlexibleLayoutVerticalContentAlignment.Bottom:
                    insertionPoint += container.Padding.Bottom + container.BorderThickness.Bottom;
                    endY = startY = container.Height - insertionPoint;
                    if (container.Direction == FlexibleLayoutDirection.Row)
                        startY -= length;
                    break;
                case FlexibleLayoutVerticalContentAlignment.SpaceAround:
                case FlexibleLayoutVerticalContentAlignment.Center:
                    endY = startY = container.Height / 2;
                    if (container.Direction == FlexibleLayoutDirection.Row)
                    {
                        startY -= length / 2;
                        endY += length / 2;
                    }

                    break;
                default:
                    insertionPoint += container.Padding.Top + container.BorderThickness.Top;
                    endY = startY = insertionPoint;
                    if (container.Direction == FlexibleLayoutDirection.Row)
                        endY += length;
                    break;
            }

            var topInsertionPoint = new SMPoint(startX, startY);
            var bottomInsertionPoint = new SMPoint(endX, endY);
            return new LayoutInsertionEdge(container, topInsertionPoint, bottomInsertionPoint);
        }

        /// <summary>
        /// When the neighbours lie on different rows, only one is kept. The wrap flag keeps the
        /// next sibling (start of its row) or the previous one (end of its row). The edge is
        /// vertical at X = previous right plus margin, next left minus margin, or the midpoint
        /// between them. It spans from the top to the bottom plus 3; rightEdge holds that bottom Y
        /// value.
        /// </summary>
        private LayoutInsertionEdge CalculateInsertionEdgeForRowContainer(FlexibleLayoutContainerModel container,
            FlexibleLayoutInsertionInfo insertionInfo, VisualModel previousSibling, VisualModel nextSibling)
        {
            if (nextSibling != null && previousSibling != null)
            {
                if (nextSibling.Bounds.IsBelowRect(previousSibling.Bounds))
                {
                    if (insertionInfo.ControlWillAppearInNextRow)
                        previousSibling = null;
                    else
                        nextSibling = null;
                }
            }

            float leftEdge, rightEdge, topEdge = 0;
            if (previousSibling == null)
            {
                topEdge = nextSibling.Bounds.Top;
                rightEdge = nextSibling.Bounds.Bottom;
                leftEdge = nextSibling.Bounds.Left - nextSibling.Margin.Left;
            }
            else if (nextSibling == null)
            {
                topEdge = previousSibling.Bounds.Top;
                rightEdge = previousSibling.Bounds.Bottom;
                leftEdge = previousSibling.Bounds.Right + previousSibling.Margin.Right;
            }
            else
            {
                topEdge = Math.Min(previousSibling.Bounds.Top, nextSibling.Bounds.Top);
                rightEdge = Math.Max(previousSibling.Bounds.Bottom, nextSibling.Bounds.Bottom);
                leftEdge = (previousSibling.Bounds.Right + nextSibling.Bounds.Left) / 2;
            }

            var edgeTop = new SMPoint(leftEdge, topEdge);
            var edgeBottom = new SMPoint(leftEdge, rightEdge + BottomControlEdgeBuffer);
            return new LayoutInsertionEdge(container, edgeTop, edgeBottom);
        }

        /// <summary>
        /// Draws a horizontal edge spanning the wider of the neighbours' left and right extents.
        /// Its Y is the previous sibling's bottom plus bottom margin, or the next sibling's top
        /// minus top margin when inserting first. Here topEdge holds a left X and rightEdge a right
        /// X.
        /// </summary>
        private LayoutInsertionEdge CalculateInsertionEdgeForColumnContainer(FlexibleLayoutContainerModel container,
            VisualModel previousSibling, VisualModel nextSibling)
        {
            float topEdge, rightEdge, middleEdge;
            if (previousSibling == null)
            {
                topEdge = nextSibling.Bounds.Left;
                rightEdge = nextSibling.Bounds.Right;
                middleEdge = nextSibling.Bounds.Top - nextSibling.Margin.Top;
            }
            else if (nextSibling == null)
            {
                topEdge = previousSibling.Bounds.Left;
                rightEdge = previousSibling.Bounds.Right;
                middleEdge = previousSibling.Bounds.Bottom + previousSibling.Margin.Bottom;
            }
            else
            {
                topEdge = Math.Min(previousSibling.Bounds.Left, nextSibling.Bounds.Left);
                rightEdge = Math.Max(previousSibling.Bounds.Right, nextSibling.Bounds.Right);
                middleEdge = previousSibling.Bounds.Bottom + previousSibling.Margin.Bottom;
            }

            var edgeTop = new SMPoint(topEdge, middleEdge);
            var edgeBottom = new SMPoint(rightEdge, middleEdge);
            return new LayoutInsertionEdge(container, edgeTop, edgeBottom);
        }

        /// <summary>
        /// Returns true with index 0 when there are no groups or the drop is near or above the
        /// first group's top. It returns the group count when the drop is near or below the last
        /// group's bottom. Otherwise it looks for a gap between consecutive groups. For example,
        /// with groups at Y 0–100 and 120–200 and default margins of 10, a drop at Y 105 fails both
        /// end checks, then matches the second pass (105 ≥ 90 and 105 ≤ 130), giving index 1.
        /// </summary>
        private bool ShouldCreateNewGroup(LayoutControlModel parentModel, ModelPosition startPosition,
            out int groupInsertionIndex)
        {
            var droppedPosition = startPosition.GetPosition(parentModel);
            List<FlexibleLayoutGroupModel> flexGroups = parentModel.Children.OfType<FlexibleLayoutGroupModel>().ToList();
            groupInsertionIndex = 0;

            if (flexGroups.Count == 0)
            {
                return true;
            }

            FlexibleLayoutGroupModel topGroup = flexGroups[0];
            FlexibleLayoutGroupModel bottomGroup = flexGroups[flexGroups.Count - 1];

            // We create a new group if dropped on top of the control panel, or above the first group
            if ((droppedPosition.Y <= topGroup.Top + FlexibleLayoutContainerModel.DefaultMargin.Top))
            {
                groupInsertionIndex = 0;
                return true;
            }

            // We create a new group if dropped on the bottom of the control panel, or below the last group
            if (droppedPosition.Y >= bottomGroup.Bounds.Bottom - FlexibleLayoutContainerModel.DefaultMargin.Bottom)
            {
                groupInsertionIndex = flexGroups.Count;
                return true;
            }

            foreach (FlexibleLayoutGroupModel groupModel in flexGroups)
            {
                // Make sure this is not during a swap of two groups, in which case we don't want to create a new group
                if (droppedPosition.Y >= topGroup.Bounds.Bottom - FlexibleLayoutContainerModel.DefaultMargin.Bottom)
                {
                    if (droppedPosition.Y <= groupModel.Top + FlexibleLayoutContainerModel.DefaultMargin.Top)
                    {
                        return true;
                    }
                }

                // topGroup becomes the previous group, so the next pass tests the gap between its
                // bottom and the following group's top.
                topGroup = groupModel;
                groupInsertionIndex++;
            }

            // Returns -1 with false when the drop is inside a group's band rather than in a gap.
            groupInsertionIndex = -1;
            return false;
        }

        /// <summary>
        /// Finds the group whose vertical span holds the drop and returns it with a container slot.
        /// The slot is at the end when the drop X is past the last child's right edge less the
        /// inner container's left padding. It is at a child's index when X is within that padding
        /// of the child's left edge. For example, with children at X 0–200 and 200–400 and padding
        /// 8, X 395 gives 2 and X 205 gives 1. Otherwise it returns null and -1. Each group child's
        /// first child is cast to FlexibleLayoutContainerModel.
        /// </summary>
        private FlexibleLayoutGroupModel ShouldCreateNewContainer(LayoutControlModel parentModel,
            ModelPosition startPosition, out int insertionIndex)
        {
            List<FlexibleLayoutGroupModel> flexGroups = parentModel.Children.OfType<FlexibleLayoutGroupModel>().ToList();
            foreach (FlexibleLayoutGroupModel groupModel in flexGroups)
            {
                // The drop is compared in root coordinates for the vertical test and in group
                // coordinates for the container tests.
                var droppedPosition = startPosition.GetPosition(parentModel);

                // check if inside vertical bounds of group
                if (droppedPosition.Y >= groupModel.Top && droppedPosition.Y <= groupModel.Bounds.Bottom)
                {
                    var groupDroppedPosition = startPosition.GetPosition(groupModel);
                    List<IViewElement> containerModels = groupModel.Children.ToList();
                    IViewElement topBound = containerModels[0];
                    var flexContainerLeftBound =
                        (FlexibleLayoutContainerModel)topBound.GetChildren().ToList().First();

                    IViewElement bottomBound = containerModels[containerModels.Count - 1];
                    // if dropped past our last container, then we should add it to the end of the group
                    if (groupDroppedPosition.X >= bottomBound.Bounds.Right - flexContainerLeftBound.Padding.Left)
                    {
                        insertionIndex = containerModels.Count;
                        return groupModel;
                    }

                    insertionIndex = 0;

                    // Iterate through all flex containers within the group model and check if the new container insertion
                    // would replace any of them, or should be inserted between them.
                    foreach (IViewElement container in containerModels)
                    {
                        var flexContainerRightBound =
                            (FlexibleLayoutContainerModel)container.GetChildren().ToList().First();

                        // check left edge of the container
                        if (groupDroppedPosition.X <= container.Left + flexContainerRightBound.Padding.Left)
                        {
                            return groupModel;
                        }

                        if (groupDroppedPosition.X >=
                            topBound.Left - flexContainerRightBound.Padding.Left)
                        {
                            if (groupDroppedPosition.X <= container.Left + flexContainerRightBound.Padding.Left)
                            {
                                return groupModel;
                            }
                        }

                        // topBound tracks the child before the current one while insertionIndex
                        // counts how many children lie to the left.
                        topBound = container;
                        insertionIndex++;
                    }
                }
            }

            insertionIndex = -1;
            return null;
        }

        /// <summary>
        /// Starts from the child at the insertion index, limited to the last child. If the drop X
        /// is left of that child, it moves one child left, stopping at 0. For example, index 2 in a
        /// two-child group checks child 1, and a drop left of child 1 selects child 0. It returns
        /// that child's inner container.
        /// </summary>
        private FlexibleLayoutContainerModel GetContainerToInsertInto(int insertionIndex,
            FlexibleLayoutGroupModel groupModel, ModelPosition startPosition)
        {
            // Find the container to insert into, and use that as the parent model
            int containerIndexToCheck = Math.Min(insertionIndex, groupModel.Children.Count() - 1);
            IViewElement topBound = groupModel.Children.ElementAt(containerIndexToCheck);

            // If the new drop location is to the left of the topBound, we need to check one more to the left
            if (startPosition.GetPosition(groupModel).X < topBound.Left)
            {
                containerIndexToCheck = Math.Max(0, containerIndexToCheck - 1);
            }

            return (FlexibleLayoutContainerModel)groupModel.Children
                .ElementAt(containerIndexToCheck).GetChildren().ToList().First();
        }

        /// <summary>
        /// The empty-panel case is handled first so GetFlexGroupInsertionEdge never indexes an
        /// empty group list. After that the parent's kind picks the edge: root gives a group edge,
        /// group gives a container edge, container gives a component edge.
        /// </summary>
        private LayoutInsertionEdge GetContainerInsertionEdge(LayoutControlModel parentModel,
            FlexibleLayoutInsertionInfo insertionInfo, IEnumerable<VisualModel> modelsToAdd)
        {
            var group = parentModel as FlexibleLayoutGroupModel;
            var column = parentModel as FlexibleLayoutContainerModel;
            LayoutInsertionEdge emptyPanelInsertionEdge = GetEmptyPanelInsertionEdge(parentModel);
            if (emptyPanelInsertionEdge != LayoutInsertionEdge.InvalidInsertionEdge)
                return emptyPanelInsertionEdge;
            if (IsFlexibleLayoutRoot(parentModel))
            {
                // we may need to insert a new group
                return GetFlexGroupInsertionEdge(parentModel, insertionInfo.InsertionIndex);
            }

            if (group != null)
            {
                // Add a new flex container
                return GetFlexContainerInsertionEdge(group, insertionInfo.InsertionIndex);
            }

            if (column != null)
            {
                // we might need to insert a new element within the flex column
                return GetFlexComponentInsertionEdge(column, insertionInfo, modelsToAdd);
            }

            return LayoutInsertionEdge.InvalidInsertionEdge;
        }

        /// <summary>
        /// True only when the model reports itself as a layout system root and its behavior is
        /// FlexibleLayoutBehavior.
        /// </summary>
        private bool IsFlexibleLayoutRoot(LayoutControlModel container)
        {
            return container.IsLayoutSystemRoot(out ILayoutBehavior behavior) && behavior is FlexibleLayoutBehavior;
        }
    }
}

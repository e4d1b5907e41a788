/*
 * Implements the distribute commands for a diagram selection, spreading elements or wire segments
 * evenly between the outermost ones, or packing them tightly against the first one. The
 * selection-based Execute collects the moveable elements and selected wire segments, then the
 * element-based Execute opens one user transaction and picks a routine from the DistributeType and
 * from whether every element is a wire. Element routines build a lambda that rewrites the
 * rectangle in each pair and hand it to
 * AlignDistributeHelper.TransformToCommonAncestorAndExecuteAction; wire routines assign
 * WireSegment.Bounds directly. Element positions are rounded up to a 5-unit grid by SnapToGrid,
 * while wire positions are rounded to whole numbers. CanExecute decides whether a command applies
 * to a selection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Composition;

namespace NationalInstruments.Design
{
    /// <summary>
    /// Distribute Cateories
    /// </summary>
    public static class DistributeCommandHelper
    {
        /// <summary>
        /// Public entry Point for Align Command Helper
        /// </summary>
        /// <param name="transactionManager">TransactionManager</param>
        /// <param name="selection">Selection</param>
        /// <param name="distribute">DistributeType</param>
        public static void Execute(IEnumerable<IViewModel> selection, ITransactionManager transactionManager, DistributeType distribute)
        {
            // Elements and segments are gathered separately so the second overload can pick the
            // element path or the wire-segment path.
            IEnumerable<IViewElement> viewElements = AlignmentCommandHelper.GetMoveableElements(selection);
            IEnumerable<WireSegment> selectedWireSegments = AlignmentCommandHelper.GetSelectedSegments(selection);
            Execute(viewElements, selectedWireSegments, transactionManager, distribute);
        }

        /// <summary>
        /// Public entry Point for Align Comamnd Helper
        /// </summary>
        /// <param name="viewElements">viewElements</param>
        /// <param name="selectedWireSegments">selectedWireSegments</param>
        /// <param name="transactionManager">TransactionManager</param>
        /// <param name="distribute">DistributeType</param>
        public static void Execute(IEnumerable<IViewElement> viewElements, IEnumerable<WireSegment> selectedWireSegments, ITransactionManager transactionManager, DistributeType distribute)
        {
            // Every move made by the chosen routine happens inside this one transaction, so one
            // undo reverts the whole distribute; the name comes from GetTransactionName, for
            // example "Distribute - TopEdges".
            using (var transaction = transactionManager.BeginTransaction(GetTransactionName(distribute), TransactionPurpose.User))
            {
                // The tag goes on before any moves so the transaction is marked as an
                // align/distribute change.
                transaction.AddTag(new AlignmentDistributeTag());

                // All returns true for an empty sequence, so an empty element list takes the
                // wire-segment branch of every case.
                bool areWiresSelected = viewElements.All(x => x is Wire);
                switch (distribute)
                {
                    // Commands that spread along Y (top, bottom, vertical centers, vertical gap)
                    // use horizontal wire segments, and commands that spread along X use vertical
                    // wire segments, because only those segments can shift along that axis.
                    case DistributeType.TopEdges:
                        if (areWiresSelected)
                        {
                            DistributeHorizontalSegments(selectedWireSegments);
                        }
                        else
                        {
                            DistributeTopEdges(viewElements);
                        }
                        break;
                    case DistributeType.BottomEdges:
                        if (areWiresSelected)
                        {
                            DistributeHorizontalSegments(selectedWireSegments);
                        }
                        else
                        {
                            DistributeBottomEdges(viewElements);
                        }
                        break;
                    case DistributeType.LeftEdges:
                        if (areWiresSelected)
                        {
                            DistributeVerticalSegments(selectedWireSegments);
                        }
                        else
                        {
                            DistributeLeftEdges(viewElements);
                        }
                        break;
                    case DistributeType.RightEdges:
                        if (areWiresSelected)
                        {
                            DistributeVerticalSegments(selectedWireSegments);
                        }
                        else
                        {
                            DistributeRightEdges(viewElements);
                        }
                        break;
                    case DistributeType.HorizontalCenters:
                        if (areWiresSelected)
                        {
                            DistributeVerticalSegments(selectedWireSegments);
                        }
                        else
                        {
                            DistributeHorizontalCenters(viewElements);
                        }
                        break;
                    case DistributeType.HorizontalCompress:
                        if (areWiresSelected)
                        {
                            DistributeHorizontalCompressForWiresOnly(selectedWireSegments);
                        }
                        else
                        {
                            DistributeHorizontalCompress(viewElements);
                        }
                        break;
                    case DistributeType.HorizontalGap:
                        if (areWiresSelected)
                        {
                            DistributeVerticalSegments(selectedWireSegments);
                        }
                        else
                        {
                            DistributeHorizontalGap(viewElements);
                        }
                        break;
                    case DistributeType.VerticalCenters:
                        if (areWiresSelected)
                        {
                            DistributeHorizontalSegments(selectedWireSegments);
                        }
                        else
                        {
                            DistributeVerticalCenters(viewElements);
                        }
                        break;
                    case DistributeType.VerticalCompress:
                        if (areWiresSelected)
                        {
                            DistributeVerticalCompressForWiresOnly(selectedWireSegments);
                        }
                        else
                        {
                            DistributeVerticalCompress(viewElements);
                        }
                        break;
                    case DistributeType.VerticalGap:
                        if (areWiresSelected)
                        {
                            DistributeHorizontalSegments(selectedWireSegments);
                        }
                        else
                        {
                            DistributeVerticalGap(viewElements);
                        }
                        break;
                    // An unknown value is only logged; the transaction below is still committed,
                    // with no moves in it.
                    default:
                        Log.ReportError(3149106833u, "Invalid Distribute Command was attempted");
                        break;
                }
                // Committing only here means that an exception in a routine leaves the transaction
                // uncommitted when the using block disposes it.
                transaction.Commit();
            }
        }

        /// <summary>
        /// Determines whether Align is valid for the current Selection
        /// </summary>
        /// <param name="selection">Selection </param>
        /// <param name="distribute">The kind of AlignType for which determination is to be made</param>
        /// <param name="host">The hots</param>
        /// <param name="site">document Edit Site</param>
        /// <returns>True if align is able to work</returns>
        public static bool CanExecute(IEnumerable<IViewModel> selection, DistributeType distribute, ICompositionHost host, DocumentEditSite site)
        {
            // Nothing can be distributed without an editable edit control, so a missing site, a
            // missing control or a read-only control disables every command.
            if (site == null || site.EditControl == null || site.EditControl.IsReadOnly)
            {
                return false;
            }

            IEnumerable<IViewElement> viewElements = AlignmentCommandHelper.GetMoveableElements(selection);
            bool areWiresSelected = viewElements.All(x => x is Wire);

            // Wire-only selections spread across different parents are rejected; selections that
            // contain other elements skip this check.
            if (!AlignDistributeHelper.SelectionHasSameParent(viewElements) && areWiresSelected)          
            {
                return false;
            }

            // Element counts exclude wires, and segment counts are used only when the selection is
            // wires alone.
            IEnumerable<WireSegment> selectedWireSegments = AlignmentCommandHelper.GetSelectedSegments(selection);
            IEnumerable<IViewElement> nonWireViewElements = viewElements.Where(x => !(x is Wire));

            if ((distribute == DistributeType.VerticalCompress || distribute == DistributeType.HorizontalCompress))
            {
                //If a wire is selected on a diagram with  a group control,
                //then DistributeVerticalCompress, DistributeHorizontalCompress allow the selection of the group control with a wire.
                //Removing the group control apart from the wire segments for the check below.
                nonWireViewElements = nonWireViewElements.Where(x => !IsGroupedControl(x.LogicalModel as UIModel));
                // Compress keeps the first item in place and packs the rest against it, so two
                // items are enough.
                return (nonWireViewElements.Count() > 1 && !areWiresSelected) || (selectedWireSegments.Count() > 1 && areWiresSelected);
            }

            // Spreading between the two outermost items only moves the ones between them, so at
            // least three are needed; two items would not move.
            return (nonWireViewElements.Count() > 2 && !areWiresSelected) || (selectedWireSegments.Count() > 2 && areWiresSelected);
        }

        /// <summary>
        /// Returns true only when the model is non-null, offers an IGroupedControlInfoService, and
        /// that service reports grouping info for it. A null model, which happens when the
        /// element's logical model is not a UIModel, gives false.
        /// </summary>
        private static bool IsGroupedControl(UIModel model)
        {
            if (model != null)
            {
                IGroupedControlInfoService svc = model.QueryService<IGroupedControlInfoService>().FirstOrDefault();

                if (svc != null)
                {
                    return svc.GetGroupedControlInfo(model) != null;
                }
            }

            return false;
        }

        private static string GetTransactionName(DistributeType Distribute)
        {
            return "Distribute - ".NotLocalized() + Enum.GetName(typeof(DistributeType), Distribute);
        }

        /// <summary>
        /// Orders by right edge, largest first, keeps the rightmost right edge (snapped), and steps
        /// left by the snapped average spacing. Example: rights 100, 60, 10 give a spacing of
        /// (100-10)/2 = 45, so the new rights are 100, 55 and 10; each left is the new right minus
        /// the element's width.
        /// </summary>
        private static void DistributeRightEdges(IEnumerable<IViewElement> viewElements)
        {
            //Only consider all other non-wire elements from the selectionl
            IEnumerable<IViewElement> nonWireViewElements = viewElements.Where(x => !(x is Wire));

            // With a single element the spacing below would divide by zero, so one element leaves
            // everything unchanged.
            if (nonWireViewElements.HasMoreThan(1))
            {
                // The lambda only assigns new rectangles to Item2; the helper supplies the list
                // and uses the results.
                Action<List<Pair<IViewElement, SMRect>>> moveAction = (list) =>
                {
                    IOrderedEnumerable<Pair<IViewElement, SMRect>> orderedList = list.OrderByDescending(x => x.Item2.Right);
                    float farRight = orderedList.Last().Item2.Right;
                    float closeRight = orderedList.First().Item2.Right;
                    float diff = SnapToGrid((closeRight - farRight) / (orderedList.Count() - 1));
                    float currentRight = SnapToGrid(closeRight);
                    foreach (Pair<IViewElement, SMRect> pair in orderedList)
                    {
                        pair.Item2 = new SMRect(currentRight - pair.Item2.Width, pair.Item2.Y, pair.Item2.Width, pair.Item2.Height);
                        currentRight -= diff;
                    }
                };
                AlignDistributeHelper.TransformToCommonAncestorAndExecuteAction(nonWireViewElements, moveAction);
            }
        }

        /// <summary>
        /// Orders by left edge and places each left at the snapped leftmost left plus a multiple of
        /// the snapped spacing. Example: lefts 0, 12, 40 give (40-0)/2 = 20, so the lefts become 0,
        /// 20, 40; widths, Y and heights stay.
        /// </summary>
        private static void DistributeLeftEdges(IEnumerable<IViewElement> viewElements)
        {
            //Only consider all other non-wire elements from the selectionl
            IEnumerable<IViewElement> nonWireViewElements = viewElements.Where(x => !(x is Wire));

            if (nonWireViewElements.HasMoreThan(1))
            {
                Action<List<Pair<IViewElement, SMRect>>> performAction = (list) =>
                {
                    IOrderedEnumerable<Pair<IViewElement, SMRect>> orderedList = list.OrderBy(x => x.Item2.Left);
                    float farLeft = orderedList.First().Item2.Left;
                    float closeLeft = orderedList.Last().Item2.Left;
                    float diff = SnapToGrid(((closeLeft - farLeft) / (orderedList.Count() - 1)));
                    float currentLeft = SnapToGrid(farLeft);
                    foreach (Pair<IViewElement, SMRect> pair in orderedList)
                    {
                        pair.Item2 = new SMRect(currentLeft, pair.Item2.Y, pair.Item2.Width, pair.Item2.Height);
                        currentLeft += diff;
                    }
                };
                AlignDistributeHelper.TransformToCommonAncestorAndExecuteAction(nonWireViewElements, performAction);
            }
        }

        /// <summary>
        /// Orders by bottom edge, starts at the snapped topmost bottom and steps down, setting Y to
        /// the new bottom minus height so each element keeps its size. Example: bottoms 20, 33, 80
        /// give 30, so the bottoms become 20, 50, 80.
        /// </summary>
        private static void DistributeBottomEdges(IEnumerable<IViewElement> viewElements)
        {
            //Only consider all other non-wire elements from the selectionl
            IEnumerable<IViewElement> nonWireViewElements = viewElements.Where(x => !(x is Wire));

            if (nonWireViewElements.HasMoreThan(1))
            {
                Action<List<Pair<IViewElement, SMRect>>> performAction = (list) =>
                {
                    IOrderedEnumerable<Pair<IViewElement, SMRect>> orderedList = list.OrderBy(x => x.Item2.Bottom);
                    float farBottom = orderedList.First().Item2.Bottom;
                    float closeBottom = orderedList.Last().Item2.Bottom;
                    float diff = SnapToGrid((closeBottom - farBottom) / (orderedList.Count() - 1));
                    float currentBottom = SnapToGrid(farBottom);
                    foreach (Pair<IViewElement, SMRect> pair in orderedList)
                    {
                        pair.Item2 = new SMRect(pair.Item2.X, currentBottom - pair.Item2.Height, pair.Item2.Width, pair.Item2.Height);
                        currentBottom += diff;
                    }
                };
                AlignDistributeHelper.TransformToCommonAncestorAndExecuteAction(nonWireViewElements, performAction);
            }
        }

        /// <summary>
        /// Same as bottom edges, but places top edges directly: tops 0, 7, 40 give a spacing of 20
        /// and new tops 0, 20, 40.
        /// </summary>
        private static void DistributeTopEdges(IEnumerable<IViewElement> viewElements)
        {
            //Only consider all other non-wire elements from the selectionl
            IEnumerable<IViewElement> nonWireViewElements = viewElements.Where(x => !(x is Wire));

            if (nonWireViewElements.HasMoreThan(1))
            {
                Action<List<Pair<IViewElement, SMRect>>> performAction = (list) =>
                {
                    IOrderedEnumerable<Pair<IViewElement, SMRect>> orderedList = list.OrderBy(x => x.Item2.Top);
                    float farTop = orderedList.First().Item2.Top;
                    float closeTop = orderedList.Last().Item2.Top;
                    float diff = SnapToGrid((closeTop - farTop) / (orderedList.Count() - 1));
                    float currentTop = SnapToGrid(farTop);
                    foreach (Pair<IViewElement, SMRect> pair in orderedList)
                    {
                        pair.Item2 = new SMRect(pair.Item2.X, currentTop, pair.Item2.Width, pair.Item2.Height);
                        currentTop += diff;
                    }
                };
                AlignDistributeHelper.TransformToCommonAncestorAndExecuteAction(nonWireViewElements, performAction);
            }
        }

        /// <summary>
        /// Makes the empty space between consecutive elements equal: the free space is the span
        /// from the first top to the lowest bottom minus the sum of the heights, divided by count
        /// minus one and snapped. The space may be negative when elements overlap.
        /// </summary>
        private static void DistributeVerticalGap(IEnumerable<IViewElement> viewElements)
        {
            //Only consider all other non-wire elements from the selectionl
            IEnumerable<IViewElement> nonWireViewElements = viewElements.Where(x => !(x is Wire));

            if (nonWireViewElements.HasMoreThan(1))
            {
                Action<List<Pair<IViewElement, SMRect>>> performAction = (list) =>
                {
                    IOrderedEnumerable<Pair<IViewElement, SMRect>> orderedList = list.OrderBy(x => x.Item2.Top);
                    float farT = orderedList.First().Item2.Top;
                    float closeB = (orderedList.Max(x => x.Item2.Bottom));
                    float gapSum = orderedList.Sum(x => x.Item2.Height);
                    float diff = SnapToGrid(((closeB - farT) - gapSum) / (list.Count() - 1));
                    float currentTop = SnapToGrid(farT);
                    foreach (Pair<IViewElement, SMRect> pair in orderedList)
                    {
                        pair.Item2 = new SMRect(pair.Item2.X, currentTop, pair.Item2.Width, pair.Item2.Height);
                        // Advancing by the element's own height plus the gap keeps gaps equal even
                        // when heights differ.
                        currentTop += pair.Item2.Height + diff;
                    }
                };
                AlignDistributeHelper.TransformToCommonAncestorAndExecuteAction(nonWireViewElements, performAction);
            }
        }

        /// <summary>
        /// Makes the horizontal gaps equal. Example: lefts 0, 30, 80 with widths 10, 20, 10 span 0
        /// to 90, leave 90-40 = 50 of free space, and a gap of 25, so the new lefts are 0, 35 and
        /// 65.
        /// </summary>
        private static void DistributeHorizontalGap(IEnumerable<IViewElement> viewElements)
        {
            //Only consider all other non-wire elements from the selectionl
            IEnumerable<IViewElement> nonWireViewElements = viewElements.Where(x => !(x is Wire));

            if (nonWireViewElements.HasMoreThan(1))
            {
                Action<List<Pair<IViewElement, SMRect>>> performAction = (list) =>
                {
                    IOrderedEnumerable<Pair<IViewElement, SMRect>> orderedList = list.OrderBy(x => x.Item2.Left);
                    float farLeft = orderedList.First().Item2.Left;
                    float closeRight = orderedList.Max(x => x.Item2.Right);
                    float gapSum = orderedList.Sum(x => x.Item2.Width);
                    float diff = SnapToGrid((closeRight - farLeft - gapSum) / (list.Count() - 1));
                    float currentLeft = SnapToGrid(farLeft);
                    foreach (Pair<IViewElement, SMRect> pair in orderedList)
                    {
                        pair.Item2 = new SMRect(currentLeft, pair.Item2.Y, pair.Item2.Width, pair.Item2.Height);
                        currentLeft += (pair.Item2.Width + diff);
                    }
                };
                AlignDistributeHelper.TransformToCommonAncestorAndExecuteAction(nonWireViewElements, performAction);
            }
        }

        /// <summary>
        /// Packs elements left to right with no gap, measuring each by its unioned bounds (such as
        /// a node with its label). The first element in left-then-top order stays where it is; each
        /// following element is moved so that its unioned left edge sits at the snapped running
        /// right edge. Grouped controls are left out so the children of a group are not moved on
        /// their own.
        /// </summary>
        private static void DistributeHorizontalCompress(IEnumerable<IViewElement> viewElements)
        {
            // don't move a group control's legacy controls
            IEnumerable<IViewElement> nonWireViewElements = viewElements.Where(x => !(x is Wire) &&
                                                    !IsGroupedControl(x.LogicalModel as UIModel));
            // Any is enough because a single element is only the anchor and the loop then has
            // nothing to move.
            if (nonWireViewElements.Any())
            {
                Action<List<Pair<IViewElement, SMRect>>> moveAction = (list) =>
                {
                    // we want to make sure that we get the insets.
                    // so we want to add the difference between the left of the unioned rect, and the left of
                    // the control to right edge of the viewelement.
                    List<Pair<IViewElement, SMRect>> orderedlist = list.OrderBy(x => x.Item2.Left).ThenBy(x => x.Item2.Top).ToList();
                    Pair<IViewElement, SMRect> firstPair = orderedlist.First();
                    SMRect firstElementBounds = FindUnionedBoundsForControl(firstPair.Item1);
                    // Item2.Left minus the inset (element left minus union left) is the union's
                    // left in list space, so adding the union width gives its right edge. Example:
                    // Item2.Left 50, element left 50, union left 42 (an 8-unit label inset), union
                    // width 40 give 50 + 40 - 8 = 82.
                    float currentRight = firstPair.Item2.Left + firstElementBounds.Width - (firstPair.Item1.Left - firstElementBounds.Left);
                    // The anchor is removed so the loop moves only the elements after it.
                    orderedlist.RemoveAt(0);
                    foreach (Pair<IViewElement, SMRect> pair in orderedlist)
                    {
                        // Snapping happens before each placement, so a running right of 82 places
                        // the next union at 85.
                        currentRight = SnapToGrid(currentRight);
                        SMRect unionedBounds = FindUnionedBoundsForControl(pair.Item1);
                        // Adding the inset places the element so that its label or grouped
                        // children, not its own body, start at the running edge. With no inset the
                        // left is just currentRight.
                        float currentOuterLeft = pair.Item1.Left - unionedBounds.Left + currentRight;
                        pair.Item2 = new SMRect(currentOuterLeft, pair.Item2.Y, pair.Item2.Width, pair.Item2.Height);
                        // The running edge advances by the full union width so the next element
                        // clears this one's label.
                        currentRight += unionedBounds.Width;
                    }
                };
                AlignDistributeHelper.TransformToCommonAncestorAndExecuteAction(nonWireViewElements, moveAction);
            }
        }

        /// <summary>
        /// The vertical counterpart of horizontal compress: it orders top-then-left, keeps the
        /// first element, and stacks each following element so that its unioned top sits at the
        /// snapped running bottom, which then advances by the union height.
        /// </summary>
        private static void DistributeVerticalCompress(IEnumerable<IViewElement> viewElements)
        {
            // don't move a group control's legacy controls
            IEnumerable<IViewElement> nonWireViewElements = viewElements.Where(x => !(x is Wire) &&
                                                                                    !IsGroupedControl(x.LogicalModel as UIModel));
            if (nonWireViewElements.Any())
            {
                Action<List<Pair<IViewElement, SMRect>>> moveAction = (list) =>
                {
                    // we want to make sure that we get the insets.
                    // so we want to add the difference between the top of the unioned rect, and the top of
                    // the control to bottom edge of the viewelement.
                    List<Pair<IViewElement, SMRect>> orderedlist = list.OrderBy(x => x.Item2.Top).ThenBy(x => x.Item2.Left).ToList();
                    Pair<IViewElement, SMRect> firstPair = orderedlist.First();
                    SMRect firstElementBounds = FindUnionedBoundsForControl(firstPair.Item1);
                    // This gives the anchor's unioned bottom in list space: its top minus the top
                    // inset plus the union height.
                    float currentBottom = firstPair.Item2.Top + firstElementBounds.Height - (firstPair.Item1.Top - firstElementBounds.Top);
                    orderedlist.RemoveAt(0);
                    foreach (Pair<IViewElement, SMRect> pair in orderedlist)
                    {
                        currentBottom = SnapToGrid(currentBottom);
                        SMRect unionedBounds = FindUnionedBoundsForControl(pair.Item1);
                        float currentOuterTop = pair.Item1.Top - unionedBounds.Top + currentBottom;
                        pair.Item2 = new SMRect(pair.Item2.X, currentOuterTop, pair.Item2.Width, pair.Item2.Height);
                        currentBottom += unionedBounds.Height;
                    }
                };
                AlignDistributeHelper.TransformToCommonAncestorAndExecuteAction(nonWireViewElements, moveAction);
            }
        }

        /// <summary>
        /// Rounds up to the next multiple of 5 and leaves exact multiples unchanged. Adding 5 and
        /// taking the remainder again keeps the remainder in 0..5 for negative values. Examples: 12
        /// becomes 15, 10 stays 10, 51.5 becomes 55, and -3 becomes 0.
        /// </summary>
        private static float SnapToGrid(float point)
        {
            float pointAfterMod = 5 - (((point % 5) + 5) % 5);
            if (pointAfterMod != 5)
            {
                point = point + pointAfterMod;
            }
            return point;
        }

        /// <summary>
        /// Starts from the element's own bounds. A node is widened by its label through
        /// LabelHelpers, and other elements with a grouped control service are widened by each
        /// visible grouped child. An element with neither keeps its own bounds.
        /// </summary>
        private static SMRect FindUnionedBoundsForControl(IViewElement viewElement)
        {
            SMRect rect = viewElement.Bounds;
            Node node = viewElement as Node;
            if (node != null)
            {
                rect = LabelHelpers.GetUnionBoundsFromLabelAndNode(node);
            }
            else
            {
                // is it a grouped control?
                IGroupedControlInfoService svc = viewElement.QueryService<IGroupedControlInfoService>().FirstOrDefault();
                if (svc != null)
                {
                    // Hidden grouped children are skipped so they do not add space to the
                    // compress.
                    foreach (IViewElement child in svc.GetHasGroupedControlsInfo(viewElement as UIModel).Controls.ToArray()
                        .Where(s => s.Visible))
                    {
                        rect.Union(child.Bounds);
                    }
                }
            }
            return rect;
        }

        /// <summary>
        /// Spaces horizontal centers evenly, ordered by center X. Example: centers 10, 22, 50 give
        /// (50-10)/2 = 20, so the centers become 10, 30, 50, and each left is the center minus half
        /// the width.
        /// </summary>
        private static void DistributeHorizontalCenters(IEnumerable<IViewElement> selectedViewElements)
        {
            IEnumerable<IViewElement> nonWireViewElements = selectedViewElements.Where(x => !(x is Wire));
            if (nonWireViewElements.HasMoreThan(1))
            {
                Action<List<Pair<IViewElement, SMRect>>> moveAction = (list) =>
                {
                    IOrderedEnumerable<Pair<IViewElement, SMRect>> orderedList = list.OrderBy(x => x.Item2.Left + x.Item2.Width / 2);
                    float farX = (orderedList.First().Item2.Left + (orderedList.First().Item2.Width / 2));
                    float closeX = orderedList.Last().Item2.Left + (orderedList.Last().Item2.Width / 2);
                    float diff = SnapToGrid(((closeX - farX) / (orderedList.Count() - 1)));
                    float currentX = SnapToGrid(farX);
                    foreach (Pair<IViewElement, SMRect> pair in orderedList)
                    {
                        pair.Item2 = new SMRect(currentX - (pair.Item2.Width / 2), pair.Item2.Y, pair.Item2.Width, pair.Item2.Height);
                        currentX += diff;
                    }
                };
                AlignDistributeHelper.TransformToCommonAncestorAndExecuteAction(nonWireViewElements, moveAction);
            }
        }

        /// <summary>
        /// Same as horizontal centers along Y: the elements are ordered by center Y and each top is
        /// set to the new center minus half the height. The X in the variable names refers to these
        /// Y centers.
        /// </summary>
        private static void DistributeVerticalCenters(IEnumerable<IViewElement> viewElements)
        {
            IEnumerable<IViewElement> nonWireViewElements = viewElements.Where(x => !(x is Wire));
            if (nonWireViewElements.HasMoreThan(1))
            {
                Action<List<Pair<IViewElement, SMRect>>> moveAction = (list) =>
                {
                    IOrderedEnumerable<Pair<IViewElement, SMRect>> orderedList = list.OrderBy(x => x.Item2.Top + x.Item2.Height / 2);
                    float farX = (orderedList.First().Item2.Top + (orderedList.First().Item2.Height / 2));
                    float closeX = orderedList.Last().Item2.Top + (orderedList.Last().Item2.Height / 2);
                    float diff = SnapToGrid(((closeX - farX) / (orderedList.Count() - 1)));
                    float currentX = SnapToGrid(farX);
                    foreach (Pair<IViewElement, SMRect> pair in orderedList)
                    {
                        pair.Item2 = new SMRect(pair.Item2.X, currentX - (pair.Item2.Height / 2), pair.Item2.Width, pair.Item2.Height);
                        currentX += diff;
                    }
                };
                AlignDistributeHelper.TransformToCommonAncestorAndExecuteAction(nonWireViewElements, moveAction);
            }
        }

        /// <summary>
        /// Spaces vertical wire segments evenly by right edge, from the rightmost right going left.
        /// The spacing is not snapped, only each position is rounded to a whole number. Example:
        /// rights 40, 23, 10 give a spacing of 15, so the new rights are 40, 25 and 10.
        /// </summary>
        private static void DistributeVerticalSegments(IEnumerable<WireSegment> selectedWireSegments)
        {
            //Only consider all other vertical non-wire segment from the wire segment selection
            IEnumerable<WireSegment> verticalSegments = selectedWireSegments.Where(x => x.Orientation == SpatialOrientation.Vertical);
            // Horizontal segments in the selection are ignored here, and fewer than two vertical
            // ones would make the divide by count minus one invalid.
            if (verticalSegments.HasMoreThan(1))
            {
                IOrderedEnumerable<WireSegment> orderedList = verticalSegments.OrderByDescending(x => x.Right);
                float closeX = orderedList.ElementAt(orderedList.Count() - 1).Right;
                float farX = (orderedList.ElementAt(0).Right);
                float diff = (farX - closeX) / (orderedList.Count() - 1);
                float currentX = farX;
                foreach (WireSegment pair in orderedList)
                {
                    // Rounding only the position, not the accumulated currentX, keeps rounding
                    // error from building up across segments.
                    pair.Bounds = new SMRect((int)Math.Round(currentX) - pair.Width, pair.Bounds.Y, pair.Width, pair.Height);
                    currentX -= diff;
                }
            }
        }

        /// <summary>
        /// The fixed space left between wire segments by the two wire-only compress routines.
        /// </summary>
        private static float wirePadding = 5f;
        /// <summary>
        /// Stacks horizontal segments downward from the topmost top, each one its height plus
        /// wirePadding below the previous top. Example: tops 10, 40, 70 with height 2 become 10,
        /// 17, 24. Vertical segments are ignored.
        /// </summary>
        private static void DistributeVerticalCompressForWiresOnly(IEnumerable<WireSegment> selectedWireSegments)
        {
            //Only consider all other non-wire elements from the selectionl
            IEnumerable<WireSegment> nonWireViewElements = selectedWireSegments.Where(x => x.Orientation == SpatialOrientation.Horizontal);
            if (nonWireViewElements.Any())
            {
                IOrderedEnumerable<WireSegment> orderedList = nonWireViewElements.OrderBy(x => x.Top).ThenBy(x => x.Left);
                // The topmost segment is the anchor, so it stays in place apart from rounding.
                float currentY = orderedList.ElementAt(0).Top;
                foreach (WireSegment pair in orderedList)
                {
                    pair.Bounds = new SMRect(pair.Bounds.X, (int)Math.Round(currentY), pair.Width, pair.Height);
                    currentY += pair.Height + wirePadding;
                }
            }
        }

        /// <summary>
        /// Compresses vertical wire segments horizontally
        /// </summary>
        /// <param name="selectedWireSegments">Selected selectedWireSegments</param>
        private static void DistributeHorizontalCompressForWiresOnly(IEnumerable<WireSegment> selectedWireSegments)
        {
            //Only consider all other non-wire elements from the selectionl
            IEnumerable<WireSegment> nonWireViewElements = selectedWireSegments.Where(x => x.Orientation == SpatialOrientation.Vertical);
            if (nonWireViewElements.Any())
            {
                IOrderedEnumerable<WireSegment> orderedList = nonWireViewElements.OrderBy(x => x.Left).ThenBy(x => x.Top);
                float currentX = orderedList.ElementAt(0).Left;
                foreach (WireSegment pair in orderedList)
                {
                    pair.Bounds = new SMRect((int)Math.Round(currentX), pair.Bounds.Y, pair.Width, pair.Height);
                    currentX += pair.Width + wirePadding;
                }
            }
        }

        /// <summary>
        /// Spaces horizontal segments evenly in Y between the topmost and bottommost tops, rounding
        /// each top to a whole number and keeping X and size. Example: tops 0, 3, 20 give a spacing
        /// of 10, so the new tops are 0, 10, 20.
        /// </summary>
        private static void DistributeHorizontalSegments(IEnumerable<WireSegment> selectedWireSegments)
        {
            //Only consider all other horizontal non-wire segment from the wire segment selection
            IEnumerable<WireSegment> horizontalSegments = selectedWireSegments.Where(x => x.Orientation == SpatialOrientation.Horizontal);
            if (horizontalSegments.HasMoreThan(1))
            {
                IOrderedEnumerable<WireSegment> orderedList = horizontalSegments.OrderBy(x => x.Top);
                float farX = (orderedList.ElementAt(0).Top);
                float closeX = orderedList.ElementAt(orderedList.Count() - 1).Top;
                // This divide by count minus one is why at least two horizontal segments are
                // required.
                float diff = (closeX - farX) / (orderedList.Count() - 1);
                float currentX = farX;
                foreach (WireSegment pair in orderedList)
                {
                    pair.Bounds = new SMRect(pair.Bounds.X, (int)Math.Round(currentX), pair.Width, pair.Height);
                    currentX += diff;
                }
            }
        }
    }
}

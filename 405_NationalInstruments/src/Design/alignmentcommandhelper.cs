/*
 * Aligns the selected diagram elements, or the selected wire segments, to a shared edge or center
 * inside one user transaction. The first Execute gathers the alignable elements and the selected
 * wire segments from the view models and passes them to the second Execute. If every alignable
 * element is a wire, it moves only those segments whose orientation suits the alignment. Otherwise
 * it moves the non-wire elements by giving AlignDistributeHelper a block that rewrites each
 * element/rectangle pair's rectangle. CanExecute gates the command on an editable site and on
 * there being more than one item to align, and GetTransactionManager supplies the manager to use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    /// <summary>
    /// Utility class for aligment commands.
    /// </summary>
    public static class AlignmentCommandHelper
    {
        /// <summary>
        /// Execute the alignment command for all selected view models.
        /// </summary>
        /// <param name="selection">The view models for the selection to execute the command on.</param>
        /// <param name="transactionManager">The TransactionManager to modify the element or wires with.</param>
        /// <param name="alignment">The kind of alignment to perform.</param>
        public static void Execute(IEnumerable<IViewModel> selection, ITransactionManager transactionManager, AlignmentType alignment)
        {
            // Only view models marked Alignable contribute elements here, while the segment list
            // below takes every WireViewModel whatever its Alignable flag is.
            IEnumerable<IViewElement> viewElements = GetMoveableElements(selection);
            IEnumerable<WireSegment> selectedSegments = GetSelectedSegments(selection);
            Execute(viewElements, selectedSegments, transactionManager, alignment);
        }

        /// <summary>
        /// Execute the alignment command for the selected view models handling wires, elements, or both.
        /// </summary>
        /// <param name="viewElements">The view elements that are being aligned.</param>
        /// <param name="selectedWireSegments">The wire segments that are being aligned.</param>
        /// <param name="transactionManager">The TransactionManager to modify the element or wires with.</param>
        /// <param name="alignment">The kind of alignment to perform.</param>
        public static void Execute(IEnumerable<IViewElement> viewElements, IEnumerable<WireSegment> selectedWireSegments, ITransactionManager transactionManager, AlignmentType alignment)
        {
            // All moves made for one command run inside this single transaction, which is
            // committed once at the end of the switch.
            using (var transaction = transactionManager.BeginTransaction(GetTransactionName(alignment), TransactionPurpose.User))
            {
                transaction.AddTag(new AlignmentDistributeTag());
                // All returns true on an empty sequence, so a selection with no alignable elements
                // at all takes the wire-segment branch. A mixed selection of wires and other
                // elements takes the element branch, where the wires are filtered out and not
                // moved.
                var hasAllWiresSelected = viewElements.All(x => x is Wire);
                // This query is lazy and is evaluated only when the helper enumerates it.
                var selectedElements = viewElements.Where(x => !(x is Wire));

                switch (alignment)
                {
                    case AlignmentType.TopEdges:
                        {
                            if (hasAllWiresSelected)
                            {
                                // Top edges apply only to horizontal segments; vertical segments
                                // in the selection are left where they are.
                                var selectedHorizontalSegments = selectedWireSegments.Where(x => x.Orientation == SpatialOrientation.Horizontal);
                                if (selectedHorizontalSegments.Any())
                                {
                                    // For horizontal segments with Top 30, 10 and 20, every
                                    // segment is given Top 10.
                                    var topMostYVal = selectedHorizontalSegments.Min(x => x.Top);
                                    EnumerableHelper.ForEach(selectedHorizontalSegments, element => element.Top = topMostYVal);
                                }
                            }
                            else
                            {
                                // The block gets element/rectangle pairs and replaces each
                                // rectangle with one that keeps X, width and height and takes the
                                // smallest Top in the list.
                                Action<List<Pair<IViewElement, SMRect>>> executeBlock = list =>
                                {
                                    var top = list.Min(x => x.Item2.Top);
                                    list.ForEach(x => x.Item2 = new SMRect(x.Item2.X, top, x.Item2.Width, x.Item2.Height));
                                };
                                AlignDistributeHelper.TransformToCommonAncestorAndExecuteAction(selectedElements, executeBlock);
                            }

                            break;
                        }

                    case AlignmentType.VerticalCenters:
                        {
                            // In the wire branch, VerticalCenters moves vertical segments sideways
                            // onto one shared x center. In the element branch, it moves elements
                            // up or down onto one shared y center.
                            if (hasAllWiresSelected)
                            {
                                var selectedVertialSegments = selectedWireSegments.Where(x => x.Orientation == SpatialOrientation.Vertical);
                                if (selectedVertialSegments.Any())
                                {
                                    var leftMostXVal = selectedVertialSegments.Min(x => x.Left);
                                    var rightMostXVal = selectedVertialSegments.Max(x => x.Right);
                                    // The center is the midpoint of the whole group's horizontal
                                    // extent. For example, with a leftmost Left of 10 and a
                                    // rightmost Right of 30 the center is 20, so a segment 4 wide
                                    // gets Left 18.
                                    var horizontalCenter = (leftMostXVal + rightMostXVal) / 2.0f;
                                    EnumerableHelper.ForEach(selectedVertialSegments, element => element.Left = horizontalCenter - element.Width / 2.0f);
                                }
                            }
                            else
                            {
                                Action<List<Pair<IViewElement, SMRect>>> executeBlock = list =>
                                {
                                    var top = list.Min(x => x.Item2.Top);
                                    var bottom = list.Max(x => x.Item2.Bottom);
                                    // The center is the midpoint of the group's vertical extent.
                                    // For example, with Top 0 and Bottom 100 the center is 50, so
                                    // an element 20 high gets Y 40.
                                    var verticalCenter = (top + bottom) / 2.0f;
                                    list.ForEach(x => x.Item2 = new SMRect(x.Item2.X, verticalCenter - x.Item2.Height / 2.0f, x.Item2.Width, x.Item2.Height));
                                };
                                AlignDistributeHelper.TransformToCommonAncestorAndExecuteAction(selectedElements, executeBlock);
                            }

                            break;
                        }

                    case AlignmentType.BottomEdges:
                        {
                            if (hasAllWiresSelected)
                            {
                                var selectedHorizontalSegments = selectedWireSegments.Where(x => x.Orientation == SpatialOrientation.Horizontal);
                                if (selectedHorizontalSegments.Any())
                                {
                                    // Segments keep their height and move so that their bottoms
                                    // meet the lowest bottom. For example, with a maximum Bottom
                                    // of 50, a segment 2 high gets Top 48.
                                    var bottomMostYVal = selectedHorizontalSegments.Max(x => x.Bottom);
                                    EnumerableHelper.ForEach(selectedHorizontalSegments, element => element.Top = bottomMostYVal - element.Height);
                                }
                            }
                            else
                            {
                                Action<List<Pair<IViewElement, SMRect>>> executeBlock = list =>
                                {
                                    var bottom = list.Max(x => x.Item2.Bottom);
                                    // For example, with a largest Bottom of 120, an element 30
                                    // high gets Y 90 and keeps X, width and height.
                                    list.ForEach(x => x.Item2 = new SMRect(x.Item2.X, bottom - x.Item2.Height, x.Item2.Width, x.Item2.Height));
                                };
                                AlignDistributeHelper.TransformToCommonAncestorAndExecuteAction(selectedElements, executeBlock);
                            }

                            break;
                        }

                    case AlignmentType.LeftEdges:
                        {
                            if (hasAllWiresSelected)
                            {
                                var selectedVerticalSegments = selectedWireSegments.Where(x => x.Orientation == SpatialOrientation.Vertical);
                                if (selectedVerticalSegments.Any())
                                {
                                    var leftMostXVal = selectedVerticalSegments.Min(x => x.Left);
                                    // Every vertical segment is moved to the smallest Left in the
                                    // group; horizontal segments are left unchanged.
                                    EnumerableHelper.ForEach(selectedVerticalSegments, element => element.Left = leftMostXVal);
                                }
                            }
                            else
                            {
                                Action<List<Pair<IViewElement, SMRect>>> executeBlock = list =>
                                {
                                    var left = list.Min(x => x.Item2.Left);
                                    list.ForEach(x => x.Item2 = new SMRect(left, x.Item2.Y, x.Item2.Width, x.Item2.Height));
                                };
                                AlignDistributeHelper.TransformToCommonAncestorAndExecuteAction(selectedElements, executeBlock);
                            }

                            break;
                        }

                    case AlignmentType.HorizontalCenters:
                        {
                            // In the wire branch, HorizontalCenters moves horizontal segments up
                            // or down onto one shared y center. In the element branch, it moves
                            // elements sideways onto one shared x center.
                            if (hasAllWiresSelected)
                            {
                                var selectedHorizontalSegments = selectedWireSegments.Where(x => x.Orientation == SpatialOrientation.Horizontal);
                                if (selectedHorizontalSegments.Any())
                                {
                                    var topMostYVal = selectedHorizontalSegments.Min(x => x.Top);
                                    var bottomMostYVal = selectedHorizontalSegments.Max(x => x.Bottom);
                                    var verticalCenter = (topMostYVal + bottomMostYVal) / 2.0f;
                                    // For example, with a topmost Top of 10 and a bottommost
                                    // Bottom of 50 the center is 30, so a segment 2 high gets Top
                                    // 29.
                                    EnumerableHelper.ForEach(selectedHorizontalSegments, element => element.Top = verticalCenter - element.Height / 2.0f);
                                }
                            }
                            else
                            {
                                Action<List<Pair<IViewElement, SMRect>>> executeBlock = list =>
                                {
                                    var left = list.Min(x => x.Item2.Left);
                                    var right = list.Max(x => x.Item2.Right);
                                    // For example, with Left 0 and Right 60 the center is 30, so
                                    // an element 10 wide gets X 25.
                                    var horizontalCenter = (left + right) / 2.0f;
                                    list.ForEach(x => x.Item2 = new SMRect(horizontalCenter - x.Item2.Width / 2.0f, x.Item2.Y, x.Item2.Width, x.Item2.Height));
                                };
                                AlignDistributeHelper.TransformToCommonAncestorAndExecuteAction(selectedElements, executeBlock);
                            }

                            break;
                        }

                    case AlignmentType.RightEdges:
                        {
                            if (hasAllWiresSelected)
                            {
                                var selectedVerticalSegments = selectedWireSegments.Where(x => x.Orientation == SpatialOrientation.Vertical);
                                if (selectedVerticalSegments.Any())
                                {
                                    var rightMostXVal = selectedVerticalSegments.Max(x => x.Right);
                                    // Left is set to the largest Right minus the segment's own
                                    // width, so the right edges meet. For example, with a largest
                                    // Right of 80, a segment 4 wide gets Left 76.
                                    EnumerableHelper.ForEach(selectedVerticalSegments, element => element.Left = rightMostXVal - element.Width);
                                }
                            }
                            else
                            {
                                Action<List<Pair<IViewElement, SMRect>>> executeBlock = list =>
                                {
                                    var right = list.Max(x => x.Item2.Right);
                                    list.ForEach(x => x.Item2 = new SMRect(right - x.Item2.Width, x.Item2.Y, x.Item2.Width, x.Item2.Height));
                                };
                                AlignDistributeHelper.TransformToCommonAncestorAndExecuteAction(selectedElements, executeBlock);
                            }

                            break;
                        }

                    default:
                        // An unrecognized alignment value is only logged. The transaction is still
                        // committed below, with no changes made in it.
                        Log.ReportError(2021809478u, "Invalid Alignment Command attempted.");
                        break;
                }

                transaction.Commit();
            }
        }

        private static string GetTransactionName(AlignmentType Alignment)
        {
            // The enum name is appended, for example "Alignment - LeftEdges". Enum.GetName returns
            // null for a value not defined in AlignmentType, and concatenating null leaves just
            // the prefix.
            return "Alignment - ".NotLocalized() + Enum.GetName(typeof(AlignmentType), Alignment);
        }

        internal static IEnumerable<IViewElement> GetMoveableElements(IEnumerable<IViewModel> selection)
        {
            // The query keeps Alignable view models, casts each to IElementViewModel to read its
            // Element, and keeps only elements that are IViewElement. The result is lazy, so each
            // later All, Where or Count runs this query over the selection again.
            return selection.OfType<IViewElementViewModel>().Where(x => x.Alignable).Select(vm => ((IElementViewModel)vm).Element).OfType<IViewElement>();
        }

        internal static IEnumerable<WireSegment> GetSelectedSegments(IEnumerable<IViewModel> selection)
        {
            // Starts from an empty list and chains one Concat per WireViewModel, so non-wire items
            // add nothing and an empty selection yields an empty sequence. The chain is lazy, so
            // each segment collection is enumerated only when the result is.
            IEnumerable<WireSegment> selectedSegments = new List<WireSegment>();
            foreach (var item in selection)
            {
                var wvm = item as WireViewModel;
                if (wvm != null)
                {
                    var viewModelSegments = wvm.SelectedSegments;
                    selectedSegments = selectedSegments.Concat(viewModelSegments);
                }
            }

            return selectedSegments;
        }

        /// <summary>
        /// Determines whether the command can be executed for the given selection.
        /// </summary>
        /// <param name="selection">The selection for the command.</param>
        /// <param name="host">The host for this editor</param>
        /// <param name="site">The Edit Site.</param>
        /// <returns>True if the command can be executed for the given selection or false if it cannot.</returns>
        public static bool CanExecute(IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // exit early if site is null or read only
            if (site == null ||
                site.EditControl == null ||
                site.EditControl.IsReadOnly)
            {
                // Without an edit control, or when it is read-only, alignment is never offered.
                return false;
            }

            IEnumerable<IViewElement> viewElements = GetMoveableElements(selection);
            var hasAllWiresSelected = viewElements.All(x => x is Wire);
            // The single & evaluates SelectionHasSameParent even when the result is not needed.
            // The method returns false here only when every alignable element is a wire and the
            // elements do not share a parent; mixed selections are not rejected by this check.
            if (!AlignDistributeHelper.SelectionHasSameParent(viewElements) & hasAllWiresSelected)
            {
                return false;
            }

            var selectionSegments = GetSelectedSegments(selection);
            // In the return expression, && binds tighter than ||, so there are two ways to
            // succeed. The first is more than one non-wire element in a selection that is not all
            // wires. The second is more than one selected segment when all the elements are wires.
            // For example, two blocks and a wire give true, one block gives false, and one wire
            // with two selected segments gives true.
            var selectedElements = viewElements.Where(x => !(x is Wire));

            // Can execute if all wires are selected and more than one wire segment is selected
            // Can execute if more than one element is selected
            return selectedElements.Count() > 1 && (!hasAllWiresSelected) || (selectionSegments.Count() > 1 && hasAllWiresSelected);
        }

        /// <summary>
        /// Gets the transaction manager.
        /// </summary>
        /// <param name="selection">The selection.</param>
        /// <returns><see cref="ITransactionManager"/></returns>
        internal static ITransactionManager GetTransactionManager(IEnumerable<IViewModel> selection)
        {
            // get the transaction manager to use
            var elementViewModels = selection.OfType<ElementViewModel>().Where(x => x.TransactionManager != null);
            // The manager comes from the first ElementViewModel, in selection order, whose
            // TransactionManager is not null. View models of other types are ignored even if they
            // expose a manager.
            if (elementViewModels.Any())
            {
                return elementViewModels.ElementAt(0).TransactionManager;
            }

            // Null is returned when no ElementViewModel in the selection has a manager, so callers
            // must handle the null before calling Execute.
            return null;
        }
    }
}

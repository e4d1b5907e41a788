using NationalInstruments.Core;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using RectDifference = System.Windows.RectDifference;

namespace NationalInstruments.SourceModel.Modeling
{
    /// <summary>
    /// Handles the core rules of the Source Model element structure.
    /// </summary>
    /// <remarks>This class is not thread safe.</remarks>
    public class CoreBatchRule : ModelBatchRule
    {
        #region Member Variables
        private Expression<Func<BorderNode, BorderNodeDocking>> _dockingExpression;
        private Expression<Func<BorderNodeTerminal, Terminal>> _connectedTerminalExpression;
        private Expression<Func<Structure, bool>> _autoGrowExpression;
        #endregion

        /// <summary>
        /// The tag designating that the placement process has resized the structure.
        /// </summary>
        public static readonly string PlacementResizeTransactionTag = "PlacementSize";

        /// <summary>
        /// The tag designating that border nodes shouldn't be automatically deleted when they are disconnected.
        /// </summary>
        public static readonly string DoNotAutoDeleteBorderNodesTransactionTag = "DoNotAutoDeleteBorderNodes";

        /// <summary>
        /// The tag designating that a resize could not be completed due to minimum size constraints.
        /// </summary>
        public static readonly string ResizeTooSmallTransactionTag = "ResizeNodeTooSmall";

        /// <summary>
        /// The tag designating allow resize to hide nodes, this tag should be used with caution
        /// because it will result in unfriendly behavior.
        /// </summary>
        public static readonly string AllowResizeToHideNodesTag = "AllowResizeToHideNodes";

        /// <summary>
        /// Creates the rule and the property expressions it watches.
        /// </summary>
        public CoreBatchRule()
        {
            _dockingExpression = x => x.Docking;
            _connectedTerminalExpression = x => x.ConnectedTerminal;
            _autoGrowExpression = x => x.AutoGrow;
        }

        /// <summary>
        /// Executes the rule.
        /// </summary>
        /// <param name="transactionItems">Every item in the transaction.</param>
        /// <param name="context">A <see cref="TransactionContext"/> representing the context
        /// of the transaction.</param>
        /// <returns>
        /// A <see cref="TransactionResultStatus"/> indicating the success/failure of the rule.
        /// </returns>
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#", Justification = "TODO")]
        public override TransactionResultStatus Execute(List<TransactionItem> transactionItems, TransactionContext context)
        {
            var results = new List<TransactionResultStatus>();

            // The four handlers always run in this order and each result is collected, so a fatal
            // error from the view element check does not stop the diagram, structure and border
            // node handlers from running. The results are merged only at the end.
            results.Add(HandleViewElement(transactionItems, context));
            results.Add(HandleDiagrams(transactionItems, context));
            results.Add(HandleStructures(transactionItems, context));
            results.Add(HandleBorderNodes(transactionItems, context));

            return context.TransactionHelper.GetEffectiveResult(results);
        }

        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "context", Justification = "TODO")]
        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
        private TransactionResultStatus HandleViewElement(List<TransactionItem> transactionItems, TransactionContext context)
        {
            // Only "Bounds" changes on view elements that belong to a file are checked here.
            // Border nodes are left out of this check and are handled by HandleBorderNodes and
            // HandleBorderNodeChanges.
            var viewElements = transactionItems.OfType<PropertyTransactionItem>()
                .Where(t => t.TargetElement is IViewElement
                    && !(t.TargetElement is BorderNode)
                    && !StructureBuiltInHelper.SkipHandleViewElement(t.TargetElement)
                    && t.PropertyName == "Bounds"
                    && t.TargetElement.File != null);

            foreach (PropertyTransactionItem node in viewElements)
            {
                IViewElement viewElement = (IViewElement)node.TargetElement;

                // check for a size violation of the target and kill the transaction if the element is now too small
                bool sizeError = false;

                if (viewElement.Width < viewElement.MinimumSize.Width)
                {
                    // The delta is the positive amount the element falls short. For example, a
                    // minimum width of 40 and a width of 25 give 15.
                    CoreBatchRule.AddResizeBoundsFailedTag(context, viewElement.MinimumSize.Width - viewElement.Width, true);
                    sizeError = true;
                }

                if (viewElement.Height < viewElement.MinimumSize.Height)
                {
                    CoreBatchRule.AddResizeBoundsFailedTag(context, viewElement.MinimumSize.Height - viewElement.Height, false);
                    sizeError = true;
                }

                if (sizeError)
                {
                    if (viewElement is Structure)
                    {
                        var s = (Structure)viewElement;

                        // add the hiding nodes to the transaction that is being killed,
                        // the error message can now be built off of these changes

                        // calculate the new calculated inner containment bounds of the structure during the transaction
                        double calculatedInnerContainmentNewWidth = s.Width - (s.OuterBorderThickness.Left + s.OuterBorderThickness.Right);
                        // The inner size is the outer size minus both border thicknesses. For
                        // example, a width of 200 with left and right borders of 5 gives 190.
                        double calculatedInnerContainmentNewHeight = s.Height - (s.OuterBorderThickness.Top + s.OuterBorderThickness.Bottom);

                        // the bounds change items did not come through in the transaction because we are going to kill the transaction,
                        // manually add them through PreventResizeFromHidingNodes
                        PreventResizeFromHidingNodes(s.Diagram, calculatedInnerContainmentNewWidth, calculatedInnerContainmentNewHeight, s.Diagram.Bounds, context);
                    }

                    // Returning here leaves every later bounds item in the batch unchecked. The
                    // tags added above carry the failure amounts.
                    return TransactionResultStatus.FatalError;
                }

                // require bounds to stay on element otherwise nodes can accidentally use old size
                // for intersection testing that date back any element with invalid size.
                viewElement.EnsureView();

                IViewElement parentView = node.TargetElement.Parent as IViewElement;
                // Structure parents are skipped here because HandleStructures calls EnsureView on
                // inserted structures.
                if (parentView != null && !(parentView is Structure) && node.TargetElement.Parent.File != null)
                {
                    parentView.EnsureView();
                }
            }

            return TransactionResultStatus.Success;
        }

        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "TODO")]
        private TransactionResultStatus HandleDiagrams(List<TransactionItem> transactions, TransactionContext context)
        {
            TransactionResultStatus result = TransactionResultStatus.Success;
            // There is one entry per diagram. A direct diagram bounds change is stored first, and
            // a structure resize either adds the missing diagrams or overwrites the RectDifference
            // of ones already present.
            var diragramChanges = new Dictionary<NestedDiagram, NestedDiagramChanges>();
            
            // See if any diagram bounds are changing.
            foreach (BoundsChange<NestedDiagram> diagramBoundsChange in transactions.BoundsChanges<NestedDiagram>())
            {
                // Just insert it into the transaction.
                diragramChanges[diagramBoundsChange.TargetElement] = new NestedDiagramChanges(new RectDifference(), diagramBoundsChange);
            }

            // Then look for structure changes that may not have come through with diagram changes.
            foreach (BoundsChange<Structure> structureBoundsChange in transactions.BoundsChanges<Structure>())
            {
                // A structure inserted in this transaction has no earlier content to carry along,
                // so only resizes of existing structures are passed to their diagrams.
                bool isNewStructure = transactions.ChildInsertChanges<Element, Element>().Any(t => t == structureBoundsChange.TargetElement);

                if (!isNewStructure && structureBoundsChange.IsResize)
                {
                    // A resize whose width and height differences are both zero moves nothing, so
                    // it is skipped.
                    if (structureBoundsChange.Difference.Width == 0 && structureBoundsChange.Difference.Height == 0)
                    {
                        continue;
                    }
                    // Size change may not have come through with the nested diagram, so force a change for it.
                    Structure targetStructure = structureBoundsChange.TargetElement;

                    // use the structure's layout to determine how the nested diagrams should move
                    var translationDifference = new RectDifference(
                        targetStructure.NestedDiagramLayout != NestedDiagramLayout.Horizontal ? structureBoundsChange.Difference.X : 0,
                        targetStructure.NestedDiagramLayout != NestedDiagramLayout.Vertical ? structureBoundsChange.Difference.Y : 0,
                        targetStructure.NestedDiagramLayout != NestedDiagramLayout.Horizontal ? structureBoundsChange.Difference.Width : 0,
                        targetStructure.NestedDiagramLayout != NestedDiagramLayout.Vertical ? structureBoundsChange.Difference.Height : 0);

                    foreach (NestedDiagram diagram in structureBoundsChange.TargetElement.NestedDiagrams)
                    {
                        if (!diragramChanges.ContainsKey(diagram))
                        {
                            // Diagrams are translated only when the size actually changed. The
                            // difference fields are zeroed per axis by the layout. For example,
                            // with a Horizontal layout a difference of (X 5, Y 3, W 20, H 10)
                            // becomes (0, 3, 0, 10).
                            if (translationDifference.Height != 0 || translationDifference.Width != 0)
                            {
                                Rect newDiagramBounds = diagram.Bounds;
                                // The diagram origin is shifted by the size difference, not by the
                                // structure's move. For example, growing the structure by 20 in
                                // width moves the diagram's X by 20.
                                newDiagramBounds.X += translationDifference.Width;
                                newDiagramBounds.Y += translationDifference.Height;
                                // Insert diagram change so its possible during transaction end for it to get a
                                // difference property  change ok.
                                diragramChanges.Add(diagram, new NestedDiagramChanges(translationDifference, new BoundsChange<NestedDiagram>(diagram, diagram.Bounds, newDiagramBounds, null)));
                            }
                        }
                        else
                        {
                            // update diagram changes to reflect the structure bounds change
                            diragramChanges[diagram].RectDifference = structureBoundsChange.Difference;
                        }
                    }
                }
            }

            // additionally we should handle all nodes whose diagram bounds has changed due to moving a structure around. 
            // note that we can't handle these cases together with the newly inserted diagrams, because the transaction item
            // order is not guranteed, so node change transaction item might come first before structure insert transaction item.
            foreach (var change in diragramChanges)
            {
                // Nodes are moved in a separate pass because the order of transaction items is not
                // fixed. All diagram entries must exist before any node is translated.
                var rectDifference = change.Value.RectDifference;
                var diagram = change.Key;

                // check if diagram needs to be moved in x and y direction
                if (rectDifference.X != 0 || rectDifference.Y != 0)
                {
                    foreach (var node in diagram.Children.OfType<IViewElement>())
                    {
                        // Border node terminals are skipped here. Their position comes from their
                        // border node.
                        if (!(node is BorderNodeTerminal))
                        {
                            Rect newNodeBounds = node.Bounds;

                            // Some view elements shouldn't be translated horizontally as their owning diagram's width changes (such as a ForLoop terminal)
                            // Some NestedDiagrams might determine the element should translate.
                            if (!StructureBuiltInHelper.SkipHandleNestedDiagramBoundsChangeHorizontal(node) && diagram.ShouldDiagramWidthResizeMoveElement)
                            {
                                // Horizontal moves require both that the node is not excluded and
                                // that the diagram allows width changes to move elements. Vertical
                                // moves need only the node check.
                                newNodeBounds.X += rectDifference.X;
                            }

                            // Some view elements shouldn't be translated vertically as their owning diagram's height changes (such as a Case terminal)
                            if (!StructureBuiltInHelper.SkipHandleNestedDiagramBoundsChangeVertical(node))
                            {
                                newNodeBounds.Y += rectDifference.Y;
                            }
                            node.Bounds = newNodeBounds;
                        }
                    }
                }
            }

            // now that all diagrams and all nodes have moved, each diagram needs to make sure that it doesn't hide nodes inside it during a resize
            foreach (var change in diragramChanges)
            {
                var nestedDiagramBoundsChange = change.Value.NestedDiagramBoundsChange;
                // This runs after every node has moved, so the hiding test sees final node
                // positions. The first fatal result stops the checks for the remaining diagrams.
                result = PreventResizeFromHidingNodes(nestedDiagramBoundsChange.TargetElement, nestedDiagramBoundsChange.NewBounds.Width, nestedDiagramBoundsChange.NewBounds.Height, nestedDiagramBoundsChange.OldBounds, context);
                if (result == TransactionResultStatus.FatalError)
                {
                    return result;
                }
            }

            return result;
        }

        private static string CreateTagForBoundsChange(Structure s)
        {
            return "ResizeStructure: " + s.Identifier;
        }

        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        private TransactionResultStatus PreventResizeFromHidingNodes(
            Diagram diagram, double newWidth, double newHeight,
            Rect oldBounds, TransactionContext context)
        {
            if (diagram == null)
            {
                return TransactionResultStatus.Success;
            }

            // ignore unsnap so that you can quickly and easily change the borders of a structure to have
            // overlap without having to resize the node
            if (context.ParentTransaction.GetTag("X3DoUnsnapSnap") != null)
            {
                // The unsnap tag and AllowResizeToHideNodesTag both turn off the hiding check for
                // the whole transaction.
                return TransactionResultStatus.Success;
            }

            // Tag would be added from a resize if allowing nodes to be hidden is acceptable.
            if (context.ParentTransaction.GetTag(AllowResizeToHideNodesTag) != null)
            {
                return TransactionResultStatus.Success;
            }

            // Go through the node children of the structure and make sure the resize doesn't hide any nodes
            foreach (IViewElement subNode in diagram.Children.OfType<IViewElement>())
            {
                // Border node terminals are never checked for hiding.
                if (subNode is BorderNodeTerminal)
                {
                    continue;
                }
                bool reject = false;

                // ignore resize checks on built in items (so user can resize a structure to make it smaller and DMA objects will disappear, but the X button will remain)
                if (!StructureBuiltInHelper.SkipHorizontalAdjustmentForStructureResize(subNode))
                {
                    // Nodes are checked only when the diagram shrinks on that axis. Growing never
                    // rejects.
                    if (newWidth < oldBounds.Width)
                    {
                        // NOTE: Left / Top seems to be relative to the container
                        if (subNode.Left < 0)
                        {
                            // The delta here is negative, because Left is below 0 and is passed as
                            // is.
                            CoreBatchRule.AddResizeBoundsFailedTag(context, subNode.Left, true);
                            reject = true;
                        }

                        // hiding node on right side
                        if (newWidth < subNode.Bounds.Right)
                        {
                            // The delta is negative. For example, a new width of 100 and a node
                            // right edge of 120 give -20.
                            CoreBatchRule.AddResizeBoundsFailedTag(context, newWidth - subNode.Bounds.Right, true);
                            reject = true;
                        }
                    }
                }

                // ignore resize checks on built in items (so user can resize a structure to make it smaller and DMA objects will disappear, but the X button will remain)
                if (!StructureBuiltInHelper.SkipVerticalAdjustmentForStructureResize(subNode))
                {
                    if (newHeight < oldBounds.Height)
                    {
                        // hiding node on top side
                        if (subNode.Top < 0)
                        {
                            CoreBatchRule.AddResizeBoundsFailedTag(context, subNode.Top, false);
                            reject = true;
                        }

                        // hiding node on bottom side
                        if (newHeight < subNode.Bounds.Bottom)
                        {
                            CoreBatchRule.AddResizeBoundsFailedTag(context, newHeight - subNode.Bounds.Bottom, false);
                            reject = true;
                        }
                    }
                }

                // The first node that breaks a rule ends the check. All of that node's violations
                // have already been recorded in the tag.
                if (reject)
                {
                    return TransactionResultStatus.FatalError;
                }
            }

            return TransactionResultStatus.Success;
        }

        /// <summary>
        /// Add a "ResizeTooSmall" tag to the transaction with the magnitude delta.
        /// </summary>
        /// <param name="context">The transaction context.</param>
        /// <param name="delta">Amount the resize failed by.</param>
        /// <param name="width">If true, the tag contains Point.X elements set to the delta.  If false the Point.Y element is set.</param>
        [SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "CalculateDeltaPoint", Justification = "TODO")]
        private static void AddResizeBoundsFailedTag(TransactionContext context, double delta, bool width)
        {
            // Every caller passes a delta only after a strict comparison, so a zero here means
            // that guarantee has been broken.
            if (delta == 0)
            {
                throw new InvalidOperationException("CalculateDeltaPoint with a zero delta?");
            }

            // whether or not we have a valid "ResizeTooSmall" key needs to be determined
            var tag = (ObjectTag)context.ParentTransaction.Tags.FirstOrDefault(x => x.TagName == ResizeTooSmallTransactionTag);

            if (tag == null)
            {
                // The first failure fills one axis, and the other axis starts at 0.
                Point newDeltaPoint = width ? new Point(delta, 0) : new Point(0, delta);
                context.ParentTransaction.AddTag(new ObjectTag(ResizeTooSmallTransactionTag, newDeltaPoint));
            }
            else
            {
                Point existingDeltaPoint = (Point)tag.TagValue;

                // compare existing and new delta if the new one is greater replace it in the tag value
                double existingDelta = width ? existingDeltaPoint.X : existingDeltaPoint.Y;
                // Only the value of larger magnitude is kept on each axis. For example, an
                // existing -5 and a new -20 leave -20, and an existing 0 and a new 15 leave 15.
                if (Math.Abs(existingDelta) < Math.Abs(delta))
                {
                    // The tag is replaced by removing it and adding a new ObjectTag. The other
                    // axis keeps its existing value.
                    context.ParentTransaction.RemoveTag(ResizeTooSmallTransactionTag);
                    Point newDeltaPoint = width ? new Point(delta, existingDeltaPoint.Y) : new Point(existingDeltaPoint.X, delta);
                    context.ParentTransaction.AddTag(new ObjectTag(ResizeTooSmallTransactionTag, newDeltaPoint));
                }
            }
        }

        private TransactionResultStatus HandleBorderNodes(List<TransactionItem> transactions, TransactionContext context)
        {
            TransactionResultStatus result = TransactionResultStatus.Success;
            IEnumerable<PropertyChange<BorderNode, BorderNodeDocking>> undockedNodes =
                transactions.PropertyChanges<BorderNode, BorderNodeDocking>(_dockingExpression);

            // Constrain undocked nodes.
            foreach (PropertyChange<BorderNode, BorderNodeDocking> node in undockedNodes)
            {
                // Every border node whose Docking changed is constrained, whatever its new docking
                // value.
                node.TargetElement.ConstrainBounds();
            }

            // Delete nodes which have lost all connections.
            if (context.ParentTransaction.GetTag(DoNotAutoDeleteBorderNodesTransactionTag) == null)
            {
                IEnumerable<PropertyChange<BorderNodeTerminal, Terminal>> disconnectedNodeTerminals =
                    from c in transactions.PropertyChanges<BorderNodeTerminal, Terminal>(_connectedTerminalExpression)
                    where c.NewValue == null
                    select c;

                foreach (PropertyChange<BorderNodeTerminal, Terminal> nodeTerminal in disconnectedNodeTerminals)
                {
                    // A border node is deleted only when it exists, has no remaining connection,
                    // and opts in through RemoveOnDisconnected. One terminal losing its connection
                    // is not enough.
                    if (nodeTerminal.TargetElement.BorderNode != null &&
                        !nodeTerminal.TargetElement.BorderNode.Connected &&
                        nodeTerminal.TargetElement.BorderNode.RemoveOnDisconnected)
                    {
                        nodeTerminal.TargetElement.BorderNode.Delete();
                    }
                }
            }
            return result;
        }

        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        private bool WillElementHandleOwnMove(IViewElement toMove, IViewElement structure)
        {
            var viewElement = toMove as IRelativeViewElement;
            // The element moves itself only when it is positioned relative to this same structure.
            if (viewElement != null && structure == viewElement.RelativeTo())
            {
                // element will handle its own move
                return true;
            }

            // proceed with normal move notifications
            return false;
        }

        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "TODO")]
        private TransactionResultStatus HandleStructures(List<TransactionItem> transactions, TransactionContext context)
        {
            //This loop fixes the terminal border nodes for structures inserted into the model.
            //Should be moved to a separate batch rule, but resize code may affect it.
            var insertedStructures = transactions.ChildInsertChanges<Structure, Diagram>();
            foreach (var structure in insertedStructures)
            {
                // Inserted structures call EnsureView before the resize handling below, so their
                // border nodes are in place first.
                structure.EnsureView();
            }

            foreach (BoundsChange<Structure> structureBoundsChange in transactions.BoundsChanges<Structure>())
            {
                if (structureBoundsChange.IsResize)
                {
                    // Resizes done by placement never push siblings.
                    if (context.ParentTransaction.GetTag(PlacementResizeTransactionTag) == null)
                    {
                        /* OK This is a tricky algorithm, so its worth a comment:
                         * Each time a structure is resized we check to see if it now overlaps any siblings
                         * that it did not overlap before, and push those siblings out of the way.
                         */

                        var potentiallyOverlappingSiblings = structureBoundsChange.TargetElement.Parent.Children
                            .OfType<IViewElement>()
                            .Where(s => s != structureBoundsChange.TargetElement
                                && PlatformSupport.Overlaps(s.Bounds, structureBoundsChange.NewBounds)
                                && !PlatformSupport.Overlaps(s.Bounds, structureBoundsChange.OldBounds)
                                && !WillElementHandleOwnMove(s, structureBoundsChange.TargetElement));

                        // The candidates are siblings that overlap the new bounds but did not
                        // overlap the old bounds. Siblings already overlapping before the resize
                        // are left where they are.
                        foreach (IViewElement overlapping in potentiallyOverlappingSiblings)
                        {
                            if (StructureBuiltInHelper.SkipHandleOverlappingStructures(overlapping))
                            {
                                // this element shouldn't produce a move when these conditions are true
                                continue;
                            }
                            // Terminals are never pushed.
                            if (overlapping is Terminal)
                            {
                                // A terminal can hang off the left side of a Structure with no reason to move.
                                continue;
                            }
                            // Try to move it outside from left, right, top or bottom and see if that fixes overlapping.
                            bool moveToTheLeft = overlapping.Bounds.Right <= structureBoundsChange.OldBounds.Left;
                            bool moveToTop = overlapping.Bounds.Bottom <= structureBoundsChange.OldBounds.Top;
                            bool moveToRight = overlapping.Bounds.Left >= structureBoundsChange.OldBounds.Right;
                            bool moveToBottom = overlapping.Bounds.Top >= structureBoundsChange.OldBounds.Bottom;

                            if (moveToTheLeft)
                            {
                                // Math.Min never pulls the sibling toward the structure. For
                                // example, a new left of 50 and a sibling width of 30 put the
                                // sibling's Left at 20 or less.
                                overlapping.Left = Math.Min(overlapping.Left, structureBoundsChange.NewBounds.Left - overlapping.Width);
                            }
                            if (moveToTop)
                            {
                                overlapping.Top = Math.Min(overlapping.Top, structureBoundsChange.NewBounds.Top - overlapping.Height);
                            }
                            if (moveToRight)
                            {
                                // Math.Max only moves the sibling outward, placing it at or past
                                // the new right edge.
                                overlapping.Left = Math.Max(overlapping.Left, structureBoundsChange.NewBounds.Right);
                            }
                            if (moveToBottom)
                            {
                                overlapping.Top = Math.Max(overlapping.Top, structureBoundsChange.NewBounds.Bottom);
                            }
                        }
                    }
                }
            }

            IEnumerable<Structure> structuresWithAutoGrowChange =
                transactions.PropertyChanges<Structure, bool>(_autoGrowExpression).Select(c => c.TargetElement);
            
            // Diagrams of structures whose AutoGrow changed are combined with diagrams whose
            // children changed bounds.
            IEnumerable<NestedDiagram> autoGrownStructureDiagrams =
                structuresWithAutoGrowChange.SelectMany(s => s.NestedDiagrams);

            // Grab diagrams whose children changed bounds.
            IEnumerable<NestedDiagram> diagramsWithModifiedChildren =
                transactions.BoundsChanges<IViewElement>()
                    .Select(c => c.TargetElement.LogicalModel.Parent)
                    .OfType<NestedDiagram>();

            // The items we just grabbed should grow to enclose the added element
            // (if any of them have AutoGrow as true)
            EnumerableHelper.ForEach(autoGrownStructureDiagrams.Union(diagramsWithModifiedChildren), p => p.AutoGrowOnTransactionEnd());
            // This method always reports success. Its pushes and growth are side effects only.
            return TransactionResultStatus.Success;
        }
        #region Utility Functions

        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "context", Justification = "TODO")]
        [SuppressMessage("Microsoft.Design", "CA1004:GenericMethodsShouldProvideTypeParameter", Justification = "Callstothismethodshouldspecifyatypeofstructure.")]
        // This allows plugins to shadow border node change rules.
        public static void HandleBorderNodeChanges<T>(List<TransactionItem> transactions, TransactionContext context)
            where T : Structure
        {
            // Only border nodes whose Structure is of type T are handled, so each structure type
            // can apply its own rule.
            IEnumerable<BoundsChange<BorderNode>> nodeModifications =
                transactions.BoundsChanges<BorderNode>()
                    .Where(change => change.TargetElement.Structure is T);

            foreach (BoundsChange<BorderNode> change in nodeModifications)
            {
                BorderNode node = change.TargetElement;
                node.EnsureView();
            }
        }

        /// <summary>
        /// This pairs a diagram's bounds change with the offset used to translate its child nodes.
        /// RectDifference can be overwritten later by a structure resize.
        /// </summary>
        internal class NestedDiagramChanges
        {
            public NestedDiagramChanges(RectDifference rectDifference, BoundsChange<NestedDiagram> nestedDiagramBoundsChange)
            {
                RectDifference = rectDifference;
                NestedDiagramBoundsChange = nestedDiagramBoundsChange;
            }

            public RectDifference RectDifference { get; set; }
            public BoundsChange<NestedDiagram> NestedDiagramBoundsChange { get; set; }
        }
        #endregion
    }
}

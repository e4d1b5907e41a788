using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using System;
using System.Linq;
using System.Windows.Input;
using System.Collections.Generic;
using System.Windows;

namespace NationalInstruments.Design
{
    /// <summary>
    /// Changes the Z-order of elements in a designer.
    /// </summary>
    public class ZOrderHelper
    {
        /// <summary>
        /// Gets or sets the edit control
        /// </summary>
        public DocumentEditControl EditControl { get; set; }

        /// <summary>
        /// Gets the document edit site for the current selection.
        /// </summary>
        protected DocumentEditSite DocumentEditSite
        {
            get { return DocumentEditSite.GetEditSite(EditControl); }
        }

        /// <summary>
        /// Returns the active selection from the specified site, returning an empty set if the site is null.
        /// </summary>
        protected static IEnumerable<IViewModel> GetActiveSelectionViewModels(DocumentEditSite site)
        {
            if (site == null)
                return Enumerable.Empty<IViewModel>();
            return site.ActiveSelection;
        }

        /// <summary>
        /// Returns FrameworkElements corresponding to selection in the specified site.
        /// </summary>
        protected static IEnumerable<FrameworkElement> GetActiveSelectionViews(DocumentEditSite site)
        {
            // Selected view models that have no FrameworkElement view are skipped.
            return GetActiveSelectionViewModels(site).Where(item => item.View.AsFrameworkElement != null).Select(item => item.View.AsFrameworkElement);
        }

        /// <summary>
        /// Determines if the specified command is a z-order command implemented by this class.
        /// </summary>
        public static bool IsZOrderCommand(ICommandEx command)
        {
            return command == DocumentCommands.MoveToFront ||
                command == DocumentCommands.BringForward ||
                command == DocumentCommands.MoveToBack ||
                command == DocumentCommands.SendBackwards;
        }

        /// <summary>
        /// Determines if the command can execute.
        /// </summary>
        public bool CanExecuteCommand(ICommandEx command, object sender, object commandParameter, DocumentEditSite editSite, ref bool handled)
        {
            if (IsZOrderCommand(command))
            {
                handled = true;
                return CanChangeZOrder();
            }
            // Commands that are not z-order commands report true without setting handled, so other
            // handlers still decide.
            return true;
        }

        /// <summary>
        /// Executes the command.
        /// </summary>
        public void ExecuteCommand(ICommandEx command, object sender, object commandParameter, DocumentEditSite editSite, ref bool handled)
        {
            if (command == DocumentCommands.MoveToFront)
            {
                handled = true;
                MoveToFront();
            }
            else if (command == DocumentCommands.BringForward)
            {
                handled = true;
                BringForward();
            }
            else if (command == DocumentCommands.MoveToBack)
            {
                handled = true;
                MoveToBack();
            }
            else if (command == DocumentCommands.SendBackwards)
            {
                handled = true;
                SendBackwards();
            }
        }

        /// <summary>
        /// Updates the MoveToFront menu item's CanExecute property.
        /// </summary>
        public void OnUpdateMoveToFront(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = CanChangeZOrder();
        }

        /// <summary>
        /// Moves the selected items to the front.
        /// </summary>
        public void MoveToFront()
        {
            IEnumerable<FrameworkElement> views = GetActiveSelectionViews(DocumentEditSite);
            if (views == null || !views.Any())
            {
                return;
            }

            // The views are copied before the reorder because the selection may change while the
            // models move.
            var reselectItems = new List<FrameworkElement>();
            reselectItems.AddRange(views);

            var first = DesignerNodeHelpers.GetModelForVisual(views.First());
            // The parent is taken from the first selected element only, so every selected item is
            // assumed to share that parent.
            var parentModel = first.GetFirstAncestorOfType<IViewElementParent>();
            var selected = views.Select(f => DesignerNodeHelpers.GetModelForVisual(f)).ToList();
            // MaxValue acts as a sentinel that ChangeZOrder treats as move to front. It is never
            // used as a literal step count.
            ReorderElements(parentModel, selected, Int32.MaxValue, true);
            ReselectItems(reselectItems);
        }

        /// <summary>
        /// Updates the BringForward menu item's CanExecute property.
        /// </summary>
        public void OnUpdateBringForward(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = CanChangeZOrder();
        }

        /// <summary>
        /// Brings the selected items forward one Z position.
        /// </summary>
        public void BringForward()
        {
            IEnumerable<FrameworkElement> views = GetActiveSelectionViews(DocumentEditSite);
            if (views == null || !views.Any())
            {
                return;
            }

            var reselectItems = new List<FrameworkElement>();
            reselectItems.AddRange(views);

            var first = DesignerNodeHelpers.GetModelForVisual(views.First());
            var parentModel = first.GetFirstAncestorOfType<IViewElementParent>();
            var selected = views.Select(f => DesignerNodeHelpers.GetModelForVisual(f)).ToList();
            // A step of one forward, traversing in reverse so the frontmost selected element moves
            // first.
            ReorderElements(parentModel, selected, 1, false);
            ReselectItems(reselectItems);
        }

        /// <summary>
        /// Updates the MoveToBack menu item's CanExecute property.
        /// </summary>
        public void OnUpdateMoveToBack(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = CanChangeZOrder();
        }

        /// <summary>
        /// Moves the selected items to the back.
        /// </summary>
        public void MoveToBack()
        {
            IEnumerable<FrameworkElement> views = GetActiveSelectionViews(DocumentEditSite);
            if (views == null || !views.Any())
            {
                return;
            }

            var reselectItems = new List<FrameworkElement>();
            reselectItems.AddRange(views);

            var first = DesignerNodeHelpers.GetModelForVisual(views.First());
            var parentModel = first.GetFirstAncestorOfType<IViewElementParent>();
            var selected = views.Select(f => DesignerNodeHelpers.GetModelForVisual(f)).ToList();
            // MinValue acts as a sentinel for move to back, handled by ChangeZOrder.
            ReorderElements(parentModel, selected, Int32.MinValue, false);
            ReselectItems(reselectItems);
        }

        /// <summary>
        /// Updates the SendBackwards menu item's CanExecute property.
        /// </summary>
        public void OnUpdateSendBackwards(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = CanChangeZOrder();
        }

        /// <summary>
        /// Send the selected items backwards one Z position.
        /// </summary>
        public void SendBackwards()
        {
            IEnumerable<FrameworkElement> views = GetActiveSelectionViews(DocumentEditSite);
            if (views == null || !views.Any())
            {
                return;
            }

            var reselectItems = new List<FrameworkElement>();
            reselectItems.AddRange(views);

            var first = DesignerNodeHelpers.GetModelForVisual(views.First());
            var parentModel = first.GetFirstAncestorOfType<IViewElementParent>();
            var selected = views.Select(f => DesignerNodeHelpers.GetModelForVisual(f)).ToList();
            // A step of one backwards, traversing forward so the backmost selected element moves
            // first.
            ReorderElements(parentModel, selected, -1, true);
            ReselectItems(reselectItems);
        }

        /// <summary>
        /// Reorders elements.
        /// </summary>
        /// <param name="delta">The amount that the element is moved.</param>
        /// <param name="modelParent">Parent model</param>
        /// <param name="models">List of models to move.</param>
        /// <param name="traverseForward">Whether to search the elements forwards or backwards.</param>
        private void ReorderElements(IViewElementParent modelParent, List<Element> models, int delta, bool traverseForward)
        {
            var parent = modelParent as Element;
            if (parent == null)
            {
                return;
            }

            var children = modelParent.Children.Select(c => c.LogicalModel);
            if (!traverseForward)
            {
                // The traversal order decides which selected element moves first. For forward
                // moves the order is reversed, so the element nearest the target end moves first
                // and the relative order of the selection is kept.
                children = children.Reverse();
            }
            // Keeps only the selected models that are direct children, in child order. Selected
            // items under another parent are ignored.
            var orderedModels = children.Intersect(models).ToList();
            // A negative delta (back or backwards) stops at index 0. Otherwise the stop is the
            // last child index.
            var endPosition = CalculateEndPosition(modelParent, delta < 0);
            using (var transaction = parent.TransactionManager.BeginTransaction("Move element backwards", TransactionPurpose.User))
            {
                // Every move happens inside one transaction, so the whole reorder is a single
                // undoable step. The tag marks the transaction as a collection reordering.
                TagCollectionHelpers.AddTag(transaction, new CollectionOrderingTag());
                foreach (var model in orderedModels)
                {
                    ChangeZOrder(modelParent, model, delta, endPosition);
                }
                // If an exception occurs before Commit, the transaction is disposed without
                // committing.
                transaction.Commit();
            }

        }

        /// <summary>
        /// Changes Z-order of a a single element in a specific direction.
        /// </summary>
        /// <param name="modelParent">Parent model</param>
        /// <param name="model">The model to move</param>
        /// <param name="delta">The amount that the element is moved.</param>
        /// <param name="endPosition">Zero-based index where the model should stop.</param>
        private void ChangeZOrder(IViewElementParent modelParent, Element model, int delta, int endPosition)
        {
            var items = modelParent.Children.OfType<Element>().ToList();
            var startPosition = items.IndexOf(model);
            // An element already at the end position is left in place, so repeating a to-front or
            // to-back command changes nothing.
            if (startPosition == endPosition)
            {
                return;
            }

            int newPosition;
            switch (delta)
            {
                case Int32.MinValue:
                    newPosition = endPosition;
                    break;
                case Int32.MaxValue:
                    // Moving to the front targets the last index, which MoveChild receives as the
                    // index.
                    newPosition = endPosition;
                    break;
                default:
                    newPosition = ChangePosition(modelParent, model, delta);
                    break;
            }

            // Clamps the target to 0..items.Count - 1, the range of valid move indices.
            newPosition = Math.Max(0, Math.Min(items.Count - 1, newPosition));
            if (startPosition != newPosition)
            {
                MoveToNewPosition(modelParent, model, newPosition);
            }
        }

        /// <summary>
        /// Calculates the end position for traversing forwards or backwards.
        /// </summary>
        protected virtual int CalculateEndPosition(IViewElementParent modelParent, bool backwards)
        {
            if (!backwards)
                return modelParent.Children.Count() - 1;
            return 0;
        }

        /// <summary>
        /// Wrapper method around actual method that moves the model to the new position.
        /// </summary>
        protected virtual void MoveToNewPosition(IViewElementParent modelParent, Element model, int newPosition)
        {
            modelParent.MoveChild(newPosition, model as IViewElement);
        }

        /// <summary>
        /// Determines if this z-order class should be used to change the z-order of the current selection
        /// </summary>
        public virtual bool CanChangeZOrder()
        {
            var isDisplayable = false;
            IEnumerable<FrameworkElement> views = GetActiveSelectionViews(DocumentEditSite);
            isDisplayable = (views != null) && views.Any();
            if (isDisplayable)
            {
                var model = DesignerNodeHelpers.GetModelForVisual(views.First());
                if (model != null)
                {
                    // If the model or its owner is null, the command stays enabled whenever
                    // something is selected.
                    Element owner = model.Owner;
                    if (owner != null)
                    {
                        // The command is offered only when the owner has more than one component,
                        // since a single element has nothing to reorder against.
                        isDisplayable = owner.Components.Count() > 1;
                    }
                }
            }
            return isDisplayable;
        }

        /// <summary>
        /// Determines if the visual element contributes to the position of the specified child.
        /// </summary>
        protected virtual bool ContributesToPosition(IViewElement viewElement)
        {
            return viewElement.Visible;
        }

        /// <summary>
        /// Gets the index of a child element taking into account VisibleItems.
        /// </summary>
        private int ChangePosition(IViewElementParent modelParent, Element model, int delta)
        {
            if (delta == 0)
            {
                // A zero delta returns the current index among all children.
                return modelParent.Children.ToList().IndexOf(model as IViewElement);
            }

            int visibleIndex = 0;
            var hiddenItemsMap = new Dictionary<Element, int>();
            var visibleItems = new List<Element>();

            // Store a list of items that are visible along with their all-items index
            foreach (IViewElement element in modelParent.Children)
            {
                if (!ContributesToPosition(element))
                {
                    visibleIndex++;
                    continue;
                }

                // Although it is named for hidden items, this map holds each visible element and
                // its full-list index, and it is read back when the result is returned.
                hiddenItemsMap.Add((Element)element, visibleIndex);
                visibleItems.Add((Element)element);
                visibleIndex++;
            }

            // When the model is not visible, IndexOf yields -1, so a forward step starts from the
            // first visible item and a backward step ends below zero and clamps to 0.
            int newPosition = CalculateIndexAsWhole(visibleItems, model, delta > 0);
            for (int distance = 0; distance < Math.Abs(delta); distance++)
            {
                newPosition = (delta > 0) ? newPosition + 1 : newPosition - 1;
                // Stepping past the last visible item stops at the last one, and the loop ends
                // early, so large deltas cannot overrun the list.
                if (delta > 0 && newPosition > visibleItems.Count - 1)
                {
                    newPosition = visibleItems.Count - 1;
                    break;
                }
                else if (delta < 0 && newPosition < 0)
                {
                    newPosition = 0;
                    break;
                }

                // After each step the position is re-resolved through the virtual hook, so an
                // override can snap onto a group boundary rather than a single item.
                newPosition = CalculateIndexAsWhole(visibleItems, visibleItems[newPosition], (delta > 0));
            }

            // Translates the index within visible children back to the index among all children,
            // so the move skips hidden siblings. Example: with children [A, hidden B, C], moving A
            // forward one visible step lands on C, whose full index is 2.
            return hiddenItemsMap[visibleItems[newPosition]];
        }

        /// <summary>
        /// Default implementation to return the position of this model. This attempts to account for hidden elements
        /// contributing to an items position index.
        /// </summary>
        protected virtual int CalculateIndexAsWhole(IList<Element> visibleItems, Element model, bool bringForward)
        {
            return visibleItems.IndexOf(model);
        }

        /// <summary>
        /// Reselects the items if your edit control has a selection tool.
        /// </summary>
        private void ReselectItems(IList<FrameworkElement> items)
        {
            // Needs at least one item. The callers always pass a non-empty list.
            var tool = SelectionToolViewModel.GetSelectionTool(items[0]);
            if (tool != null)
            {
                tool.DeselectAll();
                // The items are reselected in reverse order, and the old selection is cleared
                // first so only the moved items stay selected.
                tool.SelectItems(items.Reverse().Select(i => PlatformVisual.CastToVisual(i)).ToArray());
            }
        }
    }
}

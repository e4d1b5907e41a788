using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.SourceModel
{
    // Written new: the elements that refer to a control (static control references, attached events; see
    // IVisualModelReference). The references register themselves as they are pointed at a control; the list is not
    // transacted (the references' own undo restores only their field), so an element that has left its tree is passed over.
    public abstract partial class VisualModel
    {
        private List<Element> _associatedElements;

        /// <summary>Gets the elements that refer to this control.</summary>
        public IEnumerable<Element> AssociatedElements => _associatedElements ?? Enumerable.Empty<Element>();

        /// <summary>Registers an element that refers to this control.</summary>
        /// <param name="element">The element.</param>
        public void AddAssociatedElement(Element element)
        {
            if (element == null)
            {
                return;
            }
            _associatedElements = _associatedElements ?? new List<Element>();
            if (!_associatedElements.Contains(element))
            {
                _associatedElements.Add(element);
            }
        }

        /// <summary>Takes back the registration of an element that no longer refers to this control.</summary>
        /// <param name="element">The element.</param>
        public void RemoveAssociatedElement(Element element)
        {
            _associatedElements?.Remove(element);
        }

        /// <summary>
        /// Points the elements that refer to this control at another control (the one that replaces it); each reference
        /// moves its registration to the new control as it is set.
        /// </summary>
        /// <param name="newVisualModel">The control that takes over the references.</param>
        public void ReparentAssociatedElements(VisualModel newVisualModel)
        {
            foreach (var reference in AssociatedElements.OfType<IVisualModelReference>().ToList())
            {
                reference.SourceVisual = newVisualModel;
            }
        }

        /// <summary>
        /// Deletes the elements that refer to the controls inside this one (not to this control itself) and are deleted
        /// with the control they refer to.
        /// </summary>
        public void DeleteAssociatedElementsFromDescendants()
        {
            foreach (var visualModel in GetDescendantsBreadthFirst().OfType<VisualModel>().ToList())
            {
                visualModel.DeleteAssociatedElements();
            }
        }

        /// <summary>
        /// Deletes the elements that refer to this control or to the controls inside it and are deleted with the control
        /// they refer to.
        /// </summary>
        public void DeleteAssociatedElementsFromSelfAndDescendants()
        {
            DeleteAssociatedElements();
            DeleteAssociatedElementsFromDescendants();
        }

        private void DeleteAssociatedElements()
        {
            var toDelete = AssociatedElements
                .Where(element => element.Owner != null && (element as IVisualModelReference)?.ShouldDeleteWhenSourceVisualIsDeleted == true)
                .ToList();
            foreach (var element in toDelete)
            {
                element.Delete();
            }
        }
    }
}

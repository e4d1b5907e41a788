using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    /// <summary>
    /// One element that a <see cref="MovementHelper"/> moves: where it was when the movement began and the designer
    /// parent it is in now.
    /// </summary>
    public class ReparentingInformation
    {
        /// <summary>Initializes a new instance of the <see cref="ReparentingInformation"/> class.</summary>
        /// <param name="viewModel">The view model of the moved element.</param>
        /// <param name="oldParentIndex">The element's place among its parent's children when the movement began.</param>
        public ReparentingInformation(IElementViewModel viewModel, int oldParentIndex)
        {
            ViewModel = viewModel;
            Element = viewModel.Element;
            OldParentIndex = oldParentIndex;
            Reparentable = viewModel.Moveable;
            CurrentDesignerParent = (viewModel as ElementViewModel)?.ParentViewModel as IDesignerParent;
            var viewElement = Element as IViewElement;
            if (viewElement != null)
            {
                StartRootBounds = viewElement.GetParent().TransformRect(viewElement.Bounds, null);
            }
        }

        /// <summary>Gets the view model of the moved element.</summary>
        public IElementViewModel ViewModel { get; }

        /// <summary>Gets the moved element.</summary>
        public Element Element { get; }

        /// <summary>Gets the designer the moved element's view model is in (null: none).</summary>
        public DesignerEditControlViewModel EditControl => (ViewModel as ElementViewModel)?.EditControl;

        /// <summary>Gets the element's place among its parent's children when the movement began.</summary>
        public int OldParentIndex { get; }

        /// <summary>Gets or sets whether the element may change its parent.</summary>
        public bool Reparentable { get; set; }

        /// <summary>Gets the designer parent the element is in now (null: none).</summary>
        public IDesignerParent CurrentDesignerParent { get; internal set; }

        /// <summary>Gets the pointer's position of the movement's last step (set as the element is moved).</summary>
        public UIPosition NewPoint { get; internal set; }

        /// <summary>Gets the designer parent under the pointer at the movement's last step, which the element may go
        /// into (set as the element is moved), or null.</summary>
        public DesignerParentInfo NewDesignerParent { get; internal set; }

        /// <summary>Gets the movement the element is moved by (null when no <see cref="MovementHelper"/> made this
        /// information): where it began, the offsets it keeps.</summary>
        public MovementHelper MovementContext { get; internal set; }

        /// <summary>Gets the element's bounds in the root's coordinates when the movement began.</summary>
        public SMRect StartRootBounds { get; }
    }
}

using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.ContextualHelp;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.TextCode.SourceModel;

namespace NationalInstruments.TextCode.Design
{
    /// <summary>
    /// Canvas that will contain a collection of terminals to be exposed to a learn tab during edit of a code node
    /// </summary>
    public class VariableCanvasViewModel : ViewElementParentViewModel
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parent">the parent for the canvas</param>
        public VariableCanvasViewModel(IViewElementParent parent) : base(parent as Element)
        {
        }

        /// <summary>
        /// Specifies whether or not the given child is allowed to be reparented to this element.
        /// </summary>
        /// <param name="child">
        /// The child to check whether it is allowed to be reparented.
        /// </param>
        /// <returns>
        /// <see langword="true" /> if the child element is a variable; otherwise <see langword="false" />.
        /// </returns>
        protected override bool IsChild(Element child)
        {
            // Only Variable elements are children of this canvas; anything else is not treated as
            // a child for reparenting.
            return child is Variable;
        }

        /// <summary>
        /// Specifies the form of reparenting supported by this element.
        /// </summary>
        public override ReparentingStyle ReparentingStyle
        {
            get
            {
                // Children cannot be reparented into or out of this canvas.
                return ReparentingStyle.Disabled;
            }
        }

        /// <summary>
        /// Called when the <see cref="P:NationalInstruments.Design.IViewElementViewModel.BoundView" /> property has changed.
        /// </summary>
        /// <param name="oldView">
        /// The old <see cref="T:NationalInstruments.Core.PlatformVisual" /> of the <see cref="P:NationalInstruments.Design.IViewElementViewModel.BoundView" /> property, which may be empty.
        /// </param>
        protected override void OnBoundViewChanged(PlatformVisual oldView)
        {
            base.OnBoundViewChanged(oldView);

            var diagramCanvas = BoundView.Visual as DiagramCanvas;
            if (diagramCanvas != null)
            {
                // Clipping is turned off so variable visuals that reach past the canvas edge are
                // still drawn.
                UIHelpers.SetClipToBounds(diagramCanvas, false);
            }
        }

        /// <summary>
        /// Sets wire UIs for reconcilation.  This method is used if it is known that the child elements have been "rebound" to new SourceModel child elements.
        /// </summary>
        /// <param name="newElement">The new element.</param>
        public void Rebind(Element newElement)
        {
            // Element is set first, so the call that follows receives the same element as both old
            // and new, and the view model's own element is already the new one when child
            // rebinding runs.
            Element = newElement;
            Rebind(Element, newElement);
        }

        /// <summary>
        /// Creates the context help provider and related services.
        /// </summary>
        public override void CreateContextHelpServices()
        {
            base.CreateContextHelpServices();
            // First() throws when the parent offers no IContextHelpNodeVisualService, so a parent
            // is expected to provide one.
            SetService<IContextHelpNodeVisualService>(ParentViewModel.QueryService<IContextHelpNodeVisualService>().First());
        }
    }
}

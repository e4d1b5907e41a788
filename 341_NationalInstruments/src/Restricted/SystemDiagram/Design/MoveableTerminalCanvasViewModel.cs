/*
 * View model for a canvas whose only children are Terminal elements, each reparented on its own.
 * When its bound visual is a DiagramCanvas, clipping is turned off so terminals can be drawn
 * outside the canvas bounds. Rebind replaces the bound element. The context help node visual
 * service is taken from the parent view model.
 */
using NationalInstruments.ContextualHelp;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using System.Linq;
using System.Windows;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    public class MoveableTerminalCanvasViewModel : ViewElementParentViewModel
    {
        public MoveableTerminalCanvasViewModel(IViewElementParent parent)
           : base((Element)parent)
        {
        }

        protected override bool IsChild(Element child)
        {
            // Any element that is not a Terminal is left out of this canvas's children.
            return child is Terminal;
        }

        public override ReparentingStyle ReparentingStyle
        {
            // MoveEach means that during a move each terminal is reparented on its own rather than
            // as a group.
            get { return ReparentingStyle.MoveEach; }
        }

        /// <summary>
        /// This method is called when the bound visual is changed.
        /// </summary>
        /// <param name="oldView">The old view.</param>
        protected override void OnBoundViewChanged(PlatformVisual oldView)
        {
            base.OnBoundViewChanged(oldView);
            var diagramCanvas = BoundView.Visual as DiagramCanvas;
            if (diagramCanvas != null)
            {
                UIHelpers.SetClipToBounds(diagramCanvas, false);
            }
        }

        public void Rebind(Element newElement)
        {
            var oldElement = Element;
            // Element is replaced before the base Rebind runs, so that call already sees the new
            // element as current.
            Element = newElement;
            // The previously bound element is passed so the base rebind can detach it.
            Rebind(oldElement, newElement);
        }

        public override void CreateContextHelpServices()
        {
            base.CreateContextHelpServices();

            // First() throws when the parent view model offers no IContextHelpNodeVisualService,
            // so the parent must provide one before this method is called.
            this.SetService<IContextHelpNodeVisualService>(ParentViewModel.QueryService<IContextHelpNodeVisualService>().First());
        }


    }
}

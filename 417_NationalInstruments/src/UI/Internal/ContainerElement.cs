/*
 * Lays out child elements so each one fills the container. Layout runs the base layout, then gives
 * every child the same InnerBounds and the same layout arguments.
 */
using NationalInstruments.Restricted;

namespace NationalInstruments.UI.Internal
{
    internal class ContainerElement : ControlElement
    {
        public ContainerElement()
            : this(null)
        {
        }

        public ContainerElement(object obj)
            : this(ControlElement.Empty, obj)
        {
        }

        public ContainerElement(ControlElement parent, object obj)
            : base(parent, obj)
        {
        }

        protected override ControlElement CreateClone()
        {
            return new ContainerElement();
        }

        internal override void Layout(LayoutArgs layoutArgs)
        {
            base.Layout(layoutArgs);
            foreach (ControlElement child in Children)
            {
                // Children overlap completely. Bounds is assigned before the child's Layout so the
                // child lays out inside its new area.
                child.Bounds = InnerBounds;
                child.Layout(layoutArgs);
            }
        }
    }
}

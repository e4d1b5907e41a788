/*
 * Base container for plot elements. Every constructor leads to the parent-and-object one, which
 * limits drawing to the foreground and children phases, and children are stored in a
 * ControlSubObjectCollection.
 */
using System.Drawing.Design;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI.Internal
{
    internal class PlotContainerElement : ContainerElement
    {
        #region Construction

        public PlotContainerElement()
            : this(null)
        {
        }

        public PlotContainerElement(object obj)
            : this(ControlElement.Empty, obj)
        {
        }

        public PlotContainerElement(ControlElement parent, object obj)
            : base(parent, obj)
        {
            // The phase assignment runs inside an event lock scope on Events, released when the
            // using block ends.
            using (GenericScope.CreateEventLockScope(Events))
            {
                DrawPhases = DrawPhases.Foreground | DrawPhases.Children;
            }
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Always returns a plain PlotContainerElement, so a subclass must override this to clone
        /// as its own type.
        /// </summary>
        protected override ControlElement CreateClone()
        {
            return new PlotContainerElement();
        }

        protected override ControlElementCollection CreateChildrenCollection()
        {
            return new ControlSubObjectCollection();
        }

        #endregion
    }
}

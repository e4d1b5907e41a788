/*
 * Holds cursor elements as the children of a container element and keeps a reference to a plots
 * collection that it never copies or changes. Each cursor added to the children is reset once the
 * base class has handled the change. Clones share the same plots collection instance as the
 * element they were copied from.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Design=System.ComponentModel.Design;

using NationalInstruments;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI.Internal
{
	/// <summary>
    /// A CursorContainer element is a control element which contains cursors.
	/// </summary>
	internal class CursorContainerElement : ContainerElement
	{
        private ControlElementCollection m_plots;

        #region Constructors
        public CursorContainerElement(ControlElementCollection plots) : this(null, plots) { }
        public CursorContainerElement(object obj, ControlElementCollection plots) 
            : this(Empty, obj, plots) { }
        public CursorContainerElement(ControlElement parent, object obj, ControlElementCollection plots)
            : base(parent, obj)
        {
            // The scope is disposed when the block ends, even if one of the assignments throws.
            using (GenericScope.CreateEventLockScope(Events))
            {
                m_plots = plots;
                // this shouldn't have a canvas element.
                DrawPhases = DrawPhases.Foreground | DrawPhases.Children;
            }
        }
        #endregion

        protected override void OnChildrenChanged(object sender, CollectionChangeEventArgs e)
        {
            base.OnChildrenChanged(sender, e);
            // Only additions are handled here, while removals and refreshes go to the base class
            // alone. The added element is cast with as and used without a null check, so each
            // child added to this container must be a CursorElement.
            if (e.Action == CollectionChangeAction.Add)
            {
                CursorElement el = e.Element as CursorElement;
                el.ResetCursor();
            }
        }

        #region Plots Property
        public ControlElementCollection Plots
        {
            get { return m_plots; }
            set { m_plots = value; }
        }
        #endregion
      
        #region ICloneable Members

        protected override ControlElement CreateClone()
        {
            // The clone gets the default parent and a null object, and CopyTo then fills in its
            // fields.
            return new CursorContainerElement(Plots);
        }

        protected override void CopyTo(ControlElement clone)
        {
            base.CopyTo (clone);
            CursorContainerElement cursors = clone as CursorContainerElement;
            // Copies the reference, so the original and the clone share one plots collection.
            cursors.m_plots = m_plots;
        }

        #endregion

        #region Accessors

        protected override ControlElementCollection CreateChildrenCollection()
        {
            // Supplies the collection that holds the cursor children.
            return new ControlSubObjectCollection();
        }

        #endregion
    }

}

// Written new: a diagram takes view elements as its components (309's EmptyDiagramUnplacedItems overrides both to take
// nothing).
using System.Collections.Generic;

namespace NationalInstruments.SourceModel
{
    public abstract partial class Diagram
    {
        /// <summary>Adds a view element to the diagram, as its last component.</summary>
        /// <param name="child">The view element (a model element).</param>
        public virtual void AddChild(IViewElement child)
        {
            AddComponent((Element)child);
        }

        /// <summary>Inserts a view element among the diagram's components.</summary>
        /// <param name="index">Its index among the components.</param>
        /// <param name="child">The view element (a model element).</param>
        public virtual void InsertChild(int index, IViewElement child)
        {
            InsertComponent(index, (Element)child);
        }

        /// <summary>Takes a view element out of the diagram's components.</summary>
        /// <param name="child">The view element (a model element).</param>
        public virtual void RemoveChild(IViewElement child)
        {
            RemoveComponent((Element)child);
        }

        /// <summary>Adds a wire to the diagram, as its last component.</summary>
        /// <param name="wire">The wire.</param>
        public void AddChild(Wire wire)
        {
            AddComponent(wire);
        }

        /// <summary>Gets the diagram's view elements (its components).</summary>
        public IEnumerable<Element> Children => Components;

        /// <summary>Adds a content element (a node, a wire, a comment) to the diagram, as its last component.</summary>
        /// <param name="content">The content.</param>
        public void AddContent(Content content)
        {
            AddComponent(content);
        }
    }
}

// Written new: a diagram takes view elements as its components (309's EmptyDiagramUnplacedItems overrides both to take
// nothing).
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
    }
}

using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;

// Written new: the diagrams a structure holds, as the comparison's diagram and structure wrappers walk them, and the
// one a new structure starts with (341's, 351's and 381's structures say which).
namespace NationalInstruments.SourceModel
{
    public abstract partial class Structure
    {
        /// <summary>Gets the nested diagrams of the structure.</summary>
        public IEnumerable<NestedDiagram> NestedDiagrams => Components.OfType<NestedDiagram>();

        /// <summary>Gets the nested diagram that inner terminals face when none is named; by default the first. A structure
        /// read before its base initialization ran (351's and 381's loops alias their count terminal on it first) gets the
        /// nested diagram a new structure starts with then.</summary>
        public virtual NestedDiagram PrimaryNestedDiagram => NestedDiagrams.FirstOrDefault() ?? CreateNestedDiagramBeforeInitialize();

        // Set once the structure's own initialization ran; the nested diagram made before it, if any.
        private bool _structureInitialized;
        private NestedDiagram _nestedDiagramMadeBeforeInitialize;

        private NestedDiagram CreateNestedDiagramBeforeInitialize()
        {
            if (_structureInitialized)
            {
                return null;
            }
            _nestedDiagramMadeBeforeInitialize = CreateNestedDiagram();
            if (_nestedDiagramMadeBeforeInitialize != null)
            {
                AddComponent(_nestedDiagramMadeBeforeInitialize);
            }
            return _nestedDiagramMadeBeforeInitialize;
        }

        /// <summary>Gets the thickness of the structure's border outside its nested diagrams.</summary>
        public virtual SMThickness OuterBorderThickness => new SMThickness(5);

        /// <summary>Gets the nested diagrams shown; by default all of them.</summary>
        public virtual IEnumerable<NestedDiagram> VisibleNestedDiagrams => NestedDiagrams;

        /// <summary>
        /// Creates the nested diagram a new structure of this type starts with (a parsed one reads its own); by default
        /// none.
        /// </summary>
        /// <returns>The nested diagram, or null.</returns>
        public virtual NestedDiagram CreateNestedDiagram()
        {
            return null;
        }

        /// <summary>
        /// Adds a view element (a nested diagram or another element) to the structure, as its last component; a structure
        /// that orders its diagrams may place them itself.
        /// </summary>
        /// <param name="child">The view element (a model element).</param>
        public virtual void AddChild(IViewElement child)
        {
            if (child == null)
            {
                throw new System.ArgumentNullException(nameof(child));
            }
            var element = child as Element ?? throw new System.ArgumentException("The child is not a model element.", nameof(child));
            AddComponent(element);
        }

        /// <summary>Takes a view element (a nested diagram, a border node or another element) out of the structure's components.</summary>
        /// <param name="child">The view element (a model element).</param>
        public virtual void RemoveChild(IViewElement child)
        {
            var element = child as Element ?? throw new System.ArgumentException("The child is not a model element.", nameof(child));
            RemoveComponent(element);
        }

        /// <inheritdoc />
        protected override void Initialize(IElementCreateInfo info)
        {
            base.Initialize(info);
            _structureInitialized = true;
            if (info.ForParse && _nestedDiagramMadeBeforeInitialize != null)
            {
                // A parsed structure reads its own nested diagrams.
                RemoveComponent(_nestedDiagramMadeBeforeInitialize);
            }
            else if (!info.ForParse && _nestedDiagramMadeBeforeInitialize == null)
            {
                var nestedDiagram = CreateNestedDiagram();
                if (nestedDiagram != null)
                {
                    AddComponent(nestedDiagram);
                }
            }
            _nestedDiagramMadeBeforeInitialize = null;
        }
    }
}

using System.Collections.Generic;

// Written new: the definition whose content is a diagram, and the wiring behavior of its wires (the hierarchy
// viewer's definition derives from it and adds its diagram as a component).
namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A definition drawn as a diagram: its components hold its root diagram, whose wires are laid out by its wiring
    /// behavior.
    /// </summary>
    public abstract class DiagramDefinition : Definition
    {
        private OwnerComponentCollection _components;
        private IWiringBehavior _wiringBehavior;

        /// <inheritdoc />
        public override IEnumerable<Element> Components => _components ?? (_components = new OwnerComponentCollection(this));

        /// <summary>Gets how the wires of the definition's diagrams are routed and shaped: the definition's
        /// <see cref="DefaultWiringBehavior"/> (Manhattan wiring unless a definition gives its own).</summary>
        public virtual IWiringBehavior WiringBehavior => _wiringBehavior ?? (_wiringBehavior = DefaultWiringBehavior.Value);

        /// <summary>Gets the wiring behavior the definition's wires take, made when it is first needed (a model's definitions
        /// give their own, as the VI gives its tunnel-configuring behavior).</summary>
        protected virtual System.Lazy<IWiringBehavior> DefaultWiringBehavior { get; } = new System.Lazy<IWiringBehavior>(() => new ManhattanWiringBehavior());
    }
}

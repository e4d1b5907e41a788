using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace NationalInstruments.SourceModel.Modeling
{
    /// <summary>
    /// Represents a tunnel that crosses the boundaries of the associated structure.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1501:AvoidExcessiveInheritance", Justification = "TODO")]
    public class SimpleTunnel : Tunnel
    {
        /// <summary>
        /// Initializes a new instance of <see cref="SimpleTunnel"/>.
        /// </summary>
        public SimpleTunnel()
        {
            // These settings must match what CheckModel asserts, and the two primary terminals
            // made below give the one-outer, one-inner shape.
            Relationship = BorderNodeRelationship.AncestorToDescendant;
            Multiplicity = BorderNodeMultiplicity.OneToOne;

            MakePrimaryOuterTerminal();
            MakePrimaryInnerTerminal();
        }

        /// <summary>
        /// Gets the inner terminal of the tunnel.
        /// </summary>
        public BorderNodeTerminal InnerTerminal => PrimaryInnerTerminals.FirstOrDefault();

        /// <summary>
        /// Gets the simple structure that owns this tunnel.
        /// </summary>
        public SimpleStructure SimpleStructure => (SimpleStructure)Parent;

        /// <summary>
        /// Check this <see cref="SimpleTunnel"/> to see that its terminals are correct.
        /// </summary>
        /// <param name="context">The <see cref="ValidationContext"/>.</param>
        /// <returns>True iff the conditions on this <see cref="SimpleTunnel"/> are valid.</returns>
        public override bool CheckModel(ValidationContext context)
        {
            context.Assert(Multiplicity == BorderNodeMultiplicity.OneToOne, "invalid multiplicity");

            // Either shape is accepted: one outer plus one inner terminal, or exactly two sibling
            // terminals.
            context.Assert((OuterTerminals.Count() == 1 && InnerTerminals.Count() == 1) || SiblingTerminals.Count() == 2, "invalid terminal count");

            // Mirrors the count check above for primary terminals: a primary outer with one
            // primary inner, or two primary siblings.
            context.Assert((PrimaryOuterTerminal != null && PrimaryInnerTerminals.Count() == 1) || PrimarySiblingTerminals.Count() == 2, "invalid primary terminal count");

            return base.CheckModel(context);
        }

        /// <summary>
        /// Called when a child element is inserted into the associated <see cref="ParentableElement"/>.
        /// </summary>
        /// <param name="child">The child element that was inserted.</param>
        protected internal override void OnChildInserted(Element child)
        {
            base.OnChildInserted(child);

            // Every terminal added after construction is marked primary, so the primary-count
            // check in CheckModel can still hold once terminals are replaced.
            BorderNodeTerminal terminal = child as BorderNodeTerminal;
            if (terminal != null)
            { terminal.Primary = true; }
        }

        /// <summary>
        /// Called when <see cref="Element.Parent"/> changes on this <see cref="Element"/>.
        /// </summary>
        /// <param name="oldParent">The old parent.</param>
        protected internal override void OnParentChanged(Element oldParent)
        {
            base.OnParentChanged(oldParent);

            // The cast throws if the new parent is not a SimpleStructure; when there is no parent,
            // nothing is registered.
            if (SimpleStructure != null)
            { SimpleStructure.AddSimpleTunnel(this); }
        }


        /// <summary>
        /// Accepts an element visitor.
        /// </summary>
        /// <param name="visitor">The visitor.</param>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            // The visitor's BaseCalling decides whether the base visit runs before or after
            // VisitSimpleTunnel; with any other value the base visit is skipped.
            if (visitor.BaseCalling == ElementVisitorBaseCalling.Before)
            {
                base.AcceptVisitor(visitor);
            }

            visitor.VisitSimpleTunnel(this);

            if (visitor.BaseCalling == ElementVisitorBaseCalling.After)
            {
                base.AcceptVisitor(visitor);
            }
        }
    }
}

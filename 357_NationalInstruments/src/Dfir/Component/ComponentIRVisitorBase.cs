using System.Diagnostics.CodeAnalysis;

#pragma warning disable CS0618 // GTypeMember is obsolete but still part of the IR.
namespace NationalInstruments.Dfir.Component
{
    /// <summary>
    /// Base class for extracting information about Component IR elements. A utility class for Component IR visitors.
    /// </summary>
    public abstract class ComponentIRVisitorBase : IComponentIRVisitor
    {
        /// <summary>
        /// Visitor pattern implementation method for component elements.
        /// </summary>
        /// <param name="componentElement">The component element to visit.</param>
        public virtual void VisitComponentElement(ComponentElement componentElement)
        {
        }

        /// <summary>
        /// Visitor pattern implementation method for component root elements.
        /// </summary>
        /// <param name="componentRoot">The component root to visit.</param>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Generated code")]
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated code")]
        public virtual void VisitComponentRoot(ComponentRoot componentRoot)
        {
            // By default every specific visit falls back to VisitComponentElement, so overriding
            // only that handles all kinds.
            VisitComponentElement(componentRoot);
        }

        /// <summary>
        /// Visitor pattern implementation method for component member elements.
        /// </summary>
        /// <param name="componentMember">The component member to visit.</param>
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public virtual void VisitComponentMember(ComponentMember componentMember)
        {
            VisitComponentElement(componentMember);
        }

        /// <summary>
        /// Visitor pattern implementation method for namespace elements.
        /// </summary>
        /// <param name="namespaceElement">The namespace element to visit.</param>
        public virtual void VisitNamespace(Namespace namespaceElement)
        {
            VisitComponentElement(namespaceElement);
        }

        /// <summary>
        /// Visitor pattern implementation method for type members (a type exported as a member).
        /// </summary>
        /// <param name="gTypeMember">The type member to visit.</param>
        public virtual void VisitGTypeMember(GTypeMember gTypeMember)
        {
            VisitComponentMember(gTypeMember);
        }

        /// <summary>
        /// Visitor pattern implementation method for the member functions of a type member.
        /// </summary>
        /// <param name="gTypeMemberFunction">The member function to visit.</param>
        public virtual void VisitGTypeMemberFunction(GTypeMemberFunction gTypeMemberFunction)
        {
            VisitComponentElement(gTypeMemberFunction);
        }
    }
}

#pragma warning disable CS0618 // GTypeMember is obsolete but still part of the IR.
namespace NationalInstruments.Dfir.Component
{
    /// <summary>
    /// Each new component IR element type needs a method here and in all visitors.
    /// </summary>
    public interface IComponentIRVisitor
    {
        void VisitComponentElement(ComponentElement componentElement);

        void VisitComponentRoot(ComponentRoot componentRoot);

        void VisitComponentMember(ComponentMember componentMember);

        void VisitNamespace(Namespace namespaceElement);

        void VisitGTypeMember(GTypeMember gTypeMember);

        void VisitGTypeMemberFunction(GTypeMemberFunction gTypeMemberFunction);
    }
}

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
    }
}

/*
 * Visitor over type definitions, with one callback each for the element, root, member function and
 * member property kinds.
 */
namespace NationalInstruments.Dfir
{
    public interface ITypeDefinitionVisitor
    {
        void VisitTypeDefinitionElement(TypeDefinitionElement typeDefinitionElement);

        void VisitTypeDefinitionRoot(TypeDefinitionRoot typeDefinitionRoot);

        void VisitTypeDefinitionMemberFunction(TypeDefinitionMemberFunction typeDefinitionMemberFunction);

        void VisitTypeDefinitionMemberProperty(TypeDefinitionMemberProperty typeDefinitionMemberProperty);
    }
}

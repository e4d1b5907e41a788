// Written new (declared in no part of this assembly): the code-analysis category and check named by the member table's
// SuppressMessage attributes (TypeDefinitionMemberRowContent, TypeDefinitionMemberRowViewModel).
namespace NationalInstruments.MocCommon.Design
{
    internal static class FxCopCategories
    {
        public const string Design = "Microsoft.Design";
    }

    internal static class FxCopIds
    {
        public const string ComplexInterface = "ComplexInterface";
    }
}

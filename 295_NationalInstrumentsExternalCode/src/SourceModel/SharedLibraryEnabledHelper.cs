using NationalInstruments.Composition;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.ExternalCode.SourceModel
{
    public static class SharedLibraryEnabledHelper
    {
        /// <summary>
        /// Reports whether the shared library document type is user creatable. It asks the shared
        /// document type manager from the host.
        /// </summary>
        public static bool IsSharedLibraryEditorEnabled(this ICompositionHost host)
        {
            return host.GetSharedExportedValue<IDocumentTypeManager>().GetDocumentTypeInfo(SharedLibraryDefinition.ModelDefinitionTypeKeyword).UserCreatable;
        }
    }
}

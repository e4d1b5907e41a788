using NationalInstruments.Composition;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.ExternalCode.SourceModel
{
    public static class SharedLibraryEnabledHelper
    {
        /// <summary>
        /// Reports whether the shared library document type is user creatable. It asks the host's
        /// document manager for the document type of the shared library model.
        /// </summary>
        public static bool IsSharedLibraryEditorEnabled(this ICompositionHost host)
        {
            return host.GetSharedExportedValue<IDocumentManager>().GetDocumentTypeInfo(SharedLibraryDefinition.ModelDefinitionTypeKeyword).UserCreatable;
        }
    }
}

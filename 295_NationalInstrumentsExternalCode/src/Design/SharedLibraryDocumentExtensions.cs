/*
 * Adds a document manager extension that starts creating a new shared library document, keyed by
 * the shared library definition's model type keyword.
 */
using NationalInstruments.Shell;
using System.Threading.Tasks;

namespace NationalInstruments.ExternalCode.Design
{
  public static class SharedLibraryDocumentExtensions
  {
    public static Task<SharedLibraryDocument> CreateNewSharedLibraryAsync(this IDocumentManager documentManager)
    {
      return documentManager.CreateNewDocumentAsync<SharedLibraryDocument>(
        SourceModel.SharedLibraryDefinition.ModelDefinitionTypeKeyword
        );
    }
  }
}

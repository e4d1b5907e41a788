/*
 * Decides whether the shared library editor view edits a given model element. Elements under the
 * library's icon are declined so the icon editor can handle them. Entry points and parameters are
 * always claimed. Any other element falls back to the base info's rule.
 */
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.ExternalCode.SourceModel;
namespace NationalInstruments.ExternalCode.Design
{
  [SuppressMessage("Microsoft.Design", "CA1010:CollectionsShouldImplementGenericInterface", Justification = "Dynamically registered.")]
  internal class SharedLibraryDocumentEditorViewInfo<TViewModel, T> : DocumentEditControlViewModelInfo<TViewModel, T>
    where TViewModel : DocumentEditControlViewModel, new()
    where T : DocumentEditControl, new()
  {
    public override bool EditsModelElement(Element element)
    {
      SharedLibraryDefinition rootElement = this.RootElement as SharedLibraryDefinition;
      // The icon check runs first, so an entry point or parameter type found under the icon is
      // still declined. If the root is not a shared library definition, the icon check is skipped.
      if (rootElement != null && rootElement.Icon.IsAncestorOf(element))
      {
        return false;
      }
      if (element is SharedLibraryEntryPoint || element is SharedLibraryParameter)
      {
        return true;
      }

      return base.EditsModelElement(element);
    }

    /// <summary>
    /// All arguments pass straight to the base constructor; this subclass changes only the element
    /// test.
    /// </summary>
    public SharedLibraryDocumentEditorViewInfo(string uniqueId, Document document, Element rootElement, string name, string paletteIdentifier, string largeImagePath, string smallImagePath)
      : base(uniqueId, document, rootElement, name, paletteIdentifier, largeImagePath, smallImagePath)
    {
    }
  }
}

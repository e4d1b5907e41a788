/*
 * Decides which model elements the JavaScript library editor claims. Elements under the root
 * library's icon are refused, entry points and parameters are claimed, and everything else is left
 * to the base rule.
 */
namespace NationalInstruments.VireoTarget.JSLibrary.Design
{
  using NationalInstruments.Core;
  using NationalInstruments.Design;
  using NationalInstruments.Shell;
  using NationalInstruments.SourceModel;
  using System.Diagnostics.CodeAnalysis;
  using NationalInstruments.VireoTarget.JSLibrary.SourceModel;

  public class JSLibraryDocumentEditorViewInfo<TViewModel, T> : DocumentEditControlViewModelInfo<TViewModel, T>
      where TViewModel : DocumentEditControlViewModel, new()
      where T : DocumentEditControl, new()
  {
    public override bool EditsModelElement(Element element)
    {
      // The icon check runs first, so an element under the icon is refused even if it would match
      // below. If the root is not a JSLibraryDefinition, the check is skipped.
      var rootLibrary = RootElement as JSLibraryDefinition;
      if (rootLibrary != null && rootLibrary.Icon.IsAncestorOf(element))
      {
        return false;
      }
      if (element is JSLibraryEntryPoint || element is JSLibraryParameter)
        return true;
      return base.EditsModelElement(element);
    }

    public JSLibraryDocumentEditorViewInfo(string uniqueId, Document document, Element rootElement, string name, string paletteIdentifier, string largeImagePath, string smallImagePath)
      : base(uniqueId, document, rootElement, name, paletteIdentifier, largeImagePath, smallImagePath)
    {
    }
  }
}

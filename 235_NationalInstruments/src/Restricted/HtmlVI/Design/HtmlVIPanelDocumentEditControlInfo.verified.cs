using System;
using NationalInstruments.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.Composition;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon;

namespace NationalInstruments.Restricted.HtmlVI.Design
{
  /// <summary>
  /// <see cref="PanelDocumentEditControlInfo"/> for the Html panel.
  /// </summary>
  public class HtmlVIPanelDocumentEditControlInfo : PanelDocumentEditControlInfo<PanelDocumentEditControlViewModel, HtmlVIPanelControl>
  {
    /// <summary>
    /// Initializes a new instance of <see cref="HtmlVIPanelDocumentEditControlInfo"/>.
    /// </summary>
    /// <param name="uniqueId">The unique identifier for the edit control.</param>
    /// <param name="document">The document that owns the edit control.</param>
    /// <param name="rootElement">The logical root element of the edit control.</param>
    /// <param name="determineRootElement">A function to get the current root element of edit control.</param>
    /// <param name="name">The name of the edit control.</param>
    /// <param name="paletteIdentifier">The name used to sort this edit control in the palette hierarchy.
    ///   The value of this parameter is typically a resource uri string.</param>
    /// <param name="largeImagePath">The path to the picture associated with this edit control, large version.
    ///   Usually in the palette, and possibly the toolbar and an edit control tab.</param>
    /// <param name="mediumImagePath">The path to the picture associated with this edit control, medium version.
    ///   Usually used in certain toolbars.</param>
    /// <param name="smallImagePath">The path to the picture associated with this edit control, small version.
    ///   Usually used in certain toolbars.</param>
    /// <param name="paletteIconPath">The path to the picture associated with this edit control, shown in the
    ///   palette.</param>
    public HtmlVIPanelDocumentEditControlInfo(string uniqueId, Document document, Element rootElement,
      Func<Element> determineRootElement, string name, string paletteIdentifier, string largeImagePath,
      string mediumImagePath, string smallImagePath, string paletteIconPath)
      : base(uniqueId, document, rootElement, determineRootElement, name, paletteIdentifier, largeImagePath,
      mediumImagePath, smallImagePath, paletteIconPath)
    {
    }
  }
}

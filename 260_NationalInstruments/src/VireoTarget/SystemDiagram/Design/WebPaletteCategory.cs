/*
 * Declares the Web palette category, giving its display-name resource key, icon and weight through
 * attributes.
 */
using System.Xml.Linq;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.VireoTarget.SystemDiagram.Design;

[ExportPaletteCategory(typeof(WebPaletteCategory))]
[WithPaletteDisplayInfoMetadata(typeof(WebPaletteCategory),
    "WebPaletteCategory_WebPaletteDisplayName",
    PaletteIconPath = "pack://application:,,,/NationalInstruments.LabVIEW.VireoTarget;component/SystemDesigner/VireoBrowser/SystemDiagram/Palette/Images/PaletteCategory_Web_40x40.xml",
    Weight = 0.9)]
public class WebPaletteCategory : IPaletteCategoryExport
{
    /// <summary>
    /// XName.Get returns atomized names, so equal local name and namespace compare equal.
    /// </summary>
    public static readonly XName Name = XName.Get("WebPalette", "http://www.ni.com/SystemDesigner/VireoBrowser/SystemModel");
}

/*
 * Holds the designer's vector images as static lazy sources, each built by one helper from a file
 * name in a single image folder.
 */
using System.ComponentModel;
using NationalInstruments.MetaDiagram.Design;

namespace NationalInstruments.SharedResourceCollections.Design
{
  internal static class SharedResourceCollectionImages
  {
    public static readonly LazyVectorSource Toolbar = SharedResourceCollectionImages.CreateVectorSource("GResToolbar_96.xml");
    public static readonly LazyVectorSource EditorBackground = SharedResourceCollectionImages.CreateVectorSource("GResCardBG_96.xml");
    public static readonly LazyVectorSource CardBackground = SharedResourceCollectionImages.CreateVectorSource("CardSmallNormal_96.xml");
    public static readonly LazyVectorSource CardSelection = SharedResourceCollectionImages.CreateVectorSource("GResCardSelection_96.xml");
    public static readonly LazyVectorSource CardLine = SharedResourceCollectionImages.CreateVectorSource("CardLine_96.xml");
    public static readonly LazyVectorSource CardLock = SharedResourceCollectionImages.CreateVectorSource("Lock8x11_96.xml");
    public static readonly LazyVectorSource PaletteCategory = SharedResourceCollectionImages.CreateVectorSource("ResourcePaletteCategory_40x40.xml");

    /// <summary>
    /// Every source is resolved against this class's type and the same folder string, so the fields
    /// differ only by file name; this folder literal repeats PathPrefix.Value, and the two have to
    /// match for a path change to apply everywhere.
    /// </summary>
    private static LazyVectorSource CreateVectorSource(string name)
    {
      return new LazyVectorSource(typeof (SharedResourceCollectionImages), "SharedResourceCollections/Design/Images", name);
    }

    /// <summary>
    /// Exposes the image folder path as a constant while EditorBrowsable keeps it out of editor
    /// completion lists.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    internal static class PathPrefix
    {
      public const string Value = "SharedResourceCollections/Design/Images";
    }
  }
}

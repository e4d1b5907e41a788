/*
 * Defines the project element for a front panel's unplaced-items area, read from and written to a
 * "FrontPanelUnplacedItems" XML element. On creation its size mode is always reset to auto-size.
 * It answers service queries for itself and for localizable content, and passes every other query
 * to its base class.
 */
using NationalInstruments.Core;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
  public class FrontPanelUnplacedItems : DataItemPanelUnplacedItems
  {
      private const string ElementName = "FrontPanelUnplacedItems";

    public override System.Xml.Linq.XName XmlElementName => System.Xml.Linq.XName.Get(ElementName, "http://www.vendor.example/LabVIEW.VI");

    [XmlParserFactoryMethod(ElementName, "http://www.vendor.example/LabVIEW.VI")]
    public static FrontPanelUnplacedItems Create(IElementCreateInfo elementCreateInfo)
    {
      var result = new FrontPanelUnplacedItems();
      result.Initialize(elementCreateInfo);
      // Runs after Initialize, so it replaces any size mode loaded from the file with AutoSize.
      result.PanelSizeMode = PanelSizeMode.AutoSize; // Overwrite old value
      return result;
    }

    /// <summary>
    /// Tries in order: the element itself if it implements T, then the shared localizable-content
    /// service, then the base lookup.
    /// </summary>
    public override QueryResult<T> QueryService<T>()
    {
      if (this is T typedThis)
      {
        return new QueryResult<T>(typedThis);
      }
      if (typeof (T) == typeof (ILocalizableContentService))
      { 
        return new QueryResult<T>(_localizableContentService as T);
      }
      
      return base.QueryService<T>();
    }
    
    /// <summary>
    /// One static instance is shared by all items; its lambda returns "Panel" for any element.
    /// </summary>
    private static readonly ILocalizableContentService _localizableContentService =
      new ElementLocalizableContentService(e => "Panel");

  }
}

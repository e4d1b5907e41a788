/*
 * Stores a skin name as persisted content under a "FrontPanelSkin" XML element and finds the skin
 * attached to a project's root envoy. Parsing goes through Create, which builds an empty instance
 * and then lets Initialize fill it from the element data. The SkinName setter and the static
 * "Name" dynamic property share one backing field, so both routes raise the same change
 * notification.
 */
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
  public  class FrontPanelSkin : Content
  {
    private const string ElementName = "FrontPanelSkin";
    
    private string _skinName;
    
    public string SkinName
    {
      get { return _skinName; }
      set
      {
        // The equality check means assigning the same name again enlists no property change in the
        // transaction.
        if (_skinName != value)
        {
          _skinName = value;
          TransactionRecruiter.EnlistPropertyChanged(this, "SkinName");
        }
      }
    }

    public FrontPanelSkin()
    {
    }

    public FrontPanelSkin(string skinName)
    {
      SkinName = skinName;
    }

    [XmlParserFactoryMethod(ElementName, "http://www.vendor.example/LabVIEW.VI")]
    public static FrontPanelSkin Create(IElementCreateInfo elementCreateInfo)
    {
      var result = new FrontPanelSkin();
      result.Initialize(elementCreateInfo);
      return result;
    }

    public override XName XmlElementName
    {
      get { return XName.Get(ElementName, "http://www.vendor.example/LabVIEW.VI"); }
    }

    /// <summary>
    /// Walks element → project → root envoy and returns the first FrontPanelSkin among its
    /// components. It returns null if there is no project, no root envoy, or no such component.
    /// </summary>
    public static FrontPanelSkin GetFrontPanelSkin(Element element)
    {
      var project = Project.GetProject(element);
      if (project != null)
      {
        var rootEnvoy = project.EnvoyManagerRootEnvoy;
        if (rootEnvoy != null)
        {
          return rootEnvoy.Components.OfType<FrontPanelSkin>().FirstOrDefault();
        }
      }
      return null;
    }

    /// <summary>
    /// Published under the name "Name". Reads and writes go through SkinName, so a write from the
    /// property system also enlists a change. The incoming object is cast to string.
    /// </summary>
    public static readonly PropertySymbol SkinNamePropertySymbol =
    ExposeStaticProperty("Name", (FrontPanelSkin obj) => obj.SkinName, (obj, value) => obj.SkinName = (string)value, PropertySerializers.StringSerializer);
  }
}

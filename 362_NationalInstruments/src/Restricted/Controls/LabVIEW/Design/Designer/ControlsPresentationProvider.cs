/*
 * Exported resource provider for the panel document editor. It loads Designer/PresentationMap.xaml
 * under a fixed resource id. After loading, it adds three type-asset providers, each keyed by a
 * "TypeAsset:" string and given an icon, a display name and a palette resource.
 */
namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer
{
  [NationalInstruments.Shell.ExportProvidePresentationResourcesAttribute("NationalInstruments.PanelCommon.Design.PanelDocumentEditControl")]
  public class ControlsPresentationProvider : NationalInstruments.Shell.PresentationResourceProvider
  {
    private static readonly System.Guid _resourceId = new System.Guid("{3425ECC1-E788-4317-9D7B-D9E8A2C7AB3F}");

    public ControlsPresentationProvider()
      : base("Designer/PresentationMap.xaml", _resourceId)
    {
    }

    protected override void OnResourcesLoaded(System.Windows.ResourceDictionary dictionary)
    {
      base.OnResourcesLoaded(dictionary);
      // ResourceDictionary.Add throws if a key is already present, so none of these keys may also
      // appear in the loaded map.
      dictionary.Add(
        "TypeAsset:Queue",
        new OpaqueRefnumTypeAssetProvider(GetType(), "Resources/FrontPanel/OpaqueRefnumIcon_Queue_40x40.xml", "Queue Reference", "Resources/FrontPanel/OpaqueRefnumPalette_Queue"));
      dictionary.Add(
        "TypeAsset:IONameInterface:IFPGAReferenceDataType",
        new OpaqueRefnumTypeAssetProvider(GetType(), "Resources/FrontPanel/OpaqueRefnumIcon_FPGA_40x40.xml", "FPGA Reference", "Resources/FrontPanel/OpaqueRefnumPalette_FPGA"));
      dictionary.Add(
        "TypeAsset:Reference:niUSRP",
        new OpaqueRefnumTypeAssetProvider(GetType(), "Resources/FrontPanel/OpaqueRefnumIcon_USRP_40x40.xml", "USRP Session", "Resources/FrontPanel/OpaqueRefnumPalette_USRP"));
    }
  }
}

using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.VireoTarget.SystemModel;

namespace NationalInstruments.VireoTarget.SystemDiagram.Design
{
   /// <summary>
   /// Display information for the Vireo module.
   /// </summary>
   [ExportDisplayInfo(typeof(VireoModuleDisplayInfo), typeof(VireoModuleCatalogItem),
      DisplayNameResourceKey = "WebModuleDisplayName",
      PaletteIconPath = "pack://application:,,,/NationalInstruments.LabVIEW.VireoTarget;component/SystemDesigner/VireoBrowser/SystemDiagram/Palette/Images/Palette_WebApplications_40x40.xml",
      PartsViewIconPath = "pack://application:,,,/NationalInstruments.LabVIEW.VireoTarget;component/SystemDesigner/VireoBrowser/SystemDiagram/Palette/Images/PartsView_WebApplications_40x40.xml",
      IconViewIconPath = "pack://application:,,,/NationalInstruments.LabVIEW.VireoTarget;component/SystemDesigner/VireoBrowser/SystemDiagram/Palette/Images/IconView_WebApplications_160x160.xml",
      Weight = 0.2)]
   public class VireoModuleDisplayInfo : DisplayInfoExport<NotInPaletteCategory>
   {
   }
}

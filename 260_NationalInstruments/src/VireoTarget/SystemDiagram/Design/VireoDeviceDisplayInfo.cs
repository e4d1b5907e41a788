/*
 * Registers display information for the Vireo device catalog item in the system diagram palette,
 * under WebPaletteCategory. The class has no members; the attribute supplies everything: a
 * resource key for the name, icon URIs and a weight.
 */
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.VireoTarget.SystemModel;

namespace NationalInstruments.VireoTarget.SystemDiagram.Design
{
	/// <summary>
	/// WebServerTargetDisplayName matches a key in LocalizedStrings, so the name is looked up
	/// there.
	/// </summary>
	[NationalInstruments.SystemDiagram.SourceModel.ExportDisplayInfo(typeof(VireoDeviceDisplayInfo), typeof(VireoDeviceCatalogItem), DisplayNameResourceKey = "WebServerTargetDisplayName", PaletteIconPath = "pack://application:,,,/NationalInstruments.LabVIEW.VireoTarget;component/SystemDesigner/VireoBrowser/SystemDiagram/Palette/Images/Palette_WebServer_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.LabVIEW.VireoTarget;component/SystemDesigner/VireoBrowser/SystemDiagram/Palette/Images/PartsView_WebServer_24x24.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.LabVIEW.VireoTarget;component/SystemDesigner/VireoBrowser/SystemDiagram/Palette/Images/IconView_WebServer_160x160.xml", Weight = 0.5)]
	public class VireoDeviceDisplayInfo : DisplayInfoExport<WebPaletteCategory>
	{
	}
}

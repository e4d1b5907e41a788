using NationalInstruments.SystemDiagram.SourceModel;
using System.Xml.Linq;

namespace NationalInstruments.SystemDiagram.Design
{
	/// <summary>
	/// This class defines the Desktop Frequency Counters category in the palette
	/// </summary>
	[ExportPaletteCategory(typeof(DesktopFrequencyCountersPaletteCategory))]
	[WithPaletteDisplayInfoMetadata(typeof(DesktopFrequencyCountersPaletteCategory), "SDPalette_Frequency_Counters", ParentCategory = typeof(DesktopElectronicTestAndInstrumentationPaletteCategory),
		PaletteIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/FrequencyCountersPaletteCategory_40x40.xml", Weight = 0.255)]
	public class DesktopFrequencyCountersPaletteCategory : IPaletteCategoryExport
	{
		/// <summary>
		/// The namespace-qualified name for this category.
		/// </summary>
		public static readonly XName Name = XName.Get("FrequencyCounters", "http://www.ni.com/SystemDesigner/Desktop");
	}

	/// <summary>
	/// This class defines the PXI Frequency Counters category in the palette
	/// </summary>
	[ExportPaletteCategory(typeof(PxiFrequencyCountersPaletteCategory))]
	[WithPaletteDisplayInfoMetadata(typeof(PxiFrequencyCountersPaletteCategory), "SDPalette_Frequency_Counters", ParentCategory = typeof(PxiElectronicTestAndInstrumentationPaletteCategory),
		PaletteIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/FrequencyCountersPaletteCategory_40x40.xml", Weight = 0.835)]
	public class PxiFrequencyCountersPaletteCategory : IPaletteCategoryExport
	{
		/// <summary>
		/// The namespace-qualified name for this category.
		/// </summary>
		public static readonly XName Name = XName.Get("FrequencyCounters", "http://www.ni.com/SystemDesigner/Pxi");
	}
}

/*
 * Registers display metadata for seventeen switch-module catalog entries, one class per model,
 * each tied through ICatalogMetadataAddendum<T> to its own catalog item type. All of the
 * information sits in four attributes per class: one adds the class to the catalog, one places it
 * in a palette category with a name key and a numeric weight, one gives icon paths for the search,
 * parts and icon views, and one gives a context-help key. The first seven classes use
 * PxiRFAndMicrowaveSwitchesPaletteCategory and the last ten use PxiSwitchesPaletteCategory.
 * Weights rise by 0.001 per class in file order, from 0.028 to 0.044. The classes have no fields
 * and no logic, so there is no shared state and no call order to respect.
 */
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.Switch.SystemDesign.SystemModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;

#region NI_PXI_2549
namespace NationalInstruments.Switch.SystemDesign.SystemDiagram
{
	/// <summary>
	/// Every later block copies this pattern. The typeof argument in the first two attributes, the
	/// "NI_PXI_2549" name key, the "PXI-2549" help key and the interface's generic argument all
	/// name the same model, so a copied block needs all of them changed together. At 0.028, this
	/// block has the lowest weight in the file.
	/// </summary>
	[AddMetadataToCatalog(typeof(NIPXI2549DisplayInfo))]
	[WithPaletteDisplayInfoMetadata(typeof(NIPXI2549DisplayInfo), "NI_PXI_2549", ParentCategory = typeof(PxiRFAndMicrowaveSwitchesPaletteCategory), Weight = 0.028, SmallIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml")]
	[WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_24x24.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml")]
	[WithContextHelpMetadata("PXI-2549", "Model")]
	public class NIPXI2549DisplayInfo : ICatalogMetadataAddendum<NIPXI2549CatalogItem>
	{
		/// <summary>
		/// The constructor is public, takes no parameters and has an empty body. The class has no
		/// fields, so every instance is identical and carries only its type and attributes.
		/// </summary>
		public NIPXI2549DisplayInfo()
		{
		}
	}
}
#endregion

#region NI_PXI_2554
namespace NationalInstruments.Switch.SystemDesign.SystemDiagram
{
	/// <summary>
	/// Weight 0.029 is 0.028 plus one step of 0.001, right after the 2549 entry, under the same RF
	/// and microwave category. The icon URIs use the pack application scheme, so they point at
	/// resources in the assembly named before ";component". Every block points at the same three
	/// XML files, so editing or moving one of them changes all seventeen entries.
	/// </summary>
	[AddMetadataToCatalog(typeof(NIPXI2554DisplayInfo))]
	[WithPaletteDisplayInfoMetadata(typeof(NIPXI2554DisplayInfo), "NI_PXI_2554", ParentCategory = typeof(PxiRFAndMicrowaveSwitchesPaletteCategory), Weight = 0.029, SmallIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml")]
	[WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_24x24.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml")]
	[WithContextHelpMetadata("PXI-2554", "Model")]
	public class NIPXI2554DisplayInfo : ICatalogMetadataAddendum<NIPXI2554CatalogItem>
	{
		/// <summary>
		/// This constructor could be removed: C# would then supply a public parameterless
		/// constructor that behaves the same way.
		/// </summary>
		public NIPXI2554DisplayInfo()
		{
		}
	}
}
#endregion

#region NI_PXI_2555
namespace NationalInstruments.Switch.SystemDesign.SystemDiagram
{
	/// <summary>
	/// Icon sizes are assigned the same way in every block. The small palette icon uses the 16x16
	/// file, the palette, search and icon views use the 40x40 file, and only the parts view uses
	/// the 24x24 file. Weight here is 0.030, the third step.
	/// </summary>
	[AddMetadataToCatalog(typeof(NIPXI2555DisplayInfo))]
	[WithPaletteDisplayInfoMetadata(typeof(NIPXI2555DisplayInfo), "NI_PXI_2555", ParentCategory = typeof(PxiRFAndMicrowaveSwitchesPaletteCategory), Weight = 0.030, SmallIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml")]
	[WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_24x24.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml")]
	[WithContextHelpMetadata("PXI-2555", "Model")]
	public class NIPXI2555DisplayInfo : ICatalogMetadataAddendum<NIPXI2555CatalogItem>
	{
		/// <summary>
		/// Same empty constructor as the blocks above. Nothing else in the class runs when an
		/// instance is created.
		/// </summary>
		public NIPXI2555DisplayInfo()
		{
		}
	}
}
#endregion

#region NI_PXI_2556
namespace NationalInstruments.Switch.SystemDesign.SystemDiagram
{
	/// <summary>
	/// The help attribute takes two strings. The first, "PXI-2556", varies per block, while the
	/// second is the literal "Model" in every block of this file. Weight 0.031 continues the
	/// sequence.
	/// </summary>
	[AddMetadataToCatalog(typeof(NIPXI2556DisplayInfo))]
	[WithPaletteDisplayInfoMetadata(typeof(NIPXI2556DisplayInfo), "NI_PXI_2556", ParentCategory = typeof(PxiRFAndMicrowaveSwitchesPaletteCategory), Weight = 0.031, SmallIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml")]
	[WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_24x24.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml")]
	[WithContextHelpMetadata("PXI-2556", "Model")]
	public class NIPXI2556DisplayInfo : ICatalogMetadataAddendum<NIPXI2556CatalogItem>
	{
		/// <summary>
		/// This class has no instance state, so two instances of it cannot differ.
		/// </summary>
		public NIPXI2556DisplayInfo()
		{
		}
	}
}
#endregion

#region NI_PXI_2557
namespace NationalInstruments.Switch.SystemDesign.SystemDiagram
{
	/// <summary>
	/// Weight 0.032: the 2557 entry is the fifth in file order, so the weight is 0.028 + 4 × 0.001.
	/// It stays in the RF and microwave category like the four entries before it.
	/// </summary>
	[AddMetadataToCatalog(typeof(NIPXI2557DisplayInfo))]
	[WithPaletteDisplayInfoMetadata(typeof(NIPXI2557DisplayInfo), "NI_PXI_2557", ParentCategory = typeof(PxiRFAndMicrowaveSwitchesPaletteCategory), Weight = 0.032, SmallIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml")]
	[WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_24x24.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml")]
	[WithContextHelpMetadata("PXI-2557", "Model")]
	public class NIPXI2557DisplayInfo : ICatalogMetadataAddendum<NIPXI2557CatalogItem>
	{
		/// <summary>
		/// Another empty parameterless constructor. Any code that creates this class gets an object
		/// with no data beyond its type and attributes.
		/// </summary>
		public NIPXI2557DisplayInfo()
		{
		}
	}
}
#endregion

#region NI_PXI_2558
namespace NationalInstruments.Switch.SystemDesign.SystemDiagram
{
	/// <summary>
	/// Weight 0.033 and the "NI_PXI_2558" key. Only the model number in the four names and the
	/// weight change from the previous block; the category and all five icon paths are unchanged.
	/// </summary>
	[AddMetadataToCatalog(typeof(NIPXI2558DisplayInfo))]
	[WithPaletteDisplayInfoMetadata(typeof(NIPXI2558DisplayInfo), "NI_PXI_2558", ParentCategory = typeof(PxiRFAndMicrowaveSwitchesPaletteCategory), Weight = 0.033, SmallIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml")]
	[WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_24x24.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml")]
	[WithContextHelpMetadata("PXI-2558", "Model")]
	public class NIPXI2558DisplayInfo : ICatalogMetadataAddendum<NIPXI2558CatalogItem>
	{
		/// <summary>
		/// The body is empty, the same as in every other class in the file.
		/// </summary>
		public NIPXI2558DisplayInfo()
		{
		}
	}
}
#endregion

#region NI_PXI_2559
namespace NationalInstruments.Switch.SystemDesign.SystemDiagram
{
	/// <summary>
	/// This is the last of the seven entries under PxiRFAndMicrowaveSwitchesPaletteCategory, with
	/// weight 0.034. The next block changes the parent category, but the weight sequence carries on
	/// to 0.035, so weights do not restart for each category.
	/// </summary>
	[AddMetadataToCatalog(typeof(NIPXI2559DisplayInfo))]
	[WithPaletteDisplayInfoMetadata(typeof(NIPXI2559DisplayInfo), "NI_PXI_2559", ParentCategory = typeof(PxiRFAndMicrowaveSwitchesPaletteCategory), Weight = 0.034, SmallIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml")]
	[WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_24x24.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml")]
	[WithContextHelpMetadata("PXI-2559", "Model")]
	public class NIPXI2559DisplayInfo : ICatalogMetadataAddendum<NIPXI2559CatalogItem>
	{
		/// <summary>
		/// Nothing is initialized here; the class has no fields to set.
		/// </summary>
		public NIPXI2559DisplayInfo()
		{
		}
	}
}
#endregion

#region NI_PXI_2564
namespace NationalInstruments.Switch.SystemDesign.SystemDiagram
{
	/// <summary>
	/// This is the first block under PxiSwitchesPaletteCategory. It is the only attribute value,
	/// apart from the model number and weight, that differs from the block above. Weight 0.035
	/// follows 0.034 directly, so the weights stay distinct across the category boundary.
	/// </summary>
	[AddMetadataToCatalog(typeof(NIPXI2564DisplayInfo))]
	[WithPaletteDisplayInfoMetadata(typeof(NIPXI2564DisplayInfo), "NI_PXI_2564", ParentCategory = typeof(PxiSwitchesPaletteCategory), Weight = 0.035, SmallIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml")]
	[WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_24x24.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml")]
	[WithContextHelpMetadata("PXI-2564", "Model")]
	public class NIPXI2564DisplayInfo : ICatalogMetadataAddendum<NIPXI2564CatalogItem>
	{
		/// <summary>
		/// This empty constructor matches the others, so all classes can be created the same way,
		/// with no arguments.
		/// </summary>
		public NIPXI2564DisplayInfo()
		{
		}
	}
}
#endregion

#region NI_PXI_2565
namespace NationalInstruments.Switch.SystemDesign.SystemDiagram
{
	/// <summary>
	/// Weight 0.036 under the general switches category. As the second block there, its weight sits
	/// one step above the 2564 entry's 0.035.
	/// </summary>
	[AddMetadataToCatalog(typeof(NIPXI2565DisplayInfo))]
	[WithPaletteDisplayInfoMetadata(typeof(NIPXI2565DisplayInfo), "NI_PXI_2565", ParentCategory = typeof(PxiSwitchesPaletteCategory), Weight = 0.036, SmallIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml")]
	[WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_24x24.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml")]
	[WithContextHelpMetadata("PXI-2565", "Model")]
	public class NIPXI2565DisplayInfo : ICatalogMetadataAddendum<NIPXI2565CatalogItem>
	{
		/// <summary>
		/// This one is also empty, with no parameters and no fields.
		/// </summary>
		public NIPXI2565DisplayInfo()
		{
		}
	}
}
#endregion

#region NI_PXI_2566
namespace NationalInstruments.Switch.SystemDesign.SystemDiagram
{
	/// <summary>
	/// For the 2566 entry, the name key "NI_PXI_2566", the help key "PXI-2566" and the typeof
	/// arguments all use the same model number. Weight is 0.037.
	/// </summary>
	[AddMetadataToCatalog(typeof(NIPXI2566DisplayInfo))]
	[WithPaletteDisplayInfoMetadata(typeof(NIPXI2566DisplayInfo), "NI_PXI_2566", ParentCategory = typeof(PxiSwitchesPaletteCategory), Weight = 0.037, SmallIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml")]
	[WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_24x24.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml")]
	[WithContextHelpMetadata("PXI-2566", "Model")]
	public class NIPXI2566DisplayInfo : ICatalogMetadataAddendum<NIPXI2566CatalogItem>
	{
		/// <summary>
		/// Same trivial constructor; it does no work.
		/// </summary>
		public NIPXI2566DisplayInfo()
		{
		}
	}
}
#endregion

#region NI_PXI_2567
namespace NationalInstruments.Switch.SystemDesign.SystemDiagram
{
	/// <summary>
	/// Weight 0.038, the twelfth value in file order: 0.028 + 11 × 0.001. This block uses the same
	/// icon files and category as its neighbours.
	/// </summary>
	[AddMetadataToCatalog(typeof(NIPXI2567DisplayInfo))]
	[WithPaletteDisplayInfoMetadata(typeof(NIPXI2567DisplayInfo), "NI_PXI_2567", ParentCategory = typeof(PxiSwitchesPaletteCategory), Weight = 0.038, SmallIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml")]
	[WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_24x24.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml")]
	[WithContextHelpMetadata("PXI-2567", "Model")]
	public class NIPXI2567DisplayInfo : ICatalogMetadataAddendum<NIPXI2567CatalogItem>
	{
		/// <summary>
		/// Creating this class has no side effects. It is a plain object whose meaning comes only
		/// from the attributes on its type.
		/// </summary>
		public NIPXI2567DisplayInfo()
		{
		}
	}
}
#endregion

#region NI_PXI_2568
namespace NationalInstruments.Switch.SystemDesign.SystemDiagram
{
	/// <summary>
	/// Weight 0.039 for the 2568 entry. Its interface argument, NIPXI2568CatalogItem, names the
	/// catalog item type this display information belongs to.
	/// </summary>
	[AddMetadataToCatalog(typeof(NIPXI2568DisplayInfo))]
	[WithPaletteDisplayInfoMetadata(typeof(NIPXI2568DisplayInfo), "NI_PXI_2568", ParentCategory = typeof(PxiSwitchesPaletteCategory), Weight = 0.039, SmallIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml")]
	[WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_24x24.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml")]
	[WithContextHelpMetadata("PXI-2568", "Model")]
	public class NIPXI2568DisplayInfo : ICatalogMetadataAddendum<NIPXI2568CatalogItem>
	{
		/// <summary>
		/// The body is empty, as in every block of the file.
		/// </summary>
		public NIPXI2568DisplayInfo()
		{
		}
	}
}
#endregion

#region NI_PXI_2569
namespace NationalInstruments.Switch.SystemDesign.SystemDiagram
{
	/// <summary>
	/// 0.040 is the same value as 0.04. The trailing zero only keeps three decimal places, like the
	/// weights around it.
	/// </summary>
	[AddMetadataToCatalog(typeof(NIPXI2569DisplayInfo))]
	[WithPaletteDisplayInfoMetadata(typeof(NIPXI2569DisplayInfo), "NI_PXI_2569", ParentCategory = typeof(PxiSwitchesPaletteCategory), Weight = 0.040, SmallIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml")]
	[WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_24x24.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml")]
	[WithContextHelpMetadata("PXI-2569", "Model")]
	public class NIPXI2569DisplayInfo : ICatalogMetadataAddendum<NIPXI2569CatalogItem>
	{
		/// <summary>
		/// No state and no setup, the same as the classes above.
		/// </summary>
		public NIPXI2569DisplayInfo()
		{
		}
	}
}
#endregion

#region NI_PXI_2570
namespace NationalInstruments.Switch.SystemDesign.SystemDiagram
{
	/// <summary>
	/// Weight 0.041 for the 2570 entry, still under PxiSwitchesPaletteCategory, with the usual name
	/// and help keys for this model.
	/// </summary>
	[AddMetadataToCatalog(typeof(NIPXI2570DisplayInfo))]
	[WithPaletteDisplayInfoMetadata(typeof(NIPXI2570DisplayInfo), "NI_PXI_2570", ParentCategory = typeof(PxiSwitchesPaletteCategory), Weight = 0.041, SmallIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml")]
	[WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_24x24.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml")]
	[WithContextHelpMetadata("PXI-2570", "Model")]
	public class NIPXI2570DisplayInfo : ICatalogMetadataAddendum<NIPXI2570CatalogItem>
	{
		/// <summary>
		/// Empty constructor; this class has nothing to initialize.
		/// </summary>
		public NIPXI2570DisplayInfo()
		{
		}
	}
}
#endregion

#region NI_PXI_2571
namespace NationalInstruments.Switch.SystemDesign.SystemDiagram
{
	/// <summary>
	/// Weight 0.042. Model numbers jump from 2571 to 2575 in the next block, but the weights do not
	/// skip a step, so the gap in model numbers leaves no gap in weights.
	/// </summary>
	[AddMetadataToCatalog(typeof(NIPXI2571DisplayInfo))]
	[WithPaletteDisplayInfoMetadata(typeof(NIPXI2571DisplayInfo), "NI_PXI_2571", ParentCategory = typeof(PxiSwitchesPaletteCategory), Weight = 0.042, SmallIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml")]
	[WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_24x24.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml")]
	[WithContextHelpMetadata("PXI-2571", "Model")]
	public class NIPXI2571DisplayInfo : ICatalogMetadataAddendum<NIPXI2571CatalogItem>
	{
		/// <summary>
		/// Same empty parameterless constructor as the rest.
		/// </summary>
		public NIPXI2571DisplayInfo()
		{
		}
	}
}
#endregion

#region NI_PXI_2575
namespace NationalInstruments.Switch.SystemDesign.SystemDiagram
{
	/// <summary>
	/// The 2575 entry takes weight 0.043, one step above the 2571 entry even though the model
	/// numbers are four apart.
	/// </summary>
	[AddMetadataToCatalog(typeof(NIPXI2575DisplayInfo))]
	[WithPaletteDisplayInfoMetadata(typeof(NIPXI2575DisplayInfo), "NI_PXI_2575", ParentCategory = typeof(PxiSwitchesPaletteCategory), Weight = 0.043, SmallIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml")]
	[WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_24x24.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml")]
	[WithContextHelpMetadata("PXI-2575", "Model")]
	public class NIPXI2575DisplayInfo : ICatalogMetadataAddendum<NIPXI2575CatalogItem>
	{
		/// <summary>
		/// Nothing runs here beyond creating the object.
		/// </summary>
		public NIPXI2575DisplayInfo()
		{
		}
	}
}
#endregion

#region NI_PXI_2576
namespace NationalInstruments.Switch.SystemDesign.SystemDiagram
{
	/// <summary>
	/// This block has the highest weight in the file: 0.028 + 16 × 0.001 = 0.044. A new entry added
	/// after it would take 0.045 to keep the steady step and stay distinct from every existing
	/// weight.
	/// </summary>
	[AddMetadataToCatalog(typeof(NIPXI2576DisplayInfo))]
	[WithPaletteDisplayInfoMetadata(typeof(NIPXI2576DisplayInfo), "NI_PXI_2576", ParentCategory = typeof(PxiSwitchesPaletteCategory), Weight = 0.044, SmallIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml")]
	[WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_24x24.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml")]
	[WithContextHelpMetadata("PXI-2576", "Model")]
	public class NIPXI2576DisplayInfo : ICatalogMetadataAddendum<NIPXI2576CatalogItem>
	{
		/// <summary>
		/// The last class's constructor is empty like all the others; the class exists only to
		/// carry its attributes and interface.
		/// </summary>
		public NIPXI2576DisplayInfo()
		{
		}
	}
}
#endregion

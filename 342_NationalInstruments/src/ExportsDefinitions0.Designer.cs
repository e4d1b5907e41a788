using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;

internal static partial class ExportsDefinitions0
{
	internal static IEnumerable<ExportDefinition> CreateMultifunctionReconfigurableIOCategoryExports(ComposablePartDefinition partDefinition)
	{
		ExportDefinition[] array = new ExportDefinition[1];
		array[0] = CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
			"ContractName",
			"NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport",
			"Metadata",
			new Dictionary<string, object>(16)
			{
				{
					"ExpandedItemName",
					"{http://www.ni.com/SystemDesigner/Desktop}MultifunctionReconfigurableIO"
				},
				{
					"ErrorMessage",
					null
				},
				{
					"PaletteIconPath",
					new string[]
					{
						null
					}
				},
				{
					"SmallIconPath",
					new string[]
					{
						null
					}
				},
				{
					"BackgroundImagePath",
					new string[]
					{
						null
					}
				},
				{
					"Weight",
					new double[1]
				},
				{
					"TooltipResourceKey",
					new string[]
					{
						null
					}
				},
				{
					"ShortNameResourceKey",
					new string[]
					{
						null
					}
				},
				{
					"SynonymResourceKeys",
					new IEnumerable<string>[]
					{
						new string[0]
					}
				},
				{
					"ParentCategory",
					new Type[]
					{
						null
					}
				},
				{
					"ParentCategories",
					new IEnumerable<Type>[]
					{
						new Type[0]
					}
				},
				{
					"Keys",
					new IEnumerable<string>[]
					{
						new string[5]
						{
							"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType",
							"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName",
							"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories",
							"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath",
							"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight"
						}
					}
				},
				{
					"Types",
					new IEnumerable<Type>[]
					{
						new Type[5]
						{
							typeof(string),
							typeof(string),
							typeof(string[]),
							typeof(string),
							typeof(double)
						}
					}
				},
				{
					"SerializedValues",
					new IEnumerable<string>[]
					{
						new string[5]
						{
							"NationalInstruments.SystemDiagram.Design.DesktopMultifunctionReconfigurableIOPaletteCategory, NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null",
							"SDPalette_Multifunction_Reconfigurable_I_O",
							"{http://www.ni.com/SystemDesigner/Desktop}DataAcquisitionAndControl",
							"pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/MultifunctionReconfigurableIOPaletteCategory_40x40.xml",
							"0.233"
						}
					}
				},
				{
					"MetadataErrorMessages",
					new string[1]
					{
						""
					}
				},
				{
					"ExportTypeIdentity",
					"NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport"
				}
			},
			"Accessors",
			33555838));
		return array;
	}

	internal static IEnumerable<ExportDefinition> CreateAnalogIOCategoryExports(ComposablePartDefinition partDefinition)
	{
		ExportDefinition[] array = new ExportDefinition[1];
		array[0] = CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
			"ContractName",
			"NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport",
			"Metadata",
			new Dictionary<string, object>(16)
			{
				{
					"ExpandedItemName",
					"{http://www.ni.com/SystemDesigner/Desktop}AnalogIO"
				},
				{
					"ErrorMessage",
					null
				},
				{
					"PaletteIconPath",
					new string[]
					{
						null
					}
				},
				{
					"SmallIconPath",
					new string[]
					{
						null
					}
				},
				{
					"BackgroundImagePath",
					new string[]
					{
						null
					}
				},
				{
					"Weight",
					new double[1]
				},
				{
					"TooltipResourceKey",
					new string[]
					{
						null
					}
				},
				{
					"ShortNameResourceKey",
					new string[]
					{
						null
					}
				},
				{
					"SynonymResourceKeys",
					new IEnumerable<string>[]
					{
						new string[0]
					}
				},
				{
					"ParentCategory",
					new Type[]
					{
						null
					}
				},
				{
					"ParentCategories",
					new IEnumerable<Type>[]
					{
						new Type[0]
					}
				},
				{
					"Keys",
					new IEnumerable<string>[]
					{
						new string[5]
						{
							"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType",
							"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName",
							"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories",
							"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath",
							"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight"
						}
					}
				},
				{
					"Types",
					new IEnumerable<Type>[]
					{
						new Type[5]
						{
							typeof(string),
							typeof(string),
							typeof(string[]),
							typeof(string),
							typeof(double)
						}
					}
				},
				{
					"SerializedValues",
					new IEnumerable<string>[]
					{
						new string[5]
						{
							"NationalInstruments.SystemDiagram.Design.DesktopAnalogIOPaletteCategory, NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null",
							"SDPalette_Analog_I_O",
							"{http://www.ni.com/SystemDesigner/Desktop}DataAcquisitionAndControl",
							"pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/AnalogIOPaletteCategory_40x40.xml",
							"0.234"
						}
					}
				},
				{
					"MetadataErrorMessages",
					new string[1]
					{
						""
					}
				},
				{
					"ExportTypeIdentity",
					"NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport"
				}
			},
			"Accessors",
			33555839));
		return array;
	}

	internal static IEnumerable<ExportDefinition> CreateCurrentCategoryExports(ComposablePartDefinition partDefinition)
	{
		ExportDefinition[] array = new ExportDefinition[1];
		array[0] = CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
			"ContractName",
			"NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport",
			"Metadata",
			new Dictionary<string, object>(16)
			{
				{
					"ExpandedItemName",
					"{http://www.ni.com/SystemDesigner/Desktop}Current"
				},
				{
					"ErrorMessage",
					null
				},
				{
					"PaletteIconPath",
					new string[]
					{
						null
					}
				},
				{
					"SmallIconPath",
					new string[]
					{
						null
					}
				},
				{
					"BackgroundImagePath",
					new string[]
					{
						null
					}
				},
				{
					"Weight",
					new double[1]
				},
				{
					"TooltipResourceKey",
					new string[]
					{
						null
					}
				},
				{
					"ShortNameResourceKey",
					new string[]
					{
						null
					}
				},
				{
					"SynonymResourceKeys",
					new IEnumerable<string>[]
					{
						new string[0]
					}
				},
				{
					"ParentCategory",
					new Type[]
					{
						null
					}
				},
				{
					"ParentCategories",
					new IEnumerable<Type>[]
					{
						new Type[0]
					}
				},
				{
					"Keys",
					new IEnumerable<string>[]
					{
						new string[5]
						{
							"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType",
							"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName",
							"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories",
							"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath",
							"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight"
						}
					}
				},
				{
					"Types",
					new IEnumerable<Type>[]
					{
						new Type[5]
						{
							typeof(string),
							typeof(string),
							typeof(string[]),
							typeof(string),
							typeof(double)
						}
					}
				},
				{
					"SerializedValues",
					new IEnumerable<string>[]
					{
						new string[5]
						{
							"NationalInstruments.SystemDiagram.Design.DesktopCurrentPaletteCategory, NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null",
							"SDPalette_Current",
							"{http://www.ni.com/SystemDesigner/Desktop}AnalogIO",
							"pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/CurrentPaletteCategory_40x40.xml",
							"0.2341"
						}
					}
				},
				{
					"MetadataErrorMessages",
					new string[1]
					{
						""
					}
				},
				{
					"ExportTypeIdentity",
					"NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport"
				}
			},
			"Accessors",
			33555840));
		return array;
	}

	internal static IEnumerable<ExportDefinition> CreateSoundAndVibrationCategoryExports(ComposablePartDefinition partDefinition)
	{
		ExportDefinition[] array = new ExportDefinition[1];
		array[0] = CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
			"ContractName",
			"NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport",
			"Metadata",
			new Dictionary<string, object>(16)
			{
				{
					"ExpandedItemName",
					"{http://www.ni.com/SystemDesigner/Desktop}SoundAndVibration"
				},
				{
					"ErrorMessage",
					null
				},
				{
					"PaletteIconPath",
					new string[]
					{
						null
					}
				},
				{
					"SmallIconPath",
					new string[]
					{
						null
					}
				},
				{
					"BackgroundImagePath",
					new string[]
					{
						null
					}
				},
				{
					"Weight",
					new double[1]
				},
				{
					"TooltipResourceKey",
					new string[]
					{
						null
					}
				},
				{
					"ShortNameResourceKey",
					new string[]
					{
						null
					}
				},
				{
					"SynonymResourceKeys",
					new IEnumerable<string>[]
					{
						new string[0]
					}
				},
				{
					"ParentCategory",
					new Type[]
					{
						null
					}
				},
				{
					"ParentCategories",
					new IEnumerable<Type>[]
					{
						new Type[0]
					}
				},
				{
					"Keys",
					new IEnumerable<string>[]
					{
						new string[5]
						{
							"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType",
							"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName",
							"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories",
							"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath",
							"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight"
						}
					}
				},
				{
					"Types",
					new IEnumerable<Type>[]
					{
						new Type[5]
						{
							typeof(string),
							typeof(string),
							typeof(string[]),
							typeof(string),
							typeof(double)
						}
					}
				},
				{
					"SerializedValues",
					new IEnumerable<string>[]
					{
						new string[5]
						{
							"NationalInstruments.SystemDiagram.Design.DesktopSoundAndVibrationPaletteCategory, NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null",
							"SDPalette_Sound_and_Vibration",
							"{http://www.ni.com/SystemDesigner/Desktop}AnalogIO",
							"pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/SoundAndVibrationPaletteCategory_40x40.xml",
							"0.2342"
						}
					}
				},
				{
					"MetadataErrorMessages",
					new string[1]
					{
						""
					}
				},
				{
					"ExportTypeIdentity",
					"NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport"
				}
			},
			"Accessors",
			33555841));
		return array;
	}

	internal static IEnumerable<ExportDefinition> CreateStrainPressureAndForceCategoryExports(ComposablePartDefinition partDefinition)
	{
		ExportDefinition[] array = new ExportDefinition[1];
		array[0] = CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
			"ContractName",
			"NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport",
			"Metadata",
			new Dictionary<string, object>(16)
			{
				{
					"ExpandedItemName",
					"{http://www.ni.com/SystemDesigner/Desktop}StrainPressureAndForce"
				},
				{
					"ErrorMessage",
					null
				},
				{
					"PaletteIconPath",
					new string[]
					{
						null
					}
				},
				{
					"SmallIconPath",
					new string[]
					{
						null
					}
				},
				{
					"BackgroundImagePath",
					new string[]
					{
						null
					}
				},
				{
					"Weight",
					new double[1]
				},
				{
					"TooltipResourceKey",
					new string[]
					{
						null
					}
				},
				{
					"ShortNameResourceKey",
					new string[]
					{
						null
					}
				},
				{
					"SynonymResourceKeys",
					new IEnumerable<string>[]
					{
						new string[0]
					}
				},
				{
					"ParentCategory",
					new Type[]
					{
						null
					}
				},
				{
					"ParentCategories",
					new IEnumerable<Type>[]
					{
						new Type[0]
					}
				},
				{
					"Keys",
					new IEnumerable<string>[]
					{
						new string[5]
						{
							"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType",
							"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName",
							"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories",
							"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath",
							"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight"
						}
					}
				},
				{
					"Types",
					new IEnumerable<Type>[]
					{
						new Type[5]
						{
							typeof(string),
							typeof(string),
							typeof(string[]),
							typeof(string),
							typeof(double)
						}
					}
				},
				{
					"SerializedValues",
					new IEnumerable<string>[]
					{
						new string[5]
						{
							"NationalInstruments.SystemDiagram.Design.DesktopStrainPressureAndForcePaletteCategory, NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null",
							"SDPalette_Strain__Pressure_and_Force",
							"{http://www.ni.com/SystemDesigner/Desktop}AnalogIO",
							"pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/StrainPressureAndForcePaletteCategory_40x40.xml",
							"0.2343"
						}
					}
				},
				{
					"MetadataErrorMessages",
					new string[1]
					{
						""
					}
				},
				{
					"ExportTypeIdentity",
					"NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport"
				}
			},
			"Accessors",
			33555842));
		return array;
	}
}

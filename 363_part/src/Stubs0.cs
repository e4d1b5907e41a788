using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;
using System.Diagnostics.CodeAnalysis;

[GeneratedCode("NationalInstruments.Controls.Runtime.cache", "")]
internal static partial class ImportsDefinitions0
{
	internal static IEnumerable<ImportDefinition> sm(ComposablePartDefinition @as)
	{
		ImportDefinition[] result = new[]
		{
			CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.Composition.ICompositionHost",
				"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
				"Accessors", StandardDictionaryGeneratorStub.c(
					"0", StandardDictionaryGeneratorStub.c(
						"MetadataToken", 100664103,
						"Assembly", StandardDictionaryGeneratorStub.d(
							"Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\PanelRuntime\Distribution\NationalInstruments.PanelRuntime.dll",
							"TimeStamp", 637534776741562510L,
							"FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")),
					"1", StandardDictionaryGeneratorStub.c(
						"MetadataToken", 100664104,
						"Assembly", StandardDictionaryGeneratorStub.d(
							"Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\PanelRuntime\Distribution\NationalInstruments.PanelRuntime.dll",
							"TimeStamp", 637534776741562510L,
							"FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")))))
		};
		return result;
	}

	internal static IEnumerable<ImportDefinition> sn(ComposablePartDefinition @as)
	{
		ImportDefinition[] result = new[]
		{
			CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.Composition.ICompositionHost",
				"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
				"Accessors", StandardDictionaryGeneratorStub.c(
					"0", StandardDictionaryGeneratorStub.c(
						"MetadataToken", 100664103,
						"Assembly", StandardDictionaryGeneratorStub.d(
							"Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\PanelRuntime\Distribution\NationalInstruments.PanelRuntime.dll",
							"TimeStamp", 637534776741562510L,
							"FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")),
					"1", StandardDictionaryGeneratorStub.c(
						"MetadataToken", 100664104,
						"Assembly", StandardDictionaryGeneratorStub.d(
							"Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\PanelRuntime\Distribution\NationalInstruments.PanelRuntime.dll",
							"TimeStamp", 637534776741562510L,
							"FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")))))
		};
		return result;
	}

	internal static IEnumerable<ImportDefinition> so(ComposablePartDefinition @as)
	{
		ImportDefinition[] result = new[]
		{
			CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.Composition.ICompositionHost",
				"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
				"Accessors", StandardDictionaryGeneratorStub.c(
					"0", StandardDictionaryGeneratorStub.c(
						"MetadataToken", 100664103,
						"Assembly", StandardDictionaryGeneratorStub.d(
							"Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\PanelRuntime\Distribution\NationalInstruments.PanelRuntime.dll",
							"TimeStamp", 637534776741562510L,
							"FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")),
					"1", StandardDictionaryGeneratorStub.c(
						"MetadataToken", 100664104,
						"Assembly", StandardDictionaryGeneratorStub.d(
							"Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\PanelRuntime\Distribution\NationalInstruments.PanelRuntime.dll",
							"TimeStamp", 637534776741562510L,
							"FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")))))
		};
		return result;
	}

	internal static IEnumerable<ImportDefinition> sp(ComposablePartDefinition @as)
	{
		ImportDefinition[] result = new[]
		{
			CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.Composition.ICompositionHost",
				"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
				"Accessors", StandardDictionaryGeneratorStub.c(
					"0", StandardDictionaryGeneratorStub.c(
						"MetadataToken", 100664103,
						"Assembly", StandardDictionaryGeneratorStub.d(
							"Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\PanelRuntime\Distribution\NationalInstruments.PanelRuntime.dll",
							"TimeStamp", 637534776741562510L,
							"FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")),
					"1", StandardDictionaryGeneratorStub.c(
						"MetadataToken", 100664104,
						"Assembly", StandardDictionaryGeneratorStub.d(
							"Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\PanelRuntime\Distribution\NationalInstruments.PanelRuntime.dll",
							"TimeStamp", 637534776741562510L,
							"FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")))))
		};
		return result;
	}

	internal static IEnumerable<ImportDefinition> sq(ComposablePartDefinition @as)
	{
		ImportDefinition[] result = new[]
		{
			CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.Composition.ICompositionHost",
				"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
				"Accessors", StandardDictionaryGeneratorStub.c(
					"0", StandardDictionaryGeneratorStub.c(
						"MetadataToken", 100664103,
						"Assembly", StandardDictionaryGeneratorStub.d(
							"Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\PanelRuntime\Distribution\NationalInstruments.PanelRuntime.dll",
							"TimeStamp", 637534776741562510L,
							"FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")),
					"1", StandardDictionaryGeneratorStub.c(
						"MetadataToken", 100664104,
						"Assembly", StandardDictionaryGeneratorStub.d(
							"Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\PanelRuntime\Distribution\NationalInstruments.PanelRuntime.dll",
							"TimeStamp", 637534776741562510L,
							"FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")))))
		};
		return result;
	}

	internal static IEnumerable<ImportDefinition> sr(ComposablePartDefinition @as)
	{
		ImportDefinition[] result = new[]
		{
			CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.Composition.ICompositionHost",
				"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
				"Accessors", StandardDictionaryGeneratorStub.c(
					"0", StandardDictionaryGeneratorStub.c(
						"MetadataToken", 100664103,
						"Assembly", StandardDictionaryGeneratorStub.d(
							"Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\PanelRuntime\Distribution\NationalInstruments.PanelRuntime.dll",
							"TimeStamp", 637534776741562510L,
							"FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")),
					"1", StandardDictionaryGeneratorStub.c(
						"MetadataToken", 100664104,
						"Assembly", StandardDictionaryGeneratorStub.d(
							"Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\PanelRuntime\Distribution\NationalInstruments.PanelRuntime.dll",
							"TimeStamp", 637534776741562510L,
							"FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")))))
		};
		return result;
	}

	internal static IEnumerable<ImportDefinition> ss(ComposablePartDefinition @as)
	{
		ImportDefinition[] result = new[]
		{
			CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.Composition.ICompositionHost",
				"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
				"Accessors", StandardDictionaryGeneratorStub.c(
					"0", StandardDictionaryGeneratorStub.c(
						"MetadataToken", 100664103,
						"Assembly", StandardDictionaryGeneratorStub.d(
							"Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\PanelRuntime\Distribution\NationalInstruments.PanelRuntime.dll",
							"TimeStamp", 637534776741562510L,
							"FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")),
					"1", StandardDictionaryGeneratorStub.c(
						"MetadataToken", 100664104,
						"Assembly", StandardDictionaryGeneratorStub.d(
							"Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\PanelRuntime\Distribution\NationalInstruments.PanelRuntime.dll",
							"TimeStamp", 637534776741562510L,
							"FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")))))
		};
		return result;
	}

	internal static IEnumerable<ImportDefinition> st(ComposablePartDefinition @as)
	{
		ImportDefinition[] result = new[]
		{
			CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.Composition.ICompositionHost",
				"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
				"Accessors", StandardDictionaryGeneratorStub.c(
					"0", StandardDictionaryGeneratorStub.c(
						"MetadataToken", 100664103,
						"Assembly", StandardDictionaryGeneratorStub.d(
							"Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\PanelRuntime\Distribution\NationalInstruments.PanelRuntime.dll",
							"TimeStamp", 637534776741562510L,
							"FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")),
					"1", StandardDictionaryGeneratorStub.c(
						"MetadataToken", 100664104,
						"Assembly", StandardDictionaryGeneratorStub.d(
							"Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\PanelRuntime\Distribution\NationalInstruments.PanelRuntime.dll",
							"TimeStamp", 637534776741562510L,
							"FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")))))
		};
		return result;
	}

	internal static IEnumerable<ImportDefinition> su(ComposablePartDefinition @as)
	{
		ImportDefinition[] result = new[]
		{
			CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.Composition.ICompositionHost",
				"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
				"Accessors", StandardDictionaryGeneratorStub.c(
					"0", StandardDictionaryGeneratorStub.c(
						"MetadataToken", 100664103,
						"Assembly", StandardDictionaryGeneratorStub.d(
							"Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\PanelRuntime\Distribution\NationalInstruments.PanelRuntime.dll",
							"TimeStamp", 637534776741562510L,
							"FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")),
					"1", StandardDictionaryGeneratorStub.c(
						"MetadataToken", 100664104,
						"Assembly", StandardDictionaryGeneratorStub.d(
							"Location", @"C:\agent\w\1\s\Binaries\WPF\Libraries\PanelRuntime\Distribution\NationalInstruments.PanelRuntime.dll",
							"TimeStamp", 637534776741562510L,
							"FullName", "NationalInstruments.PanelRuntime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")))))
		};
		return result;
	}

	internal static IEnumerable<ImportDefinition> sv(ComposablePartDefinition @as)
	{
		ImportDefinition[] result = new[]
		{
			CachingStub0.CreateImportDefinition(@as, StandardDictionaryGeneratorStub.d(
				"ContractName", "NationalInstruments.Composition.ICompositionHost",
				"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost",
				"Accessors", new int[] { 100665380, 100665381 }))
		};
		return result;
	}
}

[GeneratedCode("NationalInstruments.Controls.Runtime.cache", "")]
[SuppressMessage("Style", "IDE1006: Naming rule violation", Justification = "Naming varies based on generator version")]
public static class EntryPoint
{
	public static string GetRootStub() => "0";
}

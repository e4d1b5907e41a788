/*
 * Supplies composition import definitions for part definitions: each method takes a
 * ComposablePartDefinition and returns a new one-element array holding whatever
 * CachingStub0.CreateImportDefinition builds from that part and a nested name/value payload. The
 * payloads are literal data assembled by StandardDictionaryGeneratorStub calls, and nothing in
 * them is computed from the part, which is only passed through. Nine of the ten methods describe
 * an import of one interface contract with two accessor entries, differing only in which pair of
 * MetadataToken values they carry, while cb describes a parameter import instead. The methods
 * share no state and need no call order, and each call rebuilds its payload and array from
 * scratch.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;

/// <summary>
/// Holds only static methods and no fields, so it keeps no state between calls. Methods that return
/// identical payloads (bw, bx, ca, cc, cd and ce in one group, bv, bz and cf in the other) do not
/// refer to one another, so a change to a shared payload has to be made in every copy.
/// </summary>
internal static class ImportsDefinitions0
{
	/// <summary>
	/// Returns the accessor import whose two accessor entries, keyed "0" and "1", carry
	/// MetadataToken values 100682653 and 100682654; bz and cf pass exactly the same arguments.
	/// </summary>
	internal static IEnumerable<ImportDefinition> bv(ComposablePartDefinition partDefinition)
	{
		// A new array is created on every call, so two calls never return the same array instance;
		// its single element is the result of CreateImportDefinition given the unchanged
		// partDefinition.
		return new ImportDefinition[] {

		CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100682653, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636728964382456640L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100682654, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636728964382456640L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
		};
	}

	/// <summary>
	/// Returns the accessor import whose accessor entries carry MetadataToken values 100686051 and
	/// 100686052, the payload that bx, ca, cc, cd and ce repeat argument for argument.
	/// </summary>
	internal static IEnumerable<ImportDefinition> bw(ComposablePartDefinition partDefinition)
	{
		// ContractName and RequiredTypeIdentity are given the same interface name, and the
		// Assembly entry under each accessor repeats identical Location, TimeStamp and FullName
		// values, so only the tokens vary between accessors.
		return new ImportDefinition[] {

		CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100686051, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636728964382456640L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100686052, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636728964382456640L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
		};
	}

	/// <summary>
	/// Passes the same arguments as bw; its result differs from bw's only in being a separate
	/// instance.
	/// </summary>
	internal static IEnumerable<ImportDefinition> bx(ComposablePartDefinition partDefinition)
	{
		// The outer call takes its top-level keys as alternating name and value arguments:
		// ContractName, RequiredTypeIdentity, then Accessors, whose value is itself a nested call
		// holding entries "0" and "1".
		return new ImportDefinition[] {

		CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100686051, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636728964382456640L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100686052, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636728964382456640L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
		};
	}

	/// <summary>
	/// Same payload as bv, with accessor MetadataToken values 100682653 and 100682654, rebuilt on
	/// each call.
	/// </summary>
	internal static IEnumerable<ImportDefinition> bz(ComposablePartDefinition partDefinition)
	{
		// Each accessor entry pairs a MetadataToken with an Assembly entry; both Assembly entries
		// here hold the same three values, so the two accessors are told apart only by 100682653
		// versus 100682654.
		return new ImportDefinition[] {

		CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100682653, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636728964382456640L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100682654, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636728964382456640L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
		};
	}

	/// <summary>
	/// Another copy of the bw payload, with accessor tokens 100686051 and 100686052.
	/// </summary>
	internal static IEnumerable<ImportDefinition> ca(ComposablePartDefinition partDefinition)
	{
		// The returned array always has length one, so a caller enumerating the result sees
		// exactly one import definition for the part.
		return new ImportDefinition[] {

		CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100686051, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636728964382456640L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100686052, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636728964382456640L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
		};
	}

	/// <summary>
	/// The only method without an Accessors entry: its payload sets ImportType to "Parameter" and
	/// adds a Parameter entry, so it describes a parameter import rather than an accessor import.
	/// </summary>
	internal static IEnumerable<ImportDefinition> cb(ComposablePartDefinition partDefinition)
	{
		// The outer call here takes four name and value pairs (ContractName, RequiredTypeIdentity,
		// ImportType, Parameter) where the accessor methods pass three; the nested Parameter entry
		// holds ParameterPosition 0 and ParameterConstructor 100663573 and carries no Assembly
		// entry.
		return new ImportDefinition[] {

		CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "ImportType", "Parameter", "Parameter", StandardDictionaryGeneratorStub.c("ParameterPosition", 0, "ParameterConstructor", 100663573)))
		};
	}

	/// <summary>
	/// Copy of the bw payload, with accessor tokens 100686051 and 100686052.
	/// </summary>
	internal static IEnumerable<ImportDefinition> cc(ComposablePartDefinition partDefinition)
	{
		// No argument of the payload depends on partDefinition, so calls with different parts
		// produce payloads with equal content; only the part handed to CreateImportDefinition
		// changes.
		return new ImportDefinition[] {

		CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100686051, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636728964382456640L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100686052, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636728964382456640L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
		};
	}

	/// <summary>
	/// Same payload as bw and cc, with accessor tokens 100686051 and 100686052.
	/// </summary>
	internal static IEnumerable<ImportDefinition> cd(ComposablePartDefinition partDefinition)
	{
		// TimeStamp is written with the L suffix in every Assembly entry, so it is passed as a
		// long value rather than an int.
		return new ImportDefinition[] {

		CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100686051, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636728964382456640L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100686052, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636728964382456640L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
		};
	}

	/// <summary>
	/// Last of the six methods sharing the bw payload; like them it ignores everything about the
	/// part except passing it on.
	/// </summary>
	internal static IEnumerable<ImportDefinition> ce(ComposablePartDefinition partDefinition)
	{
		// Accessor "0" carries the lower token, 100686051, and accessor "1" the next value,
		// 100686052, the same ordering used in every accessor payload here.
		return new ImportDefinition[] {

		CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100686051, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636728964382456640L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100686052, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636728964382456640L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
		};
	}

	/// <summary>
	/// Third method with the bv payload, with accessor tokens 100682653 and 100682654, alongside bv
	/// and bz.
	/// </summary>
	internal static IEnumerable<ImportDefinition> cf(ComposablePartDefinition partDefinition)
	{
		// As in every method here, the import is wrapped in a new single-element array, which
		// satisfies the IEnumerable<ImportDefinition> return type without any further conversion.
		return new ImportDefinition[] {

		CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", 100682653, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636728964382456640L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", 100682654, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-fr\win32U\allproc\mscs-14.0\release\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636728964382456640L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
		};
	}
}

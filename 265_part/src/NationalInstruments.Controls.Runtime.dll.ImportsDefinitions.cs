/*
 * Provides seventeen static methods, lh through lx, that each turn a ComposablePartDefinition into
 * its list of imports using System.ComponentModel.Composition types. Every method has the same
 * body. It passes the part definition to CachingStub0.CreateImportDefinition along with a nested
 * name/value structure built through StandardDictionaryGeneratorStub, then wraps the single result
 * in a new one-element array. That structure names CompositionHostContract as both the contract
 * name and the required type identity, and lists two accessors, each a metadata token paired with
 * the same three assembly values. The methods keep no state of their own and need no call order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;
using System.Diagnostics.CodeAnalysis;
#pragma warning disable 219, 162

internal static partial class ImportsDefinitions0
{

	/// <summary>
	/// Takes the part definition only to pass it on; no null check or inspection happens here, so
	/// any null handling is left to CreateImportDefinition.
	/// </summary>
	internal static IEnumerable<ImportDefinition> lh(ComposablePartDefinition partDefinition)
	{
		// The arguments are laid out as name/value pairs. ContractName and RequiredTypeIdentity
		// both receive CompositionHostContract, so the import names the same contract by name and
		// by type identity.
		return new ImportDefinition[]{CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
			"ContractName", CompositionHostContract,
			"RequiredTypeIdentity", CompositionHostContract,
			"Accessors", StandardDictionaryGeneratorStub.c(
				"0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", PanelRuntimeLocation, "TimeStamp", PanelRuntimeTimeStamp, "FullName", PanelRuntimeFullName)),
				"1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", PanelRuntimeLocation, "TimeStamp", PanelRuntimeTimeStamp, "FullName", PanelRuntimeFullName)))))};
	}

	/// <summary>
	/// Has the same body as lh; because each method carries its own copy, a change meant for all of
	/// them has to be repeated in each of the seventeen.
	/// </summary>
	internal static IEnumerable<ImportDefinition> li(ComposablePartDefinition partDefinition)
	{
		// The accessor keys are the strings "0" and "1", not integers, and their tokens rise with
		// them: 100663687 under "0" and 100663688 under "1", a difference of exactly one.
		return new ImportDefinition[]{CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
			"ContractName", CompositionHostContract,
			"RequiredTypeIdentity", CompositionHostContract,
			"Accessors", StandardDictionaryGeneratorStub.c(
				"0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", PanelRuntimeLocation, "TimeStamp", PanelRuntimeTimeStamp, "FullName", PanelRuntimeFullName)),
				"1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", PanelRuntimeLocation, "TimeStamp", PanelRuntimeTimeStamp, "FullName", PanelRuntimeFullName)))))};
	}

	/// <summary>
	/// Its signature matches Func&lt;ComposablePartDefinition,
	/// IEnumerable&lt;ImportDefinition&gt;&gt;, so this method, like the others, can be passed
	/// wherever such a delegate is expected.
	/// </summary>
	internal static IEnumerable<ImportDefinition> lj(ComposablePartDefinition partDefinition)
	{
		// A metadata token identifies a member only within its own module. That is why each token
		// sits beside an Assembly entry of Location, TimeStamp and FullName rather than standing
		// alone.
		return new ImportDefinition[]{CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
			"ContractName", CompositionHostContract,
			"RequiredTypeIdentity", CompositionHostContract,
			"Accessors", StandardDictionaryGeneratorStub.c(
				"0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", PanelRuntimeLocation, "TimeStamp", PanelRuntimeTimeStamp, "FullName", PanelRuntimeFullName)),
				"1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", PanelRuntimeLocation, "TimeStamp", PanelRuntimeTimeStamp, "FullName", PanelRuntimeFullName)))))};
	}

	/// <summary>
	/// Returns exactly one element, never an empty sequence; that element is whatever
	/// CreateImportDefinition returns for these arguments.
	/// </summary>
	internal static IEnumerable<ImportDefinition> lk(ComposablePartDefinition partDefinition)
	{
		// Both accessors reference the same three Assembly values, so changing
		// PanelRuntimeLocation, PanelRuntimeTimeStamp or PanelRuntimeFullName changes both entries
		// in every method at once.
		return new ImportDefinition[]{CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
			"ContractName", CompositionHostContract,
			"RequiredTypeIdentity", CompositionHostContract,
			"Accessors", StandardDictionaryGeneratorStub.c(
				"0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", PanelRuntimeLocation, "TimeStamp", PanelRuntimeTimeStamp, "FullName", PanelRuntimeFullName)),
				"1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", PanelRuntimeLocation, "TimeStamp", PanelRuntimeTimeStamp, "FullName", PanelRuntimeFullName)))))};
	}

	/// <summary>
	/// Allocates a new array on each call, so callers never share the array object; whether the
	/// definition inside it is shared depends on CreateImportDefinition.
	/// </summary>
	internal static IEnumerable<ImportDefinition> ll(ComposablePartDefinition partDefinition)
	{
		// The structure nests four levels deep: the outer pairs, then Accessors, then each
		// accessor entry, then its Assembly pairs.
		return new ImportDefinition[]{CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
			"ContractName", CompositionHostContract,
			"RequiredTypeIdentity", CompositionHostContract,
			"Accessors", StandardDictionaryGeneratorStub.c(
				"0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", PanelRuntimeLocation, "TimeStamp", PanelRuntimeTimeStamp, "FullName", PanelRuntimeFullName)),
				"1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", PanelRuntimeLocation, "TimeStamp", PanelRuntimeTimeStamp, "FullName", PanelRuntimeFullName)))))};
	}

	/// <summary>
	/// The same partDefinition instance is handed on unchanged as the first argument, ahead of the
	/// descriptor.
	/// </summary>
	internal static IEnumerable<ImportDefinition> lm(ComposablePartDefinition partDefinition)
	{
		// The outermost structure and each Assembly structure are built with d, while the
		// Accessors list and each accessor entry are built with c; every method keeps that split
		// at each level.
		return new ImportDefinition[]{CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
			"ContractName", CompositionHostContract,
			"RequiredTypeIdentity", CompositionHostContract,
			"Accessors", StandardDictionaryGeneratorStub.c(
				"0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", PanelRuntimeLocation, "TimeStamp", PanelRuntimeTimeStamp, "FullName", PanelRuntimeFullName)),
				"1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", PanelRuntimeLocation, "TimeStamp", PanelRuntimeTimeStamp, "FullName", PanelRuntimeFullName)))))};
	}

	/// <summary>
	/// Nothing in the body distinguishes it from the other sixteen, so which of them a caller picks
	/// makes no difference to the descriptor built from the same input.
	/// </summary>
	internal static IEnumerable<ImportDefinition> ln(ComposablePartDefinition partDefinition)
	{
		// Each accessor entry holds exactly two pairs, MetadataToken first and Assembly second,
		// and the token is a plain int literal.
		return new ImportDefinition[]{CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
			"ContractName", CompositionHostContract,
			"RequiredTypeIdentity", CompositionHostContract,
			"Accessors", StandardDictionaryGeneratorStub.c(
				"0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", PanelRuntimeLocation, "TimeStamp", PanelRuntimeTimeStamp, "FullName", PanelRuntimeFullName)),
				"1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", PanelRuntimeLocation, "TimeStamp", PanelRuntimeTimeStamp, "FullName", PanelRuntimeFullName)))))};
	}

	/// <summary>
	/// Has the same body as the methods above it and reads only the values it names.
	/// </summary>
	internal static IEnumerable<ImportDefinition> lo(ComposablePartDefinition partDefinition)
	{
		// Worked count: one call makes six StandardDictionaryGeneratorStub calls, one for the
		// outer pairs, one for Accessors, two for the accessor entries and two for the Assembly
		// pairs, plus one CreateImportDefinition call.
		return new ImportDefinition[]{CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
			"ContractName", CompositionHostContract,
			"RequiredTypeIdentity", CompositionHostContract,
			"Accessors", StandardDictionaryGeneratorStub.c(
				"0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", PanelRuntimeLocation, "TimeStamp", PanelRuntimeTimeStamp, "FullName", PanelRuntimeFullName)),
				"1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", PanelRuntimeLocation, "TimeStamp", PanelRuntimeTimeStamp, "FullName", PanelRuntimeFullName)))))};
	}

	/// <summary>
	/// Has the same body as lh; the two methods differ only in name.
	/// </summary>
	internal static IEnumerable<ImportDefinition> lp(ComposablePartDefinition partDefinition)
	{
		// Each token must stay consistent with the Assembly values beside it; changing one without
		// the other leaves the entry naming a token against a different assembly.
		return new ImportDefinition[]{CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
			"ContractName", CompositionHostContract,
			"RequiredTypeIdentity", CompositionHostContract,
			"Accessors", StandardDictionaryGeneratorStub.c(
				"0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", PanelRuntimeLocation, "TimeStamp", PanelRuntimeTimeStamp, "FullName", PanelRuntimeFullName)),
				"1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", PanelRuntimeLocation, "TimeStamp", PanelRuntimeTimeStamp, "FullName", PanelRuntimeFullName)))))};
	}

	/// <summary>
	/// Has the same body and the same return shape as the others, a one-element ImportDefinition
	/// array.
	/// </summary>
	internal static IEnumerable<ImportDefinition> lq(ComposablePartDefinition partDefinition)
	{
		// The descriptor is rebuilt on every call instead of being held in a field, so repeated
		// calls repeat all six structure calls.
		return new ImportDefinition[]{CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
			"ContractName", CompositionHostContract,
			"RequiredTypeIdentity", CompositionHostContract,
			"Accessors", StandardDictionaryGeneratorStub.c(
				"0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", PanelRuntimeLocation, "TimeStamp", PanelRuntimeTimeStamp, "FullName", PanelRuntimeFullName)),
				"1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", PanelRuntimeLocation, "TimeStamp", PanelRuntimeTimeStamp, "FullName", PanelRuntimeFullName)))))};
	}

	/// <summary>
	/// Has the same body as lh, with no branch or loop, so every input follows the same path.
	/// </summary>
	internal static IEnumerable<ImportDefinition> lr(ComposablePartDefinition partDefinition)
	{
		// The key strings are exact literals; a misspelt key here would not match the other
		// methods' keys even if the value were right.
		return new ImportDefinition[]{CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
			"ContractName", CompositionHostContract,
			"RequiredTypeIdentity", CompositionHostContract,
			"Accessors", StandardDictionaryGeneratorStub.c(
				"0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", PanelRuntimeLocation, "TimeStamp", PanelRuntimeTimeStamp, "FullName", PanelRuntimeFullName)),
				"1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", PanelRuntimeLocation, "TimeStamp", PanelRuntimeTimeStamp, "FullName", PanelRuntimeFullName)))))};
	}

	/// <summary>
	/// Has the same body as lh and returns one import built from the same descriptor.
	/// </summary>
	internal static IEnumerable<ImportDefinition> ls(ComposablePartDefinition partDefinition)
	{
		// The outer structure holds three pairs, ContractName, RequiredTypeIdentity and Accessors,
		// in that order in every method.
		return new ImportDefinition[]{CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
			"ContractName", CompositionHostContract,
			"RequiredTypeIdentity", CompositionHostContract,
			"Accessors", StandardDictionaryGeneratorStub.c(
				"0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", PanelRuntimeLocation, "TimeStamp", PanelRuntimeTimeStamp, "FullName", PanelRuntimeFullName)),
				"1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", PanelRuntimeLocation, "TimeStamp", PanelRuntimeTimeStamp, "FullName", PanelRuntimeFullName)))))};
	}

	/// <summary>
	/// Has the same body as lh; the name alone selects it.
	/// </summary>
	internal static IEnumerable<ImportDefinition> lt(ComposablePartDefinition partDefinition)
	{
		// Two accessor entries appear in this order: token 100663687 first, then 100663688.
		return new ImportDefinition[]{CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
			"ContractName", CompositionHostContract,
			"RequiredTypeIdentity", CompositionHostContract,
			"Accessors", StandardDictionaryGeneratorStub.c(
				"0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", PanelRuntimeLocation, "TimeStamp", PanelRuntimeTimeStamp, "FullName", PanelRuntimeFullName)),
				"1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", PanelRuntimeLocation, "TimeStamp", PanelRuntimeTimeStamp, "FullName", PanelRuntimeFullName)))))};
	}

	/// <summary>
	/// Has the same body as lh and takes no other input besides partDefinition.
	/// </summary>
	internal static IEnumerable<ImportDefinition> lu(ComposablePartDefinition partDefinition)
	{
		// The Assembly pairs appear in the same order in every entry: Location, TimeStamp,
		// FullName.
		return new ImportDefinition[]{CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
			"ContractName", CompositionHostContract,
			"RequiredTypeIdentity", CompositionHostContract,
			"Accessors", StandardDictionaryGeneratorStub.c(
				"0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", PanelRuntimeLocation, "TimeStamp", PanelRuntimeTimeStamp, "FullName", PanelRuntimeFullName)),
				"1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", PanelRuntimeLocation, "TimeStamp", PanelRuntimeTimeStamp, "FullName", PanelRuntimeFullName)))))};
	}

	/// <summary>
	/// Has the same body as lh; its result matches the others for equal input.
	/// </summary>
	internal static IEnumerable<ImportDefinition> lv(ComposablePartDefinition partDefinition)
	{
		// This descriptor matches lh's key for key and value for value.
		return new ImportDefinition[]{CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
			"ContractName", CompositionHostContract,
			"RequiredTypeIdentity", CompositionHostContract,
			"Accessors", StandardDictionaryGeneratorStub.c(
				"0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", PanelRuntimeLocation, "TimeStamp", PanelRuntimeTimeStamp, "FullName", PanelRuntimeFullName)),
				"1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", PanelRuntimeLocation, "TimeStamp", PanelRuntimeTimeStamp, "FullName", PanelRuntimeFullName)))))};
	}

	/// <summary>
	/// Has the same body as lh.
	/// </summary>
	internal static IEnumerable<ImportDefinition> lw(ComposablePartDefinition partDefinition)
	{
		// The array literal holds one element, so the declared IEnumerable result always
		// enumerates once.
		return new ImportDefinition[]{CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
			"ContractName", CompositionHostContract,
			"RequiredTypeIdentity", CompositionHostContract,
			"Accessors", StandardDictionaryGeneratorStub.c(
				"0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", PanelRuntimeLocation, "TimeStamp", PanelRuntimeTimeStamp, "FullName", PanelRuntimeFullName)),
				"1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", PanelRuntimeLocation, "TimeStamp", PanelRuntimeTimeStamp, "FullName", PanelRuntimeFullName)))))};
	}

	/// <summary>
	/// The last of the seventeen identical methods.
	/// </summary>
	internal static IEnumerable<ImportDefinition> lx(ComposablePartDefinition partDefinition)
	{
		// Builds the same descriptor as lh, with two accessors and one shared assembly triple, and
		// returns it wrapped in a new one-element array.
		return new ImportDefinition[]{CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d(
			"ContractName", CompositionHostContract,
			"RequiredTypeIdentity", CompositionHostContract,
			"Accessors", StandardDictionaryGeneratorStub.c(
				"0", StandardDictionaryGeneratorStub.c("MetadataToken", 100663687, "Assembly", StandardDictionaryGeneratorStub.d("Location", PanelRuntimeLocation, "TimeStamp", PanelRuntimeTimeStamp, "FullName", PanelRuntimeFullName)),
				"1", StandardDictionaryGeneratorStub.c("MetadataToken", 100663688, "Assembly", StandardDictionaryGeneratorStub.d("Location", PanelRuntimeLocation, "TimeStamp", PanelRuntimeTimeStamp, "FullName", PanelRuntimeFullName)))))};
	}
}

/*
 * Builds MEF export definitions for composable parts. Each method passes the
 * ComposablePartDefinition it receives, together with a list of keys and values, to
 * CachingStub0.CreateExportDefinition, and returns the result wrapped in a one-element
 * ExportDefinition array. The list gives a contract name, a nested metadata list that repeats that
 * name as ExportTypeIdentity and carries CreationPolicy.Shared, and an integer under Accessors. Of
 * the thirty-nine methods, thirty-three export IBasicObjectConversionTransformer, four export
 * IWireCoercionTransformer, one exports IVariantDataFilter and one exports RefnumTypeCache, so
 * within a contract the Accessors integer is the only argument that differs. The methods keep no
 * state of their own and none calls another.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;

internal static partial class ExportsDefinitions0
{
	/// <summary>
	/// Exports IWireCoercionTransformer with Accessors 33556028, the lowest value in this class.
	/// The Accessors values rise strictly in declaration order up to 33556095 in ud, and no value
	/// is used twice.
	/// </summary>
	internal static IEnumerable<ExportDefinition> sr(ComposablePartDefinition @as)
	{
		// The @ prefix lets the keyword as serve as the parameter name, and the parameter reaches
		// CreateExportDefinition unchanged. A new array is allocated on every call, so each caller
		// gets its own sequence object.
		return new ExportDefinition[1]
		{
			CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IWireCoercionTransformer", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IWireCoercionTransformer", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33556028))
		};
	}

	/// <summary>
	/// This is the only IVariantDataFilter export in this class. Its Accessors value 33556032 falls
	/// between sr's 33556028 and st's 33556033, which leaves 33556029 to 33556031 unused here.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ss(ComposablePartDefinition @as)
	{
		// In the nested Metadata list the contract string appears again under ExportTypeIdentity,
		// and every method here passes the same string in both places. Changing a contract means
		// editing both strings, or the two keys will disagree.
		return new ExportDefinition[1]
		{
			CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IVariantDataFilter", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IVariantDataFilter", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33556032))
		};
	}

	/// <summary>
	/// First IBasicObjectConversionTransformer export. st and su pass identical arguments apart
	/// from Accessors (33556033 here, 33556035 there), so the contract alone does not tell these
	/// exports apart.
	/// </summary>
	internal static IEnumerable<ExportDefinition> st(ComposablePartDefinition @as)
	{
		// CreationPolicy.Shared goes into metadata under the full name of the CreationPolicy type,
		// which is the key MEF reads for creation policy. Shared asks for one instance per
		// container, reused by every importer, rather than a new instance per import.
		return new ExportDefinition[1]
		{
			CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33556033))
		};
	}

	/// <summary>
	/// Same contract as st, with Accessors 33556035; no method in this class uses 33556034.
	/// </summary>
	internal static IEnumerable<ExportDefinition> su(ComposablePartDefinition @as)
	{
		return new ExportDefinition[1]
		{
			CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33556035))
		};
	}

	/// <summary>
	/// Accessors 33556036 directly follows su's value. The next method, sw, jumps to 33556045, so
	/// 33556037 through 33556044 are absent from this class.
	/// </summary>
	internal static IEnumerable<ExportDefinition> sv(ComposablePartDefinition @as)
	{
		return new ExportDefinition[1]
		{
			CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33556036))
		};
	}

	/// <summary>
	/// IBasicObjectConversionTransformer export with Accessors 33556045. It is the last export of
	/// that contract before sx interrupts the run with a wire-coercion export.
	/// </summary>
	internal static IEnumerable<ExportDefinition> sw(ComposablePartDefinition @as)
	{
		return new ExportDefinition[1]
		{
			CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33556045))
		};
	}

	/// <summary>
	/// Second IWireCoercionTransformer export, after sr. Its Accessors value 33556046 sits between
	/// sw's 33556045 and sy's 33556048, so 33556047 is skipped.
	/// </summary>
	internal static IEnumerable<ExportDefinition> sx(ComposablePartDefinition @as)
	{
		// The four IWireCoercionTransformer exports carry 33556028, 33556046, 33556094 and
		// 33556095, so this one is second both by Accessors value and by declaration order.
		return new ExportDefinition[1]
		{
			CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IWireCoercionTransformer", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IWireCoercionTransformer", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33556046))
		};
	}

	/// <summary>
	/// Resumes IBasicObjectConversionTransformer exports at Accessors 33556048. From here through
	/// ub, tz is the only method with a different contract.
	/// </summary>
	internal static IEnumerable<ExportDefinition> sy(ComposablePartDefinition @as)
	{
		return new ExportDefinition[1]
		{
			CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33556048))
		};
	}

	/// <summary>
	/// sz opens a run of twenty-two methods, sz through tu, whose Accessors values step by exactly
	/// one, from 33556049 to 33556070.
	/// </summary>
	internal static IEnumerable<ExportDefinition> sz(ComposablePartDefinition @as)
	{
		return new ExportDefinition[1]
		{
			CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33556049))
		};
	}

	/// <summary>
	/// Accessors 33556050, one above sz. Inside the run, a method's value equals 33556049 plus its
	/// position counted from sz at zero, so ta is at position 1.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ta(ComposablePartDefinition @as)
	{
		return new ExportDefinition[1]
		{
			CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33556050))
		};
	}

	/// <summary>
	/// Differs from ta only in Accessors (33556051 against 33556050). Reordering these methods does
	/// not change which integer each export carries, because every value is written as a literal.
	/// </summary>
	internal static IEnumerable<ExportDefinition> tb(ComposablePartDefinition @as)
	{
		return new ExportDefinition[1]
		{
			CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33556051))
		};
	}

	/// <summary>
	/// Accessors 33556052, position 3 of the run that starts at sz.
	/// </summary>
	internal static IEnumerable<ExportDefinition> tc(ComposablePartDefinition @as)
	{
		// The contract name is written twice as a string literal rather than taken from a type, so
		// renaming IBasicObjectConversionTransformer leaves these strings, and the exports built
		// from them, unchanged.
		return new ExportDefinition[1]
		{
			CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33556052))
		};
	}

	/// <summary>
	/// Accessors 33556053, position 4 of the run that starts at sz.
	/// </summary>
	internal static IEnumerable<ExportDefinition> td(ComposablePartDefinition @as)
	{
		return new ExportDefinition[1]
		{
			CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33556053))
		};
	}

	/// <summary>
	/// Accessors 33556054, position 5 of the run: 33556049 plus 5.
	/// </summary>
	internal static IEnumerable<ExportDefinition> te(ComposablePartDefinition @as)
	{
		return new ExportDefinition[1]
		{
			CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33556054))
		};
	}

	/// <summary>
	/// Accessors 33556055; counted from sz at 33556049, tf sits six places in.
	/// </summary>
	internal static IEnumerable<ExportDefinition> tf(ComposablePartDefinition @as)
	{
		return new ExportDefinition[1]
		{
			CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33556055))
		};
	}

	internal static IEnumerable<ExportDefinition> tg(ComposablePartDefinition @as)
	{
		return new ExportDefinition[1]
		{
			CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33556056))
		};
	}

	/// <summary>
	/// Accessors 33556057, position 8 of the run: 33556049 plus 8.
	/// </summary>
	internal static IEnumerable<ExportDefinition> th(ComposablePartDefinition @as)
	{
		return new ExportDefinition[1]
		{
			CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33556057))
		};
	}

	internal static IEnumerable<ExportDefinition> ti(ComposablePartDefinition @as)
	{
		return new ExportDefinition[1]
		{
			CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33556058))
		};
	}

	/// <summary>
	/// Nothing in this class enforces the run's one-step pattern; each value is an independent
	/// literal, here 33556059.
	/// </summary>
	internal static IEnumerable<ExportDefinition> tj(ComposablePartDefinition @as)
	{
		return new ExportDefinition[1]
		{
			CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33556059))
		};
	}

	internal static IEnumerable<ExportDefinition> tk(ComposablePartDefinition @as)
	{
		return new ExportDefinition[1]
		{
			CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33556060))
		};
	}

	/// <summary>
	/// Accessors 33556061, position 12 of the run.
	/// </summary>
	internal static IEnumerable<ExportDefinition> tl(ComposablePartDefinition @as)
	{
		return new ExportDefinition[1]
		{
			CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33556061))
		};
	}

	internal static IEnumerable<ExportDefinition> tm(ComposablePartDefinition @as)
	{
		return new ExportDefinition[1]
		{
			CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33556062))
		};
	}

	/// <summary>
	/// Accessors 33556063. The contract, metadata layout and part-definition argument are the same
	/// as in every other method of the run.
	/// </summary>
	internal static IEnumerable<ExportDefinition> tn(ComposablePartDefinition @as)
	{
		return new ExportDefinition[1]
		{
			CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33556063))
		};
	}

	internal static IEnumerable<ExportDefinition> to(ComposablePartDefinition @as)
	{
		return new ExportDefinition[1]
		{
			CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33556064))
		};
	}

	/// <summary>
	/// Accessors 33556065, position 16 of the run: 33556049 plus 16.
	/// </summary>
	internal static IEnumerable<ExportDefinition> tp(ComposablePartDefinition @as)
	{
		return new ExportDefinition[1]
		{
			CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33556065))
		};
	}

	internal static IEnumerable<ExportDefinition> tq(ComposablePartDefinition @as)
	{
		return new ExportDefinition[1]
		{
			CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33556066))
		};
	}

	/// <summary>
	/// Accessors 33556067, position 18 of the run.
	/// </summary>
	internal static IEnumerable<ExportDefinition> tr(ComposablePartDefinition @as)
	{
		return new ExportDefinition[1]
		{
			CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33556067))
		};
	}

	internal static IEnumerable<ExportDefinition> ts(ComposablePartDefinition @as)
	{
		return new ExportDefinition[1]
		{
			CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33556068))
		};
	}

	/// <summary>
	/// Accessors 33556069, next to last in the run.
	/// </summary>
	internal static IEnumerable<ExportDefinition> tt(ComposablePartDefinition @as)
	{
		return new ExportDefinition[1]
		{
			CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33556069))
		};
	}

	/// <summary>
	/// Last method of the run, at 33556070, which is 33556049 plus 21. tv resumes the same contract
	/// only after 33556071 to 33556073 are skipped.
	/// </summary>
	internal static IEnumerable<ExportDefinition> tu(ComposablePartDefinition @as)
	{
		return new ExportDefinition[1]
		{
			CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33556070))
		};
	}

	/// <summary>
	/// Starts a second, shorter run of IBasicObjectConversionTransformer exports: tv, tw, tx and ty
	/// take 33556074 to 33556077 in steps of one.
	/// </summary>
	internal static IEnumerable<ExportDefinition> tv(ComposablePartDefinition @as)
	{
		return new ExportDefinition[1]
		{
			CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33556074))
		};
	}

	/// <summary>
	/// Accessors 33556075, second in the tv-to-ty run.
	/// </summary>
	internal static IEnumerable<ExportDefinition> tw(ComposablePartDefinition @as)
	{
		return new ExportDefinition[1]
		{
			CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33556075))
		};
	}

	internal static IEnumerable<ExportDefinition> tx(ComposablePartDefinition @as)
	{
		return new ExportDefinition[1]
		{
			CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33556076))
		};
	}

	/// <summary>
	/// Accessors 33556077 ends the tv-to-ty run; tz, the next method, skips 33556078.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ty(ComposablePartDefinition @as)
	{
		return new ExportDefinition[1]
		{
			CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33556077))
		};
	}

	/// <summary>
	/// The only contract string here that begins with NationalInstruments.Restricted and does not
	/// end in an interface-style name. Its Accessors value 33556079 follows ty's 33556077.
	/// </summary>
	internal static IEnumerable<ExportDefinition> tz(ComposablePartDefinition @as)
	{
		// The metadata uses the same layout as the interface contracts: ExportTypeIdentity equals
		// the RefnumTypeCache name, and CreationPolicy is Shared.
		return new ExportDefinition[1]
		{
			CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Conversion.Classic.Converters.RefnumTypeCache", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Restricted.Conversion.Classic.Converters.RefnumTypeCache", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33556079))
		};
	}

	/// <summary>
	/// After tz the IBasicObjectConversionTransformer contract returns for ua and ub, at 33556080
	/// and 33556081; these are that contract's last exports in this class.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ua(ComposablePartDefinition @as)
	{
		return new ExportDefinition[1]
		{
			CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33556080))
		};
	}

	/// <summary>
	/// Accessors 33556081, one above ua, and the highest value used by any
	/// IBasicObjectConversionTransformer export here.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ub(ComposablePartDefinition @as)
	{
		return new ExportDefinition[1]
		{
			CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33556081))
		};
	}

	/// <summary>
	/// Third IWireCoercionTransformer export. Accessors jumps from ub's 33556081 to 33556094, the
	/// widest gap in this class: twelve unused values, 33556082 to 33556093.
	/// </summary>
	internal static IEnumerable<ExportDefinition> uc(ComposablePartDefinition @as)
	{
		// Same argument layout as sr and sx; among the wire-coercion exports, only the Accessors
		// value separates this one from ud.
		return new ExportDefinition[1]
		{
			CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IWireCoercionTransformer", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IWireCoercionTransformer", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33556094))
		};
	}

	/// <summary>
	/// Last method and last IWireCoercionTransformer export. Its value 33556095 is the highest
	/// Accessors value here and one above uc's.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ud(ComposablePartDefinition @as)
	{
		// The declared length 1 must match the single element in the initializer, because C#
		// rejects an array creation whose size and initializer count differ.
		return new ExportDefinition[1]
		{
			CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IWireCoercionTransformer", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IWireCoercionTransformer", "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "Accessors", 33556095))
		};
	}
}

/*
 * Supplies export and import definitions for composable parts, using the primitive types of the
 * Managed Extensibility Framework. Each method takes a ComposablePartDefinition and returns an
 * array holding one definition. CachingStub0 builds that definition from the part plus the result
 * of a StandardDictionaryGeneratorStub call, which receives names and values in alternation. The
 * methods keep no shared state, so they can be called in any order and any number of times.
 * EntryPoint returns a fixed string.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel.Composition.Primitives;
internal static partial class ExportsDefinitions0
{

    /// <summary>
    /// Returns one export definition whose ExportTypeIdentity metadata is the same string as its
    /// contract name. Its "Accessors" entry is a single integer cast to object, not an array as in
    /// the import methods.
    /// </summary>
    internal static IEnumerable<ExportDefinition> api(ComposablePartDefinition part)
      {
        return new ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer"), "Accessors", (object)(33555130)))};
      }

    /// <summary>
    /// Matches api in every argument except "Accessors", which is 33555131, one more than the
    /// 33555130 that api passes.
    /// </summary>
    internal static IEnumerable<ExportDefinition> apj(ComposablePartDefinition part)
      {
        return new ExportDefinition[]{CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer"), "Accessors", (object)(33555131)))};
      }
}
/// <summary>
/// Every method here describes an import of the same contract, whose name is passed both as the
/// contract name and as the required type identity. The methods differ only in the two integers
/// under "Accessors".
/// </summary>
internal static class ImportsDefinitions0
{

    /// <summary>
    /// "Accessors" is an int array of two consecutive values, 100668115 and 100668116, unlike the
    /// single boxed integer in the export methods.
    /// </summary>
    internal static IEnumerable<ImportDefinition> apk(ComposablePartDefinition part)
      {
        return new ImportDefinition[]{CachingStub0.CreateImportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", new int[]{100668115, 100668116}))};
      }

    /// <summary>
    /// Same shape as apk, with the pair 100668319 and 100668320. Each method allocates a new array
    /// on every call.
    /// </summary>
    internal static IEnumerable<ImportDefinition> apl(ComposablePartDefinition part)
      {
        return new ImportDefinition[]{CachingStub0.CreateImportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", new int[]{100668319, 100668320}))};
      }

    internal static IEnumerable<ImportDefinition> apm(ComposablePartDefinition part)
      {
        return new ImportDefinition[]{CachingStub0.CreateImportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", new int[]{100668462, 100668463}))};
      }

    internal static IEnumerable<ImportDefinition> apn(ComposablePartDefinition part)
      {
        return new ImportDefinition[]{CachingStub0.CreateImportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", new int[]{100668576, 100668577}))};
      }

    internal static IEnumerable<ImportDefinition> apo(ComposablePartDefinition part)
      {
        return new ImportDefinition[]{CachingStub0.CreateImportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", new int[]{100668646, 100668647}))};
      }

    /// <summary>
    /// The pair here, 100668656 and 100668657, is only ten above apo's pair, so the values are not
    /// evenly spaced between methods.
    /// </summary>
    internal static IEnumerable<ImportDefinition> app(ComposablePartDefinition part)
      {
        return new ImportDefinition[]{CachingStub0.CreateImportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", new int[]{100668656, 100668657}))};
      }

    internal static IEnumerable<ImportDefinition> apq(ComposablePartDefinition part)
      {
        return new ImportDefinition[]{CachingStub0.CreateImportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", new int[]{100668813, 100668814}))};
      }

    internal static IEnumerable<ImportDefinition> apr(ComposablePartDefinition part)
      {
        return new ImportDefinition[]{CachingStub0.CreateImportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", new int[]{100669106, 100669107}))};
      }

    /// <summary>
    /// Same contract as the other imports; only the pair 100669361 and 100669362 tells this
    /// definition apart.
    /// </summary>
    internal static IEnumerable<ImportDefinition> aps(ComposablePartDefinition part)
      {
        return new ImportDefinition[]{CachingStub0.CreateImportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", new int[]{100669361, 100669362}))};
      }

    internal static IEnumerable<ImportDefinition> apt(ComposablePartDefinition part)
      {
        return new ImportDefinition[]{CachingStub0.CreateImportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", new int[]{100669434, 100669435}))};
      }

    internal static IEnumerable<ImportDefinition> apu(ComposablePartDefinition part)
      {
        return new ImportDefinition[]{CachingStub0.CreateImportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", new int[]{100669806, 100669807}))};
      }

    /// <summary>
    /// The last import uses 100669857 and 100669858. Like every pair in this class, the second
    /// value is the first plus one.
    /// </summary>
    internal static IEnumerable<ImportDefinition> apv(ComposablePartDefinition part)
      {
        return new ImportDefinition[]{CachingStub0.CreateImportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", new int[]{100669857, 100669858}))};
      }

}
/// <summary>
/// Has no dependency on the definition classes above.
/// </summary>
public static class EntryPoint
{
    /// <summary>
    /// Returns a new reference to the same constant on each call and takes no input.
    /// </summary>
    public static String GetRootStub()
    {
        // The returned "0" equals the numeric suffix shared by ExportsDefinitions0,
        // ImportsDefinitions0 and CachingStub0 in this file.
        return "0";
    }
}

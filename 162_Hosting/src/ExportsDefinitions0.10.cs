internal static partial class ExportsDefinitions0 {
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> arc(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        // C# evaluates arguments left to right, so the inner b call for the Metadata value runs
        // before the outer d call, and both run before CreateExportDefinition. The (object) cast
        // boxes the int, so it stays an Int32 when it is read back as an object.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory"), "Accessors", (object)33556407))};
    }
    /// <summary>
    /// Same contract, metadata and part argument as arc; only the Accessors integer differs,
    /// 33556409, which is 2 above arc's 33556407. Each method carries its own copy of the literal
    /// strings, so a change to the contract or metadata of this export family has to be repeated in
    /// every method from arc through asl.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ard(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory"), "Accessors", (object)33556409))};
    }
    /// <summary>
    /// Differs from ard only in Accessors, 33556411. The array is built fresh on each call, so
    /// calling are twice gives two distinct arrays; whether the element inside is reused depends
    /// only on CreateExportDefinition.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> are(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory"), "Accessors", (object)33556411))};
    }
    /// <summary>
    /// Accessors 33556413. The ExportTypeIdentity string matches ContractName character for
    /// character, so editing one without the other would make them disagree for this export.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> arf(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory"), "Accessors", (object)33556413))};
    }
    /// <summary>
    /// Accessors 33556415. The Metadata value is built with b from exactly one key/value pair,
    /// ExportTypeIdentity, unlike the multi-pair calls used from asm onward.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> arg(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory"), "Accessors", (object)33556415))};
    }
    /// <summary>
    /// Accessors 33556417, continuing the step of 2 seen from arc: 33556407 + 5 × 2 = 33556417.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> arh(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory"), "Accessors", (object)33556417))};
    }
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ari(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory"), "Accessors", (object)33556419))};
    }
    /// <summary>
    /// Accessors 33556421, which is 2 above ari's value.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> arj(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory"), "Accessors", (object)33556421))};
    }
    /// <summary>
    /// Accessors 33556423, which is 2 above arj's value.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ark(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory"), "Accessors", (object)33556423))};
    }
    /// <summary>
    /// Accessors 33556425. This is the tenth method in a row that steps by 2: 33556407 + 9 × 2 =
    /// 33556425.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> arl(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory"), "Accessors", (object)33556425))};
    }
    /// <summary>
    /// Accessors 33556426, only 1 above arl's 33556425, so the step of 2 does not hold throughout.
    /// When methods are added or reordered, each integer has to be copied exactly rather than
    /// worked out from its neighbour.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> arm(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory"), "Accessors", (object)33556426))};
    }
    /// <summary>
    /// Accessors 33556428, which is arm's value plus 2.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> arn(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory"), "Accessors", (object)33556428))};
    }
    /// <summary>
    /// Accessors 33556431, 3 above arn's 33556428.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aro(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory"), "Accessors", (object)33556431))};
    }
    /// <summary>
    /// Accessors 33556433, which is 2 above aro's value.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> arp(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory"), "Accessors", (object)33556433))};
    }
    /// <summary>
    /// Accessors 33556435, which is 2 above arp's value.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> arq(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory"), "Accessors", (object)33556435))};
    }
    /// <summary>
    /// Accessors 33556437, which is 2 above arq's value.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> arr(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory"), "Accessors", (object)33556437))};
    }
    /// <summary>
    /// Accessors 33556439, which is 2 above arr's value.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ars(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory"), "Accessors", (object)33556439))};
    }
    /// <summary>
    /// Accessors 33556441, which is 2 above ars's value.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> art(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory"), "Accessors", (object)33556441))};
    }
    /// <summary>
    /// Accessors 33556443, which is 2 above art's value.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aru(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory"), "Accessors", (object)33556443))};
    }
    /// <summary>
    /// Accessors 33556445, which is 2 above aru's value.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> arv(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory"), "Accessors", (object)33556445))};
    }
    /// <summary>
    /// Accessors 33556447, which is 2 above arv's value.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> arw(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory"), "Accessors", (object)33556447))};
    }
    /// <summary>
    /// Accessors 33556449, which is 2 above arw's value.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> arx(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory"), "Accessors", (object)33556449))};
    }
    /// <summary>
    /// Accessors 33556451, which is 2 above arx's value.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ary(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory"), "Accessors", (object)33556451))};
    }
    /// <summary>
    /// Accessors 33556454, 3 above ary's value. The method names run arx, ary, arz and then asa, so
    /// the third letter follows the alphabet and rolls the second letter from r to s.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> arz(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory"), "Accessors", (object)33556454))};
    }
    /// <summary>
    /// Accessors 33556456, which is 2 above arz's value.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> asa(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory"), "Accessors", (object)33556456))};
    }
    /// <summary>
    /// Accessors 33556458, which is 2 above asa's value.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> asb(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory"), "Accessors", (object)33556458))};
    }
    /// <summary>
    /// Accessors 33556460, which is 2 above asb's value.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> asc(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory"), "Accessors", (object)33556460))};
    }
    /// <summary>
    /// Accessors 33556462, which is 2 above asc's value.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> asd(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory"), "Accessors", (object)33556462))};
    }
    /// <summary>
    /// Accessors 33556481, which is 19 above asd's 33556462. That is the largest gap among the
    /// IDecompositionPluginFactory exports.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ase(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory"), "Accessors", (object)33556481))};
    }
    /// <summary>
    /// Accessors 33556483, which is 2 above ase's value.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> asf(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory"), "Accessors", (object)33556483))};
    }
    /// <summary>
    /// Accessors 33556485, which is 2 above asf's value.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> asg(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory"), "Accessors", (object)33556485))};
    }
    /// <summary>
    /// Accessors 33556487, which is 2 above asg's value.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ash(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory"), "Accessors", (object)33556487))};
    }
    /// <summary>
    /// Accessors 33556489, which is 2 above ash's value.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> asi(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory"), "Accessors", (object)33556489))};
    }
    /// <summary>
    /// Accessors 33556490, only 1 above asi's value.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> asj(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory"), "Accessors", (object)33556490))};
    }
    /// <summary>
    /// Accessors 33556492, which is 2 above asj's value.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ask(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory"), "Accessors", (object)33556492))};
    }
    /// <summary>
    /// Accessors 33556495, 3 above ask's value. This is the last of the 36 methods, arc through
    /// asl, that export IDecompositionPluginFactory. Across the whole file, the Accessors value
    /// rises strictly with each method in the order written.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> asl(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory"), "Accessors", (object)33556495))};
    }
    /// <summary>
    /// Switches the contract to IEnvoyServiceFactory and builds Metadata with e from four key/value
    /// pairs: ProvidedInterface, BindsToModelDefinitionType, BindsIfOwningTargetHasKeyword and
    /// ExportTypeIdentity. Accessors is 33556516, 21 above asl's value.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> asm(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        // The ProvidedInterface array has length 1: its one string holds two type names,
        // ComponentOperationCommandService and EnvoyService, joined by a comma rather than stored
        // as two elements. BindsIfOwningTargetHasKeyword lists two keywords, InProcessFPGATarget
        // and InProcessFPGASimulationTarget. BindsToModelDefinitionType lists only
        // ComponentDefinition.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.e("ProvidedInterface", new string[]{"NationalInstruments.ComponentEditor.Design.ComponentOperationCommandService,NationalInstruments.SourceModel.Envoys.EnvoyService"}, "BindsToModelDefinitionType", new string[]{"ComponentDefinition"}, "BindsIfOwningTargetHasKeyword", new string[]{"InProcessFPGATarget", "InProcessFPGASimulationTarget"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object)33556516))};
    }
    /// <summary>
    /// Same contract as asm, but Metadata is built with d from three pairs. ProvidedInterface names
    /// IProvideCustomGlyph, and BindsToKeywords names the OutsideSingleCycleLoop and
    /// InsideSingleCycleLoop keywords. It has no BindsIfOwningTargetHasKeyword or
    /// BindsToModelDefinitionType entry. Accessors is 33556518.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> asn(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        // d is used here both for the outer description and for Metadata, each time with three
        // key/value pairs, so the two calls share an argument shape but none of their keys.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new string[]{"NationalInstruments.Shell.IProvideCustomGlyph"}, "BindsToKeywords", new string[]{"NationalInstruments.LabVIEW.FPGA.OutsideSingleCycleLoop.Moc", "NationalInstruments.LabVIEW.FPGA.InsideSingleCycleLoop.Moc"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object)33556518))};
    }
    /// <summary>
    /// Contract IPaletteLoader, with Metadata built by f from five pairs: PaletteIdentifier
    /// "Diagram", BindsToKeywords {"SCL"}, ExcludedIfKeywords {"InProcessFPGATarget"},
    /// ExportTypeIdentity, and the CreationPolicy key. The CreationPolicy key is set to Shared,
    /// which in MEF means one instance shared within a container rather than one per import.
    /// Accessors is 33556520.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aso(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        // The CreationPolicy value is the enum itself boxed as object, not its name as text. It
        // therefore compares equal to CreationPolicy.Shared but not to the string "Shared".
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IPaletteLoader", "Metadata", StandardDictionaryGeneratorStub.f("PaletteIdentifier", "Diagram", "BindsToKeywords", new string[]{"SCL"}, "ExcludedIfKeywords", new string[]{"InProcessFPGATarget"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.IPaletteLoader", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33556520))};
    }
    /// <summary>
    /// Same shape as aso, with PaletteIdentifier "Diagram" and ExcludedIfKeywords
    /// {"InProcessFPGATarget"}. The difference is that BindsToKeywords names only the
    /// OutsideSingleCycleLoop keyword instead of "SCL". Accessors is 33556523, 3 above aso's value.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> asp(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IPaletteLoader", "Metadata", StandardDictionaryGeneratorStub.f("PaletteIdentifier", "Diagram", "BindsToKeywords", new string[]{"NationalInstruments.LabVIEW.FPGA.OutsideSingleCycleLoop.Moc"}, "ExcludedIfKeywords", new string[]{"InProcessFPGATarget"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.IPaletteLoader", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33556523))};
    }
    /// <summary>
    /// IPaletteLoader export for the "Panel" palette identifier, which binds to
    /// InProcessFPGASimulationTarget. Its ExcludedIfKeywords holds two entries, InProcessFPGATarget
    /// and the TypeDefinition keyword. The bound and excluded target keywords are distinct strings,
    /// so neither covers the other. Accessors is 33556524, only 1 above asp's value.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> asq(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IPaletteLoader", "Metadata", StandardDictionaryGeneratorStub.f("PaletteIdentifier", "Panel", "BindsToKeywords", new string[]{"InProcessFPGASimulationTarget"}, "ExcludedIfKeywords", new string[]{"InProcessFPGATarget", "NationalInstruments.MocCommon.Modeling.TypeDefinition"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.IPaletteLoader", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33556524))};
    }
    /// <summary>
    /// Contract IAlgorithmIntegrationNodeTemplateProviderForPalette, with Metadata built by c from
    /// two pairs: ExportTypeIdentity and CreationPolicy set to Shared. Unlike the palette loaders
    /// above, it carries no keyword or PaletteIdentifier entries. Accessors is 33556534, the
    /// highest value in the file and 10 above asq's value.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> asr(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Fpga.Design.IAlgorithmIntegrationNodeTemplateProviderForPalette", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Fpga.Design.IAlgorithmIntegrationNodeTemplateProviderForPalette", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33556534))};
    }
}

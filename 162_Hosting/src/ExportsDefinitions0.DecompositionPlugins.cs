internal static partial class ExportsDefinitions0 {
    /// <summary>
    /// Hands partDefinition unchanged to CachingStub0.CreateExportDefinition and wraps the single
    /// result in a one-element array. There is no null check here. The accessor value 33556312 is
    /// the lowest in this file, and the values rise from here to the bottom with no repeats.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> apk(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        // Arguments to StandardDictionaryGeneratorStub.d come in name/value pairs: "ContractName",
        // then "Metadata" carrying the nested b call, then "Accessors". The contract name string
        // and the ExportTypeIdentity string are identical here and in every later method, so
        // editing one alone makes them disagree. The (object) cast boxes the int.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory"), "Accessors", (object)33556312))};
    }
    /// <summary>
    /// Same shape as apk, with only the accessor number changed. It is 33556314, two above apk's
    /// 33556312. The array is created anew on each call, so two calls never return the same array
    /// instance.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> apl(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory"), "Accessors", (object)33556314))};
    }
    /// <summary>
    /// Returns one export definition whose accessor is 33556316, two above apl. The method reads no
    /// fields and has no branches. Its result therefore depends only on partDefinition and on what
    /// CreateExportDefinition does with these constant arguments.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> apm(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory"), "Accessors", (object)33556316))};
    }
    /// <summary>
    /// Accessor 33556317 is one above apm's 33556316, one of the two places in this file where
    /// consecutive methods differ by only one. The contract and metadata strings match the rest of
    /// the file exactly.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> apn(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory"), "Accessors", (object)33556317))};
    }
    /// <summary>
    /// Yields a single definition with accessor 33556319, two above apn. Because the return type is
    /// IEnumerable, callers that enumerate it see exactly one element, from the array literal built
    /// on this line.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> apo(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory"), "Accessors", (object)33556319))};
    }
    /// <summary>
    /// Accessor 33556321, two above apo's 33556319. Apart from that number, the call is
    /// character-for-character the same as its neighbours. Copying a method to add another
    /// therefore means changing only the boxed int and the method name.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> app(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory"), "Accessors", (object)33556321))};
    }
    /// <summary>
    /// Wraps one definition with accessor 33556323, two above app. The contract string appears
    /// twice in the call, once as the ContractName value and once inside the metadata pair, and
    /// both must be edited together.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> apq(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory"), "Accessors", (object)33556323))};
    }
    /// <summary>
    /// Accessor 33556325 follows apq's 33556323 by two. partDefinition is passed through unchanged,
    /// so whatever part is given here becomes the first argument to CreateExportDefinition.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> apr(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory"), "Accessors", (object)33556325))};
    }
    /// <summary>
    /// Returns a fresh one-element array whose definition uses accessor 33556327, two above apr.
    /// The method has no state of its own, so calling it repeatedly with the same part gives equal
    /// inputs each time.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aps(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory"), "Accessors", (object)33556327))};
    }
    /// <summary>
    /// Accessor 33556329, two past aps. The nested metadata call passes a single name/value pair,
    /// "ExportTypeIdentity" and the contract string, which is the whole value given under
    /// "Metadata".
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> apt(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory"), "Accessors", (object)33556329))};
    }
    /// <summary>
    /// One definition with accessor 33556331, two above apt's 33556329. This is the last of a run
    /// of steady steps of two that starts at apn.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> apu(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory"), "Accessors", (object)33556331))};
    }
    /// <summary>
    /// Accessor 33556334 jumps three above apu's 33556331, the first step of three in this file.
    /// The rest of the call is unchanged, so only this constant tells this method apart from apu.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> apv(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory"), "Accessors", (object)33556334))};
    }
    /// <summary>
    /// Accessor 33556336, two above apv's 33556334. As in the others, the int is boxed by the
    /// (object) cast before being passed as the value for "Accessors".
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> apw(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory"), "Accessors", (object)33556336))};
    }
    /// <summary>
    /// Returns one definition with accessor 33556338, two past apw. Since the array has exactly one
    /// slot, this part contributes exactly one export definition for the
    /// IDecompositionPluginFactory contract string.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> apx(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory"), "Accessors", (object)33556338))};
    }
    /// <summary>
    /// Accessor 33556341 steps three above apx's 33556338. That is a gap of three again, like apv.
    /// The contract and metadata arguments remain identical to every other method here.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> apy(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory"), "Accessors", (object)33556341))};
    }
    /// <summary>
    /// Accessor 33556343, two above apy's 33556341. This begins a long run of steps of two that
    /// continues through aqf.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> apz(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory"), "Accessors", (object)33556343))};
    }
    /// <summary>
    /// Yields a single definition with accessor 33556345, two past apz. Nothing here is
    /// conditional, so any failure can only come from CreateExportDefinition or the b and d calls
    /// it depends on.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aqa(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory"), "Accessors", (object)33556345))};
    }
    /// <summary>
    /// Accessor 33556347, two above aqa's 33556345. The argument order is ContractName, Metadata,
    /// Accessors in every method. Keeping that order makes copies easy to compare line by line.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aqb(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory"), "Accessors", (object)33556347))};
    }
    /// <summary>
    /// One definition with accessor 33556349, two above aqb. partDefinition is the only input that
    /// varies between calls, since everything else on the next line is a literal.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aqc(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory"), "Accessors", (object)33556349))};
    }
    /// <summary>
    /// Accessor 33556351 follows aqc's 33556349 by two. The method returns the array typed as
    /// IEnumerable of ExportDefinition, matching the signature every other method in this file
    /// shares.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aqd(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory"), "Accessors", (object)33556351))};
    }
    /// <summary>
    /// Returns one definition with accessor 33556353, two above aqd. Like its neighbours, it builds
    /// the nested metadata value before the outer call receives it as an argument.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aqe(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory"), "Accessors", (object)33556353))};
    }
    /// <summary>
    /// Accessor 33556355, two past aqe's 33556353. This is the last step of two before the largest
    /// gap in the file.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aqf(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory"), "Accessors", (object)33556355))};
    }
    /// <summary>
    /// Accessor 33556360 is five above aqf's 33556355, the widest step between neighbouring methods
    /// here. Only the constant differs, so this gap shows no other change in the call.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aqg(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory"), "Accessors", (object)33556360))};
    }
    /// <summary>
    /// One definition with accessor 33556362, two above aqg's 33556360. Steps of two resume here
    /// and run through aqm.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aqh(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory"), "Accessors", (object)33556362))};
    }
    /// <summary>
    /// Accessor 33556364, two past aqh. The single contract string is also the only value in the
    /// metadata pair, so this part's metadata holds no other identity.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aqi(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory"), "Accessors", (object)33556364))};
    }
    /// <summary>
    /// Returns a fresh single-element array with accessor 33556366, two above aqi's 33556364. No
    /// field is read or written, so the call order among these methods does not change what each
    /// returns.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aqj(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory"), "Accessors", (object)33556366))};
    }
    /// <summary>
    /// Accessor 33556368, two above aqj. The (object) cast is applied in the same position as in
    /// every other method, right before the final argument.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aqk(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory"), "Accessors", (object)33556368))};
    }
    /// <summary>
    /// One definition with accessor 33556370, two past aqk's 33556368. partDefinition is again the
    /// first argument to CreateExportDefinition and is not inspected here.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aql(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory"), "Accessors", (object)33556370))};
    }
    /// <summary>
    /// Accessor 33556372, two above aql. This closes the run of steps of two that started at aqh.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aqm(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory"), "Accessors", (object)33556372))};
    }
    /// <summary>
    /// Accessor 33556375 is three above aqm's 33556372, the third step of three after apv and apy.
    /// The rest of the call matches the file's shared pattern.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aqn(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory"), "Accessors", (object)33556375))};
    }
    /// <summary>
    /// Accessor 33556376 is only one above aqn's 33556375, the second and last step of one in this
    /// file, after apn.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aqo(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory"), "Accessors", (object)33556376))};
    }
    /// <summary>
    /// Accessor 33556380 is four above aqo's 33556376. This is the only step of four, second in
    /// size to the five-step gap before aqg.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aqp(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory"), "Accessors", (object)33556380))};
    }
    /// <summary>
    /// Returns one definition with accessor 33556382, two past aqp's 33556380. Each call allocates
    /// its own array, so a caller that stores the result holds it independently of later calls.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aqq(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory"), "Accessors", (object)33556382))};
    }
    /// <summary>
    /// Accessor 33556385 steps three above aqq's 33556382, the last gap of three. From here to the
    /// end of the file every step is two.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aqr(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory"), "Accessors", (object)33556385))};
    }
    /// <summary>
    /// One definition with accessor 33556387, two above aqr. The contract and metadata strings are
    /// duplicated literals, not shared constants, so each copy must be kept in step by hand.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aqs(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory"), "Accessors", (object)33556387))};
    }
    /// <summary>
    /// Accessor 33556389, two past aqs's 33556387. Nothing besides this constant sets it apart from
    /// the neighbouring methods.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aqt(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory"), "Accessors", (object)33556389))};
    }
    /// <summary>
    /// Returns a single-element array with accessor 33556391, two above aqt. The nested b call gets
    /// exactly two arguments, one name/value pair.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aqu(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory"), "Accessors", (object)33556391))};
    }
    /// <summary>
    /// Accessor 33556393, two above aqu's 33556391. The outer d call gets six arguments, three
    /// name/value pairs, here as everywhere in this file.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aqv(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory"), "Accessors", (object)33556393))};
    }
    /// <summary>
    /// One definition with accessor 33556395, two past aqv. As a static method with no fields
    /// touched, it can be called without any setup from the rest of the class.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aqw(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory"), "Accessors", (object)33556395))};
    }
    /// <summary>
    /// Accessor 33556397, two above aqw's 33556395. The returned sequence holds one element, so
    /// enumerating it yields one definition and then ends.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aqx(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory"), "Accessors", (object)33556397))};
    }
    /// <summary>
    /// Accessor 33556399, two above aqx. Changing the contract string on this line alone would give
    /// this part a contract name different from all its neighbours.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aqy(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory"), "Accessors", (object)33556399))};
    }
    /// <summary>
    /// Returns one definition with accessor 33556401, two past aqy's 33556399. partDefinition is
    /// forwarded unchanged, as in every method above.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aqz(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory"), "Accessors", (object)33556401))};
    }
    /// <summary>
    /// Accessor 33556403, two above aqz's 33556401. This is the second-to-last method, with the
    /// same one-element array shape as the rest.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ara(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory"), "Accessors", (object)33556403))};
    }
    /// <summary>
    /// Accessor 33556405 is the highest value in the file, 93 above apk's 33556312 across the 44
    /// methods here. It is two above ara's 33556403.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> arb(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory"), "Accessors", (object)33556405))};
    }
}

/*
 * Builds Managed Extensibility Framework part definitions, one per static method, each from a
 * single call to CachingStub0.CreatePartDefinition. Each call passes three arguments. The first is
 * metadata built from alternating string keys and values through StandardDictionaryGeneratorStub.
 * The second is an IntPtr holding an imports function pointer or IntPtr.Zero. The third is an
 * IntPtr holding an exports function pointer. The methods named in ImportsDefinitions0 and
 * ExportsDefinitions0 take the ComposablePartDefinition and return its import or export
 * definitions. No method here reads or writes a field of this class.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;

/// <summary>
/// Static part definitions
/// </summary>
public static class PartDefinitions0 {
    /// <summary>
    /// Each method passes its own PartType integer. The values are all distinct and rise from k
    /// down to al, so a new part added at the end by the same pattern needs a value of its own.
    /// </summary>
    public static unsafe ComposablePartDefinition k() {
        // Taking &ExportsDefinitions0.am needs an unsafe context and yields a function pointer of
        // type delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>. Because of that
        // type, the target must be a static method with exactly that signature, or this line fails
        // to compile. The cast stores the address in an IntPtr without creating a delegate object.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554435), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.am));
    }
    /// <summary>
    /// Like k, this passes IntPtr.Zero in the imports slot and has only the PartType pair as
    /// metadata. The same minimal form is used by aa, ac, ah and ai.
    /// </summary>
    public static unsafe ComposablePartDefinition l() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554440), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.an));
    }
    public static unsafe ComposablePartDefinition m() {
        // The outer call gets three key-value pairs: Metadata, PartType, and IsDisposalRequired
        // set to true. The nested Metadata value holds CreationPolicy.Shared under the full
        // type-name key; in MEF, Shared means a container hands out one instance of the part. x
        // and y use this same shape.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.d("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "PartType", 33554441, "IsDisposalRequired", true), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.bp), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ao));
    }
    public static unsafe ComposablePartDefinition n() {
        // The nested call here gets two pairs: the CreationPolicy key with Shared, and
        // RootContainer with an empty string. Only n, o and p carry a RootContainer pair. n passes
        // no imports pointer.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.d("Metadata", StandardDictionaryGeneratorStub.c("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared, "RootContainer", ""), "PartType", 33554442, "IsDisposalRequired", true), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ap));
    }
    public static unsafe ComposablePartDefinition o() {
        // The metadata is identical to n's apart from the PartType value. Unlike n, o supplies an
        // imports pointer, ImportsDefinitions0.bq.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.d("Metadata", StandardDictionaryGeneratorStub.c("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared, "RootContainer", ""), "PartType", 33554443, "IsDisposalRequired", true), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.bq), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.aq));
    }
    public static unsafe ComposablePartDefinition p() {
        // The nested Metadata matches n and o, but the outer call gets only two pairs, Metadata
        // and PartType, with no IsDisposalRequired pair. The imports pointer is
        // ImportsDefinitions0.br.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.c("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared, "RootContainer", ""), "PartType", 33554444), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.br), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ar));
    }
    public static unsafe ComposablePartDefinition q() {
        // The nested Metadata holds only CreationPolicy.Shared, and the outer call adds PartType
        // without IsDisposalRequired. t, w and af share this shape; al differs from it only in
        // using NonShared.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "PartType", 33554445), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.bs), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.at));
    }
    public static unsafe ComposablePartDefinition r() {
        // Both pointers are supplied, but the metadata is only the PartType pair. The same pattern
        // is used by s, z, ad, ae, ag and ak.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554447), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.bt), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.au));
    }
    public static unsafe ComposablePartDefinition s() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554449), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.bu), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.av));
    }
    public static unsafe ComposablePartDefinition t() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "PartType", 33554450), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.bv), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.aw));
    }
    public static unsafe ComposablePartDefinition u() {
        // The nested Metadata holds an ExportIdentifier pair instead of a CreationPolicy. Its
        // brace-wrapped string literal is repeated verbatim in u, v, ab and aj, so those four
        // carry equal ExportIdentifier values; editing one literal changes only that part.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "{E613D64E-1EC9-401E-AA8C-6D1AC3E3252F}"), "PartType", 33554451), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.bw), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ax));
    }
    public static unsafe ComposablePartDefinition v() {
        // Same metadata shape and identifier string as u. Only the PartType value and the two
        // function pointers differ.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "{E613D64E-1EC9-401E-AA8C-6D1AC3E3252F}"), "PartType", 33554454), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.bx), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ay));
    }
    public static unsafe ComposablePartDefinition w() {
        // The metadata is CreationPolicy.Shared plus PartType, as in q and t. Imports are
        // IntPtr.Zero here, so this is the only Shared part without IsDisposalRequired that has no
        // imports pointer.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "PartType", 33554456), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.az));
    }
    public static unsafe ComposablePartDefinition x() {
        // Same shape as m: Metadata with CreationPolicy.Shared, PartType, and IsDisposalRequired
        // true. Imports come from ImportsDefinitions0.bz.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.d("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "PartType", 33554474, "IsDisposalRequired", true), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.bz), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ba));
    }
    public static unsafe ComposablePartDefinition y() {
        // Identical in form to x; only PartType and the two pointers, ca and bb, change.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.d("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "PartType", 33554477, "IsDisposalRequired", true), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.ca), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.bb));
    }
    public static unsafe ComposablePartDefinition z() {
        // Only PartType metadata, with both imports and exports pointers supplied.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554481), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.cb), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.bc));
    }
    public static unsafe ComposablePartDefinition aa() {
        // Minimal form: the PartType pair, no imports pointer, and an exports pointer.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554490), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.bd));
    }
    public static unsafe ComposablePartDefinition ab() {
        // Carries the shared ExportIdentifier literal, as u and v do, but passes IntPtr.Zero for
        // imports. aj follows this same pattern.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "{E613D64E-1EC9-401E-AA8C-6D1AC3E3252F}"), "PartType", 33554491), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.be));
    }
    public static unsafe ComposablePartDefinition ac() {
        // Minimal form, like aa: only PartType and exports.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554492), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.bf));
    }
    public static unsafe ComposablePartDefinition ad() {
        // Only PartType metadata, with imports pointer cc and exports pointer bg.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554494), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.cc), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.bg));
    }
    public static unsafe ComposablePartDefinition ae() {
        // Same form as ad, with imports pointer cd and exports pointer bh.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554495), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.cd), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.bh));
    }
    public static unsafe ComposablePartDefinition af() {
        // Metadata with CreationPolicy.Shared and PartType but no IsDisposalRequired pair,
        // matching q and t. Both pointers are supplied.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "PartType", 33554497), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.ce), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.bi));
    }
    public static unsafe ComposablePartDefinition ag() {
        // Only PartType metadata, with both pointers supplied.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554503), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.cf), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.bj));
    }
    public static unsafe ComposablePartDefinition ah() {
        // Minimal form: the PartType pair and an exports pointer, with no imports.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554505), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.bk));
    }
    public static unsafe ComposablePartDefinition ai() {
        // Same minimal form as ah, with exports pointer bl.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554508), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.bl));
    }
    public static unsafe ComposablePartDefinition aj() {
        // The ExportIdentifier literal is again the same as in u, v and ab. Imports are
        // IntPtr.Zero, as in ab.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "{E613D64E-1EC9-401E-AA8C-6D1AC3E3252F}"), "PartType", 33554511), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.bm));
    }
    public static unsafe ComposablePartDefinition ak() {
        // Only PartType metadata, with imports pointer cg and exports pointer bn.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554512), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.cg), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.bn));
    }
    public static unsafe ComposablePartDefinition al() {
        // This is the only method that passes CreationPolicy.NonShared. In MEF, a NonShared part
        // gets a new instance for each request instead of one shared instance. Apart from that
        // value, the metadata shape matches q, t and af.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.NonShared), "PartType", 33554528), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.ch), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.bo));
    }
}

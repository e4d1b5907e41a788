/*
 * Builds part definitions for a composition catalog. Each static method passes
 * CachingStub0.CreatePartDefinition three arguments in a fixed order: a metadata value, a pointer
 * to a static method that yields the part's imports, and a pointer to one that yields its exports.
 * Every metadata value carries a "PartType" key with a boxed integer, and a few parts add a nested
 * "Metadata" entry holding a creation policy or an export identifier. Parts without imports pass
 * IntPtr.Zero in the imports slot. The class has no fields, so the methods can be called in any
 * order and any number of times.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;

public static partial class PartDefinitions0 {
    /// <summary>
    /// The method must be unsafe because taking a static method's address with &amp; and converting
    /// that function pointer to IntPtr are allowed only in an unsafe context. The delegate* type
    /// fixes the shape of each target: ImportsDefinitions0.bah and ExportsDefinitions0.akq must be
    /// static methods that take one ComposablePartDefinition and return the matching IEnumerable,
    /// or this line no longer compiles. Changing either target's parameters or return type
    /// therefore breaks the build here rather than at run time.
    /// </summary>
    public static unsafe ComposablePartDefinition lb() {
        // The metadata here is one key and value: "PartType" with an integer literal. The explicit
        // (object) cast boxes the int before the call, the same way the other methods box their
        // values.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555010), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.bah), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.akq));
    }
    /// <summary>
    /// lc has the same shape as lb, with its own imports and exports methods. In this class each
    /// part points at an exports method that no other part uses, and the same holds for the imports
    /// methods, so editing one of those methods affects only the part that points at it.
    /// </summary>
    public static unsafe ComposablePartDefinition lc() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555011), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.bai), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.akr));
    }
    public static unsafe ComposablePartDefinition ld() {
        // From here on most parts have no imports. IntPtr.Zero fills the imports slot, but an
        // exports pointer is still given. Every method in this class passes a real exports
        // pointer; only the imports slot is ever left as zero.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555012), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.aks));
    }
    public static unsafe ComposablePartDefinition le() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555013), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.akt));
    }
    public static unsafe ComposablePartDefinition lf() {
        // The PartType integer cannot be derived from a method's position. le passes 33555013 but
        // lf passes 33555016, so the values rise through the class with gaps, and a value cannot
        // be computed from the one in the method before it.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555016), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.aku));
    }
    public static unsafe ComposablePartDefinition lg() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555018), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.akv));
    }
    public static unsafe ComposablePartDefinition lh() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555019), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.akw));
    }
    public static unsafe ComposablePartDefinition li() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555021), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.akx));
    }
    public static unsafe ComposablePartDefinition lj() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555022), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.aky));
    }
    public static unsafe ComposablePartDefinition lk() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555023), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.akz));
    }
    public static unsafe ComposablePartDefinition ll() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555024), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ala));
    }
    public static unsafe ComposablePartDefinition lm() {
        // Here StandardDictionaryGeneratorStub.c receives two key and value pairs. The first is
        // the key "Metadata" with a nested b call; the second is "PartType" with the boxed integer
        // 33555025. The nested call pairs the full name of CreationPolicy with
        // CreationPolicy.Shared, the MEF policy under which one instance of the part is shared by
        // every importer. Because the enum is boxed as object, it keeps its enum type rather than
        // becoming a plain int.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", (object)33555025), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.baj), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.alb));
    }
    public static unsafe ComposablePartDefinition ln() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555026), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.alc));
    }
    public static unsafe ComposablePartDefinition lo() {
        // lo, lp and lq step their PartType values by two (33555028, 33555030, 33555032). Each
        // value is a literal, so adding a part between two methods never forces renumbering of its
        // neighbours.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555028), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ald));
    }
    public static unsafe ComposablePartDefinition lp() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555030), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ale));
    }
    public static unsafe ComposablePartDefinition lq() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555032), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.alf));
    }
    public static unsafe ComposablePartDefinition lr() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555033), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.alg));
    }
    public static unsafe ComposablePartDefinition ls() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555034), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.alh));
    }
    public static unsafe ComposablePartDefinition lt() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555035), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ali));
    }
    public static unsafe ComposablePartDefinition lu() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555039), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.alj));
    }
    public static unsafe ComposablePartDefinition lv() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555040), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.alk));
    }
    public static unsafe ComposablePartDefinition lw() {
        // Calling any of these methods again runs the metadata call again and passes the same two
        // method addresses. Nothing in this class keeps the returned definition, so whether a
        // built definition is reused is up to CreatePartDefinition or its callers.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555041), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.all));
    }
    public static unsafe ComposablePartDefinition lx() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555042), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.alm));
    }
    public static unsafe ComposablePartDefinition ly() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555043), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.aln));
    }
    public static unsafe ComposablePartDefinition lz() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555050), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.alo));
    }
    public static unsafe ComposablePartDefinition ma() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555053), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.alp));
    }
    public static unsafe ComposablePartDefinition mb() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555054), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.alq));
    }
    public static unsafe ComposablePartDefinition mc() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555056), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.alr));
    }
    public static unsafe ComposablePartDefinition md() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555057), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.als));
    }
    public static unsafe ComposablePartDefinition me() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555058), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.alt));
    }
    public static unsafe ComposablePartDefinition mf() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555059), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.alu));
    }
    public static unsafe ComposablePartDefinition mg() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555060), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.alv));
    }
    public static unsafe ComposablePartDefinition mh() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555061), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.alw));
    }
    public static unsafe ComposablePartDefinition mi() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555062), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.alx));
    }
    public static unsafe ComposablePartDefinition mj() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555063), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.aly));
    }
    public static unsafe ComposablePartDefinition mk() {
        // Imports return at mk. The imports method names advance one step for each part that has
        // imports (baj for lm, bak here, bal for ml). The exports names advance one step for every
        // part (alb for lm, alz here). The two sequences therefore drift apart and cannot be
        // matched by position.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555064), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.bak), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.alz));
    }
    public static unsafe ComposablePartDefinition ml() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555066), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.bal), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ama));
    }
    public static unsafe ComposablePartDefinition mm() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555069), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.amb));
    }
    public static unsafe ComposablePartDefinition mn() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555070), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.amc));
    }
    public static unsafe ComposablePartDefinition mo() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555071), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.amd));
    }
    public static unsafe ComposablePartDefinition mp() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555072), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ame));
    }
    public static unsafe ComposablePartDefinition mq() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555073), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.amf));
    }
    public static unsafe ComposablePartDefinition mr() {
        // mr, ms and mt pass an imports pointer but plain one-pair metadata, so their metadata has
        // no creation policy entry. mu, just below, adds one.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555075), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.bam), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.amg));
    }
    public static unsafe ComposablePartDefinition ms() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555077), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.ban), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.amh));
    }
    public static unsafe ComposablePartDefinition mt() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555079), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.bao), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ami));
    }
    public static unsafe ComposablePartDefinition mu() {
        // This uses the same nested metadata as lm: a Shared creation policy under "Metadata",
        // next to the PartType value 33555081, with imports from bap and exports from amj. To
        // change the policy, edit only the nested b call; the outer c call and both pointers stay
        // as they are.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", (object)33555081), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.bap), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.amj));
    }
    public static unsafe ComposablePartDefinition mv() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555084), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.baq), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.amk));
    }
    public static unsafe ComposablePartDefinition mw() {
        // From mw through na the class returns to plain metadata with IntPtr.Zero for imports. The
        // exception is mz, whose metadata is nested.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555086), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.aml));
    }
    public static unsafe ComposablePartDefinition mx() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555087), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.amm));
    }
    public static unsafe ComposablePartDefinition my() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555088), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.amn));
    }
    public static unsafe ComposablePartDefinition mz() {
        // The nested metadata here pairs the key "ExportIdentifier" with a string literal, which
        // is passed as it is and not parsed in this method. This part has no imports, so unlike lm
        // and mu it combines the four-argument c call with IntPtr.Zero. Nothing in this method
        // sets a creation policy.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "{4A429415-25E9-41A6-924F-73E466900731}"), "PartType", (object)33555089), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.amo));
    }
    public static unsafe ComposablePartDefinition na() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555090), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.amp));
    }
    public static unsafe ComposablePartDefinition nb() {
        // nb and nc are the last parts in the class with imports, using bar and bas. Parts nd
        // through ng go back to IntPtr.Zero in the imports slot.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555097), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.bar), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.amq));
    }
    public static unsafe ComposablePartDefinition nc() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555098), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.bas), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.amr));
    }
    public static unsafe ComposablePartDefinition nd() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555101), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ams));
    }
    public static unsafe ComposablePartDefinition ne() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555102), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.amt));
    }
    public static unsafe ComposablePartDefinition nf() {
        // The jump from 33555102 in ne to 33555106 here is another gap in the PartType values.
        // When reordering or moving methods, keep each literal with its own method and its own
        // exports pointer.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555106), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.amu));
    }
    public static unsafe ComposablePartDefinition ng() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555107), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.amv));
    }
}

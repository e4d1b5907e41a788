/*
 * Builds MEF ComposablePartDefinition objects from constant data, one per public static method, by
 * handing CachingStub0.CreatePartDefinition three arguments: a dictionary from
 * StandardDictionaryGeneratorStub, an import slot and an export slot. Every dictionary carries a
 * PartType integer, and k, m and y also nest a second dictionary under the Metadata key. The
 * import slot holds either IntPtr.Zero or the address of an ImportsDefinitions0 method, while the
 * export slot always holds the address of an ExportsDefinitions0 method. Those methods are never
 * called here; only their addresses are taken and passed along. No state is shared, so the methods
 * can be called in any order and any number of times.
 */
using System;
using System.ComponentModel.Composition.Primitives;
using System.Collections.Generic;

/// <summary>
/// Declares no fields and caches nothing itself, so two calls to the same method make two
/// CreatePartDefinition calls with equal arguments; whether they yield one object or two is left to
/// CachingStub0.
/// </summary>
public static class PartDefinitions0
{
    /// <summary>
    /// Every method is marked unsafe because naming a delegate* type and taking a method's address
    /// with &amp; are allowed only in an unsafe context, so the project must allow unsafe code. k
    /// is the only part whose Metadata holds an ExportIdentifier, a fixed GUID-formatted string
    /// kept as text, next to PartType 33554434; its import slot is IntPtr.Zero.
    /// </summary>
    public static unsafe ComposablePartDefinition k() {
        // The cast goes through the typed delegate* first so the compiler checks that
        // ExportsDefinitions0.ax takes a ComposablePartDefinition and returns
        // IEnumerable<ExportDefinition>; only then is the address reduced to an untyped IntPtr,
        // after which nothing in this call can tell an import function from an export function.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "{FAC6DB70-F743-4B50-A0CB-C9783C1EE5FF}"), "PartType", 33554434), System.IntPtr.Zero, (System.IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ax));
    }
    /// <summary>
    /// l is flat: the b call receives a single key and value, whereas k's call to c receives two
    /// keys, Metadata and PartType, each followed by its value.
    /// </summary>
    public static unsafe ComposablePartDefinition l() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554440), System.IntPtr.Zero, (System.IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ay));
    }
    /// <summary>
    /// The nested key is the full name of the CreationPolicy enum type written as a string, while
    /// its value is the enum member Shared itself rather than text, so anything reading that entry
    /// sees an enum value, not the string "Shared".
    /// </summary>
    public static unsafe ComposablePartDefinition m() {
        // Argument order is metadata, imports, exports; because both pointer slots end up as
        // IntPtr, swapping ImportsDefinitions0.ck and ExportsDefinitions0.az would still compile,
        // so the order has to be kept by hand.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", 33554443), (System.IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.ck), (System.IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.az));
    }
    /// <summary>
    /// From n onward import and export names advance together, n taking cl and ba, o taking cm and
    /// bb; the import name advances only for parts that have imports, while the export name changes
    /// for every part.
    /// </summary>
    public static unsafe ComposablePartDefinition n() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554459), (System.IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.cl), (System.IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ba));
    }
    /// <summary>
    /// PartType values rise strictly from k to aw but are not consecutive, for example 33554459 in
    /// n then 33554471 in o, so each value has to be written out per part and cannot be computed
    /// from the method's position.
    /// </summary>
    public static unsafe ComposablePartDefinition o() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554471), (System.IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.cm), (System.IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.bb));
    }
    public static unsafe ComposablePartDefinition p() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554474), (System.IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.cn), (System.IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.bc));
    }
    /// <summary>
    /// p, q and r hold consecutive PartType values 33554474, 33554475 and 33554476 yet still point
    /// at distinct functions; no PartType value, import function or export function is used by more
    /// than one method here.
    /// </summary>
    public static unsafe ComposablePartDefinition q() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554475), (System.IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.co), (System.IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.bd));
    }
    public static unsafe ComposablePartDefinition r() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554476), (System.IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.cp), (System.IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.be));
    }
    public static unsafe ComposablePartDefinition s() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554483), (System.IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.cq), (System.IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.bf));
    }
    /// <summary>
    /// t passes IntPtr.Zero for imports as k and l do; the full set with a zero import slot is k,
    /// l, t, y, ag, an, ao, au and aw, nine of the thirty-eight methods.
    /// </summary>
    public static unsafe ComposablePartDefinition t() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554484), System.IntPtr.Zero, (System.IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.bg));
    }
    public static unsafe ComposablePartDefinition u() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554492), (System.IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.cr), (System.IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.bh));
    }
    public static unsafe ComposablePartDefinition v() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554493), (System.IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.cs), (System.IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.bi));
    }
    public static unsafe ComposablePartDefinition w() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554501), (System.IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.ct), (System.IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.bj));
    }
    /// <summary>
    /// x shows the widest PartType gap so far, 33554545 following 33554501 in w, again with its own
    /// import cu and export bk.
    /// </summary>
    public static unsafe ComposablePartDefinition x() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554545), (System.IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.cu), (System.IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.bk));
    }
    /// <summary>
    /// The nested dictionary here is built with c because it holds two entries,
    /// CreationPolicy.Shared and RootContainer, the latter paired with an empty string; y is the
    /// only part with two Metadata entries and, like k, it passes IntPtr.Zero for imports.
    /// </summary>
    public static unsafe ComposablePartDefinition y() {
        // The outer c call pairs the nested dictionary with Metadata and PartType with 33554584,
        // giving the same two-key shape as k and m, so only the inner call differs between those
        // three parts.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.c("System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared, "RootContainer", ""), "PartType", 33554584), System.IntPtr.Zero, (System.IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.bl));
    }
    public static unsafe ComposablePartDefinition z() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554586), (System.IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.cv), (System.IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.bm));
    }
    /// <summary>
    /// aa begins the two-letter method names after z, and ImportsDefinitions0.cw pairs with
    /// ExportsDefinitions0.bn; the import names have reached the c range while the export names are
    /// still in the b range, so the two name sequences cannot be matched by letter.
    /// </summary>
    public static unsafe ComposablePartDefinition aa() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554605), (System.IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.cw), (System.IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.bn));
    }
    public static unsafe ComposablePartDefinition ab() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554607), (System.IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.cx), (System.IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.bo));
    }
    public static unsafe ComposablePartDefinition ac() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554609), (System.IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.cy), (System.IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.bp));
    }
    public static unsafe ComposablePartDefinition ad() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554613), (System.IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.cz), (System.IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.bq));
    }
    public static unsafe ComposablePartDefinition ae() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554614), (System.IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.da), (System.IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.br));
    }
    public static unsafe ComposablePartDefinition af() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554618), (System.IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.db), (System.IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.bs));
    }
    /// <summary>
    /// ag has no imports, so the import sequence pauses here: af uses db, ag none, and ah resumes
    /// with dc.
    /// </summary>
    public static unsafe ComposablePartDefinition ag() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554619), System.IntPtr.Zero, (System.IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.bt));
    }
    public static unsafe ComposablePartDefinition ah() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554623), (System.IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.dc), (System.IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.bu));
    }
    public static unsafe ComposablePartDefinition ai() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554624), (System.IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.dd), (System.IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.bv));
    }
    public static unsafe ComposablePartDefinition aj() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554627), (System.IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.de), (System.IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.bw));
    }
    public static unsafe ComposablePartDefinition ak() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554629), (System.IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.df), (System.IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.bx));
    }
    public static unsafe ComposablePartDefinition al() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554632), (System.IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.dg), (System.IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.bz));
    }
    public static unsafe ComposablePartDefinition am() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554633), (System.IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.dh), (System.IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ca));
    }
    /// <summary>
    /// an and ao are adjacent import-free parts with PartType 33554636 and 33554637, each passing
    /// IntPtr.Zero and its own export address, cb and cc.
    /// </summary>
    public static unsafe ComposablePartDefinition an() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554636), System.IntPtr.Zero, (System.IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.cb));
    }
    public static unsafe ComposablePartDefinition ao() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554637), System.IntPtr.Zero, (System.IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.cc));
    }
    public static unsafe ComposablePartDefinition ap() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554663), (System.IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.di), (System.IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.cd));
    }
    public static unsafe ComposablePartDefinition aq() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554668), (System.IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.dj), (System.IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ce));
    }
    public static unsafe ComposablePartDefinition ar() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554674), (System.IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.dk), (System.IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.cf));
    }
    /// <summary>
    /// Method names go from ar straight to at; no method here is named as, which C# reserves as a
    /// keyword. at carries PartType 33554728, the largest jump in the sequence, 54 above ar's
    /// 33554674.
    /// </summary>
    public static unsafe ComposablePartDefinition at() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554728), (System.IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.dl), (System.IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.cg));
    }
    /// <summary>
    /// au follows at with the next PartType, 33554729, and takes no imports; its export address is
    /// ExportsDefinitions0.ch.
    /// </summary>
    public static unsafe ComposablePartDefinition au() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554729), System.IntPtr.Zero, (System.IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ch));
    }
    /// <summary>
    /// av pairs ImportsDefinitions0.dm, the last import function used here, with
    /// ExportsDefinitions0.ci.
    /// </summary>
    public static unsafe ComposablePartDefinition av() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554737), (System.IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.dm), (System.IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ci));
    }
    /// <summary>
    /// aw closes the class with the highest PartType, 33554738, and an IntPtr.Zero import slot, so
    /// the export sequence ends at cj.
    /// </summary>
    public static unsafe ComposablePartDefinition aw() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554738), System.IntPtr.Zero, (System.IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.cj));
    }
}

/*
 * Builds MEF ComposablePartDefinition objects, one per static method, each by handing
 * CachingStub0.CreatePartDefinition three things: a metadata dictionary, an import function or
 * IntPtr.Zero, and an export function. StandardDictionaryGeneratorStub builds the dictionaries;
 * its b, c and d methods are called with one, two and three key/value pairs. Every dictionary
 * holds a boxed int under "PartType", and many also nest a CreationPolicy under "Metadata". The
 * import and export functions are addresses of static methods in ImportsDefinitions0 and
 * ExportsDefinitions0, typed as managed function pointers and then cast to nint. The methods share
 * no state and can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;

public static unsafe partial class PartDefinitions0 {
    /// <summary>
    /// Shared part with imports. The dictionary built here is {"Metadata":
    /// {"System.ComponentModel.Composition.CreationPolicy": Shared}, "PartType": 33555177}, paired
    /// with import function alc and export function yi.
    /// </summary>
    public static System.ComponentModel.Composition.Primitives.ComposablePartDefinition ga() {
        // The compiler checks each &Method against its delegate* type, so a target with a
        // different parameter or return type fails to build. The cast to nint then drops that
        // signature, so whoever receives the nint has to call it with the same signature. The
        // import pointer always comes before the export pointer.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33555177), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.alc), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.yi));
    }
    /// <summary>
    /// Same shape as ga, but b with a single "PartType" pair replaces c, so no creation policy is
    /// recorded. MEF treats a part whose metadata lacks that key as CreationPolicy.Any.
    /// </summary>
    public static System.ComponentModel.Composition.Primitives.ComposablePartDefinition gb() {
        // The (object) cast boxes PartType as an int. A reader has to unbox it as int, not long or
        // uint, or the unboxing cast throws InvalidCastException.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555178), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.ald), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.yj));
    }
    /// <summary>
    /// First part in this set with no imports. IntPtr.Zero fills the import slot where other
    /// methods pass a function address, while export function yk is still supplied.
    /// </summary>
    public static System.ComponentModel.Composition.Primitives.ComposablePartDefinition gc() {
        // The policy sits in an inner dictionary under "Metadata", one level below the top-level
        // "PartType" entry, so a lookup has to go through that key first.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33555187), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.yk));
    }
    /// <summary>
    /// Bare part: only PartType 33555190 and export function yl, with neither a creation policy nor
    /// imports.
    /// </summary>
    public static System.ComponentModel.Composition.Primitives.ComposablePartDefinition gd() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555190), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.yl));
    }
    /// <summary>
    /// Shared, no imports: PartType 33555191 with export function ym.
    /// </summary>
    public static System.ComponentModel.Composition.Primitives.ComposablePartDefinition ge() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33555191), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ym));
    }
    /// <summary>
    /// Bare part with PartType 33555194 and export function yn.
    /// </summary>
    public static System.ComponentModel.Composition.Primitives.ComposablePartDefinition gf() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555194), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.yn));
    }
    /// <summary>
    /// Imports without a creation policy: the single-pair dictionary holds PartType 33555196,
    /// import function is ale, export function is yo.
    /// </summary>
    public static System.ComponentModel.Composition.Primitives.ComposablePartDefinition gg() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555196), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.ale), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.yo));
    }
    /// <summary>
    /// Same shape as gg, with PartType 33555197, imports alf and exports yp.
    /// </summary>
    public static System.ComponentModel.Composition.Primitives.ComposablePartDefinition gh() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555197), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.alf), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.yp));
    }
    /// <summary>
    /// Imports alg and exports yq with PartType 33555203. No policy entry, so MEF falls back to
    /// Any.
    /// </summary>
    public static System.ComponentModel.Composition.Primitives.ComposablePartDefinition gi() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555203), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.alg), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.yq));
    }
    /// <summary>
    /// Bare part: PartType 33555204, no imports, export function yr.
    /// </summary>
    public static System.ComponentModel.Composition.Primitives.ComposablePartDefinition gj() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555204), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.yr));
    }
    /// <summary>
    /// PartType 33555205 with imports alh and exports ys, no policy.
    /// </summary>
    public static System.ComponentModel.Composition.Primitives.ComposablePartDefinition gk() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555205), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.alh), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ys));
    }
    /// <summary>
    /// Starts a run, gl through gr, of Shared parts with no imports. They differ only in PartType
    /// (33555227, 228, 229, 230, 238, 242, 245) and in the export function, yt through yz.
    /// </summary>
    public static System.ComponentModel.Composition.Primitives.ComposablePartDefinition gl() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33555227), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.yt));
    }
    /// <summary>
    /// Shared, no imports, PartType 33555228, exports yu.
    /// </summary>
    public static System.ComponentModel.Composition.Primitives.ComposablePartDefinition gm() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33555228), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.yu));
    }
    /// <summary>
    /// Shared, no imports, PartType 33555229, exports yv.
    /// </summary>
    public static System.ComponentModel.Composition.Primitives.ComposablePartDefinition gn() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33555229), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.yv));
    }
    /// <summary>
    /// Shared, no imports, PartType 33555230, exports yw.
    /// </summary>
    public static System.ComponentModel.Composition.Primitives.ComposablePartDefinition go() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33555230), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.yw));
    }
    /// <summary>
    /// Shared, no imports, PartType 33555238, exports yx.
    /// </summary>
    public static System.ComponentModel.Composition.Primitives.ComposablePartDefinition gp() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33555238), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.yx));
    }
    /// <summary>
    /// Shared, no imports, PartType 33555242, exports yy.
    /// </summary>
    public static System.ComponentModel.Composition.Primitives.ComposablePartDefinition gq() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33555242), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.yy));
    }
    /// <summary>
    /// Last of the Shared run: PartType 33555245 with exports yz.
    /// </summary>
    public static System.ComponentModel.Composition.Primitives.ComposablePartDefinition gr() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33555245), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.yz));
    }
    /// <summary>
    /// Bare part: single "PartType" entry 33555248 and exports za. The export functions now
    /// continue with two-letter names starting at za after yz.
    /// </summary>
    public static System.ComponentModel.Composition.Primitives.ComposablePartDefinition gs() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555248), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.za));
    }
    /// <summary>
    /// Bare part: PartType 33555249, exports zb.
    /// </summary>
    public static System.ComponentModel.Composition.Primitives.ComposablePartDefinition gt() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555249), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.zb));
    }
    /// <summary>
    /// Shared part that also takes imports: PartType 33555251, import function ali, export function
    /// zc.
    /// </summary>
    public static System.ComponentModel.Composition.Primitives.ComposablePartDefinition gu() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33555251), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.ali), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.zc));
    }
    /// <summary>
    /// Shared, no imports: PartType 33555252, exports zd.
    /// </summary>
    public static System.ComponentModel.Composition.Primitives.ComposablePartDefinition gv() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33555252), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.zd));
    }
    /// <summary>
    /// Shared, no imports: PartType 33555253, exports ze.
    /// </summary>
    public static System.ComponentModel.Composition.Primitives.ComposablePartDefinition gw() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33555253), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ze));
    }
    /// <summary>
    /// Shared, no imports: PartType 33555255, exports zf.
    /// </summary>
    public static System.ComponentModel.Composition.Primitives.ComposablePartDefinition gx() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33555255), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.zf));
    }
    /// <summary>
    /// Shared, no imports: PartType 33555256, exports zg.
    /// </summary>
    public static System.ComponentModel.Composition.Primitives.ComposablePartDefinition gy() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33555256), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.zg));
    }
    /// <summary>
    /// First NonShared part. The dictionary is {"Metadata":
    /// {"System.ComponentModel.Composition.CreationPolicy": NonShared}, "PartType": 33555257}. MEF
    /// creates a new instance of a NonShared part for each request instead of reusing one. gz, ha,
    /// hb, hd and he are the NonShared parts here.
    /// </summary>
    public static System.ComponentModel.Composition.Primitives.ComposablePartDefinition gz() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.NonShared), "PartType", (object)33555257), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.zh));
    }
    /// <summary>
    /// NonShared, no imports: PartType 33555258, exports zi.
    /// </summary>
    public static System.ComponentModel.Composition.Primitives.ComposablePartDefinition ha() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.NonShared), "PartType", (object)33555258), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.zi));
    }
    /// <summary>
    /// NonShared, no imports: PartType 33555259, exports zj.
    /// </summary>
    public static System.ComponentModel.Composition.Primitives.ComposablePartDefinition hb() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.NonShared), "PartType", (object)33555259), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.zj));
    }
    /// <summary>
    /// Back to Shared between the NonShared parts: PartType 33555260, exports zk, no imports.
    /// </summary>
    public static System.ComponentModel.Composition.Primitives.ComposablePartDefinition hc() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33555260), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.zk));
    }
    /// <summary>
    /// NonShared, no imports: PartType 33555262, exports zl.
    /// </summary>
    public static System.ComponentModel.Composition.Primitives.ComposablePartDefinition hd() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.NonShared), "PartType", (object)33555262), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.zl));
    }
    /// <summary>
    /// Last NonShared part: PartType 33555263, exports zm.
    /// </summary>
    public static System.ComponentModel.Composition.Primitives.ComposablePartDefinition he() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.NonShared), "PartType", (object)33555263), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.zm));
    }
    /// <summary>
    /// Shared, no imports: PartType 33555265, exports zn.
    /// </summary>
    public static System.ComponentModel.Composition.Primitives.ComposablePartDefinition hf() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33555265), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.zn));
    }
    /// <summary>
    /// Bare part: PartType 33555270 and exports zo only.
    /// </summary>
    public static System.ComponentModel.Composition.Primitives.ComposablePartDefinition hg() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555270), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.zo));
    }
    /// <summary>
    /// Shared, no imports: PartType 33555271, exports zp.
    /// </summary>
    public static System.ComponentModel.Composition.Primitives.ComposablePartDefinition hh() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33555271), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.zp));
    }
    /// <summary>
    /// Imports without a policy: PartType 33555278, import function alj, export function zq.
    /// </summary>
    public static System.ComponentModel.Composition.Primitives.ComposablePartDefinition hi() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555278), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.alj), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.zq));
    }
    /// <summary>
    /// Bare part: PartType 33555281, exports zr.
    /// </summary>
    public static System.ComponentModel.Composition.Primitives.ComposablePartDefinition hj() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555281), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.zr));
    }
    /// <summary>
    /// Shared with imports: PartType 33555282, import function alk, export function zs.
    /// </summary>
    public static System.ComponentModel.Composition.Primitives.ComposablePartDefinition hk() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33555282), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.alk), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.zs));
    }
    /// <summary>
    /// PartType 33555284 with no policy. The import target is the ImportsDefinitions0 method named
    /// all, next in sequence after alk, and the exports are zt.
    /// </summary>
    public static System.ComponentModel.Composition.Primitives.ComposablePartDefinition hl() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555284), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.all), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.zt));
    }
    /// <summary>
    /// Shared, no imports: PartType 33555285, exports zu.
    /// </summary>
    public static System.ComponentModel.Composition.Primitives.ComposablePartDefinition hm() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33555285), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.zu));
    }
    /// <summary>
    /// Shared, no imports: PartType 33555297, exports zv.
    /// </summary>
    public static System.ComponentModel.Composition.Primitives.ComposablePartDefinition hn() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33555297), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.zv));
    }
    /// <summary>
    /// Shared, no imports: PartType 33555301, exports zw.
    /// </summary>
    public static System.ComponentModel.Composition.Primitives.ComposablePartDefinition ho() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33555301), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.zw));
    }
    /// <summary>
    /// Shared, no imports: PartType 33555303, exports zx.
    /// </summary>
    public static System.ComponentModel.Composition.Primitives.ComposablePartDefinition hp() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33555303), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.zx));
    }
    /// <summary>
    /// Shared with imports: PartType 33555305, import function alm, export function zy.
    /// </summary>
    public static System.ComponentModel.Composition.Primitives.ComposablePartDefinition hq() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33555305), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.alm), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.zy));
    }
    /// <summary>
    /// Shared, no imports: PartType 33555310, exports zz. The export functions after this one move
    /// to three-letter names starting at aaa.
    /// </summary>
    public static System.ComponentModel.Composition.Primitives.ComposablePartDefinition hr() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33555310), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.zz));
    }
    /// <summary>
    /// The d method takes three key/value pairs, so these dictionaries gain a third top-level
    /// entry, "IsDisposalRequired", holding a boxed true. hs, ht and hu are the only methods here
    /// that set it, and all three are Shared and supply imports.
    /// </summary>
    public static System.ComponentModel.Composition.Primitives.ComposablePartDefinition hs() {
        // Builds {"Metadata": {"System.ComponentModel.Composition.CreationPolicy": Shared},
        // "PartType": 33555326, "IsDisposalRequired": true}, with import function aln and export
        // function aaa. The true is boxed as a bool, so a reader must unbox it as bool.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.d("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33555326, "IsDisposalRequired", (object)true), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.aln), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.aaa));
    }
    /// <summary>
    /// Same three-entry shape as hs: PartType 33555329, imports alo, exports aab.
    /// </summary>
    public static System.ComponentModel.Composition.Primitives.ComposablePartDefinition ht() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.d("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33555329, "IsDisposalRequired", (object)true), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.alo), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.aab));
    }
    /// <summary>
    /// Last part here, with the same shape as hs: PartType 33555330, imports alp, exports aac.
    /// Across the methods, PartType rises from 33555177 in ga to this value, and no two methods
    /// repeat one.
    /// </summary>
    public static System.ComponentModel.Composition.Primitives.ComposablePartDefinition hu() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.d("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33555330, "IsDisposalRequired", (object)true), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.alp), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.aac));
    }
}

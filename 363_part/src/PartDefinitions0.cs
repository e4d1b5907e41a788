/*
 * Builds MEF composable part definitions, one per static factory method. Each factory hands
 * CachingStub0.CreatePartDefinition three values in a fixed order: a metadata dictionary from
 * StandardDictionaryGeneratorStub, the address of a static ImportsDefinitions0 function that
 * yields ImportDefinitions, and the address of a static ExportsDefinitions0 function that yields
 * ExportDefinitions. Most dictionaries hold only a "PartType" integer, while p, fc and go also
 * nest a "Metadata" dictionary. p, gn and the run from w through bw pass a zero pointer where the
 * others pass an import function. The methods share no state and need no call order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;
using NationalInstruments.Core;

/// <summary>
/// Holds no fields, so the factories are independent of one another and may be called any number of
/// times, in any order. Nothing here keeps a returned definition. A second call to the same method
/// builds a fresh metadata dictionary and calls CreatePartDefinition again, so any reuse of earlier
/// results is up to that callee.
/// </summary>
public static class PartDefinitions0 {
    /// <summary>
    /// Argument order carries meaning that the compiler stops checking once the addresses become
    /// nint: metadata first, then the imports address, then the exports address. Both addresses
    /// have the same nint type, so swapping the second and third arguments would still compile and
    /// would put an export-producing function in the imports slot.
    /// </summary>
    public static unsafe ComposablePartDefinition k() {
        // The typed cast around &ImportsDefinitions0.nu makes the compiler check that nu is
        // static, takes one ComposablePartDefinition and returns IEnumerable<ImportDefinition>.
        // The following cast to nint then drops that type. The pointer type names no calling
        // convention, so it is a managed function pointer. The address-of operator and the pointer
        // type are why each factory carries the unsafe modifier.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554440), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.nu), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.gp));
    }
    /// <summary>
    /// The unsafe modifier does not spread to callers. The signature exposes only
    /// ComposablePartDefinition, so ordinary code can call l and every other factory here without
    /// an unsafe block of its own.
    /// </summary>
    public static unsafe ComposablePartDefinition l() {
        // The literal 33554445 fits in int, so (Object) boxes it as an Int32, and every PartType
        // in this class is boxed the same way. A new box is allocated on each call. Writing a
        // literal with an L suffix would store an Int64 instead and change the runtime type that
        // readers of the dictionary receive.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554445), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.nv), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.gq));
    }
    /// <summary>
    /// The last type argument of each delegate* is its return type. Both target functions take the
    /// same parameter type, ComposablePartDefinition, which is also what m returns, so the imports
    /// pointer type and the exports pointer type differ only in what their targets return.
    /// </summary>
    public static unsafe ComposablePartDefinition m() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554463), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.nw), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.gr));
    }
    /// <summary>
    /// Traced for n: b receives the pair "PartType" and boxed 33554465 and returns the metadata
    /// dictionary. Then &amp;ImportsDefinitions0.nx and &amp;ExportsDefinitions0.gs become
    /// addresses, and the three values reach CreatePartDefinition in that order. C# evaluates
    /// arguments left to right, so the dictionary exists before either address is taken.
    /// </summary>
    public static unsafe ComposablePartDefinition n() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554465), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.nx), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.gs));
    }
    /// <summary>
    /// Each factory names its own pair of functions; o uses ny for imports and gt for exports. When
    /// a new part is made by copying a method like this, change the PartType literal and both
    /// function references. Otherwise two factories would point at the same import and export
    /// functions.
    /// </summary>
    public static unsafe ComposablePartDefinition o() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554473), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.ny), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.gt));
    }
    /// <summary>
    /// p differs from the plain factories in two ways. Its outer dictionary comes from c, which
    /// takes four arguments as two key and value pairs instead of b's single pair. It also passes
    /// default(IntPtr), a zero address, in the slot where most factories pass an import function.
    /// </summary>
    public static unsafe ComposablePartDefinition p() {
        // The inner c call runs first because its result is an argument of the outer call. It maps
        // "System.ComponentModel.Composition.CreationPolicy", the key MEF uses for part creation
        // policy, to CreationPolicy.Shared, and maps "RootContainer" to a string. That dictionary
        // becomes the value of the outer "Metadata" key, beside "PartType". Shared is MEF's policy
        // of one instance per container, reused by every importer.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.c("System.ComponentModel.Composition.CreationPolicy", (Object)CreationPolicy.Shared, "RootContainer", ""), "PartType", (Object)33554484), default(IntPtr), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.gu));
    }
    /// <summary>
    /// q returns to the plain shape: a one-pair dictionary plus both function addresses. Setting it
    /// beside p shows that this class gives some parts a "Metadata" entry and not others; nothing
    /// here requires one.
    /// </summary>
    public static unsafe ComposablePartDefinition q() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554487), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.nz), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.gv));
    }
    /// <summary>
    /// Across the class the PartType literals strictly increase from method to method, from
    /// 33554440 in k to 33554805 in go, so no two factories pass the same value. Neighbours may be
    /// adjacent, as q's 33554487 and r's 33554488 are, or far apart, as u's 33554495 and v's
    /// 33554516 are. This code relies on neither pattern.
    /// </summary>
    public static unsafe ComposablePartDefinition r() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554488), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.oa), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.gw));
    }
    public static unsafe ComposablePartDefinition s() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554489), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.ob), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.gx));
    }
    /// <summary>
    /// The key "PartType" is a string literal repeated in every factory. A misspelling in one
    /// method would still compile and would file that part's integer under a different key,
    /// affecting only that part.
    /// </summary>
    public static unsafe ComposablePartDefinition t() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554492), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.oc), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.gy));
    }
    public static unsafe ComposablePartDefinition u() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554495), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.od), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.gz));
    }
    /// <summary>
    /// v is the last factory before the run from w to bw that omits an import function. Apart from
    /// the pointer argument, the call in that run keeps the same shape as here.
    /// </summary>
    public static unsafe ComposablePartDefinition v() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554516), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.oe), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ha));
    }
    /// <summary>
    /// From w to bw every factory passes default(IntPtr) as the imports argument. That value is
    /// zero, and it goes into the nint parameter without a cast because nint and IntPtr are the
    /// same runtime type. How these parts end up without imports is decided by how
    /// CreatePartDefinition treats that zero.
    /// </summary>
    public static unsafe ComposablePartDefinition w() {
        // w still supplies an export function, hb. No method in this class passes zero for
        // exports, so every part built here has an export function even when it has no import
        // function.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554522), default(IntPtr), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.hb));
    }
    public static unsafe ComposablePartDefinition x() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554523), default(IntPtr), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.hc));
    }
    /// <summary>
    /// Within the run from w to bw, the PartType values are consecutive integers. y passes
    /// 33554524, one more than x's 33554523, and the run goes on one per method up to bw's
    /// 33554573.
    /// </summary>
    public static unsafe ComposablePartDefinition y() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554524), default(IntPtr), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.hd));
    }
    public static unsafe ComposablePartDefinition z() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554525), default(IntPtr), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.he));
    }
    public static unsafe ComposablePartDefinition aa() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554526), default(IntPtr), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.hf));
    }
    public static unsafe ComposablePartDefinition ab() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554527), default(IntPtr), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.hg));
    }
    /// <summary>
    /// Turning &amp;ExportsDefinitions0.hh into a function pointer allocates nothing and captures
    /// no target object, unlike building a Func delegate from the same method. The nint that
    /// results is only an address.
    /// </summary>
    public static unsafe ComposablePartDefinition ac() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554528), default(IntPtr), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.hh));
    }
    public static unsafe ComposablePartDefinition ad() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554529), default(IntPtr), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.hi));
    }
    public static unsafe ComposablePartDefinition ae() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554530), default(IntPtr), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.hj));
    }
    public static unsafe ComposablePartDefinition af() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554531), default(IntPtr), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.hk));
    }
    /// <summary>
    /// nint is pointer-sized, 32 bits in a 32-bit process and 64 bits in a 64-bit one, so the
    /// address of hl always fits without truncation, whichever the process is.
    /// </summary>
    public static unsafe ComposablePartDefinition ag() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554532), default(IntPtr), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.hl));
    }
    public static unsafe ComposablePartDefinition ah() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554533), default(IntPtr), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.hm));
    }
    public static unsafe ComposablePartDefinition ai() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554534), default(IntPtr), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.hn));
    }
    public static unsafe ComposablePartDefinition aj() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554535), default(IntPtr), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ho));
    }
    public static unsafe ComposablePartDefinition ak() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554536), default(IntPtr), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.hp));
    }
    /// <summary>
    /// If ExportsDefinitions0.hq were overloaded, the typed delegate* cast would pick the overload
    /// whose parameter and return types match the pointer type. Without that cast the address-of
    /// expression would have no target type to resolve against.
    /// </summary>
    public static unsafe ComposablePartDefinition al() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554537), default(IntPtr), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.hq));
    }
    public static unsafe ComposablePartDefinition am() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554538), default(IntPtr), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.hr));
    }
    public static unsafe ComposablePartDefinition an() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554539), default(IntPtr), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.hs));
    }
    public static unsafe ComposablePartDefinition ao() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554540), default(IntPtr), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ht));
    }
    public static unsafe ComposablePartDefinition ap() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554541), default(IntPtr), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.hu));
    }
    /// <summary>
    /// Function pointer types and address-of expressions compile only when the project allows
    /// unsafe code. Turning that compiler option off would fail every factory in this class, not
    /// just aq.
    /// </summary>
    public static unsafe ComposablePartDefinition aq() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554542), default(IntPtr), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.hv));
    }
    public static unsafe ComposablePartDefinition ar() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554543), default(IntPtr), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.hw));
    }
    public static unsafe ComposablePartDefinition at() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554544), default(IntPtr), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.hx));
    }
    public static unsafe ComposablePartDefinition au() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554545), default(IntPtr), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.hy));
    }
    public static unsafe ComposablePartDefinition av() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554546), default(IntPtr), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.hz));
    }
    /// <summary>
    /// There is no try or catch here. An exception thrown while b builds the dictionary, or inside
    /// CreatePartDefinition, travels straight to the caller of aw.
    /// </summary>
    public static unsafe ComposablePartDefinition aw() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554547), default(IntPtr), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ia));
    }
    public static unsafe ComposablePartDefinition ax() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554548), default(IntPtr), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ib));
    }
    public static unsafe ComposablePartDefinition ay() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554549), default(IntPtr), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ic));
    }
    public static unsafe ComposablePartDefinition az() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554550), default(IntPtr), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.id));
    }
    public static unsafe ComposablePartDefinition ba() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554551), default(IntPtr), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ie));
    }
    public static unsafe ComposablePartDefinition bb() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554552), default(IntPtr), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ig));
    }
    /// <summary>
    /// The value from CreatePartDefinition is returned as is, with no check or wrapping. Whatever
    /// that call produces for bc, null included, is exactly what the caller of bc gets.
    /// </summary>
    public static unsafe ComposablePartDefinition bc() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554553), default(IntPtr), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ih));
    }
    public static unsafe ComposablePartDefinition bd() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554554), default(IntPtr), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ii));
    }
    public static unsafe ComposablePartDefinition be() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554555), default(IntPtr), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ij));
    }
    public static unsafe ComposablePartDefinition bf() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554556), default(IntPtr), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ik));
    }
    public static unsafe ComposablePartDefinition bg() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554557), default(IntPtr), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.il));
    }
    public static unsafe ComposablePartDefinition bh() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554558), default(IntPtr), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.im));
    }
    /// <summary>
    /// default(IntPtr) and IntPtr.Zero are the same value, so writing either one in the imports
    /// slot would produce an identical call.
    /// </summary>
    public static unsafe ComposablePartDefinition bi() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554559), default(IntPtr), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.io));
    }
    public static unsafe ComposablePartDefinition bj() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554560), default(IntPtr), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ip));
    }
    public static unsafe ComposablePartDefinition bk() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554561), default(IntPtr), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.iq));
    }
    public static unsafe ComposablePartDefinition bl() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554562), default(IntPtr), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ir));
    }
    public static unsafe ComposablePartDefinition bm() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554563), default(IntPtr), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.it));
    }
    public static unsafe ComposablePartDefinition bn() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554564), default(IntPtr), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.iu));
    }
    /// <summary>
    /// The address-of operator accepts only static methods. If ExportsDefinitions0.iv became an
    /// instance method, this line would stop compiling rather than failing at run time.
    /// </summary>
    public static unsafe ComposablePartDefinition bo() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554565), default(IntPtr), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.iv));
    }
    public static unsafe ComposablePartDefinition bp() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554566), default(IntPtr), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.iw));
    }
    public static unsafe ComposablePartDefinition bq() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554567), default(IntPtr), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ix));
    }
    public static unsafe ComposablePartDefinition br() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554568), default(IntPtr), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.iy));
    }
    public static unsafe ComposablePartDefinition bs() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554569), default(IntPtr), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.iz));
    }
    public static unsafe ComposablePartDefinition bt() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554570), default(IntPtr), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ja));
    }
    public static unsafe ComposablePartDefinition bu() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554571), default(IntPtr), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.jb));
    }
    public static unsafe ComposablePartDefinition bv() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554572), default(IntPtr), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.jc));
    }
    /// <summary>
    /// bw closes the run of 52 factories, from w onward, that pass zero for imports. That count
    /// matches the 52 consecutive PartType values 33554522 to 33554573.
    /// </summary>
    public static unsafe ComposablePartDefinition bw() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554573), default(IntPtr), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.jd));
    }
    /// <summary>
    /// bx ends the run without imports and again passes an import function, of. Every factory from
    /// here through gm supplies both addresses.
    /// </summary>
    public static unsafe ComposablePartDefinition bx() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554575), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.of), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.je));
    }
    public static unsafe ComposablePartDefinition bz() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554579), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.og), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.jf));
    }
    public static unsafe ComposablePartDefinition ca() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554580), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.oh), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.jg));
    }
    public static unsafe ComposablePartDefinition cb() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554581), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.oi), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.jh));
    }
    public static unsafe ComposablePartDefinition cc() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554582), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.oj), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ji));
    }
    public static unsafe ComposablePartDefinition cd() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554583), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.ok), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.jj));
    }
    public static unsafe ComposablePartDefinition ce() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554585), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.ol), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.jk));
    }
    public static unsafe ComposablePartDefinition cf() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554586), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.om), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.jl));
    }
    /// <summary>
    /// The two function names advance independently; cg pairs oo with jm. This line is the only
    /// place the two are linked, so a function's position in one class does not tell which function
    /// of the other class belongs with it.
    /// </summary>
    public static unsafe ComposablePartDefinition cg() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554587), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.oo), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.jm));
    }
    public static unsafe ComposablePartDefinition ch() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554588), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.op), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.jn));
    }
    public static unsafe ComposablePartDefinition ci() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554589), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.oq), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.jo));
    }
    public static unsafe ComposablePartDefinition cj() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554590), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.os), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.jp));
    }
    public static unsafe ComposablePartDefinition ck() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554592), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.ot), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.jq));
    }
    public static unsafe ComposablePartDefinition cl() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554594), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.ou), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.jr));
    }
    public static unsafe ComposablePartDefinition cm() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554595), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.ov), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.js));
    }
    /// <summary>
    /// Nothing in the nint records the signature of ow. A receiver can call it correctly only by
    /// converting it back to the same delegate* type that was used here.
    /// </summary>
    public static unsafe ComposablePartDefinition cn() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554597), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.ow), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.jt));
    }
    public static unsafe ComposablePartDefinition co() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554599), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.ox), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ju));
    }
    public static unsafe ComposablePartDefinition cp() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554601), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.oy), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.jv));
    }
    public static unsafe ComposablePartDefinition cq() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554604), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.oz), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.jw));
    }
    public static unsafe ComposablePartDefinition cr() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554606), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.pa), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.jx));
    }
    public static unsafe ComposablePartDefinition cs() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554609), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.pb), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.jy));
    }
    public static unsafe ComposablePartDefinition ct() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554613), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.pc), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.jz));
    }
    public static unsafe ComposablePartDefinition cu() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554614), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.pd), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ka));
    }
    public static unsafe ComposablePartDefinition cv() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554616), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.pe), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.kb));
    }
    public static unsafe ComposablePartDefinition cw() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554618), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.pf), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.kc));
    }
    public static unsafe ComposablePartDefinition cx() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554619), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.pg), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.kd));
    }
    public static unsafe ComposablePartDefinition cy() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554624), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.ph), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ke));
    }
    /// <summary>
    /// Factories like cz have no parameters, and everything they pass is a constant or a static
    /// method address. Calling the same factory twice therefore passes equal metadata and identical
    /// addresses both times.
    /// </summary>
    public static unsafe ComposablePartDefinition cz() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554626), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.pi), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.kf));
    }
    public static unsafe ComposablePartDefinition da() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554628), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.pj), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.kg));
    }
    public static unsafe ComposablePartDefinition db() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554631), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.pk), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.kh));
    }
    public static unsafe ComposablePartDefinition dc() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554633), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.pl), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ki));
    }
    public static unsafe ComposablePartDefinition dd() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554634), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.pm), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.kj));
    }
    public static unsafe ComposablePartDefinition de() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554635), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.pn), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.kk));
    }
    public static unsafe ComposablePartDefinition df() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554636), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.po), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.kl));
    }
    public static unsafe ComposablePartDefinition dg() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554637), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.pp), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.km));
    }
    public static unsafe ComposablePartDefinition dh() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554638), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.pq), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.kn));
    }
    public static unsafe ComposablePartDefinition di() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554639), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.pr), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ko));
    }
    /// <summary>
    /// Arguments are evaluated before CreatePartDefinition is entered. If building the metadata
    /// dictionary throws for dj, CreatePartDefinition never runs for that call.
    /// </summary>
    public static unsafe ComposablePartDefinition dj() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554640), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.ps), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.kp));
    }
    public static unsafe ComposablePartDefinition dk() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554641), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.pt), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.kq));
    }
    public static unsafe ComposablePartDefinition dl() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554642), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.pu), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.kr));
    }
    public static unsafe ComposablePartDefinition dm() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554645), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.pv), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ks));
    }
    public static unsafe ComposablePartDefinition dn() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554646), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.pw), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.kt));
    }
    public static unsafe ComposablePartDefinition dp() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554647), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.px), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ku));
    }
    public static unsafe ComposablePartDefinition dq() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554649), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.py), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.kv));
    }
    public static unsafe ComposablePartDefinition dr() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554651), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.pz), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.kw));
    }
    public static unsafe ComposablePartDefinition ds() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554653), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.qa), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.kx));
    }
    public static unsafe ComposablePartDefinition dt() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554654), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.qb), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ky));
    }
    public static unsafe ComposablePartDefinition du() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554656), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.qc), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.kz));
    }
    public static unsafe ComposablePartDefinition dv() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554658), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.qd), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.la));
    }
    public static unsafe ComposablePartDefinition dw() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554660), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.qe), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.lb));
    }
    public static unsafe ComposablePartDefinition dx() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554662), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.qf), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.lc));
    }
    public static unsafe ComposablePartDefinition dy() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554664), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.qg), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ld));
    }
    public static unsafe ComposablePartDefinition dz() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554666), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.qh), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.le));
    }
    public static unsafe ComposablePartDefinition ea() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554668), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.qi), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.lf));
    }
    public static unsafe ComposablePartDefinition eb() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554670), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.qj), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.lg));
    }
    public static unsafe ComposablePartDefinition ec() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554672), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.qk), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.lh));
    }
    /// <summary>
    /// ec passes 33554672 and ed passes 33554686. Gaps like this carry no meaning in this code; the
    /// only property the literals keep is that each differs from the others.
    /// </summary>
    public static unsafe ComposablePartDefinition ed() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554686), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.ql), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.li));
    }
    public static unsafe ComposablePartDefinition ee() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554687), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.qm), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.lj));
    }
    public static unsafe ComposablePartDefinition ef() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554688), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.qn), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.lk));
    }
    public static unsafe ComposablePartDefinition eg() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554689), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.qo), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ll));
    }
    public static unsafe ComposablePartDefinition eh() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554690), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.qp), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.lm));
    }
    public static unsafe ComposablePartDefinition ei() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554691), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.qq), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ln));
    }
    public static unsafe ComposablePartDefinition ej() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554692), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.qr), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.lo));
    }
    public static unsafe ComposablePartDefinition ek() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554693), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.qs), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.lp));
    }
    public static unsafe ComposablePartDefinition el() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554694), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.qt), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.lq));
    }
    public static unsafe ComposablePartDefinition em() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554695), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.qu), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.lr));
    }
    /// <summary>
    /// The factories read and write no fields of this class, so calls running at the same time on
    /// different threads share nothing through it. Any coordination lies in the stubs they call.
    /// </summary>
    public static unsafe ComposablePartDefinition en() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554711), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.qv), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ls));
    }
    public static unsafe ComposablePartDefinition eo() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554712), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.qw), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.lt));
    }
    public static unsafe ComposablePartDefinition ep() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554713), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.qx), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.lu));
    }
    public static unsafe ComposablePartDefinition eq() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554714), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.qy), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.lv));
    }
    public static unsafe ComposablePartDefinition er() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554715), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.qz), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.lw));
    }
    public static unsafe ComposablePartDefinition es() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554716), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.ra), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.lx));
    }
    public static unsafe ComposablePartDefinition et() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554717), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.rb), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ly));
    }
    public static unsafe ComposablePartDefinition eu() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554718), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.rc), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.lz));
    }
    public static unsafe ComposablePartDefinition ev() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554719), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.rd), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ma));
    }
    public static unsafe ComposablePartDefinition ew() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554720), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.re), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.mb));
    }
    public static unsafe ComposablePartDefinition ex() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554721), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.rf), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.mc));
    }
    public static unsafe ComposablePartDefinition ey() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554722), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.rg), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.md));
    }
    public static unsafe ComposablePartDefinition ez() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554723), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.rh), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.me));
    }
    public static unsafe ComposablePartDefinition fa() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554724), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.ri), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.mf));
    }
    public static unsafe ComposablePartDefinition fb() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554725), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.rj), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.mg));
    }
    /// <summary>
    /// fc is the only factory whose nested metadata holds a CodeReadiness entry. The
    /// (CodeReadiness) cast before boxing makes the stored object a CodeReadiness enum value rather
    /// than a plain Int32, so a reader testing the value against that enum type gets a match. What
    /// the underlying 2 means is defined by that enum.
    /// </summary>
    public static unsafe ComposablePartDefinition fc() {
        // Here the inner dictionary comes from b because it holds one pair. The outer call is c
        // because it carries both "Metadata" and "PartType". Unlike p, fc also supplies an import
        // function, rk, which shows that nested metadata and imports are chosen independently.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("CodeReadiness", (Object)(CodeReadiness)2), "PartType", (Object)33554727), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.rk), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.mh));
    }
    /// <summary>
    /// fc's extra metadata does not carry over to fd. Each call builds its own dictionary from its
    /// own arguments, so fd's dictionary again holds PartType alone.
    /// </summary>
    public static unsafe ComposablePartDefinition fd() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554730), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.rl), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.mi));
    }
    public static unsafe ComposablePartDefinition fe() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554732), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.rm), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.mj));
    }
    public static unsafe ComposablePartDefinition ff() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554734), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.rn), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.mk));
    }
    public static unsafe ComposablePartDefinition fg() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554736), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.ro), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ml));
    }
    public static unsafe ComposablePartDefinition fh() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554741), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.rp), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.mm));
    }
    /// <summary>
    /// To give a part like fi nested metadata, switch the outer call from b to c, because the outer
    /// dictionary then needs two pairs. p, fc and go all follow this pattern.
    /// </summary>
    public static unsafe ComposablePartDefinition fi() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554766), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.rq), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.mn));
    }
    public static unsafe ComposablePartDefinition fj() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554767), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.rr), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.mo));
    }
    public static unsafe ComposablePartDefinition fk() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554768), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.rs), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.mp));
    }
    public static unsafe ComposablePartDefinition fl() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554769), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.rt), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.mq));
    }
    public static unsafe ComposablePartDefinition fm() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554770), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.ru), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.mr));
    }
    public static unsafe ComposablePartDefinition fn() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554771), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.rv), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ms));
    }
    public static unsafe ComposablePartDefinition fo() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554772), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.rw), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.mt));
    }
    public static unsafe ComposablePartDefinition fp() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554773), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.rx), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.mu));
    }
    public static unsafe ComposablePartDefinition fq() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554774), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.ry), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.mv));
    }
    public static unsafe ComposablePartDefinition fr() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554775), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.rz), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.mw));
    }
    /// <summary>
    /// Renaming a factory such as fs changes only how callers reach it. The part it builds is set
    /// by its PartType literal and the two functions it names, and the method's own name is never
    /// passed along.
    /// </summary>
    public static unsafe ComposablePartDefinition fs() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554779), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.sa), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.mx));
    }
    public static unsafe ComposablePartDefinition ft() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554780), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.sb), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.my));
    }
    public static unsafe ComposablePartDefinition fu() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554781), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.sc), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.mz));
    }
    public static unsafe ComposablePartDefinition fv() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554782), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.sd), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.na));
    }
    public static unsafe ComposablePartDefinition fw() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554783), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.se), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.nb));
    }
    public static unsafe ComposablePartDefinition fx() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554784), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.sf), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.nc));
    }
    public static unsafe ComposablePartDefinition fy() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554785), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.sg), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.nd));
    }
    public static unsafe ComposablePartDefinition fz() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554786), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.sh), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ne));
    }
    public static unsafe ComposablePartDefinition ga() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554787), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.si), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.nf));
    }
    public static unsafe ComposablePartDefinition gb() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554788), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.sj), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ng));
    }
    public static unsafe ComposablePartDefinition gc() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554793), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.sk), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.nh));
    }
    public static unsafe ComposablePartDefinition gd() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554794), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.sl), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ni));
    }
    public static unsafe ComposablePartDefinition ge() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554795), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.sm), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.nj));
    }
    public static unsafe ComposablePartDefinition gf() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554796), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.sn), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.nk));
    }
    public static unsafe ComposablePartDefinition gg() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554797), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.so), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.nl));
    }
    public static unsafe ComposablePartDefinition gh() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554798), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.sp), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.nm));
    }
    public static unsafe ComposablePartDefinition gi() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554799), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.sq), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.nn));
    }
    public static unsafe ComposablePartDefinition gj() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554800), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.sr), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.no));
    }
    public static unsafe ComposablePartDefinition gk() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554801), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.ss), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.np));
    }
    public static unsafe ComposablePartDefinition gl() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554802), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.st), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.nq));
    }
    public static unsafe ComposablePartDefinition gm() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554803), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.su), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.nr));
    }
    /// <summary>
    /// gn is the only factory after bw that passes zero for imports. gm before it and go after it
    /// both supply import functions, so gn's shape matches the run from w to bw rather than its
    /// neighbours.
    /// </summary>
    public static unsafe ComposablePartDefinition gn() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (Object)33554804), default(IntPtr), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ns));
    }
    /// <summary>
    /// go, the last factory, nests a one-pair "Metadata" dictionary that holds only
    /// CreationPolicy.Shared, with no "RootContainer" entry as in p. Unlike p, it also supplies an
    /// import function, sv.
    /// </summary>
    public static unsafe ComposablePartDefinition go() {
        // Its PartType, 33554805, comes right after gn's 33554804 and is the largest literal in
        // the class, so it ends the strictly increasing order kept through every method above.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (Object)CreationPolicy.Shared), "PartType", (Object)33554805), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.sv), (nint)(delegate *<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.nt));
    }
}

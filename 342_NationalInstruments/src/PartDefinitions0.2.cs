/*
 * Builds Managed Extensibility Framework part definitions, one per static method. Each method
 * passes three values to CachingStub0.CreatePartDefinition. The first is the result of
 * StandardDictionaryGeneratorStub.b or .c, built from a "PartType" key and a boxed integer; four
 * methods also add a "Metadata" entry that carries a creation policy. The second is IntPtr.Zero,
 * and the third is the address of a static ExportsDefinitions0 method that takes a part definition
 * and returns its export definitions. The class has no fields and its methods never call one
 * another, so they can run in any order and any number of times; any reuse of results is left to
 * CreatePartDefinition.
 */
using System;
using System.ComponentModel.Composition.Primitives;
using System.Collections.Generic;
using System.ComponentModel.Composition;

/// <summary>
/// Each member is a parameterless factory, and callers get a definition by calling the matching
/// method. For example, bn() yields the definition whose "PartType" value is 33554790 and whose
/// exports come from ExportsDefinitions0.uo.
/// </summary>
public static class PartDefinitions0
{
    /// <summary>
    /// The address of ExportsDefinitions0.uo is first typed as
    /// delegate*&lt;ComposablePartDefinition, IEnumerable&lt;ExportDefinition&gt;&gt;, so this line
    /// stops compiling if uo's parameter or return type changes. The cast to IntPtr then drops that
    /// signature, so whoever invokes the pointer must call it with exactly that shape. Taking a
    /// function pointer needs an unsafe context, which is why every method carries the unsafe
    /// modifier. The (object) cast boxes the integer as an int, so code that reads it back must
    /// unbox to int, not long.
    /// </summary>
    public static unsafe ComposablePartDefinition bn() { return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554790), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.uo); }
    /// <summary>
    /// Same shape as bn, with the next integer, 33554791, and the target up. The integer and the
    /// target are paired only by where they sit in this line, so a mismatched pair still compiles
    /// and nothing here detects it.
    /// </summary>
    public static unsafe ComposablePartDefinition bo() { return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554791), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.up); }
    /// <summary>
    /// bp calls StandardDictionaryGeneratorStub.c instead of b and passes two key and value pairs
    /// in order. The first is "Metadata", whose value is the result of b holding the MEF creation
    /// policy key with CreationPolicy.Shared; the second is "PartType" with 33554793. The policy
    /// therefore sits one level down, inside the "Metadata" value, not beside "PartType". In MEF,
    /// Shared means the container gives the same instance to every importer instead of creating one
    /// per request.
    /// </summary>
    public static unsafe ComposablePartDefinition bp() { return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", (object)StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33554793), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.uq); }
    /// <summary>
    /// This returns to the single-pair form: bq gives only "PartType" with 33554794, so no creation
    /// policy is passed for this part, and ur supplies its exports.
    /// </summary>
    public static unsafe ComposablePartDefinition bq() { return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554794), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ur); }
    /// <summary>
    /// From br through bx, the integer rises by one per method, from 33554795 to 33554801, and the
    /// targets run from us to uy in the same order. Adding a part in this run means choosing both
    /// values by hand, because neither is computed from the other.
    /// </summary>
    public static unsafe ComposablePartDefinition br() { return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554795), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.us); }
    public static unsafe ComposablePartDefinition bs() { return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554796), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ut); }
    public static unsafe ComposablePartDefinition bt() { return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554797), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.uu); }
    /// <summary>
    /// The second argument is IntPtr.Zero in every method of this class. Only the first argument
    /// (the key and value result) and the third (the export function pointer) vary from one part to
    /// the next.
    /// </summary>
    public static unsafe ComposablePartDefinition bu() { return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554798), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.uv); }
    public static unsafe ComposablePartDefinition bv() { return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554799), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.uw); }
    public static unsafe ComposablePartDefinition bw() { return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554800), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ux); }
    public static unsafe ComposablePartDefinition bx() { return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554801), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.uy); }
    /// <summary>
    /// bz is the second of the four methods that pass a creation policy. Like bp, it nests
    /// CreationPolicy.Shared under "Metadata", with "PartType" 33554803 and exports from uz.
    /// </summary>
    public static unsafe ComposablePartDefinition bz() { return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", (object)StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33554803), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.uz); }
    /// <summary>
    /// ca is the only method here that passes CreationPolicy.NonShared. Under MEF's rules, the
    /// container creates a new instance of this part for each request rather than sharing one. Its
    /// "PartType" is 33554805 and its exports come from va. Changing NonShared to Shared here would
    /// make every importer receive the same object.
    /// </summary>
    public static unsafe ComposablePartDefinition ca() { return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", (object)StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.NonShared), "PartType", (object)33554805), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.va); }
    /// <summary>
    /// From cb through cp, the integer rises by one per method, from 33554808 to 33554822, and the
    /// targets run from vb to vp in step. Each of these passes only "PartType".
    /// </summary>
    public static unsafe ComposablePartDefinition cb() { return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554808), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.vb); }
    public static unsafe ComposablePartDefinition cc() { return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554809), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.vc); }
    public static unsafe ComposablePartDefinition cd() { return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554810), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.vd); }
    /// <summary>
    /// Nothing is stored in a field, so each call to ce runs StandardDictionaryGeneratorStub.b
    /// again before calling CreatePartDefinition. Whether repeated calls return the same definition
    /// depends entirely on that callee.
    /// </summary>
    public static unsafe ComposablePartDefinition ce() { return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554811), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ve); }
    public static unsafe ComposablePartDefinition cf() { return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554812), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.vf); }
    public static unsafe ComposablePartDefinition cg() { return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554813), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.vg); }
    public static unsafe ComposablePartDefinition ch() { return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554814), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.vh); }
    public static unsafe ComposablePartDefinition ci() { return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554815), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.vi); }
    public static unsafe ComposablePartDefinition cj() { return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554816), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.vj); }
    public static unsafe ComposablePartDefinition ck() { return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554817), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.vk); }
    public static unsafe ComposablePartDefinition cl() { return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554818), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.vl); }
    public static unsafe ComposablePartDefinition cm() { return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554819), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.vm); }
    public static unsafe ComposablePartDefinition cn() { return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554820), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.vn); }
    public static unsafe ComposablePartDefinition co() { return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554821), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.vo); }
    public static unsafe ComposablePartDefinition cp() { return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554822), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.vp); }
    /// <summary>
    /// cq is the last of the four methods that pass a creation policy; the other three are bp, bz
    /// and ca. It nests CreationPolicy.Shared under "Metadata", with "PartType" 33554824 and
    /// exports from vq.
    /// </summary>
    public static unsafe ComposablePartDefinition cq() { return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", (object)StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33554824), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.vq); }
    /// <summary>
    /// From cr onward, every method uses the single-pair form. The integers run by one from
    /// 33554826 here to 33554859 at dz.
    /// </summary>
    public static unsafe ComposablePartDefinition cr() { return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554826), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.vr); }
    public static unsafe ComposablePartDefinition cs() { return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554827), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.vs); }
    public static unsafe ComposablePartDefinition ct() { return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554828), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.vt); }
    public static unsafe ComposablePartDefinition cu() { return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554829), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.vu); }
    public static unsafe ComposablePartDefinition cv() { return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554830), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.vv); }
    public static unsafe ComposablePartDefinition cw() { return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554831), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.vw); }
    public static unsafe ComposablePartDefinition cx() { return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554832), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.vx); }
    public static unsafe ComposablePartDefinition cy() { return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554833), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.vy); }
    public static unsafe ComposablePartDefinition cz() { return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554834), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.vz); }
    /// <summary>
    /// The target prefix moves from v to w here: cz points to vz with 33554834, and da points to wa
    /// with 33554835. The integer sequence continues unbroken across that change.
    /// </summary>
    public static unsafe ComposablePartDefinition da() { return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554835), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.wa); }
    public static unsafe ComposablePartDefinition db() { return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554836), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.wb); }
    public static unsafe ComposablePartDefinition dc() { return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554837), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.wc); }
    public static unsafe ComposablePartDefinition dd() { return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554838), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.wd); }
    public static unsafe ComposablePartDefinition de() { return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554839), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.we); }
    public static unsafe ComposablePartDefinition df() { return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554840), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.wf); }
    public static unsafe ComposablePartDefinition dg() { return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554841), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.wg); }
    public static unsafe ComposablePartDefinition dh() { return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554842), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.wh); }
    public static unsafe ComposablePartDefinition di() { return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554843), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.wi); }
    public static unsafe ComposablePartDefinition dj() { return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554844), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.wj); }
    public static unsafe ComposablePartDefinition dk() { return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554845), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.wk); }
    public static unsafe ComposablePartDefinition dl() { return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554846), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.wl); }
    public static unsafe ComposablePartDefinition dm() { return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554847), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.wm); }
    public static unsafe ComposablePartDefinition dn() { return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554848), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.wn); }
    /// <summary>
    /// The method-name letters and the target letters fall out of step from this line: dp points to
    /// wo, not wp, with 33554849. Read each part's export target from its own line rather than
    /// inferring it from the method name.
    /// </summary>
    public static unsafe ComposablePartDefinition dp() { return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554849), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.wo); }
    public static unsafe ComposablePartDefinition dq() { return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554850), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.wp); }
    public static unsafe ComposablePartDefinition dr() { return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554851), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.wq); }
    public static unsafe ComposablePartDefinition ds() { return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554852), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.wr); }
    public static unsafe ComposablePartDefinition dt() { return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554853), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ws); }
    public static unsafe ComposablePartDefinition du() { return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554854), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.wt); }
    public static unsafe ComposablePartDefinition dv() { return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554855), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.wu); }
    public static unsafe ComposablePartDefinition dw() { return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554856), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.wv); }
    public static unsafe ComposablePartDefinition dx() { return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554857), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ww); }
    public static unsafe ComposablePartDefinition dy() { return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554858), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.wx); }
    /// <summary>
    /// dz is the final factory and carries the highest integer in the class, 33554859, with exports
    /// from wy. A part added after it needs its own integer and ExportsDefinitions0 target, and
    /// both must be written by hand, because nothing here derives them.
    /// </summary>
    public static unsafe ComposablePartDefinition dz() { return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554859), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.wy); }
}

/*
 * Builds MEF ComposablePartDefinition objects, one per parameterless static method, each through a
 * single call to CachingStub0.CreatePartDefinition. Each call gets three arguments: metadata
 * assembled through StandardDictionaryGeneratorStub, an imports function address or IntPtr.Zero,
 * and an exports function address. The two addresses are static methods in ImportsDefinitions0 and
 * ExportsDefinitions0, typed to take a ComposablePartDefinition and return its import or export
 * definitions, then cast to nint. No two methods share a PartType value, an imports function or an
 * exports function, and the metadata is rebuilt on every call.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;

public static unsafe partial class PartDefinitions0 {
    /// <summary>
    /// The arguments to c alternate a string with a value: "Metadata" with the result of b, then
    /// "PartType" with 33554826. b receives the CreationPolicy key and CreationPolicy.Shared. That
    /// key string is the name MEF uses for a part's creation policy, and Shared asks for one
    /// instance reused by all importers in a container.
    /// </summary>
    public static ComposablePartDefinition bm() {
        // Both addresses become nint, so the compiler checks each target's signature against its
        // delegate* type but not the argument order. Every method keeps the imports address second
        // and the exports address third, and a swap would still compile. Taking &Method needs a
        // static method with exactly that signature and an unsafe context, which the class
        // modifier supplies.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "PartType", 33554826), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.vr, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ml);
    }

    /// <summary>
    /// Passes IntPtr.Zero where bm passes an imports function, as 33 of the 47 methods here do.
    /// Only bm, bv, bz, cc, cj and cz through dh pass one.
    /// </summary>
    public static ComposablePartDefinition bn() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "PartType", 33554836), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.mm);
    }

    /// <summary>
    /// PartType values are all distinct and rise through the file, from 33554826 in bm to 33555479
    /// in dh. Here 33554839 sits between bn's 33554836 and bp's 33554840.
    /// </summary>
    public static ComposablePartDefinition bo() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "PartType", 33554839), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.mn);
    }

    /// <summary>
    /// Export function names advance one step per method in method order, from ml in bm to of in
    /// dh, so bp takes mo after bo's mn.
    /// </summary>
    public static ComposablePartDefinition bp() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "PartType", 33554840), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.mo);
    }

    /// <summary>
    /// Same Shared metadata and no imports function, with PartType 33554850 and exports from mp.
    /// </summary>
    public static ComposablePartDefinition bq() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "PartType", 33554850), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.mp);
    }

    /// <summary>
    /// PartType 33554879 is the last value below 33555245; the next method, bs, jumps to 33555245.
    /// </summary>
    public static ComposablePartDefinition br() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "PartType", 33554879), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.mq);
    }

    /// <summary>
    /// Exports come from mr. bs and bt use adjacent PartType values, 33555245 and 33555246.
    /// </summary>
    public static ComposablePartDefinition bs() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "PartType", 33555245), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.mr);
    }

    public static ComposablePartDefinition bt() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "PartType", 33555246), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ms);
    }

    /// <summary>
    /// Exports come from mt, with PartType 33555250, two above bt's 33555246.
    /// </summary>
    public static ComposablePartDefinition bu() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "PartType", 33555250), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.mt);
    }

    /// <summary>
    /// The second method to pass an imports function, vs, alongside exports mu. Imports names
    /// advance once per importing method: vr, vs, vt, vu, vv, then vw through we.
    /// </summary>
    public static ComposablePartDefinition bv() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "PartType", 33555252), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.vs, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.mu);
    }

    /// <summary>
    /// No imports function; exports from mv with PartType 33555274.
    /// </summary>
    public static ComposablePartDefinition bw() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "PartType", 33555274), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.mv);
    }

    /// <summary>
    /// Exports come from mw with PartType 33555279. The method that follows is bz, and it takes the
    /// next export name, mx.
    /// </summary>
    public static ComposablePartDefinition bx() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "PartType", 33555279), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.mw);
    }

    /// <summary>
    /// Pairs imports vt with exports mx under PartType 33555283. Like every importing method here,
    /// it also carries the Shared metadata.
    /// </summary>
    public static ComposablePartDefinition bz() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "PartType", 33555283), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.vt, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.mx);
    }

    /// <summary>
    /// Export names roll from the m series into the n series after mz, so ca's my is followed by
    /// cb's mz and cc's na.
    /// </summary>
    public static ComposablePartDefinition ca() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "PartType", 33555285), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.my);
    }

    public static ComposablePartDefinition cb() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "PartType", 33555292), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.mz);
    }

    /// <summary>
    /// Pairs imports vu with exports na under PartType 33555300.
    /// </summary>
    public static ComposablePartDefinition cc() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "PartType", 33555300), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.vu, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.na);
    }

    public static ComposablePartDefinition cd() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "PartType", 33555305), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.nb);
    }

    /// <summary>
    /// Exports come from nc with PartType 33555307, two above cd's 33555305.
    /// </summary>
    public static ComposablePartDefinition ce() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "PartType", 33555307), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.nc);
    }

    public static ComposablePartDefinition cf() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "PartType", 33555322), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.nd);
    }

    /// <summary>
    /// cf and cg use adjacent values 33555322 and 33555323, with exports nd and ne.
    /// </summary>
    public static ComposablePartDefinition cg() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "PartType", 33555323), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ne);
    }

    public static ComposablePartDefinition ch() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "PartType", 33555343), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.nf);
    }

    /// <summary>
    /// No imports function; exports from ng with PartType 33555367.
    /// </summary>
    public static ComposablePartDefinition ci() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "PartType", 33555367), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ng);
    }

    /// <summary>
    /// Pairs imports vv with exports nh. It is the last method carrying the Shared metadata before
    /// the run that omits it.
    /// </summary>
    public static ComposablePartDefinition cj() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "PartType", 33555376), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.vv, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.nh);
    }

    /// <summary>
    /// From here through cy, the metadata argument is b called directly with "PartType" and a
    /// value, and c is not called. These parts therefore carry no "Metadata" entry and no
    /// CreationPolicy key in what is passed to CreatePartDefinition. All fifteen methods in this
    /// run pass IntPtr.Zero for imports.
    /// </summary>
    public static ComposablePartDefinition ck() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555404), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ni);
    }

    /// <summary>
    /// PartType values here run consecutively from 33555409 in cl to 33555415 in cr, after ck's
    /// 33555404.
    /// </summary>
    public static ComposablePartDefinition cl() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555409), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.nj);
    }

    public static ComposablePartDefinition cm() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555410), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.nk);
    }

    public static ComposablePartDefinition cn() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555411), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.nl);
    }

    public static ComposablePartDefinition co() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555412), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.nm);
    }

    public static ComposablePartDefinition cp() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555413), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.nn);
    }

    public static ComposablePartDefinition cq() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555414), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.no);
    }

    public static ComposablePartDefinition cr() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555415), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.np);
    }

    /// <summary>
    /// cs takes 33555417, skipping one value after cr's 33555415, and exports through nq.
    /// </summary>
    public static ComposablePartDefinition cs() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555417), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.nq);
    }

    /// <summary>
    /// ct to cy use the consecutive values 33555421 to 33555426, with exports nr to nw advancing in
    /// step.
    /// </summary>
    public static ComposablePartDefinition ct() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555421), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.nr);
    }

    public static ComposablePartDefinition cu() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555422), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ns);
    }

    public static ComposablePartDefinition cv() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555423), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.nt);
    }

    public static ComposablePartDefinition cw() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555424), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.nu);
    }

    public static ComposablePartDefinition cx() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555425), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.nv);
    }

    /// <summary>
    /// cy ends the run without creation policy metadata. Its exports function nw is followed by nx
    /// in cz.
    /// </summary>
    public static ComposablePartDefinition cy() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555426), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.nw);
    }

    /// <summary>
    /// From cz to dh, every method returns to the Shared metadata and passes both an imports and an
    /// exports function, pairing vw with nx here. PartType jumps from cy's 33555426 to 33555460.
    /// </summary>
    public static ComposablePartDefinition cz() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "PartType", 33555460), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.vw, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.nx);
    }

    /// <summary>
    /// da to dh use the consecutive PartType values 33555472 to 33555479, with imports vx to we and
    /// exports ny to of advancing one per method.
    /// </summary>
    public static ComposablePartDefinition da() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "PartType", 33555472), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.vx, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ny);
    }

    /// <summary>
    /// Pairs imports vy with exports nz under PartType 33555473.
    /// </summary>
    public static ComposablePartDefinition db() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "PartType", 33555473), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.vy, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.nz);
    }

    /// <summary>
    /// Export names roll into the o series here: dc takes oa after db's nz, and imports take vz.
    /// </summary>
    public static ComposablePartDefinition dc() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "PartType", 33555474), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.vz, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.oa);
    }

    /// <summary>
    /// Imports names roll from the v series into the w series at wa, paired with exports ob.
    /// </summary>
    public static ComposablePartDefinition dd() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "PartType", 33555475), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.wa, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ob);
    }

    public static ComposablePartDefinition de() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "PartType", 33555476), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.wb, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.oc);
    }

    /// <summary>
    /// Pairs imports wc with exports od under PartType 33555477.
    /// </summary>
    public static ComposablePartDefinition df() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "PartType", 33555477), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.wc, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.od);
    }

    public static ComposablePartDefinition dg() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "PartType", 33555478), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.wd, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.oe);
    }

    /// <summary>
    /// Holds the largest PartType in the file, 33555479, and pairs the last imports function, we,
    /// with the last exports function, of.
    /// </summary>
    public static ComposablePartDefinition dh() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "PartType", 33555479), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.we, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.of);
    }
}

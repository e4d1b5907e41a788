/*
 * Builds MEF ComposablePartDefinition objects, one per parameterless static method, by passing
 * three arguments to CachingStub0.CreatePartDefinition. The first is a value from
 * StandardDictionaryGeneratorStub carrying the key "PartType" with a number. The second is the
 * address of a function that yields ImportDefinition objects, and the third the address of a
 * function that yields ExportDefinition objects. The addresses are taken as C# managed function
 * pointers and cast to IntPtr, which needs the unsafe context the class declaration supplies. Four
 * methods supply an import function; the rest put a zero IntPtr in that slot and supply only an
 * export function. No state is kept in this part of the class, so the methods can be called in any
 * order and any number of times.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;

public static unsafe partial class PartDefinitions0
{
    /// <summary>
    /// The inner cast to delegate*&lt;ComposablePartDefinition,
    /// IEnumerable&lt;ImportDefinition&gt;&gt; makes the compiler check that
    /// ImportsDefinitions0.azt has exactly that signature. The outer cast to IntPtr drops the type,
    /// so from there on nothing stops the import and export addresses from being passed in the
    /// wrong order.
    /// </summary>
    public static ComposablePartDefinition bh()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554641), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.azt, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aba);
    }

    /// <summary>
    /// No import function is given here: new IntPtr(0) fills the import slot while
    /// ExportsDefinitions0.abb still fills the export slot. Every method except bh, bk, bo and bp
    /// has this same shape.
    /// </summary>
    public static ComposablePartDefinition bi()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554672), new IntPtr(0), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.abb);
    }

    public static ComposablePartDefinition bj()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554675), new IntPtr(0), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.abc);
    }

    /// <summary>
    /// Pairs ImportsDefinitions0.azu with ExportsDefinitions0.abd. Across the four methods that
    /// have an import function, the import names run azt, azu, azv and azw in declaration order.
    /// </summary>
    public static ComposablePartDefinition bk()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554676), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.azu, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.abd);
    }

    /// <summary>
    /// The int literal 33554677 is the only thing that sets this part's first argument apart from
    /// those of bj and bk, since the key string "PartType" is identical in every b call.
    /// </summary>
    public static ComposablePartDefinition bl()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554677), new IntPtr(0), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.abe);
    }

    public static ComposablePartDefinition bm()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554682), new IntPtr(0), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.abf);
    }

    public static ComposablePartDefinition bn()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554683), new IntPtr(0), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.abg);
    }

    /// <summary>
    /// The only method that calls StandardDictionaryGeneratorStub.c instead of b. Its arguments
    /// alternate a string and a value: "Metadata" with a nested b(...) result, then "PartType" with
    /// 33554684. This part therefore receives one more string-keyed value than the others.
    /// </summary>
    public static ComposablePartDefinition bo()
    {
        // CreationPolicy.Shared is the MEF policy under which a container supplies one instance of
        // the part to all of its importers. The string given with it is the fully qualified name
        // of the CreationPolicy enum, not a free-form label.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "PartType", 33554684), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.azv, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.abh);
    }

    /// <summary>
    /// ImportsDefinitions0.azw is the last import function passed in this class; every method after
    /// bp passes a zero IntPtr for imports.
    /// </summary>
    public static ComposablePartDefinition bp()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554686), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.azw, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.abi);
    }

    /// <summary>
    /// The numbers given with "PartType" increase in declaration order, with gaps up to bu: for
    /// example 33554686 in bp, 33554693 here, 33554696 in br and 33554703 in bs.
    /// </summary>
    public static ComposablePartDefinition bq()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554693), new IntPtr(0), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.abj);
    }

    public static ComposablePartDefinition br()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554696), new IntPtr(0), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.abk);
    }

    public static ComposablePartDefinition bs()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554703), new IntPtr(0), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.abl);
    }

    public static ComposablePartDefinition bt()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554706), new IntPtr(0), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.abm);
    }

    /// <summary>
    /// From bu through dt each number is exactly one more than the previous method's: 33554707
    /// here, 33554708 in bv, and on up to 33554756 in dt. A method inserted inside this run cannot
    /// take the next integer without repeating a value already used.
    /// </summary>
    public static ComposablePartDefinition bu()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554707), new IntPtr(0), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.abn);
    }

    public static ComposablePartDefinition bv()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554708), new IntPtr(0), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.abo);
    }

    public static ComposablePartDefinition bw()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554709), new IntPtr(0), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.abp);
    }

    public static ComposablePartDefinition bx()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554710), new IntPtr(0), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.abq);
    }

    /// <summary>
    /// 33554711 continues directly from the 33554710 in bx, and the export name abr likewise
    /// follows abq.
    /// </summary>
    public static ComposablePartDefinition bz()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554711), new IntPtr(0), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.abr);
    }

    public static ComposablePartDefinition ca()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554712), new IntPtr(0), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.abs);
    }

    public static ComposablePartDefinition cb()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554713), new IntPtr(0), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.abt);
    }

    public static ComposablePartDefinition cc()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554714), new IntPtr(0), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.abu);
    }

    public static ComposablePartDefinition cd()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554715), new IntPtr(0), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.abv);
    }

    public static ComposablePartDefinition ce()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554716), new IntPtr(0), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.abw);
    }

    public static ComposablePartDefinition cf()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554717), new IntPtr(0), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.abx);
    }

    public static ComposablePartDefinition cg()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554718), new IntPtr(0), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aby);
    }

    public static ComposablePartDefinition ch()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554719), new IntPtr(0), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.abz);
    }

    /// <summary>
    /// Only the address of ExportsDefinitions0.aca is passed and the function is not run here. Any
    /// cost or failure inside it shows up only when something calls through the pointer with a
    /// ComposablePartDefinition argument.
    /// </summary>
    public static ComposablePartDefinition ci()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554720), new IntPtr(0), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aca);
    }

    public static ComposablePartDefinition cj()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554721), new IntPtr(0), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.acb);
    }

    public static ComposablePartDefinition ck()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554722), new IntPtr(0), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.acc);
    }

    public static ComposablePartDefinition cl()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554723), new IntPtr(0), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.acd);
    }

    public static ComposablePartDefinition cm()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554724), new IntPtr(0), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ace);
    }

    public static ComposablePartDefinition cn()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554725), new IntPtr(0), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.acf);
    }

    public static ComposablePartDefinition co()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554726), new IntPtr(0), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.acg);
    }

    public static ComposablePartDefinition cp()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554727), new IntPtr(0), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ach);
    }

    public static ComposablePartDefinition cq()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554728), new IntPtr(0), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aci);
    }

    /// <summary>
    /// C# evaluates arguments left to right, so the StandardDictionaryGeneratorStub.b call runs
    /// before the export address is taken. Taking a static method's address cannot throw, so an
    /// exception here can come only from b or from CreatePartDefinition, and it reaches the caller
    /// uncaught.
    /// </summary>
    public static ComposablePartDefinition cr()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554729), new IntPtr(0), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.acj);
    }

    public static ComposablePartDefinition cs()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554730), new IntPtr(0), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ack);
    }

    public static ComposablePartDefinition ct()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554731), new IntPtr(0), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.acl);
    }

    public static ComposablePartDefinition cu()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554732), new IntPtr(0), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.acm);
    }

    public static ComposablePartDefinition cv()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554733), new IntPtr(0), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.acn);
    }

    /// <summary>
    /// No unmanaged keyword appears in the delegate* type, so the pointer uses the managed calling
    /// convention and must point at a managed static method.
    /// </summary>
    public static ComposablePartDefinition cw()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554734), new IntPtr(0), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aco);
    }

    public static ComposablePartDefinition cx()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554735), new IntPtr(0), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.acp);
    }

    public static ComposablePartDefinition cy()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554736), new IntPtr(0), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.acq);
    }

    public static ComposablePartDefinition cz()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554737), new IntPtr(0), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.acr);
    }

    /// <summary>
    /// Whatever CreatePartDefinition returns, including null, goes straight back to the caller with
    /// no check or conversion in between.
    /// </summary>
    public static ComposablePartDefinition da()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554738), new IntPtr(0), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.acs);
    }

    public static ComposablePartDefinition db()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554739), new IntPtr(0), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.act);
    }

    public static ComposablePartDefinition dc()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554740), new IntPtr(0), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.acu);
    }

    public static ComposablePartDefinition dd()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554741), new IntPtr(0), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.acv);
    }

    public static ComposablePartDefinition de()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554742), new IntPtr(0), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.acw);
    }

    public static ComposablePartDefinition df()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554743), new IntPtr(0), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.acx);
    }

    public static ComposablePartDefinition dg()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554744), new IntPtr(0), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.acy);
    }

    /// <summary>
    /// The &amp;ExportsDefinitions0.acz form is allowed only because the target is a static method
    /// and the class is declared unsafe; an instance method could not be passed this way.
    /// </summary>
    public static ComposablePartDefinition dh()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554745), new IntPtr(0), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.acz);
    }

    public static ComposablePartDefinition di()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554746), new IntPtr(0), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ada);
    }

    public static ComposablePartDefinition dj()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554747), new IntPtr(0), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.adb);
    }

    public static ComposablePartDefinition dk()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554748), new IntPtr(0), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.adc);
    }

    /// <summary>
    /// Export names keep advancing with the methods: adb in dj, adc in dk and ade here. Each method
    /// in the class passes a different export function, so no two parts share one.
    /// </summary>
    public static ComposablePartDefinition dl()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554749), new IntPtr(0), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ade);
    }

    public static ComposablePartDefinition dm()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554750), new IntPtr(0), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.adf);
    }

    public static ComposablePartDefinition dn()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554751), new IntPtr(0), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.adg);
    }

    /// <summary>
    /// Nothing in this class keeps the returned object, so each call to dp makes a fresh
    /// CreatePartDefinition call with the same arguments. Whether that yields a new or reused
    /// object depends on CreatePartDefinition alone.
    /// </summary>
    public static ComposablePartDefinition dp()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554752), new IntPtr(0), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.adh);
    }

    public static ComposablePartDefinition dq()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554753), new IntPtr(0), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.adi);
    }

    public static ComposablePartDefinition dr()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554754), new IntPtr(0), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.adj);
    }

    public static ComposablePartDefinition ds()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554755), new IntPtr(0), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.adk);
    }

    /// <summary>
    /// dt ends the class with 33554756 and ExportsDefinitions0.adl, the highest number and the last
    /// export name in it. Like the other exports-only methods, its result depends only on these two
    /// values and the zero import slot.
    /// </summary>
    public static ComposablePartDefinition dt()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554756), new IntPtr(0), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.adl);
    }
}

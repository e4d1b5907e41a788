/*
 * Supplies parameterless static factories, each returning a MEF ComposablePartDefinition from one
 * call to CachingStub0.CreatePartDefinition. Each call passes three arguments: a value from
 * StandardDictionaryGeneratorStub built from the key "PartType" and a number specific to that
 * method, an imports argument, and a pointer to an export-producing method in ExportsDefinitions0.
 * The imports argument is IntPtr.Zero in every method except fq and gb, which pass a pointer into
 * ImportsDefinitions0, and only gb and gc also pair a "Metadata" key with CreationPolicy.Shared.
 * The methods share no fields and need no call order. Each call runs CreatePartDefinition again,
 * and nothing in this class stores what it returns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;

#pragma warning disable 1591

public static partial class PartDefinitions0
{
    /// <summary>
    /// Passes the number 33554757, an imports argument of IntPtr.Zero and the address of
    /// ExportsDefinitions0.adm. Every method from here through fp has this exact shape. Each one
    /// raises the number by one and moves to the next export method. For example, dv passes
    /// 33554758 with adn, and fp, the 48th method, passes 33554804 with afh, since 33554757 + 47 =
    /// 33554804. When adding a method to this run, continue both sequences together.
    /// </summary>
    public static unsafe ComposablePartDefinition du()
    {
        // Taking a static method's address with & is only allowed in an unsafe context, so the
        // method needs the unsafe modifier. The address is first typed as
        // delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>, so adm must be
        // static and have exactly that signature, or this line no longer compiles. Only then is it
        // cast to IntPtr to fit the parameter. Because a method address is passed and not a list,
        // no export definitions are produced while this line runs.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554757), global::System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.adm);
    }

    public static unsafe ComposablePartDefinition dv()
    {
        // Same shape as du, one step further: 33554758 and adn. In the shown methods no two calls
        // pass the same PartType number, and no two point at the same export method.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554758), global::System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.adn);
    }

    public static unsafe ComposablePartDefinition dw()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554759), global::System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ado);
    }

    public static unsafe ComposablePartDefinition dx()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554760), global::System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.adp);
    }

    public static unsafe ComposablePartDefinition dy()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554761), global::System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.adq);
    }

    /// <summary>
    /// Sixth method of the run, at 33554762 with adr (33554757 + 5). This shows the count from du
    /// lining up with both the number and the export name.
    /// </summary>
    public static unsafe ComposablePartDefinition dz()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554762), global::System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.adr);
    }

    public static unsafe ComposablePartDefinition ea()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554763), global::System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ads);
    }

    public static unsafe ComposablePartDefinition eb()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554764), global::System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.adt);
    }

    public static unsafe ComposablePartDefinition ec()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554765), global::System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.adu);
    }

    /// <summary>
    /// At 33554766 with adv. This is ten steps past du, and adm advanced ten names is adv.
    /// </summary>
    public static unsafe ComposablePartDefinition ed()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554766), global::System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.adv);
    }

    public static unsafe ComposablePartDefinition ee()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554767), global::System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.adw);
    }

    public static unsafe ComposablePartDefinition ef()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554768), global::System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.adx);
    }

    public static unsafe ComposablePartDefinition eg()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554769), global::System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ady);
    }

    /// <summary>
    /// At 33554770, thirteen past du, paired with adz. This is the last name in the ad range, so
    /// the next method moves on to aea.
    /// </summary>
    public static unsafe ComposablePartDefinition eh()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554770), global::System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.adz);
    }

    /// <summary>
    /// At 33554771, ei begins the ae names with aea. The number still rises by exactly one, so the
    /// sequence does not break when the export name prefix changes.
    /// </summary>
    public static unsafe ComposablePartDefinition ei()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554771), global::System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aea);
    }

    public static unsafe ComposablePartDefinition ej()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554772), global::System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aeb);
    }

    public static unsafe ComposablePartDefinition ek()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554773), global::System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aec);
    }

    /// <summary>
    /// At 33554774, paired with aed, the fourth ae name.
    /// </summary>
    public static unsafe ComposablePartDefinition el()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554774), global::System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aed);
    }

    public static unsafe ComposablePartDefinition em()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554775), global::System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aee);
    }

    public static unsafe ComposablePartDefinition en()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554776), global::System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aef);
    }

    public static unsafe ComposablePartDefinition eo()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554777), global::System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aeg);
    }

    /// <summary>
    /// At 33554778 with aeh. The method itself switched from the d names to the e names at ea, and
    /// that change is independent of the export name sequence.
    /// </summary>
    public static unsafe ComposablePartDefinition ep()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554778), global::System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aeh);
    }

    public static unsafe ComposablePartDefinition eq()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554779), global::System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aei);
    }

    public static unsafe ComposablePartDefinition er()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554780), global::System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aej);
    }

    public static unsafe ComposablePartDefinition es()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554781), global::System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aek);
    }

    /// <summary>
    /// At 33554782 with ael. Imports are still IntPtr.Zero here, as in every method before fq.
    /// </summary>
    public static unsafe ComposablePartDefinition et()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554782), global::System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ael);
    }

    public static unsafe ComposablePartDefinition eu()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554783), global::System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aem);
    }

    public static unsafe ComposablePartDefinition ev()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554784), global::System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aen);
    }

    public static unsafe ComposablePartDefinition ew()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554785), global::System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aeo);
    }

    /// <summary>
    /// At 33554786 with aep. Thirty steps past du gives 33554757 + 30 = 33554787, which belongs to
    /// ey, one line below, so ex sits at 29 steps.
    /// </summary>
    public static unsafe ComposablePartDefinition ex()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554786), global::System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aep);
    }

    public static unsafe ComposablePartDefinition ey()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554787), global::System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aeq);
    }

    public static unsafe ComposablePartDefinition ez()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554788), global::System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aer);
    }

    /// <summary>
    /// At 33554789, fa begins the f method names while the export name continues at aes.
    /// </summary>
    public static unsafe ComposablePartDefinition fa()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554789), global::System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aes);
    }

    public static unsafe ComposablePartDefinition fb()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554790), global::System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aet);
    }

    public static unsafe ComposablePartDefinition fc()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554791), global::System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aeu);
    }

    public static unsafe ComposablePartDefinition fd()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554792), global::System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aev);
    }

    public static unsafe ComposablePartDefinition fe()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554793), global::System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aew);
    }

    /// <summary>
    /// At 33554794 with aex, the 38th method of the run.
    /// </summary>
    public static unsafe ComposablePartDefinition ff()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554794), global::System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aex);
    }

    public static unsafe ComposablePartDefinition fg()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554795), global::System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aey);
    }

    public static unsafe ComposablePartDefinition fh()
    {
        // At 33554796, pairing with aez, the last ae export name. The next method moves on to afa.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554796), global::System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aez);
    }

    public static unsafe ComposablePartDefinition fi()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554797), global::System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.afa);
    }

    /// <summary>
    /// At 33554798 with afb, the second af name.
    /// </summary>
    public static unsafe ComposablePartDefinition fj()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554798), global::System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.afb);
    }

    public static unsafe ComposablePartDefinition fk()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554799), global::System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.afc);
    }

    public static unsafe ComposablePartDefinition fl()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554800), global::System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.afd);
    }

    public static unsafe ComposablePartDefinition fm()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554801), global::System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.afe);
    }

    public static unsafe ComposablePartDefinition fn()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554802), global::System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aff);
    }

    public static unsafe ComposablePartDefinition fo()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554803), global::System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.afg);
    }

    /// <summary>
    /// Last method of the evenly stepped run: 33554804 with afh.
    /// </summary>
    public static unsafe ComposablePartDefinition fp()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554804), global::System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.afh);
    }

    /// <summary>
    /// At 33554805, still one above fp, so the run ends here. This is the first method whose
    /// imports argument is a real address.
    /// </summary>
    public static unsafe ComposablePartDefinition fq()
    {
        // The second argument is typed delegate*<ComposablePartDefinition,
        // IEnumerable<ImportDefinition>>, so ImportsDefinitions0.azx must be static with exactly
        // that signature, or this line stops compiling. The exports pointer continues the sequence
        // at afi. The import names (azx here, azy in gb) do not follow the export names.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554805), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.azx, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.afi);
    }

    /// <summary>
    /// At 33554810, five above fq's 33554805, and the export name is afj, right after afi. From
    /// here on, the export names keep stepping by one even where the numbers skip.
    /// </summary>
    public static unsafe ComposablePartDefinition fr()
    {
        // Imports return to IntPtr.Zero, like every method except fq and gb.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554810), global::System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.afj);
    }

    public static unsafe ComposablePartDefinition fs()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554811), global::System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.afk);
    }

    public static unsafe ComposablePartDefinition ft()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554812), global::System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.afl);
    }

    /// <summary>
    /// At 33554813 with afm, the end of the consecutive group fr through fu (810 to 813).
    /// </summary>
    public static unsafe ComposablePartDefinition fu()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554813), global::System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.afm);
    }

    /// <summary>
    /// At 33554817, four above fu, with afn, still one name after afm.
    /// </summary>
    public static unsafe ComposablePartDefinition fv()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554817), global::System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.afn);
    }

    public static unsafe ComposablePartDefinition fw()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554818), global::System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.afo);
    }

    /// <summary>
    /// At 33554821, three above fw's 33554818, paired with afp.
    /// </summary>
    public static unsafe ComposablePartDefinition fx()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554821), global::System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.afp);
    }

    public static unsafe ComposablePartDefinition fy()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554822), global::System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.afq);
    }

    /// <summary>
    /// At 33554830, eight above fy's 33554822. The export name still moves only from afq to afr.
    /// </summary>
    public static unsafe ComposablePartDefinition fz()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554830), global::System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.afr);
    }

    /// <summary>
    /// At 33554832, two above fz, with afs.
    /// </summary>
    public static unsafe ComposablePartDefinition ga()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554832), global::System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.afs);
    }

    /// <summary>
    /// At 33554835, three above ga. Besides imports, this is the first method whose first argument
    /// is built with StandardDictionaryGeneratorStub.c instead of b alone.
    /// </summary>
    public static unsafe ComposablePartDefinition gb()
    {
        // The first argument is built by handing c the key "Metadata", paired with the result of b
        // over the CreationPolicy key and CreationPolicy.Shared, and then the usual "PartType" key
        // with 33554835. It is the only call that has both this metadata and an imports address,
        // pointing at azy, while exports continue at aft.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "PartType", 33554835), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.azy, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aft);
    }

    /// <summary>
    /// At 33554836, the only method besides gb with the CreationPolicy.Shared metadata. It has no
    /// imports.
    /// </summary>
    public static unsafe ComposablePartDefinition gc()
    {
        // The same c call as gb with the number 33554836, but IntPtr.Zero for imports and afu for
        // exports. This shows that the metadata and the imports argument are set independently of
        // each other.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "PartType", 33554836), global::System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.afu);
    }

    /// <summary>
    /// At 33554838, two above gc, going back to the plain b form with only "PartType" and exports
    /// at afv.
    /// </summary>
    public static unsafe ComposablePartDefinition gd()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554838), global::System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.afv);
    }

    /// <summary>
    /// Final method: 33554839 with afw. Across fq through ge, the export names run afi to afw with
    /// no gap, while the numbers run 33554805 to 33554839 with gaps.
    /// </summary>
    public static unsafe ComposablePartDefinition ge()
    {
        // Same plain shape as gd. The exports pointer still needs ExportsDefinitions0.afw to be
        // static with the exact delegate signature for the cast to compile.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33554839), global::System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.afw);
    }
}

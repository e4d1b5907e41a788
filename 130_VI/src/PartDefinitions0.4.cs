/*
 * Builds Managed Extensibility Framework part definitions, with one static factory per part. Each
 * factory hands CachingStub0.CreatePartDefinition three values. The first is a metadata set built
 * by StandardDictionaryGeneratorStub. The second is an untyped pointer to a static method that
 * yields the part's imports, or IntPtr.Zero when the part names none. The third is a pointer to a
 * static method that yields its exports. Most parts carry only a "PartType" integer, and four also
 * nest a "Metadata" entry that sets the shared creation policy. The factories keep no state and
 * need no call order, so any of them can be called alone, repeatedly, or in any sequence.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;

public static partial class PartDefinitions0
{
    /// <summary>
    /// Every factory below has the same shape as gf, so these notes hold for all of them. The
    /// method is marked unsafe only because taking the address of a static method as a managed
    /// function pointer needs an unsafe context. Its signature holds no pointer types, so callers
    /// can invoke it from ordinary safe code.
    /// </summary>
    public static unsafe ComposablePartDefinition gf()
    {
        // The integer 33554840 is boxed to object and passed under the literal key "PartType". Any
        // code that reads this entry must match that spelling exactly. The result of
        // CreatePartDefinition is returned directly, and nothing in this class stores it.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object) 33554840), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.afx);
    }

    public static unsafe ComposablePartDefinition gg()
    {
        // The expression &ExportsDefinitions0.afy is checked at compile time against
        // delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>. afy must therefore
        // stay a static method that takes a ComposablePartDefinition and returns
        // IEnumerable<ExportDefinition>. After the cast to IntPtr that type is gone, so whatever
        // invokes the pointer must use the same signature.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object) 33554841), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.afy);
    }

    public static unsafe ComposablePartDefinition gh()
    {
        // IntPtr.Zero goes in the second argument, where an import method would otherwise go.
        // Every factory here whose part names no import method is written the same way.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object) 33554842), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.afz);
    }

    public static unsafe ComposablePartDefinition gi()
    {
        // The export methods advance in step with the factories: afx for gf, afy for gg, and so on
        // through aif for ip. No export method is passed by two factories. A new factory copied
        // from one of these must change both the integer and the export method, or two definitions
        // will carry identical values.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object) 33554843), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aga);
    }

    public static unsafe ComposablePartDefinition gj()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object) 33554844), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.agb);
    }

    public static unsafe ComposablePartDefinition gk()
    {
        // The PartType integer jumps here from 33554844 to 33554851. The values rise strictly from
        // one factory to the next, with gaps, and no two factories share one. This code only
        // forwards each number as metadata and gives the gaps no meaning.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object) 33554851), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.agc);
    }

    public static unsafe ComposablePartDefinition gl()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object) 33554852), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.agd);
    }

    public static unsafe ComposablePartDefinition gm()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object) 33554855), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.age);
    }

    public static unsafe ComposablePartDefinition gn()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object) 33554856), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.agf);
    }

    public static unsafe ComposablePartDefinition go()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object) 33554857), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.agg);
    }

    public static unsafe ComposablePartDefinition gp()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object) 33554858), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.agh);
    }

    public static unsafe ComposablePartDefinition gq()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object) 33554859), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.agi);
    }

    public static unsafe ComposablePartDefinition gr()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object) 33554861), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.agj);
    }

    public static unsafe ComposablePartDefinition gs()
    {
        // This is the first factory that calls c instead of b. c is passed two key/value pairs:
        // "Metadata", whose value is itself a b-built set, and the usual "PartType" integer. The
        // inner key is the name MEF uses for a part's creation policy metadata.
        // CreationPolicy.Shared asks the container for one instance of the part, given to every
        // importer.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object) CreationPolicy.Shared), "PartType", (object) 33554864), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.agk);
    }

    public static unsafe ComposablePartDefinition gt()
    {
        // This part returns to the single "PartType" pair, so its metadata holds no creation
        // policy entry. The shared policy reaches only the factories that pass it explicitly.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object) 33554870), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.agl);
    }

    public static unsafe ComposablePartDefinition gu()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object) 33554872), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.agm);
    }

    public static unsafe ComposablePartDefinition gv()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object) 33554873), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.agn);
    }

    public static unsafe ComposablePartDefinition gw()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object) 33554874), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ago);
    }

    public static unsafe ComposablePartDefinition gx()
    {
        // The export pointer's type requires the export method to accept a
        // ComposablePartDefinition. Whatever invokes it therefore needs a definition in hand to
        // pass as that argument.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object) 33554875), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.agp);
    }

    public static unsafe ComposablePartDefinition gy()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object) 33554876), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.agq);
    }

    public static unsafe ComposablePartDefinition gz()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object) 33554877), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.agr);
    }

    public static unsafe ComposablePartDefinition ha()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object) 33554878), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ags);
    }

    public static unsafe ComposablePartDefinition hb()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object) 33554880), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.agt);
    }

    public static unsafe ComposablePartDefinition hc()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object) 33554881), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.agu);
    }

    public static unsafe ComposablePartDefinition hd()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object) 33554882), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.agv);
    }

    public static unsafe ComposablePartDefinition he()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object) 33554883), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.agw);
    }

    public static unsafe ComposablePartDefinition hf()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object) 33554884), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.agx);
    }

    public static unsafe ComposablePartDefinition hg()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object) 33554886), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.agy);
    }

    public static unsafe ComposablePartDefinition hh()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object) 33554887), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.agz);
    }

    public static unsafe ComposablePartDefinition hi()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object) 33554891), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aha);
    }

    public static unsafe ComposablePartDefinition hj()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object) 33554892), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ahb);
    }

    public static unsafe ComposablePartDefinition hk()
    {
        // This is the second shared-policy factory, with the same nested layout as gs. The enum
        // value is boxed by the (object) cast, just as the integers are.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object) CreationPolicy.Shared), "PartType", (object) 33554893), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ahc);
    }

    public static unsafe ComposablePartDefinition hl()
    {
        // This is the first factory with an import method. ImportsDefinitions0.azz is taken as
        // delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>> and passed second.
        // Both pointers become IntPtr, so swapping the second and third arguments would still
        // compile. It would, however, hand each method to the wrong slot, and only the typed &
        // expressions catch a wrong signature.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object) 33554894), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.azz, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ahd);
    }

    public static unsafe ComposablePartDefinition hm()
    {
        // Import methods also advance by name: azz, baa, bab, bac. Each is passed by exactly one
        // factory, like the export methods.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object) 33554896), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.baa, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ahe);
    }

    public static unsafe ComposablePartDefinition hn()
    {
        // hn is the only factory that passes both the shared-policy metadata and an import method.
        // It combines the metadata shape of gs with the argument layout of hl.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object) CreationPolicy.Shared), "PartType", (object) 33554898), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.bab, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ahf);
    }

    public static unsafe ComposablePartDefinition ho()
    {
        // ho takes the shared policy but passes IntPtr.Zero for imports. The metadata choice and
        // the import choice vary independently from part to part.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object) CreationPolicy.Shared), "PartType", (object) 33554899), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ahg);
    }

    public static unsafe ComposablePartDefinition hp()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object) 33554900), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ahh);
    }

    public static unsafe ComposablePartDefinition hq()
    {
        // hq is the last factory with an import method, bac. Every factory after it, through ip,
        // passes IntPtr.Zero in the import slot.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object) 33554901), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.bac, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ahi);
    }

    public static unsafe ComposablePartDefinition hr()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object) 33554903), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ahj);
    }

    public static unsafe ComposablePartDefinition hs()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object) 33554904), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ahk);
    }

    public static unsafe ComposablePartDefinition ht()
    {
        // From this factory onward, each PartType integer is exactly one more than the previous
        // one. The run goes 33554906, 33554907, and so on up to ip's 33554926.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object) 33554906), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ahl);
    }

    public static unsafe ComposablePartDefinition hu()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object) 33554907), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ahm);
    }

    public static unsafe ComposablePartDefinition hv()
    {
        // Each call runs StandardDictionaryGeneratorStub.b again, so the metadata is built anew on
        // every call. Whether CreatePartDefinition reuses an earlier definition is decided there,
        // not in this class.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object) 33554908), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ahn);
    }

    public static unsafe ComposablePartDefinition hw()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object) 33554909), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aho);
    }

    public static unsafe ComposablePartDefinition hx()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object) 33554910), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ahp);
    }

    public static unsafe ComposablePartDefinition hy()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object) 33554911), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ahq);
    }

    public static unsafe ComposablePartDefinition hz()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object) 33554912), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ahr);
    }

    public static unsafe ComposablePartDefinition ia()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object) 33554913), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ahs);
    }

    public static unsafe ComposablePartDefinition ib()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object) 33554914), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aht);
    }

    public static unsafe ComposablePartDefinition ic()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object) 33554915), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ahu);
    }

    public static unsafe ComposablePartDefinition id()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object) 33554916), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ahv);
    }

    public static unsafe ComposablePartDefinition ie()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object) 33554917), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ahw);
    }

    public static unsafe ComposablePartDefinition ig()
    {
        // These factories read and write no field. Calling several of them at once from different
        // threads raises no ordering question inside this class, and any such rules belong to the
        // methods they call.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object) 33554918), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ahx);
    }

    public static unsafe ComposablePartDefinition ih()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object) 33554919), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ahy);
    }

    public static unsafe ComposablePartDefinition ii()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object) 33554920), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ahz);
    }

    public static unsafe ComposablePartDefinition ij()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object) 33554921), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aia);
    }

    public static unsafe ComposablePartDefinition ik()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object) 33554922), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aib);
    }

    public static unsafe ComposablePartDefinition il()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object) 33554923), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aic);
    }

    public static unsafe ComposablePartDefinition im()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object) 33554924), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aid);
    }

    public static unsafe ComposablePartDefinition io()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object) 33554925), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aie);
    }

    /// <summary>
    /// ip is the last of the sixty-one factories in this class. Four of them pass an import method
    /// and four pass the shared creation policy.
    /// </summary>
    public static unsafe ComposablePartDefinition ip()
    {
        // The integer 33554926 and the export method aif close both sequences. A factory added
        // after this one would continue with a new integer and a new export method.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object) 33554926), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aif);
    }
}

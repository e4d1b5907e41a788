/*
 * Supplies MEF composable part definitions, one per static method, each built by a single call to
 * CachingStub0.CreatePartDefinition. Every method passes the same metadata shape: a "Metadata" key
 * whose value comes from b over an "ExportIdentifier" pair carrying one shared ProductLevel
 * identifier, then a "PartType" key with an integer unique to that method. The integers run
 * consecutively from 33554671 in iq to 33554717 in kl. Each method also passes the address of a
 * distinct ExportsDefinitions0 member, adp through afj, in the same order. None of the methods
 * touches a field of this class or depends on another's result; the only coupling is that each
 * PartType number and export pointer must stay paired.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;
public static partial class PartDefinitions0 {
    /// <summary>
    /// Marked unsafe because taking &amp;ExportsDefinitions0.adp and using the delegate*
    /// function-pointer type are only allowed in an unsafe context; removing the modifier stops the
    /// file from compiling.
    /// </summary>
    public static unsafe ComposablePartDefinition iq()
    {
        // Passes to c, in order, the key "Metadata", the value b returns for the ExportIdentifier
        // pair, then "PartType" and 33554671, the lowest number in this class. The second pointer
        // argument is IntPtr.Zero. The third is adp's address, taken through a pointer typed as
        // taking a ComposablePartDefinition and returning IEnumerable<ExportDefinition>, so adp
        // must keep exactly that signature or the address-of expression fails to compile.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", 33554671), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.adp);
    }

    /// <summary>
    /// ir is the second method: its PartType 33554672 sits one above iq's, and its export pointer
    /// moves from adp to adq in step.
    /// </summary>
    public static unsafe ComposablePartDefinition ir()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", 33554672), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.adq);
    }

    /// <summary>
    /// it keeps the sequence unbroken at offset 2 from the base 33554671, paired with adr; editing
    /// only one of the two values would break the pairing every other method follows.
    /// </summary>
    public static unsafe ComposablePartDefinition it()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", 33554673), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.adr);
    }

    /// <summary>
    /// iu, offset 3 (33554674 − 33554671), hands CreatePartDefinition the address of ads alongside
    /// the same shared ExportIdentifier string as every other method.
    /// </summary>
    public static unsafe ComposablePartDefinition iu()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", 33554674), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ads);
    }

    /// <summary>
    /// iv is fifth: 33554675 − 33554671 = 4 counting from zero, and its pointer is adt, four names
    /// on from adp.
    /// </summary>
    public static unsafe ComposablePartDefinition iv()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", 33554675), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.adt);
    }

    /// <summary>
    /// iw uses offset 5 and adu; like the others it builds its metadata inline on each call rather
    /// than reading a stored field.
    /// </summary>
    public static unsafe ComposablePartDefinition iw()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", 33554676), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.adu);
    }

    /// <summary>
    /// ix (offset 6, adv) differs from iw only in those two arguments; the Metadata key, identifier
    /// string and zero pointer are identical.
    /// </summary>
    public static unsafe ComposablePartDefinition ix()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", 33554677), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.adv);
    }

    /// <summary>
    /// iy pairs 33554678 (offset 7) with adw; a duplicated PartType here would give two definitions
    /// in this class the same number with different export lists.
    /// </summary>
    public static unsafe ComposablePartDefinition iy()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", 33554678), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.adw);
    }

    /// <summary>
    /// iz, offset 8, points at adx; two more ad-prefixed targets, ady and adz, follow before the
    /// sequence continues at aea.
    /// </summary>
    public static unsafe ComposablePartDefinition iz()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", 33554679), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.adx);
    }

    /// <summary>
    /// ja carries offset 9 and ady; casting the function pointer to IntPtr drops its signature, so
    /// CreatePartDefinition receives only a raw address here.
    /// </summary>
    public static unsafe ComposablePartDefinition ja()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", 33554680), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ady);
    }

    /// <summary>
    /// jb, offset 10, passes adz, the last ad-prefixed target.
    /// </summary>
    public static unsafe ComposablePartDefinition jb()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", 33554681), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.adz);
    }

    /// <summary>
    /// jc (33554682, offset 11) points at aea, where the export-method names move to the ae run;
    /// the PartType still climbs by one with no gap.
    /// </summary>
    public static unsafe ComposablePartDefinition jc()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", 33554682), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aea);
    }

    /// <summary>
    /// jd continues with aeb at offset 12.
    /// </summary>
    public static unsafe ComposablePartDefinition jd()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", 33554683), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aeb);
    }

    /// <summary>
    /// je: offset 13, aec; as elsewhere, nothing here enumerates the exports, only the address of
    /// aec is handed over.
    /// </summary>
    public static unsafe ComposablePartDefinition je()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", 33554684), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aec);
    }

    /// <summary>
    /// jf pairs 33554685 with aed, offset 14.
    /// </summary>
    public static unsafe ComposablePartDefinition jf()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", 33554685), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aed);
    }

    /// <summary>
    /// jg: offset 15 and aee.
    /// </summary>
    public static unsafe ComposablePartDefinition jg()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", 33554686), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aee);
    }

    /// <summary>
    /// jh passes 33554687 (offset 16) with aef.
    /// </summary>
    public static unsafe ComposablePartDefinition jh()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", 33554687), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aef);
    }

    /// <summary>
    /// ji reaches 33554688, offset 17, paired with aeg.
    /// </summary>
    public static unsafe ComposablePartDefinition ji()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", 33554688), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aeg);
    }

    /// <summary>
    /// jj, offset 18, aeh; the second pointer argument stays IntPtr.Zero, as in all 47 methods.
    /// </summary>
    public static unsafe ComposablePartDefinition jj()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", 33554689), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aeh);
    }

    /// <summary>
    /// jk: offset 19 and aei.
    /// </summary>
    public static unsafe ComposablePartDefinition jk()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", 33554690), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aei);
    }

    /// <summary>
    /// jl uses 33554691, offset 20, with aej.
    /// </summary>
    public static unsafe ComposablePartDefinition jl()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", 33554691), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aej);
    }

    /// <summary>
    /// jm, offset 21, points at aek.
    /// </summary>
    public static unsafe ComposablePartDefinition jm()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", 33554692), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aek);
    }

    /// <summary>
    /// jn: 33554693 and ael, offset 22.
    /// </summary>
    public static unsafe ComposablePartDefinition jn()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", 33554693), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ael);
    }

    /// <summary>
    /// jo sits at offset 23 with aem, exactly the middle of the 47 methods, with 23 before it and
    /// 23 after.
    /// </summary>
    public static unsafe ComposablePartDefinition jo()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", 33554694), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aem);
    }

    /// <summary>
    /// jp: offset 24, aen.
    /// </summary>
    public static unsafe ComposablePartDefinition jp()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", 33554695), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aen);
    }

    /// <summary>
    /// jq pairs 33554696 with aeo, offset 25.
    /// </summary>
    public static unsafe ComposablePartDefinition jq()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", 33554696), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aeo);
    }

    /// <summary>
    /// jr: offset 26 and aep.
    /// </summary>
    public static unsafe ComposablePartDefinition jr()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", 33554697), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aep);
    }

    /// <summary>
    /// js, offset 27, aeq.
    /// </summary>
    public static unsafe ComposablePartDefinition js()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", 33554698), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aeq);
    }

    /// <summary>
    /// jt carries 33554699 (offset 28) with aer.
    /// </summary>
    public static unsafe ComposablePartDefinition jt()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", 33554699), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aer);
    }

    /// <summary>
    /// ju reaches 33554700, offset 29, paired with aes.
    /// </summary>
    public static unsafe ComposablePartDefinition ju()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", 33554700), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aes);
    }

    /// <summary>
    /// jv: offset 30, aet.
    /// </summary>
    public static unsafe ComposablePartDefinition jv()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", 33554701), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aet);
    }

    /// <summary>
    /// jw, 33554702, offset 31, aeu.
    /// </summary>
    public static unsafe ComposablePartDefinition jw()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", 33554702), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aeu);
    }

    /// <summary>
    /// jx: offset 32 and aev.
    /// </summary>
    public static unsafe ComposablePartDefinition jx()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", 33554703), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aev);
    }

    /// <summary>
    /// jy, offset 33, points at aew.
    /// </summary>
    public static unsafe ComposablePartDefinition jy()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", 33554704), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aew);
    }

    /// <summary>
    /// jz: 33554705, offset 34, with aex.
    /// </summary>
    public static unsafe ComposablePartDefinition jz()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", 33554705), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aex);
    }

    /// <summary>
    /// ka, offset 35, aey.
    /// </summary>
    public static unsafe ComposablePartDefinition ka()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", 33554706), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aey);
    }

    /// <summary>
    /// kb: offset 36 and aez, the last ae-prefixed target.
    /// </summary>
    public static unsafe ComposablePartDefinition kb()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", 33554707), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aez);
    }

    /// <summary>
    /// kc (33554708, offset 37) moves the export pointers onto the af run, starting with afa.
    /// </summary>
    public static unsafe ComposablePartDefinition kc()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", 33554708), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.afa);
    }

    /// <summary>
    /// kd: offset 38, afb.
    /// </summary>
    public static unsafe ComposablePartDefinition kd()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", 33554709), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.afb);
    }

    /// <summary>
    /// ke pairs 33554710 with afc, offset 39.
    /// </summary>
    public static unsafe ComposablePartDefinition ke()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", 33554710), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.afc);
    }

    /// <summary>
    /// kf: offset 40 and afd.
    /// </summary>
    public static unsafe ComposablePartDefinition kf()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", 33554711), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.afd);
    }

    /// <summary>
    /// kg, offset 41, afe.
    /// </summary>
    public static unsafe ComposablePartDefinition kg()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", 33554712), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.afe);
    }

    /// <summary>
    /// kh: 33554713, offset 42, with aff.
    /// </summary>
    public static unsafe ComposablePartDefinition kh()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", 33554713), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aff);
    }

    /// <summary>
    /// ki, offset 43, afg.
    /// </summary>
    public static unsafe ComposablePartDefinition ki()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", 33554714), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.afg);
    }

    /// <summary>
    /// kj: offset 44 and afh.
    /// </summary>
    public static unsafe ComposablePartDefinition kj()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", 33554715), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.afh);
    }

    /// <summary>
    /// kk, 33554716, offset 45, afi.
    /// </summary>
    public static unsafe ComposablePartDefinition kk()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", 33554716), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.afi);
    }

    /// <summary>
    /// kl ends the class at 33554717, offset 46, so offsets 0 to 46 cover 47 definitions, with afj
    /// as the last export pointer.
    /// </summary>
    public static unsafe ComposablePartDefinition kl()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", 33554717), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.afj);
    }
}

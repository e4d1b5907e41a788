/*
 * Builds MEF part definitions: each static method makes one call to
 * CachingStub0.CreatePartDefinition, passing key/value metadata given as alternating string keys
 * and values, an imports slot, and a pointer to an exports method. The imports slot holds either a
 * function pointer to a static method on ImportsDefinitions0 or (IntPtr)0, while every method
 * supplies an ExportsDefinitions0 pointer. This code only takes those methods' addresses and never
 * calls them. The class keeps no fields, so its methods share no state and may be called in any
 * order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;

/// <summary>
/// Each method is marked unsafe because taking &amp;Method for a delegate* type needs an unsafe
/// context, so the project must allow unsafe code. Across the methods, PartType values rise
/// strictly from k to aw and none repeats, and no imports or exports method is handed to two parts.
/// </summary>
public static class PartDefinitions0
{
    /// <summary>
    /// Carries only a PartType pair, with no Metadata or CreationPolicy entry, but supplies both an
    /// imports pointer (ck) and an exports pointer (ax).
    /// </summary>
    public static unsafe ComposablePartDefinition k()
    {
        // Each &Method must match its delegate* signature exactly, taking one
        // ComposablePartDefinition and returning IEnumerable of ImportDefinition or
        // ExportDefinition, or it will not compile. After the cast to nint, which is the same type
        // as IntPtr, that check is gone, so swapping the two pointers would still compile.
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (Object)33554436
            ),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.ck,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ax
        );
    }
    /// <summary>
    /// First nested form: the outer call gets two pairs, Metadata and PartType, and the Metadata
    /// value is itself a one-pair call holding CreationPolicy.Shared. The imports slot is
    /// (IntPtr)0, so no imports method is supplied for this part.
    /// </summary>
    public static unsafe ComposablePartDefinition l()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.c(
                "Metadata",
                StandardDictionaryGeneratorStub.b(
                    "System.ComponentModel.Composition.CreationPolicy",
                    (Object)CreationPolicy.Shared
                ),
                "PartType",
                (Object)33554439
            ),
            (IntPtr)0,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ay
        );
    }
    /// <summary>
    /// Same shape as l; only the PartType number and the exports method az differ. Keep each
    /// PartType paired with its own exports method when editing, since no pair is shared.
    /// </summary>
    public static unsafe ComposablePartDefinition m()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.c(
                "Metadata",
                StandardDictionaryGeneratorStub.b(
                    "System.ComponentModel.Composition.CreationPolicy",
                    (Object)CreationPolicy.Shared
                ),
                "PartType",
                (Object)33554440
            ),
            (IntPtr)0,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.az
        );
    }
    /// <summary>
    /// The inner Metadata call here takes two pairs, CreationPolicy.Shared and a RootContainer
    /// entry. Only n and o carry RootContainer.
    /// </summary>
    public static unsafe ComposablePartDefinition n()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.c(
                "Metadata",
                StandardDictionaryGeneratorStub.c(
                    "System.ComponentModel.Composition.CreationPolicy",
                    (Object)CreationPolicy.Shared,
                    "RootContainer",
                    (Object)""
                ),
                "PartType",
                (Object)33554451
            ),
            (IntPtr)0,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ba
        );
    }
    /// <summary>
    /// Repeats n's metadata with a different PartType and exports method. Each method builds its
    /// own arguments, so changing one RootContainer entry does not change the other.
    /// </summary>
    public static unsafe ComposablePartDefinition o()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.c(
                "Metadata",
                StandardDictionaryGeneratorStub.c(
                    "System.ComponentModel.Composition.CreationPolicy",
                    (Object)CreationPolicy.Shared,
                    "RootContainer",
                    (Object)""
                ),
                "PartType",
                (Object)33554455
            ),
            (IntPtr)0,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.bb
        );
    }
    /// <summary>
    /// Unlike l through o, this Shared part also passes an imports pointer (cl), so CreationPolicy
    /// metadata and imports can coexist in one definition.
    /// </summary>
    public static unsafe ComposablePartDefinition p()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.c(
                "Metadata",
                StandardDictionaryGeneratorStub.b(
                    "System.ComponentModel.Composition.CreationPolicy",
                    (Object)CreationPolicy.Shared
                ),
                "PartType",
                (Object)33554458
            ),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.cl,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.bc
        );
    }
    /// <summary>
    /// Bare form: a single PartType pair, a zero imports slot and the exports method bd. No
    /// creation policy is stated in this metadata.
    /// </summary>
    public static unsafe ComposablePartDefinition q()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (Object)33554486
            ),
            (IntPtr)0,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.bd
        );
    }
    /// <summary>
    /// The only part here whose CreationPolicy is NonShared. In MEF, NonShared asks for a new
    /// instance per request, while Shared, used by every other part that has this key, asks for one
    /// instance per container.
    /// </summary>
    public static unsafe ComposablePartDefinition r()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.c(
                "Metadata",
                StandardDictionaryGeneratorStub.b(
                    "System.ComponentModel.Composition.CreationPolicy",
                    (Object)CreationPolicy.NonShared
                ),
                "PartType",
                (Object)33554487
            ),
            (IntPtr)0,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.be
        );
    }
    /// <summary>
    /// The second argument is always the imports slot and the third the exports slot, as the zero
    /// placeholder in parts such as r shows; here both slots hold pointers (cm and bf).
    /// </summary>
    public static unsafe ComposablePartDefinition s()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (Object)33554488
            ),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.cm,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.bf
        );
    }
    /// <summary>
    /// Shared metadata with a zero imports slot, the same shape as l; only PartType and the exports
    /// method bg change.
    /// </summary>
    public static unsafe ComposablePartDefinition t()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.c(
                "Metadata",
                StandardDictionaryGeneratorStub.b(
                    "System.ComponentModel.Composition.CreationPolicy",
                    (Object)CreationPolicy.Shared
                ),
                "PartType",
                (Object)33554489
            ),
            (IntPtr)0,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.bg
        );
    }
    /// <summary>
    /// Its PartType, 33554490, directly follows t's 33554489, yet it is a separate definition with
    /// its own exports method bh.
    /// </summary>
    public static unsafe ComposablePartDefinition u()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.c(
                "Metadata",
                StandardDictionaryGeneratorStub.b(
                    "System.ComponentModel.Composition.CreationPolicy",
                    (Object)CreationPolicy.Shared
                ),
                "PartType",
                (Object)33554490
            ),
            (IntPtr)0,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.bh
        );
    }
    /// <summary>
    /// PartType jumps from u's 33554490 to 33554503. Values here are unique and rise with method
    /// order but are not contiguous, so gaps carry no meaning inside this file.
    /// </summary>
    public static unsafe ComposablePartDefinition v()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.c(
                "Metadata",
                StandardDictionaryGeneratorStub.b(
                    "System.ComponentModel.Composition.CreationPolicy",
                    (Object)CreationPolicy.Shared
                ),
                "PartType",
                (Object)33554503
            ),
            (IntPtr)0,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.bi
        );
    }
    /// <summary>
    /// Bare form again: PartType only, no imports, exports through bj.
    /// </summary>
    public static unsafe ComposablePartDefinition w()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (Object)33554506
            ),
            (IntPtr)0,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.bj
        );
    }
    /// <summary>
    /// Same bare form as w, with the next PartType value, 33554507, and the exports method bk.
    /// </summary>
    public static unsafe ComposablePartDefinition x()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (Object)33554507
            ),
            (IntPtr)0,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.bk
        );
    }
    /// <summary>
    /// No metadata beyond PartType, but both pointers are present (cn for imports, bl for exports).
    /// </summary>
    public static unsafe ComposablePartDefinition y()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (Object)33554512
            ),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.cn,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.bl
        );
    }
    /// <summary>
    /// Same shape as y. The imports method co and the exports method bm are each used only here.
    /// </summary>
    public static unsafe ComposablePartDefinition z()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (Object)33554519
            ),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.co,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.bm
        );
    }
    /// <summary>
    /// Bare form with PartType 33554520 and a zero imports slot; exports come from bn.
    /// </summary>
    public static unsafe ComposablePartDefinition aa()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (Object)33554520
            ),
            (IntPtr)0,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.bn
        );
    }
    /// <summary>
    /// Combines Shared metadata with an imports pointer, like p; the imports method is cp and the
    /// exports method bo.
    /// </summary>
    public static unsafe ComposablePartDefinition ab()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.c(
                "Metadata",
                StandardDictionaryGeneratorStub.b(
                    "System.ComponentModel.Composition.CreationPolicy",
                    (Object)CreationPolicy.Shared
                ),
                "PartType",
                (Object)33554525
            ),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.cp,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.bo
        );
    }
    /// <summary>
    /// PartType-only metadata with imports cq and exports bp; the same shape as y, z and the parts
    /// that follow through af.
    /// </summary>
    public static unsafe ComposablePartDefinition ac()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (Object)33554526
            ),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.cq,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.bp
        );
    }
    /// <summary>
    /// Imports through cr, exports through bq; PartType 33554528 skips 33554527.
    /// </summary>
    public static unsafe ComposablePartDefinition ad()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (Object)33554528
            ),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.cr,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.bq
        );
    }
    /// <summary>
    /// Same shape as ad, paired with imports cs and exports br.
    /// </summary>
    public static unsafe ComposablePartDefinition ae()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (Object)33554530
            ),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.cs,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.br
        );
    }
    /// <summary>
    /// Same shape as ad, paired with imports ct and exports bs.
    /// </summary>
    public static unsafe ComposablePartDefinition af()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (Object)33554532
            ),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.ct,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.bs
        );
    }
    /// <summary>
    /// The only part whose outer metadata call takes three pairs: Metadata holding
    /// CreationPolicy.Shared, PartType 33554537, and IsDisposalRequired set to true. It also
    /// supplies imports (cu) and exports (bt).
    /// </summary>
    public static unsafe ComposablePartDefinition ag()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.d(
                "Metadata",
                StandardDictionaryGeneratorStub.b(
                    "System.ComponentModel.Composition.CreationPolicy",
                    (Object)CreationPolicy.Shared
                ),
                "PartType",
                (Object)33554537,
                "IsDisposalRequired",
                (Object)true
            ),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.cu,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.bt
        );
    }
    /// <summary>
    /// Returns to the plain form: PartType only, with imports cv and exports bu.
    /// </summary>
    public static unsafe ComposablePartDefinition ah()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (Object)33554541
            ),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.cv,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.bu
        );
    }
    /// <summary>
    /// PartType-only metadata with both pointers, imports cw and exports bv.
    /// </summary>
    public static unsafe ComposablePartDefinition ai()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (Object)33554555
            ),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.cw,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.bv
        );
    }
    /// <summary>
    /// Same pattern as ai, with imports cx and exports bw.
    /// </summary>
    public static unsafe ComposablePartDefinition aj()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (Object)33554563
            ),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.cx,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.bw
        );
    }
    /// <summary>
    /// Same pattern, using imports cy and exports bx.
    /// </summary>
    public static unsafe ComposablePartDefinition ak()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (Object)33554566
            ),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.cy,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.bx
        );
    }
    /// <summary>
    /// The last part with CreationPolicy metadata; it is Shared with a zero imports slot, matching
    /// l's shape, and exports through bz.
    /// </summary>
    public static unsafe ComposablePartDefinition al()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.c(
                "Metadata",
                StandardDictionaryGeneratorStub.b(
                    "System.ComponentModel.Composition.CreationPolicy",
                    (Object)CreationPolicy.Shared
                ),
                "PartType",
                (Object)33554573
            ),
            (IntPtr)0,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.bz
        );
    }
    /// <summary>
    /// PartType-only metadata with imports cz and exports ca.
    /// </summary>
    public static unsafe ComposablePartDefinition am()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (Object)33554576
            ),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.cz,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ca
        );
    }
    /// <summary>
    /// Same pattern as am, with imports da and exports cb.
    /// </summary>
    public static unsafe ComposablePartDefinition an()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (Object)33554580
            ),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.da,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.cb
        );
    }
    /// <summary>
    /// Same pattern, using imports db and exports cc.
    /// </summary>
    public static unsafe ComposablePartDefinition ao()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (Object)33554584
            ),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.db,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.cc
        );
    }
    /// <summary>
    /// PartType 33554602 with imports dc and exports cd.
    /// </summary>
    public static unsafe ComposablePartDefinition ap()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (Object)33554602
            ),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.dc,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.cd
        );
    }
    /// <summary>
    /// PartType 33554610 with imports dd and exports ce.
    /// </summary>
    public static unsafe ComposablePartDefinition aq()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (Object)33554610
            ),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.dd,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ce
        );
    }
    /// <summary>
    /// PartType 33554621 with imports de and exports cf.
    /// </summary>
    public static unsafe ComposablePartDefinition ar()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (Object)33554621
            ),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.de,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.cf
        );
    }
    /// <summary>
    /// No method lies between ar and at; a plain method named as would not compile because as is a
    /// C# keyword. This part has no imports and exports through cg.
    /// </summary>
    public static unsafe ComposablePartDefinition at()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (Object)33554622
            ),
            (IntPtr)0,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.cg
        );
    }
    /// <summary>
    /// Bare form with the next PartType, 33554623, and the exports method ch.
    /// </summary>
    public static unsafe ComposablePartDefinition au()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (Object)33554623
            ),
            (IntPtr)0,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ch
        );
    }
    /// <summary>
    /// Imports through df and exports through ci.
    /// </summary>
    public static unsafe ComposablePartDefinition av()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (Object)33554631
            ),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.df,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ci
        );
    }
    /// <summary>
    /// Last part and highest PartType, 33554642, with imports dg and exports cj. A new part added
    /// after it would keep the ascending order only with a larger value.
    /// </summary>
    public static unsafe ComposablePartDefinition aw()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (Object)33554642
            ),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.dg,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.cj
        );
    }
}

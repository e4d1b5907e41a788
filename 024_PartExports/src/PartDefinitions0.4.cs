public static partial class PartDefinitions0
{
    /// <summary>
    /// Builds one ComposablePartDefinition by passing three inputs to
    /// CachingStub0.CreatePartDefinition. The first input is the result of
    /// StandardDictionaryGeneratorStub.c, given the key "Metadata" (paired with
    /// StandardDictionaryGeneratorStub.b of an ExportIdentifier entry) and the key "PartType"
    /// (paired with 33554624). The second is IntPtr.Zero, and the third is the address of
    /// ExportsDefinitions0.abt as a native integer. No field is read or written here, so every call
    /// starts from the same constants, and whatever comes back is decided by CreatePartDefinition.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition gt()
    {
        // The method must be unsafe because taking &ExportsDefinitions0.abt as a delegate*
        // function pointer needs an unsafe context. The cast to
        // delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>> makes the compiler
        // check abt against that exact static signature, and the next cast to nint drops the type,
        // so no later code can check it again. A static method's address does not move under
        // garbage collection. All arguments, including the boxed Int32 33554624, are built anew on
        // each call.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", (object)33554624), System.IntPtr.Zero, (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.abt));
    }

    /// <summary>
    /// Uses gt's construction with only two inputs changed: PartType 33554625 (gt's 33554624 plus
    /// one) and the export callback ExportsDefinitions0.abu. The ExportIdentifier text and the
    /// IntPtr.Zero argument are unchanged.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition gu()
    {
        // The PartType value is boxed here as an Int32, not as a long, because the literal
        // 33554625 fits in int and is cast straight to object.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", (object)33554625), System.IntPtr.Zero, (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.abu));
    }

    /// <summary>
    /// PartType is 33554626, which is 33554624 plus 2 because gv is the third method in the run,
    /// and the callback is ExportsDefinitions0.abv.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition gv()
    {
        // The ExportIdentifier string is the same literal as in every other method in this class,
        // so changing it means editing every return statement here.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", (object)33554626), System.IntPtr.Zero, (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.abv));
    }

    /// <summary>
    /// Pairs PartType 33554627 with ExportsDefinitions0.abw. The callback's last letter follows the
    /// method name's last letter in this stretch (gw to abw).
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition gw()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", (object)33554627), System.IntPtr.Zero, (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.abw));
    }

    /// <summary>
    /// Fifth definition in the run: PartType 33554624 + 4 = 33554628, with export callback
    /// ExportsDefinitions0.abx.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition gx()
    {
        // Changing the function pointer type here without also changing abx's signature fails to
        // compile, because the compiler checks that the address matches the delegate* type.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", (object)33554628), System.IntPtr.Zero, (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.abx));
    }

    /// <summary>
    /// Pairs PartType 33554629 with the callback ExportsDefinitions0.aby, keeping the identifier
    /// string and the IntPtr.Zero argument unchanged.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition gy()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", (object)33554629), System.IntPtr.Zero, (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.aby));
    }

    /// <summary>
    /// PartType 33554630 with ExportsDefinitions0.abz. gz is the last g-prefixed method, and the
    /// next method moves both the method prefix and the callback prefix on by one letter.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition gz()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", (object)33554630), System.IntPtr.Zero, (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.abz));
    }

    /// <summary>
    /// PartType 33554631 with ExportsDefinitions0.aca. The method name rolls from gz to ha, and the
    /// callback rolls from abz to aca, so the last letters still line up.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition ha()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", (object)33554631), System.IntPtr.Zero, (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.aca));
    }

    /// <summary>
    /// PartType 33554632 (33554624 + 8 for the ninth method) with export callback
    /// ExportsDefinitions0.acb.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition hb()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", (object)33554632), System.IntPtr.Zero, (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.acb));
    }

    /// <summary>
    /// Pairs PartType 33554633 with ExportsDefinitions0.acc. Only these two inputs separate this
    /// definition from its neighbours.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition hc()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", (object)33554633), System.IntPtr.Zero, (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.acc));
    }

    /// <summary>
    /// PartType 33554634 with the callback ExportsDefinitions0.acd, built the same way as gt.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition hd()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", (object)33554634), System.IntPtr.Zero, (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.acd));
    }

    /// <summary>
    /// PartType 33554635 with ExportsDefinitions0.ace. Because nothing is cached in this class,
    /// each call to he allocates a new metadata argument before CreatePartDefinition runs.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition he()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", (object)33554635), System.IntPtr.Zero, (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.ace));
    }

    /// <summary>
    /// PartType 33554636, which is 33554624 + 12 for the thirteenth method, with
    /// ExportsDefinitions0.acf.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition hf()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", (object)33554636), System.IntPtr.Zero, (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.acf));
    }

    /// <summary>
    /// Pairs PartType 33554637 with the callback ExportsDefinitions0.acg.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition hg()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", (object)33554637), System.IntPtr.Zero, (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.acg));
    }

    /// <summary>
    /// PartType 33554638 with ExportsDefinitions0.ach. The pointer is again narrowed to delegate*
    /// before being widened to nint.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition hh()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", (object)33554638), System.IntPtr.Zero, (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.ach));
    }

    /// <summary>
    /// PartType 33554639 with ExportsDefinitions0.aci, keeping the same "Metadata" and "PartType"
    /// keys.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition hi()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", (object)33554639), System.IntPtr.Zero, (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.aci));
    }

    /// <summary>
    /// PartType 33554640 with ExportsDefinitions0.acj. This is the seventeenth method, so the value
    /// is 33554624 + 16.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition hj()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", (object)33554640), System.IntPtr.Zero, (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.acj));
    }

    /// <summary>
    /// Pairs PartType 33554641 with export callback ExportsDefinitions0.ack.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition hk()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", (object)33554641), System.IntPtr.Zero, (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.ack));
    }

    /// <summary>
    /// PartType 33554642 with ExportsDefinitions0.acl. The second argument stays IntPtr.Zero, as in
    /// every method of this class.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition hl()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", (object)33554642), System.IntPtr.Zero, (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.acl));
    }

    /// <summary>
    /// PartType 33554643 with ExportsDefinitions0.acm.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition hm()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", (object)33554643), System.IntPtr.Zero, (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.acm));
    }

    /// <summary>
    /// PartType 33554644 (33554624 + 20) with ExportsDefinitions0.acn.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition hn()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", (object)33554644), System.IntPtr.Zero, (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.acn));
    }

    /// <summary>
    /// Pairs PartType 33554645 with the callback ExportsDefinitions0.aco.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition ho()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", (object)33554645), System.IntPtr.Zero, (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.aco));
    }

    /// <summary>
    /// PartType 33554646 with ExportsDefinitions0.acp.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition hp()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", (object)33554646), System.IntPtr.Zero, (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.acp));
    }

    /// <summary>
    /// PartType 33554647 with ExportsDefinitions0.acq. The callback must still take a
    /// ComposablePartDefinition and return IEnumerable&lt;ExportDefinition&gt; for this line to
    /// compile.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition hq()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", (object)33554647), System.IntPtr.Zero, (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.acq));
    }

    /// <summary>
    /// PartType 33554648 (33554624 + 24) with export callback ExportsDefinitions0.acr.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition hr()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", (object)33554648), System.IntPtr.Zero, (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.acr));
    }

    /// <summary>
    /// Pairs PartType 33554649 with ExportsDefinitions0.acs.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition hs()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", (object)33554649), System.IntPtr.Zero, (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.acs));
    }

    /// <summary>
    /// PartType 33554650 with ExportsDefinitions0.act.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition ht()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", (object)33554650), System.IntPtr.Zero, (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.act));
    }

    /// <summary>
    /// PartType 33554651 with ExportsDefinitions0.acu, built like gt.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition hu()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", (object)33554651), System.IntPtr.Zero, (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.acu));
    }

    /// <summary>
    /// PartType 33554652 (33554624 + 28 for the twenty-ninth method) with ExportsDefinitions0.acv.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition hv()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", (object)33554652), System.IntPtr.Zero, (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.acv));
    }

    /// <summary>
    /// Pairs PartType 33554653 with the callback ExportsDefinitions0.acw.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition hw()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", (object)33554653), System.IntPtr.Zero, (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.acw));
    }

    /// <summary>
    /// PartType 33554654 with ExportsDefinitions0.acx.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition hx()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", (object)33554654), System.IntPtr.Zero, (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.acx));
    }

    /// <summary>
    /// PartType 33554655 with ExportsDefinitions0.acy.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition hy()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", (object)33554655), System.IntPtr.Zero, (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.acy));
    }

    /// <summary>
    /// PartType 33554656 with ExportsDefinitions0.acz. hz is the last h-prefixed method, and the
    /// callbacks roll over to the ad prefix next.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition hz()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", (object)33554656), System.IntPtr.Zero, (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.acz));
    }

    /// <summary>
    /// PartType 33554657 with ExportsDefinitions0.ada. The method and callback last letters still
    /// match here (ia to ada).
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition ia()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", (object)33554657), System.IntPtr.Zero, (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.ada));
    }

    /// <summary>
    /// Pairs PartType 33554658 with ExportsDefinitions0.adb.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition ib()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", (object)33554658), System.IntPtr.Zero, (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.adb));
    }

    /// <summary>
    /// PartType 33554659 with ExportsDefinitions0.adc.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition ic()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", (object)33554659), System.IntPtr.Zero, (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.adc));
    }

    /// <summary>
    /// PartType 33554660 with ExportsDefinitions0.ade. From here the callback's last letter runs
    /// one ahead of the method name (id to ade), because there is no callback named add. The
    /// callback shown in the code, not the name, is what counts.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition id()
    {
        // Pairing by name would point id at a nonexistent ExportsDefinitions0.add, so ade is the
        // callback that matches this PartType 33554660.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", (object)33554660), System.IntPtr.Zero, (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.ade));
    }

    /// <summary>
    /// PartType 33554661 with ExportsDefinitions0.adf. The callback is still one letter ahead of
    /// the method name.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition ie()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", (object)33554661), System.IntPtr.Zero, (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.adf));
    }

    /// <summary>
    /// PartType 33554662 with ExportsDefinitions0.adg. There is no method named if between ie and
    /// ig, so the names line up again, and the PartType is just ie's 33554661 plus one with no gap.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition ig()
    {
        // Because the names skip a letter and the numbers do not, a method's PartType cannot be
        // worked out from its letters. Here the value is 33554624 + 38 for the thirty-ninth
        // method, ig.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", (object)33554662), System.IntPtr.Zero, (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.adg));
    }

    /// <summary>
    /// Pairs PartType 33554663 with ExportsDefinitions0.adh.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition ih()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", (object)33554663), System.IntPtr.Zero, (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.adh));
    }

    /// <summary>
    /// PartType 33554664 with ExportsDefinitions0.adi.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition ii()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", (object)33554664), System.IntPtr.Zero, (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.adi));
    }

    /// <summary>
    /// PartType 33554665 with ExportsDefinitions0.adj.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition ij()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", (object)33554665), System.IntPtr.Zero, (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.adj));
    }

    /// <summary>
    /// PartType 33554666 with ExportsDefinitions0.adk.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition ik()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", (object)33554666), System.IntPtr.Zero, (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.adk));
    }

    /// <summary>
    /// Pairs PartType 33554667 with ExportsDefinitions0.adl.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition il()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", (object)33554667), System.IntPtr.Zero, (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.adl));
    }

    /// <summary>
    /// PartType 33554668 with ExportsDefinitions0.adm, the last callback in this class whose letter
    /// matches its method name.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition im()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", (object)33554668), System.IntPtr.Zero, (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.adm));
    }

    /// <summary>
    /// PartType 33554669 with ExportsDefinitions0.adn. There is no method named in, so from here
    /// the callback's last letter runs one behind the method name (io to adn).
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition io()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", (object)33554669), System.IntPtr.Zero, (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.adn));
    }

    /// <summary>
    /// Last definition in the class: PartType 33554670 with ExportsDefinitions0.ado. It closes a
    /// run of 47 consecutive values, since 33554670 - 33554624 + 1 = 47, which matches the 47
    /// methods from gt to ip.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition ip()
    {
        // A new definition added after this one would, to keep the run unbroken, use 33554671, and
        // it needs its own ExportsDefinitions0 method with the same signature.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", (object)33554670), System.IntPtr.Zero, (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.ado));
    }
}

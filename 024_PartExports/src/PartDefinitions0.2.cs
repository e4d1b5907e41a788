public static partial class PartDefinitions0 {
    /// <summary>
    /// dc opens a run of 47 methods. Each takes no arguments and returns a ComposablePartDefinition
    /// from the MEF primitives namespace. The methods differ only in the PartType number and the
    /// export method they point to, so a change to the shared pattern must be copied into every
    /// one.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition dc()
    {
        // The arguments are rebuilt on every call. c gets the key "Metadata" with the value
        // returned by b (given the ExportIdentifier pair), then the key "PartType" with 33554530.
        // The second argument is IntPtr.Zero, and the third is the address of
        // ExportsDefinitions0.yd.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", 33554530)
                , System.IntPtr.Zero
                , (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.yd));
    }
    /// <summary>
    /// dd follows dc with a PartType one higher, 33554531, and points to ye instead of yd.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition dd()
    {
        // The function pointer type names a static method that takes a ComposablePartDefinition
        // and returns IEnumerable<ExportDefinition>. Taking &ExportsDefinitions0.ye against that
        // type makes the compiler check ye's signature here, before the cast to nint drops the
        // type.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", 33554531)
                , System.IntPtr.Zero
                , (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.ye));
    }
    /// <summary>
    /// de carries PartType 33554532 and targets yf. The target's second letter runs one ahead of
    /// the method's (c to d, d to e, e to f) until the gap where "do" would fall.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition de()
    {
        // The ExportIdentifier text is the same literal in every method of this class, so the
        // metadata passed from here differs between methods only by the PartType number.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", 33554532)
                , System.IntPtr.Zero
                , (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.yf));
    }
    /// <summary>
    /// df: PartType 33554533, export method yg.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition df()
    {
        // The unsafe modifier on the signature is what allows the delegate* type and the &
        // address-of operator in the third argument; without it the line does not compile.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", 33554533)
                , System.IntPtr.Zero
                , (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.yg));
    }
    /// <summary>
    /// dg: PartType 33554534, export method yh.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition dg()
    {
        // The third argument leaves as a plain nint, so the signature is checked only at this
        // cast. If yh's parameters or return type change, the delegate* type here has to change
        // with it, or the line stops compiling.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", 33554534)
                , System.IntPtr.Zero
                , (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.yh));
    }
    /// <summary>
    /// dh: PartType 33554535, export method yi.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition dh()
    {
        // 33554535 is dc's 33554530 plus 5, which matches dh's place as the sixth method in the
        // run.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", 33554535)
                , System.IntPtr.Zero
                , (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.yi));
    }
    /// <summary>
    /// di: PartType 33554536, export method yj.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition di()
    {
        // The method keeps no field and stores nothing between calls. Each call builds new
        // arguments and returns whatever CreatePartDefinition hands back.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", 33554536)
                , System.IntPtr.Zero
                , (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.yj));
    }
    /// <summary>
    /// dj: PartType 33554537, export method yk.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition dj()
    {
        // Worked check: dj is the eighth method, so PartType is 33554530 + 7 = 33554537, and the
        // target letter is k, one past j.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", 33554537)
                , System.IntPtr.Zero
                , (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.yk));
    }
    /// <summary>
    /// dk: PartType 33554538, export method yl.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition dk()
    {
        // IntPtr.Zero is the second argument in all 47 methods. Only the first and third arguments
        // carry per-method values.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", 33554538)
                , System.IntPtr.Zero
                , (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.yl));
    }
    /// <summary>
    /// dl: PartType 33554539, export method ym.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition dl()
    {
        // The first argument is nested. The outer c call holds two keys, and the value under
        // "Metadata" is the result of b, so ExportIdentifier sits one level below PartType.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", 33554539)
                , System.IntPtr.Zero
                , (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.ym));
    }
    /// <summary>
    /// dm: PartType 33554540, export method yn.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition dm()
    {
        // What separates dm from its neighbours is the number and the target on this line; the
        // method name plays no part in the arguments.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", 33554540)
                , System.IntPtr.Zero
                , (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.yn));
    }
    /// <summary>
    /// dn: PartType 33554541, export method yo. It is the last method whose target letter runs one
    /// ahead of its own name.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition dn()
    {
        // After this method the names jump from dn to dp, because do is a C# keyword and cannot be
        // a plain method name. PartType still counts up by one, and the target moves on by one
        // letter.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", 33554541)
                , System.IntPtr.Zero
                , (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.yo));
    }
    /// <summary>
    /// dp: PartType 33554542 (dn's 33554541 plus 1), export method yp. From here on, the target's
    /// second letter equals the method's own.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition dp()
    {
        // With the skip absorbed, every method from dp to dz named dX passes the address of yX.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", 33554542)
                , System.IntPtr.Zero
                , (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.yp));
    }
    /// <summary>
    /// dq: PartType 33554543, export method yq.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition dq()
    {
        // Because the ExportIdentifier text never varies, reusing 33554543 in another method would
        // give two methods identical first arguments.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", 33554543)
                , System.IntPtr.Zero
                , (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.yq));
    }
    /// <summary>
    /// dr: PartType 33554544, export method yr.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition dr()
    {
        // nint and System.IntPtr are the same runtime type, so the pointer travels as a
        // native-sized integer, like the IntPtr.Zero beside it.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", 33554544)
                , System.IntPtr.Zero
                , (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.yr));
    }
    /// <summary>
    /// ds: PartType 33554545, export method ys.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition ds()
    {
        // The result of CreatePartDefinition is returned as is; this method adds no null check or
        // wrapping of its own.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", 33554545)
                , System.IntPtr.Zero
                , (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.ys));
    }
    /// <summary>
    /// dt: PartType 33554546, export method yt.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition dt()
    {
        // The call has the same three-argument shape as in ds, with 33554546 and yt in place of
        // ds's values.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", 33554546)
                , System.IntPtr.Zero
                , (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.yt));
    }
    /// <summary>
    /// du: PartType 33554547, export method yu.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition du()
    {
        // The string keys "Metadata", "ExportIdentifier" and "PartType" are spelled out in each
        // call. A typo in one method would compile, but its keys would then differ from its
        // neighbours' keys.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", 33554547)
                , System.IntPtr.Zero
                , (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.yu));
    }
    /// <summary>
    /// dv: PartType 33554548, export method yv.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition dv()
    {
        // Worked value: dv is the 19th method counting from dc (12 before the skip, then dp
        // through dv), giving 33554530 + 18 = 33554548.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", 33554548)
                , System.IntPtr.Zero
                , (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.yv));
    }
    /// <summary>
    /// dw: PartType 33554549, export method yw.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition dw()
    {
        // The method has no parameters and reads no fields. Its result depends only on the
        // constants written here and on what c, b and CreatePartDefinition return.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", 33554549)
                , System.IntPtr.Zero
                , (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.yw));
    }
    /// <summary>
    /// dx: PartType 33554550, export method yx.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition dx()
    {
        // A static function pointer such as &ExportsDefinitions0.yx is taken without creating a
        // delegate object, and the cast reduces it to an integer.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", 33554550)
                , System.IntPtr.Zero
                , (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.yx));
    }
    /// <summary>
    /// dy: PartType 33554551, export method yy.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition dy()
    {
        // Nothing here catches exceptions, so a failure inside c, b or CreatePartDefinition
        // reaches dy's caller unchanged.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", 33554551)
                , System.IntPtr.Zero
                , (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.yy));
    }
    /// <summary>
    /// dz: PartType 33554552, export method yz. It closes the d-series of methods and the y-series
    /// of targets on the same letter.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition dz()
    {
        // 33554552 is 33554530 + 22, since dz is the 23rd method (12 before the skip plus 11 from
        // dp to dz).
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", 33554552)
                , System.IntPtr.Zero
                , (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.yz));
    }
    /// <summary>
    /// ea: PartType 33554553, export method za. The method names wrap from dz to ea just as the
    /// targets wrap from yz to za.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition ea()
    {
        // The wrap keeps the letters aligned: ea with za and eb with zb, staying in step through
        // ex with zx.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", 33554553)
                , System.IntPtr.Zero
                , (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.za));
    }
    /// <summary>
    /// eb: PartType 33554554, export method zb.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition eb()
    {
        // The third argument has to name a static member; an instance method cannot be addressed
        // with & in this form.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", 33554554)
                , System.IntPtr.Zero
                , (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.zb));
    }
    /// <summary>
    /// ec: PartType 33554555, export method zc.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition ec()
    {
        // The call matches eb's, apart from 33554555 and the target zc.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", 33554555)
                , System.IntPtr.Zero
                , (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.zc));
    }
    /// <summary>
    /// ed: PartType 33554556, export method zd.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition ed()
    {
        // Callers receive the abstract ComposablePartDefinition type, so they see only its public
        // members, whatever concrete type CreatePartDefinition builds.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", 33554556)
                , System.IntPtr.Zero
                , (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.zd));
    }
    /// <summary>
    /// ee: PartType 33554557, export method ze.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition ee()
    {
        // The ExportIdentifier value is a fixed literal, never computed, so no method in this
        // class passes a different one.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", 33554557)
                , System.IntPtr.Zero
                , (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.ze));
    }
    /// <summary>
    /// ef: PartType 33554558, export method zf.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition ef()
    {
        // Worked step: eb sits at 33554554, so ef, four letters later, gets 33554558.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", 33554558)
                , System.IntPtr.Zero
                , (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.zf));
    }
    /// <summary>
    /// eg: PartType 33554559, export method zg.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition eg()
    {
        // Argument order holds across the class: metadata first, IntPtr.Zero second and the
        // function pointer third.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", 33554559)
                , System.IntPtr.Zero
                , (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.zg));
    }
    /// <summary>
    /// eh: PartType 33554560, export method zh.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition eh()
    {
        // 33554560 comes right after eg's 33554559; across the whole run no number is skipped or
        // repeated.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", 33554560)
                , System.IntPtr.Zero
                , (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.zh));
    }
    /// <summary>
    /// ei: PartType 33554561, export method zi.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition ei()
    {
        // The pattern repeats with 33554561 as the number and zi as the target.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", 33554561)
                , System.IntPtr.Zero
                , (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.zi));
    }
    /// <summary>
    /// ej: PartType 33554562, export method zj.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition ej()
    {
        // Like the rest, ej is public and static, so it is called on PartDefinitions0 itself
        // without an instance.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", 33554562)
                , System.IntPtr.Zero
                , (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.zj));
    }
    /// <summary>
    /// ek: PartType 33554563, export method zk.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition ek()
    {
        // The three source lines form one return expression; each leading comma begins the next
        // argument.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", 33554563)
                , System.IntPtr.Zero
                , (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.zk));
    }
    /// <summary>
    /// el: PartType 33554564, export method zl.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition el()
    {
        // Against ek's call, the number rises to 33554564 and the target becomes zl.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", 33554564)
                , System.IntPtr.Zero
                , (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.zl));
    }
    /// <summary>
    /// em: PartType 33554565, export method zm.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition em()
    {
        // Worked value: em is the 36th method (23 through dz plus 13 from ea to em), so PartType
        // is 33554530 + 35 = 33554565.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", 33554565)
                , System.IntPtr.Zero
                , (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.zm));
    }
    /// <summary>
    /// en: PartType 33554566, export method zn.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition en()
    {
        // en differs from em by 33554566 and zn alone.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", 33554566)
                , System.IntPtr.Zero
                , (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.zn));
    }
    /// <summary>
    /// eo: PartType 33554567, export method zo. Unlike do, eo is not a keyword, so the e-series has
    /// no gap.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition eo()
    {
        // The call is en's, with the number raised by one and the target moved to zo.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", 33554567)
                , System.IntPtr.Zero
                , (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.zo));
    }
    /// <summary>
    /// ep: PartType 33554568, export method zp.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition ep()
    {
        // Each method passes a different pointer, but all of them share one delegate* signature,
        // so every target has the same parameter and return types.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", 33554568)
                , System.IntPtr.Zero
                , (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.zp));
    }
    /// <summary>
    /// eq: PartType 33554569, export method zq.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition eq()
    {
        // Only the values 33554569 and zq change in this call.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", 33554569)
                , System.IntPtr.Zero
                , (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.zq));
    }
    /// <summary>
    /// er: PartType 33554570, export method zr.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition er()
    {
        // Matching the number to the name: r is the 18th letter from a, and ea has 33554553, so er
        // gets 33554553 + 17 = 33554570.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", 33554570)
                , System.IntPtr.Zero
                , (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.zr));
    }
    /// <summary>
    /// es: PartType 33554571, export method zs.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition es()
    {
        // The call has er's shape, carrying 33554571 and zs.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", 33554571)
                , System.IntPtr.Zero
                , (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.zs));
    }
    /// <summary>
    /// et: PartType 33554572, export method zt.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition et()
    {
        // Calling et twice runs this whole expression twice, because nothing here keeps the
        // earlier result.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", 33554572)
                , System.IntPtr.Zero
                , (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.zt));
    }
    /// <summary>
    /// eu: PartType 33554573, export method zu.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition eu()
    {
        // Against et's call, only 33554573 and zu are new.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", 33554573)
                , System.IntPtr.Zero
                , (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.zu));
    }
    /// <summary>
    /// ev: PartType 33554574, export method zv.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition ev()
    {
        // The metadata keys and the ExportIdentifier text are the same as in every method above;
        // 33554574 and zv are what set ev apart.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", 33554574)
                , System.IntPtr.Zero
                , (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.zv));
    }
    /// <summary>
    /// ew: PartType 33554575, export method zw.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition ew()
    {
        // ew's number, 33554575, is one below ex's 33554576, the top of the run.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", 33554575)
                , System.IntPtr.Zero
                , (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.zw));
    }
    /// <summary>
    /// ex is the last method. Its PartType, 33554576, is the highest value in this class, and zx is
    /// the last target.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition ex()
    {
        // Worked check: dc's 33554530 to ex's 33554576 is 46 steps, which matches the 47 methods
        // in this class.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", 33554576)
                , System.IntPtr.Zero
                , (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.zx));
    }
}

public static partial class PartDefinitions0 {
    /// <summary>
    /// br returns what CachingStub0.CreatePartDefinition gives for three arguments. The first is
    /// the result of StandardDictionaryGeneratorStub.b called with the key "PartType" and the int
    /// 33554582. The second is a zero pointer in the slot where some methods below pass an import
    /// function. The third is the address of ExportsDefinitions0.ub. Nothing is kept here, so every
    /// call evaluates all three arguments again. The method is unsafe only because taking a
    /// method's address with &amp; needs an unsafe context.
    /// </summary>
    public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition br() {
        // The cast to delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>> makes the
        // compiler check that ub is static, takes one ComposablePartDefinition and returns
        // IEnumerable<ExportDefinition>. After the conversion to nint the address carries no type,
        // so whatever calls through it must use that same signature. The (object) cast boxes an
        // Int32, so a reader of the value must unbox it as int, not long.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554582), global::System.IntPtr.Zero, (nint)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.ub));
    }
    /// <summary>
    /// bs matches br except for two values: PartType 33554583, one above br's, and the export
    /// function ExportsDefinitions0.uc. From br through cp the number rises by one per method, from
    /// 33554582 to 33554605, and the export targets run from ub to uy in step.
    /// </summary>
    public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition bs() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554583), global::System.IntPtr.Zero, (nint)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.uc));
    }
    /// <summary>
    /// bt passes PartType 33554584 with ExportsDefinitions0.ud. Like its neighbours it passes
    /// global::System.IntPtr.Zero as the second argument, so no import function address is handed
    /// over for this part.
    /// </summary>
    public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition bt() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554584), global::System.IntPtr.Zero, (nint)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.ud));
    }
    /// <summary>
    /// bu passes 33554585 with ExportsDefinitions0.ue. Nothing in the method ties the number to the
    /// export function, so editing one leaves the other as it is.
    /// </summary>
    public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition bu() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554585), global::System.IntPtr.Zero, (nint)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.ue));
    }
    /// <summary>
    /// bv passes 33554586 and ExportsDefinitions0.uf. Only "PartType" and its number go to b here
    /// and no CreationPolicy is given, unlike the six methods below that call c.
    /// </summary>
    public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition bv() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554586), global::System.IntPtr.Zero, (nint)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.uf));
    }
    /// <summary>
    /// bw passes PartType 33554587 with export function ug. The global:: prefixes stop these names
    /// from resolving to a same-named type in an enclosing namespace.
    /// </summary>
    public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition bw() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554587), global::System.IntPtr.Zero, (nint)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.ug));
    }
    /// <summary>
    /// bx passes 33554588 with ExportsDefinitions0.uh, which is br's 33554582 plus 6 for the
    /// seventh method of the run.
    /// </summary>
    public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition bx() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554588), global::System.IntPtr.Zero, (nint)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.uh));
    }
    /// <summary>
    /// bz follows bx and takes the next number, 33554589, with ExportsDefinitions0.ui. The method
    /// names go from bx to bz, but the numbers and the export targets continue without a gap.
    /// </summary>
    public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition bz() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554589), global::System.IntPtr.Zero, (nint)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.ui));
    }
    /// <summary>
    /// ca passes 33554590 with ExportsDefinitions0.uj. The boxing of the number allocates a new
    /// object on each call.
    /// </summary>
    public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition ca() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554590), global::System.IntPtr.Zero, (nint)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.uj));
    }
    /// <summary>
    /// cb passes 33554591 with ExportsDefinitions0.uk, the tenth pair of the run, so the number is
    /// 33554582 plus 9.
    /// </summary>
    public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition cb() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554591), global::System.IntPtr.Zero, (nint)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.uk));
    }
    /// <summary>
    /// cc passes 33554592 with ExportsDefinitions0.ul and a zero imports pointer.
    /// </summary>
    public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition cc() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554592), global::System.IntPtr.Zero, (nint)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.ul));
    }
    /// <summary>
    /// cd passes 33554593 with ExportsDefinitions0.um. Only a static method can be the target of
    /// &amp;, so um has to stay static for this line to compile.
    /// </summary>
    public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition cd() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554593), global::System.IntPtr.Zero, (nint)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.um));
    }
    /// <summary>
    /// ce passes 33554594 with ExportsDefinitions0.un.
    /// </summary>
    public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition ce() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554594), global::System.IntPtr.Zero, (nint)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.un));
    }
    /// <summary>
    /// cf passes 33554595 with ExportsDefinitions0.uo, which is 33554582 plus 13 for the fourteenth
    /// method of the run.
    /// </summary>
    public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition cf() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554595), global::System.IntPtr.Zero, (nint)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.uo));
    }
    /// <summary>
    /// cg passes 33554596 with ExportsDefinitions0.up.
    /// </summary>
    public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition cg() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554596), global::System.IntPtr.Zero, (nint)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.up));
    }
    /// <summary>
    /// ch passes 33554597 with ExportsDefinitions0.uq and no import function.
    /// </summary>
    public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition ch() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554597), global::System.IntPtr.Zero, (nint)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.uq));
    }
    /// <summary>
    /// ci passes 33554598 with ExportsDefinitions0.ur.
    /// </summary>
    public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition ci() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554598), global::System.IntPtr.Zero, (nint)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.ur));
    }
    /// <summary>
    /// cj passes 33554599 with ExportsDefinitions0.us. The next method, ck, crosses to 33554600 and
    /// keeps the step of one.
    /// </summary>
    public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition cj() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554599), global::System.IntPtr.Zero, (nint)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.us));
    }
    /// <summary>
    /// ck passes 33554600 with ExportsDefinitions0.ut.
    /// </summary>
    public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition ck() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554600), global::System.IntPtr.Zero, (nint)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.ut));
    }
    /// <summary>
    /// cl passes 33554601 with ExportsDefinitions0.uu.
    /// </summary>
    public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition cl() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554601), global::System.IntPtr.Zero, (nint)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.uu));
    }
    /// <summary>
    /// cm passes 33554602 with ExportsDefinitions0.uv.
    /// </summary>
    public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition cm() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554602), global::System.IntPtr.Zero, (nint)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.uv));
    }
    /// <summary>
    /// cn passes 33554603 with ExportsDefinitions0.uw.
    /// </summary>
    public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition cn() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554603), global::System.IntPtr.Zero, (nint)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.uw));
    }
    /// <summary>
    /// co passes 33554604 with ExportsDefinitions0.ux.
    /// </summary>
    public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition co() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554604), global::System.IntPtr.Zero, (nint)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.ux));
    }
    /// <summary>
    /// cp closes the run of single-key methods with 33554605 and ExportsDefinitions0.uy. The next
    /// method passes 33554607, and no method here passes 33554606.
    /// </summary>
    public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition cp() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554605), global::System.IntPtr.Zero, (nint)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.uy));
    }
    /// <summary>
    /// cq is the first method that hands over an import function. Its second argument is the
    /// address of ImportsDefinitions0.akh, typed as taking a ComposablePartDefinition and returning
    /// IEnumerable&lt;ImportDefinition&gt;, in place of a zero pointer. Its export function is
    /// ExportsDefinitions0.uz.
    /// </summary>
    public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition cq() {
        // The first argument now comes from StandardDictionaryGeneratorStub.c with four arguments
        // that alternate name and value. "Metadata" goes with the result of b for the key
        // "System.ComponentModel.Composition.CreationPolicy" (the full name of MEF's
        // CreationPolicy enum) and CreationPolicy.Shared, and "PartType" goes with 33554607. The
        // inner b call runs first because c takes its result.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", (object)33554607), (nint)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.akh), (nint)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.uz));
    }
    /// <summary>
    /// cr has the same two-level shape as cq but uses CreationPolicy.NonShared, MEF's value for a
    /// new instance per request rather than one reused instance. It passes PartType 33554608, a
    /// zero imports pointer and ExportsDefinitions0.va.
    /// </summary>
    public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition cr() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.NonShared), "PartType", (object)33554608), global::System.IntPtr.Zero, (nint)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.va));
    }
    /// <summary>
    /// cs passes CreationPolicy.Shared, like cq, but with no import function. Its PartType is
    /// 33554611, three above cr's 33554608, and its export function is ExportsDefinitions0.vb.
    /// </summary>
    public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition cs() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", (object)33554611), global::System.IntPtr.Zero, (nint)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.vb));
    }
    /// <summary>
    /// ct goes back to the single "PartType" form, with 33554612 and ExportsDefinitions0.vc, one
    /// above cs.
    /// </summary>
    public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition ct() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554612), global::System.IntPtr.Zero, (nint)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.vc));
    }
    /// <summary>
    /// cu passes CreationPolicy.NonShared again, with PartType 33554638, a jump of 26 from ct's
    /// 33554612, no imports and ExportsDefinitions0.vd.
    /// </summary>
    public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition cu() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.NonShared), "PartType", (object)33554638), global::System.IntPtr.Zero, (nint)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.vd));
    }
    /// <summary>
    /// cv passes 33554673 with ExportsDefinitions0.ve, 35 above cu's number, and carries no
    /// CreationPolicy and no import function.
    /// </summary>
    public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition cv() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554673), global::System.IntPtr.Zero, (nint)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.ve));
    }
    /// <summary>
    /// cw passes 33554674 with ExportsDefinitions0.vf.
    /// </summary>
    public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition cw() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554674), global::System.IntPtr.Zero, (nint)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.vf));
    }
    /// <summary>
    /// cx passes 33554676 with ExportsDefinitions0.vg. The number skips 33554675 even though the
    /// export target moves only one letter from vf.
    /// </summary>
    public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition cx() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554676), global::System.IntPtr.Zero, (nint)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.vg));
    }
    /// <summary>
    /// cy starts a second unbroken run. From cy to dn the PartType rises by one per method, from
    /// 33554677 to 33554692 (16 methods), and the export targets run from vh to vw.
    /// </summary>
    public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition cy() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554677), global::System.IntPtr.Zero, (nint)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.vh));
    }
    /// <summary>
    /// cz passes 33554678 with ExportsDefinitions0.vi.
    /// </summary>
    public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition cz() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554678), global::System.IntPtr.Zero, (nint)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.vi));
    }
    /// <summary>
    /// da passes 33554679 with ExportsDefinitions0.vj, which is cy's 33554677 plus 2 for the third
    /// method of the run.
    /// </summary>
    public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition da() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554679), global::System.IntPtr.Zero, (nint)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.vj));
    }
    /// <summary>
    /// db passes 33554680 with ExportsDefinitions0.vk.
    /// </summary>
    public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition db() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554680), global::System.IntPtr.Zero, (nint)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.vk));
    }
    /// <summary>
    /// dc passes 33554681 with ExportsDefinitions0.vl and a zero imports pointer.
    /// </summary>
    public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition dc() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554681), global::System.IntPtr.Zero, (nint)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.vl));
    }
    /// <summary>
    /// dd passes 33554682 with ExportsDefinitions0.vm.
    /// </summary>
    public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition dd() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554682), global::System.IntPtr.Zero, (nint)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.vm));
    }
    /// <summary>
    /// de passes 33554683 with ExportsDefinitions0.vn.
    /// </summary>
    public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition de() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554683), global::System.IntPtr.Zero, (nint)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.vn));
    }
    /// <summary>
    /// df passes 33554684 with ExportsDefinitions0.vo.
    /// </summary>
    public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition df() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554684), global::System.IntPtr.Zero, (nint)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.vo));
    }
    /// <summary>
    /// dg passes 33554685 with ExportsDefinitions0.vp, which is 33554677 plus 8 for the ninth
    /// method of the run.
    /// </summary>
    public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition dg() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554685), global::System.IntPtr.Zero, (nint)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.vp));
    }
    /// <summary>
    /// dh passes 33554686 with ExportsDefinitions0.vq.
    /// </summary>
    public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition dh() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554686), global::System.IntPtr.Zero, (nint)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.vq));
    }
    /// <summary>
    /// di passes 33554687 with ExportsDefinitions0.vr.
    /// </summary>
    public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition di() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554687), global::System.IntPtr.Zero, (nint)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.vr));
    }
    /// <summary>
    /// dj passes 33554688 with ExportsDefinitions0.vs.
    /// </summary>
    public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition dj() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554688), global::System.IntPtr.Zero, (nint)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.vs));
    }
    /// <summary>
    /// dk passes 33554689 with ExportsDefinitions0.vt.
    /// </summary>
    public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition dk() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554689), global::System.IntPtr.Zero, (nint)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.vt));
    }
    /// <summary>
    /// dl passes 33554690 with ExportsDefinitions0.vu.
    /// </summary>
    public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition dl() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554690), global::System.IntPtr.Zero, (nint)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.vu));
    }
    /// <summary>
    /// dm passes 33554691 with ExportsDefinitions0.vv.
    /// </summary>
    public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition dm() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554691), global::System.IntPtr.Zero, (nint)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.vv));
    }
    /// <summary>
    /// dn ends the second run with 33554692 and ExportsDefinitions0.vw.
    /// </summary>
    public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition dn() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554692), global::System.IntPtr.Zero, (nint)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.vw));
    }
    /// <summary>
    /// dp follows dn in the listing, and the names go from dn to dp. Like cq it passes
    /// CreationPolicy.Shared under "Metadata" and hands over an import function,
    /// ImportsDefinitions0.aki, along with PartType 33554693 and ExportsDefinitions0.vx.
    /// </summary>
    public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition dp() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", (object)33554693), (nint)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.aki), (nint)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.vx));
    }
    /// <summary>
    /// dq repeats dp's form: Shared metadata, import function ImportsDefinitions0.akj and
    /// ExportsDefinitions0.vy. Its PartType is 33554696, three above dp's.
    /// </summary>
    public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition dq() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", (object)33554696), (nint)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.akj), (nint)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.vy));
    }
    /// <summary>
    /// dr passes only "PartType" 33554703 with a zero imports pointer and ExportsDefinitions0.vz.
    /// </summary>
    public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition dr() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554703), global::System.IntPtr.Zero, (nint)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.vz));
    }
    /// <summary>
    /// ds hands over an import function, ImportsDefinitions0.akk, without any "Metadata" or
    /// CreationPolicy. The presence of imports and of CreationPolicy are chosen separately in these
    /// methods. PartType is 33554704, with ExportsDefinitions0.wa.
    /// </summary>
    public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition ds() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554704), (nint)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.akk), (nint)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.wa));
    }
    /// <summary>
    /// dt has the same form as ds: single-key metadata with 33554710, import function
    /// ImportsDefinitions0.akl and ExportsDefinitions0.wb.
    /// </summary>
    public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition dt() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554710), (nint)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.akl), (nint)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.wb));
    }
    /// <summary>
    /// du passes 33554722 with ExportsDefinitions0.wc and no import function.
    /// </summary>
    public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition du() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554722), global::System.IntPtr.Zero, (nint)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.wc));
    }
    /// <summary>
    /// dv is the last method with an import function, ImportsDefinitions0.akm. The six import
    /// targets, akh through akm, are used once each by cq, dp, dq, ds, dt and dv, in that order.
    /// PartType is 33554727, with ExportsDefinitions0.wd.
    /// </summary>
    public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition dv() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554727), (nint)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.akm), (nint)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.wd));
    }
    /// <summary>
    /// dw passes 33554734 with ExportsDefinitions0.we.
    /// </summary>
    public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition dw() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554734), global::System.IntPtr.Zero, (nint)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.we));
    }
    /// <summary>
    /// dx passes 33554737 with ExportsDefinitions0.wf.
    /// </summary>
    public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition dx() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554737), global::System.IntPtr.Zero, (nint)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.wf));
    }
    /// <summary>
    /// dy passes 33554776 with ExportsDefinitions0.wg, 39 above dx's number.
    /// </summary>
    public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition dy() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554776), global::System.IntPtr.Zero, (nint)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.wg));
    }
    /// <summary>
    /// dz passes 33554814 with ExportsDefinitions0.wh, 38 above dy's number.
    /// </summary>
    public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition dz() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554814), global::System.IntPtr.Zero, (nint)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.wh));
    }
    /// <summary>
    /// ea, the last method, passes 33554815, one above dz, with ExportsDefinitions0.wi and a zero
    /// imports pointer.
    /// </summary>
    public static unsafe global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition ea() {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554815), global::System.IntPtr.Zero, (nint)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.wi));
    }
}

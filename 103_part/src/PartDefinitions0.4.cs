/*
 * Supplies 37 parameterless static factories, each returning the ComposablePartDefinition that
 * CachingStub0.CreatePartDefinition produces for one part. Every factory passes the same three
 * kinds of argument. First comes the result of a StandardDictionaryGeneratorStub call, fed
 * alternating string keys and boxed values: a "Metadata" entry built from the
 * CreationPolicy.Shared pair, plus a "PartType" integer. Second comes the address of an
 * ImportsDefinitions0 member or IntPtr.Zero, and third the address of an ExportsDefinitions0
 * member. The methods read and write no fields, so they share no state and can be called in any
 * order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;
public static partial class PartDefinitions0
{
    /// <summary>
    /// unsafe is required because the body takes the address of a static method and names a
    /// delegate* function-pointer type; without it the method does not compile.
    /// </summary>
    public static unsafe ComposablePartDefinition gh()
    {
        // IntPtr.Zero fills the imports slot in place of a function pointer; among the factories
        // here only gh, hq and hr do this, and each of those still passes an export pointer.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33555915), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.rg));
    }

    /// <summary>
    /// The import and export pointers both travel as IntPtr, so the compiler cannot tell them apart
    /// at the CreatePartDefinition call: swapping the second and third arguments still compiles but
    /// hands the callee an export function where an import one is expected.
    /// </summary>
    public static unsafe ComposablePartDefinition gi()
    {
        // Each &target is checked against its delegate* type, so the target must take exactly one
        // ComposablePartDefinition and return the matching IEnumerable; aiming the import cast at
        // an ExportsDefinitions0 member fails to compile, since no reference conversion links
        // IEnumerable<ExportDefinition> to IEnumerable<ImportDefinition>.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33555923), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.yq), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.rh));
    }

    /// <summary>
    /// Unlike every other factory here, gj calls d with six arguments instead of c with four,
    /// adding a third key/value pair, "IsDisposalRequired" with a boxed true.
    /// </summary>
    public static unsafe ComposablePartDefinition gj()
    {
        // Arguments run in pairs, key string first and value second, so the count stays even;
        // adding an entry means adding both halves in that order.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.d("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33555939, "IsDisposalRequired", (object)true), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.yr), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ri));
    }

    /// <summary>
    /// The (object) casts box each value; a boxed int such as this PartType can be unboxed only as
    /// int, and unboxing it as long or short throws InvalidCastException.
    /// </summary>
    public static unsafe ComposablePartDefinition gk()
    {
        // In MEF, CreationPolicy.Shared asks that a single instance of the part be reused by all
        // importers in a container rather than one instance per import.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33555948), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.ys), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.rj));
    }

    public static unsafe ComposablePartDefinition gl()
    {
        // C# evaluates arguments left to right, so the inner b call completes, PartType is boxed
        // and both addresses are taken before c runs, and c returns before CreatePartDefinition is
        // entered.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33555949), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.yt), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.rk));
    }

    public static unsafe ComposablePartDefinition gm()
    {
        // The CreationPolicy key is a string literal spelling the full name of the MEF
        // CreationPolicy enum, so renaming or moving that type would not update it; the compiler
        // checks none of the key strings here.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33555968), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.yu), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.rl));
    }

    public static unsafe ComposablePartDefinition gn()
    {
        // PartType values strictly ascend in method order and no two factories share one; gn's
        // value sits one above gm's 33555968.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33555969), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.yv), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.rm));
    }

    public static unsafe ComposablePartDefinition go()
    {
        // Each factory names its own import and export members; no ImportsDefinitions0 or
        // ExportsDefinitions0 member is used by two factories here.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33555970), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.yw), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.rn));
    }

    public static unsafe ComposablePartDefinition gp()
    {
        // From gi on, the import names advance one letter per factory starting at yq, and the
        // export names advance from rg at gh, so gp, seven steps after gi, takes yx and ro.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33555971), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.yx), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ro));
    }

    public static unsafe ComposablePartDefinition gq()
    {
        // Because gq takes no arguments and reads no fields, repeated calls pass identical
        // arguments; whether they return the same object depends on CreatePartDefinition alone.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33555972), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.yy), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.rp));
    }

    public static unsafe ComposablePartDefinition gr()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33555973), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.yz), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.rq));
    }

    public static unsafe ComposablePartDefinition gs()
    {
        // The import sequence rolls over from gr's yz to za here, so the next letter after z
        // restarts the second position at a and bumps the first.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33555974), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.za), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.rr));
    }

    public static unsafe ComposablePartDefinition gt()
    {
        // 33555980 sits six above gs's 33555974, so a PartType cannot be derived from a factory's
        // position and has to be read from each call.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33555980), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.zb), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.rs));
    }

    public static unsafe ComposablePartDefinition gu()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33555982), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.zc), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.rt));
    }

    public static unsafe ComposablePartDefinition gv()
    {
        // delegate* without a calling-convention keyword is a managed function pointer, so the
        // targets are ordinary managed static methods.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33555983), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.zd), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ru));
    }

    public static unsafe ComposablePartDefinition gw()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33555985), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.ze), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.rv));
    }

    public static unsafe ComposablePartDefinition gx()
    {
        // The IntPtr carries no signature, so whatever calls through it must use exactly the
        // delegate* type this cast started from; a mismatch there is not caught at compile time.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33555987), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.zf), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.rw));
    }

    public static unsafe ComposablePartDefinition gy()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33555988), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.zg), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.rx));
    }

    public static unsafe ComposablePartDefinition gz()
    {
        // gz through he take six consecutive PartType values, 33555990 to 33555995.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33555990), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.zh), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ry));
    }

    public static unsafe ComposablePartDefinition ha()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33555991), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.zi), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.rz));
    }

    public static unsafe ComposablePartDefinition hb()
    {
        // The export sequence rolls over here, from ha's rz to sa, the same way the import names
        // rolled from yz to za at gs.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33555992), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.zj), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.sa));
    }

    public static unsafe ComposablePartDefinition hc()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33555993), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.zk), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.sb));
    }

    public static unsafe ComposablePartDefinition hd()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33555994), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.zl), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.sc));
    }

    public static unsafe ComposablePartDefinition he()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33555995), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.zm), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.sd));
    }

    public static unsafe ComposablePartDefinition hf()
    {
        // hf's 33556002 is seven above he's 33555995, another gap in the PartType order.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33556002), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.zn), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.se));
    }

    public static unsafe ComposablePartDefinition hg()
    {
        // hg through hm take seven consecutive values, 33556004 to 33556010, after a gap of two
        // from hf.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33556004), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.zo), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.sf));
    }

    public static unsafe ComposablePartDefinition hh()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33556005), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.zp), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.sg));
    }

    public static unsafe ComposablePartDefinition hi()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33556006), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.zq), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.sh));
    }

    public static unsafe ComposablePartDefinition hj()
    {
        // The class is static and cannot be instantiated, so these factories are reached only
        // through the type name, as PartDefinitions0.hj().
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33556007), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.zr), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.si));
    }

    public static unsafe ComposablePartDefinition hk()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33556008), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.zs), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.sj));
    }

    public static unsafe ComposablePartDefinition hl()
    {
        // "PartType" and "Metadata" are spelled identically in all 37 factories; a misspelt key
        // would still compile and simply pass a different string.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33556009), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.zt), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.sk));
    }

    public static unsafe ComposablePartDefinition hm()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33556010), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.zu), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.sl));
    }

    public static unsafe ComposablePartDefinition hn()
    {
        // hn's 33556015 follows hm's 33556010 by five, ending the seven-value run.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33556015), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.zv), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.sm));
    }

    public static unsafe ComposablePartDefinition ho()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33556016), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.zw), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.sn));
    }

    public static unsafe ComposablePartDefinition hp()
    {
        // hp is the last factory with an import pointer; zx is the final import name used here.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33556018), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.zx), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.so));
    }

    public static unsafe ComposablePartDefinition hq()
    {
        // hq and hr return to passing IntPtr.Zero for imports, as gh does, while their exports sp
        // and sq continue the export sequence.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33556023), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.sp));
    }

    public static unsafe ComposablePartDefinition hr()
    {
        // 33556026 is the largest PartType here, three above hq's 33556023.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33556026), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.sq));
    }
}

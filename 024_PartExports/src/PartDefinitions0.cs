/*
 * Builds 47 composition part definitions, one per static method, each through a single call to
 * CachingStub0.CreatePartDefinition. Every call has the same shape: a metadata argument built by
 * StandardDictionaryGeneratorStub.c from the key "Metadata" and a nested value from b, plus the
 * key "PartType" and a boxed int; then IntPtr.Zero; then the address of one static method on
 * ExportsDefinitions0, cast to IntPtr. The PartType values run without gaps from 33554483 in bg to
 * 33554529 in db. The export targets advance in step, from wi through yc. The class has no fields,
 * so the methods keep no state of their own and can be called in any order.
 */
using System;
using System.ComponentModel.Composition.Primitives;
using System.ComponentModel.Composition.ReflectionModel;
using System.Collections.Generic;

#pragma warning disable 1591

public static partial class PartDefinitions0
{
    /// <summary>
    /// The method is marked unsafe because its body takes a method's address with &amp; and names a
    /// function pointer type, and both are only allowed in an unsafe context. It returns whatever
    /// CreatePartDefinition yields, with no check, wrapping or caching at this level.
    /// </summary>
    public static unsafe ComposablePartDefinition bg()
    {
        // C# evaluates arguments left to right, and b runs before c because b's result is one of
        // c's arguments. That nested result sits right after the "Metadata" key. The (object) cast
        // boxes the int, so anything that reads PartType back must unbox it as int. Unboxing the
        // stored 33554483 as long, for example, throws InvalidCastException.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"),"PartType", (object)(int)33554483), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.wi);
    }

    /// <summary>
    /// Same shape as bg. Only the PartType value and the export target differ, and the value is one
    /// higher: 33554483 + 1 = 33554484.
    /// </summary>
    public static unsafe ComposablePartDefinition bh()
    {
        // Casting the function pointer to IntPtr drops its signature from the type. Any code that
        // turns it back into something callable must use exactly
        // delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>, because calling it
        // through any other signature is undefined behaviour.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"),"PartType", (object)(int)33554484), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.wj);
    }

    /// <summary>
    /// The address of the export target is checked when the file is compiled. If wk stops being
    /// static, or its parameter or return type changes from ComposablePartDefinition and
    /// IEnumerable&lt;ExportDefinition&gt;, the body of the method that takes its address fails to
    /// build rather than failing at run time.
    /// </summary>
    public static unsafe ComposablePartDefinition bi()
    {
        // The ExportIdentifier string is the same literal in every method. Editing it in one place
        // gives that part a different identifier from all the others, so a change meant for every
        // part must touch all 47 calls.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"),"PartType", (object)(int)33554485), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.wk);
    }

    /// <summary>
    /// The metadata is built inside the method body, so c and b run again on every call to any of
    /// these methods. Nothing in this class stores their results between calls.
    /// </summary>
    public static unsafe ComposablePartDefinition bj()
    {
        // IntPtr.Zero holds the second position in every call in this class. Only the metadata's
        // PartType and the export pointer vary from method to method.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"),"PartType", (object)(int)33554486), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.wl);
    }

    public static unsafe ComposablePartDefinition bk()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"),"PartType", (object)(int)33554487), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.wm);
    }

    public static unsafe ComposablePartDefinition bl()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"),"PartType", (object)(int)33554488), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.wn);
    }

    /// <summary>
    /// Each value is 33554483 plus the method's position counted from zero. Here 33554489 -
    /// 33554483 = 6, so bm is the seventh method.
    /// </summary>
    public static unsafe ComposablePartDefinition bm()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"),"PartType", (object)(int)33554489), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.wo);
    }

    public static unsafe ComposablePartDefinition bn()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"),"PartType", (object)(int)33554490), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.wp);
    }

    public static unsafe ComposablePartDefinition bo()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"),"PartType", (object)(int)33554491), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.wq);
    }

    public static unsafe ComposablePartDefinition bp()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"),"PartType", (object)(int)33554492), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.wr);
    }

    /// <summary>
    /// The order of these methods in the file has no effect at run time. What ties a part to its
    /// values is the literal and the export name inside each body, not where the method appears.
    /// </summary>
    public static unsafe ComposablePartDefinition bq()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"),"PartType", (object)(int)33554493), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ws);
    }

    public static unsafe ComposablePartDefinition br()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"),"PartType", (object)(int)33554494), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.wt);
    }

    public static unsafe ComposablePartDefinition bs()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"),"PartType", (object)(int)33554495), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.wu);
    }

    /// <summary>
    /// Every method names a different export target and a different PartType. A new part made by
    /// copying a body must change both, or two definitions will carry the same number and the same
    /// export source.
    /// </summary>
    public static unsafe ComposablePartDefinition bt()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"),"PartType", (object)(int)33554496), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.wv);
    }

    public static unsafe ComposablePartDefinition bu()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"),"PartType", (object)(int)33554497), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ww);
    }

    public static unsafe ComposablePartDefinition bv()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"),"PartType", (object)(int)33554498), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.wx);
    }

    public static unsafe ComposablePartDefinition bw()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"),"PartType", (object)(int)33554499), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.wy);
    }

    /// <summary>
    /// bx carries 33554500, the eighteenth value, and points at wz, the last export name with the w
    /// prefix. The next method continues at xa.
    /// </summary>
    public static unsafe ComposablePartDefinition bx()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"),"PartType", (object)(int)33554500), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.wz);
    }

    /// <summary>
    /// The method names go from bx straight to bz, but the numbers do not skip: bz takes 33554501,
    /// exactly one above bx's 33554500, and its export target xa follows wz.
    /// </summary>
    public static unsafe ComposablePartDefinition bz()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"),"PartType", (object)(int)33554501), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.xa);
    }

    /// <summary>
    /// Starts the run of c-prefixed method names. Its value 33554502 continues from bz's, and its
    /// export target xb follows xa.
    /// </summary>
    public static unsafe ComposablePartDefinition ca()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"),"PartType", (object)(int)33554502), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.xb);
    }

    public static unsafe ComposablePartDefinition cb()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"),"PartType", (object)(int)33554503), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.xc);
    }

    public static unsafe ComposablePartDefinition cc()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"),"PartType", (object)(int)33554504), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.xd);
    }

    public static unsafe ComposablePartDefinition cd()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"),"PartType", (object)(int)33554505), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.xe);
    }

    public static unsafe ComposablePartDefinition ce()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"),"PartType", (object)(int)33554506), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.xf);
    }

    /// <summary>
    /// The GUID is part of one string literal together with its "ProductLevel:" prefix. Nothing
    /// here parses the string, splits it or checks its format.
    /// </summary>
    public static unsafe ComposablePartDefinition cf()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"),"PartType", (object)(int)33554507), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.xg);
    }

    public static unsafe ComposablePartDefinition cg()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"),"PartType", (object)(int)33554508), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.xh);
    }

    public static unsafe ComposablePartDefinition ch()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"),"PartType", (object)(int)33554509), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.xi);
    }

    public static unsafe ComposablePartDefinition ci()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"),"PartType", (object)(int)33554510), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.xj);
    }

    /// <summary>
    /// The keys "Metadata", "ExportIdentifier" and "PartType" are repeated as literals in every
    /// method. If one is misspelled in a single method, that part's metadata uses a key the other
    /// 46 parts do not have.
    /// </summary>
    public static unsafe ComposablePartDefinition cj()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"),"PartType", (object)(int)33554511), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.xk);
    }

    public static unsafe ComposablePartDefinition ck()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"),"PartType", (object)(int)33554512), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.xl);
    }

    public static unsafe ComposablePartDefinition cl()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"),"PartType", (object)(int)33554513), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.xm);
    }

    /// <summary>
    /// Worked position: 33554514 - 33554483 = 31, so cm is the thirty-second method. Its export
    /// target xn is likewise the thirty-second name counted from wi.
    /// </summary>
    public static unsafe ComposablePartDefinition cm()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"),"PartType", (object)(int)33554514), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.xn);
    }

    public static unsafe ComposablePartDefinition cn()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"),"PartType", (object)(int)33554515), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.xo);
    }

    public static unsafe ComposablePartDefinition co()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"),"PartType", (object)(int)33554516), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.xp);
    }

    /// <summary>
    /// Any exception thrown by c, b or CreatePartDefinition passes straight to the caller. The
    /// method has no try block and no fallback value.
    /// </summary>
    public static unsafe ComposablePartDefinition cp()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"),"PartType", (object)(int)33554517), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.xq);
    }

    public static unsafe ComposablePartDefinition cq()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"),"PartType", (object)(int)33554518), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.xr);
    }

    public static unsafe ComposablePartDefinition cr()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"),"PartType", (object)(int)33554519), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.xs);
    }

    public static unsafe ComposablePartDefinition cs()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"),"PartType", (object)(int)33554520), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.xt);
    }

    /// <summary>
    /// No argument in any of these calls is null. The strings are literals, the PartType int is
    /// boxed, the second pointer is IntPtr.Zero and the last is the address of a named method.
    /// </summary>
    public static unsafe ComposablePartDefinition ct()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"),"PartType", (object)(int)33554521), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.xu);
    }

    public static unsafe ComposablePartDefinition cu()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"),"PartType", (object)(int)33554522), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.xv);
    }

    public static unsafe ComposablePartDefinition cv()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"),"PartType", (object)(int)33554523), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.xw);
    }

    public static unsafe ComposablePartDefinition cw()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"),"PartType", (object)(int)33554524), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.xx);
    }

    public static unsafe ComposablePartDefinition cx()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"),"PartType", (object)(int)33554525), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.xy);
    }

    /// <summary>
    /// cy carries 33554526 and points at xz, the last export name with the x prefix.
    /// </summary>
    public static unsafe ComposablePartDefinition cy()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"),"PartType", (object)(int)33554526), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.xz);
    }

    /// <summary>
    /// The export names move to the y prefix one method before the method names move to the d
    /// prefix. cz pairs with ya, then da pairs with yb.
    /// </summary>
    public static unsafe ComposablePartDefinition cz()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"),"PartType", (object)(int)33554527), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ya);
    }

    public static unsafe ComposablePartDefinition da()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"),"PartType", (object)(int)33554528), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.yb);
    }

    /// <summary>
    /// Last method in the run. The run holds 33554529 - 33554483 + 1 = 47 values, one per method,
    /// and no value appears twice.
    /// </summary>
    public static unsafe ComposablePartDefinition db()
    {
        // A method added after this one would need PartType 33554530 to keep the numbers free of
        // gaps and duplicates. It would also need an export target that no other method here
        // already uses.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"),"PartType", (object)(int)33554529), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.yc);
    }

}
#pragma warning restore 1591

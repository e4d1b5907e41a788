/*
 * Builds MEF part definitions, one static method per part. Each method returns what
 * CachingStub0.CreatePartDefinition makes from three arguments. The first is the result of a
 * StandardDictionaryGeneratorStub call that holds the key "PartType" with a boxed integer; in
 * three methods it also holds a nested "Metadata" entry. The second and third are an imports slot
 * and an exports slot, each carrying the raw address of a static method on ImportsDefinitions0 or
 * ExportsDefinitions0, taken as a managed function pointer and cast to nint. A run of methods in
 * the middle passes zero in the imports slot instead. The class has no fields and no method calls
 * another, so callers may use them in any order and any number of times.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;

/// <summary>
/// The class is static and has no fields, so each method's output depends only on the literals and
/// method addresses written into it. Nothing here keeps a returned definition. Whether repeated
/// calls give back the same object is decided by CreatePartDefinition alone, not by this class.
/// </summary>
public static class PartDefinitions0 {
    /// <summary>
    /// Returns the definition for PartType 33554437, the smallest value in the file. The key and
    /// the boxed integer go to StandardDictionaryGeneratorStub.b, and its result becomes the first
    /// argument. The imports slot gets the address of ImportsDefinitions0.nm and the exports slot
    /// gets the address of ExportsDefinitions0.gl. The unsafe modifier is required because taking
    /// &amp; of a method is only allowed in an unsafe context; dropping it from any method here
    /// stops the file compiling.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition k() {
        // The (object) cast boxes the literal as System.Int32, so any code that reads it back must
        // unbox to int exactly. Unboxing this object as long or uint throws InvalidCastException
        // even though the number would fit in either type.
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554437),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.nm,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.gl);
    }
    /// <summary>
    /// Same layout as k, with 33554447, ten above k's value. The delegate* cast is where the
    /// compiler checks the target: ImportsDefinitions0.nn must be static, take a
    /// ComposablePartDefinition and return IEnumerable&lt;ImportDefinition&gt;, or this line fails
    /// to build. If nn ever gains an overload, the pointer type in the cast decides which
    /// overload's address is taken.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition l() {
        // The & operator on a method group has no type of its own. The inner delegate* cast gives
        // it one, and only a typed function pointer can then be converted to nint, so neither cast
        // can be removed.
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554447),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.nn,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.gm);
    }
    /// <summary>
    /// Once cast to nint the address carries no type, so the signature written in the cast is the
    /// only record of how the pointer may be called. A change to the signature of
    /// ImportsDefinitions0.no or ExportsDefinitions0.gn is caught at this line. Anything that later
    /// calls the raw address with the old signature is not checked by the compiler.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition m() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554449),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.no,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.gn);
    }
    /// <summary>
    /// Function pointers are not delegates: no object is allocated and no target instance is
    /// captured. That is why only static methods, such as ImportsDefinitions0.np and
    /// ExportsDefinitions0.go, can fill these slots.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition n() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554457),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.np,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.go);
    }
    /// <summary>
    /// The import and export targets advance in step with the methods: k uses nm and gl, l uses nn
    /// and gm, and o uses nq and gp. Every import pointer has the same type, and so does every
    /// export pointer. Handing a part its neighbour's target therefore compiles without any
    /// complaint, so after inserting or reordering methods each pair has to be checked by hand.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition o() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554461),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.nq,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.gp);
    }
    /// <summary>
    /// One of three methods that call StandardDictionaryGeneratorStub.c instead of b. Its arguments
    /// are, in order, the key "Metadata", the result of a nested b call holding "CodeReadiness"
    /// with the member Release, then "PartType" with 33554464. The import and export slots are
    /// filled exactly as in the plain methods.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition p() {
        // CodeReadiness.Release is boxed with its enum type, not as an int, so a test such as "is
        // int" on that object is false. A reader has to compare it against the CodeReadiness type
        // itself.
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.c(
                "Metadata",
                StandardDictionaryGeneratorStub.b(
                    "CodeReadiness",
                    (object)NationalInstruments.Core.CodeReadiness.Release),
                "PartType",
                (object)33554464),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.nr,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.gq);
    }
    /// <summary>
    /// The PartType integers rise strictly through the file, from 33554437 in k to 33554782 in gk,
    /// and no two methods use the same one. Keeping that order makes a duplicate easy to spot when
    /// a method is inserted; nothing in this class checks for one.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition q() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554466),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.ns,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.gr);
    }
    /// <summary>
    /// Last method before the run that leaves the imports slot empty. Its import target,
    /// ImportsDefinitions0.nt, is followed directly by nu in bt, because the methods in between
    /// take no import names.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition r() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554476),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.nt,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.gs);
    }
    /// <summary>
    /// From here through bs the imports slot gets System.IntPtr.Zero, while the exports slot still
    /// gets an address (ExportsDefinitions0.gt here). Zero is not a callable address, so whatever
    /// reads the imports slot has to test for it before invoking. The exports slot is never zero
    /// anywhere in this file.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition s() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554477),
            System.IntPtr.Zero,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.gt);
    }
    /// <summary>
    /// nint is the C# keyword for System.IntPtr, so IntPtr.Zero here is the same value as (nint)0
    /// and needs no conversion to fit the slot.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition t() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554478),
            System.IntPtr.Zero,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.gu);
    }
    /// <summary>
    /// The PartType values in the zero-import run are consecutive. s has 33554477 and bs has
    /// 33554528, which gives 52 values for the 52 methods from s to bs; u sits at 33554479, two
    /// past s.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition u() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554479),
            System.IntPtr.Zero,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.gv);
    }
    /// <summary>
    /// Each export target in this run moves on one name per method (gt, gu, gv, gw for s through
    /// v), and no two methods in the file share an export target. A new part placed in this run
    /// therefore needs its own target in ExportsDefinitions0 rather than a neighbour's.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition v() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554480),
            System.IntPtr.Zero,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.gw);
    }
    /// <summary>
    /// Nothing here catches exceptions. If the b call or CreatePartDefinition throws, the exception
    /// passes straight out of w and no definition is returned.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition w() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554481),
            System.IntPtr.Zero,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.gx);
    }
    /// <summary>
    /// The method has no parameters, so its only inputs are the literal 33554482 and the two
    /// addresses. Two calls to x hand CreatePartDefinition equal arguments every time.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition x() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554482),
            System.IntPtr.Zero,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.gy);
    }
    /// <summary>
    /// The key "PartType" is written as a separate literal in every method rather than through a
    /// shared constant. A misspelling in one method would still compile, and only that part's first
    /// argument would carry the wrong key.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition y() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554483),
            System.IntPtr.Zero,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.gz);
    }
    /// <summary>
    /// b is called afresh on every call of z, so the first argument is never shared between two
    /// calls made from this class. Any reuse of that object would have to happen inside b or
    /// CreatePartDefinition.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition z() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554484),
            System.IntPtr.Zero,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ha);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition aa() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554485),
            System.IntPtr.Zero,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.hb);
    }
    /// <summary>
    /// The delegate* type names no calling convention, so it uses the default managed one. The
    /// exports slot therefore holds the address of a managed method, ExportsDefinitions0.hc, and it
    /// must be invoked as one.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition ab() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554486),
            System.IntPtr.Zero,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.hc);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition ac() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554487),
            System.IntPtr.Zero,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.hd);
    }
    /// <summary>
    /// An nint made from a method address is only meaningful inside the running process. The value
    /// can differ from run to run, so it cannot be stored or compared across processes the way the
    /// PartType integer can.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition ad() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554488),
            System.IntPtr.Zero,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.he);
    }
    /// <summary>
    /// The return type is spelled with its full namespace even though that namespace is imported at
    /// the top. Both forms name the same ComposablePartDefinition class, which is also the
    /// parameter type in each pointer's signature.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition ae() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554489),
            System.IntPtr.Zero,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.hf);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition af() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554490),
            System.IntPtr.Zero,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.hg);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition ag() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554491),
            System.IntPtr.Zero,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.hh);
    }
    /// <summary>
    /// Targets such as ExportsDefinitions0.hi must stay static and reachable from this class.
    /// Making hi private or an instance method turns this line into a build error rather than a
    /// failure at run time.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition ah() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554492),
            System.IntPtr.Zero,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.hi);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition ai() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554493),
            System.IntPtr.Zero,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.hj);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition aj() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554494),
            System.IntPtr.Zero,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.hk);
    }
    /// <summary>
    /// Because every method is marked unsafe, the project has to compile with unsafe code allowed
    /// (AllowUnsafeBlocks). Without that setting none of these methods build, not only the ones
    /// with two addresses.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition ak() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554495),
            System.IntPtr.Zero,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.hl);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition al() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554496),
            System.IntPtr.Zero,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.hm);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition am() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554497),
            System.IntPtr.Zero,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.hn);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition an() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554498),
            System.IntPtr.Zero,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ho);
    }
    /// <summary>
    /// With no fields and no locks, concurrent calls to ao and its neighbours touch no shared state
    /// in this class. Whatever the called methods share lies outside it.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition ao() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554499),
            System.IntPtr.Zero,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.hp);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition ap() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554500),
            System.IntPtr.Zero,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.hq);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition aq() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554501),
            System.IntPtr.Zero,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.hr);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition ar() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554502),
            System.IntPtr.Zero,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.hs);
    }
    /// <summary>
    /// Method names move through the alphabet with gaps: ar is followed by at here, bx by bz, and
    /// dn by dp. Callers must use each exact name, because a name cannot be worked out from its
    /// position.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition at() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554503),
            System.IntPtr.Zero,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ht);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition au() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554504),
            System.IntPtr.Zero,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.hu);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition av() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554505),
            System.IntPtr.Zero,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.hv);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition aw() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554506),
            System.IntPtr.Zero,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.hw);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition ax() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554507),
            System.IntPtr.Zero,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.hx);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition ay() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554508),
            System.IntPtr.Zero,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.hy);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition az() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554509),
            System.IntPtr.Zero,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.hz);
    }
    /// <summary>
    /// Worked check of the consecutive run: ba is 33 positions after s, and its 33554510 is 33
    /// above s's 33554477. A method inserted inside the run would break that correspondence unless
    /// the values were reassigned.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition ba() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554510),
            System.IntPtr.Zero,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ia);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition bb() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554511),
            System.IntPtr.Zero,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ib);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition bc() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554512),
            System.IntPtr.Zero,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ic);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition bd() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554513),
            System.IntPtr.Zero,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.id);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition be() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554514),
            System.IntPtr.Zero,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ie);
    }
    /// <summary>
    /// Export target names skip as well as method names: be uses ie and bf uses ig, and later bl
    /// uses im while bm uses io. A method's target therefore cannot be inferred from the one before
    /// it and has to be copied exactly.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition bf() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554515),
            System.IntPtr.Zero,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ig);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition bg() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554516),
            System.IntPtr.Zero,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ih);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition bh() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554517),
            System.IntPtr.Zero,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ii);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition bi() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554518),
            System.IntPtr.Zero,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ij);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition bj() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554519),
            System.IntPtr.Zero,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ik);
    }
    /// <summary>
    /// Removing a method from the middle of this run leaves a hole in the consecutive values,
    /// because nothing here renumbers the others. Each remaining method keeps its own literal.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition bk() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554520),
            System.IntPtr.Zero,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.il);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition bl() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554521),
            System.IntPtr.Zero,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.im);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition bm() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554522),
            System.IntPtr.Zero,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.io);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition bn() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554523),
            System.IntPtr.Zero,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ip);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition bo() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554524),
            System.IntPtr.Zero,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.iq);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition bp() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554525),
            System.IntPtr.Zero,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ir);
    }
    /// <summary>
    /// bq's export target is ExportsDefinitions0.it, following bp's ir, so this is another point
    /// where the export names pass over a pair. Check the target against ExportsDefinitions0
    /// directly rather than by counting.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition bq() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554526),
            System.IntPtr.Zero,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.it);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition br() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554527),
            System.IntPtr.Zero,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.iu);
    }
    /// <summary>
    /// Last method of the zero-import run, with 33554528. The next method, bt, goes back to passing
    /// an import address.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition bs() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554528),
            System.IntPtr.Zero,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.iv);
    }
    /// <summary>
    /// Imports return here with ImportsDefinitions0.nu, the name after r's nt. bt's 33554529 is one
    /// above bs, but bu then jumps to 33554534. No method in this class uses the values in between,
    /// so an entry placed there would still keep the order.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition bt() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554529),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.nu,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.iw);
    }
    /// <summary>
    /// From bt to the end of the file, every method passes both an import address and an export
    /// address. The empty imports slot occurs only from s to bs.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition bu() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554534),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.nv,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ix);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition bv() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554535),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.nw,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.iy);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition bw() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554536),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.nx,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.iz);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition bx() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554537),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.ny,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ja);
    }
    /// <summary>
    /// Named bz, though the method before it is bx. It uses the plain two-pointer form with
    /// ImportsDefinitions0.nz and ExportsDefinitions0.jb, and its value 33554538 is one above bx's.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition bz() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554538),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.nz,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.jb);
    }
    /// <summary>
    /// From here on the values mostly rise by one or two per method, for example ca 33554540, cb
    /// 33554541, cg 33554547 and ch 33554549. Larger steps occur at a few points, such as from
    /// 33554556 in cl to 33554560 in cm.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition ca() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554540),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.oa,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.jc);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition cb() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554541),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.ob,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.jd);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition cc() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554542),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.oc,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.je);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition cd() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554543),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.od,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.jf);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition ce() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554544),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.oe,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.jg);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition cf() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554545),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.of,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.jh);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition cg() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554547),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.og,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ji);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition ch() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554549),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.oh,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.jj);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition ci() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554550),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.oi,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.jk);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition cj() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554552),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.oj,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.jl);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition ck() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554554),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.ok,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.jm);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition cl() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554556),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.ol,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.jn);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition cm() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554560),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.om,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.jo);
    }
    /// <summary>
    /// Import target names skip too: cm uses om while cn uses oo, and cp uses oq while cq uses os.
    /// As with the exports, each import target must be copied exactly.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition cn() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554563),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.oo,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.jp);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition co() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554566),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.op,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.jq);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition cp() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554569),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.oq,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.jr);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition cq() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554570),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.os,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.js);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition cr() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554572),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.ot,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.jt);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition cs() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554574),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.ou,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ju);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition ct() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554575),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.ov,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.jv);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition cu() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554578),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.ow,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.jw);
    }
    /// <summary>
    /// Worked steps around this point: cu has 33554578, cv 33554580, cw 33554582 and cx 33554585.
    /// The gaps are two, two and three, so the spacing is not fixed even where it looks regular.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition cv() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554580),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.ox,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.jx);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition cw() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554582),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.oy,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.jy);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition cx() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554585),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.oz,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.jz);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition cy() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554587),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.pa,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ka);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition cz() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554589),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.pb,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.kb);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition da() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554591),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.pc,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.kc);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition db() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554593),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.pd,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.kd);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition dc() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554595),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.pe,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ke);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition dd() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554597),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.pf,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.kf);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition de() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554599),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.pg,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.kg);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition df() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554601),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.ph,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.kh);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition dg() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554603),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.pi,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ki);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition dh() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554605),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.pj,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.kj);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition di() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554607),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.pk,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.kk);
    }
    /// <summary>
    /// dj's 33554611 is four above di's 33554607, and the next three methods, dk, dl and dm, take
    /// 33554612, 33554613 and 33554615.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition dj() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554611),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.pl,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.kl);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition dk() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554612),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.pm,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.km);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition dl() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554613),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.pn,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.kn);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition dm() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554615),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.po,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ko);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition dn() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554617),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.pp,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.kp);
    }
    /// <summary>
    /// Follows dn directly; no method named do exists between them. Its value 33554619 is two above
    /// dn's 33554617.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition dp() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554619),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.pq,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.kq);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition dq() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554620),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.pr,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.kr);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition dr() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554622),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.ps,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ks);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition ds() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554624),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.pt,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.kt);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition dt() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554626),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.pu,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ku);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition du() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554628),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.pv,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.kv);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition dv() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554630),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.pw,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.kw);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition dw() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554632),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.px,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.kx);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition dx() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554634),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.py,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ky);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition dy() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554636),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.pz,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.kz);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition dz() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554638),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.qa,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.la);
    }
    /// <summary>
    /// ea's 33554643 is five above dz's 33554638, one of the wider steps. After it the values
    /// return to steps of two through ej.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition ea() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554643),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.qb,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.lb);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition eb() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554645),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.qc,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.lc);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition ec() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554647),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.qd,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ld);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition ed() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554649),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.qe,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.le);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition ee() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554651),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.qf,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.lf);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition ef() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554653),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.qg,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.lg);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition eg() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554655),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.qh,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.lh);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition eh() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554657),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.qi,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.li);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition ei() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554659),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.qj,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.lj);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition ej() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554661),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.qk,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.lk);
    }
    /// <summary>
    /// ek jumps from ej's 33554661 to 33554669, a step of eight. Every step in this file is
    /// positive, so the ascending order still holds.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition ek() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554669),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.ql,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ll);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition el() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554671),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.qm,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.lm);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition em() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554673),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.qn,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ln);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition en() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554675),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.qo,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.lo);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition eo() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554677),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.qp,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.lp);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition ep() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554679),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.qq,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.lq);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition eq() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554681),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.qr,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.lr);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition er() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554683),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.qs,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ls);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition es() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554685),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.qt,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.lt);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition et() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554687),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.qu,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.lu);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition eu() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554689),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.qv,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.lv);
    }
    /// <summary>
    /// ev, ew, ex and ey take 33554690 through 33554693 one apart. The step then widens to two at
    /// ez.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition ev() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554690),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.qw,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.lw);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition ew() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554691),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.qx,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.lx);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition ex() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554692),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.qy,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ly);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition ey() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554693),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.qz,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.lz);
    }
    /// <summary>
    /// The second CodeReadiness entry, using the member Incomplete where p uses Release.
    /// CodeReadiness is an argument of the inner b call, not of c, so it sits one level below
    /// "PartType" in the argument structure.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition ez() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.c(
                "Metadata",
                StandardDictionaryGeneratorStub.b(
                    "CodeReadiness",
                    (object)NationalInstruments.Core.CodeReadiness.Incomplete),
                "PartType",
                (object)33554695),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.ra,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ma);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition fa() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554698),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.rb,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.mb);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition fb() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554700),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.rc,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.mc);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition fc() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554702),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.rd,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.md);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition fd() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554704),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.re,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.me);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition fe() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554709),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.rf,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.mf);
    }
    /// <summary>
    /// ff's 33554724 is fifteen above fe's 33554709, the largest step between neighbouring methods
    /// in the file. The method itself uses the plain two-pointer form.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition ff() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554724),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.rg,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.mg);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition fg() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554726),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.rh,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.mh);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition fh() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554728),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.ri,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.mi);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition fi() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554730),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.rj,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.mj);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition fj() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554732),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.rk,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.mk);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition fk() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554734),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.rl,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ml);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition fl() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554736),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.rm,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.mm);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition fm() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554738),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.rn,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.mn);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition fn() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554740),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.ro,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.mo);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition fo() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554742),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.rp,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.mp);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition fp() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554747),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.rq,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.mq);
    }
    /// <summary>
    /// fp through fy take 33554747 to 33554756 one apart, a consecutive run like the one from s to
    /// bs but with import addresses present.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition fq() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554748),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.rr,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.mr);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition fr() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554749),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.rs,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ms);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition fs() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554750),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.rt,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.mt);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition ft() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554751),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.ru,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.mu);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition fu() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554752),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.rv,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.mv);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition fv() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554753),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.rw,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.mw);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition fw() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554754),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.rx,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.mx);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition fx() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554755),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.ry,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.my);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition fy() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554756),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.rz,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.mz);
    }
    /// <summary>
    /// fz's 33554761 is five above fy's 33554756. From ga on, the values step by two through gk.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition fz() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554761),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.sa,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.na);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition ga() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554762),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.sb,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.nb);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition gb() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554764),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.sc,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.nc);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition gc() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554766),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.sd,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.nd);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition gd() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554768),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.se,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ne);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition ge() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554770),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.sf,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.nf);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition gf() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554772),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.sg,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ng);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition gg() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554774),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.sh,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.nh);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition gh() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554776),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.si,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ni);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition gi() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554778),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.sj,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.nj);
    }
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition gj() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554780),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.sk,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.nk);
    }
    /// <summary>
    /// The only method whose nested b call uses the key
    /// "System.ComponentModel.Composition.CreationPolicy", the metadata name MEF itself uses for a
    /// part's creation policy. Its value is CreationPolicy.Shared, under which a MEF container
    /// hands out one shared instance of the part. It is also the last method and carries the
    /// highest value, 33554782.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition gk() {
        // c receives its four arguments in the same order as in p and ez: "Metadata", the nested
        // result, "PartType", then the value. CreationPolicy.Shared is boxed with its enum type,
        // like the CodeReadiness members.
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.c(
                "Metadata",
                StandardDictionaryGeneratorStub.b(
                    "System.ComponentModel.Composition.CreationPolicy",
                    (object)System.ComponentModel.Composition.CreationPolicy.Shared),
                "PartType",
                (object)33554782),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.sl,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.nl);
    }
}

/*
 * Builds MEF ComposablePartDefinition objects: each of the 47 static methods makes one call to
 * CachingStub0.CreatePartDefinition and returns its result. Every call passes the same argument
 * shape: StandardDictionaryGeneratorStub.c gets "Metadata" followed by the result of
 * b("ExportIdentifier", ...), then "PartType" and a boxed integer, and the call also gets
 * IntPtr.Zero and a function pointer to one ExportsDefinitions0 method. The methods differ only in
 * the PartType integer and the pointer target. The integer rises by one per method in declaration
 * order, from 33554577 in ey to 33554623 in gs, so no two methods share one. The methods read and
 * write no fields, so nothing in them ties one call to another, and each call evaluates its
 * arguments anew.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;

public static partial class PartDefinitions0
{
    /// <summary>
    /// First part of the run, with PartType 33554577 and target zy. The unsafe modifier is required
    /// by C# for the function-pointer type and the &amp;ExportsDefinitions0.zy address-of
    /// expression. The compiler checks there that zy takes a ComposablePartDefinition and returns
    /// IEnumerable&lt;ExportDefinition&gt;, so a change to zy's signature fails the build at this
    /// line instead of at run time. Taking the address this way creates no delegate object.
    /// </summary>
    public static unsafe ComposablePartDefinition ey()
    {
        // The (object) cast boxes the int so it can sit among the string arguments, and a new box
        // is made on every call. Casting the function pointer to IntPtr drops its signature. Any
        // code that reads the pointer back must cast it to the same
        // delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>> type before invoking
        // it.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", (object) 33554577), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>) (&ExportsDefinitions0.zy));
    }

    /// <summary>
    /// Second part: PartType 33554578 is ey's value plus one. The pointer goes to zz, the last
    /// two-letter target before the three-letter names begin.
    /// </summary>
    public static unsafe ComposablePartDefinition ez()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", (object) 33554578), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>) (&ExportsDefinitions0.zz));
    }

    /// <summary>
    /// Third part and first of the f-prefixed methods: 33554577 + 2 = 33554579. From here the
    /// targets have three letters, starting at aaa, and each still ends in the method's final
    /// letter, a here.
    /// </summary>
    public static unsafe ComposablePartDefinition fa()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", (object) 33554579), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>) (&ExportsDefinitions0.aaa));
    }

    /// <summary>
    /// Fourth: 33554580, pointing at aab. A method and its target end in the same letter, b here,
    /// which makes a mismatched pointer easy to spot when editing.
    /// </summary>
    public static unsafe ComposablePartDefinition fb()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", (object) 33554580), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>) (&ExportsDefinitions0.aab));
    }

    /// <summary>
    /// Fifth part, 33554581 with target aac. Only the PartType literal and the address-of operand
    /// change from the previous method.
    /// </summary>
    public static unsafe ComposablePartDefinition fc()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", (object) 33554581), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>) (&ExportsDefinitions0.aac));
    }

    /// <summary>
    /// Sixth: 33554577 + 5 = 33554582, with the function pointer taken to aad.
    /// </summary>
    public static unsafe ComposablePartDefinition fd()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", (object) 33554582), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>) (&ExportsDefinitions0.aad));
    }

    /// <summary>
    /// Seventh: PartType 33554583 and target aae, with the same ExportIdentifier text as every
    /// other method here.
    /// </summary>
    public static unsafe ComposablePartDefinition fe()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", (object) 33554583), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>) (&ExportsDefinitions0.aae));
    }

    /// <summary>
    /// Eighth part, 33554584. The address taken is aaf, so its signature is checked against the
    /// same function-pointer type at build time.
    /// </summary>
    public static unsafe ComposablePartDefinition ff()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", (object) 33554584), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>) (&ExportsDefinitions0.aaf));
    }

    /// <summary>
    /// Ninth: 33554585, with the pointer to aag.
    /// </summary>
    public static unsafe ComposablePartDefinition fg()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", (object) 33554585), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>) (&ExportsDefinitions0.aag));
    }

    /// <summary>
    /// Tenth: 33554577 + 9 = 33554586, bound to aah.
    /// </summary>
    public static unsafe ComposablePartDefinition fh()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", (object) 33554586), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>) (&ExportsDefinitions0.aah));
    }

    /// <summary>
    /// Eleventh part: PartType 33554587, target aai.
    /// </summary>
    public static unsafe ComposablePartDefinition fi()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", (object) 33554587), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>) (&ExportsDefinitions0.aai));
    }

    /// <summary>
    /// Twelfth: 33554588 with aaj. The IntPtr.Zero second argument is the same as in every other
    /// method here.
    /// </summary>
    public static unsafe ComposablePartDefinition fj()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", (object) 33554588), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>) (&ExportsDefinitions0.aaj));
    }

    /// <summary>
    /// Thirteenth: 33554589, pointing at aak.
    /// </summary>
    public static unsafe ComposablePartDefinition fk()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", (object) 33554589), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>) (&ExportsDefinitions0.aak));
    }

    /// <summary>
    /// Fourteenth: 33554590 with target aal. As in each method, a fresh boxed PartType is made each
    /// time this runs.
    /// </summary>
    public static unsafe ComposablePartDefinition fl()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", (object) 33554590), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>) (&ExportsDefinitions0.aal));
    }

    /// <summary>
    /// Fifteenth: 33554577 + 14 = 33554591, bound to aam.
    /// </summary>
    public static unsafe ComposablePartDefinition fm()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", (object) 33554591), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>) (&ExportsDefinitions0.aam));
    }

    /// <summary>
    /// Sixteenth part: 33554592 with aan.
    /// </summary>
    public static unsafe ComposablePartDefinition fn()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", (object) 33554592), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>) (&ExportsDefinitions0.aan));
    }

    /// <summary>
    /// Seventeenth: 33554593 and target aao.
    /// </summary>
    public static unsafe ComposablePartDefinition fo()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", (object) 33554593), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>) (&ExportsDefinitions0.aao));
    }

    /// <summary>
    /// Eighteenth: PartType 33554594, pointer to aap.
    /// </summary>
    public static unsafe ComposablePartDefinition fp()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", (object) 33554594), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>) (&ExportsDefinitions0.aap));
    }

    /// <summary>
    /// Nineteenth: 33554595 with aaq; the name's final letter q matches the target's last letter.
    /// </summary>
    public static unsafe ComposablePartDefinition fq()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", (object) 33554595), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>) (&ExportsDefinitions0.aaq));
    }

    /// <summary>
    /// Twentieth: 33554577 + 19 = 33554596, target aar.
    /// </summary>
    public static unsafe ComposablePartDefinition fr()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", (object) 33554596), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>) (&ExportsDefinitions0.aar));
    }

    /// <summary>
    /// Twenty-first: 33554597, bound to aas.
    /// </summary>
    public static unsafe ComposablePartDefinition fs()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", (object) 33554597), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>) (&ExportsDefinitions0.aas));
    }

    /// <summary>
    /// Twenty-second: 33554598 with the pointer to aat.
    /// </summary>
    public static unsafe ComposablePartDefinition ft()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", (object) 33554598), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>) (&ExportsDefinitions0.aat));
    }

    /// <summary>
    /// Twenty-third part: PartType 33554599, target aau.
    /// </summary>
    public static unsafe ComposablePartDefinition fu()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", (object) 33554599), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>) (&ExportsDefinitions0.aau));
    }

    /// <summary>
    /// Twenty-fourth: 33554600 with aav.
    /// </summary>
    public static unsafe ComposablePartDefinition fv()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", (object) 33554600), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>) (&ExportsDefinitions0.aav));
    }

    /// <summary>
    /// Twenty-fifth: 33554577 + 24 = 33554601, target aaw.
    /// </summary>
    public static unsafe ComposablePartDefinition fw()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", (object) 33554601), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>) (&ExportsDefinitions0.aaw));
    }

    /// <summary>
    /// Twenty-sixth: 33554602 with aax.
    /// </summary>
    public static unsafe ComposablePartDefinition fx()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", (object) 33554602), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>) (&ExportsDefinitions0.aax));
    }

    /// <summary>
    /// Twenty-seventh: 33554603, bound to aay.
    /// </summary>
    public static unsafe ComposablePartDefinition fy()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", (object) 33554603), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>) (&ExportsDefinitions0.aay));
    }

    /// <summary>
    /// Twenty-eighth and last of the f-prefixed methods: 33554604 with aaz. The next method moves
    /// to the g prefix, and its target prefix moves from aa to ab.
    /// </summary>
    public static unsafe ComposablePartDefinition fz()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", (object) 33554604), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>) (&ExportsDefinitions0.aaz));
    }

    /// <summary>
    /// Twenty-ninth: 33554605. The target prefix is now ab, so ga points at aba just as fa pointed
    /// at aaa, and the final letters still match.
    /// </summary>
    public static unsafe ComposablePartDefinition ga()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", (object) 33554605), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>) (&ExportsDefinitions0.aba));
    }

    /// <summary>
    /// Thirtieth: 33554577 + 29 = 33554606, target abb.
    /// </summary>
    public static unsafe ComposablePartDefinition gb()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", (object) 33554606), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>) (&ExportsDefinitions0.abb));
    }

    /// <summary>
    /// Thirty-first: 33554607 with abc.
    /// </summary>
    public static unsafe ComposablePartDefinition gc()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", (object) 33554607), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>) (&ExportsDefinitions0.abc));
    }

    /// <summary>
    /// Thirty-second: PartType 33554608, pointer to abd.
    /// </summary>
    public static unsafe ComposablePartDefinition gd()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", (object) 33554608), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>) (&ExportsDefinitions0.abd));
    }

    /// <summary>
    /// Thirty-third: 33554609 with abe.
    /// </summary>
    public static unsafe ComposablePartDefinition ge()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", (object) 33554609), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>) (&ExportsDefinitions0.abe));
    }

    /// <summary>
    /// Thirty-fourth: 33554610, bound to abf.
    /// </summary>
    public static unsafe ComposablePartDefinition gf()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", (object) 33554610), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>) (&ExportsDefinitions0.abf));
    }

    /// <summary>
    /// Thirty-fifth: 33554577 + 34 = 33554611, target abg.
    /// </summary>
    public static unsafe ComposablePartDefinition gg()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", (object) 33554611), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>) (&ExportsDefinitions0.abg));
    }

    /// <summary>
    /// Thirty-sixth: 33554612 with abh.
    /// </summary>
    public static unsafe ComposablePartDefinition gh()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", (object) 33554612), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>) (&ExportsDefinitions0.abh));
    }

    /// <summary>
    /// Thirty-seventh part: 33554613, pointing at abi.
    /// </summary>
    public static unsafe ComposablePartDefinition gi()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", (object) 33554613), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>) (&ExportsDefinitions0.abi));
    }

    /// <summary>
    /// Thirty-eighth: 33554614 and target abj.
    /// </summary>
    public static unsafe ComposablePartDefinition gj()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", (object) 33554614), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>) (&ExportsDefinitions0.abj));
    }

    /// <summary>
    /// Thirty-ninth: 33554615, bound to abk.
    /// </summary>
    public static unsafe ComposablePartDefinition gk()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", (object) 33554615), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>) (&ExportsDefinitions0.abk));
    }

    /// <summary>
    /// Fortieth: 33554577 + 39 = 33554616, target abl.
    /// </summary>
    public static unsafe ComposablePartDefinition gl()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", (object) 33554616), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>) (&ExportsDefinitions0.abl));
    }

    /// <summary>
    /// Forty-first: 33554617 with abm.
    /// </summary>
    public static unsafe ComposablePartDefinition gm()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", (object) 33554617), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>) (&ExportsDefinitions0.abm));
    }

    /// <summary>
    /// Forty-second: PartType 33554618, pointer to abn.
    /// </summary>
    public static unsafe ComposablePartDefinition gn()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", (object) 33554618), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>) (&ExportsDefinitions0.abn));
    }

    /// <summary>
    /// Forty-third: 33554619 with abo.
    /// </summary>
    public static unsafe ComposablePartDefinition go()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", (object) 33554619), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>) (&ExportsDefinitions0.abo));
    }

    /// <summary>
    /// Forty-fourth: 33554620, bound to abp.
    /// </summary>
    public static unsafe ComposablePartDefinition gp()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", (object) 33554620), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>) (&ExportsDefinitions0.abp));
    }

    /// <summary>
    /// Forty-fifth: 33554577 + 44 = 33554621, target abq.
    /// </summary>
    public static unsafe ComposablePartDefinition gq()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", (object) 33554621), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>) (&ExportsDefinitions0.abq));
    }

    /// <summary>
    /// Forty-sixth: 33554622 with abr.
    /// </summary>
    public static unsafe ComposablePartDefinition gr()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", (object) 33554622), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>) (&ExportsDefinitions0.abr));
    }

    /// <summary>
    /// Forty-seventh and last: 33554577 + 46 = 33554623, the highest PartType here, with target
    /// abs. The run therefore covers 47 consecutive values with no gaps or repeats.
    /// </summary>
    public static unsafe ComposablePartDefinition gs()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}"), "PartType", (object) 33554623), IntPtr.Zero, (IntPtr) (delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>) (&ExportsDefinitions0.abs));
    }
}

/*
 * Returns MEF part definitions, one per parameterless static method, each from a single call to
 * CachingStub0.CreatePartDefinition. Every method passes three arguments: the result of
 * StandardDictionaryGeneratorStub.b for the literal "PartType" and the method's own integer,
 * IntPtr.Zero, and the address of an ExportsDefinitions0 method typed as taking a
 * ComposablePartDefinition and returning IEnumerable<ExportDefinition>. The 65 integers run
 * consecutively from 33555874 to 33555938, each method one above the one before it. The class has
 * no fields, so the methods share no state and can be called in any order.
 */
using System;
using System.ComponentModel.Composition.Primitives;
/// <summary>
/// As a static class it cannot be instantiated, and its methods are reached only by type name. With
/// no fields, a call's outcome depends only on its constant arguments and on what the called
/// methods do.
/// </summary>
public static class PartDefinitions0
{
    /// <summary>
    /// The unsafe modifier is required because taking a method's address with &amp; and naming a
    /// delegate* type are allowed only in an unsafe context. The project must therefore enable
    /// unsafe code for this class to compile.
    /// </summary>
    public static unsafe ComposablePartDefinition nx()
    {
        // C# evaluates the three arguments left to right, so b runs before CreatePartDefinition is
        // entered. If b throws, no part definition is requested, and the exception reaches the
        // caller because nothing here catches it. This first method uses the lowest key, 33555874.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555874), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.agu));
    }

    /// <summary>
    /// Same shape as nx, with the integer one higher (33555874 + 1 = 33555875) and the export
    /// target moved to agv. The integer is the only argument to b that differs between methods,
    /// because the string is the same "PartType" literal everywhere.
    /// </summary>
    public static unsafe ComposablePartDefinition ny()
    {
        // &ExportsDefinitions0.agv compiles only if agv is static and matches the delegate* type
        // exactly: one ComposablePartDefinition parameter and an IEnumerable<ExportDefinition>
        // result. Changing agv's signature therefore breaks this line at build time instead of
        // failing later.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555875), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.agv));
    }

    public static unsafe ComposablePartDefinition nz()
    {
        // Casting the function pointer to IntPtr drops its type, so CreatePartDefinition receives
        // a plain address. Any code that later invokes that address must first cast it back to
        // this same delegate* signature, because the compiler can no longer check the match.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555876), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.agw));
    }

    /// <summary>
    /// The middle argument is IntPtr.Zero here and in every other method. Only the first and third
    /// arguments tell one part definition apart from another.
    /// </summary>
    public static unsafe ComposablePartDefinition oa()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555877), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.agx));
    }

    /// <summary>
    /// Fifth in the sequence, so its key is 33555874 + 4 = 33555878 and its export target is agy.
    /// Because the method names carry no numbers, a definition is most easily found by its key or
    /// its target.
    /// </summary>
    public static unsafe ComposablePartDefinition ob()
    {
        // The value from CreatePartDefinition is returned directly, with no check, conversion or
        // wrapping. Whatever that call yields is exactly what the caller of ob receives.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555878), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.agy));
    }

    public static unsafe ComposablePartDefinition oc()
    {
        // Each call re-evaluates b and CreatePartDefinition, since no field stores the result.
        // Whether repeated calls to oc hand back the same object or a new one depends entirely on
        // CreatePartDefinition.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555879), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.agz));
    }

    /// <summary>
    /// Seventh method, so its key is 33555874 + 6 = 33555880, with export target aha. After agz the
    /// target names continue as aha, ahb and so on, while the key keeps rising by exactly one per
    /// method.
    /// </summary>
    public static unsafe ComposablePartDefinition od()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555880), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.aha));
    }

    public static unsafe ComposablePartDefinition oe()
    {
        // If ExportsDefinitions0 declared several overloads named ahb, the delegate* target type
        // would select the one whose parameter and return types match. Any other overload is
        // ignored here.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555881), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ahb));
    }

    public static unsafe ComposablePartDefinition of()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555882), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ahc));
    }

    /// <summary>
    /// Being static and parameterless with a ComposablePartDefinition result, this method, like its
    /// siblings, can itself be used as a Func&lt;ComposablePartDefinition&gt; method group. It
    /// could also be the target of a delegate*&lt;ComposablePartDefinition&gt;.
    /// </summary>
    public static unsafe ComposablePartDefinition og()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555883), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ahd));
    }

    public static unsafe ComposablePartDefinition oh()
    {
        // IEnumerable is written with its full System.Collections.Generic namespace because the
        // file imports only System and the MEF primitives namespace. Adding that using directive
        // would allow the shorter name in every pointer type.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555884), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ahe));
    }

    public static unsafe ComposablePartDefinition oi()
    {
        // The parameter type of the pointed-to method, ComposablePartDefinition, is the same type
        // this method returns. The export routine's signature therefore accepts values of the kind
        // produced here.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555885), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ahf));
    }

    public static unsafe ComposablePartDefinition oj()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555886), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ahg));
    }

    public static unsafe ComposablePartDefinition ok()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555887), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ahh));
    }

    public static unsafe ComposablePartDefinition ol()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555888), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ahi));
    }

    public static unsafe ComposablePartDefinition om()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555889), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ahj));
    }

    /// <summary>
    /// Seventeenth method counting from nx, so its key is 33555874 + 16 = 33555890 and its target
    /// is ahk.
    /// </summary>
    public static unsafe ComposablePartDefinition oo()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555890), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ahk));
    }

    public static unsafe ComposablePartDefinition op()
    {
        // A delegate* with no calling-convention keyword is a managed function pointer. Its target
        // must be an ordinary static managed method; an instance method or a lambda cannot have
        // its address taken this way.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555891), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ahl));
    }

    public static unsafe ComposablePartDefinition oq()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555892), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ahm));
    }

    /// <summary>
    /// Twentieth method, so its key is 33555874 + 19 = 33555893. Keys follow declaration order, not
    /// the alphabetical spacing of the method names.
    /// </summary>
    public static unsafe ComposablePartDefinition os()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555893), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ahn));
    }

    public static unsafe ComposablePartDefinition ot()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555894), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.aho));
    }

    public static unsafe ComposablePartDefinition ou()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555895), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ahp));
    }

    public static unsafe ComposablePartDefinition ov()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555896), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ahq));
    }

    public static unsafe ComposablePartDefinition ow()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555897), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ahr));
    }

    public static unsafe ComposablePartDefinition ox()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555898), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ahs));
    }

    public static unsafe ComposablePartDefinition oy()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555899), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.aht));
    }

    public static unsafe ComposablePartDefinition oz()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555900), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ahu));
    }

    /// <summary>
    /// Twenty-eighth method, so its key is 33555874 + 27 = 33555901, with export target ahv.
    /// </summary>
    public static unsafe ComposablePartDefinition pa()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555901), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ahv));
    }

    public static unsafe ComposablePartDefinition pb()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555902), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ahw));
    }

    public static unsafe ComposablePartDefinition pc()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555903), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ahx));
    }

    public static unsafe ComposablePartDefinition pd()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555904), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ahy));
    }

    public static unsafe ComposablePartDefinition pe()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555905), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ahz));
    }

    public static unsafe ComposablePartDefinition pf()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555906), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.aia));
    }

    public static unsafe ComposablePartDefinition pg()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555907), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.aib));
    }

    public static unsafe ComposablePartDefinition ph()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555908), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.aic));
    }

    public static unsafe ComposablePartDefinition pi()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555909), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.aid));
    }

    public static unsafe ComposablePartDefinition pj()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555910), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.aie));
    }

    public static unsafe ComposablePartDefinition pk()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555911), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.aif));
    }

    public static unsafe ComposablePartDefinition pl()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555912), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.aig));
    }

    public static unsafe ComposablePartDefinition pm()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555913), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.aih));
    }

    public static unsafe ComposablePartDefinition pn()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555914), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.aii));
    }

    public static unsafe ComposablePartDefinition po()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555915), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.aij));
    }

    public static unsafe ComposablePartDefinition pp()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555916), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.aik));
    }

    public static unsafe ComposablePartDefinition pq()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555917), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ail));
    }

    public static unsafe ComposablePartDefinition pr()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555918), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.aim));
    }

    public static unsafe ComposablePartDefinition ps()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555919), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ain));
    }

    public static unsafe ComposablePartDefinition pt()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555920), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.aio));
    }

    public static unsafe ComposablePartDefinition pu()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555921), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.aip));
    }

    /// <summary>
    /// Forty-ninth method, so its key is 33555874 + 48 = 33555922, with export target aiq.
    /// </summary>
    public static unsafe ComposablePartDefinition pv()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555922), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.aiq));
    }

    public static unsafe ComposablePartDefinition pw()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555923), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.air));
    }

    public static unsafe ComposablePartDefinition px()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555924), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ais));
    }

    public static unsafe ComposablePartDefinition py()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555925), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ait));
    }

    public static unsafe ComposablePartDefinition pz()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555926), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.aiu));
    }

    public static unsafe ComposablePartDefinition qa()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555927), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.aiv));
    }

    public static unsafe ComposablePartDefinition qb()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555928), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.aiw));
    }

    public static unsafe ComposablePartDefinition qc()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555929), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.aix));
    }

    public static unsafe ComposablePartDefinition qd()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555930), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.aiy));
    }

    public static unsafe ComposablePartDefinition qe()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555931), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.aiz));
    }

    public static unsafe ComposablePartDefinition qf()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555932), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.aja));
    }

    public static unsafe ComposablePartDefinition qg()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555933), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ajb));
    }

    public static unsafe ComposablePartDefinition qh()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555934), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ajc));
    }

    public static unsafe ComposablePartDefinition qi()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555935), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ajd));
    }

    public static unsafe ComposablePartDefinition qj()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555936), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.aje));
    }

    public static unsafe ComposablePartDefinition qk()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555937), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ajf));
    }

    /// <summary>
    /// Last and highest key, 33555874 + 64 = 33555938. The inclusive span from 33555874 to 33555938
    /// holds 65 values, matching the 65 methods, so no key repeats or is skipped within this class.
    /// </summary>
    public static unsafe ComposablePartDefinition ql()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555938), IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, System.Collections.Generic.IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ajg));
    }
}

/// <summary>
/// Produces MEF ComposablePartDefinition objects, one per static method, by passing
/// CachingStub0.CreatePartDefinition three arguments: the result of a
/// StandardDictionaryGeneratorStub call over the string "PartType" and a boxed int, the address of
/// one ImportsDefinitions0 member, and the address of one ExportsDefinitions0 member. Both
/// addresses are first typed as managed function pointers that take a ComposablePartDefinition and
/// return an IEnumerable of ImportDefinition or ExportDefinition, then cast to nint, so
/// CreatePartDefinition receives two plain integers. The class has no fields, so the methods share
/// no state, need no call order and pass identical arguments on every call. Only p, cw and ei call
/// the four-argument c instead of b, adding a "Metadata" key whose value is the result of an inner
/// b call. The PartType integers rise strictly from the first method to the last, and no
/// ImportsDefinitions0 or ExportsDefinitions0 member is used by two methods.
/// </summary>
public static class PartDefinitions0
{
    /// <summary>
    /// Builds the part whose PartType argument is 33554437, the smallest value in the class. The
    /// second argument, the import slot, holds the address of ImportsDefinitions0.ji, and the
    /// third, the export slot, holds ExportsDefinitions0.ej. The method must be unsafe because both
    /// delegate* types and taking a method's address with &amp; are allowed only in an unsafe
    /// context.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition k()
    {
        // The (object) cast boxes the int literal, so code that reads the value back must unbox it
        // as int. Unboxing it as long or as another numeric type throws InvalidCastException even
        // though the number would fit.
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554437
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.ji),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.ej)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554447, ten above k's 33554437, with ImportsDefinitions0.jj
    /// in the import slot and ExportsDefinitions0.ek in the export slot. Both names advance one
    /// letter from k's pair, and the methods below keep that lockstep.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition l()
    {
        // The conversion of &ImportsDefinitions0.jj to the delegate* type is checked at compile
        // time. Changing jj's parameter or return type therefore breaks the build on this line,
        // instead of failing later when the pointer is called.
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554447
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.jj),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.ek)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554449 from the addresses of ImportsDefinitions0.jk and
    /// ExportsDefinitions0.el. The second and third arguments are both nint, so the compiler cannot
    /// catch them being swapped; the ImportDefinition-typed pointer has to stay second.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition m()
    {
        // Casting a function pointer to nint discards its signature. Whatever reads the value back
        // must cast it to the same delegate* shape before calling it, because a call through a
        // mismatched function pointer type is not checked at run time.
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554449
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.jk),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.el)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554457 from ImportsDefinitions0.jl and
    /// ExportsDefinitions0.em. The gap from m is 33554457 − 33554449 = 8, and nothing in this class
    /// relies on the values being contiguous.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition n()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554457
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.jl),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.em)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554461, paired with ImportsDefinitions0.jm and
    /// ExportsDefinitions0.en. Because jm and en are static methods, their addresses stay fixed for
    /// the life of the process, so every call to o passes the same two nint values.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition o()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554461
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.jm),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.en)
        );
    }

    /// <summary>
    /// One of the three methods whose first argument comes from the four-argument
    /// StandardDictionaryGeneratorStub.c. It carries PartType 33554464 and pairs
    /// ImportsDefinitions0.jn with ExportsDefinitions0.eo.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition p()
    {
        // The arguments to c run key, value, key, value. "Metadata" is followed by the result of
        // an inner b call over "CodeReadiness" and CodeReadiness.Release, and "PartType" is
        // followed by the boxed int. The CodeReadiness entry therefore sits inside the value for
        // "Metadata", not beside "PartType".
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.c(
                "Metadata",
                StandardDictionaryGeneratorStub.b(
                    "CodeReadiness",
                    (object)NationalInstruments.Core.CodeReadiness.Release
                ),
                "PartType",
                (object)33554464
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.jn),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.eo)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554472, eight above p, with ImportsDefinitions0.jo and
    /// ExportsDefinitions0.ep. Unlike p, it passes no "Metadata" key, only the single "PartType"
    /// pair through b.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition q()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554472
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.jo),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.ep)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554477 from ImportsDefinitions0.jp and
    /// ExportsDefinitions0.eq. Both pointer types take a ComposablePartDefinition as their only
    /// parameter, and &amp; can take the address only of a static method, so jp and eq must be
    /// static methods that accept that one argument.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition r()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554477
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.jp),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.eq)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554478, one above r, with ImportsDefinitions0.jq in the
    /// import slot and ExportsDefinitions0.er in the export slot. It starts a run of consecutive
    /// values through v at 33554481.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition s()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554478
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.jq),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.er)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554479 from ImportsDefinitions0.jr and
    /// ExportsDefinitions0.es. Callers of t see only the abstract MEF type
    /// ComposablePartDefinition, not whatever concrete class CreatePartDefinition returns.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition t()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554479
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.jr),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.es)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554480, bound to ImportsDefinitions0.js and
    /// ExportsDefinitions0.et. The method takes no parameters, so everything it passes is fixed at
    /// compile time; any variation between calls can come only from CreatePartDefinition or b.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition u()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554480
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.js),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.et)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554481, which ends the s–v run of consecutive values.
    /// ImportsDefinitions0.jt fills the import slot and ExportsDefinitions0.eu the export slot.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition v()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554481
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.jt),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.eu)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554483 from ImportsDefinitions0.ju and
    /// ExportsDefinitions0.ev. The key "PartType" is a separate string literal in each method, so
    /// the compiler would not catch a misspelling in any single copy.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition w()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554483
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.ju),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.ev)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554484, using ImportsDefinitions0.jv for the import slot and
    /// ExportsDefinitions0.ew for the export slot. x begins another consecutive stretch that runs
    /// through ab at 33554488.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition x()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554484
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.jv),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.ew)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554485 from ImportsDefinitions0.jw and
    /// ExportsDefinitions0.ex. The explicit (object) cast makes the boxing visible, and the boxed
    /// int it produces is what b receives as its second argument.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition y()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554485
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.jw),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.ex)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554486 from ImportsDefinitions0.jx and
    /// ExportsDefinitions0.ey. This is the last single-letter method; the names then continue with
    /// two letters, starting at aa.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition z()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554486
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.jx),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.ey)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554487, paired with ImportsDefinitions0.jy and
    /// ExportsDefinitions0.ez. After this method the export names roll over from ez to fa, while
    /// the import names reach jz in ab and move to ka in ac.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition aa()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554487
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.jy),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.ez)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554488 from ImportsDefinitions0.jz and
    /// ExportsDefinitions0.fa, closing the x–ab consecutive stretch. The next method, ac, jumps by
    /// two to 33554490.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition ab()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554488
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.jz),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.fa)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554490 from ImportsDefinitions0.ka, the first import name in
    /// the k range, and ExportsDefinitions0.fb.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition ac()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554490
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.ka),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.fb)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554492 from ImportsDefinitions0.kb and
    /// ExportsDefinitions0.fc. Every PartType value in the class is distinct, so searching for a
    /// given number finds exactly one method.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition ad()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554492
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.kb),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.fc)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554493 from ImportsDefinitions0.kc and
    /// ExportsDefinitions0.fd. The nint casts have to be written out because C# converts a pointer
    /// to an integer type only with an explicit cast.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition ae()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554493
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.kc),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.fd)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554495 from ImportsDefinitions0.kd and
    /// ExportsDefinitions0.fe. Each address is cast to its delegate* type before it becomes nint,
    /// and that first cast is where the compiler checks the target against the slot's signature;
    /// the check is gone once both values are nint.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition af()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554495
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.kd),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.fe)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554497, paired with ImportsDefinitions0.ke and
    /// ExportsDefinitions0.ff. C# evaluates arguments left to right, so b runs before either
    /// address is taken, and if b throws, CreatePartDefinition is never called.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition ag()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554497
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.ke),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.ff)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554499 from ImportsDefinitions0.kf and
    /// ExportsDefinitions0.fg. ah has no try block, so any exception from b or CreatePartDefinition
    /// reaches the caller unchanged.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition ah()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554499
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.kf),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.fg)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554503, four above ah, from ImportsDefinitions0.kg and
    /// ExportsDefinitions0.fh. The literal is boxed again on each call, so two calls hand b
    /// distinct objects holding equal ints; Equals reports them equal, but a reference comparison
    /// does not.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition ai()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554503
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.kg),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.fh)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554506 from ImportsDefinitions0.kh and
    /// ExportsDefinitions0.fi. The method is public and static, so code in this assembly, or in any
    /// assembly that references it, can call PartDefinitions0.aj directly.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition aj()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554506
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.kh),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.fi)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554509 from ImportsDefinitions0.ki and
    /// ExportsDefinitions0.fj. The literal is below int.MaxValue and carries no suffix, so the
    /// boxed value is a System.Int32, not an Int64.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition ak()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554509
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.ki),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.fj)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554512 from ImportsDefinitions0.kj and
    /// ExportsDefinitions0.fk. The next method, am, takes the adjacent value 33554513.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition al()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554512
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.kj),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.fk)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554513 from ImportsDefinitions0.kk and
    /// ExportsDefinitions0.fl. No argument depends on run-time input, so am passes the same three
    /// values on every call.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition am()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554513
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.kk),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.fl)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554515 from ImportsDefinitions0.kl and
    /// ExportsDefinitions0.fm. The pointer types spell out
    /// System.ComponentModel.Composition.Primitives and System.Collections.Generic in full, so the
    /// file compiles without using directives.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition an()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554515
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.kl),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.fm)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554517, with ImportsDefinitions0.km in the import slot and
    /// ExportsDefinitions0.fn in the export slot. ao and ap take adjacent values, 33554517 and
    /// 33554518.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition ao()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554517
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.km),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.fn)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554518, bound to ImportsDefinitions0.kn and
    /// ExportsDefinitions0.fo. The &amp; operator here takes the address of a method group, so it
    /// compiles only when overload resolution picks a single kn that fits the pointer signature.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition ap()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554518
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.kn),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.fo)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554521 from ImportsDefinitions0.ko and
    /// ExportsDefinitions0.fp, three above ap's 33554518.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition aq()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554521
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.ko),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.fp)
        );
    }

    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition ar()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554523
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.kp),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.fq)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554525 from ImportsDefinitions0.kq and
    /// ExportsDefinitions0.fr. The import and export names carry on without the gap that the method
    /// names take at as.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition at()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554525
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.kq),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.fr)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554528 from ImportsDefinitions0.kr and
    /// ExportsDefinitions0.fs, 33554528 − 33554525 = 3 above at. nint is pointer-sized, so the
    /// addresses keep their full width in both 32-bit and 64-bit processes.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition au()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554528
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.kr),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.fs)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554530 from ImportsDefinitions0.ks and
    /// ExportsDefinitions0.ft. From au through bf the values step by two per method: 33554528,
    /// 33554530, 33554532 and so on up to 33554550.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition av()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554530
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.ks),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.ft)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554532 from ImportsDefinitions0.kt and
    /// ExportsDefinitions0.fu. Being static and parameterless, aw can itself serve as a method
    /// group for a Func&lt;ComposablePartDefinition&gt;.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition aw()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554532
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.kt),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.fu)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554534, paired with ImportsDefinitions0.ku and
    /// ExportsDefinitions0.fv. The call to CreatePartDefinition is the whole body, so whatever it
    /// returns, including null, goes straight to the caller.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition ax()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554534
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.ku),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.fv)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554536 from ImportsDefinitions0.kv and
    /// ExportsDefinitions0.fw. The delegate* types name no unmanaged calling convention, so they
    /// use the managed convention and kv and fw must be ordinary managed static methods.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition ay()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554536
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.kv),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.fw)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554538 from ImportsDefinitions0.kw and
    /// ExportsDefinitions0.fx. After az the method names move to the b range, starting with ba.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition az()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554538
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.kw),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.fx)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554540 from ImportsDefinitions0.kx and
    /// ExportsDefinitions0.fy. PartDefinitions0 is a static class, so it cannot be instantiated or
    /// inherited, and callers reach this method only as PartDefinitions0.ba.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition ba()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554540
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.kx),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.fy)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554542 from ImportsDefinitions0.ky and
    /// ExportsDefinitions0.fz. fz is the last export name in the f range; bc moves on to ga.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition bb()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554542
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.ky),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.fz)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554544 from ImportsDefinitions0.kz and
    /// ExportsDefinitions0.ga. kz closes the k range of import names, and the next method, bd,
    /// starts at la.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition bc()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554544
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.kz),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.ga)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554546 from ImportsDefinitions0.la and
    /// ExportsDefinitions0.gb. bd keeps no reference to the definition it returns, so whether
    /// repeated calls get the same object back depends on CreatePartDefinition alone.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition bd()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554546
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.la),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.gb)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554548 from ImportsDefinitions0.lb and
    /// ExportsDefinitions0.gc. lb and gc share no letters; this call is the only place that ties
    /// them to the same part.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition be()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554548
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.lb),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.gc)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554550 from ImportsDefinitions0.lc and
    /// ExportsDefinitions0.gd, ending the step-by-two run that began at au. bg then jumps by four
    /// to 33554554.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition bf()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554550
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.lc),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.gd)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554554 from ImportsDefinitions0.ld and
    /// ExportsDefinitions0.ge. bg, bh and bi take three consecutive values, 33554554 to 33554556.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition bg()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554554
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.ld),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.ge)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554555 from ImportsDefinitions0.le and
    /// ExportsDefinitions0.gf. Nothing here checks what b returns; the value goes to
    /// CreatePartDefinition as it is, null or not.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition bh()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554555
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.le),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.gf)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554556 from ImportsDefinitions0.lf and
    /// ExportsDefinitions0.gg. In MEF, the ExportDefinition named by the export pointer type
    /// describes an export's contract and metadata, separate from the Export object that yields the
    /// value.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition bi()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554556
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.lf),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.gg)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554558 from ImportsDefinitions0.lg and
    /// ExportsDefinitions0.gh. In MEF, the ImportDefinition named by the import pointer type
    /// describes an import's contract and cardinality.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition bj()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554558
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.lg),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.gh)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554560 from ImportsDefinitions0.lh and
    /// ExportsDefinitions0.gi, two above bj.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition bk()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554560
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.lh),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.gi)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554562 from ImportsDefinitions0.li and
    /// ExportsDefinitions0.gj. bl and bm take adjacent values, 33554562 and 33554563.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition bl()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554562
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.li),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.gj)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554563 from ImportsDefinitions0.lj and
    /// ExportsDefinitions0.gk. From here through bv the values climb by two per method.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition bm()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554563
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.lj),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.gk)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554565 from ImportsDefinitions0.lk in the import slot and
    /// ExportsDefinitions0.gl in the export slot.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition bn()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554565
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.lk),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.gl)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554567 from ImportsDefinitions0.ll and
    /// ExportsDefinitions0.gm, continuing the two-step run from bm.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition bo()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554567
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.ll),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.gm)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554569 from ImportsDefinitions0.lm and
    /// ExportsDefinitions0.gn. Like every method here, bp declares no locals, so there is nothing
    /// between the argument expressions and the return.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition bp()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554569
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.lm),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.gn)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554571 from ImportsDefinitions0.ln and
    /// ExportsDefinitions0.go.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition bq()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554571
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.ln),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.go)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554573 from ImportsDefinitions0.lo and
    /// ExportsDefinitions0.gp. The address operands name their classes explicitly, so a same-named
    /// member elsewhere cannot be picked up by mistake.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition br()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554573
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.lo),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.gp)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554575 from ImportsDefinitions0.lp and
    /// ExportsDefinitions0.gq, two above br.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition bs()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554575
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.lp),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.gq)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554577 from ImportsDefinitions0.lq and
    /// ExportsDefinitions0.gr. The pointer types name System.Collections.Generic.IEnumerable, so lq
    /// and gr must return a type convertible to that interface of the matching element.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition bt()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554577
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.lq),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.gr)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554579 from ImportsDefinitions0.lr and
    /// ExportsDefinitions0.gs.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition bu()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554579
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.lr),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.gs)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554581 from ImportsDefinitions0.ls and
    /// ExportsDefinitions0.gt, ending the two-step run that began at bm. bw then jumps by five to
    /// 33554586.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition bv()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554581
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.ls),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.gt)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554586 from ImportsDefinitions0.lt and
    /// ExportsDefinitions0.gu. From bw through cg the values again rise by two per method.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition bw()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554586
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.lt),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.gu)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554588 from ImportsDefinitions0.lu and
    /// ExportsDefinitions0.gv. The next method is bz, so no method here is named by.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition bx()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554588
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.lu),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.gv)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554590 from ImportsDefinitions0.lv and
    /// ExportsDefinitions0.gw. It is the last method in the b range; ca follows.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition bz()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554590
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.lv),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.gw)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554592 from ImportsDefinitions0.lw and
    /// ExportsDefinitions0.gx.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition ca()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554592
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.lw),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.gx)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554594 from ImportsDefinitions0.lx and
    /// ExportsDefinitions0.gy. Reordering methods within the class changes nothing these calls
    /// pass, since each method names its own literal and members.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition cb()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554594
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.lx),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.gy)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554596 from ImportsDefinitions0.ly and
    /// ExportsDefinitions0.gz. gz ends the g range of export names; cd moves on to ha.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition cc()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554596
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.ly),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.gz)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554598 from ImportsDefinitions0.lz and
    /// ExportsDefinitions0.ha. lz ends the l range of import names, and ce starts at ma.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition cd()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554598
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.lz),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.ha)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554600 from ImportsDefinitions0.ma and
    /// ExportsDefinitions0.hb.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition ce()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554600
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.ma),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.hb)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554602 from ImportsDefinitions0.mb and
    /// ExportsDefinitions0.hc, two above ce.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition cf()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554602
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.mb),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.hc)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554604 from ImportsDefinitions0.mc and
    /// ExportsDefinitions0.hd, ending the two-step run from bw. ch jumps by eight to 33554612.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition cg()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554604
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.mc),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.hd)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554612 from ImportsDefinitions0.md and
    /// ExportsDefinitions0.he. From ch through cr the values once more rise by two per method.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition ch()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554612
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.md),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.he)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554614 from ImportsDefinitions0.me and
    /// ExportsDefinitions0.hf.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition ci()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554614
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.me),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.hf)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554616 from ImportsDefinitions0.mf and
    /// ExportsDefinitions0.hg. Because the class is static, a using static directive for
    /// PartDefinitions0 would let callers write cj() without the class name.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition cj()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554616
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.mf),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.hg)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554618 from ImportsDefinitions0.mg and
    /// ExportsDefinitions0.hh.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition ck()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554618
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.mg),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.hh)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554620 from ImportsDefinitions0.mh and
    /// ExportsDefinitions0.hi, two above ck.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition cl()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554620
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.mh),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.hi)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554622 from ImportsDefinitions0.mi and
    /// ExportsDefinitions0.hj.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition cm()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554622
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.mi),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.hj)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554624 from ImportsDefinitions0.mj and
    /// ExportsDefinitions0.hk. These unsafe methods need the project compiled with unsafe code
    /// allowed; without it, every method in the class fails to build.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition cn()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554624
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.mj),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.hk)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554626 from ImportsDefinitions0.mk and
    /// ExportsDefinitions0.hl.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition co()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554626
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.mk),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.hl)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554628 from ImportsDefinitions0.ml and
    /// ExportsDefinitions0.hm.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition cp()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554628
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.ml),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.hm)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554630 from ImportsDefinitions0.mm and
    /// ExportsDefinitions0.hn, two above cp.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition cq()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554630
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.mm),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.hn)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554632 from ImportsDefinitions0.mn and
    /// ExportsDefinitions0.ho. This ends the two-step run from ch; cs through cv then take the four
    /// consecutive values 33554633 to 33554636.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition cr()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554632
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.mn),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.ho)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554633 from ImportsDefinitions0.mo and
    /// ExportsDefinitions0.hp.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition cs()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554633
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.mo),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.hp)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554634 from ImportsDefinitions0.mp and
    /// ExportsDefinitions0.hq.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition ct()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554634
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.mp),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.hq)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554635 from ImportsDefinitions0.mq and
    /// ExportsDefinitions0.hr.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition cu()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554635
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.mq),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.hr)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554636 from ImportsDefinitions0.mr and
    /// ExportsDefinitions0.hs. It is the last of the cs–cv consecutive run; cw skips to 33554638.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition cv()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554636
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.mr),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.hs)
        );
    }

    /// <summary>
    /// The second method that calls c, with PartType 33554638, ImportsDefinitions0.ms and
    /// ExportsDefinitions0.ht. Its "Metadata" value has the same shape as p's; only the
    /// CodeReadiness member passed differs.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition cw()
    {
        // Here the inner b call receives CodeReadiness.Incomplete, where p passes
        // CodeReadiness.Release. The enum value is boxed by the (object) cast just as the PartType
        // int is, so a reader must unbox it as CodeReadiness.
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.c(
                "Metadata",
                StandardDictionaryGeneratorStub.b(
                    "CodeReadiness",
                    (object)NationalInstruments.Core.CodeReadiness.Incomplete
                ),
                "PartType",
                (object)33554638
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.ms),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.ht)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554641 from ImportsDefinitions0.mt and
    /// ExportsDefinitions0.hu. It returns to the single-pair b call, and the values from cx to da
    /// climb by two.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition cx()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554641
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.mt),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.hu)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554643 from ImportsDefinitions0.mu and
    /// ExportsDefinitions0.hv.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition cy()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554643
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.mu),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.hv)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554645 from ImportsDefinitions0.mv and
    /// ExportsDefinitions0.hw.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition cz()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554645
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.mv),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.hw)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554647 from ImportsDefinitions0.mw and
    /// ExportsDefinitions0.hx. db follows five higher at 33554652.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition da()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554647
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.mw),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.hx)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554652 from ImportsDefinitions0.mx and
    /// ExportsDefinitions0.hy. The step to the next method, dc, is 33554667 − 33554652 = 15, the
    /// widest gap between neighbours in the class.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition db()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554652
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.mx),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.hy)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554667 from ImportsDefinitions0.my and
    /// ExportsDefinitions0.hz. From dc through dl the values rise by two per method.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition dc()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554667
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.my),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.hz)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554669 from ImportsDefinitions0.mz and
    /// ExportsDefinitions0.ia. mz ends the m range of import names, and de starts at na.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition dd()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554669
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.mz),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.ia)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554671 from ImportsDefinitions0.na and
    /// ExportsDefinitions0.ib.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition de()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554671
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.na),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.ib)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554673 from ImportsDefinitions0.nb and
    /// ExportsDefinitions0.ic.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition df()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554673
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.nb),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.ic)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554675 from ImportsDefinitions0.nc and
    /// ExportsDefinitions0.id.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition dg()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554675
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.nc),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.id)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554677 from ImportsDefinitions0.nd and
    /// ExportsDefinitions0.ie. The next export name is ig, not if, because if is a reserved C#
    /// keyword.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition dh()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554677
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.nd),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.ie)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554679 from ImportsDefinitions0.ne and
    /// ExportsDefinitions0.ig. The import names carry on to ne without a gap, so the export
    /// sequence now sits one letter further ahead.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition di()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554679
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.ne),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.ig)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554681 from ImportsDefinitions0.nf and
    /// ExportsDefinitions0.ih.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition dj()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554681
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.nf),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.ih)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554683 from ImportsDefinitions0.ng and
    /// ExportsDefinitions0.ii.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition dk()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554683
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.ng),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.ii)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554685 from ImportsDefinitions0.nh and
    /// ExportsDefinitions0.ij. This ends the two-step run from dc; dm jumps by five to 33554690.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition dl()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554685
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.nh),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.ij)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554690 from ImportsDefinitions0.ni and
    /// ExportsDefinitions0.ik. dm through dw take the ten consecutive values 33554690 to 33554699.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition dm()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554690
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.ni),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.ik)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554691 from ImportsDefinitions0.nj and
    /// ExportsDefinitions0.il. The method after it is dp, because do is a reserved C# keyword and
    /// could not be declared without the @ prefix.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition dn()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554691
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.nj),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.il)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554692 from ImportsDefinitions0.nk and
    /// ExportsDefinitions0.im. The next export name is io, since in is also a reserved keyword.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition dp()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554692
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.nk),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.im)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554693 from ImportsDefinitions0.nl and
    /// ExportsDefinitions0.io.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition dq()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554693
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.nl),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.io)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554694 from ImportsDefinitions0.nm and
    /// ExportsDefinitions0.ip.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition dr()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554694
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.nm),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.ip)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554695 from ImportsDefinitions0.nn and
    /// ExportsDefinitions0.iq.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition ds()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554695
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.nn),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.iq)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554696 from ImportsDefinitions0.no and
    /// ExportsDefinitions0.ir. The export after ir is it, because is is a reserved keyword.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition dt()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554696
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.no),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.ir)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554697 from ImportsDefinitions0.np and
    /// ExportsDefinitions0.it.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition du()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554697
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.np),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.it)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554698 from ImportsDefinitions0.nq and
    /// ExportsDefinitions0.iu.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition dv()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554698
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.nq),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.iu)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554699 from ImportsDefinitions0.nr and
    /// ExportsDefinitions0.iv, closing the dm–dw consecutive run. dx jumps by five to 33554704.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition dw()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554699
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.nr),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.iv)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554704 from ImportsDefinitions0.ns and
    /// ExportsDefinitions0.iw. dx and dy take adjacent values before the two-step run from dz to
    /// the end.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition dx()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554704
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.ns),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.iw)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554705 from ImportsDefinitions0.nt and
    /// ExportsDefinitions0.ix.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition dy()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554705
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.nt),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.ix)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554707 from ImportsDefinitions0.nu and
    /// ExportsDefinitions0.iy. From here to ei every value is two above the one before.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition dz()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554707
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.nu),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.iy)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554709 from ImportsDefinitions0.nv and
    /// ExportsDefinitions0.iz. iz ends the i range of export names; eb moves on to ja.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition ea()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554709
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.nv),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.iz)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554711 from ImportsDefinitions0.nw and
    /// ExportsDefinitions0.ja.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition eb()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554711
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.nw),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.ja)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554713 from ImportsDefinitions0.nx and
    /// ExportsDefinitions0.jb.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition ec()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554713
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.nx),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.jb)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554715 from ImportsDefinitions0.ny and
    /// ExportsDefinitions0.jc.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition ed()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554715
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.ny),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.jc)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554717 from ImportsDefinitions0.nz and
    /// ExportsDefinitions0.jd. nz ends the n range of import names, and ef starts at oa.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition ee()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554717
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.nz),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.jd)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554719 from ImportsDefinitions0.oa and
    /// ExportsDefinitions0.je.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition ef()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554719
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.oa),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.je)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554721 from ImportsDefinitions0.ob and
    /// ExportsDefinitions0.jf.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition eg()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554721
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.ob),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.jf)
        );
    }

    /// <summary>
    /// Builds the part with PartType 33554723 from ImportsDefinitions0.oc and
    /// ExportsDefinitions0.jg, the last method before ei.
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition eh()
    {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b(
                "PartType",
                (object)33554723
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.oc),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.jg)
        );
    }

    /// <summary>
    /// The third method that calls c, carrying the largest PartType in the class, 33554725, with
    /// ImportsDefinitions0.od and ExportsDefinitions0.jh. Among these methods it alone passes a
    /// creation-policy entry under "Metadata".
    /// </summary>
    public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition ei()
    {
        // The inner key string equals the name MEF uses for part creation policy metadata, and
        // CreationPolicy.Shared is the MEF policy under which a container hands every importer one
        // shared instance. The enum value is boxed by the (object) cast, so a reader must unbox it
        // as CreationPolicy.
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.c(
                "Metadata",
                StandardDictionaryGeneratorStub.b(
                    "System.ComponentModel.Composition.CreationPolicy",
                    (object)System.ComponentModel.Composition.CreationPolicy.Shared
                ),
                "PartType",
                (object)33554725
            ),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.od),
            (nint)(delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.jh)
        );
    }
}

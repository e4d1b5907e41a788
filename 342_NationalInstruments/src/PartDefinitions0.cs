#pragma warning disable CS0067, CS0169, CS0414, CS0649
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.Runtime.Versioning;
using NationalInstruments;

public static partial class PartDefinitions0
{
    /// <summary>
    /// Provides access to <see cref="ComposablePartDefinition"/> instances.
    /// </summary>
    public static unsafe ComposablePartDefinition k()
    {
        // The inner b call receives the CreationPolicy type's full name and CreationPolicy.Shared
        // boxed to object, and its result is the value paired with "Metadata"; under MEF's Shared
        // policy one instance serves every importer in a container. Both &-taken targets must be
        // static methods whose parameter and return types match the delegate* signatures exactly,
        // or the casts do not compile. The unsafe modifier on the method is what permits taking
        // those addresses.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33554437), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.alh), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.sm));
    }

    /// <summary>
    /// Provides access to <see cref="ComposablePartDefinition"/> instances.
    /// </summary>
    public static unsafe ComposablePartDefinition l()
    {
        // Unlike k, the nested Metadata value carries an ExportIdentifier string instead of a
        // creation policy, and IntPtr.Zero takes the place of the import function pointer, so only
        // an exports method is referenced.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "{7388F61D-A7AF-4116-AAA3-5B1E394AE23C}"), "PartType", (object)33554438), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.sn));
    }

    /// <summary>
    /// Provides access to <see cref="ComposablePartDefinition"/> instances.
    /// </summary>
    public static unsafe ComposablePartDefinition m()
    {
        // Only the PartType name and its boxed integer are passed, through a b call with one
        // name/value pair rather than a c call with two, and again no import function pointer is
        // supplied.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554439), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.so));
    }

    /// <summary>
    /// Provides access to <see cref="ComposablePartDefinition"/> instances.
    /// </summary>
    public static unsafe ComposablePartDefinition n()
    {
        // Same shape as m; only the PartType integer and the exports target differ. The integer is
        // cast to object so that it is boxed before it is passed, like every other value argument
        // in this class.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554440), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.sp));
    }

    /// <summary>
    /// Provides access to <see cref="ComposablePartDefinition"/> instances.
    /// </summary>
    public static unsafe ComposablePartDefinition o()
    {
        // The first argument is built by b alone, yet the second is a real import function
        // pointer, unlike every other method here whose metadata is a single b call.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554441), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.ali), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.sq));
    }

    /// <summary>
    /// Provides access to <see cref="ComposablePartDefinition"/> instances.
    /// </summary>
    public static unsafe ComposablePartDefinition p()
    {
        // Follows the k layout: Shared policy nested under Metadata, plus both import and export
        // pointers. The PartType integers in this class rise in file order and none repeats, from
        // 33554437 in k to 33554788 in bm.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33554442), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.alj), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.sr));
    }

    /// <summary>
    /// Provides access to <see cref="ComposablePartDefinition"/> instances.
    /// </summary>
    public static unsafe ComposablePartDefinition q()
    {
        // Another Shared-policy part with imports; its PartType, 33554447, is five above p's
        // 33554442, so the values are not contiguous.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33554447), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.alk), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ss));
    }

    /// <summary>
    /// Provides access to <see cref="ComposablePartDefinition"/> instances.
    /// </summary>
    public static unsafe ComposablePartDefinition r()
    {
        // The only part whose c call pairs PartType with a boxed true under IsDisposalRequired
        // instead of with a nested Metadata value; both pointers are supplied, and the bool is
        // boxed in the same way as the integers.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("PartType", (object)33554449, "IsDisposalRequired", (object)true), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.all), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.st));
    }

    /// <summary>
    /// Provides access to <see cref="ComposablePartDefinition"/> instances.
    /// </summary>
    public static unsafe ComposablePartDefinition s()
    {
        // Combines an ExportIdentifier inside the nested Metadata value with an import function
        // pointer, whereas l carries the same kind of identifier but passes IntPtr.Zero for
        // imports. The identifier is a string literal passed through unchanged; nothing in this
        // method parses it.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "{B9636140-1776-42FD-8D41-0A14B619073E}"), "PartType", (object)33554452), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.alm), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.su));
    }

    /// <summary>
    /// Provides access to <see cref="ComposablePartDefinition"/> instances.
    /// </summary>
    public static unsafe ComposablePartDefinition t()
    {
        // Shared-policy part with imports, using the same argument layout as k, p and q. The
        // delegate* cast names exact types, so the referenced methods must take a
        // ComposablePartDefinition and return the matching IEnumerable.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33554480), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.aln), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.sv));
    }

    /// <summary>
    /// Provides access to <see cref="ComposablePartDefinition"/> instances.
    /// </summary>
    public static unsafe ComposablePartDefinition u()
    {
        // PartType-only part without imports: b receives the string "PartType" and the boxed
        // integer, and its result is the first argument.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554483), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.sw));
    }

    /// <summary>
    /// Provides access to <see cref="ComposablePartDefinition"/> instances.
    /// </summary>
    public static unsafe ComposablePartDefinition v()
    {
        // Shared-policy part with an import pointer. Boxing CreationPolicy.Shared keeps the enum
        // type on the boxed value, so it is boxed as a CreationPolicy and not as an int.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33554504), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.alo), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.sx));
    }

    /// <summary>
    /// Provides access to <see cref="ComposablePartDefinition"/> instances.
    /// </summary>
    public static unsafe ComposablePartDefinition w()
    {
        // PartType only, with no import pointer. The names are plain string literals, so a
        // misspelling would still compile; "PartType" is spelt the same way in every method here.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554508), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.sy));
    }

    /// <summary>
    /// Provides access to <see cref="ComposablePartDefinition"/> instances.
    /// </summary>
    public static unsafe ComposablePartDefinition x()
    {
        // Exports pointer only; 33554527 here and 33554528 in y are adjacent, unlike the larger
        // gaps elsewhere in the class.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554527), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.sz));
    }

    /// <summary>
    /// Provides access to <see cref="ComposablePartDefinition"/> instances.
    /// </summary>
    public static unsafe ComposablePartDefinition y()
    {
        // Same layout as x, with the next integer up. C# evaluates arguments left to right, so the
        // b call runs before either address expression and all of them run before
        // CreatePartDefinition.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554528), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ta));
    }

    /// <summary>
    /// Provides access to <see cref="ComposablePartDefinition"/> instances.
    /// </summary>
    public static unsafe ComposablePartDefinition z()
    {
        // PartType only, with no import pointer; 33554553 follows a gap of 25 after y's 33554528.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554553), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.tb));
    }

    /// <summary>
    /// Provides access to <see cref="ComposablePartDefinition"/> instances.
    /// </summary>
    public static unsafe ComposablePartDefinition aa()
    {
        // Same layout as z, with the gap widening to 46 (33554553 to 33554599).
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554599), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.tc));
    }

    /// <summary>
    /// Provides access to <see cref="ComposablePartDefinition"/> instances.
    /// </summary>
    public static unsafe ComposablePartDefinition ab()
    {
        // Same argument layout as aa; the function pointer is cast to nint, an explicit conversion
        // that C# requires before a function pointer can be passed as a native-sized integer.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554601), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.td));
    }

    /// <summary>
    /// Provides access to <see cref="ComposablePartDefinition"/> instances.
    /// </summary>
    public static unsafe ComposablePartDefinition ac()
    {
        // Exports pointer only. The delegate* type has no calling-convention clause, so it is a
        // managed function pointer and its target must be an ordinary static managed method.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554606), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.te));
    }

    /// <summary>
    /// Provides access to <see cref="ComposablePartDefinition"/> instances.
    /// </summary>
    public static unsafe ComposablePartDefinition ad()
    {
        // Carries the Shared creation policy inside the nested Metadata value like k, yet passes
        // IntPtr.Zero for imports; bc, bd, be and bj share this combination.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33554612), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.tf));
    }

    /// <summary>
    /// Provides access to <see cref="ComposablePartDefinition"/> instances.
    /// </summary>
    public static unsafe ComposablePartDefinition ae()
    {
        // PartType only, with no import pointer; ae, af, ag and ah take four consecutive integers,
        // 33554627 through 33554630.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554627), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.tg));
    }

    /// <summary>
    /// Provides access to <see cref="ComposablePartDefinition"/> instances.
    /// </summary>
    public static unsafe ComposablePartDefinition af()
    {
        // Second of the consecutive run that starts in ae; only the integer and the exports target
        // change.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554628), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.th));
    }

    /// <summary>
    /// Provides access to <see cref="ComposablePartDefinition"/> instances.
    /// </summary>
    public static unsafe ComposablePartDefinition ag()
    {
        // Third of that run; the method is public and static, so any caller can build this
        // definition without holding an instance.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554629), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ti));
    }

    /// <summary>
    /// Provides access to <see cref="ComposablePartDefinition"/> instances.
    /// </summary>
    public static unsafe ComposablePartDefinition ah()
    {
        // Ends the run at 33554630; the next part, ai, skips to 33554634.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554630), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.tj));
    }

    /// <summary>
    /// Provides access to <see cref="ComposablePartDefinition"/> instances.
    /// </summary>
    public static unsafe ComposablePartDefinition ai()
    {
        // PartType only, with no import pointer. Taking &ExportsDefinitions0.tk needs an unsafe
        // context, which is why every method in the class is declared unsafe.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554634), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.tk));
    }

    /// <summary>
    /// Provides access to <see cref="ComposablePartDefinition"/> instances.
    /// </summary>
    public static unsafe ComposablePartDefinition aj()
    {
        // Same shape as ai, with PartType 33554637; the object cast boxes the integer before b
        // receives it.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554637), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.tl));
    }

    /// <summary>
    /// Provides access to <see cref="ComposablePartDefinition"/> instances.
    /// </summary>
    public static unsafe ComposablePartDefinition ak()
    {
        // Last PartType-only part before al; from al through an, the parts switch to the Shared
        // policy with import pointers.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554640), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.tm));
    }

    /// <summary>
    /// Provides access to <see cref="ComposablePartDefinition"/> instances.
    /// </summary>
    public static unsafe ComposablePartDefinition al()
    {
        // Shared policy nested under Metadata, with both import and export pointers; arguments are
        // evaluated left to right, so the b and c calls finish before either address is taken.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33554652), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.alp), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.tn));
    }

    /// <summary>
    /// Provides access to <see cref="ComposablePartDefinition"/> instances.
    /// </summary>
    public static unsafe ComposablePartDefinition am()
    {
        // Same layout as al, with PartType rising by 19, from 33554652 to 33554671.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33554671), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.alq), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.to));
    }

    /// <summary>
    /// Provides access to <see cref="ComposablePartDefinition"/> instances.
    /// </summary>
    public static unsafe ComposablePartDefinition an()
    {
        // Third Shared part with imports in a row; the import targets advance in file order, here
        // to alr after alp in al and alq in am.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33554685), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.alr), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.tp));
    }

    /// <summary>
    /// Provides access to <see cref="ComposablePartDefinition"/> instances.
    /// </summary>
    public static unsafe ComposablePartDefinition ao()
    {
        // Back to PartType only with IntPtr.Zero for imports; ao, ap, aq, ar and at all share this
        // layout.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554713), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.tq));
    }

    /// <summary>
    /// Provides access to <see cref="ComposablePartDefinition"/> instances.
    /// </summary>
    public static unsafe ComposablePartDefinition ap()
    {
        // PartType 33554729, the first of four consecutive values that run through at's 33554732.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554729), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.tr));
    }

    /// <summary>
    /// Provides access to <see cref="ComposablePartDefinition"/> instances.
    /// </summary>
    public static unsafe ComposablePartDefinition aq()
    {
        // Second of that consecutive run; only the integer and the exports target differ from ap.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554730), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ts));
    }

    /// <summary>
    /// Provides access to <see cref="ComposablePartDefinition"/> instances.
    /// </summary>
    public static unsafe ComposablePartDefinition ar()
    {
        // Third of the run; the exports targets also advance in file order, here to tt.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554731), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.tt));
    }

    /// <summary>
    /// Provides access to <see cref="ComposablePartDefinition"/> instances.
    /// </summary>
    public static unsafe ComposablePartDefinition at()
    {
        // Ends the consecutive run at 33554732 with no import pointer; au then returns to the
        // Shared-policy layout.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554732), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.tu));
    }

    /// <summary>
    /// Provides access to <see cref="ComposablePartDefinition"/> instances.
    /// </summary>
    public static unsafe ComposablePartDefinition au()
    {
        // Shared policy nested under Metadata with both pointers; ImportsDefinitions0.als is the
        // last import target used in this class, and every later part passes IntPtr.Zero for
        // imports.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33554739), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.als), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.tv));
    }

    /// <summary>
    /// Provides access to <see cref="ComposablePartDefinition"/> instances.
    /// </summary>
    public static unsafe ComposablePartDefinition av()
    {
        // PartType only, with no import pointer; av and aw take 33554740 and 33554741, directly
        // after au's 33554739.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554740), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.tw));
    }

    /// <summary>
    /// Provides access to <see cref="ComposablePartDefinition"/> instances.
    /// </summary>
    public static unsafe ComposablePartDefinition aw()
    {
        // Same layout as av. Nothing is stored in a field here, so each call to aw calls b and
        // CreatePartDefinition again.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554741), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.tx));
    }

    /// <summary>
    /// Provides access to <see cref="ComposablePartDefinition"/> instances.
    /// </summary>
    public static unsafe ComposablePartDefinition ax()
    {
        // PartType 33554745; from here through bb, only the integer and the exports target vary.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554745), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ty));
    }

    /// <summary>
    /// Provides access to <see cref="ComposablePartDefinition"/> instances.
    /// </summary>
    public static unsafe ComposablePartDefinition ay()
    {
        // PartType 33554747 starts a run of five consecutive values that ends with bc's 33554751.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554747), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.tz));
    }

    /// <summary>
    /// Provides access to <see cref="ComposablePartDefinition"/> instances.
    /// </summary>
    public static unsafe ComposablePartDefinition az()
    {
        // Second of that run; the first argument is the value returned by b rather than by c,
        // because only one name/value pair is passed.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554748), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ua));
    }

    /// <summary>
    /// Provides access to <see cref="ComposablePartDefinition"/> instances.
    /// </summary>
    public static unsafe ComposablePartDefinition ba()
    {
        // Third of the run, 33554749, with IntPtr.Zero as the import argument.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554749), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ub));
    }

    /// <summary>
    /// Provides access to <see cref="ComposablePartDefinition"/> instances.
    /// </summary>
    public static unsafe ComposablePartDefinition bb()
    {
        // Fourth of the run; the next method, bc, keeps the consecutive integer but adds the
        // nested Shared policy.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554750), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.uc));
    }

    /// <summary>
    /// Provides access to <see cref="ComposablePartDefinition"/> instances.
    /// </summary>
    public static unsafe ComposablePartDefinition bc()
    {
        // Shared policy under Metadata but no import pointer, the same combination as ad; it
        // closes the consecutive run at 33554751.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33554751), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ud));
    }

    /// <summary>
    /// Provides access to <see cref="ComposablePartDefinition"/> instances.
    /// </summary>
    public static unsafe ComposablePartDefinition bd()
    {
        // Same layout as bc, with PartType eight higher at 33554759.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33554759), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ue));
    }

    /// <summary>
    /// Provides access to <see cref="ComposablePartDefinition"/> instances.
    /// </summary>
    public static unsafe ComposablePartDefinition be()
    {
        // Same layout as bd, another eight up at 33554767; bf follows with the next integer but
        // has no Metadata value.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33554767), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.uf));
    }

    /// <summary>
    /// Provides access to <see cref="ComposablePartDefinition"/> instances.
    /// </summary>
    public static unsafe ComposablePartDefinition bf()
    {
        // PartType only, 33554768; bf and bg take consecutive values directly after be.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554768), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ug));
    }

    /// <summary>
    /// Provides access to <see cref="ComposablePartDefinition"/> instances.
    /// </summary>
    public static unsafe ComposablePartDefinition bg()
    {
        // Same layout as bf, with 33554769; the exports pointer targets uh.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554769), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.uh));
    }

    /// <summary>
    /// Provides access to <see cref="ComposablePartDefinition"/> instances.
    /// </summary>
    public static unsafe ComposablePartDefinition bh()
    {
        // PartType 33554772, followed directly by bi at 33554773, both without import pointers.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554772), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ui));
    }

    /// <summary>
    /// Provides access to <see cref="ComposablePartDefinition"/> instances.
    /// </summary>
    public static unsafe ComposablePartDefinition bi()
    {
        // Second of that pair; the layout matches bh exactly apart from the integer and the
        // exports target.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554773), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.uj));
    }

    /// <summary>
    /// Provides access to <see cref="ComposablePartDefinition"/> instances.
    /// </summary>
    public static unsafe ComposablePartDefinition bj()
    {
        // Last part in the class with the nested Shared policy; like ad, bc, bd and be, it passes
        // IntPtr.Zero for imports.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33554776), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.uk));
    }

    /// <summary>
    /// Provides access to <see cref="ComposablePartDefinition"/> instances.
    /// </summary>
    public static unsafe ComposablePartDefinition bk()
    {
        // PartType only, 33554783; bk, bl and bm end the class with the same exports-only layout.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554783), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ul));
    }

    /// <summary>
    /// Provides access to <see cref="ComposablePartDefinition"/> instances.
    /// </summary>
    public static unsafe ComposablePartDefinition bl()
    {
        // Same as bk, with 33554786, three above it.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554786), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.um));
    }

    /// <summary>
    /// Provides access to <see cref="ComposablePartDefinition"/> instances.
    /// </summary>
    public static unsafe ComposablePartDefinition bm()
    {
        // Highest PartType in the class, 33554788, and the last exports target, un; a part added
        // after it keeps the ascending order only if it uses a larger integer.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554788), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.un));
    }
}

/*
 * Each static method here builds and returns one ComposablePartDefinition by passing three
 * arguments to CachingStub0.CreatePartDefinition: a metadata dictionary from
 * StandardDictionaryGeneratorStub, an imports function pointer and an exports function pointer.
 * Both pointers are unmanaged function pointers to static methods on ImportsDefinitions0 and
 * ExportsDefinitions0, converted to IntPtr. A zero IntPtr is passed where a method has no imports
 * function. Every method supplies a PartType integer, and some also nest a Metadata dictionary
 * under the outer one. The class has no fields or shared state, so the methods can be called in
 * any order, and each call repeats the dictionary construction and the CreatePartDefinition call.
 */
using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;
using System.Collections.Generic;

/// <summary>
/// Every factory is marked unsafe because taking a method's address with &amp; and using delegate*
/// types is only allowed in an unsafe context, so the project must compile with unsafe code
/// enabled. Across the class the PartType numbers rise strictly in declaration order and no two are
/// equal. No exports target and no imports target is used by more than one method.
/// </summary>
public static class PartDefinitions0
{
    /// <summary>
    /// Metadata here is a single PartType entry. Unlike most of the plain-metadata methods that
    /// follow, k passes a real imports pointer (ImportsDefinitions0.dc) alongside its exports
    /// pointer.
    /// </summary>
    unsafe public static ComposablePartDefinition k()
    {
                // The delegate* types fix the signature each target must have: a static method
                // taking a ComposablePartDefinition and returning IEnumerable<ImportDefinition> or
                // IEnumerable<ExportDefinition>. The & expression only compiles when the target
                // matches that type, so changing a target's parameters or return type breaks this
                // line. The explicit conversion to IntPtr then drops the pointer's signature from
                // the argument.
                return CachingStub0.CreatePartDefinition(
                   (IDictionary<string, object>)StandardDictionaryGeneratorStub.b(
                                                    "PartType", 33554435),
                   (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.dc,
                   (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.bg);
            }
    /// <summary>
    /// l is the only method whose nested Metadata dictionary carries an ExportIdentifier string.
    /// Because the outer dictionary has two entries, Metadata and PartType, its four arguments go
    /// to c rather than the single pair passed to b elsewhere.
    /// </summary>
    unsafe public static ComposablePartDefinition l()
    {
                // (IntPtr)(IntPtr)0 evaluates to IntPtr.Zero: the inner cast converts the int
                // literal and the outer one is an identity conversion. This means l gives
                // CreatePartDefinition no imports function, only the exports pointer to bh.
                return CachingStub0.CreatePartDefinition(
                   (IDictionary<string, object>)StandardDictionaryGeneratorStub.c(
                                                    "Metadata", StandardDictionaryGeneratorStub.b(
                                                    "ExportIdentifier", "{AD56B4F8-C5F8-493C-B2DF-B9EC3942946F}"),
                "PartType", 33554452),
                   (IntPtr)(IntPtr)0,
                   (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.bh);
            }
    /// <summary>
    /// Every method from m through ab has the same shape: a single PartType entry, IntPtr.Zero for
    /// imports and one exports pointer. Only the PartType number and the exports target differ
    /// between them.
    /// </summary>
    unsafe public static ComposablePartDefinition m()
    {
                // Because PartType values and exports targets are each used once in this class, a
                // copied method that kept either value unchanged would duplicate an existing
                // part's entry.
                return CachingStub0.CreatePartDefinition(
                   (IDictionary<string, object>)StandardDictionaryGeneratorStub.b(
                                                    "PartType", 33554456),
                   (IntPtr)(IntPtr)0,
                   (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.bi);
            }
    /// <summary>
    /// n differs from m only in its PartType number (33554466 rather than 33554456) and its exports
    /// target (bj rather than bi).
    /// </summary>
    unsafe public static ComposablePartDefinition n()
    {
                return CachingStub0.CreatePartDefinition(
                   (IDictionary<string, object>)StandardDictionaryGeneratorStub.b(
                                                    "PartType", 33554466),
                   (IntPtr)(IntPtr)0,
                   (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.bj);
            }
    unsafe public static ComposablePartDefinition o()
    {
                return CachingStub0.CreatePartDefinition(
                   (IDictionary<string, object>)StandardDictionaryGeneratorStub.b(
                                                    "PartType", 33554475),
                   (IntPtr)(IntPtr)0,
                   (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.bk);
            }
    unsafe public static ComposablePartDefinition p()
    {
                return CachingStub0.CreatePartDefinition(
                   (IDictionary<string, object>)StandardDictionaryGeneratorStub.b(
                                                    "PartType", 33554477),
                   (IntPtr)(IntPtr)0,
                   (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.bl);
            }
    /// <summary>
    /// From p to v the PartType numbers sit close together, a gap of one or two between neighbours,
    /// such as 33554477, 33554478 and 33554480. They still never repeat.
    /// </summary>
    unsafe public static ComposablePartDefinition q()
    {
                return CachingStub0.CreatePartDefinition(
                   (IDictionary<string, object>)StandardDictionaryGeneratorStub.b(
                                                    "PartType", 33554478),
                   (IntPtr)(IntPtr)0,
                   (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.bm);
            }
    unsafe public static ComposablePartDefinition r()
    {
                return CachingStub0.CreatePartDefinition(
                   (IDictionary<string, object>)StandardDictionaryGeneratorStub.b(
                                                    "PartType", 33554480),
                   (IntPtr)(IntPtr)0,
                   (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.bn);
            }
    unsafe public static ComposablePartDefinition s()
    {
                return CachingStub0.CreatePartDefinition(
                   (IDictionary<string, object>)StandardDictionaryGeneratorStub.b(
                                                    "PartType", 33554481),
                   (IntPtr)(IntPtr)0,
                   (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.bo);
            }
    unsafe public static ComposablePartDefinition t()
    {
                return CachingStub0.CreatePartDefinition(
                   (IDictionary<string, object>)StandardDictionaryGeneratorStub.b(
                                                    "PartType", 33554483),
                   (IntPtr)(IntPtr)0,
                   (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.bp);
            }
    unsafe public static ComposablePartDefinition u()
    {
                return CachingStub0.CreatePartDefinition(
                   (IDictionary<string, object>)StandardDictionaryGeneratorStub.b(
                                                    "PartType", 33554484),
                   (IntPtr)(IntPtr)0,
                   (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.bq);
            }
    unsafe public static ComposablePartDefinition v()
    {
                return CachingStub0.CreatePartDefinition(
                   (IDictionary<string, object>)StandardDictionaryGeneratorStub.b(
                                                    "PartType", 33554485),
                   (IntPtr)(IntPtr)0,
                   (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.br);
            }
    unsafe public static ComposablePartDefinition w()
    {
                return CachingStub0.CreatePartDefinition(
                   (IDictionary<string, object>)StandardDictionaryGeneratorStub.b(
                                                    "PartType", 33554503),
                   (IntPtr)(IntPtr)0,
                   (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.bs);
            }
    /// <summary>
    /// From x onward the PartType steps grow larger, for example 33554503 in w to 33554540 here and
    /// 33554649 in y. The ascending order is kept throughout.
    /// </summary>
    unsafe public static ComposablePartDefinition x()
    {
                return CachingStub0.CreatePartDefinition(
                   (IDictionary<string, object>)StandardDictionaryGeneratorStub.b(
                                                    "PartType", 33554540),
                   (IntPtr)(IntPtr)0,
                   (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.bt);
            }
    unsafe public static ComposablePartDefinition y()
    {
                return CachingStub0.CreatePartDefinition(
                   (IDictionary<string, object>)StandardDictionaryGeneratorStub.b(
                                                    "PartType", 33554649),
                   (IntPtr)(IntPtr)0,
                   (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.bu);
            }
    unsafe public static ComposablePartDefinition z()
    {
                return CachingStub0.CreatePartDefinition(
                   (IDictionary<string, object>)StandardDictionaryGeneratorStub.b(
                                                    "PartType", 33554654),
                   (IntPtr)(IntPtr)0,
                   (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.bv);
            }
    /// <summary>
    /// Method names continue past z with two letters. Alphabetical order of the names still follows
    /// the ascending order of the PartType values.
    /// </summary>
    unsafe public static ComposablePartDefinition aa()
    {
                return CachingStub0.CreatePartDefinition(
                   (IDictionary<string, object>)StandardDictionaryGeneratorStub.b(
                                                    "PartType", 33554662),
                   (IntPtr)(IntPtr)0,
                   (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.bw);
            }
    /// <summary>
    /// ab is the last of the plain run that began at m. ac starts the first group that adds
    /// creation-policy metadata.
    /// </summary>
    unsafe public static ComposablePartDefinition ab()
    {
                return CachingStub0.CreatePartDefinition(
                   (IDictionary<string, object>)StandardDictionaryGeneratorStub.b(
                                                    "PartType", 33554670),
                   (IntPtr)(IntPtr)0,
                   (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.bx);
            }
    /// <summary>
    /// ac is the first method whose nested Metadata sets
    /// System.ComponentModel.Composition.CreationPolicy to CreationPolicy.Shared. In MEF that
    /// string is the metadata name for a part's creation policy, and Shared means one instance is
    /// reused within a container. How this dictionary is read is decided inside
    /// CreatePartDefinition.
    /// </summary>
    unsafe public static ComposablePartDefinition ac()
    {
                // C# evaluates arguments left to right, so the inner b call runs first. Its result
                // is then passed to c as the value for the Metadata key, followed by the PartType
                // pair.
                return CachingStub0.CreatePartDefinition(
                   (IDictionary<string, object>)StandardDictionaryGeneratorStub.c(
                                                    "Metadata", StandardDictionaryGeneratorStub.b(
                                                    "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared),
                "PartType", 33555008),
                   (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.dd,
                   (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.bz);
            }
    /// <summary>
    /// ad repeats ac's shape with its own targets: Shared creation policy in the nested Metadata,
    /// plus both an imports pointer (de) and an exports pointer (ca).
    /// </summary>
    unsafe public static ComposablePartDefinition ad()
    {
                return CachingStub0.CreatePartDefinition(
                   (IDictionary<string, object>)StandardDictionaryGeneratorStub.c(
                                                    "Metadata", StandardDictionaryGeneratorStub.b(
                                                    "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared),
                "PartType", 33555042),
                   (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.de,
                   (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ca);
            }
    /// <summary>
    /// ae drops back to the bare PartType dictionary and a zero imports pointer, sitting between
    /// two Shared parts.
    /// </summary>
    unsafe public static ComposablePartDefinition ae()
    {
                return CachingStub0.CreatePartDefinition(
                   (IDictionary<string, object>)StandardDictionaryGeneratorStub.b(
                                                    "PartType", 33555120),
                   (IntPtr)(IntPtr)0,
                   (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.cb);
            }
    /// <summary>
    /// af is a third Shared part that also passes an imports pointer, here ImportsDefinitions0.df.
    /// </summary>
    unsafe public static ComposablePartDefinition af()
    {
                return CachingStub0.CreatePartDefinition(
                   (IDictionary<string, object>)StandardDictionaryGeneratorStub.c(
                                                    "Metadata", StandardDictionaryGeneratorStub.b(
                                                    "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared),
                "PartType", 33555128),
                   (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.df,
                   (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.cc);
            }
    /// <summary>
    /// ag and ah both use the plain shape: a PartType entry only and no imports function.
    /// </summary>
    unsafe public static ComposablePartDefinition ag()
    {
                return CachingStub0.CreatePartDefinition(
                   (IDictionary<string, object>)StandardDictionaryGeneratorStub.b(
                                                    "PartType", 33555139),
                   (IntPtr)(IntPtr)0,
                   (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.cd);
            }
    unsafe public static ComposablePartDefinition ah()
    {
                return CachingStub0.CreatePartDefinition(
                   (IDictionary<string, object>)StandardDictionaryGeneratorStub.b(
                                                    "PartType", 33555168),
                   (IntPtr)(IntPtr)0,
                   (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ce);
            }
    /// <summary>
    /// ai is the only method whose nested Metadata has two entries, CreationPolicy Shared and
    /// RootContainer, so the inner call goes to c instead of b. It passes no imports pointer.
    /// </summary>
    unsafe public static ComposablePartDefinition ai()
    {
                // RootContainer is given an empty string literal here, while ap passes null for
                // the same key. String comparison treats those as different values, so edits must
                // keep each one exactly as written.
                return CachingStub0.CreatePartDefinition(
                   (IDictionary<string, object>)StandardDictionaryGeneratorStub.c(
                                                    "Metadata", StandardDictionaryGeneratorStub.c(
                                                    "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared,
                "RootContainer", ""),
                "PartType", 33555171),
                   (IntPtr)(IntPtr)0,
                   (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.cf);
            }
    /// <summary>
    /// aj is a Shared part with both pointers, matching ac, ad and af.
    /// </summary>
    unsafe public static ComposablePartDefinition aj()
    {
                return CachingStub0.CreatePartDefinition(
                   (IDictionary<string, object>)StandardDictionaryGeneratorStub.c(
                                                    "Metadata", StandardDictionaryGeneratorStub.b(
                                                    "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared),
                "PartType", 33555172),
                   (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.dg,
                   (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.cg);
            }
    /// <summary>
    /// Like k, ak pairs a bare PartType dictionary with a non-zero imports pointer. al, am, ao, av,
    /// ba and bf follow the same pattern.
    /// </summary>
    unsafe public static ComposablePartDefinition ak()
    {
                return CachingStub0.CreatePartDefinition(
                   (IDictionary<string, object>)StandardDictionaryGeneratorStub.b(
                                                    "PartType", 33555178),
                   (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.dh,
                   (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ch);
            }
    /// <summary>
    /// al pairs imports target di with exports target ci.
    /// </summary>
    unsafe public static ComposablePartDefinition al()
    {
                return CachingStub0.CreatePartDefinition(
                   (IDictionary<string, object>)StandardDictionaryGeneratorStub.b(
                                                    "PartType", 33555198),
                   (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.di,
                   (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ci);
            }
    /// <summary>
    /// am pairs imports target dj with exports target cj.
    /// </summary>
    unsafe public static ComposablePartDefinition am()
    {
                return CachingStub0.CreatePartDefinition(
                   (IDictionary<string, object>)StandardDictionaryGeneratorStub.b(
                                                    "PartType", 33555228),
                   (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.dj,
                   (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.cj);
            }
    /// <summary>
    /// an has Shared creation policy but no imports pointer, unlike ac, ad, af and aj. au and aw
    /// later repeat this exact shape.
    /// </summary>
    unsafe public static ComposablePartDefinition an()
    {
                return CachingStub0.CreatePartDefinition(
                   (IDictionary<string, object>)StandardDictionaryGeneratorStub.c(
                                                    "Metadata", StandardDictionaryGeneratorStub.b(
                                                    "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared),
                "PartType", 33555232),
                   (IntPtr)(IntPtr)0,
                   (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ck);
            }
    /// <summary>
    /// ao is a bare PartType part with imports target dk.
    /// </summary>
    unsafe public static ComposablePartDefinition ao()
    {
                return CachingStub0.CreatePartDefinition(
                   (IDictionary<string, object>)StandardDictionaryGeneratorStub.b(
                                                    "PartType", 33555248),
                   (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.dk,
                   (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.cl);
            }
    /// <summary>
    /// ap is the only method whose nested Metadata holds RootContainer alone, and its value is
    /// null. The null goes to b as an object argument, and whether b keeps a null entry is decided
    /// there.
    /// </summary>
    unsafe public static ComposablePartDefinition ap()
    {
                // The outer c call receives the nested dictionary under Metadata and the PartType
                // number 33555261. The zero imports pointer means ap has no imports function.
                return CachingStub0.CreatePartDefinition(
                   (IDictionary<string, object>)StandardDictionaryGeneratorStub.c(
                                                    "Metadata", StandardDictionaryGeneratorStub.b(
                                                    "RootContainer", null),
                "PartType", 33555261),
                   (IntPtr)(IntPtr)0,
                   (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.cm);
            }
    /// <summary>
    /// aq and ar revert to the plain shape, with PartType only and IntPtr.Zero for imports.
    /// </summary>
    unsafe public static ComposablePartDefinition aq()
    {
                return CachingStub0.CreatePartDefinition(
                   (IDictionary<string, object>)StandardDictionaryGeneratorStub.b(
                                                    "PartType", 33555271),
                   (IntPtr)(IntPtr)0,
                   (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.cn);
            }
    unsafe public static ComposablePartDefinition ar()
    {
                return CachingStub0.CreatePartDefinition(
                   (IDictionary<string, object>)StandardDictionaryGeneratorStub.b(
                                                    "PartType", 33555284),
                   (IntPtr)(IntPtr)0,
                   (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.co);
            }
    /// <summary>
    /// at follows ar directly in the listing and uses the plain shape with exports target cp.
    /// </summary>
    unsafe public static ComposablePartDefinition at()
    {
                return CachingStub0.CreatePartDefinition(
                   (IDictionary<string, object>)StandardDictionaryGeneratorStub.b(
                                                    "PartType", 33555297),
                   (IntPtr)(IntPtr)0,
                   (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.cp);
            }
    /// <summary>
    /// au is a Shared part without an imports function, like an.
    /// </summary>
    unsafe public static ComposablePartDefinition au()
    {
                return CachingStub0.CreatePartDefinition(
                   (IDictionary<string, object>)StandardDictionaryGeneratorStub.c(
                                                    "Metadata", StandardDictionaryGeneratorStub.b(
                                                    "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared),
                "PartType", 33555303),
                   (IntPtr)(IntPtr)0,
                   (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.cq);
            }
    /// <summary>
    /// av passes imports target dl with a bare PartType dictionary and no nested Metadata.
    /// </summary>
    unsafe public static ComposablePartDefinition av()
    {
                return CachingStub0.CreatePartDefinition(
                   (IDictionary<string, object>)StandardDictionaryGeneratorStub.b(
                                                    "PartType", 33555313),
                   (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.dl,
                   (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.cr);
            }
    /// <summary>
    /// aw is also Shared with no imports pointer. Its structure matches au exactly except for the
    /// PartType value and the exports target cs.
    /// </summary>
    unsafe public static ComposablePartDefinition aw()
    {
                return CachingStub0.CreatePartDefinition(
                   (IDictionary<string, object>)StandardDictionaryGeneratorStub.c(
                                                    "Metadata", StandardDictionaryGeneratorStub.b(
                                                    "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared),
                "PartType", 33555318),
                   (IntPtr)(IntPtr)0,
                   (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.cs);
            }
    /// <summary>
    /// ax is the last Shared part in the class, and it is one of the Shared parts that also
    /// supplies an imports pointer (dm).
    /// </summary>
    unsafe public static ComposablePartDefinition ax()
    {
                return CachingStub0.CreatePartDefinition(
                   (IDictionary<string, object>)StandardDictionaryGeneratorStub.c(
                                                    "Metadata", StandardDictionaryGeneratorStub.b(
                                                    "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared),
                "PartType", 33555335),
                   (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.dm,
                   (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ct);
            }
    /// <summary>
    /// ay and az use the plain shape, each with a single PartType entry and an exports pointer
    /// only.
    /// </summary>
    unsafe public static ComposablePartDefinition ay()
    {
                return CachingStub0.CreatePartDefinition(
                   (IDictionary<string, object>)StandardDictionaryGeneratorStub.b(
                                                    "PartType", 33555359),
                   (IntPtr)(IntPtr)0,
                   (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.cu);
            }
    unsafe public static ComposablePartDefinition az()
    {
                return CachingStub0.CreatePartDefinition(
                   (IDictionary<string, object>)StandardDictionaryGeneratorStub.b(
                                                    "PartType", 33555362),
                   (IntPtr)(IntPtr)0,
                   (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.cv);
            }
    /// <summary>
    /// ba passes imports target dn. Its PartType 33555421 is followed directly by 33555422 in bb
    /// and 33555423 in bc.
    /// </summary>
    unsafe public static ComposablePartDefinition ba()
    {
                return CachingStub0.CreatePartDefinition(
                   (IDictionary<string, object>)StandardDictionaryGeneratorStub.b(
                                                    "PartType", 33555421),
                   (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.dn,
                   (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.cw);
            }
    unsafe public static ComposablePartDefinition bb()
    {
                return CachingStub0.CreatePartDefinition(
                   (IDictionary<string, object>)StandardDictionaryGeneratorStub.b(
                                                    "PartType", 33555422),
                   (IntPtr)(IntPtr)0,
                   (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.cx);
            }
    unsafe public static ComposablePartDefinition bc()
    {
                return CachingStub0.CreatePartDefinition(
                   (IDictionary<string, object>)StandardDictionaryGeneratorStub.b(
                                                    "PartType", 33555423),
                   (IntPtr)(IntPtr)0,
                   (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.cy);
            }
    /// <summary>
    /// bd and be are the last plain-shape parts, with PartType values 33555492 and 33555559.
    /// </summary>
    unsafe public static ComposablePartDefinition bd()
    {
                return CachingStub0.CreatePartDefinition(
                   (IDictionary<string, object>)StandardDictionaryGeneratorStub.b(
                                                    "PartType", 33555492),
                   (IntPtr)(IntPtr)0,
                   (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.cz);
            }
    unsafe public static ComposablePartDefinition be()
    {
                return CachingStub0.CreatePartDefinition(
                   (IDictionary<string, object>)StandardDictionaryGeneratorStub.b(
                                                    "PartType", 33555559),
                   (IntPtr)(IntPtr)0,
                   (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.da);
            }
    /// <summary>
    /// bf is the last factory and has the largest PartType value (33556113) along with an imports
    /// pointer (dp). A method appended after it keeps the ascending PartType order only if its
    /// value is larger than this one.
    /// </summary>
    unsafe public static ComposablePartDefinition bf()
    {
                return CachingStub0.CreatePartDefinition(
                   (IDictionary<string, object>)StandardDictionaryGeneratorStub.b(
                                                    "PartType", 33556113),
                   (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.dp,
                   (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.db);
            }
}

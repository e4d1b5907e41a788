/*
 * Builds MEF part definitions. Each public static method of PartDefinitions0 returns the
 * ComposablePartDefinition that CachingStub0.CreatePartDefinition produces from three arguments.
 * The first is a metadata dictionary made by nested StandardDictionaryGeneratorStub calls. The
 * second is either IntPtr.Zero or the address of a static method in ImportsDefinitions0, and the
 * third is the address of a static method in ExportsDefinitions0. Every method passes a PartType
 * entry; some also pass an inner Metadata dictionary holding CreationPolicy, ExportIdentifier or
 * RequiredFeatureToggle, and two add IsDisposalRequired. The methods share no state, so they can
 * be called in any order, and each call evaluates its argument expressions anew.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;

/// <summary>
/// The class has no fields, so nothing built here is kept between calls: calling one method twice
/// builds two separate sets of arguments. The class itself is not marked unsafe. Each method
/// carries the modifier because taking a static method's address with &amp; and casting the
/// function pointer to IntPtr both need an unsafe context.
/// </summary>
public static class PartDefinitions0
{
    /// <summary>
    /// This is the common Shared shape. The inner dictionary under the outer Metadata key holds
    /// only the CreationPolicy pair, and PartType sits beside Metadata at the outer level. In MEF,
    /// CreationPolicy.Shared means a container hands one instance to every importer.
    /// </summary>
    public unsafe static ComposablePartDefinition lq()
    {
        // IntPtr.Zero fills the import slot, so no ImportsDefinitions0 method is supplied for this
        // part. The export slot gets the address of ExportsDefinitions0.adw, whose pointer type
        // says it takes a ComposablePartDefinition and returns ExportDefinition items. Taking the
        // address with & creates no delegate object.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33555638), global::System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.adw));
    }

    /// <summary>
    /// Same shape as lq. Only the PartType number and the export method, adx, tell the two apart.
    /// </summary>
    public unsafe static ComposablePartDefinition lr()
    {
        // The explicit (object) casts box CreationPolicy.Shared and the PartType int, so anything
        // reading these values back gets a boxed enum and a boxed Int32.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33555640), global::System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.adx));
    }

    /// <summary>
    /// This is the first method that passes an import method: ImportsDefinitions0.amv takes a
    /// ComposablePartDefinition and returns ImportDefinition items. Its inner call has four
    /// arguments, two key-value pairs, where lq's has two. Those pairs combine
    /// CreationPolicy.NonShared with an ExportIdentifier string. In MEF, NonShared means a new
    /// instance is created for each import that requests the part.
    /// </summary>
    public unsafe static ComposablePartDefinition ls()
    {
        // The pointer casts here are spelled global::System.IntPtr while lq uses IntPtr. Both name
        // the same type, so the call is built the same way.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.c("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.NonShared, "ExportIdentifier", "{D6F66B7F-F614-42FB-93C3-3C1A5D5DBD29}"), "PartType", (object)33555646), (global::System.IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.amv), (global::System.IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.ady));
    }

    /// <summary>
    /// This part has an ExportIdentifier but no CreationPolicy entry. Its inner dictionary has only
    /// the identifier pair, so this class supplies no policy for it. It is paired with the import
    /// method amw and the export method adz.
    /// </summary>
    public unsafe static ComposablePartDefinition lt()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "{79A1B9F6-0139-4380-9763-8530E184B3F0}"), "PartType", (object)33555647), (global::System.IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.amw), (global::System.IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.adz));
    }

    /// <summary>
    /// lu, lv and lw repeat lq's Shared shape with no import method. Each builds its own
    /// dictionaries, so editing one does not affect the others.
    /// </summary>
    public unsafe static ComposablePartDefinition lu()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33555648), global::System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.aea));
    }

    public unsafe static ComposablePartDefinition lv()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33555651), global::System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.aeb));
    }

    public unsafe static ComposablePartDefinition lw()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33555668), global::System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.aec));
    }

    /// <summary>
    /// There is no outer Metadata entry here: the top-level call has a single PartType pair. An
    /// import method, amx, is still passed, so import methods do not depend on the metadata
    /// carrying a policy or an identifier.
    /// </summary>
    public unsafe static ComposablePartDefinition lx()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555675), (global::System.IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.amx), (global::System.IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.aed));
    }

    /// <summary>
    /// This is the barest form: PartType only and IntPtr.Zero for imports. Most methods from me
    /// onward follow it.
    /// </summary>
    public unsafe static ComposablePartDefinition ly()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555678), global::System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.aee));
    }

    /// <summary>
    /// Flat metadata like lx, and likewise paired with an import method, here amy.
    /// </summary>
    public unsafe static ComposablePartDefinition lz()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555701), (global::System.IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.amy), (global::System.IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.aef));
    }

    /// <summary>
    /// ma and mx are the only methods whose outer call takes six arguments. The extra pair is
    /// IsDisposalRequired, boxed as true, next to PartType. The inner dictionary pairs Shared with
    /// an ExportIdentifier GUID string that mb, mm and mx also use. That identifier therefore does
    /// not single out one part among the four.
    /// </summary>
    public unsafe static ComposablePartDefinition ma()
    {
        // Uses the three-pair outer call d with import method amz and export method aeg.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.d("Metadata", StandardDictionaryGeneratorStub.c("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared, "ExportIdentifier", "{FC84DC87-AE4D-4E77-B5A1-04E9F8FFD520}"), "PartType", (object)33555703, "IsDisposalRequired", (object)true), (global::System.IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.amz), (global::System.IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.aeg));
    }

    /// <summary>
    /// Same identifier and Shared policy as ma, but with no IsDisposalRequired pair and no import
    /// method. Sharing an identifier does not imply sharing the other settings.
    /// </summary>
    public unsafe static ComposablePartDefinition mb()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.c("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared, "ExportIdentifier", "{FC84DC87-AE4D-4E77-B5A1-04E9F8FFD520}"), "PartType", (object)33555704), global::System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.aeh));
    }

    /// <summary>
    /// Here the ExportIdentifier is the plain string ProductLevel:Base rather than a braced GUID,
    /// so identifier values in this class are not all in GUID form. The part also has an import
    /// method, ana.
    /// </summary>
    public unsafe static ComposablePartDefinition mc()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.c("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared, "ExportIdentifier", "ProductLevel:Base"), "PartType", (object)33555705), (global::System.IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.ana), (global::System.IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.aei));
    }

    /// <summary>
    /// This is the second NonShared part after ls. Unlike ls, it has no ExportIdentifier and no
    /// import method.
    /// </summary>
    public unsafe static ComposablePartDefinition md()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.NonShared), "PartType", (object)33555714), global::System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.aej));
    }

    /// <summary>
    /// Starts a run, me through ml, of PartType-only parts with no imports. They differ only in the
    /// number and in the export methods aek to aer.
    /// </summary>
    public unsafe static ComposablePartDefinition me()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555719), global::System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.aek));
    }

    public unsafe static ComposablePartDefinition mf()
    {
        // The PartType value is the only metadata this part carries. Changing it changes the
        // part's sole metadata value.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555731), global::System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.ael));
    }

    public unsafe static ComposablePartDefinition mg()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555735), global::System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.aem));
    }

    public unsafe static ComposablePartDefinition mh()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555740), global::System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.aen));
    }

    public unsafe static ComposablePartDefinition mi()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555741), global::System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.aeo));
    }

    public unsafe static ComposablePartDefinition mj()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555759), global::System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.aep));
    }

    public unsafe static ComposablePartDefinition mk()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555770), global::System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.aeq));
    }

    public unsafe static ComposablePartDefinition ml()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555771), global::System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.aer));
    }

    /// <summary>
    /// Shared, with the GUID identifier used by ma and mb. Apart from PartType and its export
    /// method aes, it matches mb's shape exactly.
    /// </summary>
    public unsafe static ComposablePartDefinition mm()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.c("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared, "ExportIdentifier", "{FC84DC87-AE4D-4E77-B5A1-04E9F8FFD520}"), "PartType", (object)33555801), global::System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.aes));
    }

    /// <summary>
    /// Repeats lq's Shared-only shape. It is the last part with that shape before the flat run mo
    /// to mt.
    /// </summary>
    public unsafe static ComposablePartDefinition mn()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33555803), global::System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.aet));
    }

    /// <summary>
    /// mo through mt carry PartType alone. Their numbers (33555819, 33555821, 33555823, 33555845
    /// and so on) are not consecutive, so PartType values in this class do not follow method order
    /// by a fixed step.
    /// </summary>
    public unsafe static ComposablePartDefinition mo()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555819), global::System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.aeu));
    }

    public unsafe static ComposablePartDefinition mp()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555821), global::System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.aev));
    }

    public unsafe static ComposablePartDefinition mq()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555823), global::System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.aew));
    }

    public unsafe static ComposablePartDefinition mr()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555845), global::System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.aex));
    }

    public unsafe static ComposablePartDefinition ms()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555847), global::System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.aey));
    }

    public unsafe static ComposablePartDefinition mt()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555871), global::System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.aez));
    }

    /// <summary>
    /// mu is the first of three parts, mu, mv and mw, whose inner metadata holds a
    /// RequiredFeatureToggle string. mu gives only the toggle and no CreationPolicy, while mv and
    /// mw add Shared. This class passes the toggle name through as data and does not test it.
    /// </summary>
    public unsafe static ComposablePartDefinition mu()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("RequiredFeatureToggle", "SystemDesigner.FeatureToggle.HardwareDistribution"), "PartType", (object)33555874), global::System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.afa));
    }

    /// <summary>
    /// The inner call has four arguments: the Shared policy plus the same toggle name as mu.
    /// </summary>
    public unsafe static ComposablePartDefinition mv()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.c("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared, "RequiredFeatureToggle", "SystemDesigner.FeatureToggle.HardwareDistribution"), "PartType", (object)33555886), global::System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.afb));
    }

    /// <summary>
    /// Identical to mv except for PartType and the export method afc.
    /// </summary>
    public unsafe static ComposablePartDefinition mw()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.c("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared, "RequiredFeatureToggle", "SystemDesigner.FeatureToggle.HardwareDistribution"), "PartType", (object)33555887), global::System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.afc));
    }

    /// <summary>
    /// Mirrors ma: a six-argument outer dictionary with IsDisposalRequired true, Shared policy and
    /// the shared GUID identifier. It is the last method to pass an import method, and anb is the
    /// seventh and final ImportsDefinitions0 method used in this class.
    /// </summary>
    public unsafe static ComposablePartDefinition mx()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.d("Metadata", StandardDictionaryGeneratorStub.c("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared, "ExportIdentifier", "{FC84DC87-AE4D-4E77-B5A1-04E9F8FFD520}"), "PartType", (object)33555891, "IsDisposalRequired", (object)true), (global::System.IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.anb), (global::System.IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.afd));
    }

    /// <summary>
    /// Starts a run of twenty methods, my through nr, whose PartType values rise by one per method
    /// from 33555918 to 33555937. Their export method names also advance one step at a time, from
    /// afe to afx.
    /// </summary>
    public unsafe static ComposablePartDefinition my()
    {
        // Like the rest of the run, this passes IntPtr.Zero for imports and has no CreationPolicy
        // entry.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555918), global::System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.afe));
    }

    public unsafe static ComposablePartDefinition mz()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555919), global::System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.aff));
    }

    public unsafe static ComposablePartDefinition na()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555920), global::System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.afg));
    }

    public unsafe static ComposablePartDefinition nb()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555921), global::System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.afh));
    }

    public unsafe static ComposablePartDefinition nc()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555922), global::System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.afi));
    }

    public unsafe static ComposablePartDefinition nd()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555923), global::System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.afj));
    }

    public unsafe static ComposablePartDefinition ne()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555924), global::System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.afk));
    }

    public unsafe static ComposablePartDefinition nf()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555925), global::System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.afl));
    }

    public unsafe static ComposablePartDefinition ng()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555926), global::System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.afm));
    }

    public unsafe static ComposablePartDefinition nh()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555927), global::System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.afn));
    }

    /// <summary>
    /// In the middle of the run: PartType 33555928 and export method afo. Both values sit exactly
    /// one step past nh's 33555927 and afn.
    /// </summary>
    public unsafe static ComposablePartDefinition ni()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555928), global::System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.afo));
    }

    public unsafe static ComposablePartDefinition nj()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555929), global::System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.afp));
    }

    public unsafe static ComposablePartDefinition nk()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555930), global::System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.afq));
    }

    public unsafe static ComposablePartDefinition nl()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555931), global::System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.afr));
    }

    public unsafe static ComposablePartDefinition nm()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555932), global::System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.afs));
    }

    /// <summary>
    /// Like its neighbours, it differs only in PartType 33555933 and the export method aft. Its
    /// shape is the same as ly's.
    /// </summary>
    public unsafe static ComposablePartDefinition nn()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555933), global::System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.aft));
    }

    public unsafe static ComposablePartDefinition no()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555934), global::System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.afu));
    }

    public unsafe static ComposablePartDefinition np()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555935), global::System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.afv));
    }

    public unsafe static ComposablePartDefinition nq()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555936), global::System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.afw));
    }

    /// <summary>
    /// The last method. PartType 33555937 and export method afx close both sequences. Export names
    /// run from adw through afx with one per method and none reused, fifty-four in all.
    /// </summary>
    public unsafe static ComposablePartDefinition nr()
    {
        // As in every flat-metadata method, the outer call has just the PartType pair, so this
        // part carries no policy, identifier, toggle or disposal flag.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555937), global::System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.afx));
    }
}

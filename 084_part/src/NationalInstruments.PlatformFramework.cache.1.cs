/*
 * Builds composable part definitions for the Managed Extensibility Framework from precomputed data
 * rather than from reflection over attributed types. Each static method makes one call to
 * CachingStub0.CreatePartDefinition with three pieces: a metadata dictionary built by
 * StandardDictionaryGeneratorStub, a pointer to a static import-listing method in
 * ImportsDefinitions0, and a pointer to a static export-listing method in ExportsDefinitions0.
 * Both pointers are cast to IntPtr, so their signatures are not checked at the call. Parts that
 * list no imports pass IntPtr.Zero in the import slot instead. The methods share no state, and
 * nothing here stores what they return, so they can be called in any order and any number of
 * times.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;
using Caching;

/// <summary>
/// Every method here has the same shape: an expression body that returns a fresh result of
/// CreatePartDefinition on each call. The unsafe modifier on each method is needed because taking
/// the address of a static method and using a delegate* type are only allowed in an unsafe context.
/// Each method uses its own PartType integer, and in declaration order the values strictly increase
/// with no repeats, so a PartType value is enough to tell which method built a definition.
/// </summary>
public static class PartDefinitions0 {
    /// <summary>
    /// StandardDictionaryGeneratorStub.b takes one key and value; here the only entry is PartType.
    /// ImportsDefinitions0.zw and ExportsDefinitions0.oi must both take a ComposablePartDefinition
    /// and return the matching IEnumerable, because the IntPtr cast drops the type and a mismatched
    /// target would not be caught.
    /// </summary>
    public static unsafe ComposablePartDefinition bm() => CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b("PartType", (object)33554835), 
            (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.zw), 
            (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.oi));

    /// <summary>
    /// Same pattern as bm, with import method zx and export method oj. The (object) cast boxes the
    /// integer so it can sit in a dictionary of object values.
    /// </summary>
    public static unsafe ComposablePartDefinition bn() => CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b("PartType", (object)33554838), 
            (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.zx), 
            (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.oj));

    /// <summary>
    /// Pairs import method zy with export method ok. Only the PartType value and the two targets
    /// differ from bm, so a change to the common shape has to be repeated in every method.
    /// </summary>
    public static unsafe ComposablePartDefinition bo() => CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b("PartType", (object)33554854), 
            (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.zy), 
            (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ok));

    /// <summary>
    /// Pairs import method zz with export method ol. The import and export methods get the
    /// definition being built as their argument, which lets them produce definitions tied to this
    /// part.
    /// </summary>
    public static unsafe ComposablePartDefinition bp() => CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b("PartType", (object)33554857), 
            (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.zz), 
            (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ol));

    /// <summary>
    /// StandardDictionaryGeneratorStub.c takes two key and value pairs in alternating order, here
    /// Metadata then PartType. The Metadata value is itself a one-entry dictionary holding an
    /// ExportIdentifier string. The import slot is IntPtr.Zero, so only the export method om is
    /// supplied.
    /// </summary>
    public static unsafe ComposablePartDefinition bq() => CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.c(
            "Metadata", StandardDictionaryGeneratorStub.b(
                "ExportIdentifier", "{D547832C-CB6C-41E6-B2B5-DAE1ECB7F309}"), 
            "PartType", (object)33554860), 
            IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.om));

    /// <summary>
    /// The first of several exports-only parts with no Metadata entry, so its metadata holds just
    /// PartType. The exports come from oo.
    /// </summary>
    public static unsafe ComposablePartDefinition br() => CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b("PartType", (object)33554871), 
            IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.oo));

    /// <summary>
    /// Exports-only, with oq's neighbour op as the export method. Its PartType is one above br's,
    /// the smallest gap in the class.
    /// </summary>
    public static unsafe ComposablePartDefinition bs() => CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b("PartType", (object)33554872), 
            IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.op));

    /// <summary>
    /// Exports-only part whose export list comes from oq, with a plain PartType-only dictionary.
    /// </summary>
    public static unsafe ComposablePartDefinition bt() => CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b("PartType", (object)33554874), 
            IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.oq));

    /// <summary>
    /// Exports-only part backed by os. Reaching it through IntPtr.Zero for imports means any caller
    /// that dereferences the import slot has to check it for zero first.
    /// </summary>
    public static unsafe ComposablePartDefinition bu() => CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b("PartType", (object)33554888), 
            IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.os));

    /// <summary>
    /// Returns to the full form, pairing import method aaa with export method ot. The import names
    /// switch here from the z series to the aa series.
    /// </summary>
    public static unsafe ComposablePartDefinition bv() => CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b("PartType", (object)33554889), 
            (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.aaa), 
            (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ot));

    /// <summary>
    /// Exports-only part served by ou, with no extra metadata.
    /// </summary>
    public static unsafe ComposablePartDefinition bw() => CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b("PartType", (object)33554892), 
            IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ou));

    /// <summary>
    /// Its nested Metadata dictionary has two entries built with c: a CreationPolicy of Shared and
    /// a RootContainer key. The import slot is IntPtr.Zero, and the exports come from ov.
    /// </summary>
    public static unsafe ComposablePartDefinition bx() => CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.c(
            "Metadata", StandardDictionaryGeneratorStub.c(
                "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared, 
                "RootContainer", ""), 
            "PartType", (object)33554899), 
            IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ov));

    /// <summary>
    /// Its nested Metadata holds a CodeReadiness entry set to default of that type, which is the
    /// value of zero for an enum or the zero-initialised value for a struct. It has both an import
    /// method, aab, and an export method, ow.
    /// </summary>
    public static unsafe ComposablePartDefinition bz() => CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.c(
            "Metadata", StandardDictionaryGeneratorStub.b(
                "CodeReadiness", (object)default(NationalInstruments.Core.CodeReadiness)), 
            "PartType", (object)33554992), 
            (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.aab), 
            (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ow));

    /// <summary>
    /// Its nested Metadata holds a single CreationPolicy of Shared, built with b. It lists only
    /// exports, through ox.
    /// </summary>
    public static unsafe ComposablePartDefinition ca() => CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.c(
            "Metadata", StandardDictionaryGeneratorStub.b(
                "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), 
            "PartType", (object)33554995), 
            IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ox));

    /// <summary>
    /// Exports-only part with a PartType-only dictionary and the export method oy.
    /// </summary>
    public static unsafe ComposablePartDefinition cb() => CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b("PartType", (object)33554997), 
            IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.oy));

    /// <summary>
    /// Full form with import method aac and export method oz. The export names move from the o
    /// series to the p series after this part.
    /// </summary>
    public static unsafe ComposablePartDefinition cc() => CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b("PartType", (object)33554998), 
            (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.aac), 
            (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.oz));

    /// <summary>
    /// Pairs import method aad with export method pa. Its PartType jumps by nineteen from cc's, the
    /// gaps showing which PartType values have no method in this class.
    /// </summary>
    public static unsafe ComposablePartDefinition cd() => CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b("PartType", (object)33555017), 
            (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.aad), 
            (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.pa));

    /// <summary>
    /// Pairs import method aae with export method pb, and has a PartType one above cd's.
    /// </summary>
    public static unsafe ComposablePartDefinition ce() => CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b("PartType", (object)33555018), 
            (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.aae), 
            (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.pb));

    /// <summary>
    /// Pairs import method aaf with export method pc, with no metadata beyond PartType.
    /// </summary>
    public static unsafe ComposablePartDefinition cf() => CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b("PartType", (object)33555019), 
            (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.aaf), 
            (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.pc));

    /// <summary>
    /// Like bq, its nested Metadata carries an ExportIdentifier string, but unlike bq it also
    /// supplies an import method, aag, alongside the export method pd.
    /// </summary>
    public static unsafe ComposablePartDefinition cg() => CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.c(
            "Metadata", StandardDictionaryGeneratorStub.b(
                "ExportIdentifier", "{E031EEB8-8BAC-4F40-BA74-ED5102E6D49A}"), 
            "PartType", (object)33555035), 
            (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.aag), 
            (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.pd));

    /// <summary>
    /// Pairs import method aah with export method pe in the plain PartType-only form.
    /// </summary>
    public static unsafe ComposablePartDefinition ch() => CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b("PartType", (object)33555036), 
            (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.aah), 
            (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.pe));

    /// <summary>
    /// Exports-only part whose exports come from pf.
    /// </summary>
    public static unsafe ComposablePartDefinition ci() => CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b("PartType", (object)33555039), 
            IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.pf));

    /// <summary>
    /// Pairs import method aai with export method pg, and has a PartType one above ci's.
    /// </summary>
    public static unsafe ComposablePartDefinition cj() => CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b("PartType", (object)33555040), 
            (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.aai), 
            (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.pg));

    /// <summary>
    /// Pairs import method aaj with export method ph in the plain form.
    /// </summary>
    public static unsafe ComposablePartDefinition ck() => CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b("PartType", (object)33555042), 
            (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.aaj), 
            (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ph));

    /// <summary>
    /// Its nested Metadata sets CreationPolicy to NonShared, the opposite of the Shared value used
    /// by ca, cv, cy and da. It lists only exports, through pi.
    /// </summary>
    public static unsafe ComposablePartDefinition cl() => CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.c(
            "Metadata", StandardDictionaryGeneratorStub.b(
                "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.NonShared), 
            "PartType", (object)33555047), 
            IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.pi));

    /// <summary>
    /// Pairs import method aak with export method pj in the plain form.
    /// </summary>
    public static unsafe ComposablePartDefinition cm() => CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b("PartType", (object)33555049), 
            (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.aak), 
            (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.pj));

    /// <summary>
    /// Pairs import method aal with export method pk, with no nested Metadata.
    /// </summary>
    public static unsafe ComposablePartDefinition cn() => CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b("PartType", (object)33555051), 
            (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.aal), 
            (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.pk));

    /// <summary>
    /// Combines a NonShared CreationPolicy in its nested Metadata with both an import method, aam,
    /// and an export method, pl, unlike cl, which has no imports.
    /// </summary>
    public static unsafe ComposablePartDefinition co() => CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.c(
            "Metadata", StandardDictionaryGeneratorStub.b(
                "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.NonShared), 
            "PartType", (object)33555052), 
            (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.aam), 
            (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.pl));

    /// <summary>
    /// Pairs import method aan with export method pm, and has a PartType one above co's.
    /// </summary>
    public static unsafe ComposablePartDefinition cp() => CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b("PartType", (object)33555053), 
            (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.aan), 
            (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.pm));

    /// <summary>
    /// Pairs import method aao with export method pn in the plain form.
    /// </summary>
    public static unsafe ComposablePartDefinition cq() => CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b("PartType", (object)33555064), 
            (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.aao), 
            (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.pn));

    /// <summary>
    /// Pairs import method aap with export method po, and its PartType is eleven above cq's.
    /// </summary>
    public static unsafe ComposablePartDefinition cr() => CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b("PartType", (object)33555075), 
            (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.aap), 
            (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.po));

    /// <summary>
    /// The third part here with an ExportIdentifier in its nested Metadata; like cg, it supplies
    /// the import method aaq as well as the export method pp.
    /// </summary>
    public static unsafe ComposablePartDefinition cs() => CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.c(
            "Metadata", StandardDictionaryGeneratorStub.b(
                "ExportIdentifier", "{A0529921-9519-4577-A0F1-CA450E285528}"), 
            "PartType", (object)33555084), 
            (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.aaq), 
            (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.pp));

    /// <summary>
    /// Exports-only part served by pq with a PartType-only dictionary.
    /// </summary>
    public static unsafe ComposablePartDefinition ct() => CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b("PartType", (object)33555086), 
            IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.pq));

    /// <summary>
    /// Has the same two-entry nested Metadata as bx, a Shared CreationPolicy and a RootContainer
    /// key, and like bx it lists only exports, here through pr.
    /// </summary>
    public static unsafe ComposablePartDefinition cu() => CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.c(
            "Metadata", StandardDictionaryGeneratorStub.c(
                "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared, 
                "RootContainer", ""), 
            "PartType", (object)33555087), 
            IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.pr));

    /// <summary>
    /// Shared CreationPolicy in its nested Metadata, and unlike ca it also supplies an import
    /// method, aar, next to the export method ps.
    /// </summary>
    public static unsafe ComposablePartDefinition cv() => CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.c(
            "Metadata", StandardDictionaryGeneratorStub.b(
                "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), 
            "PartType", (object)33555092), 
            (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.aar), 
            (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ps));

    /// <summary>
    /// Exports-only part whose exports come from pt.
    /// </summary>
    public static unsafe ComposablePartDefinition cw() => CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b("PartType", (object)33555093), 
            IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.pt));

    /// <summary>
    /// Pairs import method aas with export method pu in the plain form.
    /// </summary>
    public static unsafe ComposablePartDefinition cx() => CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b("PartType", (object)33555096), 
            (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.aas), 
            (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.pu));

    /// <summary>
    /// Shared CreationPolicy in its nested Metadata, with only the export method pv and IntPtr.Zero
    /// for imports.
    /// </summary>
    public static unsafe ComposablePartDefinition cy() => CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.c(
            "Metadata", StandardDictionaryGeneratorStub.b(
                "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), 
            "PartType", (object)33555131), 
            IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.pv));

    /// <summary>
    /// Pairs import method aat with export method pw, with a PartType-only dictionary.
    /// </summary>
    public static unsafe ComposablePartDefinition cz() => CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b("PartType", (object)33555136), 
            (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.aat), 
            (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.pw));

    /// <summary>
    /// Shared CreationPolicy in its nested Metadata, together with import method aau and export
    /// method px.
    /// </summary>
    public static unsafe ComposablePartDefinition da() => CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.c(
            "Metadata", StandardDictionaryGeneratorStub.b(
                "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), 
            "PartType", (object)33555168), 
            (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.aau), 
            (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.px));

    /// <summary>
    /// Pairs import method aav with export method py in the plain form.
    /// </summary>
    public static unsafe ComposablePartDefinition db() => CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b("PartType", (object)33555170), 
            (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.aav), 
            (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.py));

    /// <summary>
    /// Pairs import method aaw with export method pz, and its PartType is fourteen above db's.
    /// </summary>
    public static unsafe ComposablePartDefinition dc() => CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b("PartType", (object)33555184), 
            (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.aaw), 
            (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.pz));

    /// <summary>
    /// Pairs import method aax with export method qa, where the export names move on to the q
    /// series.
    /// </summary>
    public static unsafe ComposablePartDefinition dd() => CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b("PartType", (object)33555198), 
            (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.aax), 
            (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.qa));

    /// <summary>
    /// Exports-only part served by qb.
    /// </summary>
    public static unsafe ComposablePartDefinition de() => CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b("PartType", (object)33555200), 
            IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.qb));

    /// <summary>
    /// Pairs import method aay with export method qc in the plain form, the last method here with
    /// an import method.
    /// </summary>
    public static unsafe ComposablePartDefinition df() => CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b("PartType", (object)33555205), 
            (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.aay), 
            (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.qc));

    /// <summary>
    /// Exports-only part whose exports come from qd.
    /// </summary>
    public static unsafe ComposablePartDefinition dg() => CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b("PartType", (object)33555208), 
            IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.qd));

    /// <summary>
    /// Exports-only part backed by qe, with a PartType one above dg's.
    /// </summary>
    public static unsafe ComposablePartDefinition dh() => CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b("PartType", (object)33555209), 
            IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.qe));

    /// <summary>
    /// The final exports-only part, served by qf. Its PartType is the largest in the class, and the
    /// class adds nothing after it.
    /// </summary>
    public static unsafe ComposablePartDefinition di() => CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b("PartType", (object)33555210), 
            IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.qf));
}

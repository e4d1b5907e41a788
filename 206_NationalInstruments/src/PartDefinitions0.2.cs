/*
 * Builds MEF ComposablePartDefinition objects, one per static method, each through a single call
 * to CachingStub0.CreatePartDefinition. Every call passes three arguments: a metadata dictionary
 * assembled through StandardDictionaryGeneratorStub, the address of a static method in
 * ImportsDefinitions0 (or IntPtr.Zero), and the address of a static method in ExportsDefinitions0.
 * Both addresses are taken as C# function pointers typed delegate*<ComposablePartDefinition,
 * IEnumerable<...>> and then cast to nint, which is why every method is declared unsafe. The
 * methods share no fields and can be called in any order; each call evaluates its metadata
 * arguments afresh.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;

public static partial class PartDefinitions0 {
    /// <summary>
    /// Nests an ExportIdentifier entry under a "Metadata" key beside the top-level PartType
    /// 33557077. The identical ExportIdentifier string appears again in km, so editing it here
    /// leaves km's value unchanged.
    /// </summary>
    public static unsafe ComposablePartDefinition jm() {
        // Taking &ImportsDefinitions0.acr as a delegate*<ComposablePartDefinition,
        // IEnumerable<ImportDefinition>> only compiles if acr is static and matches that parameter
        // and return type exactly. The cast to nint then drops the pointer's type, so the compiler
        // checks nothing further about how it is later used.
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "{8F54AEA0-1E03-422F-91BF-4B9A4A4F7DDA}"), "PartType", 33557077),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.acr),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.GeneratedComposablePart9));
    }
    /// <summary>
    /// Only a PartType pair is supplied, with no nested "Metadata" dictionary. This part therefore
    /// carries none of the ExportIdentifier, creation policy, RootContainer or IsDisposalRequired
    /// entries that other methods add.
    /// </summary>
    public static unsafe ComposablePartDefinition jn() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b("PartType", 33557078),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.acs),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.GeneratedComposablePart10));
    }
    /// <summary>
    /// The nested key is the string MEF uses as its part creation policy metadata name.
    /// CreationPolicy.Shared asks MEF for one shared instance per container instead of a new
    /// instance for each import.
    /// </summary>
    public static unsafe ComposablePartDefinition jo() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "PartType", 33557079),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.act),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.GeneratedComposablePart11));
    }
    /// <summary>
    /// PartType 33557080 follows jo's 33557079. PartType values rise from top to bottom and none
    /// repeats among these methods, so a part added here needs a value not already used.
    /// </summary>
    public static unsafe ComposablePartDefinition jp() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b("PartType", 33557080),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.acu),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.GeneratedComposablePart12));
    }
    /// <summary>
    /// Uses the same Shared creation-policy layout as jo and differs only in PartType and in the
    /// referenced import and export methods.
    /// </summary>
    public static unsafe ComposablePartDefinition jq() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "PartType", 33557081),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.acv),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.GeneratedComposablePart13));
    }
    /// <summary>
    /// c receives two key and value pairs in order: the nested dictionary under "Metadata", then
    /// PartType. Each ExportIdentifier-bearing part uses this same argument order.
    /// </summary>
    public static unsafe ComposablePartDefinition jr() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "{CAE9A952-83A3-4055-B413-D446F971A8F2}"), "PartType", 33557082),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.acw),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.GeneratedComposablePart14));
    }
    /// <summary>
    /// Has the ExportIdentifier layout, with a braced identifier string that differs from jr's.
    /// </summary>
    public static unsafe ComposablePartDefinition js() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "{8B6BE161-DF25-4FEA-88F4-3307019192DB}"), "PartType", 33557083),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.acx),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.GeneratedComposablePart15));
    }
    /// <summary>
    /// Has the ExportIdentifier layout again, with PartType 33557084, one above js's value.
    /// </summary>
    public static unsafe ComposablePartDefinition jt() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "{CB3649AC-99B1-4BC5-895A-FC779E49F5F1}"), "PartType", 33557084),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.acy),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.GeneratedComposablePart16));
    }
    /// <summary>
    /// PartType jumps from 33557084 to 33557087 here. The values are not contiguous, so no code can
    /// derive a part's PartType from its position in this list.
    /// </summary>
    public static unsafe ComposablePartDefinition ju() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "{5065D91C-74FC-4A72-B046-EAED1A1905E3}"), "PartType", 33557087),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.acz),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.GeneratedComposablePart17));
    }
    /// <summary>
    /// Has the ExportIdentifier layout and pairs the import method ada with
    /// GeneratedComposablePart18.
    /// </summary>
    public static unsafe ComposablePartDefinition jv() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "{D5CBC1CE-DB32-4905-87D4-F951412FE0AC}"), "PartType", 33557088),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.ada),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.GeneratedComposablePart18));
    }
    /// <summary>
    /// Returns to the single-pair form. PartType jumps again, from 33557088 to 33557129.
    /// </summary>
    public static unsafe ComposablePartDefinition jw() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b("PartType", 33557129),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.adb),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.GeneratedComposablePart19));
    }
    /// <summary>
    /// Carries the most metadata of any part here. d gets three pairs: a nested dictionary holding
    /// both the Shared creation policy and a RootContainer entry, then PartType 33557134, then
    /// IsDisposalRequired set to true.
    /// </summary>
    public static unsafe ComposablePartDefinition jx() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.d("Metadata", StandardDictionaryGeneratorStub.c("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared, "RootContainer", ""), "PartType", 33557134, "IsDisposalRequired", true),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.adc),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.GeneratedComposablePart20));
    }
    /// <summary>
    /// The first part that passes IntPtr.Zero where the others pass an import-method address, so
    /// only the export method pointer is supplied.
    /// </summary>
    public static unsafe ComposablePartDefinition jy() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b("PartType", 33557141),
            IntPtr.Zero,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.GeneratedComposablePart21));
    }
    /// <summary>
    /// The import pointer returns here, referencing ade, while exports continue the
    /// GeneratedComposablePart numbering at 22.
    /// </summary>
    public static unsafe ComposablePartDefinition jz() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b("PartType", 33557143),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.ade),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.GeneratedComposablePart22));
    }
    /// <summary>
    /// Nests a RootContainer entry under "Metadata" but passes no import pointer and sets no
    /// IsDisposalRequired entry, unlike kv, which has both.
    /// </summary>
    public static unsafe ComposablePartDefinition ka() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("RootContainer", ""), "PartType", 33557152),
            IntPtr.Zero,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.GeneratedComposablePart23));
    }
    /// <summary>
    /// Passes IntPtr.Zero for imports and supplies only the PartType pair for metadata.
    /// </summary>
    public static unsafe ComposablePartDefinition kb() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b("PartType", 33557166),
            IntPtr.Zero,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.GeneratedComposablePart24));
    }
    /// <summary>
    /// Uses the plain PartType-only layout and references the import method adf.
    /// </summary>
    public static unsafe ComposablePartDefinition kc() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b("PartType", 33557182),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.adf),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.GeneratedComposablePart25));
    }
    /// <summary>
    /// Has the ExportIdentifier layout. PartType 33557256 follows a gap of 74 after kc's 33557182.
    /// </summary>
    public static unsafe ComposablePartDefinition kd() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "{303E0CCB-ECA1-4D96-AC0E-F153FD5EC9E1}"), "PartType", 33557256),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.adg),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.GeneratedComposablePart26));
    }
    /// <summary>
    /// Uses the plain PartType-only layout and references the import method adh.
    /// </summary>
    public static unsafe ComposablePartDefinition ke() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b("PartType", 33557265),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.adh),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.GeneratedComposablePart27));
    }
    /// <summary>
    /// The only Shared creation-policy part that passes IntPtr.Zero for imports. Every other Shared
    /// part (jo, jq, jx, kg, kz) references an import method.
    /// </summary>
    public static unsafe ComposablePartDefinition kf() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "PartType", 33557285),
            IntPtr.Zero,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.GeneratedComposablePart28));
    }
    /// <summary>
    /// Has the Shared creation-policy layout and references the import method adi.
    /// </summary>
    public static unsafe ComposablePartDefinition kg() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "PartType", 33557319),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.adi),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.GeneratedComposablePart29));
    }
    /// <summary>
    /// kh, ki and kj take consecutive PartType values 33557320 to 33557322. Only ki, in the middle,
    /// references an import method.
    /// </summary>
    public static unsafe ComposablePartDefinition kh() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b("PartType", 33557320),
            IntPtr.Zero,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.GeneratedComposablePart30));
    }
    /// <summary>
    /// References the import method adj and exports through GeneratedComposablePart31.
    /// </summary>
    public static unsafe ComposablePartDefinition ki() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b("PartType", 33557321),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.adj),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.GeneratedComposablePart31));
    }
    /// <summary>
    /// Like kh, supplies no import pointer and only the PartType pair.
    /// </summary>
    public static unsafe ComposablePartDefinition kj() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b("PartType", 33557322),
            IntPtr.Zero,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.GeneratedComposablePart32));
    }
    /// <summary>
    /// Here c gets PartType first and IsDisposalRequired second, with no nested "Metadata"
    /// dictionary and no import pointer.
    /// </summary>
    public static unsafe ComposablePartDefinition kk() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.c("PartType", 33557419, "IsDisposalRequired", true),
            IntPtr.Zero,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.GeneratedComposablePart33));
    }
    /// <summary>
    /// From here on, export pointers target ExportsDefinitions0 members wy onward instead of the
    /// GeneratedComposablePart series. The pointer type is unchanged.
    /// </summary>
    public static unsafe ComposablePartDefinition kl() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "{7B34A7FE-79F3-4ADD-AD7E-D434DBE33850}"), "PartType", 33557443),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.adk),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.wy));
    }
    /// <summary>
    /// Repeats jm's ExportIdentifier string exactly, with PartType 33557446 instead of 33557077.
    /// Any change to that identifier must be made in both places to keep them equal.
    /// </summary>
    public static unsafe ComposablePartDefinition km() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "{8F54AEA0-1E03-422F-91BF-4B9A4A4F7DDA}"), "PartType", 33557446),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.adl),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.wz));
    }
    /// <summary>
    /// Uses the plain PartType-only layout and references the import method adm.
    /// </summary>
    public static unsafe ComposablePartDefinition kn() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b("PartType", 33557465),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.adm),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.xa));
    }
    /// <summary>
    /// Uses the plain PartType-only layout and references the import method adn.
    /// </summary>
    public static unsafe ComposablePartDefinition ko() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b("PartType", 33557489),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.adn),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.xb));
    }
    /// <summary>
    /// kp through ku all combine PartType, IsDisposalRequired set to true and an import pointer.
    /// They differ only in their numbers and in the methods they reference.
    /// </summary>
    public static unsafe ComposablePartDefinition kp() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.c("PartType", 33557494, "IsDisposalRequired", true),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.ado),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.xc));
    }
    /// <summary>
    /// PartType 33557557 and 33557558, in kq and kr, are consecutive, but they sit 63 above kp's
    /// value.
    /// </summary>
    public static unsafe ComposablePartDefinition kq() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.c("PartType", 33557557, "IsDisposalRequired", true),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.adp),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.xd));
    }
    /// <summary>
    /// Has the IsDisposalRequired layout and pairs the import method adq with export xe.
    /// </summary>
    public static unsafe ComposablePartDefinition kr() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.c("PartType", 33557558, "IsDisposalRequired", true),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.adq),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.xe));
    }
    /// <summary>
    /// Has the IsDisposalRequired layout. PartType 33557563 starts a run of three consecutive
    /// values ending at ku.
    /// </summary>
    public static unsafe ComposablePartDefinition ks() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.c("PartType", 33557563, "IsDisposalRequired", true),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.adr),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.xf));
    }
    /// <summary>
    /// Has the IsDisposalRequired layout and pairs the import method ads with export xg.
    /// </summary>
    public static unsafe ComposablePartDefinition kt() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.c("PartType", 33557564, "IsDisposalRequired", true),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.ads),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.xg));
    }
    /// <summary>
    /// The last of the kp to ku run, with PartType 33557565.
    /// </summary>
    public static unsafe ComposablePartDefinition ku() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.c("PartType", 33557565, "IsDisposalRequired", true),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.adt),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.xh));
    }
    /// <summary>
    /// Combines a nested RootContainer entry with IsDisposalRequired through d, as jx does, but
    /// without jx's creation policy entry.
    /// </summary>
    public static unsafe ComposablePartDefinition kv() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.d("Metadata", StandardDictionaryGeneratorStub.b("RootContainer", ""), "PartType", 33557578, "IsDisposalRequired", true),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.adu),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.xi));
    }
    /// <summary>
    /// Uses the plain PartType-only layout and references the import method adv.
    /// </summary>
    public static unsafe ComposablePartDefinition kw() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b("PartType", 33557622),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.adv),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.xj));
    }
    /// <summary>
    /// The only part whose nested metadata holds a LicenseIdentifier entry, here the literal
    /// "Diagnostics". It passes IntPtr.Zero for imports.
    /// </summary>
    public static unsafe ComposablePartDefinition kx() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("LicenseIdentifier", "Diagnostics"), "PartType", 33557625),
            IntPtr.Zero,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.xk));
    }
    /// <summary>
    /// Passes IntPtr.Zero for imports and supplies only the PartType pair.
    /// </summary>
    public static unsafe ComposablePartDefinition ky() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b("PartType", 33557637),
            IntPtr.Zero,
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.xl));
    }
    /// <summary>
    /// The last Shared creation-policy part, and it references the import method adw.
    /// </summary>
    public static unsafe ComposablePartDefinition kz() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "PartType", 33557652),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.adw),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.xm));
    }
    /// <summary>
    /// Uses the plain PartType-only layout and references the import method adx.
    /// </summary>
    public static unsafe ComposablePartDefinition la() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b("PartType", 33557658),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.adx),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.xn));
    }
    /// <summary>
    /// Uses the plain PartType-only layout and references the import method ady.
    /// </summary>
    public static unsafe ComposablePartDefinition lb() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b("PartType", 33557695),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.ady),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.xo));
    }
    /// <summary>
    /// Holds the highest PartType in the file, 33557810, and references the import method adz and
    /// export xp.
    /// </summary>
    public static unsafe ComposablePartDefinition lc() {
        return CachingStub0.CreatePartDefinition(
            StandardDictionaryGeneratorStub.b("PartType", 33557810),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.adz),
            (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.xp));
    }
}

/*
 * Builds composition part definitions from fixed data. Each public method gathers literal
 * key-value pairs for the part's metadata, takes the address of a static export-provider method
 * and, for some parts, of a static import-provider method, and passes all three to
 * CachingStub0.CreatePartDefinition, returning its result unchanged. The methods read and write no
 * shared state, so they can be called in any order and any number of times. Every call includes a
 * "PartType" integer. Some calls add a nested "Metadata" entry holding a creation policy, a
 * feature-toggle name or an export identifier, and two add an "IsDisposalRequired" flag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;

public static partial class PartDefinitions0
{
    /// <summary>
    /// The unsafe modifier is needed on every factory here because taking a method's address and
    /// naming a delegate* type are only allowed in an unsafe context, so the project must permit
    /// unsafe code.
    /// </summary>
    public static unsafe ComposablePartDefinition eb()
    {
        // The cast to delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>> makes the
        // compiler confirm that ExportsDefinitions0.wj is static and takes exactly one
        // ComposablePartDefinition and returns IEnumerable<ExportDefinition>. The next cast to
        // nint drops that type, so this typed step is the only point where the signature is
        // checked. IntPtr.Zero takes the import-provider slot, which is how this class writes a
        // part that has no import provider.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554816), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.wj));
    }

    public static unsafe ComposablePartDefinition ec()
    {
        // The (object) cast boxes the literal as an Int32. Any code that reads "PartType" back has
        // to unbox it as int, so changing the literal's type here, for example with a long suffix,
        // would change the boxed type that readers receive.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554817), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.wk));
    }

    /// <summary>
    /// The "PartType" literals rise strictly in method order, from 33554816 in eb up to 33555171 in
    /// fz, and no two are equal. Within this class each factory's part can therefore be told apart
    /// by this value alone.
    /// </summary>
    public static unsafe ComposablePartDefinition ed()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554821), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.wl));
    }

    public static unsafe ComposablePartDefinition ee()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554824), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.wm));
    }

    public static unsafe ComposablePartDefinition ef()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554827), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.wn));
    }

    /// <summary>
    /// This is the first factory with nested metadata. The outer argument pairs "Metadata" with an
    /// inner key-value argument and then lists "PartType". The inner key is the string MEF uses for
    /// part creation-policy metadata, and CreationPolicy.Shared is the MEF value that asks for one
    /// instance shared within a container.
    /// </summary>
    public static unsafe ComposablePartDefinition eg()
    {
        // Unlike the PartType-only factories above, this one passes a typed pointer to
        // ImportsDefinitions0.akn. Its signature returns IEnumerable<ImportDefinition>, so the
        // import and export slots cannot be swapped without a compile error at the typed cast.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33554859), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.akn), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.wo));
    }

    public static unsafe ComposablePartDefinition eh()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554894), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.wp));
    }

    public static unsafe ComposablePartDefinition ei()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554895), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.wq));
    }

    public static unsafe ComposablePartDefinition ej()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554896), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.wr));
    }

    public static unsafe ComposablePartDefinition ek()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554897), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ws));
    }

    /// <summary>
    /// The nested metadata here carries "RequiredFeatureToggle" with a plain string value in place
    /// of a creation policy. The same literal appears again in es, so renaming the toggle means
    /// editing both calls.
    /// </summary>
    public static unsafe ComposablePartDefinition el()
    {
        // An import provider, ImportsDefinitions0.ako, is supplied alongside the toggle metadata.
        // In es the same toggle comes with IntPtr.Zero, so toggle metadata does not decide whether
        // imports are present.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("RequiredFeatureToggle", "SystemDesigner.FeatureToggle.HardwareDistribution"), "PartType", (object)33554906), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.ako), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.wt));
    }

    public static unsafe ComposablePartDefinition em()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554907), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.wu));
    }

    /// <summary>
    /// This call uses a different shape. "PartType" comes first and "IsDisposalRequired" follows
    /// with a boxed true, with no "Metadata" wrapper, so the flag sits beside PartType rather than
    /// inside nested metadata. fu repeats this shape but adds an import provider.
    /// </summary>
    public static unsafe ComposablePartDefinition en()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("PartType", (object)33554913, "IsDisposalRequired", (object)true), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.wv));
    }

    public static unsafe ComposablePartDefinition eo()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554917), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ww));
    }

    /// <summary>
    /// Same shape as eg: Shared creation policy in nested metadata plus an import provider, here
    /// ImportsDefinitions0.akp.
    /// </summary>
    public static unsafe ComposablePartDefinition ep()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33554920), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.akp), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.wx));
    }

    public static unsafe ComposablePartDefinition eq()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554921), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.wy));
    }

    public static unsafe ComposablePartDefinition er()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554931), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.wz));
    }

    /// <summary>
    /// Shares the toggle value with el but passes IntPtr.Zero for imports, so it is the
    /// toggle-gated part without an import provider.
    /// </summary>
    public static unsafe ComposablePartDefinition es()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("RequiredFeatureToggle", "SystemDesigner.FeatureToggle.HardwareDistribution"), "PartType", (object)33554933), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.xa));
    }

    public static unsafe ComposablePartDefinition et()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33554940), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.xb));
    }

    /// <summary>
    /// eu, ev, ew and ex all follow the eg pattern of Shared policy with an import provider. Each
    /// points at its own ImportsDefinitions0 and ExportsDefinitions0 member, akq through akt and xc
    /// through xf.
    /// </summary>
    public static unsafe ComposablePartDefinition eu()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33555030), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.akq), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.xc));
    }

    public static unsafe ComposablePartDefinition ev()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33555031), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.akr), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.xd));
    }

    public static unsafe ComposablePartDefinition ew()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33555040), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.aks), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.xe));
    }

    public static unsafe ComposablePartDefinition ex()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33555057), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.akt), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.xf));
    }

    /// <summary>
    /// From here through fe every factory goes back to PartType-only metadata and no import
    /// provider. They differ only in the PartType literal and the export pointer.
    /// </summary>
    public static unsafe ComposablePartDefinition ey()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555059), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.xg));
    }

    public static unsafe ComposablePartDefinition ez()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555069), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.xh));
    }

    public static unsafe ComposablePartDefinition fa()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555070), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.xi));
    }

    public static unsafe ComposablePartDefinition fb()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555076), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.xj));
    }

    public static unsafe ComposablePartDefinition fc()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555103), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.xk));
    }

    public static unsafe ComposablePartDefinition fd()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555104), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.xl));
    }

    public static unsafe ComposablePartDefinition fe()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555108), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.xm));
    }

    /// <summary>
    /// The Shared policy is given here without an import provider, as in fx, fy and fz, so creation
    /// policy and the presence of imports vary independently of each other.
    /// </summary>
    public static unsafe ComposablePartDefinition ff()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33555111), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.xn));
    }

    /// <summary>
    /// fg, fh and fj pair the Shared policy with an import provider, like eg. fi between them falls
    /// back to the plain PartType-only shape.
    /// </summary>
    public static unsafe ComposablePartDefinition fg()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33555122), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.aku), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.xo));
    }

    public static unsafe ComposablePartDefinition fh()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33555129), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.akv), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.xp));
    }

    public static unsafe ComposablePartDefinition fi()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555135), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.xq));
    }

    public static unsafe ComposablePartDefinition fj()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33555142), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.akw), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.xr));
    }

    /// <summary>
    /// fk through fq form a run of PartType-only parts with nearly consecutive PartType values,
    /// each with its own export pointer from xs to xy.
    /// </summary>
    public static unsafe ComposablePartDefinition fk()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555143), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.xs));
    }

    public static unsafe ComposablePartDefinition fl()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555144), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.xt));
    }

    public static unsafe ComposablePartDefinition fm()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555148), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.xu));
    }

    public static unsafe ComposablePartDefinition fn()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555150), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.xv));
    }

    public static unsafe ComposablePartDefinition fo()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555151), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.xw));
    }

    public static unsafe ComposablePartDefinition fp()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555152), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.xx));
    }

    public static unsafe ComposablePartDefinition fq()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555153), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.xy));
    }

    /// <summary>
    /// The metadata is PartType only, yet an import provider, ImportsDefinitions0.akx, is supplied,
    /// as in fw. Plain metadata therefore does not mean the part has no imports.
    /// </summary>
    public static unsafe ComposablePartDefinition fr()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555154), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.akx), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.xz));
    }

    /// <summary>
    /// Shared policy with the import provider ImportsDefinitions0.aky. No import or export provider
    /// is referenced by two different methods in this class.
    /// </summary>
    public static unsafe ComposablePartDefinition fs()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33555155), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.aky), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ya));
    }

    /// <summary>
    /// The nested metadata holds "ExportIdentifier" with a braced GUID string. The string is passed
    /// as a literal and is not parsed or checked here, so any mistyped character would reach
    /// CreatePartDefinition unchanged.
    /// </summary>
    public static unsafe ComposablePartDefinition ft()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "{7388F61D-A7AF-4116-AAA3-5B1E394AE23C}"), "PartType", (object)33555156), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.yb));
    }

    /// <summary>
    /// Second use of the "IsDisposalRequired" shape after en. This one supplies
    /// ImportsDefinitions0.akz for imports.
    /// </summary>
    public static unsafe ComposablePartDefinition fu()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("PartType", (object)33555157, "IsDisposalRequired", (object)true), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.akz), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.yc));
    }

    /// <summary>
    /// Like ft, this carries an "ExportIdentifier" GUID string, but a different one, and it also
    /// has an import provider, ImportsDefinitions0.ala.
    /// </summary>
    public static unsafe ComposablePartDefinition fv()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "{B9636140-1776-42FD-8D41-0A14B619073E}"), "PartType", (object)33555162), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.ala), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.yd));
    }

    /// <summary>
    /// PartType-only metadata with the import provider ImportsDefinitions0.alb, the same shape as
    /// fr.
    /// </summary>
    public static unsafe ComposablePartDefinition fw()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", (object)33555167), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.alb), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ye));
    }

    /// <summary>
    /// fx, fy and fz close the class with the same shape: Shared policy in nested metadata,
    /// IntPtr.Zero for imports, and export pointers yf, yg and yh.
    /// </summary>
    public static unsafe ComposablePartDefinition fx()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33555169), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.yf));
    }

    public static unsafe ComposablePartDefinition fy()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33555170), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.yg));
    }

    /// <summary>
    /// The last factory holds the highest "PartType" literal here, 33555171. A factory appended
    /// after it would keep the ascending order only with a larger value.
    /// </summary>
    public static unsafe ComposablePartDefinition fz()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33555171), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.yh));
    }
}

/*
 * Builds MEF ComposablePartDefinition objects from fixed data. Each static method passes three
 * arguments to CachingStub0.CreatePartDefinition and returns its result: a value from
 * StandardDictionaryGeneratorStub, an import-method pointer or IntPtr.Zero, and an export-method
 * pointer. StandardDictionaryGeneratorStub gets either just a "PartType" integer or that integer
 * plus a "Metadata" entry carrying CreationPolicy.Shared or CreationPolicy.NonShared. Import and
 * export lists are not built here but reached through function pointers into ImportsDefinitions0
 * and ExportsDefinitions0. The methods read no fields, so they can be called in any order and any
 * number of times.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;

public static partial class PartDefinitions0
{
    /// <summary>
    /// The unsafe modifier is required because the body takes the address of a method as a managed
    /// function pointer. ea uses the bare form: only "PartType" with an integer goes to b, with no
    /// "Metadata" or CreationPolicy, and IntPtr.Zero fills the import slot.
    /// </summary>
    public static unsafe ComposablePartDefinition ea()
    {
        // Taking &ExportsDefinitions0.wz as delegate*<ComposablePartDefinition,
        // IEnumerable<ExportDefinition>> compiles only if wz is static with exactly that
        // signature. The cast to nint then drops the type, so CreatePartDefinition can tell the
        // pointers apart only by position. Every method here keeps the order: metadata value,
        // import pointer, export pointer.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b(@"PartType", 33554860), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.wz));
    }

    /// <summary>
    /// eb is one of the parts that pass both a Shared CreationPolicy and an import method. In MEF,
    /// Shared asks a container to create one instance and reuse it for every importer.
    /// </summary>
    public static unsafe ComposablePartDefinition eb()
    {
        // The inner b call runs first, and its result becomes the value passed to c after
        // "Metadata"; c also gets "PartType" and 33554862. The second pointer is typed to return
        // IEnumerable<ImportDefinition>, so ImportsDefinitions0.alt must take the part definition
        // and return import definitions, or the cast fails to compile.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c(@"Metadata", StandardDictionaryGeneratorStub.b(@"System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), @"PartType", 33554862), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.alt), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.xa));
    }

    /// <summary>
    /// ec differs from eb in two points: the policy is CreationPolicy.NonShared, which in MEF asks
    /// for a new instance per request, and no import method is given.
    /// </summary>
    public static unsafe ComposablePartDefinition ec()
    {
        // The integer after "PartType" rises from method to method through the file, for example
        // 33554862 in eb and 33554863 here. Each method also names a different export method, so
        // no two methods here point at the same export list.
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c(@"Metadata", StandardDictionaryGeneratorStub.b(@"System.ComponentModel.Composition.CreationPolicy", CreationPolicy.NonShared), @"PartType", 33554863), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.xb));
    }

    /// <summary>
    /// ed has eb's Shared metadata but passes IntPtr.Zero instead of an import pointer.
    /// </summary>
    public static unsafe ComposablePartDefinition ed()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c(@"Metadata", StandardDictionaryGeneratorStub.b(@"System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), @"PartType", 33554866), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.xc));
    }

    /// <summary>
    /// ee goes back to the bare "PartType"-only form used by ea.
    /// </summary>
    public static unsafe ComposablePartDefinition ee()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b(@"PartType", 33554867), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.xd));
    }

    /// <summary>
    /// ef returns the result of CreatePartDefinition without storing it, so each call to ef calls
    /// the callee again with freshly built arguments. Any reuse across calls would have to come
    /// from CachingStub0.
    /// </summary>
    public static unsafe ComposablePartDefinition ef()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c(@"Metadata", StandardDictionaryGeneratorStub.b(@"System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), @"PartType", 33554891), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.xe));
    }

    /// <summary>
    /// eg is NonShared with no imports; its exports come from ExportsDefinitions0.xf.
    /// </summary>
    public static unsafe ComposablePartDefinition eg()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c(@"Metadata", StandardDictionaryGeneratorStub.b(@"System.ComponentModel.Composition.CreationPolicy", CreationPolicy.NonShared), @"PartType", 33554894), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.xf));
    }

    /// <summary>
    /// eh matches eg's shape with its own integer and export method (xg).
    /// </summary>
    public static unsafe ComposablePartDefinition eh()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c(@"Metadata", StandardDictionaryGeneratorStub.b(@"System.ComponentModel.Composition.CreationPolicy", CreationPolicy.NonShared), @"PartType", 33554898), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.xg));
    }

    /// <summary>
    /// ei is another NonShared part without imports, pointing at xh.
    /// </summary>
    public static unsafe ComposablePartDefinition ei()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c(@"Metadata", StandardDictionaryGeneratorStub.b(@"System.ComponentModel.Composition.CreationPolicy", CreationPolicy.NonShared), @"PartType", 33554899), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.xh));
    }

    /// <summary>
    /// ej follows the same NonShared, import-free pattern, with 33554900 and xi.
    /// </summary>
    public static unsafe ComposablePartDefinition ej()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c(@"Metadata", StandardDictionaryGeneratorStub.b(@"System.ComponentModel.Composition.CreationPolicy", CreationPolicy.NonShared), @"PartType", 33554900), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.xi));
    }

    /// <summary>
    /// ek switches back to CreationPolicy.Shared, still with IntPtr.Zero for imports.
    /// </summary>
    public static unsafe ComposablePartDefinition ek()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c(@"Metadata", StandardDictionaryGeneratorStub.b(@"System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), @"PartType", 33554903), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.xj));
    }

    /// <summary>
    /// el is NonShared and import-free; the policy is fixed per method at compile time, not read
    /// from input.
    /// </summary>
    public static unsafe ComposablePartDefinition el()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c(@"Metadata", StandardDictionaryGeneratorStub.b(@"System.ComponentModel.Composition.CreationPolicy", CreationPolicy.NonShared), @"PartType", 33554926), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.xk));
    }

    /// <summary>
    /// em repeats el's NonShared, import-free shape with xl.
    /// </summary>
    public static unsafe ComposablePartDefinition em()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c(@"Metadata", StandardDictionaryGeneratorStub.b(@"System.ComponentModel.Composition.CreationPolicy", CreationPolicy.NonShared), @"PartType", 33554928), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.xl));
    }

    /// <summary>
    /// en is Shared with no import method, pointing at xm.
    /// </summary>
    public static unsafe ComposablePartDefinition en()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c(@"Metadata", StandardDictionaryGeneratorStub.b(@"System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), @"PartType", 33554930), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.xm));
    }

    /// <summary>
    /// From eo through fh, each method uses the bare form: only "PartType", IntPtr.Zero for imports
    /// and one export method. From eq on, the integer goes up by exactly one per method, 33554941
    /// through 33554958.
    /// </summary>
    public static unsafe ComposablePartDefinition eo()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b(@"PartType", 33554938), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.xn));
    }

    /// <summary>
    /// ep carries 33554939, one above eo, and points at xo.
    /// </summary>
    public static unsafe ComposablePartDefinition ep()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b(@"PartType", 33554939), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.xo));
    }

    /// <summary>
    /// eq skips 33554940 and starts the run that rises by one with each following method.
    /// </summary>
    public static unsafe ComposablePartDefinition eq()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b(@"PartType", 33554941), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.xp));
    }

    public static unsafe ComposablePartDefinition er()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b(@"PartType", 33554942), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.xq));
    }

    /// <summary>
    /// es uses 33554943 and export method xr.
    /// </summary>
    public static unsafe ComposablePartDefinition es()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b(@"PartType", 33554943), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.xr));
    }

    public static unsafe ComposablePartDefinition et()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b(@"PartType", 33554944), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.xs));
    }

    /// <summary>
    /// eu uses 33554945 and export method xt.
    /// </summary>
    public static unsafe ComposablePartDefinition eu()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b(@"PartType", 33554945), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.xt));
    }

    public static unsafe ComposablePartDefinition ev()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b(@"PartType", 33554946), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.xu));
    }

    /// <summary>
    /// ew uses 33554947 and export method xv.
    /// </summary>
    public static unsafe ComposablePartDefinition ew()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b(@"PartType", 33554947), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.xv));
    }

    public static unsafe ComposablePartDefinition ex()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b(@"PartType", 33554948), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.xw));
    }

    /// <summary>
    /// ey uses 33554949 and export method xx.
    /// </summary>
    public static unsafe ComposablePartDefinition ey()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b(@"PartType", 33554949), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.xx));
    }

    public static unsafe ComposablePartDefinition ez()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b(@"PartType", 33554950), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.xy));
    }

    /// <summary>
    /// fa continues the run with 33554951 and export method xz. The export names keep their
    /// alphabetical sequence into ya onward.
    /// </summary>
    public static unsafe ComposablePartDefinition fa()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b(@"PartType", 33554951), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.xz));
    }

    public static unsafe ComposablePartDefinition fb()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b(@"PartType", 33554952), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ya));
    }

    /// <summary>
    /// fc uses 33554953 and export method yb.
    /// </summary>
    public static unsafe ComposablePartDefinition fc()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b(@"PartType", 33554953), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.yb));
    }

    public static unsafe ComposablePartDefinition fd()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b(@"PartType", 33554954), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.yc));
    }

    /// <summary>
    /// fe uses 33554955 and export method yd.
    /// </summary>
    public static unsafe ComposablePartDefinition fe()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b(@"PartType", 33554955), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.yd));
    }

    public static unsafe ComposablePartDefinition ff()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b(@"PartType", 33554956), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ye));
    }

    /// <summary>
    /// fg uses 33554957 and export method yf.
    /// </summary>
    public static unsafe ComposablePartDefinition fg()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b(@"PartType", 33554957), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.yf));
    }

    /// <summary>
    /// fh closes the bare run with 33554958; the next method goes back to the form with metadata
    /// and imports.
    /// </summary>
    public static unsafe ComposablePartDefinition fh()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b(@"PartType", 33554958), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.yg));
    }

    /// <summary>
    /// fi passes Shared metadata and an import method (alu), the same shape as eb.
    /// </summary>
    public static unsafe ComposablePartDefinition fi()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c(@"Metadata", StandardDictionaryGeneratorStub.b(@"System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), @"PartType", 33554959), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.alu), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.yh));
    }

    /// <summary>
    /// fj repeats fi's shape with its own import method alv and export method yi.
    /// </summary>
    public static unsafe ComposablePartDefinition fj()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c(@"Metadata", StandardDictionaryGeneratorStub.b(@"System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), @"PartType", 33554962), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.alv), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.yi));
    }

    /// <summary>
    /// fk is Shared but passes IntPtr.Zero, so a Shared policy does not imply an import method.
    /// </summary>
    public static unsafe ComposablePartDefinition fk()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c(@"Metadata", StandardDictionaryGeneratorStub.b(@"System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), @"PartType", 33554969), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.yj));
    }

    /// <summary>
    /// fl is the last NonShared part here; all later methods use Shared or no policy at all.
    /// </summary>
    public static unsafe ComposablePartDefinition fl()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c(@"Metadata", StandardDictionaryGeneratorStub.b(@"System.ComponentModel.Composition.CreationPolicy", CreationPolicy.NonShared), @"PartType", 33554970), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.yk));
    }

    /// <summary>
    /// fm is Shared without imports, pointing at yl.
    /// </summary>
    public static unsafe ComposablePartDefinition fm()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c(@"Metadata", StandardDictionaryGeneratorStub.b(@"System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), @"PartType", 33554971), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.yl));
    }

    /// <summary>
    /// fn passes an import method (alw) but no "Metadata" entry, so imports and CreationPolicy vary
    /// independently. A part can have imports with no policy, as here, or a policy with no imports,
    /// as in fk.
    /// </summary>
    public static unsafe ComposablePartDefinition fn()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b(@"PartType", 33554973), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.alw), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ym));
    }

    /// <summary>
    /// fo has the same shape as fn: "PartType" only, imports from alx, exports from yn.
    /// </summary>
    public static unsafe ComposablePartDefinition fo()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b(@"PartType", 33554978), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.alx), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.yn));
    }

    /// <summary>
    /// fp is bare, with IntPtr.Zero for imports and export method yo.
    /// </summary>
    public static unsafe ComposablePartDefinition fp()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b(@"PartType", 33554983), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.yo));
    }

    /// <summary>
    /// fq passes only "PartType" together with the import method aly.
    /// </summary>
    public static unsafe ComposablePartDefinition fq()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b(@"PartType", 33554987), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.aly), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.yp));
    }

    /// <summary>
    /// fr is Shared and import-free, pointing at yq.
    /// </summary>
    public static unsafe ComposablePartDefinition fr()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c(@"Metadata", StandardDictionaryGeneratorStub.b(@"System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), @"PartType", 33554988), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.yq));
    }

    /// <summary>
    /// fs uses "PartType" only with import method alz; its integer jumps to 33555002.
    /// </summary>
    public static unsafe ComposablePartDefinition fs()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b(@"PartType", 33555002), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.alz), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.yr));
    }

    /// <summary>
    /// ft is bare: "PartType" 33555008 and export method ys.
    /// </summary>
    public static unsafe ComposablePartDefinition ft()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b(@"PartType", 33555008), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ys));
    }

    /// <summary>
    /// fu pairs "PartType" only with import method ama.
    /// </summary>
    public static unsafe ComposablePartDefinition fu()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b(@"PartType", 33555009), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.ama), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.yt));
    }

    /// <summary>
    /// fv has the same shape as fu, with imports from amb and exports from yu.
    /// </summary>
    public static unsafe ComposablePartDefinition fv()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b(@"PartType", 33555013), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.amb), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.yu));
    }

    /// <summary>
    /// fw is Shared with IntPtr.Zero for imports.
    /// </summary>
    public static unsafe ComposablePartDefinition fw()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c(@"Metadata", StandardDictionaryGeneratorStub.b(@"System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), @"PartType", 33555016), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.yv));
    }

    /// <summary>
    /// fx is bare: "PartType" 33555029 and export method yw.
    /// </summary>
    public static unsafe ComposablePartDefinition fx()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b(@"PartType", 33555029), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.yw));
    }

    /// <summary>
    /// fy passes Shared metadata and import method amc, like fi and fj.
    /// </summary>
    public static unsafe ComposablePartDefinition fy()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c(@"Metadata", StandardDictionaryGeneratorStub.b(@"System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), @"PartType", 33555032), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.amc), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.yx));
    }

    /// <summary>
    /// fz repeats fy's shape. Its import method amd and export method yy are the last in their
    /// sequences here, and 33555034 is the largest "PartType" integer in the class.
    /// </summary>
    public static unsafe ComposablePartDefinition fz()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c(@"Metadata", StandardDictionaryGeneratorStub.b(@"System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), @"PartType", 33555034), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.amd), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.yy));
    }
}

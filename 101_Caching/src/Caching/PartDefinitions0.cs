/*
 * Builds a fixed set of MEF part definitions, one per static method, by passing
 * CachingStub0.CreatePartDefinition three arguments: a metadata value built from string keys
 * paired with values, an import-list function address or IntPtr.Zero, and an export-list function
 * address. The import and export functions live in ImportsDefinitions0 and ExportsDefinitions0 and
 * are passed as raw function pointers, so no delegate objects are created here. The class has no
 * fields, so its methods can be called in any order and repeated calls share nothing through this
 * class. Parts differ only in their PartType number, any nested CreationPolicy or ExportIdentifier
 * entry, and whether imports are supplied.
 */
namespace Caching {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.ComponentModel.Composition.Hosting;
    using System.ComponentModel.Composition.Primitives;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// All 31 methods take no arguments, make one CreatePartDefinition call and return its result
    /// unchanged. The PartType numbers rise strictly from method to method, so no two parts share
    /// one, and each method points at a different ExportsDefinitions0 member. Ten methods pass an
    /// import function and the other 21 pass IntPtr.Zero.
    /// </summary>
    public static class PartDefinitions0 {
        /// <summary>
        /// The unsafe modifier is required because taking a method's address with &amp; to form a
        /// function pointer is allowed only in an unsafe context. The target must be a static
        /// method whose parameter and return types match the pointer type exactly. k through q
        /// share one shape: PartType only, no import function, and one export function.
        /// </summary>
        public static unsafe ComposablePartDefinition k() {
            // The function-pointer cast is where the compiler checks the export target's
            // signature: it must take a ComposablePartDefinition and return
            // IEnumerable<ExportDefinition>. The cast to nint then drops that type, so the
            // receiver has to convert the value back to the same pointer type before calling it.
            return CachingStub0.CreatePartDefinition(
                StandardDictionaryGeneratorStub.b("PartType", 33554434),
                IntPtr.Zero,
                (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ap));
        }

        /// <summary>
        /// Same shape as k, with PartType 33554436 and export target aq.
        /// </summary>
        public static unsafe ComposablePartDefinition l() {
            return CachingStub0.CreatePartDefinition(
                StandardDictionaryGeneratorStub.b("PartType", 33554436),
                IntPtr.Zero,
                (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.aq));
        }

        /// <summary>
        /// Same shape as k, with PartType 33554438 and export target ar.
        /// </summary>
        public static unsafe ComposablePartDefinition m() {
            return CachingStub0.CreatePartDefinition(
                StandardDictionaryGeneratorStub.b("PartType", 33554438),
                IntPtr.Zero,
                (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ar));
        }

        /// <summary>
        /// Same shape as k, with PartType 33554439 and export target at. Neither the numbers nor
        /// the member names form a gap-free sequence, so a gap gives no reason to renumber.
        /// </summary>
        public static unsafe ComposablePartDefinition n() {
            return CachingStub0.CreatePartDefinition(
                StandardDictionaryGeneratorStub.b("PartType", 33554439),
                IntPtr.Zero,
                (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.at));
        }

        /// <summary>
        /// Same shape as k, with PartType 33554440 and export target au.
        /// </summary>
        public static unsafe ComposablePartDefinition o() {
            return CachingStub0.CreatePartDefinition(
                StandardDictionaryGeneratorStub.b("PartType", 33554440),
                IntPtr.Zero,
                (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.au));
        }

        /// <summary>
        /// Same shape as k, with PartType 33554441 and export target av.
        /// </summary>
        public static unsafe ComposablePartDefinition p() {
            return CachingStub0.CreatePartDefinition(
                StandardDictionaryGeneratorStub.b("PartType", 33554441),
                IntPtr.Zero,
                (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.av));
        }

        /// <summary>
        /// Same shape as k, with PartType 33554442 and export target aw. This is the last of the
        /// seven consecutive methods that use this shape.
        /// </summary>
        public static unsafe ComposablePartDefinition q() {
            return CachingStub0.CreatePartDefinition(
                StandardDictionaryGeneratorStub.b("PartType", 33554442),
                IntPtr.Zero,
                (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.aw));
        }

        /// <summary>
        /// The first part built with c: its arguments alternate string and value, giving
        /// "Metadata", then a nested b result that pairs the full CreationPolicy key name with
        /// CreationPolicy.Shared, then "PartType" and 33554443. Shared is the MEF policy for one
        /// instance per container. It is also the first part to pass an import function, bv.
        /// </summary>
        public static unsafe ComposablePartDefinition r() {
            return CachingStub0.CreatePartDefinition(
                StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "PartType", 33554443),
                (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.bv),
                (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ax));
        }

        /// <summary>
        /// Imports without a creation policy: PartType 33554454 only, import function bw and export
        /// function ay.
        /// </summary>
        public static unsafe ComposablePartDefinition s() {
            return CachingStub0.CreatePartDefinition(
                StandardDictionaryGeneratorStub.b("PartType", 33554454),
                (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.bw),
                (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ay));
        }

        /// <summary>
        /// Shared policy with no import function; PartType 33554456 and export target az.
        /// </summary>
        public static unsafe ComposablePartDefinition t() {
            return CachingStub0.CreatePartDefinition(
                StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "PartType", 33554456),
                IntPtr.Zero,
                (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.az));
        }

        /// <summary>
        /// Same shape as t, with PartType 33554457 and export target ba.
        /// </summary>
        public static unsafe ComposablePartDefinition u() {
            return CachingStub0.CreatePartDefinition(
                StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "PartType", 33554457),
                IntPtr.Zero,
                (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ba));
        }

        /// <summary>
        /// Imports without a policy, like s; PartType 33554459, import bx, export bb.
        /// </summary>
        public static unsafe ComposablePartDefinition v() {
            return CachingStub0.CreatePartDefinition(
                StandardDictionaryGeneratorStub.b("PartType", 33554459),
                (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.bx),
                (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.bb));
        }

        /// <summary>
        /// Same shape as t, with PartType 33554461 and export target bc.
        /// </summary>
        public static unsafe ComposablePartDefinition w() {
            return CachingStub0.CreatePartDefinition(
                StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "PartType", 33554461),
                IntPtr.Zero,
                (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.bc));
        }

        /// <summary>
        /// Combines the Shared policy with an import function, bz, and export bd under PartType
        /// 33554462.
        /// </summary>
        public static unsafe ComposablePartDefinition x() {
            return CachingStub0.CreatePartDefinition(
                StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "PartType", 33554462),
                (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.bz),
                (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.bd));
        }

        /// <summary>
        /// One of two parts, with ac, that use CreationPolicy.NonShared, the MEF value that asks
        /// for a new instance on each request instead of one shared by the container. It has no
        /// imports and exports through be.
        /// </summary>
        public static unsafe ComposablePartDefinition y() {
            return CachingStub0.CreatePartDefinition(
                StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.NonShared), "PartType", 33554464),
                IntPtr.Zero,
                (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.be));
        }

        /// <summary>
        /// Same shape as t, with PartType 33554466 and export target bf.
        /// </summary>
        public static unsafe ComposablePartDefinition z() {
            return CachingStub0.CreatePartDefinition(
                StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "PartType", 33554466),
                IntPtr.Zero,
                (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.bf));
        }

        /// <summary>
        /// Same shape as t, with PartType 33554469 and export target bg.
        /// </summary>
        public static unsafe ComposablePartDefinition aa() {
            return CachingStub0.CreatePartDefinition(
                StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "PartType", 33554469),
                IntPtr.Zero,
                (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.bg));
        }

        /// <summary>
        /// Back to the plain k shape: PartType 33554470 only, no imports, export bh.
        /// </summary>
        public static unsafe ComposablePartDefinition ab() {
            return CachingStub0.CreatePartDefinition(
                StandardDictionaryGeneratorStub.b("PartType", 33554470),
                IntPtr.Zero,
                (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.bh));
        }

        /// <summary>
        /// The second NonShared part, matching y apart from PartType 33554472 and export target bi.
        /// </summary>
        public static unsafe ComposablePartDefinition ac() {
            return CachingStub0.CreatePartDefinition(
                StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.NonShared), "PartType", 33554472),
                IntPtr.Zero,
                (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.bi));
        }

        /// <summary>
        /// Imports without a policy; PartType 33554481, import ca, export bj.
        /// </summary>
        public static unsafe ComposablePartDefinition ad() {
            return CachingStub0.CreatePartDefinition(
                StandardDictionaryGeneratorStub.b("PartType", 33554481),
                (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.ca),
                (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.bj));
        }

        /// <summary>
        /// Shared policy plus imports, like x; PartType 33554484, import cb, export bk.
        /// </summary>
        public static unsafe ComposablePartDefinition ae() {
            return CachingStub0.CreatePartDefinition(
                StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "PartType", 33554484),
                (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.cb),
                (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.bk));
        }

        /// <summary>
        /// Same shape as t, with PartType 33554485 and export target bl.
        /// </summary>
        public static unsafe ComposablePartDefinition af() {
            return CachingStub0.CreatePartDefinition(
                StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "PartType", 33554485),
                IntPtr.Zero,
                (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.bl));
        }

        /// <summary>
        /// Same shape as t, with PartType 33554487 and export target bm.
        /// </summary>
        public static unsafe ComposablePartDefinition ag() {
            return CachingStub0.CreatePartDefinition(
                StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "PartType", 33554487),
                IntPtr.Zero,
                (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.bm));
        }

        /// <summary>
        /// Imports without a policy; PartType 33554488, import cc, export bn.
        /// </summary>
        public static unsafe ComposablePartDefinition ah() {
            return CachingStub0.CreatePartDefinition(
                StandardDictionaryGeneratorStub.b("PartType", 33554488),
                (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.cc),
                (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.bn));
        }

        /// <summary>
        /// The only part whose nested metadata pairs "ExportIdentifier" with a fixed string in
        /// place of a CreationPolicy. The string is passed as written, and the part also supplies
        /// import function cd.
        /// </summary>
        public static unsafe ComposablePartDefinition ai() {
            return CachingStub0.CreatePartDefinition(
                StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "{FC84DC87-AE4D-4E77-B5A1-04E9F8FFD520}"), "PartType", 33554490),
                (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.cd),
                (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.bo));
        }

        /// <summary>
        /// Imports without a policy; PartType 33554491, import ce, export bp.
        /// </summary>
        public static unsafe ComposablePartDefinition aj() {
            return CachingStub0.CreatePartDefinition(
                StandardDictionaryGeneratorStub.b("PartType", 33554491),
                (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.ce),
                (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.bp));
        }

        /// <summary>
        /// Plain k shape with PartType 33554494 and export bq. This method and the next two use
        /// consecutive numbers.
        /// </summary>
        public static unsafe ComposablePartDefinition ak() {
            return CachingStub0.CreatePartDefinition(
                StandardDictionaryGeneratorStub.b("PartType", 33554494),
                IntPtr.Zero,
                (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.bq));
        }

        /// <summary>
        /// Plain k shape with PartType 33554495 and export br.
        /// </summary>
        public static unsafe ComposablePartDefinition al() {
            return CachingStub0.CreatePartDefinition(
                StandardDictionaryGeneratorStub.b("PartType", 33554495),
                IntPtr.Zero,
                (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.br));
        }

        /// <summary>
        /// Plain k shape with PartType 33554496 and export bs.
        /// </summary>
        public static unsafe ComposablePartDefinition am() {
            return CachingStub0.CreatePartDefinition(
                StandardDictionaryGeneratorStub.b("PartType", 33554496),
                IntPtr.Zero,
                (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.bs));
        }

        /// <summary>
        /// The last part that supplies imports: Shared policy, import cf and export bt under
        /// PartType 33554498.
        /// </summary>
        public static unsafe ComposablePartDefinition an() {
            return CachingStub0.CreatePartDefinition(
                StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "PartType", 33554498),
                (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.cf),
                (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.bt));
        }

        /// <summary>
        /// The last method, with the largest PartType, 33554500. It has no policy or imports and
        /// exports through bu.
        /// </summary>
        public static unsafe ComposablePartDefinition ao() {
            return CachingStub0.CreatePartDefinition(
                StandardDictionaryGeneratorStub.b("PartType", 33554500),
                IntPtr.Zero,
                (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.bu));
        }
    }
}

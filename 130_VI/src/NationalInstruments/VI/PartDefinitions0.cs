/*
 * Turns off compiler warning CS0649 (a field never assigned keeps its default value) for the rest
 * of the file, then supplies 45 static methods. Each method returns a ComposablePartDefinition
 * from a single call to CachingStub0.CreatePartDefinition with three arguments. The first argument
 * is the result of StandardDictionaryGeneratorStub.b, c or d called with key and value pairs,
 * always including "PartType" with a number and sometimes a nested "Metadata" value. The second is
 * either IntPtr.Zero or the address of a static ImportsDefinitions0 method, and the third is
 * always the address of a static ExportsDefinitions0 method, with no two methods naming the same
 * one. The class holds no fields and its methods never call one another, so they can be called in
 * any order and each call evaluates its arguments afresh.
 */
#pragma warning disable 649
namespace NationalInstruments.VI
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.ComponentModel.Composition.Primitives;
    using System.Diagnostics.CodeAnalysis;
    using NationalInstruments;
    using NationalInstruments.Core;
    
    public static partial class PartDefinitions0
    {
        
        /// <summary>
        /// The unsafe modifier is needed on every method here because each body takes a static
        /// method's address and uses a function pointer type, so the assembly must be compiled with
        /// unsafe code allowed. Like wz through xg, this part passes IntPtr.Zero where methods such
        /// as xh pass an ImportsDefinitions0 address, so no import-listing function reaches
        /// CreatePartDefinition.
        /// </summary>
        public static unsafe ComposablePartDefinition wy()
        {
            // The address is cast to the typed delegate*<ComposablePartDefinition,
            // IEnumerable<ExportDefinition>> before it becomes an IntPtr, so the compiler checks
            // that ExportsDefinitions0.awm is static with exactly that parameter and return type;
            // changing that method's signature breaks this line at compile time instead of
            // surfacing later through the untyped IntPtr.
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555787), IntPtr.Zero, ((IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.awm)));
        }
        
        /// <summary>
        /// Down the file the PartType numbers strictly increase from one method to the next and no
        /// two methods share one, so a method added by copying another and keeping its number or
        /// export target would repeat that method's first or third argument.
        /// </summary>
        public static unsafe ComposablePartDefinition wz()
        {
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555805), IntPtr.Zero, ((IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.awn)));
        }
        
        public static unsafe ComposablePartDefinition xa()
        {
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555807), IntPtr.Zero, ((IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.awo)));
        }
        
        public static unsafe ComposablePartDefinition xb()
        {
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555810), IntPtr.Zero, ((IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.awp)));
        }
        
        public static unsafe ComposablePartDefinition xc()
        {
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555812), IntPtr.Zero, ((IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.awq)));
        }
        
        public static unsafe ComposablePartDefinition xd()
        {
            // First method to nest metadata: the value under "Metadata" is itself the result of a
            // b call keyed by the name MEF uses for part creation policy, here NonShared, under
            // which MEF creates a new instance for each request; xy, xz, yd and yp pass the same
            // nested pair.
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared), "PartType", 33555890), IntPtr.Zero, ((IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.awr)));
        }
        
        public static unsafe ComposablePartDefinition xe()
        {
            // Back to the bare PartType pair with no imports address, the same shape as wy; xf and
            // xg follow it unchanged apart from their numbers and export targets.
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555921), IntPtr.Zero, ((IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.aws)));
        }
        
        public static unsafe ComposablePartDefinition xf()
        {
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555925), IntPtr.Zero, ((IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.awt)));
        }
        
        public static unsafe ComposablePartDefinition xg()
        {
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555928), IntPtr.Zero, ((IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.awu)));
        }
        
        public static unsafe ComposablePartDefinition xh()
        {
            // The only call to d in the file, given three pairs: the nested Shared policy (MEF
            // keeps one instance per container), the PartType number, and "IsDisposalRequired" set
            // to true. This is also the first method to pass an ImportsDefinitions0 address, bbk,
            // instead of IntPtr.Zero.
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.d("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", 33555974, "IsDisposalRequired", true), ((IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.bbk)), ((IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.awv)));
        }
        
        public static unsafe ComposablePartDefinition xi()
        {
            // The nested metadata carries two string values, under "LicenseIdentifier" and
            // "ExportIdentifier", and no creation-policy key, so that key is absent from this
            // part's first argument.
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.c("LicenseIdentifier", "{90B4BACC-BC73-4770-91A3-51E09F77C6B8}", "ExportIdentifier", "{BF10B245-60F3-42B8-AF13-B3B456569923}"), "PartType", 33555975), ((IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.bbl)), ((IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.aww)));
        }
        
        public static unsafe ComposablePartDefinition xj()
        {
            // The first argument has the same single-pair shape as wy's; what sets this part apart
            // is the imports address bbm passed in second place. xn, xr and xs share this shape.
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33555977), ((IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.bbm)), ((IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.awx)));
        }
        
        public static unsafe ComposablePartDefinition xk()
        {
            // Shared policy as in xh but without "IsDisposalRequired", and with imports bbn; xp
            // and xq repeat this combination.
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", 33555979), ((IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.bbn)), ((IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.awy)));
        }
        
        public static unsafe ComposablePartDefinition xl()
        {
            // The nested metadata pairs an enum value, CodeReadiness.DebugPreview from
            // NationalInstruments.Core, with a string under "ExportIdentifier", so the values
            // handed to c are not all strings.
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.c("CodeReadiness", NationalInstruments.Core.CodeReadiness.DebugPreview, "ExportIdentifier", "{B25F4E55-F179-406B-BC5B-4506FE0789BA}"), "PartType", 33555983), ((IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.bbo)), ((IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.awz)));
        }
        
        public static unsafe ComposablePartDefinition xm()
        {
            // Nested metadata holds only an "ExportIdentifier" string, with imports bbp; ya, yj,
            // yk and yq use the same shape with their own strings and targets.
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "{C63E782C-C341-4637-A5C4-6153549774A9}"), "PartType", 33555988), ((IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.bbp)), ((IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.axa)));
        }
        
        public static unsafe ComposablePartDefinition xn()
        {
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33556004), ((IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.bbq)), ((IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.axb)));
        }
        
        public static unsafe ComposablePartDefinition xo()
        {
            // Unlike xi, the nested metadata holds only "LicenseIdentifier" and no
            // "ExportIdentifier", and the part passes imports bbr.
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("LicenseIdentifier", "{66056242-BDBA-4250-AF16-C9FC2EA0CA54}"), "PartType", 33556006), ((IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.bbr)), ((IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.axc)));
        }
        
        public static unsafe ComposablePartDefinition xp()
        {
            // xp and xq are identical apart from their PartType numbers, which differ by one, and
            // their import and export targets.
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", 33556012), ((IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.bbs)), ((IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.axd)));
        }
        
        public static unsafe ComposablePartDefinition xq()
        {
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", 33556013), ((IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.bbt)), ((IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.axe)));
        }
        
        public static unsafe ComposablePartDefinition xr()
        {
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33556014), ((IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.bbu)), ((IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.axf)));
        }
        
        public static unsafe ComposablePartDefinition xs()
        {
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33556015), ((IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.bbv)), ((IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.axg)));
        }
        
        public static unsafe ComposablePartDefinition xt()
        {
            // Here "IsDisposalRequired" sits at the top level beside PartType with no nested
            // "Metadata" value, whereas xh passes it next to a nested policy; no imports address
            // is passed.
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("PartType", 33556016, "IsDisposalRequired", true), IntPtr.Zero, ((IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.axh)));
        }
        
        public static unsafe ComposablePartDefinition xu()
        {
            // Nested metadata pairs the Shared policy with the string "ProductLevel:Elemental"
            // under "ExportIdentifier"; xv, xw, xx, yf, yg and yi pass the same nested pairs and
            // differ only in number and targets.
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.c("System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared, "ExportIdentifier", "ProductLevel:Elemental"), "PartType", 33556017), IntPtr.Zero, ((IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.axi)));
        }
        
        public static unsafe ComposablePartDefinition xv()
        {
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.c("System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared, "ExportIdentifier", "ProductLevel:Elemental"), "PartType", 33556018), IntPtr.Zero, ((IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.axj)));
        }
        
        public static unsafe ComposablePartDefinition xw()
        {
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.c("System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared, "ExportIdentifier", "ProductLevel:Elemental"), "PartType", 33556019), IntPtr.Zero, ((IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.axk)));
        }
        
        public static unsafe ComposablePartDefinition xx()
        {
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.c("System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared, "ExportIdentifier", "ProductLevel:Elemental"), "PartType", 33556020), IntPtr.Zero, ((IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.axl)));
        }
        
        public static unsafe ComposablePartDefinition xy()
        {
            // The only NonShared part in the file that also passes an imports address, bbw; the
            // other NonShared parts pass IntPtr.Zero.
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared), "PartType", 33556023), ((IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.bbw)), ((IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.axm)));
        }
        
        public static unsafe ComposablePartDefinition xz()
        {
            // NonShared with no imports address, the same shape as xd; its PartType number jumps
            // well past xy's, while the methods still follow in rising order.
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared), "PartType", 33556095), IntPtr.Zero, ((IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.axn)));
        }
        
        public static unsafe ComposablePartDefinition ya()
        {
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "{047B2F61-F81A-44D5-BC1C-1C2728E456B0}"), "PartType", 33556187), ((IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.bbx)), ((IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.axo)));
        }
        
        public static unsafe ComposablePartDefinition yb()
        {
            // Carries "ProductLevel:Elemental" under "ExportIdentifier" without any
            // creation-policy key, unlike the xu group, where the same string comes with Shared.
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "ProductLevel:Elemental"), "PartType", 33556198), IntPtr.Zero, ((IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.axp)));
        }
        
        public static unsafe ComposablePartDefinition yc()
        {
            // Bare PartType pair and no imports, like wy and yl, yn and yo.
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33556200), IntPtr.Zero, ((IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.axq)));
        }
        
        public static unsafe ComposablePartDefinition yd()
        {
            // NonShared with no imports, the same shape as xd and xz.
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared), "PartType", 33556203), IntPtr.Zero, ((IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.axr)));
        }
        
        public static unsafe ComposablePartDefinition ye()
        {
            // Pairs the Shared policy with "ProductLevel:Base" rather than
            // "ProductLevel:Elemental"; yh and ym pass the same two nested values.
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.c("System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared, "ExportIdentifier", "ProductLevel:Base"), "PartType", 33556230), IntPtr.Zero, ((IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.axs)));
        }
        
        public static unsafe ComposablePartDefinition yf()
        {
            // yf and yg rejoin the Shared plus "ProductLevel:Elemental" group started by xu,
            // neither passing an imports address.
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.c("System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared, "ExportIdentifier", "ProductLevel:Elemental"), "PartType", 33556231), IntPtr.Zero, ((IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.axt)));
        }
        
        public static unsafe ComposablePartDefinition yg()
        {
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.c("System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared, "ExportIdentifier", "ProductLevel:Elemental"), "PartType", 33556232), IntPtr.Zero, ((IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.axu)));
        }
        
        public static unsafe ComposablePartDefinition yh()
        {
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.c("System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared, "ExportIdentifier", "ProductLevel:Base"), "PartType", 33556233), IntPtr.Zero, ((IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.axv)));
        }
        
        public static unsafe ComposablePartDefinition yi()
        {
            // The only member of the Shared plus "ProductLevel:Elemental" group that passes an
            // imports address, bby.
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.c("System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared, "ExportIdentifier", "ProductLevel:Elemental"), "PartType", 33556259), ((IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.bby)), ((IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.axw)));
        }
        
        public static unsafe ComposablePartDefinition yj()
        {
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "{BDBED0F6-4F5F-48B6-AFD4-816CF3E42B37}"), "PartType", 33556260), ((IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.bbz)), ((IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.axx)));
        }
        
        public static unsafe ComposablePartDefinition yk()
        {
            // Same shape as yj: nested "ExportIdentifier" string and an imports address, here bca.
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "{055D9DFB-D9A2-4347-A240-5CBC3225ECEE}"), "PartType", 33556264), ((IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.bca)), ((IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.axy)));
        }
        
        public static unsafe ComposablePartDefinition yl()
        {
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33556265), IntPtr.Zero, ((IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.axz)));
        }
        
        public static unsafe ComposablePartDefinition ym()
        {
            // Shared plus "ProductLevel:Base", the last of the three parts using that pair.
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.c("System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared, "ExportIdentifier", "ProductLevel:Base"), "PartType", 33556266), IntPtr.Zero, ((IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.aya)));
        }
        
        public static unsafe ComposablePartDefinition yn()
        {
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33556267), IntPtr.Zero, ((IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ayb)));
        }
        
        public static unsafe ComposablePartDefinition yo()
        {
            // yn and yo keep the bare PartType pair with no imports, their numbers apart by sixty.
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33556327), IntPtr.Zero, ((IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ayc)));
        }
        
        public static unsafe ComposablePartDefinition yp()
        {
            // The last NonShared part; like the others in that policy except xy, it passes
            // IntPtr.Zero for imports.
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared), "PartType", 33556332), IntPtr.Zero, ((IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ayd)));
        }
        
        public static unsafe ComposablePartDefinition yq()
        {
            // As in every method here, the result of CreatePartDefinition is returned without a
            // check and nothing catches, so any exception thrown while building the definition
            // passes straight to the caller.
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "{095B1CFD-CA86-42D2-ADF2-1A9AB3E6C2BB}"), "PartType", 33556335), ((IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.bcb)), ((IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.aye)));
        }
    }
}

/*
 * Builds MEF part definitions (ComposablePartDefinition) from fixed data, one per public static
 * method, each returning the result of a single CachingStub0.CreatePartDefinition call. Each call
 * gets three arguments: metadata built from StandardDictionaryGeneratorStub calls, an import
 * address and an export address. The metadata always has a "PartType" pair with a boxed int, and
 * for most parts also a "Metadata" pair whose value is an inner call holding a creation policy, an
 * ExportIdentifier string, or both. The import and export addresses point at static methods on
 * ImportsDefinitions0 and ExportsDefinitions0; IntPtr.Zero takes the import slot when a part has
 * none. The methods share no state and need no call order.
 */
namespace NationalInstruments {
    using System;
    using System.ComponentModel.Composition;
    using NationalInstruments.Core;
    
    
    public static partial class PartDefinitions0 {
        
        /// <summary>
        /// Passes only an ExportIdentifier pair to the inner call, with no creation policy. The
        /// same identifier string is used again by jb, so anything matching on that value can find
        /// both parts. Imports come from ImportsDefinitions0.alq and exports from
        /// ExportsDefinitions0.aad.
        /// </summary>
        public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition hv() {
            // The unsafe modifier is what allows both the delegate* type and the & operator on a
            // method. The compiler checks alq and aad against the delegate* signature at that cast
            // and rejects any mismatch. The later cast to IntPtr drops that type, so this is the
            // only place the signatures are checked. Taking a static method's address allocates
            // nothing, unlike creating a delegate.
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "{FC84DC87-AE4D-4E77-B5A1-04E9F8FFD520}"), "PartType", ((object)(33555331))), (System.IntPtr)((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.alq)), (System.IntPtr)((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.aad)));
        }
        
        /// <summary>
        /// Places CreationPolicy.Shared in the inner call. In MEF's terms, Shared means one
        /// instance serves every importer in a container. IntPtr.Zero fills the import slot, so
        /// this part is described only by its PartType, its policy and the exports from aae.
        /// </summary>
        public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition hw() {
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", ((object)(33555352))), System.IntPtr.Zero, (System.IntPtr)((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.aae)));
        }
        
        /// <summary>
        /// Has the same shape as hv, with a lone ExportIdentifier in the inner call, but uses a
        /// different identifier string. Imports come from alr and exports from aaf.
        /// </summary>
        public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition hx() {
            // The (object) cast boxes PartType as an int. Any code that unboxes it must cast to
            // int exactly, because unboxing to long or another numeric type throws
            // InvalidCastException.
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "{ADA31FDC-A199-4F54-98AA-8D6507AB1198}"), "PartType", ((object)(33555353))), (System.IntPtr)((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.alr)), (System.IntPtr)((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.aaf)));
        }
        
        /// <summary>
        /// Builds the smallest metadata in the file: b gets the PartType pair alone, with no
        /// "Metadata" pair, no policy and no identifier. With IntPtr.Zero for imports, only aag's
        /// address and the PartType reach CreatePartDefinition.
        /// </summary>
        public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition hy() {
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", ((object)(33555357))), System.IntPtr.Zero, (System.IntPtr)((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.aag)));
        }
        
        /// <summary>
        /// This is the first NonShared part. Under MEF's NonShared policy each importer gets its
        /// own instance instead of a shared one. Both an import function (als) and an export
        /// function (aah) are supplied.
        /// </summary>
        public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition hz() {
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared), "PartType", ((object)(33555358))), (System.IntPtr)((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.als)), (System.IntPtr)((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.aah)));
        }
        
        /// <summary>
        /// Matches hz except for its PartType and its alt/aai pair. Each method makes its own
        /// metadata calls, so changing one part's policy here leaves the other's unchanged.
        /// </summary>
        public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition ia() {
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared), "PartType", ((object)(33555361))), (System.IntPtr)((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.alt)), (System.IntPtr)((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.aai)));
        }
        
        /// <summary>
        /// Shared, with no imports and exports from aaj. The PartType values rise down the file:
        /// 33555366 lies between ia's 33555361 and ic's 33555371. Inserting a new method at the
        /// point its value fits keeps that order.
        /// </summary>
        public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition ib() {
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", ((object)(33555366))), System.IntPtr.Zero, (System.IntPtr)((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.aaj)));
        }
        
        /// <summary>
        /// Has PartType-only metadata like hy but, unlike hy, takes an import function, alu. A part
        /// can therefore declare imports without any "Metadata" pair. Exports come from aak.
        /// </summary>
        public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition ic() {
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", ((object)(33555371))), (System.IntPtr)((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.alu)), (System.IntPtr)((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.aak)));
        }
        
        /// <summary>
        /// Shared, with no imports and exports from aal. To give this part imports,
        /// ImportsDefinitions0 needs a static method of signature (ComposablePartDefinition) →
        /// IEnumerable&lt;ImportDefinition&gt;. Its address then goes in the second argument, cast
        /// through the same delegate* type that ie uses.
        /// </summary>
        public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition id() {
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", ((object)(33555377))), System.IntPtr.Zero, (System.IntPtr)((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.aal)));
        }
        
        /// <summary>
        /// Shared, with imports from alv and exports from aam. The two pointer types differ only in
        /// the element type of the returned IEnumerable. Casting alv to the export pointer type
        /// therefore fails to compile, but swapping the two finished IntPtr arguments would compile
        /// without complaint.
        /// </summary>
        public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition ie() {
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", ((object)(33555379))), (System.IntPtr)((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.alv)), (System.IntPtr)((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.aam)));
        }
        
        /// <summary>
        /// NonShared, with no imports and exports from aan. The PartType values need only increase,
        /// not be consecutive: 33555384 follows ie's 33555379, and ih's 33555395 comes next.
        /// </summary>
        public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition ig() {
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared), "PartType", ((object)(33555384))), System.IntPtr.Zero, (System.IntPtr)((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.aan)));
        }
        
        /// <summary>
        /// Shared, with no imports and exports from aao. The export methods run in file order from
        /// aad in hv to abv in jq, and each appears once. Reusing one would give two parts the same
        /// export function.
        /// </summary>
        public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition ih() {
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", ((object)(33555395))), System.IntPtr.Zero, (System.IntPtr)((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.aao)));
        }
        
        /// <summary>
        /// NonShared, with no imports and exports from aap. It differs from ih only in its policy
        /// value, its PartType and its export method, so that one enum value alone decides which of
        /// the two parts MEF would treat as shared.
        /// </summary>
        public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition ii() {
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared), "PartType", ((object)(33555396))), System.IntPtr.Zero, (System.IntPtr)((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.aap)));
        }
        
        /// <summary>
        /// Shared, with imports from alw and exports from aaq. The import methods run alq, alr and
        /// onward to amj in the order that parts with imports appear, each used once. Methods
        /// passing IntPtr.Zero take nothing from that sequence.
        /// </summary>
        public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition ij() {
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", ((object)(33555397))), (System.IntPtr)((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.alw)), (System.IntPtr)((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.aaq)));
        }
        
        /// <summary>
        /// NonShared, with no imports and exports from aar. The same metadata shape appears in ig,
        /// ii, ir and ix, which differ from this part only in PartType and export method.
        /// </summary>
        public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition ik() {
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared), "PartType", ((object)(33555399))), System.IntPtr.Zero, (System.IntPtr)((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.aar)));
        }
        
        /// <summary>
        /// Takes the smallest argument set used here: PartType only, IntPtr.Zero for imports, and
        /// exports from aas. The same shape appears in hy, it, je, jh and jj through jm.
        /// </summary>
        public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition il() {
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", ((object)(33555403))), System.IntPtr.Zero, (System.IntPtr)((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.aas)));
        }
        
        /// <summary>
        /// Uses PartType-only metadata with imports from alx and exports from aat. Its PartType,
        /// 33555404, is one above il's, and the two parts differ otherwise only in whether they
        /// have an import function.
        /// </summary>
        public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition im() {
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", ((object)(33555404))), (System.IntPtr)((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.alx)), (System.IntPtr)((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.aat)));
        }
        
        /// <summary>
        /// Shared, with no imports and exports from aau. Its metadata matches ip's apart from
        /// PartType (33555405 against 33555406), so those two parts are told apart only by PartType
        /// and by their export methods.
        /// </summary>
        public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition io() {
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", ((object)(33555405))), System.IntPtr.Zero, (System.IntPtr)((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.aau)));
        }
        
        /// <summary>
        /// Shared, with no imports and exports from aav. The policy is passed to the inner call,
        /// whose result is paired with "Metadata" in the outer call. PartType is paired directly in
        /// the outer call, so the two values sit at different depths of the arguments.
        /// </summary>
        public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition ip() {
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", ((object)(33555406))), System.IntPtr.Zero, (System.IntPtr)((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.aav)));
        }
        
        /// <summary>
        /// Uses PartType-only metadata with imports from aly and exports from aaw. Its PartType
        /// jumps by 12 from ip's 33555406 to 33555418, which shows that gaps between neighbouring
        /// values are allowed as long as the order holds.
        /// </summary>
        public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition iq() {
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", ((object)(33555418))), (System.IntPtr)((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.aly)), (System.IntPtr)((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.aaw)));
        }
        
        /// <summary>
        /// NonShared, with no imports and exports from aax. Under MEF's NonShared policy each
        /// importer receives a separate instance of the part rather than one held by the container.
        /// </summary>
        public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition ir() {
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared), "PartType", ((object)(33555419))), System.IntPtr.Zero, (System.IntPtr)((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.aax)));
        }
        
        /// <summary>
        /// Uses PartType-only metadata with no imports and exports from aay. No policy is supplied,
        /// and in MEF a part without one counts as CreationPolicy.Any, which resolves to Shared
        /// unless an import asks for NonShared.
        /// </summary>
        public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition it() {
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", ((object)(33555420))), System.IntPtr.Zero, (System.IntPtr)((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.aay)));
        }
        
        /// <summary>
        /// Shared, with imports from alz and exports from aaz. This is the same shape as ie, ij,
        /// iy, jd and jp: a Shared policy in the inner call plus both function addresses.
        /// </summary>
        public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition iu() {
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", ((object)(33555421))), (System.IntPtr)((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.alz)), (System.IntPtr)((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.aaz)));
        }
        
        /// <summary>
        /// Uses PartType-only metadata with imports from ama and exports from aba. It follows iu's
        /// alz and aaz, so both name sequences keep advancing by one for each part that uses them.
        /// </summary>
        public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition iv() {
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", ((object)(33555422))), (System.IntPtr)((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.ama)), (System.IntPtr)((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.aba)));
        }
        
        /// <summary>
        /// Shared, with no imports and exports from abb. Like every method here it takes no
        /// parameters and returns ComposablePartDefinition, so all of them fit one common
        /// Func&lt;ComposablePartDefinition&gt; type.
        /// </summary>
        public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition iw() {
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", ((object)(33555424))), System.IntPtr.Zero, (System.IntPtr)((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.abb)));
        }
        
        /// <summary>
        /// NonShared, with no imports and exports from abc. Arguments are evaluated left to right,
        /// so the inner metadata call runs before the outer one, and both run before the address
        /// casts.
        /// </summary>
        public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition ix() {
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared), "PartType", ((object)(33555425))), System.IntPtr.Zero, (System.IntPtr)((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.abc)));
        }
        
        /// <summary>
        /// Shared, with imports from amb and exports from abd. Its PartType, 33555428, is three
        /// above ix's 33555425 and one below iz's.
        /// </summary>
        public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition iy() {
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", ((object)(33555428))), (System.IntPtr)((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.amb)), (System.IntPtr)((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.abd)));
        }
        
        /// <summary>
        /// One of only two parts whose inner call receives two pairs: a NonShared policy and an
        /// ExportIdentifier. Its identifier string differs from both hv's and hx's. Imports come
        /// from amc and exports from abe.
        /// </summary>
        public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition iz() {
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.c("System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared, "ExportIdentifier", "{5FFA5423-5634-4407-B36C-37BC8FB7711C}"), "PartType", ((object)(33555429))), (System.IntPtr)((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.amc)), (System.IntPtr)((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.abe)));
        }
        
        /// <summary>
        /// NonShared, with imports from amd and exports from abf. This matches hz, ia and ji: a
        /// NonShared policy in the inner call with both function addresses supplied.
        /// </summary>
        public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition ja() {
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared), "PartType", ((object)(33555432))), (System.IntPtr)((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.amd)), (System.IntPtr)((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.abf)));
        }
        
        /// <summary>
        /// Pairs a Shared policy with an ExportIdentifier whose string equals hv's, although hv has
        /// no policy. Parts with the same identifier therefore need not share a policy, imports
        /// (ame against alq) or exports (abg against aad).
        /// </summary>
        public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition jb() {
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.c("System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared, "ExportIdentifier", "{FC84DC87-AE4D-4E77-B5A1-04E9F8FFD520}"), "PartType", ((object)(33555433))), (System.IntPtr)((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.ame)), (System.IntPtr)((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.abg)));
        }
        
        /// <summary>
        /// Uses PartType-only metadata with imports from amf and exports from abh. It has no
        /// "Metadata" pair, so no policy or identifier travels with this part.
        /// </summary>
        public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition jc() {
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", ((object)(33555434))), (System.IntPtr)((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.amf)), (System.IntPtr)((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.abh)));
        }
        
        /// <summary>
        /// Shared, with imports from amg and exports from abi. Calling through either IntPtr
        /// requires casting it back to exactly this delegate* type, because a mismatched signature
        /// is not detected at run time.
        /// </summary>
        public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition jd() {
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", ((object)(33555435))), (System.IntPtr)((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.amg)), (System.IntPtr)((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.abi)));
        }
        
        /// <summary>
        /// Uses PartType-only metadata with no imports and exports from abj. Its PartType,
        /// 33555436, continues the run of consecutive values starting at iz's 33555429 and broken
        /// only between iz and ja.
        /// </summary>
        public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition je() {
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", ((object)(33555436))), System.IntPtr.Zero, (System.IntPtr)((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.abj)));
        }
        
        /// <summary>
        /// Shared, with no imports and exports from abk. IntPtr.Zero cannot equal a real method's
        /// address, so the import slot can be told apart from a supplied function.
        /// </summary>
        public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition jf() {
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", ((object)(33555437))), System.IntPtr.Zero, (System.IntPtr)((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.abk)));
        }
        
        /// <summary>
        /// Shared, with no imports and exports from abl. Its PartType skips from jf's 33555437 to
        /// 33555439, which keeps the increasing order.
        /// </summary>
        public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition jg() {
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", ((object)(33555439))), System.IntPtr.Zero, (System.IntPtr)((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.abl)));
        }
        
        /// <summary>
        /// Uses PartType-only metadata with no imports and exports from abm. With no policy, MEF's
        /// default of CreationPolicy.Any applies to this part, as it does for it.
        /// </summary>
        public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition jh() {
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", ((object)(33555440))), System.IntPtr.Zero, (System.IntPtr)((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.abm)));
        }
        
        /// <summary>
        /// NonShared, with imports from amh and exports from abn. This is the last part in the file
        /// that has a NonShared policy.
        /// </summary>
        public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition ji() {
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared), "PartType", ((object)(33555444))), (System.IntPtr)((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.amh)), (System.IntPtr)((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.abn)));
        }
        
        /// <summary>
        /// Uses PartType-only metadata with no imports and exports from abo. This starts four
        /// methods in a row, jj to jm, that share this shape and differ only in PartType and export
        /// method.
        /// </summary>
        public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition jj() {
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", ((object)(33555446))), System.IntPtr.Zero, (System.IntPtr)((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.abo)));
        }
        
        /// <summary>
        /// Uses PartType-only metadata with no imports and exports from abp. Its PartType,
        /// 33555449, is three above jj's.
        /// </summary>
        public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition jk() {
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", ((object)(33555449))), System.IntPtr.Zero, (System.IntPtr)((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.abp)));
        }
        
        /// <summary>
        /// Uses PartType-only metadata with no imports and exports from abq. Its PartType,
        /// 33555450, follows jk's directly.
        /// </summary>
        public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition jl() {
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", ((object)(33555450))), System.IntPtr.Zero, (System.IntPtr)((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.abq)));
        }
        
        /// <summary>
        /// Uses PartType-only metadata with no imports and exports from abr. This closes the
        /// four-method run that began at jj.
        /// </summary>
        public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition jm() {
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", ((object)(33555451))), System.IntPtr.Zero, (System.IntPtr)((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.abr)));
        }
        
        /// <summary>
        /// Shared, with no imports and exports from abs. Its metadata matches jo's, so these two
        /// parts differ only in PartType and export method.
        /// </summary>
        public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition jn() {
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", ((object)(33555453))), System.IntPtr.Zero, (System.IntPtr)((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.abs)));
        }
        
        /// <summary>
        /// Shared, with no imports and exports from abt. Its PartType, 33555454, is one above jn's.
        /// </summary>
        public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition jo() {
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", ((object)(33555454))), System.IntPtr.Zero, (System.IntPtr)((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.abt)));
        }
        
        /// <summary>
        /// Shared, with imports from ami and exports from abu. This is the last part here that has
        /// a creation policy.
        /// </summary>
        public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition jp() {
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "PartType", ((object)(33555456))), (System.IntPtr)((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.ami)), (System.IntPtr)((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.abu)));
        }
        
        /// <summary>
        /// Uses PartType-only metadata with imports from amj and exports from abv. It holds the
        /// largest PartType in the file, 33555460, and the last names in both the import and export
        /// sequences.
        /// </summary>
        public static unsafe System.ComponentModel.Composition.Primitives.ComposablePartDefinition jq() {
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", ((object)(33555460))), (System.IntPtr)((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition>>)(&ImportsDefinitions0.amj)), (System.IntPtr)((delegate*<System.ComponentModel.Composition.Primitives.ComposablePartDefinition, System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition>>)(&ExportsDefinitions0.abv)));
        }
    }
}

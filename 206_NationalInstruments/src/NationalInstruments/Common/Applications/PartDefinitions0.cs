/*
 * Supplies static factory methods that each build one MEF ComposablePartDefinition through
 * CachingStub0.CreatePartDefinition. Each call passes three arguments: a metadata argument built
 * from key/value pairs by StandardDictionaryGeneratorStub, a function pointer to an
 * import-producing static method in ImportsDefinitions0 (or IntPtr.Zero in its place), and a
 * function pointer to an export-producing static method in ExportsDefinitions0. The methods keep
 * no state and never call one another, so nothing here fixes the order in which they are called.
 * Every metadata argument carries a PartType integer, and those integers are all distinct and rise
 * in the order the methods appear. Some definitions add a nested Metadata entry holding a creation
 * policy, an export identifier or a RootContainer key.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;
#pragma warning disable 1591
namespace   NationalInstruments.Common.Applications
{
    public static partial class PartDefinitions0
    {
        /// <summary>
        /// Shows the simplest full form: the metadata holds only PartType, and both pointer
        /// arguments are filled. The b overload is always called here with one key and one value,
        /// while c is called with two pairs. hn, ic, ie, ih, ii, ij, il, jc, je, jf and jl all use
        /// this same plain-PartType-with-imports form.
        /// </summary>
        public static unsafe ComposablePartDefinition hn()
        {
            // The delegate* types fix the exact signature of each target, taking the
            // ComposablePartDefinition and returning the import or export sequence, so pointing at
            // a method with any other signature fails to compile. Casting the addresses to nint
            // passes them on as native-sized integers, which is why each method is marked unsafe.
            // No import or export list is built in this method; only the addresses are handed
            // over.
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b(@"PartType", 33556789), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.abu, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ud);
        }
        /// <summary>
        /// Starts the shape with a nested Metadata entry. The outer c call pairs Metadata with
        /// PartType, and the inner c call supplies the MEF creation-policy key set to Shared
        /// together with an ExportIdentifier of ProductLevel:Elemental.
        /// </summary>
        public static unsafe ComposablePartDefinition ho()
        {
            // IntPtr.Zero fills the imports position where no ImportsDefinitions0 method is given.
            // An exports pointer is still passed, as it is in every method of this class.
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c(@"Metadata", StandardDictionaryGeneratorStub.c(@"System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared, @"ExportIdentifier", @"ProductLevel:Elemental"), @"PartType", 33556795), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ue);
        }
        /// <summary>
        /// Has the same metadata shape as ho; only the PartType value (33556800 rather than
        /// 33556795) and the exports method uf differ.
        /// </summary>
        public static unsafe ComposablePartDefinition hp()
        {
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c(@"Metadata", StandardDictionaryGeneratorStub.c(@"System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared, @"ExportIdentifier", @"ProductLevel:Elemental"), @"PartType", 33556800), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.uf);
        }
        /// <summary>
        /// Is the third of the ProductLevel:Elemental definitions; its PartType of 33556801 sits
        /// one above hp's 33556800.
        /// </summary>
        public static unsafe ComposablePartDefinition hq()
        {
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c(@"Metadata", StandardDictionaryGeneratorStub.c(@"System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared, @"ExportIdentifier", @"ProductLevel:Elemental"), @"PartType", 33556801), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ug);
        }
        /// <summary>
        /// Uses plain PartType metadata with no imports pointer. hr, hs, ht, hu, hv, hy, ib, ik,
        /// im, io, ip, ir, it, iu, iv, iw, ix and iy all follow this pattern and change only the
        /// number and the exports method.
        /// </summary>
        public static unsafe ComposablePartDefinition hr()
        {
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b(@"PartType", 33556806), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.uh);
        }
        public static unsafe ComposablePartDefinition hs()
        {
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b(@"PartType", 33556812), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ui);
        }
        public static unsafe ComposablePartDefinition ht()
        {
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b(@"PartType", 33556814), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.uj);
        }
        public static unsafe ComposablePartDefinition hu()
        {
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b(@"PartType", 33556815), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.uk);
        }
        public static unsafe ComposablePartDefinition hv()
        {
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b(@"PartType", 33556817), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ul);
        }
        /// <summary>
        /// Is the last of the four ProductLevel:Elemental definitions (ho, hp, hq and hw). All four
        /// are Shared, all four pass IntPtr.Zero for imports, and hw's PartType is 33556824.
        /// </summary>
        public static unsafe ComposablePartDefinition hw()
        {
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c(@"Metadata", StandardDictionaryGeneratorStub.c(@"System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared, @"ExportIdentifier", @"ProductLevel:Elemental"), @"PartType", 33556824), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.um);
        }
        /// <summary>
        /// Its nested Metadata, built with b, holds only an ExportIdentifier given as a GUID-form
        /// string, so no creation-policy key is set for this part. It also passes an imports
        /// pointer, abv.
        /// </summary>
        public static unsafe ComposablePartDefinition hx()
        {
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c(@"Metadata", StandardDictionaryGeneratorStub.b(@"ExportIdentifier", @"{E24ADA75-3AF0-49c4-957E-016DCAD0EC88}"), @"PartType", 33556844), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.abv, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.un);
        }
        public static unsafe ComposablePartDefinition hy()
        {
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b(@"PartType", 33556850), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.uo);
        }
        /// <summary>
        /// Adds a RootContainer key beside the Shared creation policy inside the nested Metadata
        /// and passes no imports pointer. ja carries the same nested pair but does supply an
        /// imports method.
        /// </summary>
        public static unsafe ComposablePartDefinition hz()
        {
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c(@"Metadata", StandardDictionaryGeneratorStub.c(@"System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared, @"RootContainer", @""), @"PartType", 33556864), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.up);
        }
        /// <summary>
        /// Its nested Metadata, built with b, holds only the MEF creation-policy key set to Shared,
        /// under which a container keeps a single instance for all of its importers. ia, id, ig,
        /// iq, iz, jd, ji and jk all share this shape.
        /// </summary>
        public static unsafe ComposablePartDefinition ia()
        {
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c(@"Metadata", StandardDictionaryGeneratorStub.b(@"System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), @"PartType", 33556870), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.abw, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.uq);
        }
        public static unsafe ComposablePartDefinition ib()
        {
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b(@"PartType", 33556871), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ur);
        }
        public static unsafe ComposablePartDefinition ic()
        {
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b(@"PartType", 33556874), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.abx, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.us);
        }
        /// <summary>
        /// Is Shared like its neighbours ia and ig but, unlike them, passes IntPtr.Zero instead of
        /// an imports pointer.
        /// </summary>
        public static unsafe ComposablePartDefinition id()
        {
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c(@"Metadata", StandardDictionaryGeneratorStub.b(@"System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), @"PartType", 33556915), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ut);
        }
        public static unsafe ComposablePartDefinition ie()
        {
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b(@"PartType", 33556920), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.aby, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.uu);
        }
        public static unsafe ComposablePartDefinition ig()
        {
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c(@"Metadata", StandardDictionaryGeneratorStub.b(@"System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), @"PartType", 33556952), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.abz, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.uv);
        }
        public static unsafe ComposablePartDefinition ih()
        {
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b(@"PartType", 33556954), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.aca, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.uw);
        }
        public static unsafe ComposablePartDefinition ii()
        {
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b(@"PartType", 33556968), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.acb, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ux);
        }
        public static unsafe ComposablePartDefinition ij()
        {
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b(@"PartType", 33556982), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.acc, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.uy);
        }
        public static unsafe ComposablePartDefinition ik()
        {
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b(@"PartType", 33556984), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.uz);
        }
        public static unsafe ComposablePartDefinition il()
        {
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b(@"PartType", 33556989), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.acd, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.va);
        }
        /// <summary>
        /// Starts a run of consecutive PartType values: im, io, ip, iq and ir use 33556992 through
        /// 33556996, rising by one each time. Only iq in that run adds Shared metadata and an
        /// imports pointer.
        /// </summary>
        public static unsafe ComposablePartDefinition im()
        {
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b(@"PartType", 33556992), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.vb);
        }
        public static unsafe ComposablePartDefinition io()
        {
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b(@"PartType", 33556993), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.vc);
        }
        public static unsafe ComposablePartDefinition ip()
        {
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b(@"PartType", 33556994), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.vd);
        }
        /// <summary>
        /// Among the Shared definitions with an imports pointer, its metadata shape matches ia
        /// exactly; only the number 33556995 and the methods ace and ve differ.
        /// </summary>
        public static unsafe ComposablePartDefinition iq()
        {
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c(@"Metadata", StandardDictionaryGeneratorStub.b(@"System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), @"PartType", 33556995), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.ace, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ve);
        }
        public static unsafe ComposablePartDefinition ir()
        {
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b(@"PartType", 33556996), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.vf);
        }
        public static unsafe ComposablePartDefinition it()
        {
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b(@"PartType", 33556998), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.vg);
        }
        public static unsafe ComposablePartDefinition iu()
        {
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b(@"PartType", 33557001), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.vh);
        }
        public static unsafe ComposablePartDefinition iv()
        {
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b(@"PartType", 33557003), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.vi);
        }
        public static unsafe ComposablePartDefinition iw()
        {
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b(@"PartType", 33557006), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.vj);
        }
        public static unsafe ComposablePartDefinition ix()
        {
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b(@"PartType", 33557007), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.vk);
        }
        public static unsafe ComposablePartDefinition iy()
        {
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b(@"PartType", 33557008), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.vl);
        }
        /// <summary>
        /// Is Shared with imports from acf. Its PartType of 33557022 follows a short run (iw, ix
        /// and iy, at 33557006 to 33557008) of definitions that have no imports pointer.
        /// </summary>
        public static unsafe ComposablePartDefinition iz()
        {
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c(@"Metadata", StandardDictionaryGeneratorStub.b(@"System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), @"PartType", 33557022), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.acf, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.vm);
        }
        /// <summary>
        /// Combines the Shared plus RootContainer nested pair with an imports pointer (acg); no
        /// other method in this class does so.
        /// </summary>
        public static unsafe ComposablePartDefinition ja()
        {
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c(@"Metadata", StandardDictionaryGeneratorStub.c(@"System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared, @"RootContainer", @""), @"PartType", 33557031), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.acg, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.vn);
        }
        /// <summary>
        /// Its outer c call does not nest a Metadata entry; the second top-level pair is
        /// IsDisposalRequired set to true, placed beside PartType. No other method here sets that
        /// key.
        /// </summary>
        public static unsafe ComposablePartDefinition jb()
        {
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c(@"PartType", 33557046, @"IsDisposalRequired", true), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.ach, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.vo);
        }
        public static unsafe ComposablePartDefinition jc()
        {
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b(@"PartType", 33557047), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.aci, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.vp);
        }
        /// <summary>
        /// From jd onward, exports come from ExportsDefinitions0 members named
        /// GeneratedComposablePart0 through GeneratedComposablePart8, numbered in the order the
        /// methods appear here. The calling pattern is unchanged.
        /// </summary>
        public static unsafe ComposablePartDefinition jd()
        {
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c(@"Metadata", StandardDictionaryGeneratorStub.b(@"System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), @"PartType", 33557053), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.acj, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.GeneratedComposablePart0);
        }
        public static unsafe ComposablePartDefinition je()
        {
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b(@"PartType", 33557056), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.ack, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.GeneratedComposablePart1);
        }
        public static unsafe ComposablePartDefinition jf()
        {
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b(@"PartType", 33557065), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.acl, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.GeneratedComposablePart2);
        }
        /// <summary>
        /// Is the only definition in this class marked NonShared, the MEF policy under which each
        /// request gets a new instance rather than one kept per container. It also passes
        /// IntPtr.Zero for imports.
        /// </summary>
        public static unsafe ComposablePartDefinition jg()
        {
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c(@"Metadata", StandardDictionaryGeneratorStub.b(@"System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared), @"PartType", 33557066), IntPtr.Zero, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.GeneratedComposablePart3);
        }
        /// <summary>
        /// Its nested Metadata holds only the RootContainer key, with no creation-policy key,
        /// unlike hz and ja, which pair it with Shared.
        /// </summary>
        public static unsafe ComposablePartDefinition jh()
        {
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c(@"Metadata", StandardDictionaryGeneratorStub.b(@"RootContainer", @""), @"PartType", 33557072), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.acm, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.GeneratedComposablePart4);
        }
        public static unsafe ComposablePartDefinition ji()
        {
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c(@"Metadata", StandardDictionaryGeneratorStub.b(@"System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), @"PartType", 33557073), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.acn, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.GeneratedComposablePart5);
        }
        /// <summary>
        /// Holds the second GUID-form ExportIdentifier in this class, again as the sole nested pair
        /// and, as in hx, together with an imports pointer.
        /// </summary>
        public static unsafe ComposablePartDefinition jj()
        {
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c(@"Metadata", StandardDictionaryGeneratorStub.b(@"ExportIdentifier", @"{7B498882-3276-4C51-A84A-D835178F080B}"), @"PartType", 33557074), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.aco, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.GeneratedComposablePart6);
        }
        public static unsafe ComposablePartDefinition jk()
        {
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c(@"Metadata", StandardDictionaryGeneratorStub.b(@"System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), @"PartType", 33557075), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.acp, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.GeneratedComposablePart7);
        }
        /// <summary>
        /// Is the last definition, with the highest PartType in the class at 33557076, one above
        /// jk's 33557075.
        /// </summary>
        public static unsafe ComposablePartDefinition jl()
        {
            return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b(@"PartType", 33557076), (nint)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.acq, (nint)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.GeneratedComposablePart8);
        }
    }
}

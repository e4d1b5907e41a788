/*
 * Supplies static factories that each build one MEF ComposablePartDefinition with a single call to
 * CachingStub0.CreatePartDefinition. Every call passes three arguments. The first is metadata
 * assembled through StandardDictionaryGeneratorStub from string keys and boxed values. The second
 * is a function pointer, cast to IntPtr, to an ImportsDefinitions0 member taking a
 * ComposablePartDefinition and returning IEnumerable<ImportDefinition>; some parts pass
 * IntPtr.Zero here instead. The third is a matching pointer to an ExportsDefinitions0 member
 * returning IEnumerable<ExportDefinition>. The methods share no state and need no call order;
 * parts differ only in their metadata keys and whether an imports pointer is passed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;
using System.ComponentModel.Composition.ReflectionModel;
using System.ComponentModel.Composition.Hosting;
using System.Diagnostics.CodeAnalysis;
using System.Security;

namespace NationalInstruments.Search.Plugins
{
    /// <summary>
    /// Holds no fields, so each factory stands on its own. In every method the boxed "PartType"
    /// value equals the part index written after the method name, so change the two together. Keys
    /// placed inside the nested "Metadata" value (creation policy, ExportIdentifier, RootContainer,
    /// CodeReadiness) are kept apart from "PartType" and "IsDisposalRequired", which always sit at
    /// the outer level.
    /// </summary>
    public static class PartDefinitions0
    {
        /// <summary>
        /// The simplest shape: the metadata is only the PartType pair with no nested Metadata
        /// entry, and both an imports pointer (ci) and an exports pointer (aw) are passed.
        /// </summary>
        public static unsafe ComposablePartDefinition E1/* Part index: 33554436 */()
        {
            // Taking &ImportsDefinitions0.ci checks that method against the delegate* signature at
            // this line, but the IntPtr cast then drops the type, so whatever reads the pointer
            // must call it through exactly that signature. Changing the target's parameter or
            // return type stops this line from compiling.
            return CachingStub0.CreatePartDefinition(
                StandardDictionaryGeneratorStub.b("PartType", (object)33554436),
                (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.ci),
                (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.aw)
            );
        }
        /// <summary>
        /// Adds a nested Metadata entry whose value holds the standard MEF creation-policy key set
        /// to NonShared, which MEF reads as a new instance for each request. PartType sits beside
        /// Metadata at the outer level, not inside it.
        /// </summary>
        public static unsafe ComposablePartDefinition F1/* Part index: 33554437 */()
        {
            // The inner call takes one key/value pair and the outer call takes two. Across this
            // file b is always given one pair, c two and d three, so adding an entry means moving
            // to the call that takes one more pair.
            return CachingStub0.CreatePartDefinition(
                StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.NonShared), "PartType", (object)33554437),
                (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.cj),
                (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ax)
            );
        }
        /// <summary>
        /// Same shape as F1 but with CreationPolicy.Shared, which MEF reads as one instance reused
        /// within a container. Imports ck and exports ay.
        /// </summary>
        public static unsafe ComposablePartDefinition P1/* Part index: 33554444 */()
        {
            return CachingStub0.CreatePartDefinition(
                StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33554444),
                (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.ck),
                (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ay)
            );
        }
        /// <summary>
        /// Metadata shaped exactly like P1 (Shared policy plus PartType). Only the index and the
        /// cl/az pointers differ.
        /// </summary>
        public static unsafe ComposablePartDefinition V1/* Part index: 33554445 */()
        {
            return CachingStub0.CreatePartDefinition(
                StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33554445),
                (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.cl),
                (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.az)
            );
        }
        /// <summary>
        /// PartType-only metadata like E1, with no nested Metadata entry, paired with imports cm
        /// and exports ba.
        /// </summary>
        public static unsafe ComposablePartDefinition W1/* Part index: 33554446 */()
        {
            return CachingStub0.CreatePartDefinition(
                StandardDictionaryGeneratorStub.b("PartType", (object)33554446),
                (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.cm),
                (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ba)
            );
        }
        /// <summary>
        /// The nested Metadata holds only an ExportIdentifier string and no creation-policy key, so
        /// this metadata states no policy of its own.
        /// </summary>
        public static unsafe ComposablePartDefinition X1/* Part index: 33554447 */()
        {
            return CachingStub0.CreatePartDefinition(
                StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "{BB312989-107B-4CAD-8279-FB1AC7E5D335}"), "PartType", (object)33554447),
                (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.cn),
                (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.bb)
            );
        }
        /// <summary>
        /// Passes IntPtr.Zero where other parts pass an imports pointer. The nested Metadata holds
        /// two pairs: Shared policy and an ExportIdentifier that L1 repeats.
        /// </summary>
        public static unsafe ComposablePartDefinition Q1/* Part index: 33554452 */()
        {
            return CachingStub0.CreatePartDefinition(
                StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.c("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared, "ExportIdentifier", "{BD98865F-575A-4B50-8B54-25B295E1AC12}"), "PartType", (object)33554452),
                IntPtr.Zero,
                (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.bc)
            );
        }
        /// <summary>
        /// Carries the same ExportIdentifier as Q1 but with NonShared policy. It also adds
        /// IsDisposalRequired set to a boxed true at the outer level, so the outer call takes three
        /// pairs: Metadata, PartType and IsDisposalRequired.
        /// </summary>
        public static unsafe ComposablePartDefinition L1/* Part index: 33554453 */()
        {
            return CachingStub0.CreatePartDefinition(
                StandardDictionaryGeneratorStub.d("Metadata", StandardDictionaryGeneratorStub.c("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.NonShared, "ExportIdentifier", "{BD98865F-575A-4B50-8B54-25B295E1AC12}"), "PartType", (object)33554453, "IsDisposalRequired", (object)true),
                (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.co),
                (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.bd)
            );
        }
        /// <summary>
        /// NonShared with IsDisposalRequired true and no identifier. The nested Metadata holds one
        /// pair and the outer call three.
        /// </summary>
        public static unsafe ComposablePartDefinition M1/* Part index: 33554454 */()
        {
            return CachingStub0.CreatePartDefinition(
                StandardDictionaryGeneratorStub.d("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.NonShared), "PartType", (object)33554454, "IsDisposalRequired", (object)true),
                (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.cp),
                (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.be)
            );
        }
        /// <summary>
        /// A Shared part whose ExportIdentifier is repeated by the NonShared N1. This is the same
        /// Shared/NonShared pairing on one identifier seen in Q1 and L1.
        /// </summary>
        public static unsafe ComposablePartDefinition R1/* Part index: 33554455 */()
        {
            return CachingStub0.CreatePartDefinition(
                StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.c("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared, "ExportIdentifier", "{CC0D4699-AB97-4592-9B11-1A9AFE9D8637}"), "PartType", (object)33554455),
                (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.cq),
                (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.bf)
            );
        }
        /// <summary>
        /// The NonShared counterpart of R1, with the same identifier and IsDisposalRequired true.
        /// Editing the identifier here without editing R1 leaves the two parts with different
        /// identifiers.
        /// </summary>
        public static unsafe ComposablePartDefinition N1/* Part index: 33554457 */()
        {
            return CachingStub0.CreatePartDefinition(
                StandardDictionaryGeneratorStub.d("Metadata", StandardDictionaryGeneratorStub.c("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.NonShared, "ExportIdentifier", "{CC0D4699-AB97-4592-9B11-1A9AFE9D8637}"), "PartType", (object)33554457, "IsDisposalRequired", (object)true),
                (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.cr),
                (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.bg)
            );
        }
        /// <summary>
        /// Shared policy only, the same shape as P1, with imports cs and exports bh.
        /// </summary>
        public static unsafe ComposablePartDefinition S1/* Part index: 33554459 */()
        {
            return CachingStub0.CreatePartDefinition(
                StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33554459),
                (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.cs),
                (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.bh)
            );
        }
        /// <summary>
        /// NonShared with disposal required and no identifier, the same metadata shape as M1.
        /// </summary>
        public static unsafe ComposablePartDefinition O1/* Part index: 33554460 */()
        {
            // IsDisposalRequired sits at the outer level beside PartType, so the nested Metadata
            // here holds only the creation-policy pair.
            return CachingStub0.CreatePartDefinition(
                StandardDictionaryGeneratorStub.d("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.NonShared), "PartType", (object)33554460, "IsDisposalRequired", (object)true),
                (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.ct),
                (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.bi)
            );
        }
        /// <summary>
        /// The nested Metadata pairs Shared policy with a RootContainer entry, and IntPtr.Zero is
        /// passed in the imports position. AG1 repeats these two nested pairs.
        /// </summary>
        public static unsafe ComposablePartDefinition Y1/* Part index: 33554463 */()
        {
            return CachingStub0.CreatePartDefinition(
                StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.c("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared, "RootContainer", ""), "PartType", (object)33554463),
                IntPtr.Zero,
                (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.bj)
            );
        }
        /// <summary>
        /// PartType-only metadata with IntPtr.Zero for imports: one pair and one function pointer.
        /// This smallest argument set is shared with AB1, AD1, AE1, AF1, AL1, AP1 and AQ1.
        /// </summary>
        public static unsafe ComposablePartDefinition Z1/* Part index: 33554474 */()
        {
            return CachingStub0.CreatePartDefinition(
                StandardDictionaryGeneratorStub.b("PartType", (object)33554474),
                IntPtr.Zero,
                (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.bk)
            );
        }
        /// <summary>
        /// Shared with its own ExportIdentifier and IntPtr.Zero for imports, the same shape as Q1
        /// but with a different identifier and index.
        /// </summary>
        public static unsafe ComposablePartDefinition AA1/* Part index: 33554476 */()
        {
            return CachingStub0.CreatePartDefinition(
                StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.c("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared, "ExportIdentifier", "{A96D62DB-6E72-4D08-83FA-5C76F2423B58}"), "PartType", (object)33554476),
                IntPtr.Zero,
                (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.bl)
            );
        }
        /// <summary>
        /// The minimal shape of Z1, passing only PartType and the exports pointer bm.
        /// </summary>
        public static unsafe ComposablePartDefinition AB1/* Part index: 33554477 */()
        {
            return CachingStub0.CreatePartDefinition(
                StandardDictionaryGeneratorStub.b("PartType", (object)33554477),
                IntPtr.Zero,
                (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.bm)
            );
        }
        /// <summary>
        /// Shared policy only, with both imports cu and exports bn passed.
        /// </summary>
        public static unsafe ComposablePartDefinition AC1/* Part index: 33554480 */()
        {
            return CachingStub0.CreatePartDefinition(
                StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33554480),
                (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.cu),
                (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.bn)
            );
        }
        /// <summary>
        /// The minimal shape: PartType alone, IntPtr.Zero for imports, exports bo.
        /// </summary>
        public static unsafe ComposablePartDefinition AD1/* Part index: 33554506 */()
        {
            return CachingStub0.CreatePartDefinition(
                StandardDictionaryGeneratorStub.b("PartType", (object)33554506),
                IntPtr.Zero,
                (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.bo)
            );
        }
        /// <summary>
        /// The minimal shape again, with PartType 33554510 and exports bp.
        /// </summary>
        public static unsafe ComposablePartDefinition AE1/* Part index: 33554510 */()
        {
            return CachingStub0.CreatePartDefinition(
                StandardDictionaryGeneratorStub.b("PartType", (object)33554510),
                IntPtr.Zero,
                (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.bp)
            );
        }
        /// <summary>
        /// The minimal shape, with PartType 33554520 and exports bq.
        /// </summary>
        public static unsafe ComposablePartDefinition AF1/* Part index: 33554520 */()
        {
            return CachingStub0.CreatePartDefinition(
                StandardDictionaryGeneratorStub.b("PartType", (object)33554520),
                IntPtr.Zero,
                (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.bq)
            );
        }
        /// <summary>
        /// The only part here with IsDisposalRequired true under Shared policy; the other four with
        /// that entry are NonShared. It carries RootContainer like Y1, and passes IntPtr.Zero for
        /// imports.
        /// </summary>
        public static unsafe ComposablePartDefinition AG1/* Part index: 33554523 */()
        {
            return CachingStub0.CreatePartDefinition(
                StandardDictionaryGeneratorStub.d("Metadata", StandardDictionaryGeneratorStub.c("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared, "RootContainer", ""), "PartType", (object)33554523, "IsDisposalRequired", (object)true),
                IntPtr.Zero,
                (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.br)
            );
        }
        /// <summary>
        /// NonShared policy with an ExportIdentifier no other part here uses. Unlike L1 and N1 it
        /// has no IsDisposalRequired entry, so its outer call takes two pairs.
        /// </summary>
        public static unsafe ComposablePartDefinition AH1/* Part index: 33554524 */()
        {
            return CachingStub0.CreatePartDefinition(
                StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.c("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.NonShared, "ExportIdentifier", "{CF9EEAA2-1FB2-4820-9443-BB07522AD13E}"), "PartType", (object)33554524),
                (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.cv),
                (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.bs)
            );
        }
        /// <summary>
        /// An identifier with no creation policy, like X1.
        /// </summary>
        public static unsafe ComposablePartDefinition AI1/* Part index: 33554529 */()
        {
            // Unlike Q1 and AA1, which also carry identifiers, this part passes an imports pointer
            // (cw) rather than IntPtr.Zero.
            return CachingStub0.CreatePartDefinition(
                StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("ExportIdentifier", "{414FAEA1-AAEE-47A8-95E9-9DA17D6D29C2}"), "PartType", (object)33554529),
                (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.cw),
                (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.bt)
            );
        }
        /// <summary>
        /// Shared policy only, with imports cx and exports bu.
        /// </summary>
        public static unsafe ComposablePartDefinition T1/* Part index: 33554534 */()
        {
            return CachingStub0.CreatePartDefinition(
                StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33554534),
                (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.cx),
                (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.bu)
            );
        }
        /// <summary>
        /// Shared policy only, shaped like T1, with imports cy and exports bv.
        /// </summary>
        public static unsafe ComposablePartDefinition U1/* Part index: 33554535 */()
        {
            return CachingStub0.CreatePartDefinition(
                StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33554535),
                (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.cy),
                (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.bv)
            );
        }
        /// <summary>
        /// The minimal shape, with PartType 33554538, IntPtr.Zero for imports and exports bw.
        /// </summary>
        public static unsafe ComposablePartDefinition AL1/* Part index: 33554538 */()
        {
            return CachingStub0.CreatePartDefinition(
                StandardDictionaryGeneratorStub.b("PartType", (object)33554538),
                IntPtr.Zero,
                (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.bw)
            );
        }
        /// <summary>
        /// PartType-only metadata like E1 and W1, with both imports cz and exports bx passed.
        /// </summary>
        public static unsafe ComposablePartDefinition G1/* Part index: 33554539 */()
        {
            return CachingStub0.CreatePartDefinition(
                StandardDictionaryGeneratorStub.b("PartType", (object)33554539),
                (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.cz),
                (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.bx)
            );
        }
        /// <summary>
        /// Shared policy only, with imports da and exports bz.
        /// </summary>
        public static unsafe ComposablePartDefinition AM1/* Part index: 33554540 */()
        {
            return CachingStub0.CreatePartDefinition(
                StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "PartType", (object)33554540),
                (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.da),
                (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.bz)
            );
        }
        /// <summary>
        /// PartType-only metadata with both pointers passed (imports db, exports ca).
        /// </summary>
        public static unsafe ComposablePartDefinition AN1/* Part index: 33554548 */()
        {
            return CachingStub0.CreatePartDefinition(
                StandardDictionaryGeneratorStub.b("PartType", (object)33554548),
                (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.db),
                (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ca)
            );
        }
        /// <summary>
        /// PartType-only metadata with imports dc and exports cb.
        /// </summary>
        public static unsafe ComposablePartDefinition AO1/* Part index: 33554550 */()
        {
            return CachingStub0.CreatePartDefinition(
                StandardDictionaryGeneratorStub.b("PartType", (object)33554550),
                (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.dc),
                (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.cb)
            );
        }
        /// <summary>
        /// PartType-only metadata with imports dd and exports cc.
        /// </summary>
        public static unsafe ComposablePartDefinition H1/* Part index: 33554554 */()
        {
            return CachingStub0.CreatePartDefinition(
                StandardDictionaryGeneratorStub.b("PartType", (object)33554554),
                (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.dd),
                (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.cc)
            );
        }
        /// <summary>
        /// The nested Metadata holds a CodeReadiness value of
        /// NationalInstruments.Core.CodeReadiness.Release, boxed like the other values, and no
        /// creation-policy key.
        /// </summary>
        public static unsafe ComposablePartDefinition I1/* Part index: 33554555 */()
        {
            return CachingStub0.CreatePartDefinition(
                StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("CodeReadiness", (object)NationalInstruments.Core.CodeReadiness.Release), "PartType", (object)33554555),
                (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.de),
                (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.cd)
            );
        }
        /// <summary>
        /// PartType-only metadata with imports df and exports ce.
        /// </summary>
        public static unsafe ComposablePartDefinition J1/* Part index: 33554557 */()
        {
            return CachingStub0.CreatePartDefinition(
                StandardDictionaryGeneratorStub.b("PartType", (object)33554557),
                (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.df),
                (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ce)
            );
        }
        /// <summary>
        /// Same "CodeReadiness" metadata as I1.
        /// </summary>
        public static unsafe ComposablePartDefinition K1/* Part index: 33554558 */()
        {
            // Like I1, it sets no creation policy, so its nested Metadata holds the CodeReadiness
            // pair alone. Its pointers are dg and cf.
            return CachingStub0.CreatePartDefinition(
                StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("CodeReadiness", (object)NationalInstruments.Core.CodeReadiness.Release), "PartType", (object)33554558),
                (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.dg),
                (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.cf)
            );
        }
        /// <summary>
        /// The minimal shape, with PartType 33554559 and exports cg.
        /// </summary>
        public static unsafe ComposablePartDefinition AP1/* Part index: 33554559 */()
        {
            return CachingStub0.CreatePartDefinition(
                StandardDictionaryGeneratorStub.b("PartType", (object)33554559),
                IntPtr.Zero,
                (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.cg)
            );
        }
        /// <summary>
        /// The minimal shape, with PartType 33554560, IntPtr.Zero for imports and exports ch.
        /// </summary>
        public static unsafe ComposablePartDefinition AQ1/* Part index: 33554560 */()
        {
            return CachingStub0.CreatePartDefinition(
                StandardDictionaryGeneratorStub.b("PartType", (object)33554560),
                IntPtr.Zero,
                (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ch)
            );
        }
    }
}

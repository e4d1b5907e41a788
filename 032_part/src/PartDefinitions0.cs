/*
 * Builds MEF ComposablePartDefinition objects, one per static factory method, for a set of
 * compiler part types, each produced by one call to CachingStub0.CreatePartDefinition. The first
 * argument describes the part: either a lone PartType pair, or a Metadata pair followed by a
 * PartType pair when the part also carries metadata such as a creation policy. The second argument
 * is the address of a static method mapping the definition to its ImportDefinitions, or
 * IntPtr.Zero where no import method is supplied. The third is the address of a method mapping it
 * to its ExportDefinitions. The factories keep no fields and share no state here, so nothing in
 * this class depends on the order in which they are called.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;
using System.Reflection;

#pragma warning disable 169
#pragma warning disable 414
#pragma warning disable 649
#pragma warning disable 1591
#pragma warning disable 1592

public static class PartDefinitions0
{
    // Part Definition Factory Methods
    public static unsafe ComposablePartDefinition k()
    {
        // Definition for PartType : NationalInstruments.Compiler.de.DfirRoot+<GetSemanticModelAsync>d__118
        return CachingStub0.CreatePartDefinition(
                StandardDictionaryGeneratorStub.b(
                       "PartType",
                       typeof(global::NationalInstruments.Compiler.de.DfirRoot).GetNestedType("<GetSemanticModelAsync>d__118", BindingFlags.NonPublic)),
                (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.cc,
                (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.at);
    }
    
    /// <summary>
    /// The metadata holds an ExportIdentifier whose value is a braced GUID written as a plain
    /// string, not a System.Guid. The compiler therefore checks neither its format nor its
    /// uniqueness, and editing the literal changes the identifier silently. The part type itself is
    /// referenced with typeof, so renaming that type breaks compilation. IntPtr.Zero fills the
    /// import slot, so only an export method pointer is supplied for this part.
    /// </summary>
    public static unsafe ComposablePartDefinition l()
    {
        // Definition for Metadata : ExportIdentifier : {AD56B4F8-C5F8-493C-B2DF-B9EC3942946F}; PartType : NationalInstruments.Compiler.de.DfirRootFolderExport
        return CachingStub0.CreatePartDefinition(
                StandardDictionaryGeneratorStub.c(
                       "Metadata",
                       StandardDictionaryGeneratorStub.b(
                              "ExportIdentifier",
                              "{AD56B4F8-C5F8-493C-B2DF-B9EC3942946F}"),
                       "PartType",
                       typeof(global::NationalInstruments.Compiler.de.DfirRootFolderExport)),
                IntPtr.Zero,
                (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.au);
    }
    
    /// <summary>
    /// This is the simplest shape in the class: the description is a single PartType pair, the
    /// import slot is IntPtr.Zero, and only the export method address is given. No creation policy
    /// metadata is attached, unlike the factories that add a Metadata pair.
    /// </summary>
    public static unsafe ComposablePartDefinition m()
    {
        // Definition for PartType : NationalInstruments.Compiler.de.SemaModuleExport
        return CachingStub0.CreatePartDefinition(
                StandardDictionaryGeneratorStub.b(
                       "PartType",
                       typeof(global::NationalInstruments.Compiler.de.SemaModuleExport)),
                IntPtr.Zero,
                (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.av);
    }
    
    /// <summary>
    /// This factory has the same single-pair shape as m, with no metadata and no import pointer.
    /// The part type and the export method it points to are its only distinguishing values.
    /// </summary>
    public static unsafe ComposablePartDefinition n()
    {
        // Definition for PartType : NationalInstruments.Compiler.de.SemaWellKnownConstructsExport
        return CachingStub0.CreatePartDefinition(
                StandardDictionaryGeneratorStub.b(
                       "PartType",
                       typeof(global::NationalInstruments.Compiler.de.SemaWellKnownConstructsExport)),
                IntPtr.Zero,
                (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.aw);
    }
    
    /// <summary>
    /// This factory follows the single PartType pattern with IntPtr.Zero for imports. The type is
    /// named through the global:: alias so that a same-named namespace or type nearer in scope
    /// cannot capture the lookup.
    /// </summary>
    public static unsafe ComposablePartDefinition o()
    {
        // Definition for PartType : NationalInstruments.Compiler.de.CompositeSemanticInterfaceExport
        return CachingStub0.CreatePartDefinition(
                StandardDictionaryGeneratorStub.b(
                       "PartType",
                       typeof(global::NationalInstruments.Compiler.de.CompositeSemanticInterfaceExport)),
                IntPtr.Zero,
                (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ax);
    }
    
    /// <summary>
    /// This factory uses the single PartType pair with an export pointer only. Adding imports to
    /// this part means replacing IntPtr.Zero with the address of a method of type
    /// delegate*&lt;ComposablePartDefinition, IEnumerable&lt;ImportDefinition&gt;&gt;.
    /// </summary>
    public static unsafe ComposablePartDefinition p()
    {
        // Definition for PartType : NationalInstruments.Compiler.de.FunctionPrototypeExport
        return CachingStub0.CreatePartDefinition(
                StandardDictionaryGeneratorStub.b(
                       "PartType",
                       typeof(global::NationalInstruments.Compiler.de.FunctionPrototypeExport)),
                IntPtr.Zero,
                (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ay);
    }
    
    /// <summary>
    /// This factory follows the same shape as the other metadata-free parts: one PartType pair, no
    /// import pointer and its own export method.
    /// </summary>
    public static unsafe ComposablePartDefinition q()
    {
        // Definition for PartType : NationalInstruments.Compiler.de.CompilerEvents
        return CachingStub0.CreatePartDefinition(
                StandardDictionaryGeneratorStub.b(
                       "PartType",
                       typeof(global::NationalInstruments.Compiler.de.CompilerEvents)),
                IntPtr.Zero,
                (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.az);
    }
    
    /// <summary>
    /// This factory uses the single PartType pair with an export pointer only. No metadata pair is
    /// built, so no creation policy entry is given for this part.
    /// </summary>
    public static unsafe ComposablePartDefinition r()
    {
        // Definition for PartType : NationalInstruments.Compiler.de.LVParseExport
        return CachingStub0.CreatePartDefinition(
                StandardDictionaryGeneratorStub.b(
                       "PartType",
                       typeof(global::NationalInstruments.Compiler.de.LVParseExport)),
                IntPtr.Zero,
                (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ba);
    }
    
    /// <summary>
    /// This factory has the same single-pair, export-only shape as r; the part type and export
    /// method are the only values that differ.
    /// </summary>
    public static unsafe ComposablePartDefinition s()
    {
        // Definition for PartType : NationalInstruments.Compiler.de.LexExport
        return CachingStub0.CreatePartDefinition(
                StandardDictionaryGeneratorStub.b(
                       "PartType",
                       typeof(global::NationalInstruments.Compiler.de.LexExport)),
                IntPtr.Zero,
                (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.bb);
    }
    
    /// <summary>
    /// This factory follows the PartType-only pattern with IntPtr.Zero in the import slot and a
    /// dedicated export method.
    /// </summary>
    public static unsafe ComposablePartDefinition t()
    {
        // Definition for PartType : NationalInstruments.Compiler.de.SemaResolverExport
        return CachingStub0.CreatePartDefinition(
                StandardDictionaryGeneratorStub.b(
                       "PartType",
                       typeof(global::NationalInstruments.Compiler.de.SemaResolverExport)),
                IntPtr.Zero,
                (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.bc);
    }
    
    /// <summary>
    /// This is the last of a run of metadata-free, import-free factories; the factories after it
    /// begin to supply import pointers and shared creation policy.
    /// </summary>
    public static unsafe ComposablePartDefinition u()
    {
        // Definition for PartType : NationalInstruments.Compiler.de.TypeSystemExport
        return CachingStub0.CreatePartDefinition(
                StandardDictionaryGeneratorStub.b(
                       "PartType",
                       typeof(global::NationalInstruments.Compiler.de.TypeSystemExport)),
                IntPtr.Zero,
                (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.bd);
    }
    
    /// <summary>
    /// The description here uses the two-pair call c: Metadata first, holding the key
    /// "System.ComponentModel.Composition.CreationPolicy" mapped to CreationPolicy.Shared, then
    /// PartType. In MEF, Shared means one instance of the part serves all importers in a container.
    /// The key is a string literal matching the enum's full type name, so a typo in it is not
    /// caught by the compiler. Unlike the factories before it, this one also supplies an import
    /// method address.
    /// </summary>
    public static unsafe ComposablePartDefinition v()
    {
        // Definition for Metadata : System.ComponentModel.Composition.CreationPolicy : Shared; PartType : NationalInstruments.Compiler.de.FactoryService
        return CachingStub0.CreatePartDefinition(
                StandardDictionaryGeneratorStub.c(
                       "Metadata",
                       StandardDictionaryGeneratorStub.b(
                              "System.ComponentModel.Composition.CreationPolicy",
                              CreationPolicy.Shared),
                       "PartType",
                       typeof(global::NationalInstruments.Compiler.de.FactoryService)),
                (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.cd,
                (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.be);
    }
    
    /// <summary>
    /// This factory has the same shape as v: Shared creation policy in the Metadata pair, plus both
    /// an import and an export method address. Keeping the Metadata pair before the PartType pair
    /// matches every other two-pair description in this class.
    /// </summary>
    public static unsafe ComposablePartDefinition w()
    {
        // Definition for Metadata : System.ComponentModel.Composition.CreationPolicy : Shared; PartType : NationalInstruments.Compiler.de.AssertServices
        return CachingStub0.CreatePartDefinition(
                StandardDictionaryGeneratorStub.c(
                       "Metadata",
                       StandardDictionaryGeneratorStub.b(
                              "System.ComponentModel.Composition.CreationPolicy",
                              CreationPolicy.Shared),
                       "PartType",
                       typeof(global::NationalInstruments.Compiler.de.AssertServices)),
                (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.ce,
                (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.bf);
    }
    
    /// <summary>
    /// This factory returns to the single PartType shape with no import pointer. No metadata pair
    /// is built here, so this part is given no creation policy, unlike its neighbours w and y.
    /// </summary>
    public static unsafe ComposablePartDefinition x()
    {
        // Definition for PartType : NationalInstruments.Compiler.de.FormatServices
        return CachingStub0.CreatePartDefinition(
                StandardDictionaryGeneratorStub.b(
                       "PartType",
                       typeof(global::NationalInstruments.Compiler.de.FormatServices)),
                IntPtr.Zero,
                (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.bg);
    }
    
    /// <summary>
    /// This factory uses Shared creation policy metadata and supplies both import and export method
    /// addresses, matching the pattern of v and w.
    /// </summary>
    public static unsafe ComposablePartDefinition y()
    {
        // Definition for Metadata : System.ComponentModel.Composition.CreationPolicy : Shared; PartType : NationalInstruments.Compiler.de.InternalErrorServices
        return CachingStub0.CreatePartDefinition(
                StandardDictionaryGeneratorStub.c(
                       "Metadata",
                       StandardDictionaryGeneratorStub.b(
                              "System.ComponentModel.Composition.CreationPolicy",
                              CreationPolicy.Shared),
                       "PartType",
                       typeof(global::NationalInstruments.Compiler.de.InternalErrorServices)),
                (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.cf,
                (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.bh);
    }
    
    /// <summary>
    /// This factory has the PartType-only description and an export pointer only, with IntPtr.Zero
    /// for imports.
    /// </summary>
    public static unsafe ComposablePartDefinition z()
    {
        // Definition for PartType : NationalInstruments.Compiler.de.MethodTableExport
        return CachingStub0.CreatePartDefinition(
                StandardDictionaryGeneratorStub.b(
                       "PartType",
                       typeof(global::NationalInstruments.Compiler.de.MethodTableExport)),
                IntPtr.Zero,
                (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.bi);
    }
    
    /// <summary>
    /// This is the only factory whose Metadata value is itself built with the two-pair call c,
    /// holding both the creation policy entry (Shared) and a RootContainer entry set to an empty
    /// string. The part type is a public nested type, so typeof with a dotted name reaches it
    /// directly, unlike the reflection lookup in k. No import pointer is supplied. Note that af
    /// passes null, not an empty string, for RootContainer; the header comments show both cases
    /// identically, so go by the code.
    /// </summary>
    public static unsafe ComposablePartDefinition aa()
    {
        // Definition for Metadata : System.ComponentModel.Composition.CreationPolicy : Shared; RootContainer : ; PartType : NationalInstruments.Compiler.ce.PackageToolCompiler+RootContainerPart
        return CachingStub0.CreatePartDefinition(
                StandardDictionaryGeneratorStub.c(
                       "Metadata",
                       StandardDictionaryGeneratorStub.c(
                              "System.ComponentModel.Composition.CreationPolicy",
                              CreationPolicy.Shared,
                              "RootContainer",
                              ""),
                       "PartType",
                       typeof(global::NationalInstruments.Compiler.ce.PackageToolCompiler.RootContainerPart)),
                IntPtr.Zero,
                (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.bj);
    }
    
    /// <summary>
    /// This factory is Shared by metadata and supplies both import and export method addresses. Its
    /// part type sits in the same namespace as the nested type used by aa.
    /// </summary>
    public static unsafe ComposablePartDefinition ab()
    {
        // Definition for Metadata : System.ComponentModel.Composition.CreationPolicy : Shared; PartType : NationalInstruments.Compiler.ce.PackageToolCompilerPart
        return CachingStub0.CreatePartDefinition(
                StandardDictionaryGeneratorStub.c(
                       "Metadata",
                       StandardDictionaryGeneratorStub.b(
                              "System.ComponentModel.Composition.CreationPolicy",
                              CreationPolicy.Shared),
                       "PartType",
                       typeof(global::NationalInstruments.Compiler.ce.PackageToolCompilerPart)),
                (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.cg,
                (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.bk);
    }
    
    /// <summary>
    /// This factory has a lone PartType description, yet it supplies an import method address,
    /// unlike most metadata-free parts. This shows that the import slot is chosen independently of
    /// whether metadata is present.
    /// </summary>
    public static unsafe ComposablePartDefinition ac()
    {
        // Definition for PartType : NationalInstruments.Compiler.ce.LabVIEWCompiler
        return CachingStub0.CreatePartDefinition(
                StandardDictionaryGeneratorStub.b(
                       "PartType",
                       typeof(global::NationalInstruments.Compiler.ce.LabVIEWCompiler)),
                (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.ch,
                (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.bl);
    }
    
    /// <summary>
    /// This factory is Shared by metadata but passes IntPtr.Zero for imports, so a creation policy
    /// entry does not require an import pointer.
    /// </summary>
    public static unsafe ComposablePartDefinition ad()
    {
        // Definition for Metadata : System.ComponentModel.Composition.CreationPolicy : Shared; PartType : NationalInstruments.Compiler.de.DfirNodePasteService
        return CachingStub0.CreatePartDefinition(
                StandardDictionaryGeneratorStub.c(
                       "Metadata",
                       StandardDictionaryGeneratorStub.b(
                              "System.ComponentModel.Composition.CreationPolicy",
                              CreationPolicy.Shared),
                       "PartType",
                       typeof(global::NationalInstruments.Compiler.de.DfirNodePasteService)),
                IntPtr.Zero,
                (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.bm);
    }
    
    /// <summary>
    /// This factory has a PartType-only description with both import and export method addresses,
    /// the same shape as ac.
    /// </summary>
    public static unsafe ComposablePartDefinition ae()
    {
        // Definition for PartType : NationalInstruments.Compiler.ce.RTEquivalenceExport
        return CachingStub0.CreatePartDefinition(
                StandardDictionaryGeneratorStub.b(
                       "PartType",
                       typeof(global::NationalInstruments.Compiler.ce.RTEquivalenceExport)),
                (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.ci,
                (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.bn);
    }
    
    /// <summary>
    /// The Metadata pair holds a single RootContainer entry whose value is null, and there is no
    /// creation policy entry, so no Shared policy is given here. The call is formatted with the
    /// PartType arguments on the same line as the inner call's closing parenthesis. Those arguments
    /// still belong to the outer c call, which receives Metadata, the inner result, PartType and
    /// the type, in that order.
    /// </summary>
    public static unsafe ComposablePartDefinition af()
    {
        // Definition for Metadata : RootContainer : ; PartType : NationalInstruments.Compiler.de.ConfigurationApiRoot
        return CachingStub0.CreatePartDefinition(
                StandardDictionaryGeneratorStub.c(
                       "Metadata",
                       StandardDictionaryGeneratorStub.b(
                              "RootContainer",
                              null), "PartType", typeof(global::NationalInstruments.Compiler.de.ConfigurationApiRoot)),
                IntPtr.Zero,
                (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.bo);
    }
    
    /// <summary>
    /// This factory has a PartType-only description and an export method address only.
    /// </summary>
    public static unsafe ComposablePartDefinition ag()
    {
        // Definition for PartType : NationalInstruments.Compiler.de.ConfigurationProcessExport
        return CachingStub0.CreatePartDefinition(
                StandardDictionaryGeneratorStub.b(
                       "PartType",
                       typeof(global::NationalInstruments.Compiler.de.ConfigurationProcessExport)),
                IntPtr.Zero,
                (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.bp);
    }
    
    /// <summary>
    /// This factory follows the PartType-only, export-only shape. Its type comes from a different
    /// namespace than its neighbours, which matters only to the typeof reference.
    /// </summary>
    public static unsafe ComposablePartDefinition ah()
    {
        // Definition for PartType : NationalInstruments.Compiler.ce.ConfigurationStaticImportPortsProcessExport
        return CachingStub0.CreatePartDefinition(
                StandardDictionaryGeneratorStub.b(
                       "PartType",
                       typeof(global::NationalInstruments.Compiler.ce.ConfigurationStaticImportPortsProcessExport)),
                IntPtr.Zero,
                (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.bq);
    }
    
    /// <summary>
    /// This factory uses the same single-pair, export-only shape as ag and ah.
    /// </summary>
    public static unsafe ComposablePartDefinition ai()
    {
        // Definition for PartType : NationalInstruments.Compiler.de.ConfigurationUserCompilerHelperExport
        return CachingStub0.CreatePartDefinition(
                StandardDictionaryGeneratorStub.b(
                       "PartType",
                       typeof(global::NationalInstruments.Compiler.de.ConfigurationUserCompilerHelperExport)),
                IntPtr.Zero,
                (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.br);
    }
    
    /// <summary>
    /// This factory is Shared by metadata and passes IntPtr.Zero for imports, the same shape as ad.
    /// </summary>
    public static unsafe ComposablePartDefinition aj()
    {
        // Definition for Metadata : System.ComponentModel.Composition.CreationPolicy : Shared; PartType : NationalInstruments.Compiler.de.ConfigurationSubVIService
        return CachingStub0.CreatePartDefinition(
                StandardDictionaryGeneratorStub.c(
                       "Metadata",
                       StandardDictionaryGeneratorStub.b(
                              "System.ComponentModel.Composition.CreationPolicy",
                              CreationPolicy.Shared),
                       "PartType",
                       typeof(global::NationalInstruments.Compiler.de.ConfigurationSubVIService)),
                IntPtr.Zero,
                (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.bs);
    }
    
    /// <summary>
    /// This factory is Shared by metadata and supplies both import and export method addresses, the
    /// same shape as v, w, y and ab.
    /// </summary>
    public static unsafe ComposablePartDefinition ak()
    {
        // Definition for Metadata : System.ComponentModel.Composition.CreationPolicy : Shared; PartType : NationalInstruments.Compiler.de.ConfigurationRunMetadataService
        return CachingStub0.CreatePartDefinition(
                StandardDictionaryGeneratorStub.c(
                       "Metadata",
                       StandardDictionaryGeneratorStub.b(
                              "System.ComponentModel.Composition.CreationPolicy",
                              CreationPolicy.Shared),
                       "PartType",
                       typeof(global::NationalInstruments.Compiler.de.ConfigurationRunMetadataService)),
                (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.cj,
                (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.bt);
    }
    
    /// <summary>
    /// This factory has a PartType-only description and an export method address only.
    /// </summary>
    public static unsafe ComposablePartDefinition al()
    {
        // Definition for PartType : NationalInstruments.Compiler.de.ConfigurationStaticSignatureService
        return CachingStub0.CreatePartDefinition(
                StandardDictionaryGeneratorStub.b(
                       "PartType",
                       typeof(global::NationalInstruments.Compiler.de.ConfigurationStaticSignatureService)),
                IntPtr.Zero,
                (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.bu);
    }
    
    /// <summary>
    /// This factory follows the same shape as al, with no metadata and no import pointer.
    /// </summary>
    public static unsafe ComposablePartDefinition am()
    {
        // Definition for PartType : NationalInstruments.Compiler.de.ConfigurationProductionSignatureService
        return CachingStub0.CreatePartDefinition(
                StandardDictionaryGeneratorStub.b(
                       "PartType",
                       typeof(global::NationalInstruments.Compiler.de.ConfigurationProductionSignatureService)),
                IntPtr.Zero,
                (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.bv);
    }
    
    /// <summary>
    /// This factory has a PartType-only description but supplies an import method address as well
    /// as an export one, like ac and ae.
    /// </summary>
    public static unsafe ComposablePartDefinition an()
    {
        // Definition for PartType : NationalInstruments.Compiler.de.CoreCompilerExport
        return CachingStub0.CreatePartDefinition(
                StandardDictionaryGeneratorStub.b(
                       "PartType",
                       typeof(global::NationalInstruments.Compiler.de.CoreCompilerExport)),
                (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.ck,
                (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.bw);
    }
    
    /// <summary>
    /// This factory has a PartType-only description and an export method address only.
    /// </summary>
    public static unsafe ComposablePartDefinition ao()
    {
        // Definition for PartType : NationalInstruments.Compiler.de.ConfigurationTypeMappingService
        return CachingStub0.CreatePartDefinition(
                StandardDictionaryGeneratorStub.b(
                       "PartType",
                       typeof(global::NationalInstruments.Compiler.de.ConfigurationTypeMappingService)),
                IntPtr.Zero,
                (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.bx);
    }
    
    /// <summary>
    /// This factory follows the PartType-only, export-only pattern. Its export method name does not
    /// follow directly from the one used by ao, so check the pointer against the intended method
    /// when editing this list.
    /// </summary>
    public static unsafe ComposablePartDefinition ap()
    {
        // Definition for PartType : NationalInstruments.Compiler.ce.RTEquivalenceTestExport
        return CachingStub0.CreatePartDefinition(
                StandardDictionaryGeneratorStub.b(
                       "PartType",
                       typeof(global::NationalInstruments.Compiler.ce.RTEquivalenceTestExport)),
                IntPtr.Zero,
                (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.bz);
    }
    
    /// <summary>
    /// This factory has a PartType-only description and an export method address only.
    /// </summary>
    public static unsafe ComposablePartDefinition aq()
    {
        // Definition for PartType : NationalInstruments.Compiler.de.BuildSpecImportCompilerExport
        return CachingStub0.CreatePartDefinition(
                StandardDictionaryGeneratorStub.b(
                       "PartType",
                       typeof(global::NationalInstruments.Compiler.de.BuildSpecImportCompilerExport)),
                IntPtr.Zero,
                (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.ca);
    }
    
    /// <summary>
    /// This is the last factory. It has a PartType-only description with both import and export
    /// method addresses, so it needs no metadata pair even though it has imports.
    /// </summary>
    public static unsafe ComposablePartDefinition ar()
    {
        // Definition for PartType : NationalInstruments.Compiler.de.LibraryCopyCompilerExport
        return CachingStub0.CreatePartDefinition(
                StandardDictionaryGeneratorStub.b(
                       "PartType",
                       typeof(global::NationalInstruments.Compiler.de.LibraryCopyCompilerExport)),
                (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)&ImportsDefinitions0.cl,
                (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)&ExportsDefinitions0.cb);
    }
}
#pragma warning restore 1592
#pragma warning restore 1591
#pragma warning restore 649
#pragma warning restore 414
#pragma warning restore 169

/*
 * Builds MEF part definitions, one per static method, each returned straight from
 * CachingStub0.CreatePartDefinition. Every call passes three arguments: a metadata dictionary, an
 * imports slot and an exports function pointer. In the metadata, a creation-policy entry sits
 * nested under the key "Metadata", beside a "PartType" integer that is different in each method;
 * kj is the exception and has only "PartType". Most methods pass IntPtr.Zero as imports, while kf
 * and ki pass the address of an ImportsDefinitions0 method. None of the methods calls another or
 * reads a field, so this code needs no order between them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;
public static partial class PartDefinitions0
{
    /// <summary>
    /// The metadata argument nests a dictionary under "Metadata" that holds the CreationPolicy key
    /// set to CreationPolicy.Shared, next to "PartType" 33556103. IntPtr.Zero fills the imports
    /// slot. The exports argument is the address of the static method ExportsDefinitions0.ul, taken
    /// through a managed function pointer, so no delegate object is allocated. The cast type must
    /// match that method's signature (a ComposablePartDefinition parameter and an
    /// IEnumerable&lt;ExportDefinition&gt; result), or the code does not compile.
    /// </summary>
    public static unsafe ComposablePartDefinition jp()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "PartType", 33556103), System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ul));
    }

    /// <summary>
    /// Same shape as jp; only the PartType value 33556104 and the exports target um differ. The
    /// following methods keep this pattern, with PartType mostly rising by one per method.
    /// </summary>
    public static unsafe ComposablePartDefinition jq()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "PartType", 33556104), System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.um));
    }

    public static unsafe ComposablePartDefinition jr()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "PartType", 33556105), System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.un));
    }

    public static unsafe ComposablePartDefinition js()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "PartType", 33556106), System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.uo));
    }

    public static unsafe ComposablePartDefinition jt()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "PartType", 33556107), System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.up));
    }

    public static unsafe ComposablePartDefinition ju()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "PartType", 33556108), System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.uq));
    }

    public static unsafe ComposablePartDefinition jv()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "PartType", 33556109), System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ur));
    }

    public static unsafe ComposablePartDefinition jw()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "PartType", 33556110), System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.us));
    }

    public static unsafe ComposablePartDefinition jx()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "PartType", 33556111), System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ut));
    }

    public static unsafe ComposablePartDefinition jy()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "PartType", 33556112), System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.uu));
    }

    public static unsafe ComposablePartDefinition jz()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "PartType", 33556113), System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.uv));
    }

    /// <summary>
    /// PartType here is 33556115, two above jz's value rather than one; from here it rises by one
    /// again through ke.
    /// </summary>
    public static unsafe ComposablePartDefinition ka()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "PartType", 33556115), System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.uw));
    }

    public static unsafe ComposablePartDefinition kb()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "PartType", 33556116), System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ux));
    }

    public static unsafe ComposablePartDefinition kc()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "PartType", 33556117), System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.uy));
    }

    public static unsafe ComposablePartDefinition kd()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "PartType", 33556118), System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.uz));
    }

    public static unsafe ComposablePartDefinition ke()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "PartType", 33556119), System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.va));
    }

    /// <summary>
    /// Unlike the methods above, the imports slot receives the address of ImportsDefinitions0.aac,
    /// cast to a function pointer that returns IEnumerable&lt;ImportDefinition&gt;. Both slots are
    /// typed IntPtr, so the compiler checks each cast only against its own target and not which
    /// slot it lands in. The imports pointer must stay second and the exports pointer third.
    /// </summary>
    public static unsafe ComposablePartDefinition kf()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "PartType", 33556135), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.aac), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.vb));
    }

    /// <summary>
    /// Here the inner metadata has two entries: the creation policy plus "ExportIdentifier" set to
    /// "ProductLevel:Elemental". This is the only method in the file with a second nested entry.
    /// </summary>
    public static unsafe ComposablePartDefinition kg()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.c("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared, "ExportIdentifier", "ProductLevel:Elemental"), "PartType", 33556136), System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.vc));
    }

    /// <summary>
    /// Returns to jp's plain pattern, with PartType 33556137, exports from vd and IntPtr.Zero for
    /// imports.
    /// </summary>
    public static unsafe ComposablePartDefinition kh()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "PartType", 33556137), System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.vd));
    }

    /// <summary>
    /// Like kf, this passes an imports pointer, here ImportsDefinitions0.aad, together with
    /// PartType 33556143 and exports from ve.
    /// </summary>
    public static unsafe ComposablePartDefinition ki()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.c("Metadata", StandardDictionaryGeneratorStub.b("System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared), "PartType", 33556143), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ImportDefinition>>)(&ImportsDefinitions0.aad), (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.ve));
    }

    /// <summary>
    /// The metadata here is only "PartType" 33556144, with no nested "Metadata" dictionary and so
    /// no creation-policy entry. Imports are IntPtr.Zero, as in most methods.
    /// </summary>
    public static unsafe ComposablePartDefinition kj()
    {
        return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.b("PartType", 33556144), System.IntPtr.Zero, (IntPtr)(delegate*<ComposablePartDefinition, IEnumerable<ExportDefinition>>)(&ExportsDefinitions0.vf));
    }
}

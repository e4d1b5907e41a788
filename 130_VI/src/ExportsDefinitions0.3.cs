/*
 * Builds one export description per element kind using the System.ComponentModel.Composition
 * primitives. Every method takes a part definition and hands it to
 * CachingStub0.CreateExportDefinition along with a flat list of alternating key strings and
 * values. It then returns a one-element array holding the result. In every method, ContractName
 * carries the same XmlParserFactoryMethod contract string and Metadata carries the result of a d
 * call. That call lists an XML local name, an XML namespace and an ExportTypeIdentity signature
 * taking IElementCreateInfo, followed by MembertType set to MemberTypes.Method and an Accessors
 * integer. The methods touch no fields and can be called in any order, and each call allocates a
 * new array.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;
using System.Reflection;

internal static partial class ExportsDefinitions0
{
    /// <summary>
    /// Entry for WriteToBinaryFile. The returned sequence always has exactly one element, and the
    /// local name matches the method name inside the ExportTypeIdentity string, which holds for
    /// every method below.
    /// </summary>
    internal static IEnumerable<ExportDefinition> WriteToBinaryFileExports(ComposablePartDefinition partDefinition)
    {
        // C# evaluates arguments left to right, so the inner d call runs first, then e, then
        // CreateExportDefinition. The partDefinition argument is forwarded unchanged with no null
        // check here, so whatever the callee does with null applies.
        return new ExportDefinition[] {CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] {"WriteToBinaryFile"}, "XmlNamespace", new string[] {"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.WriteToBinaryFile(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100667024))};
    }

    /// <summary>
    /// WriteToTextFile differs from WriteToBinaryFile only in its local name, its identity string
    /// and its Accessors number; the contract and namespace strings are character-for-character the
    /// same.
    /// </summary>
    internal static IEnumerable<ExportDefinition> WriteToTextFileExports(ComposablePartDefinition partDefinition)
    {
        // The local name and namespace are each wrapped in a new one-element string array, while
        // ExportTypeIdentity is a plain string. Copies of this line should keep those two shapes,
        // because d receives exactly these argument types.
        return new ExportDefinition[] {CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] {"WriteToTextFile"}, "XmlNamespace", new string[] {"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.WriteToTextFile(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100667037))};
    }

    /// <summary>
    /// Entry for FileOrDirectoryInfo. Each Accessors value in this file is distinct and the values
    /// rise in file order, so a method copied from this one keeps 100667052 until it is edited.
    /// </summary>
    internal static IEnumerable<ExportDefinition> FileOrDirectoryInfoExports(ComposablePartDefinition partDefinition)
    {
        // A new array is built on every call. A caller that casts the result back to an array and
        // changes it therefore affects only that copy, not the result of any later call.
        return new ExportDefinition[] {CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] {"FileOrDirectoryInfo"}, "XmlNamespace", new string[] {"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.FileOrDirectoryInfo(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100667052))};
    }

    /// <summary>
    /// Entry for ListFolder. As in every method here, MembertType is MemberTypes.Method from
    /// System.Reflection, in step with an identity string that ends in a parameter list.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ListFolderExports(ComposablePartDefinition partDefinition)
    {
        // The Metadata value is the d result nested inside the e call. Changing the order of the
        // key and value arguments in either call would shift every later value onto the wrong key.
        return new ExportDefinition[] {CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] {"ListFolder"}, "XmlNamespace", new string[] {"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.ListFolder(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100667060))};
    }

    /// <summary>
    /// Maps the ReadFromTextFile local name to a method whose identity takes a single
    /// IElementCreateInfo parameter. Renaming one of these two without the other leaves them out of
    /// step.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ReadFromTextFileExports(ComposablePartDefinition partDefinition)
    {
        // Same one-entry shape. The Accessors literal 100667068 is an int constant that is passed
        // through without any arithmetic.
        return new ExportDefinition[] {CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] {"ReadFromTextFile"}, "XmlNamespace", new string[] {"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.ReadFromTextFile(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100667068))};
    }

    /// <summary>
    /// Entry for CloseFile. Its Accessors number, 100667088, is 20 above ReadFromTextFile's
    /// 100667068, the widest gap among the first six methods; the code only forwards the number and
    /// gives no meaning to the gap.
    /// </summary>
    internal static IEnumerable<ExportDefinition> CloseFileExports(ComposablePartDefinition partDefinition)
    {
        // The namespace string is identical in every method, so a change to it has to be made in
        // each of these methods separately; no constant is shared.
        return new ExportDefinition[] {CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] {"CloseFile"}, "XmlNamespace", new string[] {"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.CloseFile(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100667088))};
    }

    /// <summary>
    /// Entry for DeleteFileOrFolder. As elsewhere, the name appears twice: once as the local name
    /// and once inside the identity string.
    /// </summary>
    internal static IEnumerable<ExportDefinition> DeleteFileOrFolderExports(ComposablePartDefinition partDefinition)
    {
        // Only the name strings and the Accessors number 100667101 differ from the neighbouring
        // methods.
        return new ExportDefinition[] {CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] {"DeleteFileOrFolder"}, "XmlNamespace", new string[] {"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.DeleteFileOrFolder(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100667101))};
    }

    /// <summary>
    /// SetFileSize pairs with GetFileSize below. The two entries share the contract and namespace
    /// and differ in name, identity and Accessors: 100667112 here and 100667121 there, a difference
    /// of 9.
    /// </summary>
    internal static IEnumerable<ExportDefinition> SetFileSizeExports(ComposablePartDefinition partDefinition)
    {
        // The identity string is built from the namespace-qualified method name followed by its
        // parameter type in parentheses, for example SetFileSize taking IElementCreateInfo.
        return new ExportDefinition[] {CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] {"SetFileSize"}, "XmlNamespace", new string[] {"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.SetFileSize(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100667112))};
    }

    /// <summary>
    /// Getter counterpart of SetFileSize, with the same argument layout and its own Accessors
    /// value.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetFileSizeExports(ComposablePartDefinition partDefinition)
    {
        // Returns a one-element array. Callers that enumerate it see a single ExportDefinition and
        // never an empty sequence.
        return new ExportDefinition[] {CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] {"GetFileSize"}, "XmlNamespace", new string[] {"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.GetFileSize(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100667121))};
    }

    /// <summary>
    /// SetFilePosition pairs with GetFilePosition in the same way as the size pair above. Accessors
    /// is 100667130 here.
    /// </summary>
    internal static IEnumerable<ExportDefinition> SetFilePositionExports(ComposablePartDefinition partDefinition)
    {
        // The only differences from SetFileSizeExports are the name, which appears twice, and the
        // Accessors literal.
        return new ExportDefinition[] {CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] {"SetFilePosition"}, "XmlNamespace", new string[] {"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.SetFilePosition(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100667130))};
    }

    /// <summary>
    /// Getter counterpart of SetFilePosition. Its Accessors value, 100667139, is 9 above the
    /// setter's, the same step as the size pair.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetFilePositionExports(ComposablePartDefinition partDefinition)
    {
        // Same construction: the d result is nested inside e, and the e result is passed to
        // CreateExportDefinition along with the part definition.
        return new ExportDefinition[] {CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] {"GetFilePosition"}, "XmlNamespace", new string[] {"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.GetFilePosition(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100667139))};
    }

    /// <summary>
    /// Entry for BuildPath. From here through CreateFolder, each Accessors value is exactly 9 above
    /// the previous one (100667148, 157, 166, 175, 184, 193).
    /// </summary>
    internal static IEnumerable<ExportDefinition> BuildPathExports(ComposablePartDefinition partDefinition)
    {
        // Local name BuildPath, identity BuildPath taking IElementCreateInfo. Nothing else varies
        // from the other methods.
        return new ExportDefinition[] {CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] {"BuildPath"}, "XmlNamespace", new string[] {"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.BuildPath(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100667148))};
    }

    /// <summary>
    /// Entry for StripPath, following BuildPath in the same regular Accessors sequence.
    /// </summary>
    internal static IEnumerable<ExportDefinition> StripPathExports(ComposablePartDefinition partDefinition)
    {
        // Same argument order: ContractName, Metadata, MembertType, Accessors. The position of
        // each value relative to its key must be kept.
        return new ExportDefinition[] {CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] {"StripPath"}, "XmlNamespace", new string[] {"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.StripPath(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100667157))};
    }

    /// <summary>
    /// Entry for DefaultDirectory. It has the same layout as the path entries before it.
    /// </summary>
    internal static IEnumerable<ExportDefinition> DefaultDirectoryExports(ComposablePartDefinition partDefinition)
    {
        // Accessors 100667166 continues the step of 9 from StripPath's 100667157.
        return new ExportDefinition[] {CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] {"DefaultDirectory"}, "XmlNamespace", new string[] {"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.DefaultDirectory(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100667166))};
    }

    /// <summary>
    /// Entry for VILibrary. The local name and the identity method name are both VILibrary, as
    /// spelled here.
    /// </summary>
    internal static IEnumerable<ExportDefinition> VILibraryExports(ComposablePartDefinition partDefinition)
    {
        // A new array and a new set of string arrays are created per call. No value is cached at
        // this level.
        return new ExportDefinition[] {CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] {"VILibrary"}, "XmlNamespace", new string[] {"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.VILibrary(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100667175))};
    }

    /// <summary>
    /// Entry for TemporaryDirectory. It differs from DefaultDirectory only in name and in Accessors
    /// (100667184).
    /// </summary>
    internal static IEnumerable<ExportDefinition> TemporaryDirectoryExports(ComposablePartDefinition partDefinition)
    {
        // Same construction. The single returned element comes straight from
        // CreateExportDefinition.
        return new ExportDefinition[] {CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] {"TemporaryDirectory"}, "XmlNamespace", new string[] {"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.TemporaryDirectory(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100667184))};
    }

    /// <summary>
    /// Entry for CreateFolder, the last method in the step-of-9 run. GetVolumeInfo's value is 12
    /// higher.
    /// </summary>
    internal static IEnumerable<ExportDefinition> CreateFolderExports(ComposablePartDefinition partDefinition)
    {
        // Same layout as the directory entries above. The part definition is passed through
        // unchanged.
        return new ExportDefinition[] {CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] {"CreateFolder"}, "XmlNamespace", new string[] {"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.CreateFolder(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100667193))};
    }

    /// <summary>
    /// Entry for GetVolumeInfo, with Accessors 100667205.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetVolumeInfoExports(ComposablePartDefinition partDefinition)
    {
        // The local name GetVolumeInfo and the identity string must name the same method for the
        // two to stay consistent.
        return new ExportDefinition[] {CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] {"GetVolumeInfo"}, "XmlNamespace", new string[] {"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.GetVolumeInfo(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100667205))};
    }

    /// <summary>
    /// Entry for MoveFileOrFolder. It has the same shape as DeleteFileOrFolder and
    /// CopyFileOrFolder, with its own Accessors value.
    /// </summary>
    internal static IEnumerable<ExportDefinition> MoveFileOrFolderExports(ComposablePartDefinition partDefinition)
    {
        // Only the name strings and 100667213 differ from the methods around it.
        return new ExportDefinition[] {CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] {"MoveFileOrFolder"}, "XmlNamespace", new string[] {"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.MoveFileOrFolder(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100667213))};
    }

    /// <summary>
    /// SetPermissions pairs with GetPermissions. Their Accessors values are 100667225 and
    /// 100667233, 8 apart.
    /// </summary>
    internal static IEnumerable<ExportDefinition> SetPermissionsExports(ComposablePartDefinition partDefinition)
    {
        // Same construction. The Metadata keys appear in the order XmlLocalName, XmlNamespace,
        // ExportTypeIdentity, as in every method here.
        return new ExportDefinition[] {CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] {"SetPermissions"}, "XmlNamespace", new string[] {"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.SetPermissions(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100667225))};
    }

    /// <summary>
    /// Getter counterpart of SetPermissions. It differs only in name and Accessors.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetPermissionsExports(ComposablePartDefinition partDefinition)
    {
        // Returns a new one-element array holding the definition for GetPermissions.
        return new ExportDefinition[] {CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] {"GetPermissions"}, "XmlNamespace", new string[] {"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.GetPermissions(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100667233))};
    }

    /// <summary>
    /// Entry for CopyFileOrFolder, the last of the file and folder operations, before the queue
    /// entries begin.
    /// </summary>
    internal static IEnumerable<ExportDefinition> CopyFileOrFolderExports(ComposablePartDefinition partDefinition)
    {
        // Accessors 100667241. Everything else follows the shared layout.
        return new ExportDefinition[] {CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] {"CopyFileOrFolder"}, "XmlNamespace", new string[] {"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.CopyFileOrFolder(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100667241))};
    }

    /// <summary>
    /// ObtainQueue starts a run of queue entries that ends at EnqueueElementAtOppositeEnd.
    /// ObtainQueue pairs by name with ReleaseQueue.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ObtainQueueExports(ComposablePartDefinition partDefinition)
    {
        // Same contract string as the file entries. Only the local name, identity and Accessors
        // set the queue entries apart.
        return new ExportDefinition[] {CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] {"ObtainQueue"}, "XmlNamespace", new string[] {"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.ObtainQueue(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100667254))};
    }

    /// <summary>
    /// Entry for ReleaseQueue, counterpart of ObtainQueue. Its Accessors value is 100667262.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ReleaseQueueExports(ComposablePartDefinition partDefinition)
    {
        // Same single-element result built through CreateExportDefinition.
        return new ExportDefinition[] {CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] {"ReleaseQueue"}, "XmlNamespace", new string[] {"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.ReleaseQueue(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100667262))};
    }

    /// <summary>
    /// Entry for GetQueueStatus. It has the same argument layout, and its Accessors value is
    /// 100667271.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetQueueStatusExports(ComposablePartDefinition partDefinition)
    {
        // The local name and identity both read GetQueueStatus. Changing one without the other
        // breaks their match.
        return new ExportDefinition[] {CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] {"GetQueueStatus"}, "XmlNamespace", new string[] {"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.GetQueueStatus(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100667271))};
    }

    /// <summary>
    /// Entry for EnqueueElement. LossyEnqueueElement and EnqueueElementAtOppositeEnd are separate
    /// entries with their own names and numbers.
    /// </summary>
    internal static IEnumerable<ExportDefinition> EnqueueElementExports(ComposablePartDefinition partDefinition)
    {
        // Accessors 100667281. Otherwise identical in shape to the other queue entries.
        return new ExportDefinition[] {CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] {"EnqueueElement"}, "XmlNamespace", new string[] {"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.EnqueueElement(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100667281))};
    }

    /// <summary>
    /// Entry for LossyEnqueueElement. Its local name is distinct from EnqueueElement's even though
    /// the two share a word.
    /// </summary>
    internal static IEnumerable<ExportDefinition> LossyEnqueueElementExports(ComposablePartDefinition partDefinition)
    {
        // Same construction, with the LossyEnqueueElement name in both the array and the identity
        // string.
        return new ExportDefinition[] {CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] {"LossyEnqueueElement"}, "XmlNamespace", new string[] {"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.LossyEnqueueElement(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100667289))};
    }

    /// <summary>
    /// Entry for PreviewQueueElement, with Accessors 100667298.
    /// </summary>
    internal static IEnumerable<ExportDefinition> PreviewQueueElementExports(ComposablePartDefinition partDefinition)
    {
        // Returns a new one-element array on every call. Nothing is reused between calls.
        return new ExportDefinition[] {CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] {"PreviewQueueElement"}, "XmlNamespace", new string[] {"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.PreviewQueueElement(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100667298))};
    }

    /// <summary>
    /// Entry for DequeueElement, with the same layout as PreviewQueueElement and Accessors
    /// 100667307.
    /// </summary>
    internal static IEnumerable<ExportDefinition> DequeueElementExports(ComposablePartDefinition partDefinition)
    {
        // The part definition goes through unchanged, as in every method here.
        return new ExportDefinition[] {CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] {"DequeueElement"}, "XmlNamespace", new string[] {"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.DequeueElement(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100667307))};
    }

    /// <summary>
    /// Entry for FlushQueue, with Accessors 100667315.
    /// </summary>
    internal static IEnumerable<ExportDefinition> FlushQueueExports(ComposablePartDefinition partDefinition)
    {
        // Same contract, namespace and key order as the other queue entries.
        return new ExportDefinition[] {CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] {"FlushQueue"}, "XmlNamespace", new string[] {"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.FlushQueue(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100667315))};
    }

    /// <summary>
    /// Entry for EnqueueElementAtOppositeEnd, the last queue entry, with Accessors 100667325.
    /// </summary>
    internal static IEnumerable<ExportDefinition> EnqueueElementAtOppositeEndExports(ComposablePartDefinition partDefinition)
    {
        // The long local name is repeated exactly inside the identity string.
        return new ExportDefinition[] {CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] {"EnqueueElementAtOppositeEnd"}, "XmlNamespace", new string[] {"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.EnqueueElementAtOppositeEnd(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100667325))};
    }

    /// <summary>
    /// NewDataValueReference pairs by name with DeleteDataValueReference. Their Accessors values
    /// are 100667333 and 100667347.
    /// </summary>
    internal static IEnumerable<ExportDefinition> NewDataValueReferenceExports(ComposablePartDefinition partDefinition)
    {
        // Same one-element construction as every method above.
        return new ExportDefinition[] {CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] {"NewDataValueReference"}, "XmlNamespace", new string[] {"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.NewDataValueReference(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100667333))};
    }

    /// <summary>
    /// Counterpart of NewDataValueReference, with the same layout and its own name and Accessors.
    /// </summary>
    internal static IEnumerable<ExportDefinition> DeleteDataValueReferenceExports(ComposablePartDefinition partDefinition)
    {
        // Only the names and 100667347 differ from NewDataValueReferenceExports.
        return new ExportDefinition[] {CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] {"DeleteDataValueReference"}, "XmlNamespace", new string[] {"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.DeleteDataValueReference(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100667347))};
    }

    /// <summary>
    /// Entry for ObtainNotifier, the last method here. Its Accessors value, 100667362, is the
    /// largest in the sequence.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ObtainNotifierExports(ComposablePartDefinition partDefinition)
    {
        // Same construction. The name ObtainNotifier appears as the local name and inside the
        // identity string, and the result is a new one-element array.
        return new ExportDefinition[] {CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] {"ObtainNotifier"}, "XmlNamespace", new string[] {"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.ObtainNotifier(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100667362))};
    }
}

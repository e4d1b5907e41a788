/*
 * Holds three mapping collections and answers mapping lookups for conversion: a root global
 * collection, a current context collection that starts as the root and is swapped by
 * BeginMappingContext and EndMappingContext, and a separate input collection. Mapping files loaded
 * through the public load methods go into the current context, and most lookups query it; the
 * "Global" variants always query the root. File lookups consult the input collection first, and an
 * input hit makes the ordinary lookup fail. OnImportsSatisfied must run before Initialize, and
 * CreateAndAssociateMappingFileValidator must run before LoadAndValidateMappingFileAsync, which
 * reads Validator.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.ConversionWizard;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Restricted.Conversion.Classic;
using NationalInstruments.Restricted.Conversion.SourceMapping;

namespace NationalInstruments.Conversion.SourceMapping
{
  /// <summary>
  /// Shared creation policy gives one instance per container, so every importer sees the same
  /// collections and the same current context.
  /// </summary>
  [Export(typeof(MappingManager))]
  [PartCreationPolicy(CreationPolicy.Shared)]
  public class MappingManager : IPartImportsSatisfiedNotification
  {
    /// <summary>
    /// Root of the context chain; it is created once and never replaced, so global lookups ignore
    /// any context pushed later.
    /// </summary>
    private MappingCollection _globalMappingCollection;
    /// <summary>
    /// Current context; each BeginMappingContext wraps it in a child whose Parent is the previous
    /// value, forming a stack.
    /// </summary>
    private MappingCollection _mappingCollection;
    /// <summary>
    /// Kept outside the context chain, so Begin and EndMappingContext never replace it and input
    /// mappings persist across contexts.
    /// </summary>
    private MappingCollection _inputMappingCollection;
    [Import]
    public ICompositionHost Host { get; set; }

    [Import]
    public MappingFileErrorManager MappingFileErrorManager { get; set; }

    [Import]
    public PackageMappingManager PackageMappingManager { get; set; }

    void IPartImportsSatisfiedNotification.OnImportsSatisfied()
    {
      // A null parent marks the root, which EndMappingContext checks to refuse popping past it.
      _globalMappingCollection = new MappingCollection(Host, null);
      _mappingCollection = _globalMappingCollection;
      _inputMappingCollection = new MappingCollection(Host, null);
      var productInformation = ConversionWizardHelpers.ProductInformation;
      // Falls back to the AppDomain base directory when no product information is available.
      string applicationDirectory = productInformation != null ? LongPath.GetDirectoryName(productInformation.ExeName) : AppDomain.CurrentDomain.BaseDirectory;
      DefaultMappingLocation = LongPath.Combine(applicationDirectory, "GlobalCGAPIs");
    }

    public string DefaultMappingLocation { get; private set; }

    internal MappingFileValidator Validator { get; set; }

    /// <summary>
    /// DefaultMappingLocation is null until OnImportsSatisfied has run, so this must be called
    /// after composition.
    /// </summary>
    public void Initialize()
    {
      LoadMappingFilesFromDirectory(DefaultMappingLocation);
    }

    public void LoadMappingFilesFromDirectory(string mappingFileDirectory)
    {
      // A missing directory is silently skipped rather than reported.
      if (LongPathDirectory.Exists(mappingFileDirectory))
      {
        // The extension is compared case-insensitively, so "a.GConversion" and "a.gconversion"
        // both load.
        var mappingFileExtensions = LongPathDirectory.GetFiles(mappingFileDirectory).Where(f => LongPath.GetExtension(f).Equals(".gconversion", StringComparison.OrdinalIgnoreCase));
        foreach (var file in mappingFileExtensions)
        {
          LoadMappingFile(file);
        }
      }
    }

    public void LoadMappingFile(string path)
    {
      // Mappings go into whichever context is current, so files loaded inside a
      // BeginMappingContext stop being visible through this manager once that context ends.
      _mappingCollection.AddMappingsFromMappingFile(LVPathHelper.CreateLVPath(path));
    }

    public async Task<IEnumerable<MappingDefinitionError>> LoadAndValidateMappingFileAsync(LVPath path)
    {
      // Validator is read without a null check; it must first be set through
      // CreateAndAssociateMappingFileValidator.
      return await _mappingCollection.LoadAndValidateMappingFileAsync(Validator, path);
    }

    internal async Task ValidateLooseMappingFilesAsync(
      ICompositionHost host,
      IEnumerable<string> filePaths,
      INextGenFileLoader fileLoader)
    {
      // Replaces any earlier validator, so all files in this batch, and later validations, use
      // this file loader.
      CreateAndAssociateMappingFileValidator(fileLoader);
      foreach (string filePath in filePaths)
      {
        // Files are validated one at a time in the given order; the error lists returned here are
        // not collected.
        await LoadAndValidateMappingFileAsync(LVPathHelper.CreateLVPath(filePath));
      }
    }

    internal void CreateAndAssociateMappingFileValidator(INextGenFileLoader fileLoader, string containingPackageReference = null)
    {
      var newValidator = new MappingFileValidator(Host, fileLoader, containingPackageReference);
      Validator = newValidator;
    }

    internal void LoadInputMappingFile(AbsolutePath path)
    {
      _inputMappingCollection.AddMappingsFromMappingFile(path);
    }

    public void BeginMappingContext()
    {
      // Pushes a new context; it must be paired with EndMappingContext to restore the previous
      // collection.
      _mappingCollection = new MappingCollection(Host, _mappingCollection);
    }

    public void EndMappingContext()
    {
      // Only the root has no parent, so an unmatched End throws instead of leaving the current
      // collection null.
      if (_mappingCollection.Parent == null)
        throw new InvalidOperationException("Cannot end the root MappingStorage context.");
      _mappingCollection = _mappingCollection.Parent;
    }

    internal IEnumerable<MappingSource> FindGlobalTypeSources(QualifiedName typeName)
    {
      return _globalMappingCollection.FindTypeSources(typeName);
    }

    public IEnumerable<MappingSource> FindTypeSources(QualifiedName typeName)
    {
      return _mappingCollection.FindTypeSources(typeName);
    }

    public IEnumerable<MappingSource> FindTypeSources(BaseType type)
    {
      var qualifiedNameType = type as IQualifiedNameType;
      // Types that carry no qualified name yield an empty sequence rather than an error.
      return qualifiedNameType == null
               ? Enumerable.Empty<MappingSource>()
               : FindTypeSources(qualifiedNameType.TypeQualifiedName);
    }

    public IEnumerable<MappingTarget> FindTypeMappings(QualifiedName typeName)
    {
      // Each element can be null, because Target returns the first MappingTarget component or null
      // when the source has none.
      return FindTypeSources(typeName).Select(typeSource => typeSource.Target);
    }

    public IEnumerable<MappingTarget> FindTypeMappings(BaseType type)
    {
      return FindTypeSources(type).Select(typeSource => typeSource.Target);
    }

    public IEnumerable<MappingSource> FindClassSources(LVPath classPath, QualifiedName qualifiedName, int versionNumber)
    {
      return _mappingCollection.FindClassMappings(classPath, qualifiedName, versionNumber);
    }

    private IEnumerable<MappingSource> FindClassSourcesForInputMapping(LVPath classPath, QualifiedName qualifiedName, int versionNumber)
    {
      return _inputMappingCollection.FindClassMappings(classPath, qualifiedName, versionNumber);
    }

    public static string GetExpectedTypeInformationErrorMessage(BaseType type)
    {
      var qualifiedNameType = type as IQualifiedNameType;
      // Non-qualified types get placeholder text, but type itself must be non-null because
      // type.Name is read below.
      string qualifiedNameTypeString = qualifiedNameType?.TypeQualifiedName.ToString() ?? "non-IQualifiedNameType";
      return string.Format(CultureInfo.CurrentCulture,
                           "Failed to find mapping for type \"{0}\" (\"{1}\")", type.Name, qualifiedNameTypeString);
    }
    public bool TryFindFileMapping(LVPath filePath, QualifiedName qualifiedName, int versionNumber, out MappingTarget mapping)
    {
      return TryFindFileMappingWithPackedLibraryTranslation(_mappingCollection, filePath, qualifiedName, versionNumber, out mapping);
    }

    internal bool TryFindGlobalFileMapping(LVPath filePath, QualifiedName qualifiedName, int versionNumber, out MappingTarget mapping)
    {
      return TryFindFileMappingWithPackedLibraryTranslation(_globalMappingCollection, filePath, qualifiedName, versionNumber, out mapping);
    }

    private bool TryFindFileMappingWithPackedLibraryTranslation(MappingCollection nonInputMappingCollection, LVPath filePath, QualifiedName qualifiedName, int versionNumber, out MappingTarget mapping)
    {
      // Tries the name as given first, then retries once with the packed library namespace
      // replaced by the library namespace.
      if (TryFindFileMappingInternal(nonInputMappingCollection, filePath, qualifiedName, versionNumber, out mapping))
        return true;

      if (qualifiedName.ContainsPackedLibraryNamespace())
      {
        QualifiedName packedLibraryConvertedName = qualifiedName.ReplacePackedLibraryNamespaceWithLibraryNamespace();
        if (TryFindFileMappingInternal(nonInputMappingCollection, filePath, packedLibraryConvertedName, versionNumber, out mapping))
          return true;
      }

      // Resets the out value so a false result always yields null, even when the internal lookup
      // filled it from the input collection.
      mapping = null;
      return false;
    }

    private bool TryFindFileMappingInternal(MappingCollection nonInputMappingCollection, LVPath filePath, QualifiedName qualifiedName, int versionNumber, out MappingTarget mapping)
    {
      // A hit in the input collection returns false: a name covered by an input mapping is treated
      // as having no ordinary mapping, while the out value briefly holds the input target.
      if (_inputMappingCollection.TryFindFileMapping(filePath, qualifiedName, versionNumber, out mapping))
        return false;
      else
        return nonInputMappingCollection.TryFindFileMapping(filePath, qualifiedName, versionNumber, out mapping);
    }

    public bool TryFindFileMappingForInputMapping(LVPath filePath, QualifiedName qualifiedName, int versionNumber, out FileQualifiedNameTarget fileQualifiedNameTarget)
    {
      MappingTarget fileMappingTarget;
      // An input hit whose target is not a FileQualifiedNameTarget still returns false, with a
      // null out value.
      if (_inputMappingCollection.TryFindFileMapping(filePath, qualifiedName, versionNumber, out fileMappingTarget))
      {
        fileQualifiedNameTarget = fileMappingTarget as FileQualifiedNameTarget;
        return fileQualifiedNameTarget != null;
      }

      fileQualifiedNameTarget = null;
      return false;
    }

    internal IEnumerable<ClassMemberNameSource> GetClassMemberSourceMappings(LVPath absoluteOrPseudopath, QualifiedName classQualifiedName, int majorVersion)
    {
      IEnumerable<MappingSource> sources = FindClassSources(absoluteOrPseudopath, classQualifiedName, majorVersion);
      // Members of path-based class sources come first, followed by those of qualified-name
      // sources; other source kinds are ignored.
      return sources.OfType<ClassPathSource>().SelectMany(source => source.Members).Concat(sources.OfType<ClassQualifiedNameSource>().SelectMany(source => source.Members));
    }

    private IEnumerable<ClassMemberNameSource> GetClassMemberSourceMappingsForInputMapping(LVPath absoluteOrPseudopath, QualifiedName classQualifiedName, int majorVersion)
    {
      IEnumerable<MappingSource> sources = FindClassSourcesForInputMapping(absoluteOrPseudopath, classQualifiedName, majorVersion);
      return sources.OfType<ClassPathSource>().SelectMany(source => source.Members).Concat(sources.OfType<ClassQualifiedNameSource>().SelectMany(source => source.Members));
    }

    public bool TryFindClassMemberMappingForInputMapping(LVPath filePath, QualifiedName qualifiedName, string memberName, int versionNumber, out FileQualifiedNameTarget fileQualifiedNameTarget)
    {
      // Takes the first member whose name matches exactly under ordinal, case-sensitive string
      // equality; a match whose target is another type returns false.
      ClassMemberNameSource mappingSource = GetClassMemberSourceMappingsForInputMapping(filePath, qualifiedName, versionNumber).FirstOrDefault(m => m.Name == memberName);
      if (mappingSource != null)
      {
        fileQualifiedNameTarget = mappingSource.Target as FileQualifiedNameTarget;
        return fileQualifiedNameTarget != null;
      }

      fileQualifiedNameTarget = null;
      return false;
    }

    public bool TryFindClassPropertyMappingForInputMapping(LVPath filePath, QualifiedName qualifiedName, string propertyName, int versionNumber, out PropertyNameTarget propertyNameTarget)
    {
      // Searches the same member sources as TryFindClassMemberMappingForInputMapping; only the
      // required target type differs, so one name cannot succeed for both.
      ClassMemberNameSource mappingSource = GetClassMemberSourceMappingsForInputMapping(filePath, qualifiedName, versionNumber).FirstOrDefault(m => m.Name == propertyName);
      if (mappingSource != null)
      {
        propertyNameTarget = mappingSource.Target as PropertyNameTarget;
        return propertyNameTarget != null;
      }

      propertyNameTarget = null;
      return false;
    }

    public bool TryFindPrimitiveIdMapping(PrimitiveId primitiveId, out MappingTarget mapping)
    {
      // Queries the current context, so results depend on which mapping context is active.
      return _mappingCollection.TryFindPrimitiveIdMapping(primitiveId, out mapping);
    }

    public bool TryFindWizardPathMapping(LVPath wizardPath, out MappingTarget mapping)
    {
      return _mappingCollection.TryFindWizardPathMapping(wizardPath, out mapping);
    }
  }
}

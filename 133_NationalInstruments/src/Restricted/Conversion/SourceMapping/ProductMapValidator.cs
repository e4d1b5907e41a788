/*
 * Checks a mapping source tree against package map components. For each refnum type, primitive id,
 * file path or class path source that no eligible component maps to the expected package
 * reference, it logs an error to the mapping file validator. Only components whose metadata is not
 * from an installed package are considered. A component is queried only when its metadata claims
 * the source, by qualified name, by primitive id, or by root path prefix. Class path sources reuse
 * the file path check, while file and class qualified-name sources log nothing, as do the other
 * visit methods.
 */
using System.Linq;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.VI;
using NationalInstruments.Conversion.SourceMapping;

namespace NationalInstruments.Restricted.Conversion.SourceMapping
{
    /// <summary>
    /// This class validates the PackageMap. 
    /// Currently this class validates whether there is a corresponding entry for each source to which there is a
    /// rule in the MappingFile
    /// </summary>
    internal class ProductMapValidator : IMappingSourceVisitor
    {
        /// <summary>
        /// PackageMappingManager
        /// </summary>
        private readonly PackageMappingManager _packageMappingManager;

        /// <summary>
        /// Repository in which errors are logged
        /// </summary>
        private readonly MappingFileValidator _mappingValidator;

        /// <summary>
        /// This is the package reference that some eligible component's mappings for a source must
        /// include for that source to pass.
        /// </summary>
        private readonly string _packageReference;

        /// <summary>
        /// Constructor
        /// </summary>
        public ProductMapValidator(PackageMappingManager packageMappingManager, MappingFileValidator mappingFileValidator, string packageReference)
        {
            // Only the package reference is verified; the other two arguments are stored as given.
            Verifier.VerifyValueIsNotNull(packageReference, nameof(packageReference));
            _packageMappingManager = packageMappingManager;
            _mappingValidator = mappingFileValidator;
            _packageReference = packageReference;
        }

        #region IMappingSourceVisitor implementation

        void IMappingSourceVisitor.VisitExpressNodeSource(ExpressNodeSource expressNodeSource)
        {
        }

        void IMappingSourceVisitor.VisitFilePathSource(FilePathSource filePathSource)
        {
            VisitFilePathSource(filePathSource);
        }

        void IMappingSourceVisitor.VisitFileQualifiedNameSource(FileQualifiedNameSource fileQualifiedNameSource)
        {
            VisitFileQualifiedNameSource(fileQualifiedNameSource);
        }

        void IMappingSourceVisitor.VisitRefnumEventSource(RefnumEventSource refnumEventSource)
        {
        }

        void IMappingSourceVisitor.VisitRefnumEventParameterSource(RefnumEventParameterSource refnumEventParameterSource)
        {
        }

        void IMappingSourceVisitor.VisitRefnumMethodSource(RefnumMethodSource refnumMethodSource)
        {
        }

        void IMappingSourceVisitor.VisitRefnumTypeSource(RefnumTypeSource refnumTypeSource)
        {
            // A missing SourceQualifiedNames list counts as not claiming the name, through ??
            // false. If no component qualifies, Contains sees an empty sequence and the error is
            // logged.
            if (!_packageMappingManager.PackageMapComponents
                .Where(lazyImport => !lazyImport.Metadata.FromInstalledPackage)
                .Where(lazyImport => lazyImport.Metadata.SourceQualifiedNames?.Contains(refnumTypeSource.QualifiedName) ?? false)
                .Select(component => component.Value.FindQualifiedNameMappings(refnumTypeSource.QualifiedName))
                .SelectMany(mappings => mappings)
                .Contains(_packageReference))
            {
                _mappingValidator.LogError(
                MappingDefinitionErrorFactory.ProductMapEntryNotPresentForRefnumSource(refnumTypeSource.Target, refnumTypeSource.QualifiedName.ToString()));
            }
        }

        void IMappingSourceVisitor.VisitRefnumPropertySource(RefnumPropertySource refnumPropertySource)
        {
        }

        void IMappingSourceVisitor.VisitPrimitiveIdSource(PrimitiveIdSource primitiveIdSource)
        {
            // This is the same check as for refnum types, keyed on the primitive id; an empty
            // candidate set also logs an error.
            if (!_packageMappingManager.PackageMapComponents
                .Where(lazyImport => !lazyImport.Metadata.FromInstalledPackage)
                .Where(lazyImport => lazyImport.Metadata.SourcePrimitiveIds?.Contains(primitiveIdSource.PrimitiveId) ?? false)
                .Select(component => component.Value.FindSourcePrimitiveIdMappings(primitiveIdSource.PrimitiveId))
                .SelectMany(mappings => mappings)
                .Contains(_packageReference))
            {
                _mappingValidator.LogError(
                MappingDefinitionErrorFactory.ProductMapEntryNotPresentForPrimitiveId(primitiveIdSource.Target, primitiveIdSource.PrimitiveId.ToString()));
            }
        }

        void IMappingSourceVisitor.VisitClassMemberNameSource(ClassMemberNameSource classMemberNameSource)
        {
        }

        void IMappingSourceVisitor.VisitClassPathSource(ClassPathSource classPathSource)
        {
            // Class path sources get exactly the file path check, since ClassPathSource is passed
            // where a FilePathSource is expected.
            VisitFilePathSource(classPathSource);
        }

        void IMappingSourceVisitor.VisitClassQualifiedNameSource(ClassQualifiedNameSource classQualifiedNameSource)
        {
            VisitFileQualifiedNameSource(classQualifiedNameSource);
        }

        private void VisitFilePathSource(FilePathSource filePathSource)
        {
            var mapComponents = _packageMappingManager.PackageMapComponents
                .Where(lazyImport => !lazyImport.Metadata.FromInstalledPackage);
            // The string form is used only for the root prefix test; the mapping lookup itself
            // uses the original FilePath.
            var path = LVPathHelper.LVPathToString(filePathSource.FilePath);

            if (!mapComponents
                .Where(lazyImport => lazyImport.Metadata.RootSourcePaths?.Any(rootSourcePath => path.StartsWith(rootSourcePath)) ?? false)
                .Select(component => component.Value.FindSourcePathMappings(filePathSource.FilePath))
                .SelectMany(mappings => mappings)
                .Contains(_packageReference))
            {
                _mappingValidator.LogError(
                    MappingDefinitionErrorFactory.ProductMapEntryNotPresentForFilePath(filePathSource.Target, filePathSource.FilePath.ToString()));
            }
        }

        /// <summary>
        /// Qualified-name sources, for both files and classes, pass without any lookup or error.
        /// </summary>
        private void VisitFileQualifiedNameSource(FileQualifiedNameSource fileQualifiedNameSource)
        {
        }

        #endregion IMappingSourceVisitor implemenation
    }
}

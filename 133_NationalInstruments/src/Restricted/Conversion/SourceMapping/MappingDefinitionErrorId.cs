/*
 * Gives each error that can arise while a mapping definition is turned into a macro definition its
 * own fixed string id. The ids are public const fields on an internal static class, so code in
 * this assembly can name an error by its constant instead of retyping the string.
 */
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Conversion.SourceMapping
{ 
    /// <summary>
    /// Defines a set of errors related to the translation of a mapping definition
    /// into a MacroDefinition.
    /// </summary>
    internal static class MappingDefinitionErrorId
    {
        #region Error Id "Constants"

        /// <summary>
        /// The id is the string value, not the field name. Renaming a field leaves the id
        /// unchanged, but editing a value changes what every caller compares against and records.
        /// Because these fields are const, each value is copied into the calling code at compile
        /// time.
        /// </summary>
        public const string CallerMocNotUnique = "CallerMocNotUnique";
        public const string ClassMemberIsNotMappedForClassFile = "ClassMemberIsNotMappedForClassFile";
        public const string CompatibilityVIMappingHasTerminalMappings = "CompatibilityVIMappingHasTerminalMappings";
        public const string CouldNotFindClassProperty = "CouldNotFoundClassProperty";
        public const string CouldNotLoadFile = "CouldNotLoadFile";
        public const string CouldNotLoadTargetFile = "CouldNotLoadTargetFile";
        public const string ExceptionLoadingComponentDescriptionFile = "ExceptionLoadingComponentDescriptionFile";
        public const string ExceptionLoadingMappingFile = "ExceptionLoadingMappingFile";
        /// <summary>
        /// No two values in this class are the same, which lets callers switch on these ids,
        /// because C# rejects duplicate case labels. Any new id needs a value that is not already
        /// used here.
        /// </summary>
        public const string InvalidCallerMoc = "InvalidCallerMoc";
        public const string InvalidPath = "InvalidPath";
        public const string InvalidPrimitiveId = "InvalidPrimitiveId";
        public const string InvalidQualifiedName = "InvalidQualifiedName";
        public const string MappingFileIsInvalid = "MappingFileIsInvalid";
        public const string MappingSourceDoesNotApplyToClassFile = "MappingSourceDoesNotApplyToClassFile";
        public const string MappingSourceHasMoreThanOneTarget = "MappingSourceHasMoreThanOneTarget";
        public const string MultipleMappingsForSameOriginalTerminal = "MultipleMappingsForSameOriginalTerminal";
        public const string NewNameInTerminalMappingDoesNotExist = "NewNameInTerminalMappingDoesNotExist";
        public const string NewNameIsDuplicated = "NewNameIsDuplicated";
        public const string NewNameRequiredForPrimitiveMutations = "NewNameRequiredForPrimitiveMutations";
        public const string NewNameRequiredForVIMutations = "NewNameRequiredForVIMutations";
        public const string NodeCouldNotBeCreated = "NodeCouldNotBeCreated";
        public const string NodeMutationMissingForAmbiguousTerminals = "NodeMutationMissingForAmbiguousTerminals";
        public const string NonFileReasonCannotBeUsedForNonPolymorphicVIs = "NonFileReasonCannotBeUsedForNonPolymorphicVIs";
        /// <summary>
        /// OldIndexRequiredForAmbiguousOldName and OldIndexRequiredForPrimitiveMutations have
        /// different values, so a test for one of them never matches the other.
        /// </summary>
        public const string OldIndexRequiredForAmbiguousOldName = "OldIndexRequiredForAmbiguousOldName";
        public const string OldIndexIsIncorrect = "OldIndexIsIncorrect";
        public const string OldIndexNotUnique = "OldIndexNotUnique";
        public const string OldIndexRequiredForPrimitiveMutations = "OldIndexRequiredForPrimitiveMutations";
        public const string OldNameIsIncorrect = "OldNameIsIncorrect";
        public const string OldNameRequiredForVIMutations = "OldNameRequiredForVIMutations";
        public const string ParentClassIsNotMappedForDerivedClass = "ParentClassIsNotMappedForDerivedClass";
        public const string ParentClassPathIsNotSpecifiedOnDerivedClass = "ParentClassPathIsNotSpecifiedOnDerivedClass";
        /// <summary>
        /// The three ProductMapEntryNotPresent ids differ only in their suffix, one each for a file
        /// path, a primitive id and a refnum source.
        /// </summary>
        public const string ProductMapEntryNotPresentForFilePath = "ProductMapEntryNotPresentForFilePath";
        public const string ProductMapEntryNotPresentForPrimitiveId = "ProductMapEntryNotPresentForPrimitiveId";
        public const string ProductMapEntryNotPresentForRefnumSource = "ProductMapEntryNotPresentForRefnumSource";
        public const string PolyVIMustBeIgnorable = "PolyVIMustBeIgnorable";
        public const string ResolvedPathIsInvalid = "ResolvedPathIsInvalid";
        public const string SourceDefinedMoreThanOnce = "SourceDefinedMoreThanOnce";
        public const string SourceEventCodeDefinedMoreThanOnce = "SourceEventCodeDefinedMoreThanOnce";
        public const string SourcePropertyIdDefinedMoreThanOnce = "SourcePropertyIdDefinedMoreThanOnce";
        public const string TargetDoesNotApplyToSource = "TargetDoesNotApplyToSource";
        public const string TerminalMappingNotFoundForAmbiguousTerminal = "TerminalMappingNotFoundForAmbiguousTerminal";
        public const string TerminalMappingRequiredForChangedTerminalName = "TerminalMappingRequiredForChangedTerminalName";
        /// <summary>
        /// The class holds only these id fields, with no instances and no message text. Any wording
        /// shown for an error is not kept here.
        /// </summary>
        public const string VersionRangesOverlap = "VersionRangesOverlap";
        #endregion
    }
}

/*
 * Builds every MappingDefinitionError used when loading and checking mapping files, one static
 * method per kind of problem. Each method passes the offending mapping content (or null when the
 * error concerns a whole file), an error ID and a message formatted with the current culture to a
 * private subclass that reaches the base constructor. Except for two methods, the ID is the
 * method's own name through nameof, so renaming a method changes the ID it reports. Callers pick
 * the method matching the check that failed and pass the names, versions and paths that go into
 * the message.
 */
using System.Globalization;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.SourceMapping;
using NationalInstruments.Restricted.Conversion.Classic.Converters.VIInlining;

namespace NationalInstruments.Restricted.Conversion.SourceMapping
{
    internal static class MappingDefinitionErrorFactory
    {
        /// <summary>
        /// A private, sealed subtype that exists only to call the MappingDefinitionError
        /// constructor with content, ID and description. Code outside this class cannot name it and
        /// only ever sees the base type.
        /// </summary>
        private sealed class MappingDefinitionErrorConstructor : MappingDefinitionError
        {
            internal MappingDefinitionErrorConstructor(MappingContent content, string errorId, string description) : base(content, errorId, description)
            {
            }
        }

        /// <summary>
        /// Content is null because the failure concerns the file as a whole rather than any element
        /// in it. The exception text is embedded in the message as given, after the quoted path.
        /// </summary>
        public static MappingDefinitionError ExceptionLoadingMappingFile(string path, string exception)
        {
            return new MappingDefinitionErrorConstructor(null, nameof(ExceptionLoadingMappingFile),
                string.Format(CultureInfo.CurrentCulture, "Failed to load mapping file at path \"{0}\". Inner exception: {1}", path, exception));
        }

        /// <summary>
        /// Content is null and no path is included, so the message carries only the supplied
        /// exception text.
        /// </summary>
        public static MappingDefinitionError ExceptionLoadingComponentDescriptionFile(string exception)
        {
            return new MappingDefinitionErrorConstructor(null, nameof(ExceptionLoadingComponentDescriptionFile),
                string.Format(CultureInfo.CurrentCulture, "Exception while loading component description file: {0}", exception));
        }

        /// <summary>
        /// Used when a terminal name on the old VI has no counterpart on the new VI. For example,
        /// version 3 and terminal "x" give "Version 3: A terminal mapping is required for terminal
        /// "x". No terminal with this name exists on the new VI."
        /// </summary>
        public static MappingDefinitionError TerminalMappingRequiredForChangedTerminalName(MappingContent content, int version, string terminalName)
        {
            return new MappingDefinitionErrorConstructor(content, nameof(TerminalMappingRequiredForChangedTerminalName),
                string.Format(CultureInfo.CurrentCulture, "Version {0}: A terminal mapping is required for terminal \"{1}\". No terminal with this name exists on the new VI.", version, terminalName));
        }

        public static MappingDefinitionError CompatibilityVIMappingHasTerminalMappings(MappingContent content)
        {
            return new MappingDefinitionErrorConstructor(content, nameof(CompatibilityVIMappingHasTerminalMappings),
                string.Format(CultureInfo.CurrentCulture, "Compatibility VI targets should not have TerminalMappings."));
        }

        /// <summary>
        /// The version appears first, then the path as written in the mapping, then the path it
        /// resolved to, then the load result text. Callers must pass contentPath and resolvedPath
        /// in that order, because both are strings and the compiler cannot catch a swap.
        /// </summary>
        public static MappingDefinitionError CouldNotLoadFile(MappingContent content, int version, string contentPath, string resolvedPath, string loadResult)
        {
            return new MappingDefinitionErrorConstructor(content, nameof(CouldNotLoadFile),
                string.Format(
                    CultureInfo.CurrentCulture, "Version {0}: Could not load \"{1}\" from path \"{2}\". Load returned a result of {3}.",
                    version,
                    contentPath,
                    resolvedPath,
                    loadResult));
        }

        /// <summary>
        /// Unlike CouldNotLoadFile, this message has no version, resolved path or load result, only
        /// the content path in quotes.
        /// </summary>
        public static MappingDefinitionError CouldNotLoadTargetFile(MappingContent content, string contentPath)
        {
            return new MappingDefinitionErrorConstructor(content, nameof(CouldNotLoadTargetFile),
                string.Format(CultureInfo.CurrentCulture, "Could not load \"{0}\".", contentPath));
        }

        public static MappingDefinitionError OldNameIsIncorrect(MappingContent content, int version, string oldName)
        {
            return new MappingDefinitionErrorConstructor(content, nameof(OldNameIsIncorrect),
                string.Format(CultureInfo.CurrentCulture, "Version {0}: The mapping specifies a terminal mapping for a terminal named \"{1}\", but no such terminal exists.", version, oldName));
        }

        public static MappingDefinitionError PolyVIMustBeIgnorable(MappingContent content)
        {
            return new MappingDefinitionErrorConstructor(content, nameof(PolyVIMustBeIgnorable),
                string.Format(CultureInfo.CurrentCulture, "Polymorphic Virtual Instruments must be mapped to an IgnorableTarget."));
        }

        public static MappingDefinitionError NonFileReasonCannotBeUsedForNonPolymorphicVIs(MappingContent content)
        {
            return new MappingDefinitionErrorConstructor(content, nameof(NonFileReasonCannotBeUsedForNonPolymorphicVIs),
                string.Format(CultureInfo.CurrentCulture, "Virtual Instruments that are not polymorphic should not use the NonFile reason on IgnorableTargets."));
        }

        /// <summary>
        /// The version, the path from the mapping and the resolved path fill placeholders 0, 1 and
        /// 2. The message states that the resolved path itself is invalid, not that loading failed.
        /// </summary>
        public static MappingDefinitionError ResolvedPathIsInvalid(MappingContent content, int version, string contentPath, string resolvedPath)
        {
            return new MappingDefinitionErrorConstructor(content, nameof(ResolvedPathIsInvalid),
                string.Format(
                    CultureInfo.CurrentCulture, "Version {0}: Could not load \"{1}\". Resolved path \"{2}\" is invalid.",
                    version,
                    contentPath,
                    resolvedPath));
        }

        /// <summary>
        /// The version range is passed as already formatted text and placed unquoted, while the
        /// path is quoted.
        /// </summary>
        public static MappingDefinitionError VersionRangesOverlap(MappingContent content, string versionRange, string path)
        {
            return new MappingDefinitionErrorConstructor(content, nameof(VersionRangesOverlap),
                string.Format(CultureInfo.CurrentCulture, "Version range {0} overlaps with other version ranges defined for path \"{1}\".", versionRange, path));
        }

        /// <summary>
        /// Used when the original VI has several terminals with the same name and the target has no
        /// NodeMutation covering them. The version and terminal name fill the two placeholders.
        /// </summary>
        public static MappingDefinitionError NodeMutationMissingForAmbiguousTerminals(MappingContent content, int version, string terminalName)
        {
            return new MappingDefinitionErrorConstructor(content, nameof(NodeMutationMissingForAmbiguousTerminals),
                string.Format(CultureInfo.CurrentCulture,
                    "Version {0}: The terminal name \"{1}\" is ambiguous on the original VI, and the target does not have a NodeMutation specifying TerminalMappings for each of the ambiguous terminals with the OldName and OldIndex.",
                    version,
                    terminalName));
        }

        /// <summary>
        /// Placeholder 1 appears twice, so the terminal name shows both in the ambiguity clause and
        /// as OldName. For example, version 2, name "x" and index 1 end with OldName="x" and
        /// OldIndex=1.
        /// </summary>
        public static MappingDefinitionError TerminalMappingNotFoundForAmbiguousTerminal(MappingContent content, int version, string terminalName, int index)
        {
            return new MappingDefinitionErrorConstructor(content, nameof(TerminalMappingNotFoundForAmbiguousTerminal),
                string.Format(CultureInfo.CurrentCulture,
                    "Version {0}: The terminal name \"{1}\" is ambiguous on the original VI, and the NodeMutation does not include a TerminalMapping with OldName=\"{1}\" and OldIndex={2}.",
                    version,
                    terminalName, index));
        }

        /// <summary>
        /// Reports the opposite of ambiguity: the CG side had exactly one terminal with the name,
        /// yet the mapping lists more than one entry for it.
        /// </summary>
        public static MappingDefinitionError MultipleMappingsForSameOriginalTerminal(MappingContent content, int version, string terminalName)
        {
            return new MappingDefinitionErrorConstructor(content, nameof(MultipleMappingsForSameOriginalTerminal),
                string.Format(CultureInfo.CurrentCulture, "Version {0}: Only one CG terminal had the name \"{1}\" but there are multiple mappings for it.", version,
                    terminalName));
        }

        public static MappingDefinitionError NewNameInTerminalMappingDoesNotExist(MappingContent content, int version, string terminalName)
        {
            return new MappingDefinitionErrorConstructor(content, nameof(NewNameInTerminalMappingDoesNotExist),
                string.Format(CultureInfo.CurrentCulture, "Version {0}: NewName \"{1}\" does not match an actual new name.", version, terminalName));
        }

        /// <summary>
        /// Placeholder 1 receives actualOldIndex and placeholder 2 receives mappingOldIndex.
        /// Swapping the two integers at a call site would still compile but would reverse the
        /// meaning of the message.
        /// </summary>
        public static MappingDefinitionError OldIndexIsIncorrect(MappingContent content, int version, int actualOldIndex, int mappingOldIndex, string terminalName)
        {
            return new MappingDefinitionErrorConstructor(content, nameof(OldIndexIsIncorrect),
                string.Format(CultureInfo.CurrentCulture, "Version {0}: The actual old index \"{1}\" does not match the mapping OldIndex \"{2}\" for terminal \"{3}\".", version,
                    actualOldIndex, mappingOldIndex, terminalName));
        }

        /// <summary>
        /// The message speaks of exactly one target. The same error therefore covers both a source
        /// with several targets and, if a caller uses it that way, a source with none.
        /// </summary>
        public static MappingDefinitionError MappingSourceHasMoreThanOneTarget(MappingContent content)
        {
            return new MappingDefinitionErrorConstructor(content, nameof(MappingSourceHasMoreThanOneTarget), string.Format(CultureInfo.CurrentCulture, "Mapping source should have exactly one target."));
        }

        /// <summary>
        /// The path is inserted through its string conversion by string.Format. A null path yields
        /// an empty string after "Invalid path: ".
        /// </summary>
        public static MappingDefinitionError InvalidPath(MappingContent content, LVPath path)
        {
            return new MappingDefinitionErrorConstructor(content, nameof(InvalidPath), string.Format(CultureInfo.CurrentCulture, "Invalid path: {0}", path));
        }

        /// <summary>
        /// contentType names the kind of source and sourceDescription identifies it. For example,
        /// "VI" and "a.vi" give "The source VI "a.vi" is defined more than once."
        /// </summary>
        public static MappingDefinitionError SourceDefinedMoreThanOnce(MappingContent content, string contentType, string sourceDescription)
        {
            return new MappingDefinitionErrorConstructor(content, nameof(SourceDefinedMoreThanOnce),
                string.Format(CultureInfo.CurrentCulture, "The source {0} \"{1}\" is defined more than once.", contentType, sourceDescription));
        }

        /// <summary>
        /// The decimal and hexadecimal forms are passed separately, so the caller chooses the hex
        /// notation. For example, 255 and "0xFF" give "The source property ID 255 (0xFF) is defined
        /// more than once."
        /// </summary>
        public static MappingDefinitionError SourcePropertyIdDefinedMoreThanOnce(MappingContent content, int identifier, string identifierInHex)
        {
            return new MappingDefinitionErrorConstructor(content, nameof(SourcePropertyIdDefinedMoreThanOnce),
                string.Format(CultureInfo.CurrentCulture, "The source property ID {0} ({1}) is defined more than once.", identifier, identifierInHex));
        }

        /// <summary>
        /// The same two-form pattern as the property ID error, applied to event codes: the decimal
        /// code first, then the caller-formatted hex text in parentheses.
        /// </summary>
        public static MappingDefinitionError SourceEventCodeDefinedMoreThanOnce(MappingContent content, int eventCode, string eventCodeInHex)
        {
            return new MappingDefinitionErrorConstructor(content, nameof(SourceEventCodeDefinedMoreThanOnce),
                string.Format(CultureInfo.CurrentCulture, "The source event code {0} ({1}) is defined more than once.", eventCode, eventCodeInHex));
        }

        /// <summary>
        /// The primitive ID is written through its own string conversion inside quotes.
        /// </summary>
        public static MappingDefinitionError InvalidPrimitiveId(MappingContent content, PrimitiveId primitiveId)
        {
            return new MappingDefinitionErrorConstructor(content, nameof(InvalidPrimitiveId),
                string.Format(CultureInfo.CurrentCulture, "The value \"{0}\" is not a recognized primitive ID.", primitiveId));
        }

        public static MappingDefinitionError InvalidQualifiedName(MappingContent content)
        {
            return new MappingDefinitionErrorConstructor(content, nameof(InvalidQualifiedName), string.Format(CultureInfo.CurrentCulture, "Missing or invalid qualified name."));
        }

        /// <summary>
        /// The message states the two accepted CallerMoc values, VI and CDL, next to the rejected
        /// value.
        /// </summary>
        public static MappingDefinitionError InvalidCallerMoc(MappingContent content, string callerMoc)
        {
            return new MappingDefinitionErrorConstructor(content, nameof(InvalidCallerMoc), string.Format(CultureInfo.CurrentCulture, "CallerMoc \"{0}\" is invalid. CallerMoc must be specified as VI or CDL.", callerMoc));
        }

        /// <summary>
        /// Takes a MappingTarget rather than general content, so the error always points at the
        /// target whose CallerMoc values repeat. Passing it as content relies on MappingTarget
        /// converting to MappingContent.
        /// </summary>
        public static MappingDefinitionError CallerMocNotUnique(MappingTarget content, string callerMoc)
        {
            return new MappingDefinitionErrorConstructor(content, nameof(CallerMocNotUnique), string.Format(CultureInfo.CurrentCulture, "CallerMoc \"{0}\" is not unique.", callerMoc));
        }

        /// <summary>
        /// Takes the TerminalMapping itself as content, so the error points at the exact mapping
        /// that lacks an OldName.
        /// </summary>
        public static MappingDefinitionError OldNameRequiredForVIMutations(TerminalMapping content)
        {
            return new MappingDefinitionErrorConstructor(content, nameof(OldNameRequiredForVIMutations), string.Format(CultureInfo.CurrentCulture,
                "The TerminalMapping is missing an OldName value. The OldName is required when mapping VIs."));
        }

        /// <summary>
        /// The message applies to a mapping that has a NewIndex but no NewName. It allows NewName
        /// to be absent only when the terminal has been removed.
        /// </summary>
        public static MappingDefinitionError NewNameRequiredForVIMutations(TerminalMapping content)
        {
            return new MappingDefinitionErrorConstructor(content, nameof(NewNameRequiredForVIMutations), string.Format(CultureInfo.CurrentCulture,
                "The TerminalMapping specifies a NewIndex but does not specify a NewName. When mapping VIs, the NewName is required for all TerminalMappings where the terminal has not been removed."));
        }

        /// <summary>
        /// The message names no index value, so the caller's content is the only pointer to which
        /// mappings clash.
        /// </summary>
        public static MappingDefinitionError OldIndexNotUnique(MappingContent content)
        {
            return new MappingDefinitionErrorConstructor(content, nameof(OldIndexNotUnique), string.Format(CultureInfo.CurrentCulture,
                "Multiple terminal mappings have the same OldIndex value."));
        }

        /// <summary>
        /// Raised when an OldName matches several terminals and at least one TerminalMapping for it
        /// lacks an OldIndex.
        /// </summary>
        public static MappingDefinitionError OldIndexRequiredForAmbiguousOldName(MappingContent content, string terminalName)
        {
            return new MappingDefinitionErrorConstructor(content, nameof(OldIndexRequiredForAmbiguousOldName), string.Format(CultureInfo.CurrentCulture,
                "The OldName \"{0}\" is ambiguous and the OldIndex is not specified on each TerminalMapping.", terminalName));
        }

        public static MappingDefinitionError NewNameIsDuplicated(MappingContent content, string terminalName)
        {
            return new MappingDefinitionErrorConstructor(content, nameof(NewNameIsDuplicated), string.Format(CultureInfo.CurrentCulture,
                "The NewName \"{0}\" is used for more than one TerminalMapping.", terminalName));
        }

        /// <summary>
        /// This is the node (primitive) counterpart of OldNameRequiredForVIMutations. For nodes the
        /// OldIndex, not the OldName, is the required key.
        /// </summary>
        public static MappingDefinitionError OldIndexRequiredForPrimitiveMutations(MappingContent content)
        {
            return new MappingDefinitionErrorConstructor(content, nameof(OldIndexRequiredForPrimitiveMutations), string.Format(CultureInfo.CurrentCulture,
                "The TerminalMapping is missing an OldIndex value. The OldIndex is required when mapping nodes."));
        }

        public static MappingDefinitionError NewNameRequiredForPrimitiveMutations(MappingContent content)
        {
            return new MappingDefinitionErrorConstructor(content, nameof(NewNameRequiredForPrimitiveMutations), string.Format(CultureInfo.CurrentCulture,
                "The TerminalMapping is missing an NewName value. The NewName is required when mapping nodes."));
        }

        /// <summary>
        /// Takes no arguments and has null content, so the error carries no detail beyond its fixed
        /// message.
        /// </summary>
        public static MappingDefinitionError MappingFileIsInvalid()
        {
            return new MappingDefinitionErrorConstructor(null, nameof(MappingFileIsInvalid), string.Format(CultureInfo.CurrentCulture, "Mapping file is invalid."));
        }

        /// <summary>
        /// The message names the runtime type of the target, so a subclass shows under its own
        /// name. A null target throws NullReferenceException at GetType before any error is built.
        /// </summary>
        public static MappingDefinitionError TargetDoesNotApplyToSource(MappingTarget mappingTarget, string sourceType)
        {
            return new MappingDefinitionErrorConstructor(mappingTarget, nameof(TargetDoesNotApplyToSource),
                string.Format(CultureInfo.CurrentCulture, "The target {0} does not apply to {1} sources.", mappingTarget.GetType().Name, sourceType));
        }

        /// <summary>
        /// Unlike most methods here, the ID is a fixed string literal rather than nameof, so
        /// renaming this method leaves the reported ID unchanged.
        /// </summary>
        public static MappingDefinitionError CouldNotFindClassProperty(MappingContent content, string propertyName, string classFile, int version)
        {
            return new MappingDefinitionErrorConstructor(content, "CouldNotFoundClassProperty",
                string.Format(CultureInfo.CurrentCulture, "Version {0}: Could not find property \"{1}\" on class file \"{2}\".", version, propertyName, classFile));
        }

        /// <summary>
        /// The source's runtime type name and the file type fill the message. A null source throws
        /// at GetType.
        /// </summary>
        public static MappingDefinitionError MappingSourceDoesNotApplyToClassFile(MappingSource mappingSource, string fileType)
        {
            return new MappingDefinitionErrorConstructor(mappingSource, nameof(MappingSourceDoesNotApplyToClassFile),
                string.Format(CultureInfo.CurrentCulture, "The source \"{0}\" does not apply to \"{1}\" file.", mappingSource.GetType().Name, fileType));
        }

        public static MappingDefinitionError ParentClassIsNotMappedForDerivedClass(MappingContent content, string parentClass)
        {
            return new MappingDefinitionErrorConstructor(content, nameof(ParentClassIsNotMappedForDerivedClass), string.Format(CultureInfo.CurrentCulture, "The parent class \"{0}\" is not mapped.", parentClass));
        }

        /// <summary>
        /// The version comes first, then the parent and derived class names. The message says the
        /// parent's path is missing on the derived class's mapping source.
        /// </summary>
        public static MappingDefinitionError ParentClassPathIsNotSpecifiedOnDerivedClass(MappingContent content, string parentClass, string derivedClass, int version)
        {
            return new MappingDefinitionErrorConstructor(content, nameof(ParentClassPathIsNotSpecifiedOnDerivedClass),
                string.Format(CultureInfo.CurrentCulture, "Version {0}: The path of the parent class \"{1}\" is not specified on the mapping source for derived class \"{2}\".", version,
                    parentClass, derivedClass));
        }

        /// <summary>
        /// Content is null even though a member is named, so the error identifies its subject only
        /// through the member name, class name and version in the text.
        /// </summary>
        public static MappingDefinitionError ClassMemberIsNotMappedForClassFile(string memberName, string className, int version)
        {
            return new MappingDefinitionErrorConstructor(null, nameof(ClassMemberIsNotMappedForClassFile),
                string.Format(CultureInfo.CurrentCulture, "Version {0}: The class member \"{1}\" is not mapped for the class \"{2}\".", version, memberName, className));
        }

        public static MappingDefinitionError NodeCouldNotBeCreated(MappingContent content)
        {
            return new MappingDefinitionErrorConstructor(content, nameof(NodeCouldNotBeCreated), string.Format(CultureInfo.CurrentCulture, "The NodeName is invalid. The node could not be created."));
        }

        /// <summary>
        /// This method and the next two report a missing ProductMap entry. They differ only in what
        /// identifies the source: a file path, a primitive ID string or a refnum's qualified name.
        /// </summary>
        public static MappingDefinitionError ProductMapEntryNotPresentForFilePath(MappingContent content, string filePath)
        {
            return new MappingDefinitionErrorConstructor(content, nameof(ProductMapEntryNotPresentForFilePath),
                string.Format(CultureInfo.CurrentCulture, "The source {0} does not have a ProductMap entry.", filePath));
        }

        public static MappingDefinitionError ProductMapEntryNotPresentForPrimitiveId(MappingContent content, string primitiveId)
        {
            return new MappingDefinitionErrorConstructor(content, nameof(ProductMapEntryNotPresentForPrimitiveId),
                string.Format(CultureInfo.CurrentCulture, "The PrimitiveID {0} does not have a ProductMap entry.", primitiveId));
        }

        public static MappingDefinitionError ProductMapEntryNotPresentForRefnumSource(MappingContent content, string qualifiedName)
        {
            return new MappingDefinitionErrorConstructor(content, nameof(ProductMapEntryNotPresentForRefnumSource),
                string.Format(CultureInfo.CurrentCulture, "The refnum source {0} does not have a ProductMap entry.", qualifiedName));        
        }

        /// <summary>
        /// Wraps an inlining validation result by reusing its own ErrorId and Description. The ID
        /// comes from the validation error, not from this method's name.
        /// </summary>
        public static MappingDefinitionError InliningValidationError(MappingContent content, InliningValidationError validationError)
        {
            return new MappingDefinitionErrorConstructor(content, validationError.ErrorId, validationError.Description);
        }
    }
}

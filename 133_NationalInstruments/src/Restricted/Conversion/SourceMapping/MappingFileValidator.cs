/*
 * Checks a mapping definition against the classic files it points at, and records each problem
 * with an error manager under the path of the mapping file being validated. The entry point takes
 * a path and a loaded definition and walks its components. For each file-path source it loads the
 * classic file for every supported, installed major version in the source's range. The kind of
 * each loaded file (custom control, class, VI or polymorphic VI) selects the target checks; VI
 * checks compare the original connector terminals with the target's terminals and any NodeMutation
 * terminal mappings. When a containing package reference is given, each mapping source also goes
 * to a product map validator.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.CommonModel;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.FileTypes.ClassFiles;
using NationalInstruments.Conversion.Classic.FileTypes.Common;
using NationalInstruments.Conversion.Classic.FileTypes.VI;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Conversion.Classic.VI;
using NationalInstruments.Conversion.SourceMapping;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Restricted.Conversion.Classic;
using NationalInstruments.Restricted.Conversion.Classic.Converters.VIInlining;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.Restricted.Conversion.SourceMapping
{
    /// <summary>
    /// Validates a single mapping file. For a bundle, it is typically called repeatedly for each mapping file it includes.
    /// The validator will first visit all <see cref="FilePathSource"/>s of the main mapping file (i.e. directly listed in the package definition file).
    /// It will then repeat for any <see cref="NationalInstruments.Conversion.Classic.FileTypes.Common.ClassicFile"/> referenced by the main mapping file.
    /// Example:
    /// /////////////////////////
    /// // Package1.bundle
    /// MappingFiles: MyMappingFile1.xml
    /// 
    /// // MyMappingFile1.xml (contents)
    /// List:
    ///   FilePathSource
    ///     FilePath: "Src/MyControl.ctl"
    ///     ============================
    /// ===============================
    /// 
    /// // Abbreviated file system structure:
    /// MainFolder
    ///   Package1.bundle
    ///   MyMappingFile1
    ///   Src
    ///     MyControl.ctl
    /// 
    /// Since a bundle was open, the file loader is for package objects.
    /// The MyMappingFile1.xml is loaded as a MappingDefinition and a MappingFileValidator is instantiated.
    /// The MyMappingFile1.xml contains a top-level FilePathSource with FilePath="Src/MyControl.ctl" with a refrenced file: MyControl.ctl.
    /// The MappingFileValidater.LoadClassicFiles method handles obtaining the actual MyControl.ctl from the FilePathSource FilePath attribute.
    /// The check for a given MappingFile is done in the validation method of MappingFileValidator.
    /// Checking the targets involves checking if the target of the FilePathSource is actually mapping something.
    /// Further more based on the type a correct target type is required.
    /// </summary>
    internal class MappingFileValidator
    {
        /// <summary>
        /// Errors are filed under the mapping file whose validation started most recently. Because
        /// Last() throws on an empty list, nothing may log an error before the first call to
        /// ValidateAsync has added a path.
        /// </summary>
        private NationalInstruments.Conversion.Classic.LVPath CurrentMappingFilePath { get { return _mappingFilesValidated.Last(); } }
        /// <summary>
        /// Paths in the order validation was started; a path validated twice appears twice.
        /// </summary>
        internal IEnumerable<NationalInstruments.Conversion.Classic.LVPath> MappingFilesValidated
        {
            get { return _mappingFilesValidated; }
        }

        private readonly ICompositionHost _host;
        private readonly MappingFileErrorManager _errorManager;
        private readonly INextGenFileLoader _fileLoader;
        /// <summary>
        /// True only when the constructor received a containing package reference; it decides
        /// whether product map validation runs at all.
        /// </summary>
        private readonly bool _isPackageMappingValidation;
        /// <summary>
        /// Stays null outside package validation, so every use of it is guarded by the package
        /// flag.
        /// </summary>
        private readonly ProductMapValidator _productMapValidator;
        /// <summary>
        /// The last entry is the current mapping file for LogError, so entries are only ever
        /// appended.
        /// </summary>
        private readonly List<NationalInstruments.Conversion.Classic.LVPath> _mappingFilesValidated = new List<NationalInstruments.Conversion.Classic.LVPath>();

        /// <summary>
        /// A null containingPackageReference means plain mapping validation; any non-null value
        /// switches on the package checks and is passed on to the product map validator.
        /// </summary>
        internal MappingFileValidator(ICompositionHost host, INextGenFileLoader fileLoader, string containingPackageReference = null)
        {
            _host = host;
            // Errors are kept by the error manager rather than by this instance, so they are
            // grouped by mapping file path instead of by validator.
            _errorManager = _host.GetSharedExportedValue<MappingFileErrorManager>();
            _fileLoader = fileLoader;
            _isPackageMappingValidation = containingPackageReference != null;

            if (_isPackageMappingValidation == true)
            {
                // The validator receives this instance, which exposes LogError internally.
                _productMapValidator = new ProductMapValidator(host.GetSharedExportedValue<PackageMappingManager>(), this, containingPackageReference);
            }
        }

        /// <summary>
        /// Returns the errors the error manager holds for the given path after every component has
        /// been visited. A null definition yields a single invalid-file error, which is returned
        /// directly rather than logged.
        /// </summary>
        internal async Task<IEnumerable<MappingDefinitionError>> ValidateAsync(NationalInstruments.Conversion.Classic.LVPath mappingFilePath, MappingDefinition mappingDefinition)
        {
            // The path is recorded before the null check so that it becomes the current mapping
            // file before any error can be logged.
            _mappingFilesValidated.Add(mappingFilePath);

            if (mappingDefinition == null)
            {
                return MappingDefinitionErrorFactory.MappingFileIsInvalid().ToEnumerable();
            }

            // A component can pass both the file-path check and the mapping-source check below,
            // because the two casts are independent rather than exclusive.
            foreach (var component in mappingDefinition.Components)
            {
                var filePathSource = component as FilePathSource;

                if (filePathSource != null)
                {
                    // Components are validated one at a time, since each awaited check finishes
                    // before the next component starts.
                    await ValidateAsync(filePathSource, mappingDefinition);
                }

                if (_isPackageMappingValidation == true)
                {
                    var mappingSource = component as MappingSource;

                    if (mappingSource != null)
                    {
                        mappingSource.AcceptMappingSourceVisitor(_productMapValidator);
                    }
                }
            }

            return _errorManager.GetErrors(mappingFilePath);
        }

        /// <summary>
        /// Runs one check for each kind of file that occurs in the version map. A source whose file
        /// is a class in one version and a VI in another therefore gets both the class and the VI
        /// checks. When no version could be loaded, nothing is checked beyond the load errors
        /// already logged.
        /// </summary>
        private async Task ValidateAsync(FilePathSource filePathSource, MappingDefinition mappingDefinition)
        {
            var classicFileMap = LoadClassicFiles(filePathSource);

            // Nothing loaded for any version in the range, because of invalid paths, failed loads,
            // uninstalled versions or an empty range, so there is nothing to validate against.
            if (classicFileMap.Any() == false)
            {
                return;
            }

            // Process Custom Controls
            if (classicFileMap.Values.Any(file => file is CustomControl) == true)
            {
                await ValidateCustomControlMappingAsync(filePathSource);
            }

            // Process Classes
            if (classicFileMap.Values.Any(file => file is ClassFile) == true)
            {
                await ValidateClassFileMappingAsync(filePathSource, classicFileMap, mappingDefinition);
            }

            // Process Virtual Instruments
            if (classicFileMap.Values.Any(file => file is NationalInstruments.Conversion.Classic.VI.VirtualInstrument) == true)
            {
                await ValidateVirtualInstrumentMappingAsync(filePathSource, classicFileMap);
            }

            // Process Poly Virtual Instruments
            if (classicFileMap.Values.Any(file => file is PolyVirtualInstrument) == true)
            {
                ValidatePolyVirtualInstrumentMapping(filePathSource);
            }
        }

        /// <summary>
        /// A polymorphic VI may only be mapped to an ignorable target; any other target kind logs
        /// an error.
        /// </summary>
        private void ValidatePolyVirtualInstrumentMapping(FilePathSource filePathSource)
        {
            if (filePathSource.Target is IgnorableTarget == false)
            {
                LogError(MappingDefinitionErrorFactory.PolyVIMustBeIgnorable(filePathSource.Target));
            }
        }

        /// <summary>
        /// A class must be mapped through a ClassPathSource. Its parent, when it has one, must be
        /// mapped in the same definition. Its target type, if given by qualified name, must load.
        /// Then each class file in the version map has its members and properties checked, using
        /// the version key in its messages.
        /// </summary>
        private async Task ValidateClassFileMappingAsync(FilePathSource filePathSource, System.Collections.Generic.Dictionary<int, NationalInstruments.Conversion.Classic.FileTypes.Common.ClassicFile> classFiles, MappingDefinition mappingDefinition)
        {
            var classPathSource = filePathSource as ClassPathSource;

            if (classPathSource == null)
            {
                LogError(MappingDefinitionErrorFactory.MappingSourceDoesNotApplyToClassFile(filePathSource, "Class"));
                return;
            }

            var parentClassPath = classPathSource.ParentPath;

            if (parentClassPath != null)
            {
                // The parent must be listed as another ClassPathSource of this same definition,
                // matched by equal FilePath; mappings in other files are not searched.
                bool isParentOfDerivedClassMapped = mappingDefinition.Components.OfType<ClassPathSource>().Any(element => element.FilePath == parentClassPath);
                if (isParentOfDerivedClassMapped == false)
                {
                    LogError(MappingDefinitionErrorFactory.ParentClassIsNotMappedForDerivedClass(classPathSource, parentClassPath.GetFileName()));
                }
            }

            // Stays null when the class target is not a FileQualifiedNameTarget;
            // ValidateClassProperties then skips the target property lookup.
            IEnumerable<TypeDefinitionMemberProperty> memberProperties = null;

            var classQualifiedNameTarget = classPathSource.Target as FileQualifiedNameTarget;

            // Other target kinds skip the member property lookup, and the per-version checks still
            // run.
            if (classQualifiedNameTarget != null)
            {
                var resolvedTarget = await _fileLoader.LoadDefinitionAsync(classQualifiedNameTarget.QualifiedName) as GTypeDefinition;

                if (resolvedTarget == null)
                {
                    LogError(MappingDefinitionErrorFactory.CouldNotLoadTargetFile(classQualifiedNameTarget, classQualifiedNameTarget.QualifiedName.ToString()));
                    // Returning here skips the per-version member and property checks for this
                    // class, so only the load error is reported.
                    return;
                }

                memberProperties = resolvedTarget.MemberProperties;
            }

            foreach (var versionClassFilePair in classFiles)
            {
                var version = versionClassFilePair.Key;
                var classicFile = versionClassFilePair.Value as ClassFile;

                if (classicFile != null)
                {
                    // The classic file itself declares a parent while the mapping gives none,
                    // which makes it a derived class whose mapping is missing the parent path.
                    if (classicFile.ParentClassPath != null && classPathSource.ParentPath == null)
                    {
                        LogError(MappingDefinitionErrorFactory.ParentClassPathIsNotSpecifiedOnDerivedClass(classPathSource, classicFile.ParentClassPath.GetFileName(), classicFile.Path.GetFileName(), version));
                    }

                    await ValidateClassMembersAsync(classPathSource, classicFile, version);

                    ValidateClassProperties(classPathSource, classicFile, memberProperties, version);
                }
            }
        }

        /// <summary>
        /// Each member of the class is mapped either by a same-named entry in the class mapping or
        /// by a separate file mapping for the member's path. A mapped member whose path resolves
        /// and whose file loads is then checked as a custom control, or as a VI when its target is
        /// a FileQualifiedNameTarget. Members with other file kinds or targets get no further
        /// checks.
        /// </summary>
        private async Task ValidateClassMembersAsync(ClassPathSource classPathSource, ClassFile classFile, int version)
        {
            foreach (var member in classFile.Members)
            {
                MappingTarget filePathSourceMapping = null;
                // Member names are compared with ordinary string equality, so the match is
                // case-sensitive.
                ClassMemberNameSource classMemberNameSource = classPathSource.Members.FirstOrDefault(m => m.Name == member.Name);

                // The file-mapping lookup runs only when no named entry exists, because the &&
                // stops evaluation early; the out value stays null otherwise.
                if (classMemberNameSource == null && TryFindFilePathSourceMappingsForClassMember(classFile, member, out filePathSourceMapping) == false)
                {
                    LogError(MappingDefinitionErrorFactory.ClassMemberIsNotMappedForClassFile(member.Name, classFile.Path.GetFileName(), version));
                    continue;
                }

                // filePathSourceMapping is null whenever the member entry exists, so later error
                // messages use classMemberTarget instead.
                var classMemberTarget = classMemberNameSource == null ? filePathSourceMapping : classMemberNameSource.Target;
                LVPath memberFilePath;

                // A member whose path cannot be resolved is skipped without an error.
                if (classFile.TryResolvePath(member.Path, out memberFilePath) == false)
                {
                    continue;
                }

                var memberClassicFile = FileLoader.GetFile(memberFilePath, _host);

                if (memberClassicFile == null || IsFileLoadedSuccessfully(memberClassicFile) == false)
                {
                    LogError(MappingDefinitionErrorFactory.CouldNotLoadFile(classMemberNameSource, version, memberFilePath.ToString(), memberFilePath.ToString(), memberClassicFile?.LoadResult.ToString() ?? string.Empty));
                    continue;
                }

                // A custom-control member always ends its checks here, whether or not an error was
                // logged, so it never reaches the VI check below.
                if (await TryValidateClassMemberAsCustomControlAsync(memberClassicFile, classMemberTarget, classMemberTarget) == true)
                {
                    continue;
                }

                // If it's a VI, then try to load that VI and validate that it satisifies the mapping.
                var memberVerboseQualifiedNameTarget = classMemberTarget as FileQualifiedNameTarget;
                if (memberClassicFile is NationalInstruments.Conversion.Classic.VI.VirtualInstrument && memberVerboseQualifiedNameTarget != null)
                {
                    // Wraps the single member file in a one-entry map keyed by the class's
                    // version, so the member goes through the same terminal validation as a
                    // top-level VI.
                    var memberClassFiles_Stub = new Dictionary<int, ClassicFile>() { { version, memberClassicFile } };
                    await ValidateVirtualInstrumentMappingAsync(memberClassFiles_Stub, memberVerboseQualifiedNameTarget);
                }
            }
        }

        /// <summary>
        /// Returns true exactly when the file is a custom control; the target check runs inside and
        /// logs its own errors. Only a FileQualifiedNameTarget is loaded; an UnderlyingTypeTarget
        /// is accepted with no check, and any other target kind is reported.
        /// </summary>
        private async Task<bool> TryValidateClassMemberAsCustomControlAsync(ClassicFile classicFile, MappingTarget classMemberTarget, MappingTarget classMemberMapping)
        {
            if (classicFile is CustomControl)
            {
                switch (classMemberTarget)
                {
                    case FileQualifiedNameTarget fileTarget:
                        await ValidateFileQualifiedNameTargetForCustomControlAsync(fileTarget);
                        break;
                    case UnderlyingTypeTarget _:
                        break;
                    default:
                        LogError(MappingDefinitionErrorFactory.TargetDoesNotApplyToSource(classMemberMapping, "Custom Control"));
                        break;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Looks the member's path up among the file mappings known to the mapping manager, with an
        /// empty qualified name and the class file's own major version.
        /// </summary>
        private bool TryFindFilePathSourceMappingsForClassMember(ClassFile classFile, ClassMember member, out MappingTarget classMemberMapping)
        {
            return _host.GetSharedExportedValue<MappingManager>().TryFindFileMapping(member.Path, QualifiedName.Empty, (int)classFile.Version.Major, out classMemberMapping);
        }

        /// <summary>
        /// Each class property must have a member entry matched by its long name, and that entry
        /// must point at a PropertyNameTarget. When the class target loaded as a type definition,
        /// the property name must also be one of its member properties.
        /// </summary>
        private void ValidateClassProperties(ClassPathSource classPathSource, ClassFile classFile, IEnumerable<TypeDefinitionMemberProperty> memberProperties, int version)
        {
            foreach (var property in classFile.Properties)
            {
                var classMemberNameSource = classPathSource.Members.FirstOrDefault(m => m.Name == property.LongName);

                if (classMemberNameSource == null)
                {
                    LogError(MappingDefinitionErrorFactory.ClassMemberIsNotMappedForClassFile(property.LongName, classFile.Path.GetFileName(), version));
                    continue;
                }

                var propertyNameTarget = classMemberNameSource.Target as PropertyNameTarget;

                if (propertyNameTarget == null)
                {
                    LogError(MappingDefinitionErrorFactory.TargetDoesNotApplyToSource(classMemberNameSource.Target, "Class Property"));
                    continue;
                }

                // A null memberProperties means the class target was not a
                // FileQualifiedNameTarget, so any property name passes. That also means the cast
                // to FileQualifiedNameTarget just below is only reached when the target had that
                // type.
                bool propertyFound = memberProperties == null || memberProperties.Any(p => p.MemberPropertyName == propertyNameTarget.PropertyName);
                if (propertyFound == false)
                {
                    var verboseQualifiedNameTarget = classPathSource.Target as FileQualifiedNameTarget;
                    LogError(MappingDefinitionErrorFactory.CouldNotFindClassProperty(
                        classMemberNameSource, property.LongName, verboseQualifiedNameTarget.QualifiedName.Last, version));
                }
            }
        }

        /// <summary>
        /// Picks one check by target type and stops at the first type that matches.
        /// VICallTargetGroup targets are accepted without any checks, and every other unlisted
        /// target kind is reported as not applying to a VI.
        /// </summary>
        private async Task ValidateVirtualInstrumentMappingAsync(FilePathSource filePathSource, Dictionary<int, ClassicFile> classicFileMap)
        {
            var fileQualifiedNameTarget = filePathSource.Target as FileQualifiedNameTarget;
            var compatibilityVIPathTarget = filePathSource.Target as CompatibilityVIPathTarget;
            var compatibilityVINameTarget = filePathSource.Target as CompatibilityVINameTarget;
            var nodeNameTarget = filePathSource.Target as NodeNameTarget;
            var ignorableTarget = filePathSource.Target as IgnorableTarget;
            var vICallTargetGroup = filePathSource.Target as VICallTargetGroup;

            if (fileQualifiedNameTarget != null)
            {
                await ValidateVirtualInstrumentMappingAsync(classicFileMap, fileQualifiedNameTarget);
            }
            else if (compatibilityVIPathTarget != null)
            {
                await ValidateCompatibilityVIAsync(classicFileMap, compatibilityVIPathTarget);
            }
            else if (compatibilityVINameTarget != null)
            {
                await ValidateCompatibilityVIAsync(classicFileMap, compatibilityVINameTarget);
            }
            else if (nodeNameTarget != null)
            {
                ValidateVirtualInstrumentNodeNameTarget(classicFileMap, nodeNameTarget);
            }
            else if (ignorableTarget != null)
            {
                ValidateVirtualInstrumentIgnorableTarget(ignorableTarget);
            }
            else if (vICallTargetGroup == null)
            {
                LogError(MappingDefinitionErrorFactory.TargetDoesNotApplyToSource(filePathSource.Target, "Virtual Instrument"));
            }
        }

        /// <summary>
        /// Returns the parameter names of the first connector pane's terminals, leaving out
        /// terminals that have no parameter. It logs an error and returns null when the target VI
        /// has no connector pane, and callers stop on null.
        /// </summary>
        private System.Collections.Generic.List<string> GetTargetTerminalsName(NationalInstruments.VI.SourceModel.VirtualInstrument targetVirtualInstrument, FileQualifiedNameTarget fileQualifiedNameTarget)
        {
            var sourceModelConnectorPane = targetVirtualInstrument.Components.OfType<ConnectorPane>().FirstOrDefault();

            if (sourceModelConnectorPane == null)
            {
                LogError(MappingDefinitionErrorFactory.CouldNotLoadTargetFile(fileQualifiedNameTarget, fileQualifiedNameTarget.ToString()));
                return null;
            }

            return
                sourceModelConnectorPane.Components.OfType<ConnectorPaneTerminal>().Where(
                    terminal => terminal.Parameter != null).Select(terminal => terminal.Parameter.Name).ToList();
        }

       /// <summary>
       /// Validate that the NodeMutation section contains valid mappings for all the terminals of the original VI.
       /// </summary>
        private async Task ValidateVirtualInstrumentMappingAsync(Dictionary<int, ClassicFile> classicFileMap, FileQualifiedNameTarget fileQualifiedNameTarget)
        {
            // The loaded definition must be a VI in the source model; any other result counts as a
            // failed load.
            var resolvedVITarget = await _fileLoader.LoadDefinitionAsync(fileQualifiedNameTarget.QualifiedName) as NationalInstruments.VI.SourceModel.VirtualInstrument;

            if (resolvedVITarget == null)
            {
                LogError(MappingDefinitionErrorFactory.CouldNotLoadTargetFile(fileQualifiedNameTarget, fileQualifiedNameTarget.ToString()));
                return;
            }

            var targetTerminalNames = GetTargetTerminalsName(resolvedVITarget, fileQualifiedNameTarget);

            if (targetTerminalNames == null)
            {
                return;
            }

            // Null when the target has no mutation or a mutation of another kind. The terminal
            // checks then treat this as having no terminal mappings, except where an ambiguous
            // name strictly requires one.
            var nodeMutation = fileQualifiedNameTarget.Mutation as NodeMutation;

            // Each loaded version is checked separately, because the connected terminals of the
            // classic VI can differ between versions.
            foreach (var classicFilePair in classicFileMap)
            {
                var version = classicFilePair.Key;
                var vi = classicFilePair.Value as VirtualInstrumentBase;

                if (vi != null)
                {
                    var connectedTerminals = vi.GetConnectedTerminalTypesByIndex().ToList();

                    ValidateAllOriginalTerminalsHaveMapping(fileQualifiedNameTarget, version, targetTerminalNames, nodeMutation, connectedTerminals);
                    // The first check goes from original terminals to mappings and the second from
                    // mappings to original terminals. The second replaces null terminal names with
                    // empty strings, which the first already treats the same way through its
                    // grouping key.
                    ValidateAllMappingsCorrespondToOriginalTerminals(fileQualifiedNameTarget, version, nodeMutation, connectedTerminals);
                }
            }
        }

        /// <summary>
        /// Groups the original terminals by name, ignoring case, with null names grouped under an
        /// empty string. Example: terminals 0 "Error in", 1 "error in" and 2 "Value" give an
        /// ambiguous group of two, which needs a NodeMutation with one mapping per index (OldIndex
        /// 0 and OldIndex 1). "Value" is unambiguous and needs either one valid mapping or a target
        /// terminal named "Value".
        /// </summary>
        private void ValidateAllOriginalTerminalsHaveMapping(MappingTarget mappingTarget, int version, System.Collections.Generic.List<string> targetTerminalNames, NodeMutation nodeMutation, System.Collections.Generic.List<KeyValuePair<int, BaseType>> originalTerminals)
        {
            foreach (var group in originalTerminals.GroupBy(terminal => terminal.Value.Name ?? string.Empty, StringComparer.OrdinalIgnoreCase).ToList())
            {
                var originalTerminalName = group.Key;
                // A name is ambiguous when two or more connected terminals share it
                // case-insensitively; only then must mappings name the exact index.
                var isTerminalNameAmbiguous = group.Count() > 1;

                if (isTerminalNameAmbiguous == true)
                {
                    if (nodeMutation == null)
                    {
                        // Emit error: ambiguous terminal names in the original VI require a NodeMutation element.
                        LogError(MappingDefinitionErrorFactory.NodeMutationMissingForAmbiguousTerminals(mappingTarget, version, originalTerminalName));
                        continue;
                    }

                    // Validate that all ambiguous terminals are mapped
                    foreach (var terminalPair in group)
                    {
                        var actualOriginalIndex = terminalPair.Key;

                        // Mappings with a null OldName are skipped, as in the unambiguous branch.
                        var terminalMappingsForOldName = nodeMutation.TerminalMappings.Where(mapping =>
                            mapping.OldName != null &&
                            mapping.OldName.Equals(originalTerminalName, StringComparison.OrdinalIgnoreCase) &&
                            mapping.OldIndex == actualOriginalIndex);

                        // Zero matches and duplicate matches for the same name and index are
                        // reported the same way. For ambiguous terminals, the NewName is not
                        // checked against the target's terminals.
                        if (terminalMappingsForOldName.HasExactly(1) == false)
                        {
                            LogError(MappingDefinitionErrorFactory.TerminalMappingNotFoundForAmbiguousTerminal(mappingTarget, version, originalTerminalName, actualOriginalIndex));
                            continue;
                        }
                    }
                }
                else
                {
                    // Get terminal mappings where OldName refers to the original terminal name.
                    var terminalMappingsForOldName = nodeMutation == null ? Enumerable.Empty<TerminalMapping>() : nodeMutation.TerminalMappings.Where(mapping => mapping.OldName != null && mapping.OldName.Equals(originalTerminalName, StringComparison.OrdinalIgnoreCase));

                    if (terminalMappingsForOldName.Any())
                    {
                        if (terminalMappingsForOldName.Count() == 1)
                        {
                            // Check that this mapping makes sense
                            var terminalMapping = terminalMappingsForOldName.First();
                            var actualOriginalIndex = group.First().Key;

                            // An OldIndex of -1 accepts any index; any other value must equal the
                            // terminal's actual index in the original VI.
                            if (terminalMapping.OldIndex != -1 && terminalMapping.OldIndex != actualOriginalIndex)
                            {
                                LogError(MappingDefinitionErrorFactory.OldIndexIsIncorrect(nodeMutation, version, actualOriginalIndex, terminalMapping.OldIndex, originalTerminalName));
                            }

                            // A mapping marked as removed in the new version needs no target
                            // terminal. Otherwise NewName must match a target terminal name,
                            // ignoring case.
                            if (terminalMapping.RemovedInNextGen == false && !targetTerminalNames.Contains(terminalMapping.NewName, StringComparer.OrdinalIgnoreCase))
                            {
                                LogError(MappingDefinitionErrorFactory.NewNameInTerminalMappingDoesNotExist(nodeMutation, version, terminalMapping.NewName));
                            }
                        }
                        else // More than one (i.e. ambiguous) mapping exists for the same original terminal
                        {
                            LogError(MappingDefinitionErrorFactory.MultipleMappingsForSameOriginalTerminal(nodeMutation, version, originalTerminalName));
                        }
                    }
                    else 
                    {
                        // If there's no NodeMutation or if there's no TerminalMapping for the Old Name try to find it in the target VI.
                        if (!targetTerminalNames.Contains(originalTerminalName, StringComparer.OrdinalIgnoreCase))
                        {
                            LogError(MappingDefinitionErrorFactory.TerminalMappingRequiredForChangedTerminalName(mappingTarget, version, originalTerminalName));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The reverse check: every terminal mapping's OldName must match some original terminal
        /// name, ignoring case. Indexes are not compared here, so a mapping whose OldName exists
        /// but whose OldIndex is wrong only shows up in the other check.
        /// </summary>
        private void ValidateAllMappingsCorrespondToOriginalTerminals(MappingTarget mappingTarget, int version, NodeMutation nodeMutation, List<KeyValuePair<int, BaseType>> originalTerminals)
        {
            var terminalMappings = nodeMutation != null ? nodeMutation.TerminalMappings : Enumerable.Empty<TerminalMapping>();
            var sanitizedOriginalTerminals = SanitizeNullTerminalNames(originalTerminals);

            foreach (var terminalMapping in terminalMappings)
            {
                var isAnyOriginalTerminalNameMatched = sanitizedOriginalTerminals.Where(terminalPair => terminalPair.Value.Name.Equals(terminalMapping.OldName, StringComparison.OrdinalIgnoreCase)).Any();

                if (isAnyOriginalTerminalNameMatched == false)
                {
                    // Emit error: Mapping OldName cannot be found in original VI
                    LogError(MappingDefinitionErrorFactory.OldNameIsIncorrect(mappingTarget, version, terminalMapping.OldName));
                    continue;
                }
            }
        }

        /// <summary>
        /// The list itself is copied, but each entry holds a reference to the same terminal type
        /// object. Setting Name therefore replaces null with an empty string on the caller's
        /// objects as well.
        /// </summary>
        private List<KeyValuePair<int, BaseType>> SanitizeNullTerminalNames(List<KeyValuePair<int, BaseType>> originalTerminals)
        {
            var result = originalTerminals.ToList();

            foreach (var entry in result)
            {
                entry.Value.Name = entry.Value.Name ?? string.Empty;
            }

            return result;
        }

        /// <summary>
        /// Resolves the path target against the mapping manager's default mapping location, then
        /// loads it. The target's path text is used as the description in error messages.
        /// </summary>
        private async Task ValidateCompatibilityVIAsync(Dictionary<int, ClassicFile> classicFileMap, CompatibilityVIPathTarget compatibilityVIPathTarget)
        {
            var resolvedTarget = LVPathHelper.Combine(LVPathHelper.CreateLVPath(_host.GetSharedExportedValue<MappingManager>().DefaultMappingLocation), compatibilityVIPathTarget.Path) as AbsolutePath;
            var targetSourceModel = await _fileLoader.LoadDefinitionAsync(resolvedTarget) as NationalInstruments.VI.SourceModel.VirtualInstrument;

            ValidateCompatibilityVI(classicFileMap, compatibilityVIPathTarget, compatibilityVIPathTarget.Path.ToString(), targetSourceModel);
        }
        /// <summary>
        /// Loads a name target by its qualified name; its qualified name text is used as the
        /// description in error messages.
        /// </summary>
        private async Task ValidateCompatibilityVIAsync(Dictionary<int, ClassicFile> classicFileMap, CompatibilityVINameTarget compatibilityVINameTarget)
        {
            var resolvedTargetSourceModel = await _fileLoader.LoadDefinitionAsync(compatibilityVINameTarget.QualifiedName) as NationalInstruments.VI.SourceModel.VirtualInstrument;
            ValidateCompatibilityVI(classicFileMap, compatibilityVINameTarget, compatibilityVINameTarget.QualifiedName.ToString(), resolvedTargetSourceModel);
        }
        
        /// <summary>
        /// Requires that the compatibility VI loaded and has a connector pane. It then checks that
        /// every non-void connector slot of each classic VI version can be inlined against the
        /// target with the matching direction. Compatibility mappings may not carry terminal
        /// mappings at all.
        /// </summary>
        private void ValidateCompatibilityVI(Dictionary<int, ClassicFile> classicFileMap, MappingTarget mappingContent, string compatibilityVIDescription, NationalInstruments.VI.SourceModel.VirtualInstrument targetVirtualInstrument)
        {
            if (targetVirtualInstrument == null)
            {
                LogError(MappingDefinitionErrorFactory.CouldNotLoadTargetFile(mappingContent, compatibilityVIDescription));
                return;
            }

            // Holds the model read lock for the whole check, so that component enumeration and the
            // inlining validation see a stable target model.
            using (targetVirtualInstrument.AcquireModelReadLock())
            {
                // There needs to be a connector pane for the target VI to inline a call to it.
                var sourceModelConnectorPane = targetVirtualInstrument.Components.OfType<ConnectorPane>().FirstOrDefault();
                if (sourceModelConnectorPane == null)
                {
                    LogError(MappingDefinitionErrorFactory.CouldNotLoadTargetFile(mappingContent, compatibilityVIDescription));
                    return;
                }

                // Inline VI Validation
                foreach (var classicFilePair in classicFileMap)
                {
                    var classicFile = classicFilePair.Value as VirtualInstrumentBase;
                    if (classicFile != null)
                    {
                        // Connector elements are paired with their parameter flags by position, so
                        // a slot's type and flags must sit at the same index.
                        foreach (var terminalDirectionPair in classicFile.ConnectorPaneType.Elements.Zip(classicFile.ConnectorPaneType.ParameterFlags))
                        {
                            var isVoidType = terminalDirectionPair.Key is VoidType;
                            if (isVoidType) continue;

                            // A slot counts as an input unless its IndicatorOnly flag is set, so
                            // every other flag combination is treated as an input.
                            var isInput = (terminalDirectionPair.Value & ParameterFlags.IndicatorOnly) == 0;
                            InlineVIConverter.ValidateDataItem(targetVirtualInstrument, terminalDirectionPair.Key.Name, isInput ? Direction.Input : Direction.Output)
                                .SafeForEach(error => LogError(MappingDefinitionErrorFactory.InliningValidationError(mappingContent, error)));
                        }
                    }
                }

                var nodeMutation = mappingContent.Mutation as NodeMutation;
                // A NodeMutation without terminal mappings is allowed; any terminal mapping at all
                // is reported once, however many there are.
                var compatibilityViMappingHasTerminalMappings = nodeMutation?.TerminalMappings.Any() ?? false;
                if (compatibilityViMappingHasTerminalMappings == true)
                {
                    LogError(MappingDefinitionErrorFactory.CompatibilityVIMappingHasTerminalMappings(nodeMutation));
                }
            }
        }

        /// <summary>
        /// The node is created from the target's local name and namespace. Its terminal identifiers
        /// then play the role that connector pane parameter names play for a VI target, in the same
        /// two terminal checks as for each loaded version.
        /// </summary>
        private void ValidateVirtualInstrumentNodeNameTarget(Dictionary<int, ClassicFile> classicFileMap, NodeNameTarget nodeNameTarget)
        {
            var node = ClassicConversionHelpers.CreateNode<Node>(_host, nodeNameTarget.NodeName.LocalName, nodeNameTarget.NodeName.NamespaceName);
            // When the node cannot be created there are no target terminals to compare, so no
            // version is checked.
            if (node == null)
            {
                LogError(MappingDefinitionErrorFactory.NodeCouldNotBeCreated(nodeNameTarget));
                return;
            }

            var nodeMutation = nodeNameTarget.Mutation as NodeMutation;

            foreach (var classicFilePair in classicFileMap)
            {
                var version = classicFilePair.Key;
                var vi = classicFilePair.Value as VirtualInstrumentBase;

                if (vi != null)
                {
                    var connectedTerminals = vi.GetConnectedTerminalTypesByIndex().ToList();

                    var targetTerminalNames = node.Terminals.Select(terminal => terminal.TerminalIdentifier).ToList();

                    ValidateAllOriginalTerminalsHaveMapping(nodeNameTarget, version, targetTerminalNames, nodeMutation, connectedTerminals);
                    ValidateAllMappingsCorrespondToOriginalTerminals(nodeNameTarget, version, nodeMutation, connectedTerminals);
                }
            }
        }

        /// <summary>
        /// The NonFile reason is rejected here because this check serves non-polymorphic VIs;
        /// polymorphic VIs are handled by their own check.
        /// </summary>
        private void ValidateVirtualInstrumentIgnorableTarget(IgnorableTarget ignorableTarget)
        {
            if (ignorableTarget.Reason == IgnorableReason.NonFile)
            {
                LogError(MappingDefinitionErrorFactory.NonFileReasonCannotBeUsedForNonPolymorphicVIs(ignorableTarget));
            }
        }

        /// <summary>
        /// A FileQualifiedNameTarget must load. TypeQualifiedNameTarget and UnderlyingTypeTarget
        /// are accepted as they are. Every other target kind is reported as not applying to a
        /// custom control.
        /// </summary>
        private async Task ValidateCustomControlMappingAsync(FilePathSource filePathSource)
        {
            switch (filePathSource.Target)
            {
                case FileQualifiedNameTarget fileTarget:
                    await ValidateFileQualifiedNameTargetForCustomControlAsync(fileTarget);
                    break;
                case TypeQualifiedNameTarget _:
                case UnderlyingTypeTarget _:
                    break;
                default:
                    LogError(MappingDefinitionErrorFactory.TargetDoesNotApplyToSource(filePathSource.Target, "Custom Control"));
                    break;
            }
        }

        /// <summary>
        /// Only checks that something loads for the qualified name; the kind of definition loaded
        /// is not checked.
        /// </summary>
        private async Task ValidateFileQualifiedNameTargetForCustomControlAsync(FileQualifiedNameTarget fileQualifiedNameTarget)
        {
            if (await _fileLoader.LoadDefinitionAsync(fileQualifiedNameTarget.QualifiedName) == null)
            {
                LogError(MappingDefinitionErrorFactory.CouldNotLoadTargetFile(fileQualifiedNameTarget, fileQualifiedNameTarget.QualifiedName.ToString()));
            }
        }

        /// <summary>
        /// Returns the loaded classic file for each major version in the source's range, keyed by
        /// that version. Versions that are not installed are skipped silently. Versions whose path
        /// is invalid or whose file does not load are logged and left out, so the map may be empty.
        /// </summary>
        private Dictionary<int, ClassicFile> LoadClassicFiles(FilePathSource filePathSource)
        {
            var versionFileMap = new Dictionary<int, ClassicFile>();

            foreach (var majorVersion in EnumerateVersions(filePathSource.VersionRange))
            {
                // A null result means that major version is not installed, so it contributes
                // nothing and logs no error.
                var version = _host.GetSharedExportedValue<LabVIEWInstallationInfo>().GetVersion((uint)majorVersion, false);

                if (version != null)
                {
                    // The source path is resolved against that version's installation path, so the
                    // same relative path can point at a different file for each version.
                    var pathResolver = new BasicPathResolver(version.Path, null);

                    var resolvedFilePath = filePathSource.FilePath.GetFullPath(pathResolver);
                    if (resolvedFilePath.IsNullOrInvalid())
                    {
                        LogError(MappingDefinitionErrorFactory.ResolvedPathIsInvalid(filePathSource, majorVersion, filePathSource.FilePath.ToString(), resolvedFilePath.ToString()));
                        continue;
                    }

                    var classicFile = FileLoader.GetFile(resolvedFilePath, _host);

                    if (classicFile == null || !IsFileLoadedSuccessfully(classicFile))
                    {
                        LogError(MappingDefinitionErrorFactory.CouldNotLoadFile(filePathSource, majorVersion, filePathSource.FilePath.ToString(), resolvedFilePath.ToString(), classicFile?.LoadResult.ToString() ?? string.Empty));
                        continue;
                    }

                    // Each version from the range is distinct, so this indexer never replaces an
                    // earlier entry.
                    versionFileMap[majorVersion] = classicFile;
                }
            }

            return versionFileMap;
        }

        /// <summary>
        /// Decides which load results count as loaded for mapping validation; PasswordProtected is
        /// accepted along with Success.
        /// </summary>
        private static bool IsFileLoadedSuccessfully(ClassicFile file)
        {
            switch (file.LoadResult)
            {
                case LoadResult.Success:
                case LoadResult.PasswordProtected:
                case LoadResult.LicensedFile: // License files can't be converted and we want to direct the converter to classify these as unconvertible, not to classify them as failures in the mapping file.
                case LoadResult.UnsupportedVersion: // We need to open VI's from unsupported versions in order to evaluate polymorphic choices
                    return true;
                default: // Fail all other file loads:
                    return false;
            }
        }

        /// <summary>
        /// Clamps the range to the supported major versions and returns every integer between the
        /// clamped bounds, both ends included.
        /// </summary>
        private IEnumerable<int> EnumerateVersions(VersionRange range)
        {
            // We can ignore ranges that end before the minimum supported version
            if (range.End < (int)VersionFeatures.MinimumSupportedMajorVersionNumber)
            {
                return Enumerable.Empty<int>();
            }

            var rangeStart = Math.Max((int)VersionFeatures.MinimumSupportedMajorVersionNumber, range.Start);
            var rangeEnd = Math.Min((int)VersionFeatures.MaximumSupportedMajorVersionNumber, range.End);

            // True when the range starts above the supported maximum, since the start is raised no
            // lower than the minimum.
            if (rangeEnd < rangeStart)
            {
                return Enumerable.Empty<int>();
            }

            // Example: a range of 8 to 30 with a supported range of 10 to 25 yields 10 through 25,
            // which is 16 versions. A range starting above the maximum yields no versions.
            return Enumerable.Range(rangeStart, rangeEnd - rangeStart + 1);
        }

        /// <summary>
        /// Files the error under the current mapping file path, which is the last one passed to
        /// ValidateAsync.
        /// </summary>
        internal void LogError(MappingDefinitionError error)
        {
            _errorManager.LogError(CurrentMappingFilePath, error);
        }
    }
}

/*
 * Loads mapping definition files, validates each top-level mapping source they contain, and
 * indexes the sources that pass. Conversion code can then look up a target by file path and
 * version, qualified name, primitive ID, express node wizard path or refnum type. Loading parses a
 * file into a SourceFile, then RegisterMappings walks its MappingSource components, and each one
 * calls back into this visitor. The Visit methods run the matching Validate method and store the
 * source only if it passes; a rejected source is logged to the shared error manager under the file
 * being registered and left out. Every lookup tries this instance's own dictionaries first and
 * then falls back through the Parent chain, so local entries shadow inherited ones.
 */
using NationalInstruments.CommonModel;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.SourceMapping;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.Restricted.Conversion.SourceMapping
{
    /// <summary>
    /// Duplicate checks during registration consult only this instance's dictionaries. A child
    /// collection may therefore redefine a mapping its parent already holds, and lookups will then
    /// return the child's entry.
    /// </summary>
    internal class MappingCollection : IMappingSourceVisitor
    {
        /// <summary>
        /// Refnum type sources keyed by qualified name, at most one per name in this instance;
        /// FindTypeSources follows ParentTypeQualifiedName links through these entries.
        /// </summary>
        private readonly Dictionary<QualifiedName, RefnumTypeSource> _refnumMappings = new Dictionary<QualifiedName, RefnumTypeSource>();
        /// <summary>
        /// Several sources may share one path as long as their version ranges do not overlap. Keys
        /// compare ordinally ignoring case, so paths that differ only in letter case collide.
        /// ClassPathSource entries are stored here alongside plain file path sources.
        /// </summary>
        private readonly Dictionary<LVPath, List<FilePathSource>> _filePathSourceMappings = new Dictionary<LVPath, List<FilePathSource>>(new LVPathComparer(StringComparison.OrdinalIgnoreCase));
        /// <summary>
        /// Holds both plain and class qualified-name sources with one entry per name;
        /// TryFindClassQualifiedNameSource filters for the class variant.
        /// </summary>
        private readonly Dictionary<QualifiedName, FileQualifiedNameSource> _fileQualifiedNameSourceMappings = new Dictionary<QualifiedName, FileQualifiedNameSource>();
        /// <summary>
        /// Keyed by the primitive ID cast to short. The same cast is applied on registration, in
        /// the duplicate check and on lookup, so all three must stay in step.
        /// </summary>
        private readonly SortedList<short, PrimitiveIdSource> _primitiveMappings = new SortedList<short, PrimitiveIdSource>();
        /// <summary>
        /// Express node sources keyed by wizard path, compared case-insensitively like the file
        /// path map.
        /// </summary>
        private readonly Dictionary<LVPath, ExpressNodeSource> _expressVIMappings = new Dictionary<LVPath, ExpressNodeSource>(new LVPathComparer(StringComparison.OrdinalIgnoreCase));
        /// <summary>
        /// Fetched as a shared export from the host. Errors are stored per mapping file path and
        /// read back by LoadAndValidateMappingFileAsync.
        /// </summary>
        private readonly MappingFileErrorManager _errorManager;
        /// <summary>
        /// Kept so mapping files can be parsed into SourceFile instances created against this host.
        /// </summary>
        private readonly ICompositionHost _host;

        /// <summary>
        /// A null parent ends the fallback chain for every lookup.
        /// </summary>
        public MappingCollection(ICompositionHost host, MappingCollection parent)
        {
            _host = host;
            _errorManager = host.GetSharedExportedValue<MappingFileErrorManager>();
            Parent = parent;
        }

        /// <summary>
        /// Set only while RegisterMappings runs, so that LogError can attribute validation errors
        /// to the file being read; outside that window it is null.
        /// </summary>
        public LVPath CurrentFilePath { get; set; }

        #region Errors
        /// <summary>
        /// Read-only fallback that every Try, Has and Find lookup consults when this instance has
        /// no match; registration never writes to it.
        /// </summary>
        public MappingCollection Parent
        {
            get;
        }

        /// <summary>
        /// Relies on CurrentFilePath, so it belongs inside RegisterMappings. Load errors that
        /// happen before registration pass the path to the error manager explicitly instead.
        /// </summary>
        private void LogError(MappingDefinitionError error)
        {
            _errorManager.LogError(CurrentFilePath, error);
        }
        #endregion

        #region Loading and Validation

        /// <summary>
        /// Loads and registers without returning errors. A missing or unparsable file is only
        /// traced through the conversion event source, and a parse error is also logged to the
        /// error manager by LoadMappingSourceFile.
        /// </summary>
        public void AddMappingsFromMappingFile(LVPath mappingFilePath)
        {
            var mappingFile = LoadMappingSourceFile(mappingFilePath);
            if (mappingFile != null)
            {
                this.RegisterMappings(mappingFilePath, mappingFile);
            }
            else
            {
                ConversionEventSource.Log.FailedToLoadMappingFile(mappingFilePath);
            }
        }

        /// <summary>
        /// Registers mappings before validating, so valid sources from the file are usable even if
        /// the validator then reports problems. With a null validator, or when the file cannot be
        /// loaded, it returns an empty sequence even though registration or parse errors may have
        /// been logged for the path.
        /// </summary>
        public async Task<IEnumerable<MappingDefinitionError>> LoadAndValidateMappingFileAsync(
            MappingFileValidator validator, LVPath path)
        {
            var mappingFile = LoadMappingSourceFile(path);

            if (mappingFile != null)
            {
                this.RegisterMappings(path, mappingFile);
                if (validator != null)
                {
                    // The validator receives the main definition cast to MappingDefinition, which
                    // is null when the main definition is some other type; RegisterMappings will
                    // have skipped such a file.
                    await validator.ValidateAsync(path, mappingFile.MainDefinition as MappingDefinition);
                    // Returns all errors the manager holds for this path, which includes those
                    // LogError recorded during registration, not only the validator's.
                    return _errorManager.GetErrors(path);
                }
            }

            return Enumerable.Empty<MappingDefinitionError>();
        }

        /// <summary>
        /// Returns null for a nonexistent file or a parse failure. Exceptions from opening the
        /// stream, and any exception other than InvalidParseException, propagate to the caller.
        /// </summary>
        private SourceFile LoadMappingSourceFile(LVPath path)
        {
            var filePath = path.ToString();
            if (!LongPathFile.Exists(filePath))
            {
                return null;
            }

            using (var mappingFileStream = LongPathFile.Open(filePath, FileMode.Open, FileAccess.Read))
            {
                try
                {
                    var mappingFile = SourceFile.Create(new ElementCreateInfo(_host));
                    // Checksum validation is turned off and the parse reason is left at its
                    // default value; the using block disposes the stream once loading finishes.
                    mappingFile.LoadSynchronously(mappingFileStream, new ModelParserOptions() { ParseReason = default(ParseReason), ValidateChecksum = false });
                    ConversionEventSource.Log.MappingFileLoaded(path);
                    return mappingFile;
                }
                catch (InvalidParseException ex)
                {
                    _errorManager.LogError(path, MappingDefinitionErrorFactory.ExceptionLoadingMappingFile(filePath, ex.Message));
                    return null;
                }
            }
        }

        /// <summary>
        /// A file whose main definition is not a MappingDefinition is ignored without any logged
        /// error.
        /// </summary>
        private void RegisterMappings(LVPath path, SourceFile mappingFile)
        {
            var mappingDefinition = mappingFile.MainDefinition as MappingDefinition;
            if (mappingDefinition == null)
            {
                return;
            }

            CurrentFilePath = path;
            // Only direct MappingSource components are visited. Each one is checked for its target
            // count and then dispatched by its type to one of the visitor methods below.
            foreach (var mappingSource in mappingDefinition.Components.OfType<MappingSource>())
            {
                AddMapping(mappingSource);
            }
            // Cleared afterwards so later LogError calls are not charged to this file.
            CurrentFilePath = null;
        }

        private void AddMapping(MappingSource mapping)
        {
            // A source without exactly one target is rejected before any type-specific validation
            // runs.
            if (ValidateMappingSource(mapping))
            {
                mapping.AcceptMappingSourceVisitor(this);
            }
        }

        private bool ValidateMappingSource(MappingSource mappingSource)
        {
            // Counts only direct MappingTarget children, so zero targets is reported with the same
            // error as two or more.
            if (mappingSource.Components.OfType<MappingTarget>().Count() != 1)
            {
                LogError(MappingDefinitionErrorFactory.MappingSourceHasMoreThanOneTarget(mappingSource));
                return false;
            }

            return true;
        }

        /// <summary>
        /// The checks run in order and stop at the first failing step, although the mutation step
        /// can log several errors on its own.
        /// </summary>
        private bool ValidateFilePathSource(FilePathSource filePathSource)
        {
            if (LVPathHelper.IsInvalid(filePathSource.FilePath))
            {
                LogError(MappingDefinitionErrorFactory.InvalidPath(filePathSource, filePathSource.FilePath));
                return false;
            }

            List<FilePathSource> mapping;
            // A new range is rejected if it overlaps any range already registered locally for the
            // same path; for example, a range lying entirely inside one already registered is
            // dropped. A non-overlapping range is appended to the same list.
            if (_filePathSourceMappings.TryGetValue(filePathSource.FilePath, out mapping) &&
                mapping.Any(source => source.VersionRange.OverlapsVersionRange(filePathSource.VersionRange)))
            {
                LogError(MappingDefinitionErrorFactory.VersionRangesOverlap(filePathSource,
                    VersionRange.GenerateVersionRange(filePathSource.VersionRange),
                    filePathSource.FilePath.ToString()));
                return false;
            }

            if (!ValidateMappingTarget(filePathSource.Target))
            {
                return false;
            }

            // The mutation is checked only when the target carries a NodeMutation, and a null
            // mutation or another mutation type passes. File-path targets use the VI-call rules,
            // not the stricter primitive rules.
            if ((filePathSource.Target.Mutation as NodeMutation) is NodeMutation nodeMutation)
            {
                if (!this.ValidateVICallMutation(nodeMutation))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// A missing parent path is allowed and only a present but invalid one is rejected; the
        /// file-path checks still run afterwards in VisitFilePathSource.
        /// </summary>
        private bool ValidateClassPathSource(ClassPathSource classPathSource)
        {
            if (classPathSource.ParentPath?.IsInvalid() == true)
            {
                LogError(MappingDefinitionErrorFactory.InvalidPath(classPathSource, classPathSource.ParentPath));
                return false;
            }

            return true;
        }

        /// <summary>
        /// Qualified names must be unique within this instance, whether the existing entry is a
        /// plain or a class qualified-name source.
        /// </summary>
        private bool ValidateFileQualifiedNameSource(FileQualifiedNameSource fileQualifiedNameSource)
        {
            FileQualifiedNameSource registeredMappingSource;
            if (_fileQualifiedNameSourceMappings.TryGetValue(fileQualifiedNameSource.QualifiedName, out registeredMappingSource))
            {
                LogError(MappingDefinitionErrorFactory.SourceDefinedMoreThanOnce(fileQualifiedNameSource, "qualified name",
                    fileQualifiedNameSource.QualifiedName.ToString()));
                return false;
            }

            if (!ValidateMappingTarget(fileQualifiedNameSource.Target))
            {
                return false;
            }

            if ((fileQualifiedNameSource.Target.Mutation as NodeMutation) is NodeMutation nodeMutation)
            {
                if (!this.ValidateVICallMutation(nodeMutation))
                {
                    return false;
                }
            }

            return true;
        }

        private bool ValidatePrimitiveIdSource(PrimitiveIdSource primitiveIdSource)
        {
            // IsDefined rejects numeric values that have no named member in PrimitiveId, so an
            // arbitrary number from the file cannot be registered.
            if (!Enum.IsDefined(typeof(PrimitiveId), primitiveIdSource.PrimitiveId))
            {
                this.LogError(MappingDefinitionErrorFactory.InvalidPrimitiveId(primitiveIdSource, primitiveIdSource.PrimitiveId));
                return false;
            }

            if (_primitiveMappings.ContainsKey((short)primitiveIdSource.PrimitiveId))
            {
                LogError(MappingDefinitionErrorFactory.SourceDefinedMoreThanOnce(primitiveIdSource, "primitive ID", primitiveIdSource.PrimitiveId.ToString()));
                return false;
            }

            if (!ValidateMappingTarget(primitiveIdSource.Target))
            {
                return false;
            }

            // Primitive targets use ValidateNodeMutation, which demands an index and a new name on
            // every terminal.
            if ((primitiveIdSource.Target.Mutation as NodeMutation) is NodeMutation nodeMutation)
            {
                if (!this.ValidateNodeMutation(nodeMutation))
                {
                    return false;
                }
            }

            return true;
        }
        
        /// <summary>
        /// Wizard paths must be valid and unique in this instance. Unlike the other source kinds,
        /// the target itself is not validated here.
        /// </summary>
        private bool ValidateExpressNodeSource(ExpressNodeSource expressNodeSource)
        {
            if (expressNodeSource.WizardPath.IsInvalid())
            {
                LogError(MappingDefinitionErrorFactory.InvalidPath(expressNodeSource, expressNodeSource.WizardPath));
                return false;
            }

            if (this._expressVIMappings.ContainsKey(expressNodeSource.WizardPath))
            {
                LogError(MappingDefinitionErrorFactory.SourceDefinedMoreThanOnce(expressNodeSource, "express node path", expressNodeSource.WizardPath.ToString()));
                return false;
            }

            return true;
        }
        
        /// <summary>
        /// Target types other than the two handled here are accepted without checks.
        /// </summary>
        private bool ValidateMappingTarget(MappingTarget mappingTarget)
        {
            if (mappingTarget is FileQualifiedNameTarget fileQualifiedNameTarget)
            {
                if (fileQualifiedNameTarget.QualifiedName.IsEmpty)
                {
                    LogError(MappingDefinitionErrorFactory.InvalidQualifiedName(fileQualifiedNameTarget));
                    return false;
                }
            }
            else if (mappingTarget is VICallTargetGroup vicallTargetGroup)
            {
                // Errors accumulate instead of returning at the first one, so every bad target in
                // the group is reported.
                var result = true;
                HashSet<string> callerMocs = new HashSet<string>();
                foreach (var target in vicallTargetGroup.Targets)
                {
                    // Each caller MOC must be exactly "VI" or "CDL" by ordinal, case-sensitive
                    // comparison and may appear only once in the group. For example, targets with
                    // MOCs VI, CDL, VI log one CallerMocNotUnique error for the third; "vi" is
                    // logged as invalid.
                    var callerMoc = target.CallerMoc;
                    // We only support VI->CDL/VI mapping.
                    if (!(string.Compare(callerMoc, "VI", StringComparison.Ordinal) == 0 ||
                        string.Compare(callerMoc, "CDL", StringComparison.Ordinal) == 0))
                    {
                        this.LogError(MappingDefinitionErrorFactory.InvalidCallerMoc(target, callerMoc));
                        result = false;
                    }
                    else if (!callerMocs.Add(callerMoc))
                    {
                        this.LogError(MappingDefinitionErrorFactory.CallerMocNotUnique(target, callerMoc));
                        result = false;
                    }
                    else
                    {
                        // Recursion applies the same target checks to each member of the group.
                        result &= ValidateMappingTarget(target);
                    }
                }
                return result;
            }

            return true;
        }

        /// <summary>
        /// Rules for mutations on file-path and qualified-name targets. They are collected over all
        /// terminals, so every violation is logged.
        /// </summary>
        private bool ValidateVICallMutation(NodeMutation nodeMutation)
        {
            var result = true;
            foreach (var terminalMapping in nodeMutation.TerminalMappings)
            {
                if (terminalMapping.OldName == null)
                {
                    this.LogError(MappingDefinitionErrorFactory.OldNameRequiredForVIMutations(terminalMapping));
                    result = false;
                }

                // A new name is needed only when the terminal has a known new index; a terminal
                // whose NewIndex is SideIndex.Unknown may omit it.
                if ((terminalMapping.NewIndex != SideIndex.Unknown) &&
                    string.IsNullOrEmpty(terminalMapping.NewName))
                {
                    this.LogError(MappingDefinitionErrorFactory.NewNameRequiredForVIMutations(terminalMapping));
                    result = false;
                }
            }

            // An OldIndex of -1 means no index was given, so those entries are excluded before
            // checking uniqueness. For example, indices 0, -1, -1, 2 pass, while 0, 2, 2 give 2
            // distinct values for 3 entries and fail.
            var oldIndices =
                nodeMutation.TerminalMappings.Select(terminalMapping => terminalMapping.OldIndex).Where(i => i != -1).ToList();
            if (oldIndices.Distinct().Count() < oldIndices.Count)
            {
                LogError(MappingDefinitionErrorFactory.OldIndexNotUnique(nodeMutation));
                result = false;
            }

            // An old name shared by several terminals is ambiguous unless each of them carries an
            // index. For example, two terminals named x with indices 0 and -1 log one error for x,
            // while indices 0 and 1 pass. Terminals with a null old name form a group of their
            // own.
            foreach (var oldNameGroup in nodeMutation.TerminalMappings.GroupBy(t => t.OldName))
            {
                var terminalMappings = oldNameGroup.ToArray();
                if (terminalMappings.HasMoreThan(1))
                {
                    if (terminalMappings.Any(t => t.OldIndex == -1))
                    {
                        this.LogError(MappingDefinitionErrorFactory.OldIndexRequiredForAmbiguousOldName(nodeMutation, oldNameGroup.Key));
                        result = false;
                    }
                }
            }

            // Terminals flagged RemovedInNextGen are left out here, so several removed terminals
            // may share a new name.
            foreach (var newNameGroup in nodeMutation.TerminalMappings.Where(t => !t.RemovedInNextGen).GroupBy(t => t.NewName))
            {
                if (newNameGroup.HasMoreThan(1))
                {
                    this.LogError(MappingDefinitionErrorFactory.NewNameIsDuplicated(nodeMutation, newNameGroup.Key));
                    result = false;
                }
            }

            return result;
        }

        /// <summary>
        /// Primitive mutations are stricter: every terminal needs an explicit old index and a
        /// non-empty new name.
        /// </summary>
        private bool ValidateNodeMutation(NodeMutation nodeMutation)
        {
            var result = true;
            foreach (var terminalMapping in nodeMutation.TerminalMappings.Where(terminalMapping => terminalMapping.OldIndex == -1))
            {
                LogError(MappingDefinitionErrorFactory.OldIndexRequiredForPrimitiveMutations(terminalMapping));
                result = false;
            }

            foreach (var terminalMapping in nodeMutation.TerminalMappings.Where(terminalMapping => string.IsNullOrEmpty(terminalMapping.NewName)))
            {
                LogError(MappingDefinitionErrorFactory.NewNameRequiredForPrimitiveMutations(terminalMapping));
                result = false;
            }

            // Unlike the VI-call rule, -1 values are counted here, so two terminals without an
            // index also trip this check. For example, indices 0, 1, 1 give 2 distinct values for
            // 3 terminals and fail.
            if (nodeMutation.TerminalMappings.Select(terminalMapping => terminalMapping.OldIndex).Distinct().Count() < nodeMutation.TerminalMappings.Count())
            {
                LogError(MappingDefinitionErrorFactory.OldIndexNotUnique(nodeMutation));
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Logs every violation rather than stopping at the first, so a duplicate type name still
        /// lets the property and event checks run.
        /// </summary>
        private bool ValidateRefnumTypeSource(RefnumTypeSource refnumTypeSource)
        {
            var result = true;

            if (this._refnumMappings.ContainsKey(refnumTypeSource.QualifiedName))
            {
                LogError(MappingDefinitionErrorFactory.SourceDefinedMoreThanOnce(refnumTypeSource, "qualified name",
                    refnumTypeSource.QualifiedName.ToString()));
                result = false;
            }

            // Validate Refnum Properties:
            var usedPropertyIds = new HashSet<int>();
            foreach (RefnumPropertySource source in refnumTypeSource.Properties)
            {
                if (!usedPropertyIds.Add(source.PropertyId))
                {
                    // The ID is passed both as a number and as hex text for the error message.
                    this.LogError(MappingDefinitionErrorFactory.SourcePropertyIdDefinedMoreThanOnce(source,
                        source.PropertyId, SerializationHelpers.GenerateIdAsHex(source.PropertyId)));
                    result = false;
                }
            }

            // Validate Refnum Events:
            var usedEventIds = new HashSet<int>();
            var usedEventParameterNames = new HashSet<string>();
            foreach (RefnumEventSource source in refnumTypeSource.Events)
            {
                if (!usedEventIds.Add(source.EventCode))
                {
                    this.LogError(MappingDefinitionErrorFactory.SourceEventCodeDefinedMoreThanOnce(
                        source, source.EventCode, SerializationHelpers.GenerateIdAsHex(source.EventCode)));
                    result = false;
                }

                // The name set is reset for each event, so parameter names need only be unique
                // within one event; two events may use the same parameter name.
                usedEventParameterNames.Clear();
                foreach (RefnumEventParameterSource eventParam in source.Parameters)
                {
                    if (!usedEventParameterNames.Add(eventParam.ParameterName))
                    {
                        this.LogError(MappingDefinitionErrorFactory.SourceDefinedMoreThanOnce(eventParam, "event parameter name", eventParam.ParameterName));
                        result = false;
                    }
                }
            }

            return result;
        }
        #endregion

        #region Try Methods
        /// <summary>
        /// Walks the refnum inheritance chain upward from typeName, yielding each type source found
        /// anywhere in the Parent chain. The walk stops at an empty parent name or at the first
        /// name with no mapping. For example, A whose parent is B, whose parent is empty, yields A
        /// then B. It is lazy, so lookups happen as the caller enumerates.
        /// </summary>
        public IEnumerable<MappingSource> FindTypeSources(QualifiedName typeName)
        {
            var name = typeName;
            while (!name.IsEmpty && TryFindRefnumTypeSource(name, out var match))
            {
                yield return match;
                name = match.ParentTypeQualifiedName;
            }
        }

        /// <summary>
        /// Path-based class sources come first, followed by the qualified-name chain, and both use
        /// the same version number.
        /// </summary>
        public IEnumerable<MappingSource> FindClassMappings(LVPath classPath, QualifiedName qualifiedName, int versionNumber)
        {
            return FindClassPathSources(classPath, versionNumber).Concat(
                FindClassQualifiedNameSources(qualifiedName, versionNumber));
        }

        private IEnumerable<MappingSource> FindClassQualifiedNameSources(QualifiedName qualifiedName, int versionNumber)
        {
            // After yielding the match, its parent is resolved by qualified name when one is set
            // and otherwise by parent path. The whole FindClassMappings search then repeats for
            // that parent, so a class chain can pass from qualified names to paths.
            if (!qualifiedName.IsEmpty &&
                TryFindClassQualifiedNameSource(qualifiedName, out var classQualifiedNameSource))
            {
                yield return classQualifiedNameSource;

                LVPath parentPath = null;
                QualifiedName parentQualifiedName = QualifiedName.Empty;
                if (!classQualifiedNameSource.ParentQualifiedName.IsEmpty)
                {
                    parentQualifiedName = classQualifiedNameSource.ParentQualifiedName;
                }
                else if (!classQualifiedNameSource.ParentPath.IsNullOrInvalid())
                {
                    parentPath = classQualifiedNameSource.ParentPath;
                }

                foreach (var classMapping in FindClassMappings(parentPath, parentQualifiedName, versionNumber))
                {
                    yield return classMapping;
                }
            }
        }

        /// <summary>
        /// Follows ParentPath links from the given class path. At each step it takes the source
        /// whose version range includes versionNumber, and it stops when the path is absent or
        /// invalid or has no matching source.
        /// </summary>
        private IEnumerable<MappingSource> FindClassPathSources(LVPath classPath, int versionNumber)
        {
            while (!classPath.IsNullOrInvalid() &&
                   TryFindClassPathSource(classPath, versionNumber, out var classPathSource))
            {
                yield return classPathSource;
                classPath = classPathSource.ParentPath;
            }
        }

        /// <summary>
        /// A local entry that is a plain FileQualifiedNameSource rather than a class source does
        /// not end the search; the parent chain is consulted next.
        /// </summary>
        private bool TryFindClassQualifiedNameSource(QualifiedName qualifiedName, out ClassQualifiedNameSource classQualifiedNameSource)
        {
            FileQualifiedNameSource fileQualifiedNameSource;
            if (_fileQualifiedNameSourceMappings.TryGetValue(qualifiedName, out fileQualifiedNameSource))
            {
                classQualifiedNameSource = fileQualifiedNameSource as ClassQualifiedNameSource;
                if (classQualifiedNameSource != null)
                {
                    return true;
                }
            }
            if (Parent != null)
            {
                return Parent.TryFindClassQualifiedNameSource(qualifiedName, out classQualifiedNameSource);
            }
            classQualifiedNameSource = null;
            return false;
        }

        /// <summary>
        /// Among local sources for the path only ClassPathSource entries count, and the first whose
        /// range includes the version wins. With no local match the parent is asked.
        /// </summary>
        private bool TryFindClassPathSource(LVPath classPath, int versionNumber, out ClassPathSource classPathSource)
        {
            List<FilePathSource> fileSources;
            if (_filePathSourceMappings.TryGetValue(classPath, out fileSources))
            {
                classPathSource =
                    fileSources.OfType<ClassPathSource>()
                        .FirstOrDefault(pathSource => pathSource.VersionRange.IncludesVersion(versionNumber));
                if (classPathSource != null)
                {
                    return true;
                }
            }
            if (Parent != null)
            {
                return Parent.TryFindClassPathSource(classPath, versionNumber, out classPathSource);
            }
            classPathSource = null;
            return false;
        }

        /// <summary>
        /// A local entry shadows any parent entry with the same name.
        /// </summary>
        private bool TryFindRefnumTypeSource(QualifiedName typeQualifiedName, out RefnumTypeSource refnumTypeSource)
        {
            if (_refnumMappings.TryGetValue(typeQualifiedName, out refnumTypeSource))
            {
                return true;
            }
            if (Parent != null)
            {
                return Parent.TryFindRefnumTypeSource(typeQualifiedName, out refnumTypeSource);
            }
            refnumTypeSource = null;
            return false;
        }

        /// <summary>
        /// The path is tried first and the qualified name only if that fails, so a path mapping
        /// hides a name mapping for the same file. The path lookup throws ArgumentException unless
        /// the path is rooted or a pseudopath. Qualified-name mappings carry no version, so
        /// versionNumber affects only the path lookup.
        /// </summary>
        public bool TryFindFileMapping(LVPath filePath, QualifiedName qualifiedName, int versionNumber, out MappingTarget mapping)
        {
            mapping = null;
            if ((!filePath.IsNullOrInvalid() && TryFindFilePathMapping(filePath, versionNumber, out mapping)) ||
                (!qualifiedName.IsEmpty && TryFindFileQualifiedNameMapping(qualifiedName, out mapping)))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Ignores version ranges and answers whether any source exists for the path in this
        /// instance or an ancestor. Unlike TryFindFilePathMapping, it does not require a rooted
        /// path.
        /// </summary>
        public bool HasFilePathMapping(LVPath filePath)
        {
            List<FilePathSource> mapping;
            if (this._filePathSourceMappings.TryGetValue(filePath, out mapping) &&
                mapping.Any())
            {
                return true;
            }

            return this.Parent != null && this.Parent.HasFilePathMapping(filePath);
        }

        public bool HasFileQualifiedNameMapping(QualifiedName qualifiedName)
        {
            MappingTarget mapping;
            return TryFindFileQualifiedNameMapping(qualifiedName, out mapping);
        }

        public bool HasWizardPathMapping(LVPath wizardPath)
        {
            MappingTarget mapping;
            return TryFindWizardPathMapping(wizardPath, out mapping);
        }

        public bool HasRefnumTypeMapping(QualifiedName qualifiedName)
        {
            RefnumTypeSource refnumTypeSource;
            return this.TryFindRefnumTypeSource(qualifiedName, out refnumTypeSource);
        }

        /// <summary>
        /// The path form check runs again at each level of the Parent chain. Within a level, the
        /// first source in registration order whose range includes the version is returned.
        /// </summary>
        private bool TryFindFilePathMapping(LVPath filePath, int versionNumber, out MappingTarget mapping)
        {
            if (!LVPathHelper.IsPseudopath(filePath) && !LVPathHelper.IsPathRooted(filePath))
            {
                throw new ArgumentException("Path must be pseudopath or rooted.", nameof(filePath));
            }

            List<FilePathSource> filePathSources;
            if (this._filePathSourceMappings.TryGetValue(filePath, out filePathSources))
            {
                var source =
                    filePathSources.FirstOrDefault(
                        filePathSource => filePathSource.VersionRange.IncludesVersion(versionNumber));
                if (source != null)
                {
                    mapping = source.Target;
                    return true;
                }
            }

            if (Parent != null)
            {
                return Parent.TryFindFilePathMapping(filePath, versionNumber, out mapping);
            }
            mapping = null;
            return false;
        }

        /// <summary>
        /// The enum is cast to short to match the key form used at registration.
        /// </summary>
        public bool TryFindPrimitiveIdMapping(PrimitiveId primitiveId, out MappingTarget mapping)
        {
            PrimitiveIdSource source;
            if (_primitiveMappings.TryGetValue((short)primitiveId, out source))
            {
                mapping = source.Target;
                return true;
            }
            if (Parent != null)
            {
                return Parent.TryFindPrimitiveIdMapping(primitiveId, out mapping);
            }
            mapping = null;
            return false;
        }

        private bool TryFindFileQualifiedNameMapping(QualifiedName name, out MappingTarget mapping)
        {
            FileQualifiedNameSource source;
            if (_fileQualifiedNameSourceMappings.TryGetValue(name, out source))
            {
                mapping = source.Target;
                return true;
            }
            if (Parent != null)
            {
                return Parent.TryFindFileQualifiedNameMapping(name, out mapping);
            }
            mapping = null;
            return false;
        }

        public bool TryFindWizardPathMapping(LVPath wizardPath, out MappingTarget mapping)
        {
            ExpressNodeSource source;
            if (_expressVIMappings.TryGetValue(wizardPath, out source))
            {
                mapping = source.Target;
                return true;
            }
            if (Parent != null)
            {
                return Parent.TryFindWizardPathMapping(wizardPath, out mapping);
            }
            mapping = null;
            return false;
        }
        #endregion

        #region Visitors
        /// <summary>
        /// Only validated sources are stored. The earlier duplicate check keeps Add from meeting an
        /// existing key.
        /// </summary>
        void IMappingSourceVisitor.VisitExpressNodeSource(ExpressNodeSource expressNodeSource)
        {
            if (this.ValidateExpressNodeSource(expressNodeSource))
            {
                this._expressVIMappings.Add(expressNodeSource.WizardPath, expressNodeSource);
            }
        }
        
        void IMappingSourceVisitor.VisitFilePathSource(FilePathSource filePathSource)
        {
            VisitFilePathSource(filePathSource);
        }

        void IMappingSourceVisitor.VisitFileQualifiedNameSource(FileQualifiedNameSource fileQualifiedNameSource)
        {
            VisitFileQualifiedNameSource(fileQualifiedNameSource);
        }

        /// <summary>
        /// These source kinds are not handled at top level. Meeting one as a direct component of a
        /// mapping definition throws out of RegisterMappings and stops registration of the rest of
        /// that file.
        /// </summary>
        void IMappingSourceVisitor.VisitRefnumEventSource(RefnumEventSource refnumEventSource)
        {
            throw new NotSupportedException();
        }

        void IMappingSourceVisitor.VisitRefnumEventParameterSource(RefnumEventParameterSource refnumEventParameterSource)
        {
            throw new NotSupportedException();
        }

        void IMappingSourceVisitor.VisitRefnumMethodSource(RefnumMethodSource refnumMethodSource)
        {
            throw new NotSupportedException();
        }

        void IMappingSourceVisitor.VisitRefnumTypeSource(RefnumTypeSource refnumTypeSource)
        {
            if (this.ValidateRefnumTypeSource(refnumTypeSource))
            {
                this._refnumMappings.Add(refnumTypeSource.QualifiedName, refnumTypeSource);
            }
        }

        void IMappingSourceVisitor.VisitRefnumPropertySource(RefnumPropertySource refnumPropertySource)
        {
            throw new NotSupportedException();
        }

        void IMappingSourceVisitor.VisitPrimitiveIdSource(PrimitiveIdSource primitiveIdSource)
        {
            if (ValidatePrimitiveIdSource(primitiveIdSource))
            {
                this._primitiveMappings.Add((short)primitiveIdSource.PrimitiveId, primitiveIdSource);
            }
        }

        /// <summary>
        /// Class member name sources are likewise refused at top level with NotSupportedException.
        /// </summary>
        void IMappingSourceVisitor.VisitClassMemberNameSource(ClassMemberNameSource classMemberNameSource)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Class path sources first pass their own parent-path check, then the full file-path
        /// validation. They are stored in the same path map as plain file sources.
        /// </summary>
        void IMappingSourceVisitor.VisitClassPathSource(ClassPathSource classPathSource)
        {
            if (ValidateClassPathSource(classPathSource))
            {
                VisitFilePathSource(classPathSource);
            }
        }

        /// <summary>
        /// Stored in the shared qualified-name map, where TryFindClassQualifiedNameSource tells
        /// class sources apart by type.
        /// </summary>
        void IMappingSourceVisitor.VisitClassQualifiedNameSource(ClassQualifiedNameSource classQualifiedNameSource)
        {
            VisitFileQualifiedNameSource(classQualifiedNameSource);
        }

        private void VisitFilePathSource(FilePathSource filePathSource)
        {
            if (ValidateFilePathSource(filePathSource))
            {
                List<FilePathSource> fileSources;
                // The list for a path is created on first use, so every list in the map holds at
                // least one source.
                if (!_filePathSourceMappings.TryGetValue(filePathSource.FilePath, out fileSources))
                {
                    fileSources = new List<FilePathSource>();
                    _filePathSourceMappings[filePathSource.FilePath] = fileSources;
                }
                fileSources.Add(filePathSource);
            }
        }

        private void VisitFileQualifiedNameSource(FileQualifiedNameSource fileQualifiedNameSource)
        {
            if (ValidateFileQualifiedNameSource(fileQualifiedNameSource))
            {
                _fileQualifiedNameSourceMappings.Add(fileQualifiedNameSource.QualifiedName, fileQualifiedNameSource);
            }
        }
        #endregion
    }
}

using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.DataTypes;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.DataTypes;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    [ExportCustomTypeSerializer("UDR")]
    internal sealed class UdrCustomTypeSerializer : ICustomTypeSerializer, IPartImportsSatisfiedNotification
    {
        private const string TypePrefix = "UDR";
        /// <summary>
        /// Static, so forcing persistence on affects every serializer instance.
        /// </summary>
        private static bool _forceEnableCustomPersistence;
        /// <summary>
        /// A type id looks like the refnum-or-tag value, this separator, then the serialized
        /// qualified name.
        /// </summary>
        private const char Separator = '|';

        [Import]
        public ICompositionHost Host { get; set; }

        // Types reported so far, used to detect when the types of a UDR file change.
        private static Dictionary<QualifiedName, ValriTor> _reportedTypes = new();

        private static object _lockObject = new object();
        private Dictionary<QualifiedName, UdrFileRecord> _udrFileRecords = new Dictionary<QualifiedName, UdrFileRecord>();
        private HashSet<string> _udrFilePathHints = new HashSet<string>();

        #region Serialization

        /// <summary>
        /// Returns a serializable reference to the specified type.
        /// <see cref="NationalInstruments.SourceModel.Persistence.ICustomTypeSerializer.GenerateTypeId"/>
        /// </summary>
        public string GenerateTypeId(ValriTor type)
        {
            // Types that are not user-defined refnums get an empty id, which leaves them to the
            // default serializer.
            if (!UdrTypeHelpers.IsUserDefinedRefnum(type))
            {
                return string.Empty;
            }

            var name = type.GetTypeDefinitionQualifiedName();
            if (!ShouldGenerateCustomId(name))
            {
                return string.Empty;
            }

            var refnumOrTag = RefnumAttributes.GetRefnumOrTag(type);
            var typeIdParts = MakeTypeIdParts(refnumOrTag, name);

            return string.Join(Separator.ToString(CultureInfo.InvariantCulture), typeIdParts);
        }

        // The custom id is only emitted when the class can be resolved from a known UDR file.
        private bool ShouldGenerateCustomId(QualifiedName className)
        {
            lock (_lockObject)
            {
                if (_forceEnableCustomPersistence)
                {
                    return true;
                }

                // Records are keyed by the UDR file name, which is the beginning segment of the
                // class name.
                if (_udrFileRecords.TryGetValue(className.BeginningSegment, out var record))
                {
                    if (record.Envoy != null)
                    {
                        // With a loaded envoy, the custom id is written only when the envoy
                        // manager initializes lazily.
                        return record.Envoy.EnvoyManager.LazyInitialize;
                    }

                    // Without an envoy, the class must already be among the types parsed from
                    // disk.
                    return record.ParsedTypes != null && record.ParsedTypes.ContainsKey(className);
                }

                // No record found. Look for a file path hint for this class.
                return GetHintPathsForClassName(className).Any();
            }
        }

        private IEnumerable<string> MakeTypeIdParts(RefnumOrTag refnumOrTag, QualifiedName name)
        {
            yield return refnumOrTag.ToString();
            yield return name.ToSerializedString();
        }

        #endregion

        #region Deserialization

        /// <summary>
        /// Returns an <see cref="ValriTor"/> based on the serialized information in the type ID.
        /// <see cref="NationalInstruments.SourceModel.Persistence.ICustomTypeSerializer.ParseType"/>
        /// </summary>
        public ValriTor ParseType(string typeId)
        {
            QualifiedName name;
            RefnumOrTag refnumOrTag;
            // Assumes at least two parts and a valid enum name; a malformed id throws before the
            // lock is taken.
            ParseTypeIdParts(typeId, out name, out refnumOrTag);

            lock (_lockObject)
            {
                var parsedType = ParseTypeCore(name, refnumOrTag);
                // Recording happens under the same lock as parsing, so a type change and the cache
                // purge it triggers are seen together.
                RecordTypeAndUpdateCacheIfNeeded(name, parsedType);
                return parsedType;
            }
        }

        private void ParseTypeIdParts(string typeId, out QualifiedName name, out RefnumOrTag refnumOrTag)
        {
            // Splitting on every separator means a name containing it would be cut short; only the
            // first two parts are read.
            var parts = typeId.Split(Separator);
            refnumOrTag = (RefnumOrTag)Enum.Parse(typeof(RefnumOrTag), parts[0]);
            name = QualifiedName.Parse(parts[1]);
        }

        private ValriTor ParseTypeCore(QualifiedName name, RefnumOrTag refnumOrTag)
        {
            var fileRecord = GetOrAddFileRecord(name.BeginningSegment);

            ValriTor udrClassType;

            // Prefer the type from a loaded UDR definition.
            if (TryGetTypeFromUdrClass(fileRecord, name.Last, out udrClassType))
            {
                return udrClassType;
            }

            // Otherwise parse the UDR file from disk.
            if (TryGetTypeFromDisk(fileRecord, name, out udrClassType))
            {
                return udrClassType;
            }

            // Fall back to a type that was reported before.
            if (_reportedTypes.TryGetValue(name, out udrClassType))
            {
                return udrClassType;
            }

            // The referenced class could not be found, so a stub type is created.
            VIEventSource.Log.UdrTypeSerialization_ParseFailed(name);
            // The stub keeps the refnum-or-tag kind so the reference still loads when the class is
            // missing.
            return UdrTypeHelpers.CreateStubType(name, refnumOrTag);
        }

        #endregion

        #region Testing APIs

        // This is used by test fixtures to simulate loading of UDR data types. When true, custom type ID generation
        // is forced on regardless of the state of the corresponding UDR file.
        internal static IDisposable ForceEnableCustomTypePersistence()
        {
            _forceEnableCustomPersistence = true;
            // Disposing turns the flag off, whatever its value was before.
            return new DisposeAction(() => _forceEnableCustomPersistence = false);
        }

        #endregion

        public void OnImportsSatisfied()
        {
            foreach (var locator in Host.GetExports<UdrFileLocator, IUdrFileLocatorMetaData>())
            {
                RegisterUdrFilePath(locator.Value.UdrFilePath);
            }
        }

        internal void RegisterDefinitionEnvoy(Envoy udrDefinitionEnvoy)
        {
            lock (_lockObject)
            {
                // The envoy replaces any envoy already stored for this relative name.
                var relativeName = udrDefinitionEnvoy.MakeRelativeDependencyName();
                var fileRecord = GetOrAddFileRecord(relativeName);
                fileRecord.Envoy = udrDefinitionEnvoy;

                udrDefinitionEnvoy.RegisterAbsoluteNameChangedCallback(UdrFileAbsoluteNameChanged);
            }
        }

        internal void UnregisterDefinitionEnvoy(Envoy udrDefinitionEnvoy)
        {
            lock (_lockObject)
            {
                var relativeName = udrDefinitionEnvoy.MakeRelativeDependencyName();
                // Removing the record also drops any types parsed from disk for that file.
                _udrFileRecords.Remove(relativeName);

                udrDefinitionEnvoy.UnregisterAbsoluteNameChangedCallback(UdrFileAbsoluteNameChanged);
            }
        }

        // When a UDR file is renamed within its dependency resolution scope, its file record is moved
        // to the new relative name. Changes of the scope's own name are ignored.
        private void UdrFileAbsoluteNameChanged(object sender, EnvoyNameChangeEventArgs e)
        {
            lock (_lockObject)
            {
                // Names are compared relative to the dependency resolution scope, since records
                // are keyed by relative name.
                var scope = TargetScopeServiceHelpers.GetDependencyResolutionScope(e.Envoy);
                var scopeAbsoluteName = scope.MakeAbsoluteQualifiedName();

                if (IsTargetNameChange(e, scopeAbsoluteName))
                {
                    return;
                }

                var newName = e.Envoy.MakeRelativeQualifiedName(scope);
                var oldName = QualifiedName.MakeRelativeQualifiedName(scopeAbsoluteName, e.OldName);

                if (newName == oldName)
                {
                    return;
                }

                // Add new entry with the old UDR file record
                var record = _udrFileRecords[oldName];
                _udrFileRecords.Remove(oldName);
                _udrFileRecords[newName] = record;
            }
        }

        private bool IsTargetNameChange(EnvoyNameChangeEventArgs e, QualifiedName scopeName)
        {
            // An old name outside the scope means the scope itself was renamed, not the file.
            return !e.OldName.BeginsWith(scopeName);
        }

        /// <summary>
        /// Add the specified path to the list of paths to consider when parsing UDR types from disk
        /// </summary>
        internal void RegisterUdrFilePath(string filePath)
        {
            lock (_lockObject)
            {
                _udrFilePathHints.Add(filePath);
            }
        }

        internal static UdrCustomTypeSerializer GetInstance(ICompositionHost host)
        {
            return (UdrCustomTypeSerializer)host.GetExports<ICustomTypeSerializer, ICustomTypeSerializerMetadataView>()
                .First(lazy => lazy.Metadata.TypePrefix == TypePrefix)
                .Value;
        }

        private IEnumerable<string> GetHintPathsForClassName(QualifiedName className)
        {
            // A hint matches when its file name equals the file segment of the class name,
            // ignoring case, so several paths can match.
            return _udrFilePathHints.Where(hint =>
                string.Equals(LongPath.GetFileName(hint), className.BeginningSegment.Last, StringComparison.OrdinalIgnoreCase));
        }

        private UdrFileRecord GetOrAddFileRecord(QualifiedName udrFileName)
        {
            if (!_udrFileRecords.TryGetValue(udrFileName, out var record))
            {
                record = new UdrFileRecord();
                _udrFileRecords[udrFileName] = record;
            }
            return record;
        }

        private bool TryGetTypeFromUdrClass(UdrFileRecord fileRecord, string name, out ValriTor udrClassType)
        {
            udrClassType = ValriTor.Unset;

            // Get the refnum type from the UDR definition of the envoy, if it can be read.
            var udrDefinition = (UdrDefinition)fileRecord.Envoy?.ReferenceDefinition;
            // A definition that cannot be read within the current transaction is skipped rather
            // than read inconsistently.
            if (udrDefinition == null ||
                !udrDefinition.TransactionRecruiter.CheckReadAccess())
            {
                return false;
            }

            // Get the UDR class whose name is the same as the refnum type name.
            // Get the refnum type from that UDR class.
            var cls = udrDefinition.AssociatedClasses.FirstOrDefault(c => c.Name.Last == name);
            if (cls == null)
            {
                return false;
            }

            // Only use the type cache if the class envoy already has a type definition cache service.
            var typeDefinitionCacheService = TypeDefinitionCacheService.GetCacheService(cls.ReferencingEnvoy);
            if (typeDefinitionCacheService == null)
            {
                // Without a cache service, the type is built directly instead of filling a cache
                // no one maintains.
                udrClassType = cls.CreateType();
            }
            else
            {
                udrClassType = cls.GetDataTypeFromCacheOrCreate();
            }

            return true;
        }

        private bool TryGetTypeFromDisk(UdrFileRecord fileRecord, QualifiedName className,
            out ValriTor udrClassType)
        {
            // Files are parsed only once; a non-null dictionary means parsing already succeeded.
            if (fileRecord.ParsedTypes == null)
            {
                var pathsToConsider = fileRecord.Envoy != null ?
                    fileRecord.Envoy.GetFilePath().ToEnumerable() :
                    GetHintPathsForClassName(className);

                bool fileFound = false;
                foreach (var path in pathsToConsider)
                {
                    if (fileRecord.ParsedTypes == null)
                    {
                        fileRecord.ParsedTypes = new Dictionary<QualifiedName, ValriTor>();
                    }
                    if (TryBruteForceParseOneFile(path, className, fileRecord.ParsedTypes))
                    {
                        fileFound = true;
                        break;// First matched path wins, so don't consider subsequent paths.
                    }
                }

                if (!fileFound)
                {
                    // Reset to null so a later request parses again instead of trusting a partial
                    // result.
                    fileRecord.ParsedTypes = null;

                    // The brute force parser failed to find this file.
                    // We'll try again the next time this class is requested.
                    udrClassType = ValriTor.Unset;
                    return false;
                }
            }

            // UDR file is already known or has just been brute force parsed, now try to find the requested type
            return fileRecord.ParsedTypes.TryGetValue(className, out udrClassType);
        }

        private bool TryBruteForceParseOneFile(string path, QualifiedName className,
            Dictionary<QualifiedName, ValriTor> parsedTypes)
        {
            // Load the UDR file into a scratch source file and build the types of all its classes.
            try
            {
                using (var stream = LongPathFile.OpenRead(path))
                {
                    // Treated as not found so the next path can be tried.
                    if (stream == null)
                    {
                        return false;
                    }

                    var options = new ModelParserOptions
                    {
                        Name = LongPath.GetFileName(path),
                        ValidateChecksum = true,
                    };

                    var sourceFile = SourceFile.CreateScratchSourceFile(Host);
                    sourceFile.LoadSynchronously(stream, options);

                    var udrDef = (UdrDefinition)sourceFile.MainDefinition;

                    // Not every UDR definition has every class, so check if it's even in here before building them.
                    if (!udrDef.AssociatedClassEnvoys.Any(envoy => envoy.Name.Last == className.Last))
                    {
                        return false;
                    }

                    // The qualified names are computed relative to the source file.
                    var name = udrDef.LastPersistedRelativeDependencyName;
                    // A file never saved with a dependency name is assumed to belong to the
                    // requested file name.
                    if (name.IsEmpty)
                    {
                        name = className.BeginningSegment;
                    }
                    // A file with the right name that belongs elsewhere is rejected, so another
                    // hint path can match.
                    if (name != className.BeginningSegment)
                    {
                        return false;
                    }
                    UdrTypeBuilding.BuildAllTypesForBruteForceSerialization(udrDef, name, parsedTypes);
                    return true;
                }
            }
            catch (Exception ex) when (ex.ShouldExceptionBeCaught())
            {
                return false;
            }
        }

        private void RecordTypeAndUpdateCacheIfNeeded(QualifiedName name, ValriTor parsedType)
        {
            // The first report of a name only records it; purging happens only when a later parse
            // differs.
            if (_reportedTypes.TryGetValue(name, out var existingType) && existingType != parsedType)
            {
                // Remove all cached types from the same UDR file so that they will all be updated in unison
                var udrFileName = name.BeginningSegment;
                // Every type from the same file is dropped so they all refresh together rather
                // than mixing old and new.
                _reportedTypes.RemoveKeysWhere(n => n.BeginningSegment == udrFileName);

                // Remove every parsed type that is or contains a type from this UDR file,
                // so that it is parsed again with the changed types.
                Predicate<ValriTor> inSameFile = t1 => t1.GetTypeDefinitionQualifiedName().BeginningSegment == udrFileName;
                // The walk does not look inside enumerations.
                Predicate<ValriTor> keepSearching = t2 => !t2.IsEnumeration();
                ParsedValriTorCache.RemoveTypesWhere(t3 =>
                    IsOrContainsTypeWalker.IsOrContains(t3, inSameFile, keepSearching));
            }

            // Always record the latest type.
            _reportedTypes[name] = parsedType;
        }

        private class UdrFileRecord
        {
            public Dictionary<QualifiedName, ValriTor> ParsedTypes { get; set; }

            public Envoy Envoy { get; set; }
        }
    }
}

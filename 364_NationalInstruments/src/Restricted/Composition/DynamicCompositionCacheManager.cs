using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace NationalInstruments.Restricted.Composition
{
    /// <summary>
    /// Wraps metadata values that cannot be stored generically within a <see cref="DynamicCompositionCacheManager"/>
    /// </summary>
    [XmlType("MetadataEntry"), XmlRoot("MetadataEntry")]
    public class MetadataEntry
    {
        private object _value;

        /// <summary>
        /// Creates a new instance
        /// </summary>
        public MetadataEntry()
        {
        }

        /// <summary>
        /// Creates a new instance
        /// </summary>
        /// <param name="key">Key of the metadata</param>
        /// <param name="value">Value of the metadata</param>
        public MetadataEntry(string key, object value)
        {
            Key = key;
            // Any string sequence, for example an array or HashSet, is copied into a List<string>,
            // because only List<string> has a serializer mapping on Value.
            if (value != null && value is IEnumerable<string>)
            {
                //To avoid issues with ICollection we always stored lists in the cache. 
                value = ((IEnumerable<string>)value).ToList();
            }
            Value = value;
        }

        /// <summary>
        /// Prepares the MetadataEntry value to be saved properly to the disk, since certain types are not supported by the serializer
        /// </summary>        
        internal void PrepareForSave()
        {
            // Type values are wrapped by assembly-qualified name since XmlSerializer cannot write
            // Type; nested lists are converted element by element so their shape is kept.
            if (_value is Type)
            {
                _value = new TypeXmlSerializationWrapper((Type)_value);
            }
            else if (_value is List<Type>)
            {
                _value = ((List<Type>)_value).Select(t => new TypeXmlSerializationWrapper(t)).ToList();
            }
            else if (_value is List<List<Type>>)
            {
                _value = ((List<List<Type>>)_value).Select(tl => tl.Select(t => new TypeXmlSerializationWrapper(t)).ToList()).ToList();
            }
            else if (_value is Enum)
            {
                //Drop a level of indirection on our Enum, we do this because we need to preserve the type information on 
                //restoration of the enum (able to go from xml to enum)
                _value = new EnumXmlSerializationWrapper(_value);
            }
        }

        /// <summary>
        /// Finishes loading wrapped objects
        /// </summary>
        internal void FinishLoad()
        {
            // Checks mirror PrepareForSave; a value still holding wrappers after load is restored
            // here, and values of other types are left as read.
            if (_value is TypeXmlSerializationWrapper)
            {
                _value = ((TypeXmlSerializationWrapper)_value).FinishLoad();
            }
            else if (_value is List<TypeXmlSerializationWrapper>)
            {
                _value = ((List<TypeXmlSerializationWrapper>)_value).Select(t => t.FinishLoad()).ToList();
            }
            else if (_value is List<List<TypeXmlSerializationWrapper>>)
            {
                _value = ((List<List<TypeXmlSerializationWrapper>>)_value).Select(tl => tl.Select(t => t.FinishLoad()).ToList()).ToList();
            }
            else if (_value is EnumXmlSerializationWrapper)
            {
                _value = ((EnumXmlSerializationWrapper)_value).FinishLoad();
            }
        }

        /// <summary>
        /// Gets or sets the key of the metadata
        /// </summary>
        public string Key
        {
            get; set;
        }

        /// <summary>
        /// Valid values are: string, char, int, long, float, double, bool,
        /// Type, List&lt;Type&gt;, List&lt;List&lt;Type&gt;&gt;, EnumXmlSerializationWrapper and BindingKeyword, List&lt;string&gt;, List&lt;List&lt;string&gt;&gt;, and List&lt;int&gt;
        /// </summary>
        [XmlElement("stringValue", Type = typeof(string), IsNullable = true)]
        [XmlElement("charValue", Type = typeof(char))]
        [XmlElement("intValue", Type = typeof(int))]
        [XmlElement("longValue", Type = typeof(long))]
        [XmlElement("floatValue", Type = typeof(float))]
        [XmlElement("doubleValue", Type = typeof(double))]
        [XmlElement("boolValue", Type = typeof(bool))]
        [XmlElement("bindingKeyword", Type = typeof(BindingKeyword))]
        [XmlElement("typeValue", Type = typeof(TypeXmlSerializationWrapper))]
        [XmlElement("typeListValue", Type = typeof(List<TypeXmlSerializationWrapper>))]
        [XmlElement("typeListListValue", Type = typeof(List<List<TypeXmlSerializationWrapper>>))]
        [XmlElement("enumValue", Type = typeof(EnumXmlSerializationWrapper))]
        [XmlElement("stringListValue", Type = typeof(List<string>), IsNullable = true)]
        [XmlElement("stringListListValue", Type = typeof(List<List<string>>), IsNullable = true)]
        [XmlElement("intListValue", Type = typeof(List<int>), IsNullable = true)]
        [XmlElement("bindingKeywordList", Type = typeof(List<BindingKeyword>), IsNullable = true)]
        public object Value
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;
            }
        }

        /// <summary>
        /// Reports a valid error whenever the Metadata contains an invalid value
        /// </summary>
        /// <param name="value">The Value</param>
        [Conditional("NONDISTRIBUTION")]
        private void ValidateValueType(object value)
        {
            if (!IsValidMetadataValue(value))
            {
                // Runs only when NONDISTRIBUTION is defined; otherwise calls to this method are
                // removed at compile time.
                Log.ReportErrorInternal(3462464325U, "invalid type value type: " + value.GetType());
            }
        }

        /// <summary>
        /// Checks to determine if the value is a valid type for MetadataEntry.
        /// Valid values are:string, char, int, long, float, double, bool,
        /// Type, List&lt;Type&gt;, List&lt;List&lt;Type&gt;&gt;, EnumXmlSerializationWrapper and BindingKeyword, List&lt;string&gt;, List&lt;List&lt;string&gt;&gt;, and List&lt;int&gt;
        /// </summary>
        /// <param name="value">The value to check</param>
        /// <returns>True if it is valid, false otherwise</returns>
        internal static bool IsValidMetadataValue(object value)
        {
            // The value must not be null; GetType on null throws.
            Type argument = value.GetType();
            return argument == typeof(string)
                || argument == typeof(char)
                || argument == typeof(int)
                || argument == typeof(long)
                || argument == typeof(float)
                || argument == typeof(double)
                || argument == typeof(bool)
                || argument.IsSubclassOf(typeof(Type))
                || argument == typeof(List<TypeXmlSerializationWrapper>)
                || argument == typeof(List<List<TypeXmlSerializationWrapper>>)
                || argument == typeof(List<Type>)
                || argument == typeof(List<List<Type>>)
                || argument == typeof(TypeXmlSerializationWrapper)
                || argument == typeof(EnumXmlSerializationWrapper)
                || argument == typeof(BindingKeyword)
                || argument == typeof(List<string>)
                || argument == typeof(List<List<string>>)
                || argument == typeof(List<int>)
                || argument == typeof(List<BindingKeyword>)
                || argument.IsSubclassOf(typeof(Enum));
        }
    }

    /// <summary>
    /// Wraps a type to support serialization
    /// </summary>
    public class TypeXmlSerializationWrapper
    {
        private Type _wrappedType;

        /// <summary>
        /// Creates a new instance
        /// </summary>
        public TypeXmlSerializationWrapper()
        {
        }

        /// <summary>
        /// Creates a new instance
        /// </summary>
        /// <param name="type">Type to wrap</param>
        public TypeXmlSerializationWrapper(Type type)
        {
            _wrappedType = type;
            Name = type.AssemblyQualifiedName;
        }

        /// <summary>
        /// Gets the full assembly qualified name of the wrapped type
        /// </summary>
        [XmlAttribute]
        public string Name
        {
            get;
            set;
        }

        /// <summary>
        /// Finishes loading a wrapped type
        /// </summary>
        /// <returns>The wrapped type</returns>
        internal Type FinishLoad()
        {
            if (_wrappedType == null)
            {
                // Type.GetType returns null when the named assembly cannot be resolved, so a
                // restored Type value can be null.
                _wrappedType = Type.GetType(Name);
            }
            return _wrappedType;
        }
    }

    /// <summary>
    /// Wraps an enum to support serialization handling of a dynamically typed object
    /// </summary>
    public class EnumXmlSerializationWrapper
    {
        /// <summary>
        /// Creates a new instance
        /// </summary>
        public EnumXmlSerializationWrapper()
        {
        }

        /// <summary>
        /// Creates a new instance
        /// </summary>
        /// <param name="value">The value to wrap</param>
        public EnumXmlSerializationWrapper(object value)
        {
            // The enum's assembly-qualified type name is stored beside its name text so Enum.Parse
            // can rebuild it; a flags value such as "A, B" parses back as well.
            EnumName = value.GetType().AssemblyQualifiedName;
            EnumValue = value.ToString();
        }

        /// <summary>
        /// Finishes loading a wrapped enum
        /// </summary>
        /// <returns>The wrapped enum value</returns>
        internal object FinishLoad()
        {
            // Throws if the enum type no longer resolves or the name no longer exists in it;
            // during LoadOrCreate that discards the whole cache.
            return Enum.Parse(Type.GetType(EnumName), EnumValue);
        }

        /// <summary>
        /// Gets or sets the full enum name
        /// </summary>
        [XmlAttribute]
        public string EnumName
        {
            get; set;
        }

        /// <summary>
        /// Gets or sets the enum value
        /// </summary>
        [XmlAttribute]
        public string EnumValue
        {
            get; set;
        }
    }

    /// <summary>
    /// Caches Dynamic Version Serialization information to disk
    /// </summary>
    public class DynamicCompositionCacheManager
    {
        private static XmlSerializer _dynamicCompositionSerializer;

        /// <summary>
        /// Gets the Dynamic Composition Serializer, handling the construction of the object as well
        /// </summary>
        private static XmlSerializer DynamicCompositionSerializer
        {
            get
            {
                if (_dynamicCompositionSerializer == null)
                {
                    // Built lazily and kept for the process, because constructing an XmlSerializer
                    // generates code and is costly; this lazy creation is not guarded against
                    // concurrent first access.
                    _dynamicCompositionSerializer = new XmlSerializer(typeof(DynamicCompositionCacheManager));
                }
                return _dynamicCompositionSerializer;
            }
        }

        private static string _filePath;

        /// <summary>
        /// Gets the FilePath of the cache
        /// </summary>
        public static string FilePath
        {
            get
            {
                // An empty or null path is always replaced by the default location in the settings
                // directory, so the internal setter cannot clear it.
                if (string.IsNullOrEmpty(_filePath))
                {
                    _filePath = LongPath.Combine(PreferencesHelper.ApplicationSettingsDirectory, "DynamicCompositions.cache");
                }
                return _filePath;
            }
            internal set
            {
                _filePath = value;
            }
        }

        /// <summary>
        /// Gets or sets all cached dynamic compositions
        /// </summary>
        [XmlArray("DynamicCompositions")]
        [XmlArrayItem(typeof(DynamicCompositionCache), ElementName = "DynamicComposition")]
        public List<DynamicCompositionCache> CachedDynamicCompositions
        {
            get; set;
        }

        /// <summary>
        /// Gets or sets the system language for the cache
        /// </summary>
        public string Language
        {
            get;
            set;
        }

        /// <summary>
        /// Creates a new instance
        /// </summary>
        public DynamicCompositionCacheManager()
        {
            CachedDynamicCompositions = new List<DynamicCompositionCache>();
        }

        /// <summary>
        /// Adds a file to the cache
        /// </summary>
        /// <param name="dynamicCompositionType">Name of the dynamic composition</param>
        /// <param name="fileToCache">File to cache</param>
        public void AddFile(string dynamicCompositionType, DynamicCompositionCacheFile fileToCache)
        {
            // Compositions are matched by exact, case-sensitive type name.
            DynamicCompositionCache existingComposition = CachedDynamicCompositions.FirstOrDefault(c => c.DynamicCompositionType == dynamicCompositionType);
            if (existingComposition != null)
            {
                //Remove a file that has already been cached if it exists
                DynamicCompositionCacheFile existingFile = existingComposition.CachedFiles.FirstOrDefault(cachedFile => cachedFile.FilePath.Equals(fileToCache.FilePath, StringComparison.OrdinalIgnoreCase));
                if (existingFile != null)
                {
                    existingComposition.CachedFiles.Remove(existingFile);
                }
                // Replacing an existing record by path keeps at most one entry per file in a
                // composition.
                existingComposition.CachedFiles.Add(fileToCache);
            }
            else
            {
                DynamicCompositionCache cachedCompositionFile = new DynamicCompositionCache(dynamicCompositionType);
                cachedCompositionFile.CachedFiles.Add(fileToCache);
                CachedDynamicCompositions.Add(cachedCompositionFile);
            }
        }

        /// <summary>
        /// Adds an export to the cache
        /// </summary>
        /// <param name="dynamicCompositionType">Type of the dynamic composition</param>
        /// <param name="filePath">Path of the file</param>
        /// <param name="providerId">Id of the Export</param>
        /// <param name="exportType">Export type</param>
        /// <param name="metadata">Metadata of the export</param>
        public void AddExport(string dynamicCompositionType, string filePath, string providerId, string exportType, IDictionary<string, object> metadata)
        {
            DynamicCompositionCacheExport exportToAdd = new DynamicCompositionCacheExport();
            exportToAdd.ProviderId = providerId;
            exportToAdd.ExportType = exportType;
            exportToAdd.SetMetadata(metadata);

            DynamicCompositionCache existingComposition = CachedDynamicCompositions.FirstOrDefault(c => c.DynamicCompositionType == dynamicCompositionType);
            if (existingComposition == null)
            {
                existingComposition = new DynamicCompositionCache(dynamicCompositionType);
                CachedDynamicCompositions.Add(existingComposition);
            }
            // Paths match regardless of case, so "A.gvi" and "a.gvi" share one cache record.
            DynamicCompositionCacheFile existingFile = existingComposition.CachedFiles.FirstOrDefault(file => file.FilePath.Equals(filePath, StringComparison.OrdinalIgnoreCase));
            if (existingFile == null)
            {
                existingFile = new DynamicCompositionCacheFile();
                // The timestamp is taken only when the record is first created; exports added
                // later to the same record keep that first time.
                DateTime timeStamp = LongPathFile.GetLastWriteTime(filePath);
                existingFile.FilePath = filePath;
                existingFile.Timestamp = timeStamp;
                existingComposition.CachedFiles.Add(existingFile);
            }

            existingFile.CachedExports.Add(exportToAdd);
        }

        /// <summary>
        /// Checks the metadata parameter to log an error if the metadata is not of valid type for the MetadataEntry.
        /// Valid values are:string, char, int, long, float, double, bool,
        /// Type, List&lt;Type&gt;, List&lt;List&lt;Type&gt;&gt;, EnumXmlSerializationWrapper and BindingKeyword, List&lt;string&gt;, List&lt;List&lt;string&gt;&gt;, and List&lt;int&gt;
        /// </summary>
        /// <param name="dynamicCompositionType">The type of the dynamic composition</param>
        /// <param name="filePath">Path of the file</param>
        /// <param name="exportType">The export of type</param>
        /// <param name="metadata">The dictionary of metadata to validate</param>
        [Conditional("NONDISTRIBUTION")]
        private void ValidateMetadata(string dynamicCompositionType, string filePath, string exportType, IDictionary<string, object> metadata)
        {
            // Like ValidateValueType, this is compiled only with NONDISTRIBUTION, and a null
            // metadata value throws inside IsValidMetadataValue.
            foreach (KeyValuePair<string, object> entry in metadata)
            {
                if (!MetadataEntry.IsValidMetadataValue(entry.Value))
                {
                    Log.ReportErrorInternal(2724636405U, FormattableString.Invariant($"Invalid metadata value type when parsing {filePath}, for compositionType: {dynamicCompositionType}, exportType: {exportType}, export key: {entry.Key}"));
                }
            }
        }

        /// <summary>
        /// Adds an export to the cache, or replaces an existing equivalent export in the cache
        /// </summary>
        /// <param name="dynamicCompositionType">Type of the dynamic composition</param>
        /// <param name="filePath">Path of the file</param>
        /// <param name="providerId">Id of the Export</param>
        /// <param name="exportType">Export type</param>
        /// <param name="metadata">Metadata of the export</param>
        /// <param name="metadataIdentifier">Identifier within the Metadata that uniquely identifies the export</param>
        public void AddOrReplaceExport(string dynamicCompositionType, string filePath, string providerId, string exportType, IDictionary<string, object> metadata, string metadataIdentifier)
        {
            DynamicCompositionCacheExport exportToAdd = new DynamicCompositionCacheExport();
            exportToAdd.ProviderId = providerId;
            exportToAdd.ExportType = exportType;
            exportToAdd.SetMetadata(metadata);

            DynamicCompositionCache existingComposition = CachedDynamicCompositions.FirstOrDefault(c => c.DynamicCompositionType == dynamicCompositionType);
            if (existingComposition == null)
            {
                existingComposition = new DynamicCompositionCache(dynamicCompositionType);
                CachedDynamicCompositions.Add(existingComposition);
            }
            DynamicCompositionCacheFile existingFile = existingComposition.CachedFiles.FirstOrDefault(file => file.FilePath.Equals(filePath, StringComparison.OrdinalIgnoreCase));
            if (existingFile == null)
            {
                existingFile = new DynamicCompositionCacheFile();
                DateTime timeStamp = LongPathFile.GetLastWriteTime(filePath);
                existingFile.FilePath = filePath;
                existingFile.Timestamp = timeStamp;
                existingComposition.CachedFiles.Add(existingFile);
            }

            // The identifier must be present in the metadata, or the indexer throws
            // KeyNotFoundException before anything is removed.
            object metadataValue = metadata[metadataIdentifier];

            // Remove all duplicate export entries
            ListHelper.RemoveWhere(existingFile.CachedExports, cachedExport =>
                cachedExport.Metadata.Any(metadataEntry =>
                    metadataEntry.Key == metadataIdentifier &&
                    ((metadataEntry.Value == null && metadataValue == null) || (metadataEntry.Value != null && metadataEntry.Value.Equals(metadataValue))))
                );

            // Add the new one.
            existingFile.CachedExports.Add(exportToAdd);
        }

        /// <summary>
        /// Gets or sets whether to override the value of the CoreCached flag, used for testing purposes
        /// </summary>
        internal static bool OverrideCoreCachedForTestingPurposes { get; set; }

        /// <summary>
        /// Loads the DynamicComposition cache from disk or creates a new one if the file does not exist
        /// </summary>
        /// <returns>The loaded or newly created cache manager</returns>
        internal static DynamicCompositionCacheManager LoadOrCreate()
        {
            DynamicCompositionCacheManager compositionCacheManager = null;
            if (CompositionSet.IsCoreCached
                || OverrideCoreCachedForTestingPurposes)
            {
                try
                {
                    using (FileStream inputStream = LongPathFile.Open(FilePath, FileMode.Open, FileAccess.Read))
                    {
                        compositionCacheManager = DynamicCompositionSerializer.Deserialize(inputStream) as DynamicCompositionCacheManager;
                        // A cache written under a different UI culture is discarded, so localized
                        // metadata is rebuilt rather than reused; a cache file whose Language
                        // element is absent deserializes with a null Language and throws here,
                        // which the catch below treats as a load failure.
                        if (!compositionCacheManager.Language.Equals(CultureInfo.CurrentUICulture.Name))
                        {
                            compositionCacheManager = null;
                        }
                        // FinishLoad runs only on a cache that survived the language check,
                        // turning stored wrappers back into Type and enum values before any export
                        // is registered from them.
                        compositionCacheManager?.FinishLoad();
                    }
                }
                catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
                {
                    CoreEventSource.Log.DynamicCompositionSerializationFailed();
                }
            }

            // Any failure or culture mismatch falls through to an empty manager, so callers always
            // get a usable instance and every file is treated as uncached.
            if (compositionCacheManager == null)
            {
                compositionCacheManager = new DynamicCompositionCacheManager();
            }
            return compositionCacheManager;
        }

        /// <summary>
        /// Saves the metadata
        /// </summary>
        public void SaveMetadata()
        {
            // Outside tests the cache is written only when the core is cached, mirroring the
            // condition under which LoadOrCreate reads it; the test override forces both.
            if ((!GlobalTestingState.IsInTestCode && CompositionSet.IsCoreCached) || OverrideCoreCachedForTestingPurposes)
            {
                // Language is stamped before the empty check, but an empty cache is never written,
                // so an existing file on disk keeps its previous contents.
                Language = CultureInfo.CurrentUICulture.Name;
                // This is simply a string/xml based format.  Values that can be parsed have a
                // parse routine, others are associated directly to their string value.
                // Values that cannot can use standard/default types that are serializable directly.
                if (!CachedDynamicCompositions.Any())
                {
                    return;
                }

                try
                {
                    // FileMode.Create truncates the old cache before serializing, so a
                    // serialization failure leaves a partial file, which the next load rejects
                    // through its catch.
                    using (FileStream outputStream = LongPathFile.Open(FilePath, FileMode.Create, FileAccess.Write))
                    {
                        // PrepareForSave replaces Type and enum values with wrappers in memory and
                        // is not undone, so Value holds wrappers after a save until FinishLoad
                        // runs.
                        PrepareForSave();
                        DynamicCompositionSerializer.Serialize(outputStream, this);
                    }
                }
                catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
                {
                    Log.ReportErrorInternal(3571036655U, "Failed to save dynamic composition cache: " + e);
                    CoreEventSource.Log.DynamicCompositionSerializationFailed();
                }
            }
        }

        /// <summary>
        /// Ensures all objects are prepared to serialize
        /// </summary>
        private void PrepareForSave()
        {
            foreach (var item in CachedDynamicCompositions)
            {
                item.PrepareForSave();
            }
        }

        /// <summary>
        /// Finishes loading all necessary cached objects
        /// </summary>
        private void FinishLoad()
        {
            foreach (var item in CachedDynamicCompositions)
            {
                item.FinishLoad();
            }
        }

        /// <summary>
        /// Registers a file from the cache
        /// </summary>
        /// <param name="host">Host to use</param>
        /// <param name="part">Part to register</param>
        /// <param name="cacheFile">Cached file to load</param>
        /// <param name="batch">Batch to add parts to</param>
        private void RegisterFile(ICompositionHost host,
            Lazy<IDynamicComposition, IDynamicCompositionMetadataView> part, DynamicCompositionCacheFile cacheFile, CompositionBatch batch)
        {
            foreach (DynamicCompositionCacheExport cachedExport in cacheFile.CachedExports)
            {
                IDictionary<string, object> metadata = new Dictionary<string, object>();
                foreach (MetadataEntry entry in cachedExport.Metadata)
                {
                    // Dictionary.Add throws on a repeated key, so a cached export must never hold
                    // two entries with the same key.
                    metadata.Add(entry.Key, entry.Value);
                }

                // The creator lambda captures this export's metadata dictionary and provider id;
                // the plug-in itself is only instantiated when the export value is first
                // requested.
                Export newExport = new Export(cachedExport.ExportType, metadata, () => part.Value.GetExportCreator(cacheFile.FilePath, cachedExport.ProviderId, metadata, host));
                batch.AddExport(newExport);
            }
        }

        /// <summary>
        /// Validates a file is in the cache with the correct timestamp
        /// </summary>
        /// <param name="dynamicCompositionType">Name of the cached composition type</param>
        /// <param name="filePath">Path of the file</param>
        private DynamicCompositionCacheFile ValidateFile(string dynamicCompositionType, string filePath)
        {
            DynamicCompositionCache composition = CachedDynamicCompositions.FirstOrDefault(c => c.DynamicCompositionType == dynamicCompositionType);
            if (composition == null)
            {
                return null;
            }

            DynamicCompositionCacheFile cacheFile = composition.CachedFiles.FirstOrDefault(cachedFile => cachedFile.FilePath.Equals(filePath, StringComparison.OrdinalIgnoreCase));
            if (cacheFile == null)
            {
                return null;
            }

            bool hasError = false;
            DateTime timestamp = DateTime.MinValue;
            try
            {
                timestamp = LongPathFile.GetLastWriteTime(filePath);
            }
            catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
            {
                // Whether the cause was a missing file, or missing permissions, we need to assume the worst because if this was a false positive and the comparison was successful, then the 
                // registration of the file would fail later during registration.
                hasError = true;
            }

            // Only an exact timestamp match reuses cached exports; any difference, older or newer,
            // or any failure to read the time evicts the entry so the file is parsed again.
            if (hasError || timestamp.CompareTo(cacheFile.Timestamp) != 0)
            {
                // Removing the stale entry here means a later AddExport for this path creates a
                // fresh file record with the current timestamp instead of appending to outdated
                // exports.
                composition.CachedFiles.Remove(cacheFile);
                return null;
            }
            return cacheFile;
        }

        /// <summary>
        /// Clears cached entries for files that no longer exist
        /// </summary>
        /// <param name="allFilesWithPlugin">Files that have been detected to be valid</param>
        private void ClearUnused(IEnumerable<string> allFilesWithPlugin)
        {
            HashSet<string> matchingFilePaths = allFilesWithPlugin.ToHashSet();
            foreach (DynamicCompositionCache cacheFile in CachedDynamicCompositions)
            {
                // remove all files that do not have the plugin
                ListHelper.RemoveWhere(cacheFile.CachedFiles, cachedFile => !matchingFilePaths.Contains(cachedFile.FilePath));
            }
        }

        /// <summary>
        /// Loads the dynamic parts for the specified host.
        /// </summary>
        internal void LoadDynamicParts(ICompositionHost host, ICompositionFilter filter)
        {
            List<Lazy<IDynamicComposition, IDynamicCompositionMetadataView>> dynamicParts = host.GetExports<IDynamicComposition, IDynamicCompositionMetadataView>().ToList();
            if (!dynamicParts.Any())
            {
                //Nothing to register
                return;
            }

            Dictionary<string, Lazy<IDynamicComposition, IDynamicCompositionMetadataView>> extensionToPluginMap = new Dictionary<string, Lazy<IDynamicComposition, IDynamicCompositionMetadataView>>();
            foreach (Lazy<IDynamicComposition, IDynamicCompositionMetadataView> part in dynamicParts)
            {
                foreach (string extension in part.Metadata.FileExtensions)
                {
                    if (extensionToPluginMap.ContainsKey(extension))
                    {
                        Log.ReportErrorInternal(1296028238U, "Multiple parts registering for same extension: " + extension);
                    }
                    // When two parts claim one extension the last one enumerated wins; the error
                    // is only reported.
                    extensionToPluginMap[extension] = part;
                }
            }

            CompositionBatch batch = new CompositionBatch();
            List<string> allFilesWithPlugin = new List<string>();
            foreach (var componentLocation in host.ComponentDirectories)
            {
                AddDynamicCompositionFilesInDirectory(host, componentLocation, extensionToPluginMap, allFilesWithPlugin, batch);
            }
            ClearUnused(allFilesWithPlugin);

            // Only need to call compose if something changed.
            if (batch.PartsToAdd.Count != 0 || batch.PartsToRemove.Count != 0)
            {
                host.Compose(batch);
            }
        }

        /// <summary>
        /// Adds the dynamic composition files in the directory.
        /// </summary>
        /// <param name="host">The host.</param>
        /// <param name="componentLocation">The directory.</param>
        /// <param name="extensionToPluginMap">The extension to plugin map.</param>
        /// <param name="allFilesWithPlugin">A record of all files found in the search.</param>
        /// <param name="batch">Batch to add parts to</param>
        private void AddDynamicCompositionFilesInDirectory(ICompositionHost host, ComponentLocation componentLocation, Dictionary<string, Lazy<IDynamicComposition, IDynamicCompositionMetadataView>> extensionToPluginMap,
            List<string> allFilesWithPlugin, CompositionBatch batch)
        {
            Lazy<IDynamicComposition, IDynamicCompositionMetadataView> owner = null;
            string ownerFilePath = string.Empty;

            foreach (var item in extensionToPluginMap)
            {
                string extension = item.Key;
                if (componentLocation.TryGetPathsForExtension(extension, out IReadOnlyList<string> paths))
                {
                    foreach (string path in paths)
                    {
                        // Files inside a culture folder are skipped because the neutral file is
                        // resolved to its localized copy just below; registering both would
                        // produce duplicate exports.
                        if (LocalizationHelpers.IsCultureDirectory(LongPath.GetDirectoryName(path)))
                        {
                            // Composition will get dupes if we register both the culture file and the neutral file
                            continue;
                        }

                        var lazyPlugin = item.Value;
                        // The localized path, not the neutral one, is what gets validated,
                        // recorded and cached, so cache keys follow the current UI culture, which
                        // matches the language check on load.
                        string actualPath = LocalizationHelpers.GetLocalizedContentFileFromCultureFolder(path, LongPathFile.Exists, CultureInfo.CurrentUICulture);

                        if (lazyPlugin.Metadata.IsOwner)
                        {
                            owner = lazyPlugin;
                            ownerFilePath = actualPath;
                        }

                        var cachedInfo = ValidateFile(lazyPlugin.Metadata.DynamicCompositionType, actualPath);

                        // Every visited path is recorded, cached or not, so ClearUnused keeps
                        // exactly these entries and drops the rest.
                        allFilesWithPlugin.Add(actualPath);

                        if (cachedInfo != null)
                        {
                            RegisterFile(host, lazyPlugin, cachedInfo, batch);
                        }
                        else
                        {
                            IEnumerable<Export> exports = lazyPlugin.Value.UpdateMetadata(actualPath, host, (IDynamicCompositionHost)host);

                            foreach (var export in exports)
                            {
                                Export filteringExport = export;

                                // An owner is set only by paths visited earlier in this same
                                // directory pass, so exports from files seen before the owner, or
                                // in a directory without one, are added unfiltered.
                                if (owner != null)
                                {
                                    // Copies are taken because owner and ownerFilePath keep
                                    // changing as the loop continues; the filter must use the
                                    // owner in effect when this export was produced.
                                    var savedOwner = owner;
                                    var savedOwnerFilePath = ownerFilePath;

                                    // This cast assumes the host is a CompositionHost; any other
                                    // ICompositionHost implementation throws InvalidCastException
                                    // once an owner is present.
                                    filteringExport = new FilteringExport(((NationalInstruments.Composition.CompositionHost)host).HostedCompositionContainer,
                                        new MetadataFilter(dictionary => savedOwner.Value.UpdateComponentMetadata(savedOwnerFilePath, dictionary)), export);
                                }

                                batch.AddExport(filteringExport);
                            }
                        }
                    }
                }
            }
        }
    }
}

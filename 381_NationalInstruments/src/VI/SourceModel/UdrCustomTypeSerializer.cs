using NationalInstruments.Compiler.DataManagement;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Exported both as the "UDR" custom type serializer and as a project initialization hook, so
    /// the same instance receives project notifications and keeps the weak project reference that
    /// type resolution reads.
    /// </summary>
    [ExportProjectInitialization]
    [ExportCustomTypeSerializer("UDR")]
    public class UdrCustomTypeSerializer : ICustomTypeSerializer, IProjectInitialization
    {
        internal const string PersistOnlyQualifiedNameFeature = "NationalInstruments.VI.SourceModel.UdrCustomTypeSerializer.PersistOnlyQualifiedName";
        /// <summary>
        /// When false, the refnum is persisted in the old URI + QualifiedName format.
        /// When true, only the QualifiedName of the refnum is persisted.
        /// </summary>
        public static bool PersistOnlyQualifiedName
        {
            // The feature flag can only turn qualified-name-only persistence on; setting the
            // property to false does not override an enabled preference.
            get => _persistOnlyQualifiedName || PreferencesHelper.Instance.IsIncompleteFeatureEnabled(PersistOnlyQualifiedNameFeature);
            set => _persistOnlyQualifiedName = value;
        }
        private static bool _persistOnlyQualifiedName = false;

        #region ICustomTypeSerializer

        /// <summary>
        /// Produces an id of the form "refnumOrTag|encodedName|uri", or "refnumOrTag|encodedName"
        /// when only the qualified name is persisted. An empty string means this serializer does
        /// not handle the type.
        /// </summary>
        public string GenerateTypeId(ValriTor type, DataTypeReferenceTable typeTable)
        {
            if (!IsUdrTypedefType(type))
            {
                return string.Empty;
            }

            var name = type.GetTypeDefinitionQualifiedName();
            var refnumOrTag = RefnumAttributes.GetRefnumOrTag(type);
            bool resolvedUri;
            Uri uri;
            if (PersistOnlyQualifiedName)
            {
                uri = null;
                resolvedUri = false;
            }
            else
            {
                // In the URI format a name that was never registered through RegisterUri has no
                // URI, so no id is produced rather than writing one the parser could not resolve.
                resolvedUri = _uriMap.TryGetValue(name, out uri);
                if (!resolvedUri)
                {
                    return string.Empty;
                }
            }

            var typeIdParts = MakeTypeIdParts(refnumOrTag, name, uri);
            // The invariant culture keeps the separator identical on every machine, so saved ids
            // stay parseable everywhere.
            return string.Join(Separator.ToString(System.Globalization.CultureInfo.InvariantCulture), typeIdParts);
        }

        /// <summary>
        /// Resolution order: a loaded class envoy, then the class file named by the URI, then a
        /// stub refnum type. An id without a URI always becomes a stub.
        /// </summary>
        public ValriTor ParseType(string typeId, IDataTypeParser typeParser)
        {
            ParseTypeIdParts(typeId, out QualifiedName name, out Uri uri, out RefnumOrTag refnumOrTag);

            if (uri != null)
            {
                if (TryGetTypeFromUdrClassEnvoy(name, out var typeFromClass))
                {
                    return typeFromClass;
                }
                if (TryGetTypeFromUdrFilePath(name, uri, out var typeFromFilePath))
                {
                    return typeFromFilePath;
                }
                // Fall through to stub creation
            }

            return UdrProjectExtensions.CreateUserDefinedRefnumType(name, refnumOrTag);
        }
        #endregion

        #region Project Registration
        // Type to uri cache so that we don't have to walk the entire hierarchy on every type discovery
        // This is set when the UdrClass is referenced, which is synchronous through the linker
        // so there shouldn?t be a modification issue with iteration. Thus, do not use a concurrent dictionary.
        Dictionary<QualifiedName, Uri> _uriMap = new Dictionary<QualifiedName, Uri>();

        // Map of name to type, so that we're not continually parsing names and creating UDR type.
        // Use a regular dictionary because it's immutable after being filled at once.
        Dictionary<QualifiedName, ValriTor> _typeMap = new Dictionary<QualifiedName, ValriTor>();

        /// <summary>
        /// Should only be called by UdrClass.OnAssociateFile. used to populate the uri map used to resolve types when deserializing.
        /// </summary>
        internal void RegisterUri(Envoy udrClassEnvoy)
        {
            // Only classes associated with a by-reference root get a URI entry; others are left to
            // name-only resolution.
            if (!udrClassEnvoy.IsAssociatedWithByReferenceRoot())
            {
                return;
            }

            var uri = udrClassEnvoy.File.ReferencingEnvoy.GetReferencedFileService().TryMakeProjectRelativeUri();
            if (uri != null)
            {
                var name = udrClassEnvoy.MakeRelativeDependencyName();
                // The indexer overwrites any earlier entry, so re-association keeps the latest URI
                // for a name.
                _uriMap[name] = uri;
            }
        }

        /// <summary>
        /// Tries to get a weak project reference to the UDR project. This is only used internally.
        /// </summary>
        private Project Project
        {
            // The reference is weak so this serializer does not keep a closed project alive; null
            // means no project was set or it has been collected.
            get => _projectReference?.TryGetTarget(out var project) == true ? project : null;
        }
        WeakReference<Project> _projectReference;

        [Import]
        public ICompositionHost Host { get; set; }
        #endregion

        #region Helpers
        private bool TryGetTypeFromUdrClassEnvoy(QualifiedName name, out ValriTor udrClassType)
        {
            udrClassType = ValriTor.Unset;
            // Returns true whenever a UdrClass is found, even though the type may come from either
            // the cache or a fresh build.
            if (ResolveUdrClassEnvoy(name)?.ReferenceDefinition is UdrClass udr)
            {
                //Check to see if the owning definition is in the type definition cache. If it is, then we can
                //retreive that type directly from the cache instead of creating it.
                if (udr.ReferencingEnvoy.ActiveServices.OfType<TypeDefinitionCacheService>().FirstOrDefault() is null)
                {
                    //The type definition isn't present in the referencing envoy's cache. Create the type from the
                    //definition and wait for a read lock.
                    using (udr.AcquireModelReadLock())
                    {
                        udrClassType = udr.CreateType();
                    }
                }
                else
                {
                    //Get the type from the types cache or create a new ValriTor and add it to the cache.
                    udrClassType = udr.GetDataTypeFromCacheOrCreate();
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Tries to create a UDR class type directly from a file path. Useful if the UDR class is scripted out and does not yet
        /// support having an envoy associated with it. We cache each type we parse so that if there are multiple UDRs are scripted
        /// within a single file, we don't continue to brute force parse that file.
        /// </summary>
        private bool TryGetTypeFromUdrFilePath(QualifiedName name, Uri uri, out ValriTor udrClassType)
        {
            udrClassType = ValriTor.Unset;

            // The lock guards both the lookup and the fill of _typeMap, so concurrent parses of
            // the same file cannot interleave writes.
            lock (_typeMap)
            {
                if (_typeMap.TryGetValue(name, out udrClassType))
                {
                    return true;
                }

                try
                {
                    var storageManager = Project?.StorageManager;
                    if (storageManager is null)
                    {
                        return false;
                    }

                    // The StorageManager.OpenRead path does not update with model edits, so we'll have to open from the absolute path
                    var path = storageManager.MakeFullStoragePath(uri.ToString());
                    // Strips the storage scheme so that the remaining path can be opened directly
                    // from disk.
                    StorageManagerHelpers.SplitSchemeFromStoragePath(ref path);
                    using (var stream = LongPathFile.OpenRead(path))
                    {
                        if (stream is  null)
                        {
                            return false;
                        }

                        var parserOptions = new ModelParserOptions
                        {
                            Name = storageManager.GetFileName(path),
                            ValidateChecksum = true,
                        };

                        // A scratch source file parses the class without adding it to the project
                        // model.
                        var sourceFile = SourceFile.CreateScratchSourceFile(Host);
                        sourceFile.LoadSynchronously(stream, parserOptions);

                        // Get the main class's type and all of its ancestor's types
                        var mainClass = (UdrDefinition)sourceFile.MainDefinition;

                        var beginningSegment = name.BeginningSegment;

                        // Fills _typeMap with the main class and its ancestors in one pass, so
                        // later names from the same file are answered from the map without
                        // reparsing.
                        UdrTypeBuilding.BuildAllTypesForBruteForceSerialization(mainClass, beginningSegment, _typeMap);

                        return _typeMap.TryGetValue(name, out udrClassType);
                    }
                }
                catch(Exception e) when (e.ShouldExceptionBeCaught())
                {
                    // fall through to catch and auto return
                }
            }

            // Reached when a caught exception occurs; the caller then falls back to a stub type.
            return false;
        }

        /// <summary>
        /// Attempts to find the UDR class envoy associated with the qualified name. Only searches top level by design.
        /// </summary>
        private Envoy ResolveUdrClassEnvoy(QualifiedName name)
        {
            var project = Project;
            if (project is null)
            {
                return null;
            }

            // Without read access the project model cannot be walked, so resolution returns null
            // and the caller tries the file path instead.
            if (!project.TransactionRecruiter.CheckReadAccess())
            {
                return null;
            }

            foreach (var scope in project.ChildScopes) // Only use top level for resolution
            {
                var nodes = scope.ResolveUnderDefaultBuildSpec(name);
                // Several envoys can share a name; only those whose model definition type is
                // UdrClass qualify.
                var envoy = nodes.FirstOrDefault(e => e.ModelDefinitionType == (BindingKeyword)"NationalInstruments.VI.SourceModel.UdrClass");
                if (envoy != null)
                {
                    return envoy;
                }
            }
            return null;
        }

        /// <summary>
        /// Checks if the type is a typedef and that the NI_RefnumXtype attribute is UDR. In addition, if the NI_Ref_Namespcae
        /// is present, it must be equal to the final segment of the namespace name.
        /// </summary>
        private bool IsUdrTypedefType(ValriTor type)
        {
            // For example, a typedef named "Foo" in namespace "A.B" qualifies only if its UDR
            // class attribute is "Foo" and its UDR namespace is "B".
            return type.IsTypedef() && HasUdrAttributes(type) && NISymbolsAreEqual(type)
                && type.GetNamespaceName().Last == type.GetRefnumUdrNamespace();
        }

        private static bool HasUdrAttributes(ValriTor type)
        {
            return type.HasRefnumAttribute() && type.HasRefnumUdrNamespaceAndClassAttributes();
        }

        private static bool NISymbolsAreEqual(ValriTor type)
        {
            var typeName = type.GetTypedefName();
            var refnumUdrClass = type.GetRefnumUdrClass();
            return typeName == refnumUdrClass;
        }

        private IEnumerable<string> MakeTypeIdParts(RefnumOrTag refnumOrTag, QualifiedName name, Uri uri)
        {
            yield return refnumOrTag.ToString();
            yield return name.ToEncodedString();
            if (uri != null)
            {
                yield return uri.ToString();
            }
        }

        private static void ParseTypeIdParts(string typeId, out QualifiedName name, out Uri uri, out RefnumOrTag refnumOrTag)
        {
            // Parts are split on '|': index 0 is the refnum kind, 1 the encoded name, 2 the
            // optional URI. Fewer than two parts, or an unknown enum name, makes this throw.
            var typeIdParts = typeId.Split(Separator);
            refnumOrTag = (RefnumOrTag)Enum.Parse(typeof(RefnumOrTag), typeIdParts[0]);
            name = QualifiedName.Parse(typeIdParts[1]);
            uri = typeIdParts.Length > 2 ? new Uri(typeIdParts[2]) : null;
        }
        #endregion

        #region IProjectInitialization

        /// <summary>
        /// Each of these project hooks replaces the weak reference, so the most recently
        /// initialized or parsed project is the one used.
        /// </summary>
        public void InitializeNewProject(Project project, ProjectCreateInfo projectCreateInfo)
        {
            _projectReference = new WeakReference<Project>(project);
        }

        public void InitFromCommandLine(Project project, CommandLineArguments arguments)
        {
            _projectReference = new WeakReference<Project>(project);
        }

        public void OnProjectParsed(Project project, IParsableVersionInformation parsedVersionInfo)
        {
            _projectReference = new WeakReference<Project>(project);
        }

        public System.Threading.Tasks.Task OnSourceFileBackgroundLoadCompleteAsync(Project project)
        {
            return AsyncHelpers.CompletedTask;
        }

        public ITargetScopeService CreateDefaultTarget(Project project)
        {
            return null;
        }
        #endregion
        private const char Separator = '|';
    }
}

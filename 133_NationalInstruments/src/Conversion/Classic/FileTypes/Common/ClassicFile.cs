using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Conversion;
using NationalInstruments.Restricted.Conversion.Classic.VI;
using NationalInstruments.Restricted.Conversion.SourceMapping;
using NationalInstruments.Restricted.Conversion.Classic.FileTypes.Common;

namespace NationalInstruments.Conversion.Classic.FileTypes.Common
{
    [DebuggerDisplay("{FileType.GetType().Name}: {Path}")]
    public abstract class ClassicFile
    {
        /// <summary>
        /// The qualified name is computed on first access, so ComputeQualifiedName overrides can
        /// rely on state set up after construction, such as loaded contents.
        /// </summary>
        private readonly Lazy<QualifiedName> _lazyQualifiedName;
        private System.Text.Encoding _stringEncoding;

        /// <summary>
        /// Gets the file type of this file.
        /// </summary>
        public abstract ClassicFileType FileType { get; }

        /// <summary>
        /// Loads the file contents from the given stream.
        /// </summary>
        /// <param name="stream">The stream holding the file contents.</param>
        /// <returns>The loading status of the file.</returns>
        protected abstract Task<LoadResult> LoadInternal(Stream stream);

        /// <summary>
        /// Releases the loaded file contents.
        /// </summary>
        protected abstract void UnloadInternal();

        /// <summary>
        /// The host instance for this converter.
        /// </summary>
        public ICompositionHost Host { get; private set; }

        /// <summary>
        /// The message log where the errors found while converting the file are stored.
        /// </summary>
        public IMessageLog ErrorLog { get; private set; }

        /// <summary>
        /// Provides the loading status of the file.
        /// </summary>
        public LoadResult LoadResult { get; internal set; }

        /// <summary>
        /// Gets or sets the exception that was thrown when the file was attempted to be loaded.
        /// </summary>
        public Exception UnhandledLoadException { get; set; }

        /// <summary>
        /// Defines the settings for converting the examined files.
        /// </summary>
        public ConvertSettings Settings { get => Host.GetSharedExportedValue<ConvertSettings>(); }

        /// <summary>
        /// The absolute path of the file being converted.
        /// </summary>
        public LVPath Path { get; private set; }

        /// <summary>
        /// The version of the conversion source.
        /// </summary>
        public LabVIEWVersion Version { get; set; }

        /// <summary>
        /// Gets the qualified name persisted in a loaded file.
        /// </summary>
        public QualifiedName QualifiedName => _lazyQualifiedName.Value;

        /// <summary>
        /// Gets the library containing this file, or <see langword="null" /> if the file is not loaded from a library file.
        /// </summary>
        public virtual ClassicFile ContainingLibrary => null;

        /// <summary>
        /// Gets the root library containing this file, or <see langword="this" /> if the file is not loaded from a library file.
        /// </summary>
        public ClassicFile RootLibrary
        {
            get
            {
                // A file outside any library yields itself only when it is a LibraryFile; any
                // other standalone file yields null, despite what the summary says.
                if (ContainingLibrary == null)
                {
                    return this as LibraryFile;
                }

                // Walks up the ContainingLibrary chain to the outermost library; a cycle in that
                // chain would never end.
                ClassicFile library = this;
                while (library.ContainingLibrary != null)
                {
                    library = library.ContainingLibrary;
                }

                return library;
            }
        }

        /// <summary>
        /// Gets or sets the encoding used for converting <see cref="String"/> instances from <see cref="Byte"/> arrays.
        /// </summary>
        public virtual System.Text.Encoding StringEncoding
        {
            // When no encoding has been set, the system's default ANSI code page is used for
            // byte-to-string conversion.
            get => _stringEncoding ?? System.Text.Encoding.Default;
            set => _stringEncoding = value;
        }

        /// <summary>
        /// Initializes the <see cref="ClassicFile"/> instance with a path.
        /// </summary>
        /// <param name="host">The host instance for this converter.</param>
        /// <param name="path">The absolute path of the file being converted.</param>
        protected ClassicFile(ICompositionHost host, LVPath path)
        {
            Host = host;
            ErrorLog = new SimpleMessageLog();
            // The qualified name is bound to the virtual ComputeQualifiedName, so derived classes
            // decide the name without touching this constructor.
            _lazyQualifiedName = new Lazy<QualifiedName>(ComputeQualifiedName);
            LoadResult = LoadResult.Unknown;
            Path = path;
            // Until a load reads the real version, the file is treated as the oldest supported
            // version.
            Version = VersionFeatures.MinimumSupportedLabVIEWVersion;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ClassicFile"/> class that contains the specified path.
        /// </summary>
        /// <param name="path">Path of the file, used for symbol resolution.</param>
        protected ClassicFile(ICompositionHost host, string path)
            : this(host, LVPathHelper.CreateLVPath(path))
        {
            // This replaces the Lazy already created by the chained constructor; the result is the
            // same because neither has been evaluated yet.
            _lazyQualifiedName = new Lazy<QualifiedName>(ComputeQualifiedName);
        }

        #region Supported Actions

        /// <summary>
        /// Whether or not this file is convertible by default.
        /// </summary>
        public virtual bool Convertible => FileType.IsConvertible;

        /// <summary>
        /// Whether or not the file can be saved after conversion.
        /// </summary>
        public virtual bool IsSavable => Convertible;

        /// <summary>
        /// Whether or not the file can be added to a project.
        /// </summary>
        public virtual bool CanBeAddedToProject => FileType.AddToProject;

        /// <summary>
        /// This is a virtual function that should be overridden by all classic file subclasses. When the file is loaded
        /// it should compute the qualified name of the file using unique name hints found in the source file.
        /// </summary>
        /// <returns>Qualified name for the file.</returns>
        public virtual QualifiedName ComputeQualifiedName() => QualifiedName.Empty;

        /// <summary>
        /// Return a <see cref="ConversionEntryBuilder"/> returning a conversion entry to add to the graph
        /// before starting conversion, or <see langword="null"/> to not provide an entry.
        /// </summary>
        /// <param name="conversionEntryBuilder">The conversion entry builder instance.</param>
        /// <returns>The conversion entry configuration.</returns>
        public virtual ConversionEntryConfiguration GetConversionEntryConfiguration(ConversionEntryBuilder conversionEntryBuilder) => null;

        /// <summary>
        /// Gets the extra services needed to perform conversion.
        /// </summary>
        [Obsolete("It is no longer necessary to override this method; override GetConversionSessionConfiguration instead.")]
        protected virtual IEnumerable<object> GetConversionEntryServicesInternal(ConversionEntry conversionEntry) => Enumerable.Empty<object>();

        /// <summary>
        /// Get the converter instance for the file.
        /// </summary>
        [Obsolete("Use ConversionEntry.Converter instead.")]
        [ExcludeFromCodeCoverage]
        public ClassicFileConverter GetConverter(ConversionEntry conversionEntry) => conversionEntry.Converter;

        #endregion Supported Actions

        internal async Task<LoadResult> LoadAsync()
        {
            // Loading happens only once, and any status other than Unknown is returned as cached,
            // including failures; Unload resets the status to Unknown so a later load can try
            // again.
            if (LoadResult != LoadResult.Unknown)
            {
                return LoadResult;
            }

            Stream stream = CreateStream();
            // A null stream is reported as FileNotFound, without throwing and without calling
            // LoadInternal.
            if (stream == null)
            {
                LoadResult = LoadResult.FileNotFound;
                return LoadResult;
            }

            // The stream is disposed only after the awaited load completes, so LoadInternal may
            // read it asynchronously.
            using (stream)
            {
                var result = await LoadFromStreamAsync(stream);
                return result;
            }
        }

        protected virtual Stream CreateStream() => FileLoader.LoadFile(Path, Host);

        internal virtual MappingSourceGenerator CreateMappingSourceGenerator() => null;

        /// <summary>
        /// Loads the file from the given stream.
        /// </summary>
        /// <param name="stream">The stream holding the file contents.</param>
        /// <returns>The loading status of the file.</returns>
        public async Task<LoadResult> LoadFromStreamAsync(Stream stream)
        {
            LoadResult = await LoadInternal(stream);
            return LoadResult;
        }

        /// <summary>
        /// Unloads the file and resets its loading status.
        /// </summary>
        public void Unload()
        {
            UnloadInternal();
            // The status is reset after the contents are released, so the next LoadAsync loads
            // again.
            LoadResult = LoadResult.Unknown;
        }

        internal void PopulateDependencies()
        {
            // By default a file has an empty dependency set; the set stays null until this method
            // runs.
            DependencySet = DoPopulateDependencies();
        }

        /// <summary>
        /// Computes the dependencies of the file.
        /// </summary>
        /// <returns>The set of dependencies of the file.</returns>
        protected virtual FileDependenciesSet DoPopulateDependencies() => new StaticFileDependenciesSet(new FileDependency[0]);

        /// <summary>
        /// Gets the dependencies of the file.
        /// </summary>
        public FileDependenciesSet DependencySet { get; private set; }

        /// <summary>
        /// Registers the qualified names of the files linked from this file.
        /// </summary>
        /// <param name="qualifiedNameMap">The map to register the qualified names in.</param>
        public virtual void RegisterLinkedQualifiedNames(QualifiedNameMap qualifiedNameMap)
        {
        }

        /// <summary>
        /// Registers the qualified name of a linked path, both as pseudopath and as resolved path.
        /// </summary>
        protected void RegisterLinkedPathQualifiedName(QualifiedNameMap qualifiedNameMap, LVPath linkedPath, QualifiedName name)
        {
            // A pseudopath is registered under its unresolved form as well, so lookups by either
            // the pseudopath or the resolved path find the name.
            if (LVPathHelper.IsPseudopath(linkedPath))
            {
                qualifiedNameMap.RegisterQualifiedNamePseudopath(name, linkedPath);
            }

            if (TryResolvePath(linkedPath, out LVPath resolvedPath))
            {
                qualifiedNameMap.RegisterQualifiedName(name, resolvedPath);
            }
        }

        internal bool CheckPassword(LVPath filePath, IPasswordStore passwordStore, Func<string, bool> validatePassword)
        {
            Verifier.VerifyArgumentIsNotNull(passwordStore, "passwordStore");
            // A password from the store that validates is used without prompting; the user is
            // prompted only when none of them match.
            if (passwordStore.GetPasswordsForPath(filePath).Any(validatePassword))
            {
                // Getting past the password still logs that protection is unsupported, so the
                // conversion result records it.
                ErrorLog.LogMessage(ConversionMessageFactory.PasswordProtectionNotSupported());
                return true;
            }

            var passwordPrompt = Host.GetSharedExportedValueOrDefault<IPasswordPrompt>();
            // The prompt is optional; if no prompt service is exported, a file without a stored
            // password fails the check.
            if (passwordPrompt != null && passwordPrompt.PromptForPassword(LVPathHelper.GetFileName(filePath), validatePassword) == PasswordPromptResult.CorrectPasswordEntered)
            {
                ErrorLog.LogMessage(ConversionMessageFactory.PasswordProtectionNotSupported());
                return true;
            }

            return false;
        }

        /// <summary>
        /// Tries to resolve a path relative to this file or to the LabVIEW installation.
        /// </summary>
        /// <param name="path">The path to resolve.</param>
        /// <param name="resolvedPath">The resolved path.</param>
        /// <returns><see langword="true"/> if the path could be resolved.</returns>
        public virtual bool TryResolvePath(LVPath path, out LVPath resolvedPath)
        {
            // Rooted and in-memory paths need no resolution and are returned unchanged.
            if (LVPathHelper.IsPathRooted(path) || path is InMemoryFilePath)
            {
                resolvedPath = path;
                return true;
            }

            if (LVPathHelper.IsPseudopath(path))
            {
                var installationInfo = Host.GetSharedExportedValue<LabVIEWInstallationInfo>();
                // The installation used by the file's own location comes first; otherwise the
                // installation matching the file's version is used.
                LVPath installedPath = installationInfo.GetCurrentLabVIEWInstalledPath(Path) ?? installationInfo.GetLabVIEWInstalledPath(Version, Host);
                if (installedPath != null)
                {
                    resolvedPath = LVPathHelper.GetFullPath(path, new BasicPathResolver(installedPath, null));
                    return !LVPathHelper.IsNullOrInvalid(resolvedPath);
                }

                resolvedPath = null;
                return false;
            }

            if (LVPathHelper.IsRelative(path))
            {
                // A relative path is resolved against this file's own path.
                resolvedPath = LVPathHelper.GetFullPath(path, new BasicPathResolver(null, Path));
                return !LVPathHelper.IsNullOrInvalid(resolvedPath);
            }

            // Any other path kind yields an InvalidPath that carries the reason, so callers can
            // report it, and the method returns false.
            resolvedPath = new InvalidPath(path, new InvalidOperationException("Tried to resolve a path that cannot be resolved: " + LVPathHelper.LVPathToString(path)));
            return false;
        }

        /// <summary>
        /// Resolves a path relative to this file or to the LabVIEW installation.
        /// </summary>
        [Obsolete("Use TryResolvePath instead.")]
        public virtual LVPath ResolvePath(LVPath path)
        {
            // The return value is ignored, so an unresolved path comes back as null or as an
            // InvalidPath.
            TryResolvePath(path, out LVPath resolvedPath);
            return resolvedPath;
        }

        /// <summary>
        /// Whether or not the given file may be a child of this file.
        /// </summary>
        public virtual bool IsValidChild(ClassicFile potentialChild) => false;

        /// <summary>
        /// Finds the single conversion entry of this file that depends on the given entry.
        /// </summary>
        /// <param name="calleeEntry">The entry depended upon.</param>
        /// <returns>The dependent entry, or <see langword="null"/> if there is not exactly one.</returns>
        public ConversionEntry FindSingleDependentFileConversionEntry(ConversionEntry calleeEntry)
        {
            // The return value of TryFindEntries is ignored; this relies on callerEntries being a
            // usable sequence even when nothing is found.
            Host.GetSharedExportedValue<ConversionEntryManager>().TryFindEntries(Path, out IEnumerable<ConversionEntry> callerEntries);
            // Zero matches and several matches both leave dependentEntry null.
            EnumerableHelper.TryGetSingleElement(
                callerEntries.Where(callerEntry => callerEntry.Dependencies.Any(dependency => dependency.ConversionEntry == calleeEntry)),
                out ConversionEntry dependentEntry);
            return dependentEntry;
        }

        /// <summary>
        /// Finds the single conversion entry builder of this file that depends on the given builder.
        /// </summary>
        /// <param name="dependencyEntryBuilder">The builder depended upon.</param>
        /// <returns>The dependent builder, or <see langword="null"/> if there is not exactly one.</returns>
        public ConversionEntryBuilder FindSingleDependentFileConversionEntryBuilder(ConversionEntryBuilder dependencyEntryBuilder)
        {
            EnumerableHelper.TryGetSingleElement(
                dependencyEntryBuilder.ConversionSessionBuilder.ConversionEntryBuilders.Where(entryBuilder => entryBuilder.File == this && entryBuilder.Dependencies.Contains(dependencyEntryBuilder)),
                out ConversionEntryBuilder dependentEntryBuilder);
            return dependentEntryBuilder;
        }
    }
}

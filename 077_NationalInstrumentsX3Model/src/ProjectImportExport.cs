namespace NationalInstruments.X3.Model
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.IO;
    using System.Linq;
    using System.Windows.Threading;
    using ICSharpCode.SharpZipLib.Zip;
    using NationalInstruments.Composition;
    using NationalInstruments.ExternalFileSupport.Modeling;
    using NationalInstruments.GuidedHelpFramework.Model;
    using NationalInstruments.LabVIEW.VI.SourceModel;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SourceModel.Envoys;
    using NationalInstruments.SourceModel.Modeling;
    using NationalInstruments.SourceModel.Naming;
    using NationalInstruments.SourceModel.Shell;
    using NationalInstruments.SourceModel.Storage;
    using NationalInstruments.X3.Base;
    using NationalInstruments.X3.Model.Block;
    using static NationalInstruments.X3.Shared.X3Log;

    /// <summary>
    /// Exports the file to a zip
    /// </summary>
    [Export]
    public class ProjectImportExport
    {
        [Import]
        public ArbitraryFileHelper ArbitraryFileHelper { get; set; }

        [Import]
        public IDocumentManager DocumentManager { get; set; }

        [Import]
        public BlockCollectionModel BlockCollectionModel { get; set; }

        [Import]
        public ICompositionHost Host { get; set; }

        [Import]
        public ProjectImportDependencyRedirector ProjectImportDependencyRedirector { get; set; }

        /// <summary>
        /// Builds the zip entry path for an envoy. An envoy owned by a source file or external file
        /// sits inside a folder named after its owner plus ".ev3ed", recursively; for example an
        /// envoy "b" owned by program "a.ev3p" is stored at "a.ev3p.ev3ed/b".
        /// </summary>
        private static string GetEnvoyExportPath(Envoy envoy)
        {
            string prefix;
            Element envoyParent = envoy.Parent;

            if (envoyParent is SourceFileReference ||
                (envoyParent is DefinitionReference && ((DefinitionReference)envoyParent).Definition is ExternalFileType))
            {
                //subtype of SourceFileReference.
                prefix = GetEnvoyExportPath((DefinitionReference)envoyParent);
                prefix += ".ev3ed";
                prefix = prefix + '/';
            }
            else
            {
                prefix = string.Empty;
            }

            return prefix + envoy.Name;
        }
        
        /// <summary>
        /// Returns the given references plus every persistent source file they depend on, directly
        /// or through other dependencies, with no duplicates.
        /// </summary>
        private static IEnumerable<SourceFileReference> ExpandToIncludeDependencies(IEnumerable<SourceFileReference> sourceFileReferences)
        {
            List<SourceFileReference> modifiedSourceFileReferences = sourceFileReferences
                .SelectMany(t => t.ReferencedFile.MainDefinition.QualifiedDependencies)
                .SelectMany(t => t.QualifiedObjects.Where(u => u is Definition).Cast<Definition>())
                .SelectMany(t => (t.File.Envoy as SourceFileReference).SingleItemAsEnumerable())
                .Concat(sourceFileReferences)
                .Where(t => t != null && t.Persistent)
                .Distinct()
                .ToList();

            // Adding dependencies can surface further dependencies, so the search repeats until a
            // pass adds nothing new. Only persistent references are kept, and Distinct stops a
            // cycle from growing the list forever.
            if (modifiedSourceFileReferences.Except(sourceFileReferences).Any())
            {
                return ExpandToIncludeDependencies(modifiedSourceFileReferences);
            }

            return modifiedSourceFileReferences;
        }

        /// <summary>
        /// Collects the external file envoys that the given programs' configurable terminals point
        /// at, skipping terminals without such a dependency and names not found in the project.
        /// </summary>
        private IEnumerable<DefinitionReference> GetExternalFileDependenciesForSourceFileReferences(IEnumerable<SourceFileReference> sourceFileReferences)
        {
            var dependencyFileNames = sourceFileReferences
                .SelectMany(t => t.Definition.GetDescendantsBreadthFirst(null).Where(u => u is ConfigurableMethodTerminal).Cast<ConfigurableMethodTerminal>())
                .Select(t => ProjectImportDependencyRedirector.GetExternalFileDependencyForTerminal(t))
                .Distinct()
                .Where(t => t != null)
                .ToList();

            // We can call AddFileToProject to add the redirected dependencies to the project because the target directory is
            // ExternalFile. All of the file modification will be done in Add(Wait)File. If you changed the target directory
            // or didn't go through that specific function to add the file, then this logic to redirect the dependency would
            // fail.
            // By redirecting the dependency and storing the name in the envoys type it allows us to directly get the external
            // file envoy off the envoys type program. This way we don't have to rely on the default value or the target.
            List<DefinitionReference> externalFileDependencies = dependencyFileNames
                .Select(t => this.ArbitraryFileHelper.FindEnvoyInProject(t))
                .Distinct()
                .Where(t => t != null)
                .Cast<DefinitionReference>()
                .ToList();

            return externalFileDependencies;
        }

        /// <summary>
        /// Exports selected files/folders to a zip (stream).
        /// Exports envoys used by this program.
        /// </summary>
        /// <param name="envoysToExport">The envoy to export</param>
        /// <param name="dontZipSingleImageSoundFile">Controls whether to zip a single image or sound file</param>
        /// <param name="exportComplete">Callback to notify that we have completed the operation.</param>
        public void ExportEnvoys(IEnumerable<Envoy> envoysToExport, bool dontZipSingleImageSoundFile, ExportComplete exportComplete)
        {
            // Every failure path reports through this callback, so it must exist before any work
            // starts.
            if (exportComplete == null)
            {
                throw new ArgumentNullException("exportComplete");
            }

            try
            {
                IEnumerable<DefinitionReference> definitionReferences = envoysToExport.Where(t => t is DefinitionReference).Cast<DefinitionReference>();
                var sourceFileReferences = definitionReferences.Where(t => t is SourceFileReference && ((SourceFileReference)t).Persistent).Cast<SourceFileReference>().ToList();
                var externalFileEnvoys = definitionReferences.Where(t => t != null && t.Definition is ExternalFileType).Cast<DefinitionReference>().ToList();

                // Nothing exportable was selected: report failure with no exception and no stream.
                if (!sourceFileReferences.Concat(externalFileEnvoys).Any())
                {
                    exportComplete(false, null, null, null);
                    return;
                }

                // Unloaded files are loaded in the background; the export continues once no loads
                // are pending.
                foreach (var sourceFile in sourceFileReferences)
                {
                    if (!sourceFile.ReferencedFileLoaded)
                    {
                        // This is asynch because we don't want to block.
                        sourceFile.BeginGetSourceFile(null, null);
                    }
                }

                // definitionReferences is known to be non-empty here because the check above
                // returned when both filtered lists were empty.
                EditorHelpers.PerformActionWhenNoLoadsPending(definitionReferences.First().Project, () =>
                {
                    try
                    {
                        // Dependencies are expanded only now, after loading, because the
                        // dependency graph comes from the loaded files.
                        sourceFileReferences = new List<SourceFileReference>(ExpandToIncludeDependencies(sourceFileReferences));
                        externalFileEnvoys = externalFileEnvoys.Concat(this.GetExternalFileDependenciesForSourceFileReferences(sourceFileReferences)).Distinct().ToList();

                        // A file that still failed to load would produce an incomplete export, so
                        // the whole export fails instead.
                        if (sourceFileReferences.Where(t => !t.ReferencedFileLoaded).Any())
                        {
                            throw new System.InvalidOperationException("Can't load one of the files being exported");
                        }

                        MemoryStream memoryStream = new MemoryStream();
                        try
                        {
                            // A single picture or sound with no programs is handed back as its own
                            // readable stream with its name instead of a zip; the zip stream is
                            // then left for the finally block to dispose.
                            if (dontZipSingleImageSoundFile &&
                                !sourceFileReferences.Any() &&
                                externalFileEnvoys.Count == 1)
                            {
                                DefinitionReference exportedEnvoy = externalFileEnvoys.First();
                                var exportedFile = (exportedEnvoy.Definition as ExternalFileType).GetReadableStream();
                                exportComplete(true, null, exportedEnvoy.Name.ToString(), exportedFile);
                                return;
                            }

                            // Okay everything is loaded now, so we will construct the zip.
                            using (ZipFile zipFile = new ZipFile(memoryStream) { IsStreamOwner = false })
                            {
                                zipFile.EntryFactory = new InMemoryEntryFactory();
                                zipFile.BeginUpdate();
                                foreach (var reference in sourceFileReferences)
                                {
                                    var file = reference;
                                    // The block definition found here is appended to
                                    // externalFileEnvoys, so it is exported by the external-file
                                    // loop below even when it was not selected; it may also
                                    // duplicate an entry already in that list.
                                    string blockDef = BlockCollectionModel.GetBlockDefinitionNameFromProgramName(file.Name.ToString());
                                    if (this.ArbitraryFileHelper.DoesFileExistInProject(blockDef))
                                    {   
                                        // Is there a block definition with the same name as the envoy we are about to export?
                                        // If there is, we want to steal it as its dependency. This allows us to limit problems
                                        // with the refresh behavior as we will want to treat the released block as a dependency.
                                        externalFileEnvoys.Add((DefinitionReference)this.ArbitraryFileHelper.FindEnvoyInProject(blockDef));
                                    }

                                    // Adding it into the ev3s zip as an ev3ed within an EV3S
                                    using (MemoryStream stream = new MemoryStream())
                                    {
                                        // Get the reference for the sourceFile
                                        byte[] savedFile = file.ReferencedFile.Save();
                                        stream.Write(savedFile, 0, savedFile.Length);

                                        var path = GetEnvoyExportPath(file);
                                        zipFile.Add(new InMemoryStaticDataSource(stream.ToArray()),path);

                                        // Now add the documentSettings
                                        var settings = file.Children.Where((t => t is X3DocumentSettings)).SingleOrDefault() as X3DocumentSettings;
                                        if (settings != null)
                                        {
                                            // Settings sit next to their program in the zip, named
                                            // after the program path plus ".ev3ds", which is the
                                            // name ImportSourceFile looks for.
                                            var settingsPath = path + ".ev3ds";
                                            var generator = settings.CreateGenerator();
                                            using (MemoryStream settingsStream = new MemoryStream())
                                            {
                                                generator.Initialize(settingsStream, null);
                                                generator.Generate(settings, null);
                                                zipFile.Add(new InMemoryStaticDataSource(settingsStream.ToArray()), settingsPath);
                                            }
                                        }
                                    }
                                }

                                // External Files. Don't change the order of these - it needs to import external files first because the source
                                // files might have a dependency on the external files
                                foreach (var externalEnvoyReference in externalFileEnvoys)
                                {
                                    var externalEnvoy = externalEnvoyReference.Definition as ExternalFileType;

                                    using (var externalFileStream = externalEnvoy.GetReadableStream())
                                    using (MemoryStream streamToCopy = new MemoryStream())
                                    {
                                        bool updatedStream = false;
                                        // Motor blob files are XML; when the first PolyGroup
                                        // carries a Name attribute, it is stripped and the
                                        // rewritten document is exported in place of the stored
                                        // bytes.
                                        if (System.IO.Path.GetExtension(externalEnvoyReference.Name.ToString()) == FileExtensions.MyBlockDefinition)
                                        {
                                            var xdoc = System.Xml.Linq.XDocument.Load(externalFileStream);
                                            // XDocument.Load has consumed the stream, so it is
                                            // rewound; otherwise, when no attribute is found,
                                            // ToArray is still taken from it, but any later reader
                                            // would start at the end.
                                            externalFileStream.Position = 0;
                                            var attribute = xdoc.Root.Element("PolyGroups").Element("PolyGroup").Attribute("Name");
                                            if (attribute != null)
                                            {
                                                // Modifying the mbxml contents
                                                attribute.Remove();
                                                updatedStream = true;

                                                xdoc.Save(streamToCopy);
                                                streamToCopy.Position = 0;
                                            }
                                        }

                                        var streamToUse = updatedStream ? streamToCopy : externalFileStream;
                                        zipFile.Add( new InMemoryStaticDataSource(streamToUse.ToArray()),
                                            GetEnvoyExportPath(externalEnvoyReference));
                                    }
                                }

                                zipFile.CommitUpdate();
                            }
                            // Ownership of the zip stream passes to the callback; nulling the
                            // local keeps the finally block from disposing the stream the caller
                            // now holds.
                            var outputStream = memoryStream;
                            memoryStream = null;
                            exportComplete(true, null, null, outputStream);
                        }
                        finally
                        {
                            if (memoryStream != null)
                            {
                                memoryStream.Dispose();
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        // Errors raised inside the deferred action run after ExportEnvoys has
                        // returned, so they are reported through the callback rather than thrown.
                        exportComplete(false, e, null, null);
                    }
                });
            }
            catch (Exception e)
            {
                exportComplete(false, e, null, null);
            }
        }

        #region Import

        /// <summary>
        /// Comparison ignores case, so ".EV3S" and ".ev3s" are treated alike.
        /// </summary>
        private static bool PathExtensionEquals(string path, string extension)
        {
            return Path.GetExtension(path).Equals(extension, StringComparison.OrdinalIgnoreCase);
        }

        private IEnumerable<string> ImportableFileExtensions
        {
            get
            {
                // Importable is an extension that would be dropped onto X3 and directly imported because we know what to do with it.
                return ImportableExternalFileExtensions.Concat(ImportableSourceFileExtensions);
            }
        }

        private IEnumerable<string> ImportableSourceFileExtensions
        {
            get
            {
                return new[] 
                        {
                            ".vix",
                            ".ev3p",
                            ".ev3e",
                        };
            }
        }

        private IEnumerable<string> ImportableExternalFileExtensions
        {
            get
            {
                return new[] 
                        {
                            ".rgf",
                            ".rsf",
                            FileExtensions.MyBlockDefinition,
                        };
            }
        }

        private IEnumerable<string> ExpectedButNotDirectlyImportableFileExtensions
        {
            get
            {
                // These are our other expected extensions, but we don't drop these directly in, they are embedded inside of ev3s and ev3ed packages
                return new[]
                {
                    ".ev3s",
                    ".ev3ed",
                    ".ev3ds"
                };
            }
        }

        private IEnumerable<string> ExpectedFileExtensions
        {
            get
            {
                // This combines our directly importable extensions and the extensions that we expect to embed
                return ImportableSourceFileExtensions.Concat(ImportableExternalFileExtensions).Concat(ExpectedButNotDirectlyImportableFileExtensions);
            }
        }

        /// <summary>
        /// Keeps only paths whose extension is directly importable, compared without regard to
        /// case.
        /// </summary>
        private IEnumerable<string> GetImportableThings(IEnumerable<string> paths)
        {
            List<string> uppercaseExtensions = ImportableFileExtensions.Select(u => u.ToUpperInvariant()).ToList();
            return paths.Where(t => 
            {
                var extension = Path.GetExtension(t);
                return uppercaseExtensions.Contains(extension.ToUpperInvariant());
            });
        }

        private bool IsImportableExternalFile(string path)
        {
            return ImportableExternalFileExtensions.Select(t => t.ToUpperInvariant()).Contains(Path.GetExtension(path).ToUpperInvariant());
        }

        private bool IsImportableSourceFile(string path)
        {
            return ImportableSourceFileExtensions.Select(t => t.ToUpperInvariant()).Contains(Path.GetExtension(path).ToUpperInvariant());
        }

        private bool IsExpectedFileExtension(string path)
        {
            return ExpectedFileExtensions.Select(t => t.ToUpperInvariant()).Contains(Path.GetExtension(path).ToUpperInvariant());
        }

        /// <summary>
        /// Manually intervene as we unpack, breaking links and forcing new copies of shared blocks, and ev3ed's when we hit them.
        /// </summary>
        public void ImportTopLevelStreams(Dictionary<string, Stream> pathToStreamDictionary)
        {
            // Cleanup after us
            var dependenciesUsed = GetImportableThings(pathToStreamDictionary.Keys).Select(t => Path.GetFileName(t)).ToList();

            this.ProjectImportDependencyRedirector.StartRedirectionForTheseDependencies(dependenciesUsed);
            try
            {
                // Only process top-level items on the initial round; see ImportDependencyContainer logic for how shared assets are processed.
                var topLevelNamesToStreamPaths = pathToStreamDictionary.Where(t => !t.Key.Contains(Path.DirectorySeparatorChar)).ToList();

                // Logic on how we deal with the extensions differ based upon what type of extension we encounter. Different extension categories include:
                IEnumerable<KeyValuePair<string, Stream>> externalFiles = topLevelNamesToStreamPaths.Where(t => IsImportableExternalFile(t.Key));
                IEnumerable<KeyValuePair<string,Stream>> sourceFiles = topLevelNamesToStreamPaths.Where(t => IsImportableSourceFile(t.Key));
                IEnumerable<KeyValuePair<string, Stream>> containers = topLevelNamesToStreamPaths.Where(t => PathExtensionEquals(t.Key, ".ev3s"));

                // Now import the files
                // We need to import external files first because source files could have a dependency on external files. For example a wav has a dependency on the bin.
                foreach (var stream in externalFiles)
                {
                    // Get the inner stream
                    string externalFilePath = stream.Key;
                    Stream externalFileStream = stream.Value;

                    MemoryStream memoryStream = null;
                    try
                    {
                        string targetPath;
                        // This is temporary while Blob uses block def names
                        if (PathExtensionEquals(externalFilePath, FileExtensions.MyBlockDefinition))
                        {
                            // HACK: the ArbitraryFileHelper adds a FileExtensions.MyBlockDefinition at the end of the name when we call it here.
                            // Because of this we check for duplicates without the FileExtensions.MyBlockDefinition.
                            // How it should work is the blob should just have a program name.
                            var redirectedFileName = this.ProjectImportDependencyRedirector.GetRedirectedDependency(BlockCollectionModel.GetProgramNameFromBlockDefinitionName(externalFilePath));
                            targetPath = BlockCollectionModel.GetBlockDefinitionNameFromProgramName(redirectedFileName);
                        }
                        else
                        {
                            targetPath = this.ProjectImportDependencyRedirector.GetRedirectedDependency(externalFilePath);
                        }

                        memoryStream = new MemoryStream();
                        
                        // This is the pattern we should favor when using streams so only the adopting object disposes the resource.
                        // Copy stream so we don't modify the original. ArbitraryFileHelper adopts the stream provided to it, which means it will dispose it.
                        externalFileStream.CopyTo(memoryStream);

                        var outputEnvoy = ArbitraryFileHelper.AddFileToProject(targetPath, memoryStream);
                        
                        // When no envoy is returned the copy was not adopted and is disposed in
                        // the finally block.
                        if (outputEnvoy != null)
                        {
                            // memoryStream is now owned by the Envoy, it will  get closed with the file, set this to null so it won't be closed below.
                            memoryStream = null;
                        }
                    }
                    finally
                    {
                        if (memoryStream != null)
                        {
                            memoryStream.Dispose();
                        }
                    }
                }

                // Blocks are refreshed after the external files are in the project and before
                // source files that may use them are imported.
                this.BlockCollectionModel.RefreshMyBlocks();

                foreach (var sourceFile in sourceFiles)
                {
                    // Import the document settings next to it, and then the dependencies and associated settings, recursively
                    string importedSourceFileName = sourceFile.Key;
                    // Dependencies of a program are the ".ev3p" entries under the program name
                    // plus ".ev3ed" and a separator, matching the layout written on export.
                    string dependencyDirectory = importedSourceFileName + ".ev3ed" + System.IO.Path.DirectorySeparatorChar;
                    var subItems = pathToStreamDictionary.Where(t => t.Key.StartsWith(dependencyDirectory, StringComparison.Ordinal) && PathExtensionEquals(t.Key, ".ev3p"));

                    // The program is imported first so its dependencies can be added with it as
                    // their parent; a null result still lets the dependencies import without a
                    // parent.
                    var sourceFileEnvoy = ImportSourceFile(sourceFile, null, pathToStreamDictionary);
                    foreach (var sub in subItems)
                    {
                        ImportSourceFile(sub, sourceFileEnvoy, pathToStreamDictionary);
                    }
                }

                foreach (var container in containers)
                {
                    Stream stream = container.Value;
                    MemoryStream memoryStream = null;
                    
                    try
                    {
                        memoryStream = new MemoryStream();
                        
                        stream.CopyTo(memoryStream);
                        // Once the ZipFile is built it owns memoryStream and disposes it with the
                        // using block, so the local is cleared first to keep the finally from
                        // disposing it a second time.
                        using (ZipFile zipFile = new ZipFile(memoryStream))
                        {
                            memoryStream = null;
                            Dictionary<string, Stream> containerPathToStreamDictionary = new Dictionary<string, Stream>();
                            foreach (ZipEntry entry in zipFile)
                            {
                                if (entry.IsFile)
                                {
                                    // Zip entry names use '/', while the keys tested above use the
                                    // platform separator, so names are converted before recursing.
                                    var relativePath = entry.Name.Replace('/', Path.DirectorySeparatorChar);
                                    containerPathToStreamDictionary[relativePath] = zipFile.GetInputStream(entry);
                                }
                            }

                            // Recursion
                            ImportTopLevelStreams(containerPathToStreamDictionary);
                        }
                    }
                    finally
                    {
                        if (memoryStream != null)
                        {
                            memoryStream.Dispose();
                        }
                    }
                }

                // Check for anything we didn't recognize (just log for the time being)
                foreach (var unexpected in topLevelNamesToStreamPaths.Where(t => !IsExpectedFileExtension(t.Key)))
                {
                    string unexpectedPath = unexpected.Key;
                    DebugLog.Assert(false, " Unexpected extension for import: " + Path.GetExtension(unexpectedPath));
                }
            }
            finally
            {
                this.ProjectImportDependencyRedirector.EndRedirectionForTheseDependencies(dependenciesUsed);
            }
        }

        /// <summary>
        /// Imports one program under its redirected name, attaches its settings when present, and
        /// returns its envoy, or null when the import or the lookup fails.
        /// </summary>
        private SourceFileReference ImportSourceFile(KeyValuePair<string, Stream> sourceFileToImport, Envoy parent, Dictionary<string, Stream> pathToStreamDictionary)
        {
            // Only the file name is used, so a dependency inside an ".ev3ed" folder is imported at
            // project level under its possibly redirected name.
            string targetPath = this.ProjectImportDependencyRedirector.GetRedirectedDependency(Path.GetFileName(sourceFileToImport.Key));

            if (DocumentManager.TryImportFile(targetPath, sourceFileToImport.Value, parent, false))
            {
                SourceFileReference importedFile = ArbitraryFileHelper.FindEnvoyInProject(targetPath) as SourceFileReference;
                if (importedFile != null)
                {
                    // X3 may generate the file with a different name - retarget after import to what it selected
                    using (var transation = this.DocumentManager.ActiveProject.TransactionManager.BeginTransaction("Import", default(TransactionPurpose)))
                    {
                        // The storage path is set back to the redirected name so later lookups by
                        // that name find this file.
                        importedFile.FullStoragePath = targetPath;
                        transation.Commit();
                    }

                    // Look for settings
                    string settingsFileName = sourceFileToImport.Key + ".ev3ds";
                    if (pathToStreamDictionary.ContainsKey(settingsFileName))
                    {
                        var parser = this.Host.CreateInstance<X3DocumentSettingsParser>();
                        parser.Initialize(pathToStreamDictionary[settingsFileName], new ModelParserOptions());
                        var result = parser.Parse();
                        // Settings that fail to parse are logged and skipped; the program stays
                        // imported without them.
                        if (!result.Messages.Any(m => m.Severity == MessageSeverity.Error))
                        {
                            using (var transaction = this.DocumentManager.ActiveProject.TransactionManager.BeginTransaction("Import", default(TransactionPurpose)))
                            {
                                importedFile.Children.Add(result.RootElement);
                                transaction.Commit();
                            }
                        }
                        else
                        {
                            DebugLog.Assert(false, " Failed importing X3DocumentSettings for " + sourceFileToImport.Key);
                        }
                    }
                }
                else
                {
                    DebugLog.Assert(false, " Can't find envoy for imported file");
                }

                return importedFile;
            }
            else
            {
                DebugLog.Assert(false, " TryImportFile failed");
            }

            return null;
        }

        #endregion
    }
}

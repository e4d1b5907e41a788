/*
 * Runs one API migration pass. It prepares the installation info and the host's shared convert
 * settings, then loads classic files through a loader that shares this runner's message log and
 * event log. A generator then builds migration mappings from the loaded elements. The loaded
 * elements are written to ClassicAPI.gconversion and the generated ones to
 * MigrationAPI.gconversion, both through WriteMappingDefinition. TryLoadClassicApi must succeed
 * before any generation happens.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Threading;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.SourceMapping;
using NationalInstruments.Conversion.Classic;
using NationalInstruments;
using NationalInstruments.Conversion.Classic.Reporting;
using System.IO;
using NationalInstruments.Conversion.Classic.Runner;
using SideIndex = NationalInstruments.CommonModel.SideIndex;

namespace NationalInstruments.Restricted.Conversion.APIMigration
{
    internal class MigrationScriptRunner
    {
        public static readonly int MinVersion = 2009;
        /// <summary>
        /// Computed once when the type is initialized, as the clock's current year plus one, so it
        /// stays fixed for the rest of the process.
        /// </summary>
        public static readonly int MaxVersion = DateTime.Now.Year + 1;

        readonly ICompositionHost _host;
        private MigrationSettings _migrationSettings;
        private MigrationMessageLog _messageLog;
        private CoreEventLog _log;

        public MigrationScriptRunner(ICompositionHost host, MigrationSettings migrationSettings, CoreEventLog log)
        {
            _host = host;
            _migrationSettings = migrationSettings;
            // One log per runner, handed to both the loader and the generator, so all of their
            // messages are written together at the end of RunScript.
            _messageLog = new MigrationMessageLog();
            _log = log;
        }
        
        // Script Entry Point
        public void RunScript()
        {
            // Initialize LabVIEW MINI
            LabVIEWInstallationInfo labviewMiniInfo = _host.GetSharedExportedValue<LabVIEWInstallationInfo>();
            labviewMiniInfo.Initialize();

            ConvertSettings convertSettings = _host.GetSharedExportedValue<ConvertSettings>();
            // These flags are set on the host's shared exported settings object, so every other
            // consumer of that export in the same host sees them.
            convertSettings.TryToConvertLicensedFiles = true;
            convertSettings.ConvertLabVIEWFiles = true;

            ClassicAPILoader classicLoader = new ClassicAPILoader(_host, _migrationSettings, _messageLog, _log);
            // A failed load returns before generation, so neither MigrationAPI.gconversion nor the
            // message file is written.
            if (!TryLoadClassicApi(classicLoader))
            { 
                return;
            }

            MigrationFileGenerator migrationGenerator = new MigrationFileGenerator(_host, _migrationSettings, _messageLog, _log);

            // Either single-file mode takes the single VI/typedef path; all other modes take the
            // full migration path.
            if (_migrationSettings.SingleVICtlMapping || _migrationSettings.VIVersionMapping)
            {
                migrationGenerator.GenerateSingleVIOrTypedefMapping(classicLoader.ClassicFileElements);
            }
            else
            {
                migrationGenerator.GenerateMigrationFile(classicLoader.ClassicFileElements);
            }

            // The true flag selects the MigrationAPI.gconversion file name; the generator's
            // unchanged files are appended after its migration elements.
            WriteMappingDefinition(migrationGenerator.MigrationFileElements, migrationGenerator.UnchangedFileElements, _migrationSettings, true);
            _messageLog.WriteMigrationMessages(_migrationSettings.OutputDirectory);

        }

        private bool TryLoadClassicApi(ClassicAPILoader classicLoader)
        {
            // Password import runs before any loading, so protected files can be opened; if it
            // fails, nothing is loaded or written.
            if(!ConversionHelper.TryImportPasswordsFromFile(_migrationSettings.PasswordFilePath, _host, _log))
            {
                return false;
            }

            // SingleVICtlMapping is tested first, so when it and SingleVersionMapping are both
            // set, only the single VI/control load runs.
            if (_migrationSettings.SingleVICtlMapping)
            {
                classicLoader.LoadSingleClassicVIControl();
            }
            else if (_migrationSettings.SingleVersionMapping)
            {
                classicLoader.LoadAndProcessSingleVersion();
            }
            else
            {
                // The per-version directories are copied into the loader before the full load,
                // keyed by version year.
                foreach (KeyValuePair<int, LVPath> classicApi in _migrationSettings.ClassicApiDirectories)
                {
                    classicLoader.ClassicAPIDirectories.Add(classicApi.Key, classicApi.Value);
                }

                classicLoader.LoadAndProcessClassicFile();
            }

            // Writes ClassicAPI.gconversion from the loaded elements with an empty unchanged set.
            // This happens even when the loader found no elements.
            WriteMappingDefinition(classicLoader.ClassicFileElements, new Dictionary<string, FileElement>(), _migrationSettings, false);

            return true;
        }

        /// <summary>
        /// Builds a source file holding one mapping definition. Ignorable elements map to an
        /// IgnorableTarget for all versions. Elements without versions map to their destination
        /// name for all versions. Every other element gets one mapping per version range. Each
        /// mapping is added in its own user transaction.
        /// </summary>
        public void WriteMappingDefinition(Dictionary<string, FileElement> fileElements, Dictionary<string, FileElement> unchangedFiles, MigrationSettings migrationSettings, bool isMigration)
        {
            string dir = migrationSettings.OutputDirectory;

            SourceFile file = SourceFile.Create(new ElementCreateInfo(_host));
            MappingDefinition definition = MappingDefinition.Create(new ElementCreateInfo(_host));
            file.TransactionManager.DiscardTransactionsOnCommit = true;
            file.TransactionManager.TransactUser(string.Empty, ()=>
            {
                file.AddDefinition(definition);
            });
            // The output goes to the settings' output directory under one of two fixed names,
            // picked by isMigration.
            string path = LongPath.Combine(dir, isMigration ? "MigrationAPI.gconversion" : "ClassicAPI.gconversion");

            foreach(FileElement fileElement in fileElements.Values)
            {
                if(fileElement.Ignorable)
                {
                    FilePathSource source = CreateFilePathSource(LVPathHelper.CreateLVPath(fileElement.FilePath), VersionRange.All);
                    IgnorableTarget target = IgnorableTarget.Create(new ElementCreateInfo(_host));
                    target.Reason = IgnorableReason.NonFile;
                    source.Target = target;
                    file.TransactionManager.TransactUser(string.Empty, () =>
                    {
                        definition.AddMapping(source);
                    });
                    continue;
                }

                // An explicit destination path wins. Otherwise the classic file name is used with
                // its extension swapped, so "Read.vi" becomes "Read.gvi".
                string destinationPath = fileElement.DestinationPath ?? ChangeExtensionToNextGen(LVPathHelper.CreateLVPath(fileElement.FilePath).GetFileName());
                if (!fileElement.Versions.Any())
                {
                    FilePathSource source = CreateFilePathSource(LVPathHelper.CreateLVPath(fileElement.FilePath), VersionRange.All);
                    source.Target = FileQualifiedNameTarget.CreateFileQualifiedNameTarget(new QualifiedName(destinationPath));
                    file.TransactionManager.TransactUser(string.Empty, () =>
                    {
                        definition.AddMapping(source);
                    });
                    continue;
                }

                foreach (VersionElement versionElement in fileElement.Versions)
                {
                    FilePathSource source = CreateFilePathSource(LVPathHelper.CreateLVPath(fileElement.FilePath), new VersionRange(versionElement.StartYear, versionElement.EndYear));
                    MappingTarget target = FileQualifiedNameTarget.CreateFileQualifiedNameTarget(new QualifiedName(destinationPath));

                    // Only .vi files, matched case-insensitively, get terminal mutations; every
                    // other file maps by name alone.
                    if (fileElement.FilePath.EndsWith(".vi", StringComparison.CurrentCultureIgnoreCase))
                    {
                        NodeMutation mutation = NodeMutation.Create(ElementCreateInfo.ForNew);

                        foreach (TerminalElement terminal in versionElement.Terminals)
                        {
                            // Counts the terminals in this version that share this OldName. For
                            // example, two terminals both named "error in" each get a mapping,
                            // disambiguated by OldIndex, even if their names are unchanged.
                            bool hasDuplicateName = versionElement.Terminals.Count(t => t.OldName == terminal.OldName) > 1;
                            // A mapping is emitted only for renamed, removed or ambiguously named
                            // terminals; unique, unchanged terminals get no entry.
                            if ((terminal.OldName != terminal.NewName || terminal.RemovedTerminal) || hasDuplicateName)
                            {
                                TerminalMapping map = TerminalMapping.Create(ElementCreateInfo.ForNew);
                                map.OldName = terminal.OldName;
                                map.NewName = terminal.NewName;
                                if (hasDuplicateName) { map.OldIndex = terminal.OldID; }
                                // NewIndex is set only when the setting is on and NewID parses as
                                // a SideIndex; a parse failure leaves it unset without reporting
                                // anything.
                                if (migrationSettings.IncludeNewTerminalIds && terminal.NewID != null && SideIndex.TryParseSideIndex(terminal.NewID, out SideIndex index)) { map.NewIndex = index; }
                                mutation.AddTerminalMapping(map);
                            }
                        }

                        // The mutation is attached only when it holds at least one terminal
                        // mapping, so targets never carry an empty mutation.
                        if (mutation.TerminalMappings.Any())
                        {
                            ((FileQualifiedNameTarget)target).Mutation = mutation;
                        }
                    }

                    source.Target = target;
                    file.TransactionManager.TransactUser(string.Empty, () =>
                    {
                        definition.AddMapping(source);
                    });
                }
            }

            // Unchanged files always map across all versions, either to an IgnorableTarget or to
            // their destination name.
            foreach (var kvp in unchangedFiles)
            {
                FilePathSource source = CreateFilePathSource(LVPathHelper.CreateLVPath(kvp.Key), VersionRange.All);
                string destinationPath = kvp.Value.DestinationPath ?? ChangeExtensionToNextGen(LVPathHelper.CreateLVPath(kvp.Key).GetFileName());

                if (kvp.Value.Ignorable)
                {
                    IgnorableTarget target = IgnorableTarget.Create(new ElementCreateInfo(_host));
                    target.Reason = IgnorableReason.NonFile;
                    source.Target = target;
                }
                else
                {
                    source.Target = FileQualifiedNameTarget.CreateFileQualifiedNameTarget(new QualifiedName(destinationPath));
                }

                file.TransactionManager.TransactUser(string.Empty, () =>
                {
                    definition.AddMapping(source);
                });
            }

            // FileMode.Create overwrites any file already at this path.
            using (var stream = LongPathFile.Open(path, FileMode.Create, FileAccess.Write))
            {
                new NationalInstruments.SourceModel.Persistence.UniversalGenerator().WriteSourceFile(file, stream);
            }
        }

        private static FilePathSource CreateFilePathSource(LVPath classicPath, VersionRange versionRange)
        {
            FilePathSource filePathSource = FilePathSource.Create(ElementCreateInfo.ForNew);
            filePathSource.FilePath = classicPath;
            filePathSource.VersionRange = versionRange;
            return filePathSource;
        }

        private static string ChangeExtensionToNextGen(string classicFilename)
        {
            string nextGenFilename = classicFilename;
            // The switch compares extensions exactly and case-sensitively, so "Read.VI" keeps its
            // name. Extensions other than .vi and .ctl pass through unchanged.
            switch (LongPath.GetExtension(nextGenFilename))
            {
                case ".vi":
                    nextGenFilename = LongPath.ChangeExtension(nextGenFilename, ".gvi");
                    break;
                case ".ctl":
                    nextGenFilename = LongPath.ChangeExtension(nextGenFilename, ".gtype");
                    break;
            }
            return nextGenFilename;
        }

    }
}

using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.PlatformFramework.Resources;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// Implementation of file importer that imports files to component as source files or support files.
    /// </summary>
    public class ComponentFileImporter : FileImporter
    {
        private readonly ComponentConfigurationReference _configurationReference;

        /// <summary>
        /// Rewrites references inside the imported envoys. A name part that matches an imported
        /// envoy's name is replaced by that envoy's relative dependency name.
        /// </summary>
        private class EnvoyRefactorer : DependencyUpgrader
        {
            private readonly IEnumerable<Envoy> _envoys;
            private readonly Action<Exception, string> _onExceptionCallback;
            private readonly Dictionary<QualifiedName, QualifiedName> _nameMapping = new Dictionary<QualifiedName, QualifiedName>();

            // keep track of duplicate names. We don't know the index to use right ahead, so we cannot map these names
            // to their newly added counterparts.
            private readonly HashSet<string> _duplicateNames = new HashSet<string>();

            public EnvoyRefactorer(IEnumerable<Envoy> envoys, Action<Exception, string> onExceptionCallback)
            {
                foreach (var envoy in envoys)
                {
                    // Duplicates are tracked by last name part, but the mapping is keyed by full
                    // name. After a duplicate is seen, any later envoy with the same last part is
                    // skipped. Example: for names A, A, A the first is mapped, the second removes
                    // the mapping and marks A, and the third is skipped.
                    if (_duplicateNames.Contains(envoy.Name.Last))
                    {
                        continue;
                    }

                    // we can't use 'TryAdd' here because we need to track the failed attempts.
                    if (_nameMapping.ContainsKey(envoy.Name))
                    {
                        _nameMapping.Remove(envoy.Name);
                        _duplicateNames.Add(envoy.Name.Last);
                        continue;
                    }

                    _nameMapping[envoy.Name] = envoy.MakeRelativeDependencyName();
                }
                _envoys = envoys;
                _onExceptionCallback = onExceptionCallback;
            }

            public Task ApplyUpgradesToEnvoysAsync()
            {
                return ApplyUpgradesToEnvoysAsync(_envoys);
            }

            protected override QualifiedName? GetUpdatedQualifiedName(QualifiedName qualifiedName)
            {
                // go through each part of the namespace and find a match
                var namesToSearch = new Queue<QualifiedName>(qualifiedName.Split());
                // Parts are tried in order. For parts a, b, c where only b is mapped to X, the
                // result joins X with c, and a is dropped.
                while (namesToSearch.Any())
                {
                    var searchName = namesToSearch.Dequeue();
                    QualifiedName newName;
                    if (_nameMapping.TryGetValue(searchName, out newName))
                    {
                        // include the rest of the namespace's parts and
                        // coalesce them into one namespace in QualifiedName property
                        return QualifiedName.Join(new[] { newName }.Concat(namesToSearch).ToArray());
                    }
                }

                // null means no part of the name is mapped.
                return null;
            }

            protected override void OnException(Exception exception, string filePath)
            {
                _onExceptionCallback?.Invoke(exception, filePath);
            }
        }

        /// <summary>
        /// Constructor for Component Importer
        /// </summary>
        public ComponentFileImporter(Envoy parentEnvoy, IEnumerable<FileStreamInfo> fileInfos) :
            base(parentEnvoy, fileInfos)
        {
            // These checks come first because every check below dereferences parentEnvoy.
            Verifier.VerifyArgumentIsNotNull(parentEnvoy, "parentEnvoy");
            Verifier.VerifyArgumentIsNotNullOrEmpty(fileInfos, "fileInfos");

            // if the parent is not rooted
            if (!parentEnvoy.Rooted)
            {
                throw new ArgumentException("Parent envoy must be Rooted.", "parentEnvoy");
            }

            // if the component (or its parent model) is new and unsaved
            if (parentEnvoy.Project.IsNewAndUnsaved)
            {
                throw new InvalidOperationException("Cannot import files when the project is new and unsaved.");
            }

            var definition = ParentEnvoy.GetSelfOrOwningComponentDefinition();
            // if there is no component document
            if (!definition.Rooted)
            {
                throw new InvalidOperationException("Owning component definition must be Rooted.");
            }

            // if the parent envoy is not a descendant of the component's root namespace
            if (!definition.IsRootNamespaceOrDescendant(parentEnvoy))
            {
                throw new ArgumentException(
                    String.Format(CultureInfo.InvariantCulture,
                    "Parent envoy {0} is not a descendant of component's root namepsace {1}",
                    EnvoyNameDebugHelper.MakeDebugAbsoluteQualifiedName(parentEnvoy),
                    EnvoyNameDebugHelper.MakeDebugAbsoluteQualifiedName(definition.RootNamespace)),
                    "parentEnvoy");
            }

            // if the files do not exist on disk
            var loader = parentEnvoy.Project.StorageManager;
            // Every file is checked before anything is imported, so one missing file makes
            // construction fail for the whole batch.
            foreach (var fileInfo in fileInfos)
            {
                if (!loader.FileExists(fileInfo.StorageName, parentEnvoy.Project.StoragePath))
                {
                    throw new FileNotFoundException(
                        "File being imported must exist: " + fileInfo.StorageName,
                        fileInfo.StorageName);
                }
            }

            // Captured once. AddExistingFile adds every file through this configuration reference.
            _configurationReference = definition.ReferencingEnvoy.GetOwningComponentConfigurationReference();

            // the check for if the argument is a directory is not performed here with the intent that
            // AddExistingFile should handle it in FileImporter.
        }

        /// <summary>
        /// Imports files to the component as source files, support files, or nested namespaces
        /// </summary>
        public override bool Import()
        {
            // add imported envoys as source files under the component definition's document model
            base.Import();

            // Make the imported source files exported source files on all configurations.
            // Make the imported support files SupportFiles on all configurations.
            ParentEnvoy.GetSelfOrOwningComponentDefinition()
                .SetOwnedSourceFilesAsExportedAndOwnedSupportFilesAsAlwaysIncludeOnAllConfigurations(
                    ImportedEnvoys);

            return ImportSucceeded;
        }

        /// <summary>
        /// Call this after Import, because it works on ImportedEnvoys; each call builds a new
        /// refactorer from them. Exceptions passed to OnException become import failures.
        /// </summary>
        public async Task RefactorEnvoysAsync()
        {
            var refactorer = new EnvoyRefactorer(ImportedEnvoys, ReportRefactoringException);
            await refactorer.ApplyUpgradesToEnvoysAsync();
        }

        private void ReportRefactoringException(Exception exception, string filePath)
        {
            // A missing file is reported by file name with a localized message. Any other error
            // keeps the full path and the exception.
            if (exception.InnerException is FileNotFoundException)
            {
                AddImportFailure(
                    new FileImportFailureRecord(
                        LongPath.GetFileName(filePath),
                        LocalizedStrings.OutputWindowViewModel_CouldNotFindSearchTextFormat));
            }
            else
            {
                AddImportFailure(new FileImportFailureRecord(filePath, exception));
            }
        }

        protected override Envoy AddExistingFile(Envoy parentEnvoy, string filePath)
        {
            return _configurationReference.AddExistingFile(parentEnvoy, filePath);
        }

        protected override string CalculateParentEnvoyRelativeStoragePath(Envoy parentEnvoy)
        {
            return parentEnvoy.CalculateComponentMemberRelativeStoragePath();
        }

        protected override bool CanAddAsExistingFile(string fileExtension)
        {
            return ParentEnvoy.GetSelfOrOwningComponentDefinition()
                .CanAddAsExistingFile(fileExtension);
        }
    }
}

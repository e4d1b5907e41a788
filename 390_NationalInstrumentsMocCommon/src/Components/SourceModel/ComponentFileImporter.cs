using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.PlatformFramework.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// Handles the import of files into a component
    /// </summary>
    public class ComponentFileImporter : FileImporter
    {
        /// <summary>
        /// The owning component definition, found and checked in the constructor, that receives
        /// added files.
        /// </summary>
        private readonly ComponentDefinition _componentDefinition;

        /// <summary>
        /// Constructor used for Add Existing, drag and drop add existing, and one for the references node
        /// </summary>
        /// <param name="parentEnvoy">Parent envoy to add the new envoys to</param>
        /// <param name="fileInfos">List of filepaths to import</param>
        public ComponentFileImporter(Envoy parentEnvoy, IEnumerable<FileStreamInfo> fileInfos) : base(parentEnvoy, fileInfos)
        {
            // Every precondition is checked before the object is usable, so a failed check throws
            // and no importer is created.
            Verifier.VerifyArgumentIsNotNull(parentEnvoy, nameof(parentEnvoy));
            Verifier.VerifyArgumentIsNotNullOrEmpty(fileInfos, nameof(fileInfos));

            if (!parentEnvoy.Rooted)
            {
                throw new ArgumentException("Parent envoy must be Rooted.", nameof(parentEnvoy));
            }
            // When we export a project with localized strings, the files are exported before save resulting in an unsaved but also disk intensive project
            // We want to prevent importing of existing files when a project is unsaved as opposed to reusing the IsNewAndUnsaved logic that will also prevent 
            // saving the project
            if (parentEnvoy.Project.IsNewAndUnsaved)
            {
                throw new InvalidOperationException("Cannot import files when the project is new and unsaved.");
            }

            // ParentEnvoy is the base class property set from parentEnvoy; the owning definition
            // is resolved through it.
            var componentDefinition = ParentEnvoy.GetSelfOrOwningComponentDefinition();
            if (!componentDefinition.Rooted)
            {
                throw new InvalidOperationException("Owning component definition must be Rooted.");
            }

            if (!componentDefinition.IsRootNamespaceOrDescendant(parentEnvoy))
            {
                throw new ArgumentException(
                    FormattableString.Invariant($"Parent envoy {parentEnvoy.MakeDebugAbsoluteQualifiedName()} is not a descendant of component's root namepsace {componentDefinition.RootNamespace.MakeDebugAbsoluteQualifiedName()}"),
                    nameof(parentEnvoy));
            }

            var storageManager = parentEnvoy.Project.StorageManager;
            // Each file must already exist in project storage. The first missing file throws
            // FileNotFoundException, and nothing is imported.
            foreach (var info in fileInfos)
            {
                if (!storageManager.FileExists(info.StorageName, parentEnvoy.Project.StoragePath))
                {
                    throw new FileNotFoundException(
                        "File being imported must exist: " + info.StorageName, info.StorageName);
                }
            }

            _componentDefinition = componentDefinition;
        }

        public override bool Import()
        {
            base.Import();
            // Component item properties are set on every configuration even if some files failed
            // to import. The return value only reports success.
            ParentEnvoy.GetSelfOrOwningComponentDefinition().InitializeComponentItemPropertiesOnAllConfigurations(ImportedEnvoys);

            return ImportSucceeded;
        }

        /// <summary>
        /// Should run after Import, because it rewrites references to the names in ImportedEnvoys.
        /// </summary>
        public async Task RefactorEnvoysAsync()
        {
            var envoyRefactorer = new EnvoyRefactorer(ImportedEnvoys, ReportRefactoringException);
            await envoyRefactorer.ApplyUpgradesToEnvoysAsync();
        }

        /// <summary>
        /// This method handles reporting out the errors encountered while importing files
        /// </summary>
        /// <param name="exception">Exception to report</param>
        /// <param name="filePath">File path of the item that was attempting to be refactored and encountered an exception</param>
        private void ReportRefactoringException(Exception exception, string filePath)
        {
            // A missing-file inner exception is reported with the short file name and a fixed
            // message. All other errors keep the full path and the exception.
            if (exception.InnerException is FileNotFoundException)
            {
                AddImportFailure(new FileImportFailureRecord(LongPath.GetFileName(filePath), LocalizedStrings.OutputWindowViewModel_CouldNotFindSearchTextFormat));
            }
            else
            {
                AddImportFailure(new FileImportFailureRecord(filePath, exception));
            }
        }

        protected override Envoy AddExistingFile(Envoy parentEnvoy, string filePath)
        {
            return _componentDefinition.AddExistingFile(parentEnvoy, filePath);
        }

        protected override string CalculateParentEnvoyRelativeStoragePath(Envoy parentEnvoy)
        {
            return ComponentPathUtilities.CalculateComponentMemberRelativeStoragePath(parentEnvoy);
        }

        protected override bool CanAddAsExistingFile(string fileExtension)
        {
            return this.ParentEnvoy.GetSelfOrOwningComponentDefinition().CanAddAsExistingFile(fileExtension);
        }

        /// <summary>
        /// Class used to Refactor any dependencies referencing the renamed file or import of an existing file
        /// </summary>
        private class EnvoyRefactorer : DependencyUpgrader
        {
            private readonly IEnumerable<Envoy> _envoys;
            private readonly Dictionary<QualifiedName, QualifiedName> _nameMapping = new Dictionary<QualifiedName, QualifiedName>();
            private readonly Action<Exception, string>? _onExceptionCallback;
            private readonly HashSet<string> _duplicateNames = new HashSet<string>();

            public EnvoyRefactorer(IEnumerable<Envoy> envoys, Action<Exception, string>? onExceptionCallback)
            {
                // Builds a map from each imported envoy's absolute name to its relative dependency
                // name. Names that are ambiguous are left out.
                foreach (var envoy in envoys)
                {
                    // Check if the last name of the envoy has been seen previously. If we've seen the same name more than once,
                    // we can skip it because the names won't be translatable. For example, if we see SomeV1.lvclass, then notice
                    // SomeV1.lvlib. Since this is a group in a library we can't say that <Component Root Namespace>::SomeV1 should be
                    // mapped to <Component Root Namespace>::SomeV2 because we don't know if that was referring to the lvclass or 
                    // the lvlib. 
                    if (_duplicateNames.Contains(envoy.Name.Last))
                    {
                        continue;
                    }

                    // If the name is previously present we need to remove it from the dictionary and add it to the list of duplicate names.
                    // Linking can take place without the user making the changes that are expected. For example for SomeV1.lvclass it
                    // could be linked via either <Component Root Namespace>::SomeV1 or it could just be SomeV1.
                    if (_nameMapping.ContainsKey(envoy.Name))
                    {
                        // If a name shows up a second time, its mapping is dropped. Later envoys
                        // with the same last segment are skipped by the check above.
                        _nameMapping.Remove(envoy.Name);
                        _duplicateNames.Add(envoy.Name.Last);
                    }
                    else
                    {
                        _nameMapping[envoy.Name] = envoy.MakeRelativeDependencyName();
                    }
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
                // Tries the longest prefix first. Split is assumed to yield prefixes from longest
                // to shortest, and the first matched prefix is replaced while the remaining
                // segments are kept. Example: A::B::C with A::B mapped to X gives X::C.
                var unprocessedNames = new Queue<QualifiedName>(qualifiedName.Split());
                while (unprocessedNames.Any())
                {
                    var name = unprocessedNames.Dequeue();
                    if (_nameMapping.TryGetValue(name, out var newName))
                    {
                        return new[] { newName }.Concat(unprocessedNames).Aggregate(QualifiedName.Join);
                    }
                }

                // Null means no imported envoy matched, so the reference is left unchanged.
                return null;
            }

            protected override void OnException(Exception exception, string filePath)
            {
                _onExceptionCallback?.Invoke(exception, filePath);
            }
        }
    }
}

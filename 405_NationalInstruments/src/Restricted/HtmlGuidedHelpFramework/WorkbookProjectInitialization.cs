using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted.HtmlGuidedHelpFramework.Model;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.HtmlGuidedHelpFramework
{
    /// <summary>
    /// Project initializer to handle migrating legacy Guided Help projects
    /// to Workbook projects.
    /// </summary>
    [ExportProjectInitialization]
    public class WorkbookProjectInitialization : IProjectInitialization
    {
        /// <summary>
        /// The Guided Help project extension.
        /// </summary>
        private const string GuidedHelpExtension = ".ghx";

        /// <summary>
        /// The Guided Help assets extension.
        /// </summary>
        private const string GuidedHelpAssetsExtension = ".assets";

        /// <summary>
        /// The Workbook project extension.
        /// </summary>
        private const string WorkbookExtension = ".wbx";

        /// <summary>
        /// The Workbook assets extension.
        /// </summary>
        private const string WorkbookAssetsExtension = ".wbassets";

        /// <summary>
        /// A map of application name to minimum supported version that the Guided Help framework still
        /// supports opening. Versions below these will have the extensions updated from Guided Help
        /// to Workbook.
        /// </summary>
        private static readonly Dictionary<string, Version> _minimumSupportedVersionInfo = new Dictionary<string, Version>
        {
            {"LabVIEW Communications System Design", new Version("2.0.1")},
            {"LabVIEW Communications System Design Software", new Version("2.0.1")},
            {"LabVIEW Communications System Design Suite", new Version("2.0.1")},
            {"LabVIEW Express", new Version("1.0.1")}
        };

        /// <summary>
        /// A flag denoting if the project file extensions need to be updated.
        /// </summary>
        private bool _isFileExtensionUpdateNeeded;

        /// <summary>
        /// This is only provided in cases where we encounter a document
        /// manager with no active project. We saved a reference to the
        /// envoys we must update, for use when we encounter an active project.
        /// </summary>
        private List<Envoy> _envoysToUpdate;

        /// <inheritdoc />
        public void InitializeNewProject(Project project, ProjectCreateInfo projectCreateInfo)
        {
        }

        /// <inheritdoc />
        public void InitFromCommandLine(Project project, CommandLineArguments arguments)
        {
        }

        /// <inheritdoc />
        public void OnProjectParsed(Project project, IParsableVersionInformation parsedVersionInfo)
        {
            // A project with no application name is treated as legacy and always migrated.
            if (string.IsNullOrEmpty(parsedVersionInfo.ApplicationName))
            {
                _isFileExtensionUpdateNeeded = true;
            }
            else
            {
                Version minSupportedVersion;
                // Unknown application names never migrate; a known name migrates only when its
                // version is strictly below the minimum, so 2.0.0 migrates and 2.0.1 does not.
                _isFileExtensionUpdateNeeded = _minimumSupportedVersionInfo.TryGetValue(parsedVersionInfo.ApplicationName, out minSupportedVersion)
                                            && (parsedVersionInfo.ApplicationVersion < minSupportedVersion);
            }
        }

        /// <inheritdoc />
        public Task OnSourceFileBackgroundLoadCompleteAsync(Project project)
        {
            // Return a handled task.
            if (!_isFileExtensionUpdateNeeded)
            {
                // Nothing to rename, so the load completes at once without scanning envoys.
                return Task.FromResult(0);
            }

            // Find all GH and Assets envoys.
            var guidedHelpEnvoys = new List<Envoy>();
            // Path.GetExtension throws on invalid path characters, so such names are filtered out
            // before it is called.
            char[] invalidFilenameChars = Path.GetInvalidFileNameChars();

            // Walks every descendant, so nested Guided Help files are found as well as top-level
            // ones.
            foreach (Envoy envoy in project.GetDescendantsBreadthFirst().OfType<Envoy>())
            {
                string filename = envoy.FileName();

                // Have to account for the possibility of invalid characters in
                // file names as well as whether or not the filename might be null.
                if (!string.IsNullOrWhiteSpace(filename) && filename.IndexOfAny(invalidFilenameChars) == -1)
                {
                    string extension = Path.GetExtension(filename);
                    // Extensions are compared ignoring case, so ".GHX" and ".Assets" also qualify.
                    if (CommonExtensions.OrdinalEqual(extension, GuidedHelpExtension, true)
                        || CommonExtensions.OrdinalEqual(extension, GuidedHelpAssetsExtension, true))
                    {
                        guidedHelpEnvoys.Add(envoy);
                    }
                }
            }

            // With no matches, no handler is attached and the project is left untouched.
            if (!guidedHelpEnvoys.IsEmpty())
            {
                var documentManager = project.Host.GetSharedExportedValue<IDocumentManager>();

                // If we have an active project, update it right away.
                if (!documentManager.ActiveProject.IsDefault)
                {
                    UpdateProjectGuidedHelp(documentManager.ActiveProject, guidedHelpEnvoys);
                }
                else
                {
                    // We don't currently have an active project, so lets save a means to update
                    // them once the document manager has loaded one.
                    _envoysToUpdate = guidedHelpEnvoys;
                    // The handler detaches itself on first use, so the deferred rename runs at
                    // most once per subscription.
                    documentManager.PropertyChanged += OnActiveProjectChanged;
                }
            }

            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Handler for the PropertyChange event on the document manager used to detect active
        /// project changes.
        /// </summary>
        /// <param name="sender">The Document Manager that had a property change.</param>
        /// <param name="args">Property changed event args.</param>
        private void OnActiveProjectChanged(object sender, PropertyChangedEventArgs args)
        {
            // Other property changes are ignored and keep the subscription alive.
            if (args.PropertyName == "ActiveProject")
            {
                var documentManager = sender as IDocumentManager;
                // Unsubscribe before updating so a project change raised during the update cannot
                // re-enter with a cleared list.
                documentManager.PropertyChanged -= OnActiveProjectChanged;

                UpdateProjectGuidedHelp(documentManager.ActiveProject, _envoysToUpdate);
                // Drops the reference so the envoys are not held after migration.
                _envoysToUpdate = null;
            }
        }

        /// <summary>
        /// Updates the references to Guided Help files in the given project, including changing
        /// Guided Help extensions to Workbook extensions, to prevent errors on load.
        /// </summary>
        /// <param name="project">The project to be updated if necessary.</param>
        /// <param name="guidedHelpEnvoys">The envoys that point to Guided Help files.</param>
        private void UpdateProjectGuidedHelp(Project project, IEnumerable<Envoy> guidedHelpEnvoys)
        {
            // All renames happen in one top-level transaction that is discarded, so the migration
            // leaves no undo entry.
            project.TransactionManager.TransactTopLevelAndDiscard(
                "Rename guided help extensions to workbook extensions.",
                () =>
                {
                    foreach (Envoy envoy in guidedHelpEnvoys)
                    {
                        // If our path ends in .ghx, update it's value to .wbx otherwise
                        // make sure we have .wbassets
                        string filename = envoy.FileName();
                        // Anything not ending in .ghx was matched as .assets, so it becomes
                        // .wbassets; for example "Intro.ghx" becomes "Intro.wbx" and
                        // "Intro.assets" becomes "Intro.wbassets".
                        string extension = CommonExtensions.OrdinalEqual(Path.GetExtension(filename), GuidedHelpExtension, true)
                            ? WorkbookExtension : WorkbookAssetsExtension;
                        string newFilename = Path.ChangeExtension(filename, extension);

                        string oldPath = project.StorageManager.MakeFullStoragePath(filename);
                        string newPath = project.StorageManager.MakeFullStoragePath(newFilename);

                        try
                        {
                            // The file is moved first; the envoy's name and storage path change
                            // only if the move succeeds, so they keep matching the disk.
                            project.StorageManager.Move(oldPath, newPath);
                            envoy.Name = new QualifiedName(newFilename);
                            envoy.UpdateStoragePath(newFilename);
                        }
                        catch (IOException)
                        {
                        }
                        catch (UnauthorizedAccessException)
                        {
                        }
                    }

                    IDocumentManager documentManager = project.Host.GetSharedExportedValue<IDocumentManager>();
                    // The save is queued at high priority rather than run inside the transaction,
                    // persisting the renamed references once it ends.
                    project.Host.BeginInvoke(
                        AsyncTaskPriority.High,
                        () => documentManager.SaveProject(
                                (s, e) =>
                                {
                                }));
                });
        }

        /// <inheritdoc />
        public ITargetScopeService CreateDefaultTarget(Project project)
        {
            // This initializer supplies no default target.
            return null;
        }
    }
}

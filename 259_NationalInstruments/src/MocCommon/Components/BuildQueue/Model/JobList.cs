using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Core.Resources;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.BuildQueue.Model
{
    /// <summary>
    /// Presents list of jobs suitable for displaying in the build queue with the ability to recover recent jobs usually referred to as the compile queue.
    /// </summary>
    public class JobList
    {
        /// <summary>
        /// Used for the compile file name and for the random backup name.
        /// </summary>
        public const string FileExtension = @"lvcompile";
        private const string BackupFileExtension = "_bak";
        private const string RootTag = "JobList";
        private const string JobTag = "Job";
        private const string OutputTypeAttributeName = "OutputType";
        /// <summary>
        /// Cap on the length of a backup file path.
        /// </summary>
        private const int MaxPath = 260;
        private readonly XElement _listRoot;
        /// <summary>
        /// Each job maps to its element under _listRoot. Both are changed together under
        /// _lockObject, and the whole root is what Save writes.
        /// </summary>
        private readonly Dictionary<IBuildQueueJob, XElement> _jobs;
        private readonly Project _project;
        private readonly object _lockObject = new object();
        private readonly IEnumerable<Lazy<IBuildQueueJobFactory, IJobFactoryMetadata>> _factories;

        /// <summary>
        /// Factory for creating a job list instance from the provided xml.
        /// </summary>
        /// <param name="path">Xml file for job list, must be an absolute path</param>
        /// <param name="projectDirectory">Directory of the project, used to create relative paths</param>
        /// <param name="project">Project associated with the job list and the jobs within</param>
        /// <param name="factories">Collection of supported build job factories, used to deserialize and construct instances of <see cref="IBuildQueueJob"/> instances from the file</param>
        public static IEnumerable<IBuildQueueJob> Load(string path, string projectDirectory, Project project, IEnumerable<Lazy<IBuildQueueJobFactory, IJobFactoryMetadata>> factories)
        {
            var jobs = new List<IBuildQueueJob>();

            var list = path.LoadXElement();

            var buildIdSet = new HashSet<BuildId>();

            foreach (var element in list.Elements().Select(element => element))
            {
                try
                {
                    // An element with no OutputType attribute is treated as a "Bitfile" job. A
                    // type with no matching factory gives null, and the element is skipped.
                    var type = element.Attribute(OutputTypeAttributeName)?.Value ?? "Bitfile";
                    var job = GetJobFactory(factories, type)?.RecoverJob(element, projectDirectory, project);
                    if (job != null)
                    {
                        // Collects the current id of every recovered job, so the filter below can
                        // check whether each job's root was recovered too.
                        buildIdSet.Add(job.BuildQueueJobId.CurrentBuildId);
                        jobs.Add(job);
                    }
                }
                catch (NullReferenceException ex)
                {
                    // Debug.Fail acts only in debug builds. Otherwise the element is skipped
                    // silently.
                    Debug.Fail("BAD!", ex.Message);
                }
            }

            // We no longer have a RootId attribute, but we do serialize in a way that results in duplicates between root and child builds.
            // We need to remove these duplicates, while retaining the root ids of parent builds, as this is how.
            jobs.RemoveAll(job => !buildIdSet.Contains(job.BuildQueueJobId.RootBuildId));
            return jobs;
        }

        /// <summary>
        /// Initializes new instance of <see cref="JobList"/>
        /// </summary>
        /// <param name="project">The project that contains the build queue jobs</param>
        /// <param name="factories">A list of factories used to create build queues.</param>
        public JobList(Project project, IEnumerable<Lazy<IBuildQueueJobFactory, IJobFactoryMetadata>> factories)
        {
            project.VerifyArgumentIsNotNull(nameof(project));

            _project = project;
            _listRoot = new XElement(RootTag);
            _jobs = new Dictionary<IBuildQueueJob, XElement>();
            _factories = factories;

            // Copies any existing compile file before this list's first Save replaces it with only
            // the jobs added since. Throws IOException when no backup can be written.
            BackupFilePath = GetBackupFilePath();
        }

        /// <summary>
        /// <see cref="IEnumerable{IBuildQueueJob}"/> of job instances in the order they were added.
        /// </summary>
        public IEnumerable<IBuildQueueJob> Items => _jobs.Keys;

        public string BackupFilePath { get; }

        /// <summary>
        /// A factory must be registered for job.JobTypeIdentifier, and the project must have a
        /// StoragePath. Adding the same job twice throws from Dictionary.Add.
        /// </summary>
        public void Add(IBuildQueueJob job)
        {
            var factory = GetJobFactory(_factories, job.JobTypeIdentifier);
            var element = CreateJobRootElement(job);

            var projectPath = _project.StoragePath;
            projectPath.VerifyArgumentIsNotNull(nameof(projectPath));
            // Ends with a separator so the value is taken as a directory. See MakeRelativePath.
            var projectDirectory = LongPath.GetDirectoryName(_project.StoragePath) +
                                   LongPath.DirectorySeparatorChar.ToString();
            factory.SerializeJob(job, element, projectDirectory);

            lock (_lockObject)
            {
                _listRoot.Add(element);
                _jobs.Add(job, element);

                Save();
            }

            // Subscribes only once the job is in _jobs. OnChange ignores jobs it cannot find.
            job.PropertyChanged += OnChange;
        }

        private XElement CreateJobRootElement(IBuildQueueJob job)
        {
            var element = new XElement(JobTag);
            element.Add(new XAttribute(OutputTypeAttributeName, job.JobTypeIdentifier));
            return element;
        }

        public void Remove(IBuildQueueJob job)
        {
            lock (_lockObject)
            {
                // Removing a job that is not in the list does nothing.
                if (_jobs.TryGetValue(job, out var element))
                {
                    job.PropertyChanged -= OnChange;
                    element.Remove();
                    _jobs.Remove(job);

                    // With no jobs left, the compile file is deleted instead of saved empty. The
                    // return skips Save even when the delete fails.
                    if (_jobs.IsEmpty())
                    {
                        try
                        {
                            LongPathFile.Delete(GetCompileFilePath(_project));
                            return;
                        }
                        catch (Exception e) when (e.IsStorageException())
                        {
                            PromptStorageError(e);
                            return;
                        }
                    }

                    Save();
                }
            }
        }

        /// <summary>
        /// Every handled property change rewrites the whole file. A job whose type has no factory
        /// is not re-serialized.
        /// </summary>
        private void OnChange(object sender, PropertyChangedEventArgs args)
        {
            if (sender is IBuildQueueJob job)
            {
                lock (_lockObject)
                {
                    if (_jobs.TryGetValue(job, out var element))
                    {
                        var factory = GetJobFactory(_factories, job.JobTypeIdentifier);
                        if (factory != null)
                        {
                            factory.HandleSerializedContentChange(job, args.PropertyName, element);
                            Save();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Callers hold _lockObject. Storage errors are shown to the user and swallowed, and other
        /// exceptions propagate.
        /// </summary>
        private void Save()
        {
            var filePath = GetCompileFilePath(_project);
            var storageDirectory = LongPath.GetDirectoryName(filePath);
            try
            {
                if (!LongPathDirectory.Exists(storageDirectory))
                {
                    LongPathDirectory.CreateDirectory(storageDirectory);
                }

                _listRoot.SaveXElement(filePath);
            }
            catch (Exception e) when (e.IsStorageException())
            {
                PromptStorageError(e);
            }
        }

        /// <summary>
        /// Gets whether the compile file has been marked as read-only either by checking the
        /// file directly or the directory in case the file doesn't exist yet.
        /// </summary>
        /// <param name="project">project with jobs</param>
        internal static bool IsCompileFileAccessible(Project project)
        {
            // An existing file is checked for its read-only attribute. Otherwise write permission
            // on the target directory decides.
            bool isAccessible = true;

            var filePath = GetCompileFilePath(project);

            if (LongPathFile.Exists(filePath))
            {
                if ((LongPathFile.GetAttributes(filePath) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                {
                    isAccessible = false;
                }
            }
            else
            {
                var storagePath = LongPath.GetDirectoryName(filePath);
                if ((project.StorageManager.ValidateStoragePermissions(storagePath) & StoragePermissionFlags.Write) != StoragePermissionFlags.Write)
                {
                    isAccessible = false;
                }
            }

            return isAccessible;
        }

        internal static string GetCompileFilePath(Project project)
        {
            project.VerifyArgumentIsNotNull(nameof(project));
            var projectPath = project.StoragePath;
            projectPath.VerifyArgumentIsNotNull(nameof(projectPath));

            // Odds are high that project.StorageDirectory is this anyway
            var projectDirectory = LongPath.GetDirectoryName(projectPath) + LongPath.DirectorySeparatorChar.ToString();
            var projectName = LongPath.GetFileNameWithoutExtension(projectPath);

            // Example: project C:\work\Demo.x gives C:\work\.cache\Demo.lvcompile.
            var metadataPath = LongPath.Combine(projectDirectory, ".cache", projectName + "." + FileExtension);
            return metadataPath;
        }

        internal static IBuildQueueJobFactory GetJobFactory(IEnumerable<Lazy<IBuildQueueJobFactory, IJobFactoryMetadata>> factories, string jobTypeIdentifier)
        {
            // Returns the first factory whose identifier matches by ordinal, case-sensitive
            // comparison, or null. The factory is created on first use.
            return factories.FirstOrDefault(f => f.Metadata.JobTypeIdentifier == jobTypeIdentifier)?.Value;
        }

        /// <summary>
        /// fromPath must end in a separator to count as a directory. From C:\p\ to C:\p\a.gll gives
        /// a.gll, but from C:\p it gives p\a.gll.
        /// </summary>
        public static string MakeRelativePath(string fromPath, string toPath)
        {
            fromPath.VerifyArgumentIsNotNullOrEmpty(nameof(fromPath));
            toPath.VerifyArgumentIsNotNullOrEmpty(nameof(toPath));

            // Get the fromUri, check the scheme, compare
            var fromUri = new Uri(TrimLongPathPrefix(fromPath));
            var toUri = new Uri(TrimLongPathPrefix(toPath));

            // If the schemes differ, a relative path can't be made.
            if (fromUri.Scheme != toUri.Scheme)
            {
                return toPath;
            }

            var relativeUri = fromUri.MakeRelativeUri(toUri);
            // MakeRelativeUri escapes characters such as spaces as %20, so this turns them back.
            var relativePath = Uri.UnescapeDataString(relativeUri.ToString());

            // Uri paths use '/'. File paths are returned with '\'.
            if (toUri.Scheme.ToUpperInvariant() == "FILE")
            {
                relativePath = relativePath.Replace(LongPath.AltDirectorySeparatorChar,
                    LongPath.DirectorySeparatorChar);
            }

            return relativePath;
        }

        // Trims a long path prefix before call to new Uri(path).
        private static string TrimLongPathPrefix(string path)
        {
            const string LongPathPrefix = @"\\?\";

            if (path.StartsWith(LongPathPrefix))
            {
                return path.Substring(LongPathPrefix.Length);
            }

            return path;
        }

        // Backup the current jobs in case of a catastrophic failure.
        private string GetBackupFilePath()
        {
            // Don't bother if the project hasn't been saved
            if (string.IsNullOrWhiteSpace(_project.StoragePath))
            {
                return string.Empty;
            }

            string backupFilePath = string.Empty;

            var saveFilePath = GetCompileFilePath(_project);
            if (LongPathFile.Exists(saveFilePath))
            {
                backupFilePath = GetBackupFilePath(saveFilePath);

                // First Attempt
                var backedUp = BackupJobsFile(saveFilePath, backupFilePath);

                // Try a maximum of 15 more times after that
                for (var i = 1; i < 16 && !backedUp; i++)
                {
                    var suffix = i.ToString(CultureInfo.InvariantCulture);
                    // Overwrites the last characters with the counter. X_bak becomes X_ba1 up to
                    // X_ba9, then X_b10 up to X_b15.
                    backupFilePath = backupFilePath.Substring(0, backupFilePath.Length - suffix.Length) + suffix;
                    backedUp = BackupJobsFile(saveFilePath, backupFilePath);
                }

                if (!backedUp)
                {
                    var randomFileName = string.Format(CultureInfo.InvariantCulture, "{0}.{1}", LongPath.GetRandomFileName(), FileExtension);
                    backupFilePath = GetBackupFilePath(LongPath.Combine(LongPath.GetDirectoryName(saveFilePath), randomFileName));
                    backedUp = BackupJobsFile(saveFilePath, backupFilePath);
                }

                if (!backedUp)
                {
                    // This escapes the JobList constructor.
                    throw new IOException("Jobs file could not be backed up");
                }
            }

            return backupFilePath;
        }

        // Attempt to copy the job file to the passed path.
        private bool BackupJobsFile(string savePath, string backupPath)
        {
            try
            {
                LongPathFile.Copy(savePath, backupPath);
                return true;
            }
            catch (IOException)
            {
                // IO Exception occurs when the specified backup path already exists
                return false;
            }
            catch (UnauthorizedAccessException)
            {
                // We shouldn't write the backup if we can't write to the file location
                return false;
            }
        }

        // Get the name of the backup file and truncate if necessary.
        private string GetBackupFilePath(string filePath)
        {
            var backupFilePath = filePath + BackupFileExtension;

            // The file name must be less then 259 in length -- reduce to 259 to be safe
            if (backupFilePath.Length + BackupFileExtension.Length >= MaxPath)
            {
                // Any candidate of 256 or more characters becomes its first 255 characters plus
                // _bak, 259 in all. This can cut into the original name.
                backupFilePath = backupFilePath.Substring(0, MaxPath - BackupFileExtension.Length - 1) + BackupFileExtension;
            }

            return backupFilePath;
        }

        private static void PromptStorageError(Exception e)
        {
            NIMessageBox.Show(StorageManagerException.GetUserVisibleMessage(e),
                LocalizedStrings.Error);
        }
    }
}

using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel.Envoys;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.MocCommon.Components.BuildQueue.Model
{
    /// <summary>
    /// A simple wrapper over xml so that it would be easier to add/remove a job and write the job list file.
    /// </summary>
    public class JobList
    {
        public const string FileExtension = ".lvcompile";

        private readonly XElement _listRoot;
        private readonly Dictionary<IBuildQueueJob, XElement> _jobs;
        private readonly Project _project;
        private readonly IEnumerable<Lazy<IBuildQueueJobFactory, IJobFactoryMetadata>> _factories;
        private readonly object _lockObject = new object();

        private const int MaxPath = 260;
        private const string BackupFileExtension = "_bak";
        private const string RootTag = "JobList";
        private const string JobTag = "Job";
        private const string OutputTypeAttributeName = "OutputType";

        /// <summary>
        /// Load the collection of list from a file.
        /// </summary>
        /// <param name="path">The path of the build queue's cache file</param>
        /// <param name="projectDirectory">the path of directory of the project file.</param>
        /// <param name="project"><see cref="Project"/> containing this jobList</param>
        /// <param name="factories">Installed job factories.</param>
        /// <returns>A collection of <see cref="IBuildQueueJob"/>.</returns>
        public static IEnumerable<IBuildQueueJob> Load(string path,
                                                       string projectDirectory,
                                                       Project project,
                                                       IEnumerable<Lazy<IBuildQueueJobFactory, IJobFactoryMetadata>> factories)
        {
            // RecoverJob may return null, so take the nulls out
            var retVal = new List<IBuildQueueJob>();
            // Holds the current id of every recovered job, so children whose root was not
            // recovered can be filtered out below.
            var buildIdSet = new HashSet<SourceModel.BuildId>();

            // Load the file
            XElement xElement = path.LoadXElement();

            // Loading the file can throw XmlException on a corrupted file; RecoverJobs catches it
            // and recovers nothing.
            foreach (XElement xJob in xElement.Elements())
            {
                try
                {
                    string jobTypeIdentifier = xJob.Attribute(OutputTypeAttributeName)?.Value ??
                        // Jobs saved without an output type default to Bitfile.
                        "Bitfile";

                    // Try to recover job, then append it to job list.
                    IBuildQueueJob job = GetJobFactory(factories, jobTypeIdentifier)?.RecoverJob(xJob, projectDirectory, project);
                    // A job with no matching factory, or one its factory cannot recover, is
                    // dropped.
                    if (job != null)
                    {
                        buildIdSet.Add(job.BuildQueueJobId.CurrentBuildId);
                        retVal.Add(job);
                    }
                }
                catch (NullReferenceException)
                {
                    // If parsing the job from disk fails, we will just not recover it.
                }
            }

            // For every project build that we created we have a guarantee that the root
            // is in the jobs list on disk. So if we don't find the root and the child,
            // don't return it from this function.
            retVal.RemoveAll(
                job => !buildIdSet.Contains(job.BuildQueueJobId.RootBuildId));
            // Children whose root failed to load are dropped, so every returned job has its root.
            return retVal;
        }
        /// <summary>
        /// Gets the jobs of this JobList.
        /// </summary>
        public IEnumerable<IBuildQueueJob> Items
        {
            get { return _jobs.Keys; }
        }

        /// <summary>
        /// Gets the path for the serialized cache file associated with this JobList. If this file is not accessible or can't be
        /// created, an empty string will be returned.
        /// </summary>
        public string BackupFilePath { get; }

        /// <summary>
        /// Create a new <see cref="JobList"/> instance by specified <see cref="Project"/> object.
        /// If an existing jobs file is found, it is backed up first.
        /// </summary>
        /// <param name="project">the envoy of the <see cref="JobList"/>.</param>
        /// <param name="factories">Installed job factories.</param>
        public JobList(Project project, IEnumerable<Lazy<IBuildQueueJobFactory, IJobFactoryMetadata>> factories)
        {
            Verifier.VerifyArgumentIsNotNull(project, nameof(project));
            _project = project;
            _listRoot = new XElement(RootTag);
            _jobs = new Dictionary<IBuildQueueJob, XElement>();
            _factories = factories;
            // Copies any existing cache file to a backup before this list's first Save overwrites
            // it; throws IOException if every backup attempt fails.
            BackupFilePath = GetBackupFilePath();
        }

        /// <summary>
        /// Add a job setting to a job list
        /// </summary>
        /// <param name="job">the job</param>
        public void Add(IBuildQueueJob job)
        {
            // A job type with no factory makes SerializeJob below throw NullReferenceException.
            var jobFactory = GetJobFactory(_factories, job.JobTypeIdentifier);

            XElement jobXElement = CreateJobRootElement(job);

            // Jobs cannot be persisted for a project that has no storage path yet.
            Verifier.VerifyArgumentIsNotNull(_project.StoragePath, "projectPath");
            var savePath = LongPath.GetDirectoryName(_project.StoragePath) + LongPath.DirectorySeparatorChar;
            jobFactory.SerializeJob(job, jobXElement, savePath);

            lock (_lockObject)
            {
                _listRoot.Add(jobXElement);
                _jobs.Add(job, jobXElement);

                // The whole file is rewritten on each add, under the lock, so concurrent writers
                // never interleave.
                Save();
            }

            // Subscribed after the job is stored so OnChange always finds its element.
            job.PropertyChanged += OnChange;
        }

        private XElement CreateJobRootElement(IBuildQueueJob job)
        {
            XElement xJob = new XElement(JobTag);
            xJob.Add(new XAttribute(OutputTypeAttributeName, job.JobTypeIdentifier));
            return xJob;
        }

        /// <summary>
        /// Remove a job job setting to a job list
        /// </summary>
        /// <param name="job">the job</param>
        public void Remove(IBuildQueueJob job)
        {
            lock (_lockObject)
            {
                // Removing an unknown job is a no-op.
                if (_jobs.TryGetValue(job, out XElement jobXElement))
                {
                    job.PropertyChanged -= OnChange;
                    jobXElement.Remove();
                    _jobs.Remove(job);

                    // When the last job goes, the cache file is deleted rather than saved empty.
                    if (_jobs.IsEmpty())
                    {
                        try
                        {
                            LongPathFile.Delete(GetCompileFilePath(_project));
                        }
                        catch (Exception exception) when (ExceptionHelper.IsStorageException(exception))
                        {
                            PromptStorageError(exception);
                        }
                    }
                    else
                    {
                        Save();
                    }
                }
            }
        }

        /// <summary>
        /// Handle a change of one of the settings
        /// </summary>
        private void OnChange(object sender, PropertyChangedEventArgs args)
        {
            IBuildQueueJob job = sender as IBuildQueueJob;
            if (job != null)
            {
                lock (_lockObject)
                {
                    if (_jobs.TryGetValue(job, out XElement jobXElement))
                    {
                        var jobFactory = GetJobFactory(_factories, job.JobTypeIdentifier);
                        if (jobFactory != null)
                        {
                            // The factory updates the job's element in place; the whole file is
                            // then rewritten.
                            jobFactory.HandleSerializedContentChange(job, args.PropertyName, jobXElement);
                            Save();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Save the job list to file
        /// </summary>
        private void Save()
        {
            string path = GetCompileFilePath(_project);
            string workingDirectory = LongPath.GetDirectoryName(path);

            try
            {
                // The .cache folder may not exist yet for a new project.
                if (!LongPathDirectory.Exists(workingDirectory))
                {
                    LongPathDirectory.CreateDirectory(workingDirectory);
                }
                _listRoot.Save(path);
            }
            catch (Exception exception) when (ExceptionHelper.IsStorageException(exception))
            {
                PromptStorageError(exception);
            }
        }
        /// <summary>
        /// Gets whether the list file can be written and loaded.
        /// </summary>
        /// <param name="project">the envoy for the list file.</param>
        internal static bool IsCompileFileAccessible(Project project)
        {
            bool ret = true;
            var filePath = GetCompileFilePath(project);

            //If the compile file exists, it must be writable
            if (LongPathFile.Exists(filePath))
            {
                // An existing file that is read-only cannot be updated.
                if ((LongPathFile.GetAttributes(filePath) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                {
                    ret = false;
                }
            }
            //If the compile file doesn't exist we need the directory to be writable
            else
            {
                var workingDirectory = LongPath.GetDirectoryName(filePath);

                if ((project.StorageManager.ValidateStoragePermissions(workingDirectory) & System.IO.FileAccess.Write) != System.IO.FileAccess.Write)
                {
                    ret = false;
                }
            }

            return ret;
        }

        /// <summary>
        /// Gets the path of the list file.
        /// </summary>
        /// <param name="project">the envoy for the list file.</param>
        internal static string GetCompileFilePath(Project project)
        {
            Verifier.VerifyArgumentIsNotNull(project, nameof(project));
            string projectPath = project.StoragePath;
            Verifier.VerifyArgumentIsNotNull(projectPath, nameof(projectPath));
            string workingDirectory = LongPath.GetDirectoryName(projectPath) + LongPath.DirectorySeparatorChar;

            // Because of the way this caching works, the actual file name ends with .lvcompile.
            var filePath = LongPath.GetFileNameWithoutExtension(projectPath);
            // For a project file Proj.ext this gives <projectdir>\.cache\Proj.lvcompile.
            return LongPath.Combine(workingDirectory, ".cache", filePath + FileExtension);
        }

        internal static IBuildQueueJobFactory GetJobFactory(IEnumerable<Lazy<IBuildQueueJobFactory, IJobFactoryMetadata>> factories,
                                                            string jobTypeIdentifier)
        {
            // Null when no factory is exported for the identifier; the first match wins if several
            // share it.
            return (factories.FirstOrDefault(f => f.Metadata.JobTypeIdentifier == jobTypeIdentifier))?.Value;
        }

        /// <summary>
        /// The path of a file relative to a directory (the job list keeps the jobs' output paths relative to the project's
        /// directory). fromPath must end in a separator to count as a directory: from C:\p\ to C:\p\a.gll gives a.gll.
        /// Written from the older copy of this class (259's), whose callers (the job serialization) use it; it is the one
        /// caller of <see cref="TrimLongPathPrefix"/>.
        /// </summary>
        /// <param name="fromPath">The directory.</param>
        /// <param name="toPath">The file.</param>
        /// <returns>The relative path, or toPath when the two have different URI schemes.</returns>
        public static string MakeRelativePath(string fromPath, string toPath)
        {
            if (string.IsNullOrEmpty(fromPath))
            {
                throw new ArgumentException("The path is null or empty.", nameof(fromPath));
            }
            if (string.IsNullOrEmpty(toPath))
            {
                throw new ArgumentException("The path is null or empty.", nameof(toPath));
            }

            var fromUri = new Uri(TrimLongPathPrefix(fromPath));
            var toUri = new Uri(TrimLongPathPrefix(toPath));

            // If the schemes differ, a relative path can't be made.
            if (fromUri.Scheme != toUri.Scheme)
            {
                return toPath;
            }

            // MakeRelativeUri escapes characters such as spaces as %20, so they are turned back.
            var relativePath = Uri.UnescapeDataString(fromUri.MakeRelativeUri(toUri).ToString());

            // Uri paths use '/'. File paths are returned with the directory separator.
            if (toUri.Scheme.ToUpperInvariant() == "FILE")
            {
                relativePath = relativePath.Replace('/', LongPath.DirectorySeparatorChar);
            }

            return relativePath;
        }

        private static string TrimLongPathPrefix(string path)
        {
            if (!path.StartsWith(LongPath.LongPathPrefix))
            {
                return path;
            }
            return path.Substring(LongPath.LongPathPrefix.Length);
        }

        /// <summary>
        /// Creates a back-up of the cache file used for this List Job. There are a number of scenarios where the job cache
        /// file could be corrupted, so this is a precautionary measure to ensure we don't dispose of the only usable information
        /// should we encounter inaccessible jobs in the cache file.
        /// </summary>
        /// <returns>the backup file path, or an empty string if there is nothing to back up.</returns>
        private string GetBackupFilePath()
        {
            string backupPath = string.Empty;
            if (!string.IsNullOrWhiteSpace(_project.StoragePath))
            {
                string currentFile = GetCompileFilePath(_project);
                if (LongPathFile.Exists(currentFile))
                {
                    backupPath = GetBackupFilePath(currentFile);
                    // Try to back up the file by copy up to 16 times. The first time appends _bak onto the file name.
                    // All subsequent attempts replace the end of the name with numeric suffixes from 1 to 15.
                    bool backupSuccess = BackupJobsFile(currentFile, backupPath);
                    for (int i = 1; i < 16 && !backupSuccess; i++)
                    {
                        string postfix = i.ToString(CultureInfo.InvariantCulture);
                        // Overwrites the name's last characters with the counter:
                        // file.lvcompile_bak, then file.lvcompile_ba1 through file.lvcompile_b15
                        // as the suffix grows.
                        backupPath = backupPath.Substring(0, backupPath.Length - postfix.Length) + postfix;
                        backupSuccess = BackupJobsFile(currentFile, backupPath);
                    }

                    if (!backupSuccess)
                    {
                        // After 16 failed attempts a random file name is used as a last attempt.
                        string fileName = LongPath.Combine(LongPath.GetDirectoryName(currentFile), string.Format(CultureInfo.InvariantCulture, "{0}{1}", LongPath.GetRandomFileName(), FileExtension));
                        // The random name is placed in the same folder as the cache file.
                        backupPath = GetBackupFilePath(fileName);
                        backupSuccess = BackupJobsFile(currentFile, backupPath);
                    }

                    if (!backupSuccess)
                    {
                        throw new IOException("Jobs file could not be backed up");
                    }
                }
            }

            return backupPath;
        }

        /// <summary>
        /// Copies the current jobs file to the backup location
        /// </summary>
        /// <param name="savePath">Path of the current jobs file</param>
        /// <param name="backupPath">Path of where to save the backed up jobs file</param>
        /// <returns>True if copy operation was successful, false otherwise</returns>
        private bool BackupJobsFile(string savePath, string backupPath)
        {
            try
            {
                // Copy fails if the target exists, so a leftover backup makes the loop try the
                // next name.
                LongPathFile.Copy(savePath, backupPath);
                return true;
            }
            catch (IOException)
            {
                return false;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
        }

        /// <summary>
        /// Back-up file names of the cache file has consistent path length limitations.
        /// The cache file (currently) has no path limitations which necessities this accommodation for the backup file.
        /// </summary>
        private string GetBackupFilePath(string filePath)
        {
            // Windows will always reject paths of length 260 or greater, and LongPathFile functions require this check.
            string backupPath = $"{filePath}{BackupFileExtension}";
            // The extra BackupFileExtension length gives room for the counter suffixes; for
            // example, a 258-character path becomes 262 with _bak and is cut to 255 characters
            // plus _bak, 259 in all.
            if (backupPath.Length + BackupFileExtension.Length >= MaxPath)
            {
                // Truncate file path such that adding the _bak file extension doesn't violate file path
                // length limitations.
                backupPath = backupPath.Substring(0, MaxPath - BackupFileExtension.Length - 1) + BackupFileExtension;
            }
            return backupPath;
        }

        /// <summary>
        /// Pops up the error message of storage error.
        /// </summary>
        private static void PromptStorageError(Exception e)
        {
            NIMessageBox.Show(StorageManagerException.GetUserVisibleMessage(e), NationalInstruments.Core.Resources.LocalizedStrings.Error);
        }
    }
}

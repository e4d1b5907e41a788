using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Globalization;
using System.Xml.Linq;
using System.Linq;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// This class represents an xml file containing serialized build jobs of a project.
    /// </summary>
    public class JobList
    {
        /// <summary>
        /// This is a path extension for the ".lvcompile" extension.
        /// </summary>
        public const string FileExtension = "lvcompile";

        /// <summary>
        /// Windows classic path limit; backup names are cut so that the suffix still fits within
        /// it.
        /// </summary>
        private const int MaxPath = 260;

        /// <summary>
        /// Attempt 0 uses the plain "_bak" name and attempts 1 to 15 overwrite its tail with a
        /// number, so up to 16 copies are tried before falling back to a random name.
        /// </summary>
        private const int MaxBackupAttempts = 16;

        private const string BackupFileExtension = "_bak";

        /// <summary>
        /// Windows long path prefix; it is removed before building a Uri, since Uri does not take
        /// it as a file path.
        /// </summary>
        private const string LongPathPrefix = @"\\?\";

        /// <summary>
        /// Elements written without an OutputType attribute are treated as bitfile jobs when
        /// recovered.
        /// </summary>
        private const string DefaultOutputType = "Bitfile";

        private const string RootTag = "JobList";
        private const string JobTag = "Job";
        private const string OutputTypeAttributeName = "OutputType";

        private readonly XElement _listRoot;

        private readonly object _lockObject = new object();

        /// <summary>
        /// Maps each job to its own XML element under _listRoot, so updates and removals touch only
        /// that element before the whole list is saved.
        /// </summary>
        private readonly Dictionary<IBuildQueueJob, XElement> _jobs;

        private readonly Project _project;
        private readonly IEnumerable<Lazy<IBuildQueueJobFactory, IJobFactoryMetadata>> _factories;

        /// <summary>
        /// This static method loads the backup file path for the jobs file.
        /// Note: This method expects you to be in a Project.Edit lock.
        /// </summary>
        /// <param name="path">The backup job file path to load.</param>
        /// <param name="projectPath">The path to the project file.</param>
        /// <param name="project">The project associated with the jobs.</param>
        /// <param name="factories">Job factories used to recover the jobs.</param>
        /// <returns>An list of the recovered jobs.</returns>
        public static IEnumerable<IBuildQueueJob> Load(string path, string projectPath, Project project, IEnumerable<Lazy<IBuildQueueJobFactory, IJobFactoryMetadata>> factories)
        {
            var jobs = new List<IBuildQueueJob>();
            var buildIdSet = new HashSet<BuildId>();

            // The whole backup file is parsed before any job is recovered; a malformed file throws
            // here, and no job from it is recovered.
            foreach (var element in path.LoadXElement().Elements().Select(element => element))
            {
                try
                {
                    // A missing attribute falls back to the default type; an unknown type finds no
                    // factory and the element is skipped.
                    var outputType = element.Attribute(OutputTypeAttributeName)?.Value ?? DefaultOutputType;
                    var job = GetJobFactory(factories, outputType)?.RecoverJob(element, projectPath, project);
                    if (job != null)
                    {
                        // Record every recovered current id so children can be matched to a
                        // recovered root below.
                        buildIdSet.Add(job.BuildQueueJobId.CurrentBuildId);
                        jobs.Add(job);
                    }
                }
                catch (NullReferenceException)
                {
                }
            }

            // A job whose root build was not recovered is dropped. Root jobs survive only if their
            // root id equals one of the recovered current ids.
            jobs.RemoveAll(job => !buildIdSet.Contains(job.BuildQueueJobId.RootBuildId));

            return jobs;
        }

        /// <summary>
        /// This constructor is used for normal operation of the jobs file. 
        /// The project must be the same project that the job file is associated with.
        /// A project must be specified even though the jobs list can be empty to 
        /// ensure that a lock is acquired whenever there is access to the job file.
        /// A lock is not necessary if the file is being loaded from a backup. 
        /// This is to ensure that the file can be accessed in build from outside the application. 
        /// This is the case that will be true for most usages of the job file.
        /// Note: This constructor can change what paths the job serialization class will have access to.
        /// </summary>
        /// <param name="project">The project using this jobs file.</param>
        /// <param name="factories">The factories to use when loading the jobs.</param>
        public JobList(Project project, IEnumerable<Lazy<IBuildQueueJobFactory, IJobFactoryMetadata>> factories)
        {
            Verifier.VerifyArgumentIsNotNull(project, nameof(project));

            _project = project;
            _listRoot = new XElement(RootTag);
            _jobs = new Dictionary<IBuildQueueJob, XElement>();
            _factories = factories;
            // Copying the existing jobs file happens here, when the list is built, before any Save
            // can overwrite it with the new, empty root.
            BackupFilePath = GetBackupFilePath();
        }

        /// <summary>
        /// Gets the list of build queue jobs without the XML portion.
        /// </summary>
        public IEnumerable<IBuildQueueJob> Items => _jobs.Keys;

        /// <summary>
        /// Gets the backup file path for the jobs file.
        /// </summary>
        public string BackupFilePath { get;}

        /// <summary>
        /// Adds a new job to the file.
        /// </summary>
        /// <param name="job">Job that is being added.</param>
        public void Add(IBuildQueueJob job)
        {
            // Looked up before the lock; an unknown job type gives null and SerializeJob below
            // then throws before anything is added.
            var jobFactory = GetJobFactory(_factories, job.JobTypeIdentifier);

            var jobElement = CreateJobRootElement(job);

            // Paths inside the job are serialized relative to the folder of the jobs file, which
            // is the project folder.
            var projectDirectory = LongPath.GetDirectoryName(GetCompileFilePath(_project)) + LongPath.DirectorySeparatorChar;
            
            jobFactory.SerializeJob(job, jobElement, projectDirectory);

            // Element, map and file are updated together under one lock so that OnChange and
            // Remove never see a half-added job.
            lock (_lockObject)
            {
                _listRoot.Add(jobElement);
                _jobs.Add(job, jobElement);
                Save();
            }

            // Subscribed last so that a property change is only persisted once the job's element
            // is in the list.
            job.PropertyChanged += OnChange;
        }

        private XElement CreateJobRootElement(IBuildQueueJob job)
        {
            var element = new XElement(JobTag);
            element.Add(new XAttribute(OutputTypeAttributeName, job.JobTypeIdentifier));
            return element;
        }

        /// <summary>
        /// Removes a job from the file.
        /// </summary>
        /// <param name="job">The job being removed.</param>
        public void Remove(IBuildQueueJob job)
        {
            lock (_lockObject)
            {
                // Unknown or already removed jobs are ignored, so Remove is safe to call twice.
                if (!_jobs.TryGetValue(job, out XElement jobElement))
                {
                    return;
                }

                // Unsubscribe first so that a late property change cannot save an element that has
                // been detached.
                job.PropertyChanged -= OnChange;
                jobElement.Remove();
                _jobs.Remove(job);
                // A read-only jobs file is left untouched; the in-memory list is still updated.
                if (IsCompileFileAccessible(_project))
                {
                    // When the last job goes, the file is deleted instead of written as an empty
                    // list.
                    if (_jobs.IsEmpty())
                    {
                        LongPathFile.Delete(GetCompileFilePath(_project));
                    }
                    else
                    {
                        Save();
                    }
                }
            }
        }

        private void OnChange(object sender, PropertyChangedEventArgs args)
        {
            // Only job senders are handled; other senders are ignored.
            if (!(sender is IBuildQueueJob job))
            {
                return;
            }

            lock (_lockObject)
            {
                // Changes from a job already removed are dropped so its element is not rewritten
                // into the file.
                if (!_jobs.TryGetValue(job, out var jobElement))
                {
                    return;
                }

                var jobFactory = GetJobFactory(_factories, job.JobTypeIdentifier);
                // A job whose factory has gone cannot be reserialized, so the change is not saved.
                if (jobFactory == null)
                {
                    return;
                }

                jobFactory.HandleSerializedContentChange(job, args.PropertyName, jobElement);

                Save();
            }
        }

        private void Save()
        {
            // A read-only file is never overwritten; jobs then live only in memory for this
            // session.
            if (!IsCompileFileAccessible(_project))
            {
                return;
            }
            _listRoot.SaveXElement(GetCompileFilePath(_project));
        }

        internal static bool IsCompileFileAccessible(Project project)
        {
            var isFileAccessible = true;

            var jobsFile = GetCompileFilePath(project);
            // A missing file counts as accessible, since Save will create it.
            if (LongPathFile.Exists(jobsFile) && (LongPathFile.GetAttributes(jobsFile) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
            {
                isFileAccessible = false;
            }

            return isFileAccessible;
        }

        internal static string GetCompileFilePath(Project project)
        {
            Verifier.VerifyArgumentIsNotNull(project, nameof(project));
            var projectPath = project.StoragePath;
            Verifier.VerifyArgumentIsNotNull(projectPath, nameof(projectPath));
            // The jobs file sits beside the project with the same base name. For example, a
            // project at C:\P\Demo.lvproject gives C:\P\Demo.lvcompile.
            var projectDirectory = LongPath.GetDirectoryName(projectPath) + LongPath.DirectorySeparatorChar;
            var projectName = LongPath.GetFileNameWithoutExtension(projectPath);
            return LongPath.Combine(projectDirectory, projectName + "." + FileExtension);
        }

        internal static IBuildQueueJobFactory GetJobFactory(IEnumerable<Lazy<IBuildQueueJobFactory, IJobFactoryMetadata>> factories, string jobTypeIdentifier)
        {
            // The first factory whose metadata matches wins; null if none matches. Only the
            // matching factory's Lazy value is created.
            return factories.FirstOrDefault(f => f.Metadata.JobTypeIdentifier == jobTypeIdentifier)?.Value;
        }

        /// <summary>
        /// This method gets the portion of a path relative to another one.
        /// </summary>
        /// <param name="fromPath">The path to make a relative path from.</param>
        /// <param name="toPath">The path to make a relative path to.</param>
        public static string MakeRelativePath(string fromPath, string toPath)
        {
            Verifier.VerifyArgumentIsNotNullOrEmpty(fromPath, nameof(fromPath));
            Verifier.VerifyArgumentIsNotNullOrEmpty(toPath, nameof(toPath));

            //strip the "long path" prefix from the fromPath and toPath, if it is present
            var trimmedFromPath = TrimLongPathPrefix(fromPath);
            var trimmedToPath = TrimLongPathPrefix(toPath);

            var fromPathUri = new Uri(trimmedFromPath);
            var toPathUri = new Uri(trimmedToPath);

            // Different schemes, such as a file path against a UNC path, cannot be made relative,
            // so the absolute target is returned unchanged.
            if (fromPathUri.Scheme != toPathUri.Scheme)
            {
                //paths are on different drives
                return toPath;
            }

            // MakeRelativeUri escapes characters such as spaces as %20; unescaping turns them back
            // into the plain path.
            var relativePath = Uri.UnescapeDataString(fromPathUri.MakeRelativeUri(toPathUri).ToString());

            if (toPathUri.Scheme.ToUpperInvariant() == "FILE")
            {
                // Uri results use forward slashes; file paths are converted back to the platform
                // separator.
                relativePath = relativePath.Replace(LongPath.AltDirectorySeparatorChar, LongPath.DirectorySeparatorChar);
            }

            return relativePath;
        }

        private static string TrimLongPathPrefix(string path)
        {
            if (!path.StartsWith(LongPathPrefix))
            {
                return path;
            }

            return path.Substring(LongPathPrefix.Length);
        }

        private string GetBackupFilePath()
        {
            var backupPath = string.Empty;
            // An unsaved project has no storage path; then there is nothing to back up and the
            // path stays empty.
            if (!string.IsNullOrWhiteSpace(_project.StoragePath))
            {
                var jobsFile = GetCompileFilePath(_project);
                if (LongPathFile.Exists(jobsFile))
                {
                    backupPath = GetBackupFilePath(jobsFile);
                    var isBackedUp = BackupJobsFile(jobsFile, backupPath);

                    // Each attempt replaces the last digits of the name with i. For example,
                    // "Demo.lvcompile_bak" becomes "Demo.lvcompile_ba1", then
                    // "Demo.lvcompile_ba2", and once i reaches 10 the last two characters are
                    // replaced, giving "...lvcompile_b10".
                    for (var i = 1; i < MaxBackupAttempts && !isBackedUp; i++)
                    {
                        var iAsString = i.ToString(CultureInfo.InvariantCulture);
                        backupPath = backupPath.Substring(0, backupPath.Length - iAsString.Length) + iAsString;
                        isBackedUp = BackupJobsFile(jobsFile, backupPath);
                    }
                    if (!isBackedUp)
                    {
                        // The last resort is a random name in the jobs file's folder.
                        string fileName = string.Format(CultureInfo.InvariantCulture, "{0}.{1}", LongPath.GetRandomFileName(), FileExtension);
                        backupPath = GetBackupFilePath(LongPath.Combine(LongPath.GetDirectoryName(jobsFile), fileName));
                        isBackedUp = BackupJobsFile(jobsFile, backupPath);
                    }

                    if (!isBackedUp)
                    {
                        // Failing to back up is fatal, because otherwise jobs from the previous
                        // session would be lost when the file is next saved.
                        throw new IOException("Jobs file could not be backed up");
                    }
                }
            }

            return backupPath;
        }

        private bool BackupJobsFile(string savePath, string backupPath)
        {
            try
            {
                // Copy does not overwrite, so an existing backup makes this attempt fail and the
                // next name is tried.
                LongPathFile.Copy(savePath, backupPath);
                return true;
            }
            catch (System.IO.IOException)
            {
                return false;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
        }

        private string GetBackupFilePath(string filePath)
        {
            var backupPath = filePath + BackupFileExtension;
            // The check includes a second suffix length as a margin. For example, a 258-character
            // path gives 262 plus 4, which is at least 260, so it is cut to 255 characters plus
            // "_bak", which is 259.
            if ((backupPath.Length + BackupFileExtension.Length) >= MaxPath)
            {
                backupPath = backupPath.Substring(0, MaxPath - BackupFileExtension.Length - 1)
                             + BackupFileExtension;
            }
            return backupPath;
        }
    }
}

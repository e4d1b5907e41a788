/*
 * Stores projects and their items as files in the per-user, per-assembly isolated storage, behind
 * the abstract LocalProjectService and its one implementation exposed as LocalStorage. Each
 * project is a root directory holding ProjectMetadata.xml. Item files get their metadata XML in a
 * parallel tree whose first path segment carries the "-m" suffix, so "ProjWeb/a/b.txt" pairs with
 * "ProjWeb-m/a/b.txt.xml". Item writes go through BeginSaveItem, which prepares directories and
 * returns a saveable; the caller fills its in-memory stream, then SaveAsync writes the file and
 * stamps its metadata. Every method opens and disposes its own store handle, and created project
 * IDs are kept in a static list that DeleteAllCreatedProjects consumes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using NationalInstruments.Web.StorageServices.Project;
using NationalInstruments.Web.StorageServices.Restricted;

namespace NationalInstruments.Web.StorageServices.Internal
{
	/// <summary>
	/// Class defines the project services that hold the storage abstraction.
	/// </summary>
	internal abstract class LocalProjectService
	{
        /// <summary>
        /// Suffix added to the first path segment to form the parallel directory holding per-item
        /// metadata XML; DeleteAll removes both root and root plus this suffix.
        /// </summary>
        private const string MetadataExtension = "-m";

        /// <summary>
        /// Single shared instance used by the static helper below and by callers; the
        /// implementation has no fields, so sharing it carries no state between calls.
        /// </summary>
        public static readonly LocalProjectService LocalStorage = new LocalStorageServiceImpl();

        /// <summary>
        /// A list of projects that have been created during this execution,
        /// so that any partial projects can be cleaned up.
        /// </summary>
        private static readonly List<string> _createdProjectsList = new List<string>();

        public abstract void CreateProject(string projectID, ProjectMetadata metadata);

        public abstract ProjectMetadata[] GetProjects();

        public abstract Stream ReadItem(string id);

        public abstract IProjectItemSaveable BeginSaveItem(string id, object userState);

        public abstract void DeleteItem(string id);

        public abstract void Delete(string id);

        public abstract void DeleteAll(string root);

        public abstract void RenameItem(string srcId, string destId);

        public abstract ProjectItemMetadata[] GetItems(string root);

        public abstract ProjectMetadata ReadMetadata(string path);

        public abstract void SaveMetadata(string path, ProjectMetadata metadata);

        public abstract long GetTotalQuotaBytes();

        public abstract long GetAvailableQuotaBytes();

        public abstract void IncreaseQuota(long bytes);

        public abstract void ValidateProjectDirectoryExists(string projectID);

        /// <summary>
        /// Returns the live list itself, not a copy; CreateProject appends to it.
        /// </summary>
        internal static List<string> CreatedProjects
        {
            get { return _createdProjectsList; }
        }

        /// <summary>
        /// Iterates a snapshot array because entries are removed from the list inside the loop. A
        /// project whose deletion throws IsolatedStorageException stays in the list so a later call
        /// can retry it, while any other exception type propagates and stops the loop.
        /// </summary>
        internal static void DeleteAllCreatedProjects(List<string> projects)
        {
            string[] projectIDs = projects.ToArray();
            foreach (string projectID in projectIDs)
            {
                try
                {
                    LocalStorage.DeleteAll(projectID);
                    projects.Remove(projectID);
                }
                catch (IsolatedStorageException)
                {
                    // fail silently
                }
            }
        }

        private class LocalStorageServiceImpl : LocalProjectService
        {
            private IsolatedStorageFile CreateIsolatedStorageFile()
            {
                return IsolatedStorageFile.GetUserStoreForAssembly();
            }

            /// <summary>
            /// Throws InvalidOperationException when no directory named projectID exists at the
            /// store root; it does not check for the metadata file inside it.
            /// </summary>
            public override void ValidateProjectDirectoryExists(string projectID)
            {
	            using (IsolatedStorageFile iso = CreateIsolatedStorageFile())
	            {
	                if (!iso.DirectoryExists(projectID))
	                {
	                    throw new InvalidOperationException("The project does not exist.");
	                }
	            }
            }
            
            /// <summary>
            /// Overwrites both dates on the caller's metadata object with UTC now, so values passed
            /// in are discarded and the caller sees the stamped values afterwards.
            /// </summary>
            public override void CreateProject(string projectID, ProjectMetadata metadata)
            {
                metadata.CreationDate = DateTime.Now.ToUniversalTime();
                metadata.ModificationDate = DateTime.Now.ToUniversalTime();

                string pmpath = Path.Combine(projectID, "ProjectMetadata.xml");

                using (IsolatedStorageFile iso = CreateIsolatedStorageFile())
                {
                    iso.CreateDirectory(projectID);
                    // The ID is recorded right after the directory is created and before the
                    // metadata is written, so a project whose serialization fails is still
                    // tracked.
                    LocalProjectService.CreatedProjects.Add(projectID);

                    // FileMode.Create overwrites ProjectMetadata.xml if the directory already held
                    // one.
                    using (IsolatedStorageFileStream stream = new IsolatedStorageFileStream(pmpath, FileMode.Create, iso))
                    {
                        ProjectMetadataXml pmxml = ProjectMetadataXml.FromProjectMetadata(metadata);

                        XmlSerializer xmlSerializer = new XmlSerializer(typeof(ProjectMetadataXml));
                        xmlSerializer.Serialize(stream, pmxml);
                    }
                }
            }

            private string[] GetProjectsIds()
            {
                using (IsolatedStorageFile iso = CreateIsolatedStorageFile())
                {
                    // Only root-level directory names ending in "Web" count as projects, which
                    // also leaves out the "-m" metadata directories; the comparison uses the
                    // current culture.
                    return iso.GetDirectoryNames("*").Where(x => x.EndsWith("Web", StringComparison.CurrentCulture)).ToArray();
                }
            }

            /// <summary>
            /// Opens a new store per ID and skips directories lacking ProjectMetadata.xml, so a
            /// half-created project is not returned; a file that exists but fails to deserialize
            /// makes the whole call throw.
            /// </summary>
            public override ProjectMetadata[] GetProjects()
            {
                string[] ids = GetProjectsIds();
                List<ProjectMetadata> metadata = new List<ProjectMetadata>();

                foreach (string id in ids)
                {
                    string filePath = Path.Combine(id, "ProjectMetadata.xml");
                    using (IsolatedStorageFile iso = CreateIsolatedStorageFile())
                    {
                        if (iso.FileExists(filePath))
                        {
                            metadata.Add(ReadMetadata(filePath));
                        }
                    }
                }

                return metadata.ToArray();
            }

            /// <summary>
            /// path is the metadata file path, not the project ID; the XML is read as
            /// ProjectMetadataXml and converted.
            /// </summary>
            public override ProjectMetadata ReadMetadata(string path)
            {
	            using (IsolatedStorageFile iso = CreateIsolatedStorageFile())
	            {
	                using (IsolatedStorageFileStream file = new IsolatedStorageFileStream(path, FileMode.Open, FileAccess.Read, iso))
	                {
	                    XmlSerializer serializer = new XmlSerializer(typeof(ProjectMetadataXml));
	                    ProjectMetadataXml xml = serializer.Deserialize(file) as ProjectMetadataXml;
	                    return ProjectMetadata.FromProjectMetadataXml(xml);
	                }
	            }
            }

            /// <summary>
            /// Read-modify-write: the stored metadata is loaded first, so the file must already
            /// exist. Only ProjectName and RootItem are taken from the argument; stored fields such
            /// as CreationDate keep their saved values, and ModificationDate is set to UTC now
            /// before the file is overwritten.
            /// </summary>
            public override void SaveMetadata(string path, ProjectMetadata metadata)
            {
                ProjectMetadata actualMetadata = ReadMetadata(path);
                actualMetadata.ProjectName = metadata.ProjectName;
                actualMetadata.RootItem = metadata.RootItem;
                actualMetadata.ModificationDate = DateTime.Now.ToUniversalTime();

                using (IsolatedStorageFile iso = CreateIsolatedStorageFile())
                {
                    using (IsolatedStorageFileStream file = new IsolatedStorageFileStream(path, FileMode.Create, iso))
                    {
                        ProjectMetadataXml xml = ProjectMetadataXml.FromProjectMetadata(actualMetadata);
                        XmlSerializer serializer = new XmlSerializer(typeof(ProjectMetadataXml));
                        serializer.Serialize(file, xml);
                    }
                }
            }

            [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic",Justification = "TODO")]
            private string StripProjectID(string id)
            {
                // Removes a leading run of word characters or hyphens plus the separator after it,
                // giving the project-relative ID; e.g. "ProjWeb/sub/a.txt" becomes "sub/a.txt". An
                // ID without such a prefix is returned unchanged.
                return Regex.Replace(id, @"^[\w-]+[/|\\]", "", RegexOptions.IgnoreCase);
            }

            /// <summary>
            /// Depth-first walk. dir always ends with "/", so the bare file and directory names
            /// returned by the store are appended directly. Files of the current directory are
            /// added before the walk descends into subdirectories.
            /// </summary>
            private void GetItems(IsolatedStorageFile iso, IList<ProjectItemMetadata> list, string dir)
            {
                // ProjectMetadata.xml is excluded by bare name at every level. Each item takes its
                // date from its metadata file, or UTC now when that file is missing.
                var files = iso.GetFileNames(dir + "*").Where(x => x != "ProjectMetadata.xml").Select(x =>
                                               {
                                                   ProjectItemMetadata pim = GetItemMetadata(iso, GetItemMetadataPath(dir + x));
                                                   return new ProjectItemMetadata((dir + x), pim.ModificationDate);
                                               }).ToArray();
                Array.ForEach(files,
                              x =>
                                  {
                                      // The full path was needed above to locate the metadata;
                                      // only now is the project segment removed.
                                      x.Id = StripProjectID(x.Id);
                                      list.Add(x);
                                  });

                Array.ForEach(iso.GetDirectoryNames(dir + "*"),
                              x => GetItems(iso, list, dir + x + "/"));
            }

            /// <summary>
            /// root is the project directory without a trailing separator, and the "/" appended
            /// here starts the recursion. The "-m" tree is not listed, since it lies under a
            /// different root.
            /// </summary>
            public override ProjectItemMetadata[] GetItems(string root)
            {
                using (IsolatedStorageFile iso = CreateIsolatedStorageFile())
                {
                    IList<ProjectItemMetadata> metadata = new List<ProjectItemMetadata>();
                    GetItems(iso, metadata, root + "/");
                    return metadata.ToArray();
                }
            }

            /// <summary>
            /// Removes only the file at id, leaving any parallel metadata file in place.
            /// </summary>
            public override void Delete(string id)
            {
                using (IsolatedStorageFile iso = CreateIsolatedStorageFile())
                {
                    iso.DeleteFile(id);
                }
            }

            /// <summary>
            /// Removes the item, then its metadata from the "-m" tree; if the first deletion
            /// throws, the metadata file is left.
            /// </summary>
            public override void DeleteItem(string id)
            {
                using (IsolatedStorageFile iso = CreateIsolatedStorageFile())
                {
                    iso.DeleteFile(id);
                    iso.DeleteFile(GetItemMetadataPath(id));
                }
            }

            /// <summary>
            /// Post-order removal: subdirectories are emptied and deleted first, then this
            /// directory's files, so the directory is empty when DeleteDirectory runs.
            /// </summary>
            private void DeleteDirectories(IsolatedStorageFile iso, String dir)
            {
                String[] directories = iso.GetDirectoryNames(dir + @"/*");

                foreach (var dir2 in directories)
                {
                    DeleteDirectories(iso, dir + @"/" + dir2);
                }

                foreach (string file in iso.GetFileNames(dir + @"/*"))
                {
                    try
                    {
                        iso.DeleteFile(dir + "/" + file);
                    }
                    catch (IsolatedStorageException)
                    {
                        // We don't care if some one has already deleted it
                    }
                }

                iso.DeleteDirectory(dir);
            }

            /// <summary>
            /// Each tree is checked separately, so a project missing either its own tree or its
            /// "-m" tree still has the other removed.
            /// </summary>
            public override void DeleteAll(string root)
            {
               using (IsolatedStorageFile iso = CreateIsolatedStorageFile())
               {
                    if (iso.DirectoryExists(root))
                    {
                        DeleteDirectories(iso, root);
                    }
                    if (iso.DirectoryExists(root + MetadataExtension))
                    {
                        DeleteDirectories(iso, root + MetadataExtension);
                    }
                }
            }

            [System.Diagnostics.CodeAnalysis.SuppressMessage(
                "Microsoft.Reliability", 
                "CA2000:Dispose objects before losing scope",
                Justification="Caller manages lifetime of the result stream")]
            public override Stream ReadItem(string id)
            {
                MemoryStream fileStream = null;
    
                using (IsolatedStorageFile iso = CreateIsolatedStorageFile())
                {
                    // A missing id makes the FileMode.Open call throw before any MemoryStream is
                    // created.
                    using (IsolatedStorageFileStream isolatedStream = new IsolatedStorageFileStream(id, FileMode.Open, FileAccess.Read, iso))
                    {
                        // The copy lives in memory, so it stays readable after the isolated file
                        // and store are disposed on leaving these blocks; the caller owns it.
                        fileStream = new MemoryStream();

                        // copy the stream to return it as a stream that is open
                        isolatedStream.CopyTo(fileStream);
                        // The copy leaves Position at the end, so it is rewound for the caller to
                        // read from the first byte.
                        fileStream.Position = 0;
                    }
                 }
                return fileStream;
            }

            /// <summary>
            /// Moves both the item and its metadata to destId, creating the parent directories of
            /// both destinations first.
            /// </summary>
            public override void RenameItem(string srcId, string destId)
            {
                using (IsolatedStorageFile iso = CreateIsolatedStorageFile())
                {
                    CreateDirectories(iso, destId);
                    CreateDirectories(iso, GetItemMetadataPath(destId));

                    string srcMetaDataPath = GetItemMetadataPath(srcId);
                    ProjectItemMetadata pim = GetItemMetadata(iso, srcMetaDataPath);
                    pim.ModificationDate = DateTime.Now.ToUniversalTime();
                    // The source metadata, or a fresh default if it is missing, is stamped with
                    // UTC now and written back at the source path. The rename thus counts as a
                    // modification, and a metadata file exists to move even when none did before.
                    SaveItemMetadata(iso, pim, srcMetaDataPath);
                    // Metadata is moved before the item; if the item move then fails, the metadata
                    // already sits at the destination path.
                    iso.MoveFile(srcMetaDataPath, GetItemMetadataPath(destId));
                    iso.MoveFile(srcId, destId);
                }
            }

            /// <summary>
            /// Creates only the parent directory of path. It splits on '/', '\' or '|', drops empty
            /// parts, removes the last part as the file name and joins the rest with '/'; e.g.
            /// "ProjWeb-m/sub/a.txt.xml" yields "ProjWeb-m/sub". A path with no non-empty part
            /// makes the last-index access throw ArgumentOutOfRangeException.
            /// </summary>
            private static void CreateDirectories(IsolatedStorageFile iso, string path)
            {
                // creates directory structure for subdir
                List<string> pathComponents = Regex.Split(path, "[/|\\\\]")
                                                   .Where(x => !string.IsNullOrEmpty(x))
                                                   .ToList();
                string item = pathComponents[pathComponents.Count - 1];
                pathComponents.RemoveAt(pathComponents.Count - 1);
                string dir = String.Join("/", pathComponents.ToArray());
                if (!iso.DirectoryExists(dir))
                {
                    iso.CreateDirectory(dir);
                }
            }

            /// <summary>
            /// Only prepares the parent directories of the item and its metadata; nothing is
            /// written until SaveAsync is called on the returned object.
            /// </summary>
            public override IProjectItemSaveable BeginSaveItem(string id, object userState)
            {
                using (IsolatedStorageFile iso = CreateIsolatedStorageFile())
                {
                    CreateDirectories(iso, id);
                    CreateDirectories(iso, GetItemMetadataPath(id));
                }

                // The method group is passed as a factory, so each save opens its own store rather
                // than reusing this disposed one. The saveable gets both the full storage path and
                // the project-relative ItemId.
                return new ProjectItemSaveableImpl(id, StripProjectID(id), CreateIsolatedStorageFile, GetItemMetadataPath(id), userState);
            }

            public override long GetTotalQuotaBytes()
            {
                long quota = 0;
                using (IsolatedStorageFile iso = CreateIsolatedStorageFile())
                {
                    quota = iso.Quota;
                }
                return quota;

            }

            public override long GetAvailableQuotaBytes()
            {
                long availableSpace = 0;
                using (IsolatedStorageFile iso = CreateIsolatedStorageFile())
                {
                    availableSpace = iso.AvailableFreeSpace;
                }
                return availableSpace;
            }

            /// <summary>
            /// bytes goes to IncreaseQuotaTo, so it is the requested new total quota, not an amount
            /// to add.
            /// </summary>
            public override void IncreaseQuota(long bytes)
            {
                using (IsolatedStorageFile iso = CreateIsolatedStorageFile())
                {
                    iso.IncreaseQuotaTo(bytes);
                }
            }

            /// <summary>
            /// Maps an item path to its metadata path. ".xml" is appended, the path is split on
            /// '/', '\' or '|' with empty parts dropped, and "-m" is added to the first segment;
            /// e.g. "ProjWeb\sub\a.txt" becomes "ProjWeb-m/sub/a.txt.xml". Separators always come
            /// out as '/'.
            /// </summary>
            private static string GetItemMetadataPath(string id)
            {
                id += ".xml";
                List<string> pathComponents = Regex.Split(id, "[/|\\\\]")
                                                   .Where(x => !string.IsNullOrEmpty(x))
                                                   .ToList();
                pathComponents[0] = pathComponents[0] + MetadataExtension;
                return string.Join("/", pathComponents.ToArray());
            }

            /// <summary>
            /// A missing file gives a default with an empty Id and UTC now as ModificationDate, so
            /// callers can stamp and save it to create the file.
            /// </summary>
            public static ProjectItemMetadata GetItemMetadata(IsolatedStorageFile isolatedStorage, string itemXmlPath)
            {
                if (isolatedStorage.FileExists(itemXmlPath))
                {
                    using (IsolatedStorageFileStream file = new IsolatedStorageFileStream(itemXmlPath, FileMode.Open, FileAccess.Read, isolatedStorage))
                    {
                        XmlSerializer serializer = new XmlSerializer(typeof(ProjectItemMetadataXml));
                        ProjectItemMetadataXml xml = serializer.Deserialize(file) as ProjectItemMetadataXml;
                        return ProjectItemMetadata.FromProjectItemMetadataXml(xml);
                    }
                }

                return new ProjectItemMetadata(string.Empty, DateTime.Now.ToUniversalTime());
            }

            /// <summary>
            /// FileMode.Create overwrites any existing metadata file; the store is supplied by the
            /// caller and not disposed here.
            /// </summary>
            public static void SaveItemMetadata(IsolatedStorageFile isolatedStorage, ProjectItemMetadata itemMetadata, string itemXmlPath)
            {
                using (IsolatedStorageFileStream file = new IsolatedStorageFileStream(itemXmlPath, FileMode.Create, isolatedStorage))
                {
                    ProjectItemMetadataXml xml = ProjectItemMetadataXml.FromProjectItemMetadata(itemMetadata);
                    XmlSerializer serializer = new XmlSerializer(typeof(ProjectItemMetadataXml));
                    serializer.Serialize(file, xml);
                }
            }

            /// <summary>
            /// Buffers an item's content in memory until SaveAsync, holding a store factory, the
            /// full storage path, the project-relative ItemId and the metadata path.
            /// </summary>
            private class ProjectItemSaveableImpl : SaveableBase, IProjectItemSaveable
            {
                private MemoryStream _stream;
                private Func<IsolatedStorageFile> _isolatedStorageFunc;
                private string _itemMetaDataPath;
                private string _id;
                private string _fullId;
                private object _userState;

                public ProjectItemSaveableImpl(string fullId, string id, Func<IsolatedStorageFile> isoStorageFunc, string itemMetaDataPath, object userState)
                    : base()
                {
                    _fullId = fullId;
                    _id = id;
                    _stream = new MemoryStream();
                    _isolatedStorageFunc = isoStorageFunc;
                    _itemMetaDataPath = itemMetaDataPath;
                    _userState = userState;
                }

                #region IProjectItemSaveable Members

                public string ItemId
                {
                    get 
	                {
                         return _id;
                    }
                }

                #endregion

                #region ISaveable Members

                public override Stream Stream
                {
                    get { return _stream; }
                }

                public override object UserState
                {
                    get { return _userState; }
                }

                /// <summary>
                /// Runs the save synchronously on the calling thread. IsolatedStorageException and
                /// IOException are captured into the args instead of thrown; other exceptions
                /// propagate and skip both notifications.
                /// </summary>
                public override void SaveAsync(Action<SaveItemCompletedEventArgs> callback)
                {
                    Exception error = null;
                    try
                    {
                        Save();
                    }
                    catch (IsolatedStorageException e)
                    {
                        error = e;
                    }
                    catch (IOException e)
                    {
                        error = e;
                    }
                    // The same args instance goes first to the callback and then to SaveCompleted
                    // subscribers; either may be absent.
                    SaveItemCompletedEventArgs args = new SaveItemCompletedEventArgs(error, false, this.UserState);
                    if (callback != null)
                    {
                        callback(args);
                    }
                    if (SaveCompleted != null)
                    {
                        SaveCompleted(this, args);
                    }
                }

                /// <summary>
                /// Overwrites the item file with the whole buffer, since MemoryStream.WriteTo
                /// ignores Position. It then updates only the metadata ModificationDate, creating
                /// the metadata file with defaults if it is missing.
                /// </summary>
                private void Save()
                {

                    using (IsolatedStorageFile iso = _isolatedStorageFunc.Invoke())
                    {
                        using (IsolatedStorageFileStream file = new IsolatedStorageFileStream(_fullId, FileMode.Create, iso))
                        {
                            _stream.WriteTo(file);
                            file.Flush();
                        }

                        {

                            ProjectItemMetadata pim = GetItemMetadata(iso, _itemMetaDataPath);
                            pim.ModificationDate = DateTime.Now.ToUniversalTime();
                            SaveItemMetadata(iso, pim, _itemMetaDataPath);

                        }
                    }
                }

                /// <summary>
                /// An event that clients can use to be notified when a save has completed.
                /// </summary>
                public event EventHandler<SaveItemCompletedEventArgs> SaveCompleted;

                #endregion

                #region IDisposable Members

                [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1816:CallGCSuppressFinalizeCorrectly", Justification = "The base class calls the GC.SuppressFinalize")]
                public override void Dispose()
                {
                    // After this the buffered content is gone, so SaveAsync must run before
                    // disposal; base.Dispose also suppresses finalization.
                    _stream.Dispose();
                    base.Dispose();
                }

                #endregion
            }
        }
    }
}

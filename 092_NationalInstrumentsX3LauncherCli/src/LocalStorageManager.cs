using System;
using System.Linq;
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Storage;
using NationalInstruments.X3.ClientInterfaces;
using System.IO;
using NationalInstruments.Core.Restricted;
using NationalInstruments.X3.Base;
using System.Windows.Threading;
using NationalInstruments.X3.Shared;


namespace NationalInstruments.X3.LauncherClient
{
    [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT001:AllTypesAreInNationalInstrumentsNamespace", Justification = "TODO")]
    public class LocalStorageManager : StorageManager
    {
        [Import]
        public IClient Client
        {
            get;
            set;
        }

        public override StoragePathValidationResult ValidateStoragePath(string storagePath)
        {
            // A null or empty path, or one holding any character from Path.GetInvalidPathChars, is
            // rejected; nothing else is checked here.
            if (string.IsNullOrEmpty(storagePath) || storagePath.IndexOfAny(Path.GetInvalidPathChars()) > -1)
                return StoragePathValidationResult.InvalidPath;

            return StoragePathValidationResult.NoError;
        }

        public override void InitializeStorage(Dispatcher dispatcher, Action<Exception> initializeComplete)
        {
            // With a dispatcher the callback is queued rather than run inline, so the caller never
            // sees it complete before this call returns.
            if(dispatcher != null)
                dispatcher.BeginInvoke(initializeComplete, (Exception)null);
            else 
                initializeComplete(null);
        }

        public override void HandleError(string caption, Exception error)
        {
        }



        /// <summary>
        /// Turns an absolute path into one relative to the open project's directory, falling back
        /// to the file name alone or to the full path.
        /// </summary>
        public override string CreateRelativeStoragePath(string fullStoragePath)
        {
            if (String.IsNullOrEmpty(fullStoragePath))
                return string.Empty;

            var projectDirectory = string.Empty;

            if (this.Project != null && !string.IsNullOrEmpty(this.Project.StoragePath))
                projectDirectory = Path.GetDirectoryName(this.Project.StoragePath);         // only want the directory of the currently-open project

            char[] delims = { Path.DirectorySeparatorChar };
            var fileName = Path.GetFileName(fullStoragePath);
            var fileDirectory = Path.GetDirectoryName(fullStoragePath);

            // Both paths are split on the separator so their leading directories can be compared
            // one segment at a time.
            string[] projectPath = projectDirectory.Split(delims);            
            string[] filePath = fileDirectory.Split(delims);

            // if there is no project, we'll just save the file name
            if (String.IsNullOrEmpty(projectDirectory))
                return fileName;                        

            // If the file's directory is not rooted, we'll save the link with the full path
            if (!Path.IsPathRooted(fileDirectory))
                return fullStoragePath;     // just save this link with the full path


            // calculate how many overlapping directories exist between the project and the file.
            // if none, the link gets the file's full path.
            int linkDepth = 0;
            
            // Counts leading segments the two directories share, ignoring case; project C:\a\b and
            // file C:\a\c\f.txt share "C:" and "a", so linkDepth is 2.
            for (linkDepth = 0; linkDepth < projectPath.GetLength(0) && linkDepth < filePath.GetLength(0); linkDepth++)
            {
                if (String.Compare(projectPath[linkDepth], filePath[linkDepth], StringComparison.OrdinalIgnoreCase) != 0)
                    break;
            }

            // file is in an unrelated directory from the project we should save the full path to the file
            if (linkDepth == 0)
                return fullStoragePath;
            
            // In this case, the file is in the project's directory.  We return just the file name.
            if (linkDepth == filePath.GetLength(0) && linkDepth == projectPath.GetLength(0))
                return fileName;

            // calculate the path between the project and the link
            string relativePath = string.Empty;

            // for each project directory past the point of overlap, add a ..\ to the
            // relative path
            for (int i = linkDepth; i < projectPath.GetLength(0); ++i)
            {
                // One ".." for each project directory below the shared part; for the example above
                // this adds one, from "b".
                relativePath = Path.Combine(relativePath, "..");
            }

            // for every subdirectory of the link that is not in the project, add to the
            // relative path
            for (int i = linkDepth; i < filePath.GetLength(0); ++i)
            {
                // Then the file's own directories below the shared part, so the example ends as
                // ..\c\f.txt.
                relativePath = Path.Combine(relativePath, filePath[i]);
            }

            // add the file name at the end to get the complete relative link.
            relativePath = Path.Combine(relativePath, fileName);

            return relativePath;
        }

        public override string ResolveLocation(string fullStoragePath, string relativePath)
        {
            // The relative path is ignored; the stored full path is always the answer.
            return fullStoragePath;
        }

        /// <summary>
        /// Relative paths resolve against the open project's directory, or against MyDocuments when
        /// no project has a storage path; rooted paths pass through unchanged.
        /// </summary>
        public override string MakeFullStoragePath(string storagePath)
        {
            if (String.IsNullOrEmpty(storagePath))
                return String.Empty;

            //if the path already starts with a drive, return the storagePath
            if (Path.IsPathRooted(storagePath))
                return storagePath;

            // If currently-open project is empty, just return full path to MyDocuments directory.
            if(this.Project == null || string.IsNullOrEmpty(Project.StoragePath))
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), storagePath);

            return Path.Combine(Path.GetDirectoryName(this.Project.StoragePath), storagePath);         
        }

        public override bool SupportsFileBrowsing
        {
            get { return true; }
        }

        public override void PromptForStorageName(PromptForStorageNameOptions options, Dispatcher dispatcher, PromptForStorageNameComplete promptComplete)
        {
            X3Log.DebugLog.Assert(false, " Unexpected call to LocalStorageManager.PromptForStorageName");
        }

        private Stream OpenReadStream(string filePath)
        {
            // Client resolves the name before the existence check, so the check and the open use
            // the same path.
            var absolutePath = Client.AbsolutizePath(filePath);
            if(System.IO.File.Exists(absolutePath))
            {
                // FileShare.Read lets other readers open the file while this stream is held, but
                // blocks writers.
                FileStream fs = new FileStream(absolutePath, FileMode.Open, FileAccess.Read, FileShare.Read);
                return fs;
            }
            // A missing file yields a null stream, not an error; callers of InternalOpenReadStream
            // get (null, null) for it.
            return null;
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Exception is passed to caller through parameter")]
        protected override void InternalOpenReadStream(string name, OpenStreamComplete openComplete)
        {
            // Any failure while opening goes to the callback, not to the caller, so openComplete
            // is called exactly once either way.
            try
            {
                var stream = OpenReadStream(name);
                openComplete(stream, null);
            }
            catch (Exception ex)
            {
                openComplete(null, ex);
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        private Stream OpenWriteStream(string filePath)
        {
            // create the directory if it doesn't exist
            string directoryPath = Path.GetDirectoryName(filePath);
            // A bare file name has no directory part, so nothing is created for it.
            if (!String.IsNullOrEmpty(directoryPath))
                Directory.CreateDirectory(directoryPath);

            PlatformDirectory.SetCurrentDirectory(directoryPath);

            // FileMode.Create truncates an existing file, so the old contents are lost as soon as
            // saving begins.
            Stream stream = new FileStream(filePath, FileMode.Create);
            return stream;
        }

        /// <summary>
        /// Note: SM8 required that lock was taken on disk.  For now, we can ignore since it's just a sample implementation
        /// of SourceModel.
        /// </summary>
        public override Stream BeginSave(Element forWho, string name)
        {
            try
            {
                // A denied write returns null instead of throwing; EndSave treats a null stream as
                // a failed save.
                var stream = OpenWriteStream(Client.AbsolutizePath(name));
                return stream;
            }
            catch (UnauthorizedAccessException)
            {
                return null;
            }
        }

        public override void EndSave(Stream saveStream, Dispatcher dispatcher, SaveComplete saveComplete, SaveComplete commitComplete)
        {
            // Disposing the stream flushes it to disk before success is reported.
            if (saveStream != null)
                saveStream.Dispose();

            // Success here means only that BeginSave produced a stream; write errors before this
            // point are not seen.
            bool success = (saveStream != null);
            

            if (saveComplete != null)
            {
                // Both callbacks receive the same success value, in the order save then commit.
                if (dispatcher != null)
                    dispatcher.BeginInvoke(saveComplete, success, null);
                else
                    saveComplete(success, null);
            }
            if (commitComplete != null)
            {
                if (dispatcher != null)
                    dispatcher.BeginInvoke(commitComplete, success, null);
                else
                    commitComplete(success, null);
            }
        }    

        /// <summary>
        /// Success needs both no exception and no cancellation; the error object itself is not
        /// passed on.
        /// </summary>
        private static void CallSaveComplete(Dispatcher dispatcher, SaveComplete saveComplete, Exception e, bool cancelled)
        {
            bool success = (e == null && cancelled == false);
            if (saveComplete != null)
            {
                if (dispatcher != null)
                    dispatcher.BeginInvoke(saveComplete, success, null);
                else
                    saveComplete(success, null);
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Any error is an error")]
        public override void DeleteProjectItem(Envoy item, Dispatcher dispatcher, SaveComplete deleteComplete)
        {
            try
            {
                // Only SourceFileReference items are deleted; for any other envoy deleteComplete
                // is never called.
                SourceFileReference sourceFile = item as SourceFileReference;
                if(sourceFile != null)
                {
                    var absoluteFileRef = Client.AbsolutizePath(sourceFile.FullStoragePath);
                    // File.Delete does not throw when the file is already gone, so that case is
                    // reported as success.
                    File.Delete(absoluteFileRef);

                    CallSaveComplete(dispatcher, deleteComplete, null, false);
                }
            }
            catch (Exception ex)
            {               
                CallSaveComplete(dispatcher, deleteComplete, ex, false);
            }
        }

        public override bool CanSeeLocation(IStorageManager storageManager, string storagePath)
        {
            return true;    // for our needs, everything is VISIBLE
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "TODO")]
        public string GetCurrentDirectory()
        {
            // Always MyDocuments; the process's working directory is not consulted.
            string currentDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);

            return currentDirectory;
        }



        public override string GetDirectory(string path)
        {
            // CanSeeLocation always returns true here, so the empty-string branch is never
            // reached.
            if (this.CanSeeLocation(this, path) == true)
                return Path.GetDirectoryName(path);
            else
                return string.Empty;
        }

        public override string GetFileName(string storagePath)
        {
            return Path.GetFileName(storagePath);
        }

        public override bool FileExists(string fileName, string relativePathRoot)
        {
            X3Log.DebugLog.Assert(false, " FileExists. What should happen here?");

            // Relative names resolve against relativePathRoot when given, otherwise against
            // MyDocuments.
            if (!Path.IsPathRooted(fileName))
            {
                if (!string.IsNullOrEmpty(relativePathRoot))
                    fileName = Path.Combine(relativePathRoot, fileName);
                else
                    fileName = Path.Combine(this.GetCurrentDirectory(), fileName);
            }

            return File.Exists(fileName);
        }

    }
}

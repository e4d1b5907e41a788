/*
 * Keeps a system diagram project's images in a ProjectMedia folder under the project root, or
 * under a per-project temporary root while the project has no root directory. Images come in
 * either as encoded data, saved as interlaced PNG, or as existing files, copied under unique names
 * from IImageUsageRegister, and each stored path is registered relative to the root. On save, a
 * newly created project gets its temporary images moved into the real folder and the temporary
 * root deleted. On close, unpersisted images are deleted. Loading decodes on a low-priority
 * background activity and decodes again smaller when an image exceeds 3840 by 2160 pixels.
 * Merge-script helpers swap relative paths for absolute ones and map them back on paste.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Restricted.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    internal class ImagePersistenceManager
    {
        /// <summary>
        /// Path to ProjectMedia folder. Data with the same version needs to be backwards compatible
        /// with this media folder name. If a change to the media folder name is needed, data with the new
        /// media folder name will need a converter to the previous version.
        /// </summary>
        public const string ProjectMediaFolderName = "ProjectMedia";

        /// <summary>
        /// The constants below are compile-time values, so declaring them after this field does not
        /// affect its initialization.
        /// </summary>
        public static readonly Size MaxAllowedImageSize = new Size(MaxAllowedImageWidth, MaxAllowedImageHeight);

        /// <summary>
        /// Static and shared by every project, keyed by project Guid. CreateTemporaryProjectPath
        /// adds entries and TryRemoveTemporaryProjectRootDirectory removes them once the directory
        /// is deleted.
        /// </summary>
        private static readonly Dictionary<Guid, string> _tempProjectRootDirectories = new Dictionary<Guid, string>();
        private const double MaxAllowedImageWidth = 3840.0;
        private const double MaxAllowedImageHeight = 2160.0;

        public static string RetrieveProjectMediaFolderAbsolutePath(Project project)
        {
            // The root is the project's real root directory, its temporary root, or an empty
            // string when neither is known.
            var projectRootDirectory = GetAvailableProjectRootDirectory(project);
            return project.StorageManager.Combine(projectRootDirectory, ProjectMediaFolderName);
        }

        /// <summary>
        /// Attempts to create the ProjectMedia folder if it doesn't exist.
        /// </summary>
        /// <param name="project"> Currently active project. </param>
        /// <param name="mediaFolder"> Full path to the ProjectMedia folder. </param>
        /// <returns> True if successful or if the folder already exists; otherwise returns false. </returns>
        public static bool TryCreateImageMediaFolder(Project project, out string mediaFolder)
        {
            // An unsaved project gets a temporary root first, so the media folder path computed
            // next points inside it rather than combining an empty root.
            if (project.RootDirectoryPath == null)
            {
                CreateTemporaryProjectPath(project);
            }

            mediaFolder = RetrieveProjectMediaFolderAbsolutePath(project);

            // With no storage manager there is nothing to create, and that case is reported as
            // success, just like a folder that already exists.
            if (project.StorageManager == null || project.StorageManager.DirectoryExists(mediaFolder))
            {
                return true;
            }
            
            IActiveTransaction tx = null;

            // A transaction is opened only when the manager asks for one; otherwise tx stays null,
            // using(null) is a no-op and the Commit below is skipped.
            if (project.TransactionManager.ShouldBeginTransaction() == BeginTransactionState.BeginTransaction)
            {
                tx = project.TransactionManager.BeginTransaction(
                    "Create the ProjectMedia folder", TransactionPurpose.Change);
            }

            using (tx)
            {
                try
                {
                    project.StorageManager.CreateDirectory(mediaFolder);
                }
                catch (Exception ex) when (ex.ShouldExceptionBeCaught())
                {
                    // Returning here disposes the transaction without committing it.
                    return false;
                }

                tx?.Commit();
                return true;
            }
        }

        /// <summary>
        /// Checks whether an image is persisted to disk, and persists it to the project Media folder if it isn't there.
        /// </summary>
        /// <param name="imagePath"> Full path of the image to check. </param>
        /// <param name="imageData"> Data of the image. </param>
        /// <param name="imageUsageRegister"> Mechanism that handles image path generation. </param>
        /// <param name="project"> Currently active project. </param>
        /// <returns> Path to the image in the Project's media folder. </returns>
        public static string EnsureImageIsSavedToProjectImageDirectory(
            string imagePath,
            ImageSource imageData,
            IImageUsageRegister imageUsageRegister,
            Project project)
        {
            string destinationImagePath;

            // With no path, the image exists only as data and is encoded into a new file whose
            // unique name is derived from "Image.png".
            if (string.IsNullOrEmpty(imagePath))
            {
                var uniqueName = imageUsageRegister.MakeUniqueFilenameForImage("Image.png".NotLocalized());
                destinationImagePath = CreateImageFromData(imageData, uniqueName, project);
            }
            else if (project.StorageManager.CreateRelativeStoragePath(imagePath) == imagePath
                && imageData != null)
            {
                var fileName = project.StorageManager.GetFileName(imagePath);
                var uniqueName = imageUsageRegister.MakeUniqueFilenameForImage(fileName);
                destinationImagePath = CreateImageFromData(imageData, uniqueName, project);
            }
            else
            {
                var mediaFolder = RetrieveProjectMediaFolderAbsolutePath(project);
                // The image counts as already in the project only when its directory equals the
                // media folder, compared case-insensitively with the current culture.
                var imageInProject = !string.IsNullOrEmpty(mediaFolder) &&
                                     mediaFolder.Equals(project.StorageManager.GetDirectory(imagePath),
                                         StringComparison.CurrentCultureIgnoreCase);
                var currentFilenameOfImage = project.StorageManager.GetFileName(imagePath);
                if (!imageInProject)
                {
                    var uniqueName = imageUsageRegister.MakeUniqueFilenameForImage(currentFilenameOfImage);
                    destinationImagePath = CopyExistingImage(imagePath, uniqueName, project);
                }
                else
                {
                    // An image already in the media folder is not copied; its relative path is
                    // rebuilt as ProjectMedia plus the file name, for example
                    // ProjectMedia\logo.png.
                    destinationImagePath =
                        LongPath.Combine(ProjectMediaFolderName, currentFilenameOfImage);
                }
            }

            // The create and copy helpers return null on failure, so a failed save is never
            // registered with the usage register.
            if (!string.IsNullOrEmpty(destinationImagePath))
            {
                imageUsageRegister.RegisterImagePath(project, destinationImagePath);
            }

            return destinationImagePath;
        }

        /// <summary>
        /// <param name="imagePath"> Full path of existing image. </param>
        /// <param name="destinationImageFilename"> Desired image file name to be output. </param>
        /// <param name="project"> Currently active project. </param>
        /// <returns> Relative path to the newly saved image file from the project directory. </returns>
        /// </summary>
        public static string CopyExistingImage(string imagePath, string destinationImageFilename, Project project)
        {
            // The file is written under the unique name given, inside the media folder of the real
            // or temporary root.
            var mediaFolder = RetrieveProjectMediaFolderAbsolutePath(project);
            if (mediaFolder != null)
            {
                var storageManager = project.StorageManager;
                var fullImagePath = storageManager.Combine(mediaFolder, destinationImageFilename);

                // CopyFile signals success with an empty message, and only then is the relative
                // path returned; any error message turns into a null result.
                if (string.IsNullOrEmpty(CopyFile(imagePath, fullImagePath, storageManager)))
                {
                    return storageManager.CreateRelativeStoragePath(fullImagePath,
                        GetAvailableProjectRootDirectory(project));
                }
            }

            return null;
        }

        /// <summary>
        /// Mirrors CopyExistingImage, but encodes the image data instead of copying a file; it
        /// returns the root-relative path on success and null on any error.
        /// </summary>
        private static string CreateImageFromData(ImageSource imageData, string newImageFilename, Project project)
        {
            var mediaFolder = RetrieveProjectMediaFolderAbsolutePath(project);
            if (mediaFolder != null)
            {
                var storageManager = project.StorageManager;
                var fullImagePath = storageManager.Combine(mediaFolder, newImageFilename);

                if (string.IsNullOrEmpty(CreateImageAtPath(imageData, fullImagePath, storageManager)))
                {
                    return storageManager.CreateRelativeStoragePath(fullImagePath,
                        GetAvailableProjectRootDirectory(project));
                }
            }

            return null;
        }

        /// <summary>
        /// Given an <c> ImageSource </c> object and a path, encodes the image data and saves it at the specified path.
        /// </summary>
        /// <param name="imageSource"> The image data source. </param>
        /// <param name="imagePath"> Filesystem path string that represents where the image should be saved. </param>
        /// <param name="storageManager"> Storage manager of the project. </param>
        /// <returns> string.Empty if successful, an error message otherwise. </returns>
        private static string CreateImageAtPath(ImageSource imageSource, string imagePath,
            IStorageManager storageManager)
        {
            var errorMessage = string.Empty;
            try
            {
                // The path is validated before anything is written, and only NoError opens a save
                // stream. Any validation result other than the four handled here leaves the
                // message empty.
                var validity = storageManager.ValidateStoragePath(imagePath);
                switch (validity)
                {
                    case StoragePathValidationResult.NoError:
                        {
                            var image = storageManager.BeginSave(null, imagePath);
                            try
                            {
                                // Frames are always encoded as interlaced PNG, whatever the file
                                // name's extension says.
                                var enc = new PngBitmapEncoder { Interlace = PngInterlaceOption.On };
                                if (imageSource != null)
                                {
                                    // The cast throws InvalidCastException for an ImageSource that is
                                    // not a BitmapSource, such as a DrawingImage. That exception is
                                    // reported as an error message below.
                                    enc.Frames.Add(BitmapFrame.Create((BitmapSource) imageSource));
                                    enc.Save(image);
                                }
                                else
                                {
                                    // A null source still goes through the finally block below, so
                                    // EndSave is called for the stream that BeginSave opened.
                                    errorMessage = "Image source is null".NotLocalized();
                                }
                            }
                            finally
                            {
                                // EndSave runs in finally, so the save stream is completed even
                                // when encoding throws.
                                storageManager.EndSave(image, PlatformDispatcher.EmptyDispatcher, null, null);
                            }
                        }
                        break;

                    case StoragePathValidationResult.PathTooLong:
                        errorMessage = "The path made by combining the given file location and image name is too long".NotLocalized();
                        break;

                    case StoragePathValidationResult.InvalidPath:
                        errorMessage = "File path is invalid".NotLocalized();
                        break;

                    case StoragePathValidationResult.InvalidStorageLocation:
                        errorMessage = "Given file location is invalid".NotLocalized();
                        break;
                }
            }
            catch (NullReferenceException ex)
            {
                // Only the five exception types caught here become messages; any other exception,
                // such as an IOException while encoding, propagates to the caller.
                errorMessage = ex.Message;
            }
            catch (NotSupportedException ex)
            {
                errorMessage = ex.Message;
            }
            catch (InvalidOperationException ex)
            {
                errorMessage = ex.Message;
            }
            catch (ArgumentException ex)
            {
                errorMessage = ex.Message;
            }
            catch (InvalidCastException ex)
            {
                errorMessage = ex.Message;
            }

            return errorMessage;
        }

        /// <summary>
        /// Follows the same validate, BeginSave and EndSave pattern as CreateImageAtPath, but
        /// streams the source file's bytes unchanged. The result is an empty string on success or
        /// an error message otherwise.
        /// </summary>
        private static string CopyFile(string sourcePath, string destinationPath, IStorageManager storageManager)
        {
            var errorMessage = string.Empty;
            try
            {
                var validity = storageManager.ValidateStoragePath(destinationPath);
                switch (validity)
                {
                    case StoragePathValidationResult.NoError:
                        // The source is opened before the destination save begins, so a missing or
                        // unreadable source throws an IOException before any save stream exists.
                        using (var sourceStream = LongPathFile.OpenRead(sourcePath))
                        {
                            var saveStream = storageManager.BeginSave(null, destinationPath);
                            try
                            {
                                sourceStream.CopyTo(saveStream);
                            }
                            finally
                            {
                                // EndSave runs even if CopyTo throws, so the save stream is not
                                // left open. The IOException is reported as a message.
                                storageManager.EndSave(saveStream, PlatformDispatcher.EmptyDispatcher, null, null);
                            }
                        }

                        break;

                    case StoragePathValidationResult.PathTooLong:
                        errorMessage = "The path made by combining the given file location and image name is too long";
                        break;

                    case StoragePathValidationResult.InvalidPath:
                        errorMessage = "File path is invalid";
                        break;

                    case StoragePathValidationResult.InvalidStorageLocation:
                        errorMessage = "Given file location is invalid";
                        break;
                }
            }
            catch (IOException ex)
            {
                errorMessage = ex.Message;
            }
            catch (NullReferenceException ex)
            {
                errorMessage = ex.Message;
            }
            catch (NotSupportedException ex)
            {
                errorMessage = ex.Message;
            }
            catch (InvalidOperationException ex)
            {
                errorMessage = ex.Message;
            }
            catch (ArgumentException ex)
            {
                errorMessage = ex.Message;
            }

            return errorMessage;
        }

        /// <summary>
        /// Decodes in two passes. The first decodes at the image's own size so its pixel dimensions
        /// are known, and only an oversized image is decoded a second time at a pinned size that
        /// fits within 3840 by 2160. A null first result is returned as is.
        /// </summary>
        public static async Task<BitmapImage> LoadImageOnBackgroundThreadAsync(string imagePath, ISystemModelContent systemModelContent)
        {
            var nodeImage = await LoadImageOnBackgroundThreadWithoutDecodeSizeAsync(imagePath, systemModelContent);
            if (nodeImage == null || !DecodedSizeExceedsMaxAllowedImageSize(nodeImage))
            {
                return nodeImage;
            }

            var pinnedDecodeSize = PinDecodeSize(nodeImage);
            return await LoadImageOnBackgroundThreadWithDecodeSizeAsync(imagePath, systemModelContent, pinnedDecodeSize);
        }

        private static async Task<BitmapImage> LoadImageOnBackgroundThreadWithoutDecodeSizeAsync(string imagePath, ISystemModelContent systemModelContent)
        {
            // Size.Empty is the decode size passed for the first pass.
            var nodeImage = await LoadImageOnBackgroundThreadWithDecodeSizeAsync(imagePath, systemModelContent, Size.Empty);
            return nodeImage;
        }

        private static async Task<BitmapImage> LoadImageOnBackgroundThreadWithDecodeSizeAsync(string imagePath, ISystemModelContent systemModelContent, Size decodeSize)
        {
            // The TaskCompletionSource carries the result out of the background activity, because
            // the value comes from inside the scheduled delegate rather than from
            // RunBackgroundActivityAsync.
            var completion = new TaskCompletionSource<BitmapImage>();

            // Content that is not rooted has no definition to reach the project through, so the
            // result is null without scheduling any work.
            if (!systemModelContent.IsRooted())
            {
                completion.SetResult(null);
                return await completion.Task;
            }

            var project = GetCurrentProject(systemModelContent);

            var projectRootDirectory = GetAvailableProjectRootDirectory(project);
            // imagePath is expected to be relative to the root, for example ProjectMedia\logo.png,
            // and is resolved against the real or temporary root.
            var fullPath = project.StorageManager.Combine(projectRootDirectory, imagePath);

            var scheduledActivityManager = project.Host.GetSharedExportedValue<IScheduledActivityManager>();
            var storageManager = project.StorageManager;
            // Runs at the lowest priority with no cancellation from the caller; the delegate gets
            // its own token from the activity manager.
            await scheduledActivityManager.RunBackgroundActivityAsync(
                AsyncTaskPriorityToken.LowestPriority,
                CancellationToken.None,
                "Loading image in the background",
                async cancellationToken =>
                {
                    try
                    {
                        var loadedImage = await LoadImageFromPathAsync(fullPath, cancellationToken, storageManager, decodeSize);
                        completion.SetResult(loadedImage);
                    }
                    catch (NotSupportedException)
                    {
                        // An image the decoder cannot read yields null instead of an exception.
                        completion.SetResult(null);
                    }
                });

            return await completion.Task;
        }

        private static async Task<BitmapImage> LoadImageFromPathAsync(string imagePath, CancellationToken cancellationToken, IStorageManager storageManager, Size decodeSize)
        {
            using (var stream = await storageManager.OpenReadStreamAsync(
                imagePath, AsyncTaskPriority.LowestPriority, cancellationToken))
            {
                // The stream is disposed when this returns, so the bitmap must be fully created
                // from it inside this call.
                return ImageCreationUtilities.CreateAndInitializeBitmapImage(stream, decodeSize);
            }
        }

        /// <summary>
        /// The image exceeds the limit when either dimension is over its maximum. For example, 4000
        /// by 1000 pixels exceeds it through its width, while exactly 3840 by 2160 does not.
        /// </summary>
        private static bool DecodedSizeExceedsMaxAllowedImageSize(BitmapImage nodeImage)
        {
            var nodeImageWidth = nodeImage.PixelWidth;
            var nodeImageHeight = nodeImage.PixelHeight;

            var hasValidWidth = nodeImageWidth != 0 && nodeImageWidth > MaxAllowedImageWidth;
            var hasValidHeight = nodeImageHeight != 0 && nodeImageHeight > MaxAllowedImageHeight;

            return hasValidWidth || hasValidHeight;
        }

        private static Size PinDecodeSize(BitmapImage nodeImage)
        {
            // Uses the smaller of the two scale factors so that both dimensions fit and the aspect
            // ratio is kept. For example, 7680 by 2160 gives min(0.5, 1) = 0.5, which makes 3840
            // by 1080, and 5000 by 5000 gives min(0.768, 0.432) = 0.432, which makes 2160 by 2160.
            var maxAllowedScaleFactor =
                Math.Min(MaxAllowedImageWidth / nodeImage.PixelWidth, MaxAllowedImageHeight / nodeImage.PixelHeight);

            return new Size(nodeImage.PixelWidth * maxAllowedScaleFactor, nodeImage.PixelHeight * maxAllowedScaleFactor);
        }

        public static Project GetCurrentProject(ISystemModelContent systemModelContent)
        {
            // Returns null when the content has no SystemDiagramDefinition ancestor.
            return systemModelContent.GetFirstAncestorOfType<SystemDiagramDefinition>()
                ?.ReferencingEnvoy.Project;
        }

        /// <summary>
        /// Resolves an image path property after a merge script is applied. The return value is a
        /// path the element can use in this project, or an empty string when no usable image is
        /// found.
        /// </summary>
        public static string FixMergeScriptImagePath(Element element,
            DynamicPropertySymbol<string> imagePathSymbol)
        {
            if (!(element is ISystemDiagramContent systemDiagramContent))
            {
                return string.Empty;
            }

            var systemModelContent = systemDiagramContent.SystemModelContent;
            if (!systemModelContent.TryGetValue(imagePathSymbol, out string imagePath))
            {
                return string.Empty;
            }

            // An empty path is returned unchanged, and that value is itself empty.
            if (string.IsNullOrEmpty(imagePath))
            {
                return imagePath;
            }

            var project = GetCurrentProject(systemModelContent);
            var storageManager = project.StorageManager;
            // A path that does not point to an existing image is retried as the same file name
            // inside the current project's media folder before the method gives up.
            if (!ImageExistsOnDisk(imagePath, storageManager))
            {
                var newImagePath = GetCurrentFullImagePath(imagePath, project);
                if (!ImageExistsOnDisk(newImagePath, storageManager))
                {
                    return string.Empty;
                }

                imagePath = newImagePath;
            }

            // In a project that is not newly created, a path that CreateRelativeStoragePath leaves
            // unchanged is kept as is.
            if (!project.NewlyCreated &&
                project.StorageManager.CreateRelativeStoragePath(imagePath) == imagePath)
            {
                return imagePath;
            }

            var fileName = project.StorageManager.GetFileName(imagePath);
            var directory = project.StorageManager.GetDirectory(imagePath)
                            ?? string.Empty;
            var mediaFolder = RetrieveProjectMediaFolderAbsolutePath(project);
            var imageUsageRegister = element.Host.GetSharedExportedValue<IImageUsageRegister>();
            if (imageUsageRegister == null)
            {
                return string.Empty;
            }

            // An existing file outside the media folder, such as the absolute path that
            // AddFullImagePathToMergeScript put in, is copied in under a unique name, and the
            // copy's relative path, or null if the copy fails, is returned.
            if (!directory.Equals(mediaFolder, StringComparison.OrdinalIgnoreCase) &&
                project.StorageManager.FileExists(imagePath, string.Empty))
            {
                var uniqueName = imageUsageRegister.MakeUniqueFilenameForImage(fileName);
                return CopyExistingImage(imagePath, uniqueName, project);
            }

            var relativePath = project.StorageManager.CreateRelativeStoragePath(imagePath,
                GetAvailableProjectRootDirectory(project));
            // A file already in the media folder is accepted only if the usage register knows its
            // relative path, compared ordinally and case-insensitively; otherwise the error is
            // logged and an empty string is returned.
            if (imageUsageRegister.KnownImagePaths.Any(path => 
                string.Equals(path, relativePath, StringComparison.OrdinalIgnoreCase)))
            {
                return relativePath;
            }

            Log.ReportErrorInternal(2190200084U,
                "Image source could not be retrieved. " +
                "This issue can result from a cut-paste operation between different projects. " +
                "Try to copy the image instead.");
            return string.Empty;
        }

        /// <summary>
        /// Keeps only the file name of the original path and places it in the current project's
        /// media folder, for example C:\Other\ProjectMedia\a.png becomes
        /// &lt;root&gt;\ProjectMedia\a.png.
        /// </summary>
        private static string GetCurrentFullImagePath(string originalImagePath, Project currentProject)
        {
            var newMediaFolder = RetrieveProjectMediaFolderAbsolutePath(currentProject);
            var storageManager = currentProject.StorageManager;
            var imageFileName = storageManager.GetFileName(originalImagePath);
            return storageManager.Combine(newMediaFolder, imageFileName);
        }

        private static bool ImageExistsOnDisk(string imageFileName, IStorageManager storageManager)
        {
            var imagePath = storageManager.GetAbsolutePath(imageFileName);
            // Both conditions must hold: the file exists, and its extension is one that an
            // installed image encoder supports.
            return storageManager.FileExists(imagePath, string.Empty) && IsPathAnImage(imageFileName);
        }

        public static MergeScriptAddResult AddFullImagePathToMergeScript(ISystemModelContent content,
            DynamicPropertySymbol<string> imagePathSymbol,  MergeScriptApi api)
        {
            // Only SystemModelContent is handled here; any other content is left to its owner.
            if (!(content is SystemModelContent rootedContent))
            {
                return MergeScriptAddResult.DelegateToOwner;
            }

            // The substitution targets the first prototype of the content, so the copied element
            // carries the absolute path in the image property.
            var targetContent = rootedContent.Prototypes.First();
            var propertyName = imagePathSymbol.Name;
            if (!rootedContent.TryGetValue(imagePathSymbol, out string relativeImagePath) ||
                string.IsNullOrEmpty(relativeImagePath))
            {
                return MergeScriptAddResult.DelegateToOwner;
            }

            var project = GetCurrentProject(rootedContent);
            // Turns the stored relative path into an absolute one under the real or temporary
            // root, so the path still points to the source file when the script is applied
            // elsewhere.
            var fullImagePath = project.StorageManager.Combine(
                GetAvailableProjectRootDirectory(project), relativeImagePath);
            var propertySubstitution = new PropertySubstitution
            {
                Element = targetContent,
                PropertyName = propertyName,
                PropertyValue = fullImagePath
            };
            api.AddPropertySubstitution(propertySubstitution);
            MergeHelpers.AddAdditionalItemToMergeScript(rootedContent, api);

            return MergeScriptAddResult.Handled;
        }

        public static string GetAvailableProjectRootDirectory(Project project)
        {
            // The real root directory takes precedence, so once a project has one, its temporary
            // root is no longer used for new paths.
            if (!string.IsNullOrEmpty(project.RootDirectoryPath))
            {
                return project.RootDirectoryPath;
            }

            // In test code no temporary root is used, and the root is an empty string.
            if (GlobalTestingState.IsInTestCode)
            {
                return string.Empty;
            }

            // An empty string is returned when no temporary root has been registered for this
            // project.
            return _tempProjectRootDirectories.ContainsKey(project.Guid) 
                ? _tempProjectRootDirectories[project.Guid] 
                : string.Empty;
        }

        /// <summary>
        /// Only records a path for the project; no directory is created here.
        /// TryCreateImageMediaFolder creates the media folder under it.
        /// </summary>
        private static string CreateTemporaryProjectPath(Project project)
        {
            if (GlobalTestingState.IsInTestCode)
            {
                return string.Empty;
            }

            // At most one temporary root exists per project Guid, so repeated calls return the
            // same path.
            if (_tempProjectRootDirectories.TryGetValue(project.Guid, out var existingRootDirectory))
            {
                return existingRootDirectory;
            }

            var appFeatureSet = project.Host.GetSharedExportedValue<IApplicationFeatureSet>();
            var tempProjectLocation = appFeatureSet.CreateApplicationTempDirectory();
            // Appending a new Guid to the project file name keeps this folder apart from those of
            // other projects that share the file name.
            var subfolderName = project.ProjectFileName + Guid.NewGuid();
            var tempProjectRootDirectory = project.StorageManager.Combine(tempProjectLocation, subfolderName);
            _tempProjectRootDirectories.Add(project.Guid, tempProjectRootDirectory);
            return tempProjectRootDirectory;
        }

        public static bool TryRemoveTemporaryProjectRootDirectory(Project project)
        {
            // A project with no temporary root has nothing to remove, which counts as success.
            if (!_tempProjectRootDirectories.ContainsKey(project.Guid))
            {
                return true;
            }
            try
            {
                // The temporary root is deleted recursively and permanently. The dictionary entry
                // is removed only after the delete succeeds, so a failed delete keeps the entry
                // for a later attempt.
                project.StorageManager.DeleteDirectory(_tempProjectRootDirectories[project.Guid], true,
                    RecycleOption.DeletePermanently);
                return _tempProjectRootDirectories.Remove(project.Guid);
            }
            catch (Exception ex) when (ex.ShouldExceptionBeCaught())
            {
                return false;
            }
        }

        /// <summary>
        /// Runs on project save and finishes synchronously, wrapping its outcome in a completed
        /// task.
        /// </summary>
        public static Task UpdateImagePersistenceInformation(Project project)
        {
            var imageUsageRegister = project.Host.GetSharedExportedValue<IImageUsageRegister>();
            if (imageUsageRegister.KnownImagePaths.Any())
            {
                var result = true;
                // For a new project, the steps must run in this order. The media folder is created
                // under the now-real root, the temporary images are moved into it, and only then
                // is the temporary root deleted. Each step still runs even if an earlier one
                // fails, because &= does not short-circuit.
                if (project.NewlyCreated)
                {
                    result &= TryCreateImageMediaFolder(project, out _);
                    result &= MoveImagesToNewProjectLocation(project);
                    result &= TryRemoveTemporaryProjectRootDirectory(project);
                }

                // The register's persisted paths are updated even when a step above failed.
                imageUsageRegister.UpdatePersistedPaths(project);
                return Task.FromResult(result);
            }

            // With no known images, only the temporary root is cleaned up, and its result is
            // ignored, since this path always returns true.
            if (project.NewlyCreated)
            {
                TryRemoveTemporaryProjectRootDirectory(project);
            }

            return AsyncHelpers.TrueCompletedTask;
        }

        /// <summary>
        /// Moves each file found directly in the temporary ProjectMedia folder into the project's
        /// current media folder. The result is false if any single move fails, but every file is
        /// still tried.
        /// </summary>
        private static bool MoveImagesToNewProjectLocation(Project project)
        {
            if (!_tempProjectRootDirectories.ContainsKey(project.Guid))
            {
                return true;
            }

            var temporaryImageDirectory = project.StorageManager.Combine(
                _tempProjectRootDirectories[project.Guid], ProjectMediaFolderName);
            var newMediaFolder = RetrieveProjectMediaFolderAbsolutePath(project);

            var result = true;
            var imageFiles = project.StorageManager.GetFiles(temporaryImageDirectory, "*", false);
            foreach (var oldPath in imageFiles)
            {
                result &= TryMoveSingleImage(project, oldPath, newMediaFolder);
            }

            return result;
        }

        private static bool TryMoveSingleImage(Project project, string oldPath, string newMediaFolder)
        {
            var imageName = project.StorageManager.GetFileName(oldPath);
            // An entry with no file name is skipped and counts as moved.
            if (string.IsNullOrEmpty(imageName))
            {
                return true;
            }

            var newDirectory = project.StorageManager.Combine(newMediaFolder, imageName);
            try
            {
                // An existing file at the destination is deleted permanently first, so the
                // temporary copy replaces it.
                if (project.StorageManager.FileExists(newDirectory, string.Empty))
                {
                    project.StorageManager.DeleteFile(newDirectory, RecycleOption.DeletePermanently);
                }

                project.StorageManager.Move(oldPath, newDirectory);
            }
            catch (Exception ex) when (ex.ShouldExceptionBeCaught())
            {
                return false;
            }

            return true;
        }

        public static bool TryDeleteUnusedImages(Project project)
        {
            // The register's unpersisted paths are relative to the project root and are resolved
            // against the real or temporary root below.
            var unusedImages =
                project.Host.GetSharedExportedValue<IImageUsageRegister>()
                    .UnpersistedImagePaths;
            var result = true;
            foreach (var imageRelativePath in unusedImages)
            {
                var imageAbsolutePath = project.StorageManager.Combine(GetAvailableProjectRootDirectory(project),
                    imageRelativePath);
                try
                {
                    project.StorageManager.DeleteFile(imageAbsolutePath,  RecycleOption.DeletePermanently);
                }
                catch (Exception ex) when (ex.ShouldExceptionBeCaught())
                {
                    // A failed delete marks the result false but does not stop the remaining
                    // deletes.
                    result = false;
                }
            }

            // A newly created project also loses its temporary root on close.
            if (project.NewlyCreated)
            {
                result &= TryRemoveTemporaryProjectRootDirectory(project);
            }
            
            return result;
        }

        public static bool IsPathAnImage(string fileName)
        {
            return PathHasSupportedExtension(fileName);
        }

        private static bool PathHasSupportedExtension(string fileName)
        {
            var extension = LongPath.GetExtension(fileName);

            if (string.IsNullOrEmpty(extension))
            {
                return false;
            }

            // Normalizes to the encoder list's format, so photo.png becomes *.PNG, which matches
            // entries such as *.PNG or *.BMP taken from the installed encoders.
            extension = "*" + extension.ToUpperInvariant();
            return GetSupportedExtensions().Contains(extension);
        }

        /// <summary>
        /// Rebuilt on every call from the installed image encoders. Each encoder's
        /// semicolon-separated extension list is upper-cased and split into entries such as *.JPG
        /// and *.JPEG.
        /// </summary>
        private static IEnumerable<string> GetSupportedExtensions()
        {
            var extensionsArray = new List<string>();
            foreach (var currentCodecInfo in ImageCodecInfo.GetImageEncoders())
            {
                var supportedExtensions = currentCodecInfo.FilenameExtension.ToUpperInvariant().Split(';');
                extensionsArray.AddRange(supportedExtensions);
            }

            return extensionsArray;
        }
    }
}

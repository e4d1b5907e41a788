/*
 * Copies or encodes diagram images into a ProjectMedia folder under the project root and returns
 * root-relative paths to persist. It also loads images back as bitmaps on a background activity,
 * rescaling any larger than 3840 by 2160. A project without a root directory yet gets a temporary
 * root, recorded in a static map keyed by project Guid, and every path is resolved against the
 * real root first and that temporary root second. On save, images move from the temporary root
 * into the real media folder, the temporary root is deleted and the image register recomputes
 * which paths are still used.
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
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemModel.Envoys;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    internal sealed class ImagePersistenceManager
    {
        /// <summary>
        /// The folder name appended to the project root, and also the prefix of the relative path
        /// returned for an image already inside that folder.
        /// </summary>
        public const string ProjectMediaFolderName = "ProjectMedia";

        /// <summary>
        /// Max allowed image size (UHD resolution).
        /// </summary>
        public static readonly Size MaxAllowedImageSize = new Size(MaxAllowedImageWidth, MaxAllowedImageHeight);
        private const double MaxAllowedImageWidth = 3840;
        private const double MaxAllowedImageHeight = 2160;
        /// <summary>
        /// Keyed by Project.Guid; holds a temporary root only for projects that had no
        /// RootDirectoryPath when a media folder was first needed. Entries are added by
        /// CreateTemporaryProjectPath and removed by TryRemoveTemporaryProjectRootDirectory, and
        /// being static they are shared by every caller of this class.
        /// </summary>
        private static readonly Dictionary<Guid, string> _tempProjectRootDirectories = new Dictionary<Guid, string>();

        /// <summary>
        /// Resolves the root through GetAvailableProjectRootDirectory, so for an unsaved project
        /// the result points inside its temporary root.
        /// </summary>
        public static string RetrieveProjectMediaFolderAbsolutePath(Project project)
        {
            var projectRoot = GetAvailableProjectRootDirectory(project);
            return project.StorageManager.Combine(projectRoot, ProjectMediaFolderName);
        }

        /// <summary>
        /// Ensures that the project media folder exists.
        /// </summary>
        /// <param name="project">The project to check.</param>
        /// <param name="mediaFolder">The path to the project media folder.</param>
        /// <returns><c>false</c> if directory does not exist and could not be created; otherwise, <c>true</c>.</returns>
        /// <remarks>If shared paths are used, this method can return <c>true</c> even if
        /// <c>RetrieveProjectMediaFolderAbsolutePath</c> returns <c>String.Empty</c>.</remarks>
        public static bool TryCreateImageMediaFolder(Project project, out string mediaFolder)
        {
            // An unsaved project gets its temporary root recorded once; the ContainsKey check
            // keeps CreateTemporaryProjectPath from adding the same Guid twice, which
            // Dictionary.Add would reject.
            if (project.RootDirectoryPath == null && !_tempProjectRootDirectories.ContainsKey(project.Guid))
            {
                CreateTemporaryProjectPath(project);
            }

            mediaFolder = RetrieveProjectMediaFolderAbsolutePath(project);
            // A folder that already exists is reported as success without opening a transaction.
            if (project.StorageManager == null || project.StorageManager.DirectoryExists(mediaFolder))
            {
                return true;
            }

            // The token can be null, as the null-conditional Commit allows; it is disposed on
            // every exit, including the failure return, and committed only after the directory was
            // created.
            using (var transactionToken = project.TransactionManager.BeginTransactionIfNecessary("Create the ProjectMedia folder", TransactionPurpose.NonUser))
            {
                try
                {
                    project.StorageManager.CreateDirectory(mediaFolder);
                }
                catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
                {
                    // Only exceptions accepted by ShouldExceptionBeCaught become a false result;
                    // any other exception propagates to the caller.
                    return false;
                }

                transactionToken?.Commit();
                return true;
            }
        }

        /// <summary>
        /// Ensures that the file overwrites the source image if the image was not imported from the project's image directory.
        /// This function will check if the image path points to the project image directory. If it does, the path is returned.
        /// If the path is not within project image directory and is a valid path, the image is copied to the project image directory.
        /// Otherwise, the data is serialized to the project image directory. Image filename conflicts are resolved using a register
        /// that is managed by <see cref="IImageUsageRegister"/>.
        /// </summary>
        /// <param name="imagePath"> The path that points to an image.</param>
        /// <param name="imageData">A data source that can be used to overwrite the image pointed to by <paramref name="imagePath"/>.</param>
        /// <param name="imageUsageRegister">Environment object that registers image usage in a diagram.</param>
        /// <param name="project">Current project.</param>
        public static string EnsureImageIsSavedToProjectImageDirectory(
            string imagePath,
            ImageSource imageData,
            IImageUsageRegister imageUsageRegister,
            Project project)
        {
            string serializedPath;
            // No path means the image exists only as data, so it is encoded as a PNG under a
            // unique name derived from Image.png, for example Image_2.png when Image.png is
            // already registered.
            if (string.IsNullOrEmpty(imagePath))
            {
                var newImageFilename = imageUsageRegister.MakeUniqueFilenameForImage("Image.png");
                serializedPath = CreateImageFromData(imageData, newImageFilename, project);
            }
            else if (project.StorageManager.CreateRelativeStoragePath(imagePath) == imagePath && imageData != null)
            {
                // Reached when CreateRelativeStoragePath leaves imagePath unchanged and data is
                // available: the data is re-encoded rather than the file copied, keeping the
                // source file name made unique by the register.
                var newImageFilename = imageUsageRegister.MakeUniqueFilenameForImage(project.StorageManager.GetFileName(imagePath));
                serializedPath = CreateImageFromData(imageData, newImageFilename, project);
            }
            else
            {
                // Otherwise the file on disk is reused; the directory comparison ignores case, and
                // an empty media folder path counts as outside the media folder.
                var projectMediaFolder = RetrieveProjectMediaFolderAbsolutePath(project);
                var imageIsFromProjectMediaFolder =
                    !string.IsNullOrEmpty(projectMediaFolder) &&
                    projectMediaFolder.Equals(
                        project.StorageManager.GetDirectory(imagePath),
                        StringComparison.OrdinalIgnoreCase);
                var sourceFileName = project.StorageManager.GetFileName(imagePath);

                if (!imageIsFromProjectMediaFolder)
                {
                    // A file outside the media folder is copied in under a unique name;
                    // CopyExistingImage returns the relative path, or null when the copy fails.
                    var destinationFileName = imageUsageRegister.MakeUniqueFilenameForImage(sourceFileName);
                    serializedPath = CopyExistingImage(imagePath, destinationFileName, project);
                }
                else
                {
                    // A file already in the media folder is neither copied nor renamed; its path
                    // is rebuilt as ProjectMedia plus the file name, relative to the root.
                    serializedPath = LongPath.Combine(ProjectMediaFolderName, sourceFileName);
                }
            }

            // A failed write yields null or empty, so only successful results are registered; the
            // register itself ignores repeated paths.
            if (!string.IsNullOrEmpty(serializedPath))
            {
                imageUsageRegister.RegisterImagePath(project, serializedPath);
            }
            return serializedPath;
        }

        /// <summary>
        /// Tries to copy an existing image file into the correct location in the project files using the
        /// standard save-location hierarchy (<see cref="IUsageLocationManager"/>).
        /// </summary>
        /// <param name="imagePath">The location of the image to copy.</param>
        /// <param name="destinationImageFilename">The destination path for the image.</param>
        /// <param name="project">The project being saved.</param>
        /// <returns>A valid, relative image path or <see cref="string.Empty"/> if the copy-operation failed.</returns>
        public static string CopyExistingImage(string imagePath, string destinationImageFilename, Project project)
        {
            // Builds the destination from the media folder and the given file name. CopyFile
            // signals success with an empty string, so the root-relative path is returned only
            // when no error message came back; otherwise the result is null.
            var projectImageLocationPath = RetrieveProjectMediaFolderAbsolutePath(project);
            if (projectImageLocationPath != null)
            {
                var storageManager = project.StorageManager;
                var newStoragePath = storageManager.Combine(projectImageLocationPath, destinationImageFilename);
                if (string.IsNullOrEmpty(CopyFile(imagePath, newStoragePath, storageManager)))
                {
                    return storageManager.CreateRelativeStoragePath(newStoragePath, GetAvailableProjectRootDirectory(project));
                }
            }
            return null;
        }

        /// <summary>
        /// Same flow as CopyExistingImage, but writes encoded data instead of copying a file;
        /// returns the root-relative path on success and null when CreateImageAtPath reports a
        /// message.
        /// </summary>
        private static string CreateImageFromData(ImageSource imageData, string newImageFilename, Project project)
        {
            var projectImageLocationPath = RetrieveProjectMediaFolderAbsolutePath(project);
            if (projectImageLocationPath != null)
            {
                var storageManager = project.StorageManager;
                var newStoragePath = storageManager.Combine(projectImageLocationPath, newImageFilename);
                if (string.IsNullOrEmpty(CreateImageAtPath(imageData, newStoragePath, storageManager)))
                {
                    return storageManager.CreateRelativeStoragePath(newStoragePath, GetAvailableProjectRootDirectory(project));
                }
            }
            return null;
        }

        /// <summary>
        /// Returns string.Empty on success and a message on failure. The path is validated first
        /// and only NoError writes anything; the five listed exception types are turned into their
        /// messages, while any other exception propagates.
        /// </summary>
        private static string CreateImageAtPath(ImageSource imageSource, string imagePath, IStorageManager storageManager)
        {
            var resultString = string.Empty;
            try
            {
                switch (storageManager.ValidateStoragePath(imagePath))
                {
                    case StoragePathValidationResult.NoError:
                        if (imageSource != null)
                        {
                            // The cast assumes imageData is a BitmapSource. Any other ImageSource
                            // throws InvalidCastException, which is reported as a message below.
                            var frame = BitmapFrame.Create((BitmapSource)imageSource);
                            var encoder = new PngBitmapEncoder();
                            encoder.Frames.Add(frame);
                            encoder.Interlace = PngInterlaceOption.On;

                            // BeginSave and EndSave bracket the write; EndSave sits in finally so
                            // the stream is handed back even when Save throws, and a caught
                            // exception then becomes the returned message.
                            Stream stream = storageManager.BeginSave(null, imagePath);
                            try
                            {
                                encoder.Save(stream);
                            }
                            finally
                            {
                                storageManager.EndSave(stream, PlatformDispatcher.EmptyDispatcher, null, null);
                            }
                        }
                        else
                        {
                            resultString = "Image source is null";
                        }

                        break;
                    case StoragePathValidationResult.PathTooLong:
                        resultString = "The path made by combining the given file location and image name is too long";
                        break;
                    case StoragePathValidationResult.InvalidPath:
                        resultString = "File path is invalid";
                        break;
                    case StoragePathValidationResult.NameOrLocationInvalid:
                        resultString = "Given file location is invalid";
                        break;
                }
            }
            catch (NullReferenceException e)
            {
                resultString = e.Message;
            }
            catch (NotSupportedException e)
            {
                resultString = e.Message;
            }
            catch (InvalidOperationException e)
            {
                resultString = e.Message;
            }
            catch (ArgumentException e)
            {
                resultString = e.Message;
            }
            catch (InvalidCastException e)
            {
                resultString = e.Message;
            }

            return resultString;
        }

        /// <summary>
        /// Mirrors CreateImageAtPath with a plain byte copy: empty string on success, message
        /// otherwise, with IOException among the caught types because the source file is opened
        /// from disk.
        /// </summary>
        private static string CopyFile(string sourcePath, string destinationPath, IStorageManager storageManager)
        {
            var resultString = string.Empty;
            try
            {
                var path = storageManager.ValidateStoragePath(destinationPath);
                switch (path)
                {
                    case StoragePathValidationResult.NoError:
                        // The source stream is disposed by using, while the destination stream is
                        // handed back through EndSave in the finally block.
                        using (var sourceStream = LongPathFile.OpenRead(sourcePath))
                        {
                            Stream stream = storageManager.BeginSave(null, destinationPath);
                            try
                            {
                                sourceStream.CopyTo(stream);
                            }
                            finally
                            {
                                storageManager.EndSave(stream, PlatformDispatcher.EmptyDispatcher, null, null);
                            }
                        }
                        break;
                    case StoragePathValidationResult.PathTooLong:
                        resultString = "The path made by combining the given file location and image name is too long";
                        break;
                    case StoragePathValidationResult.InvalidPath:
                        resultString = "File path is invalid";
                        break;
                    case StoragePathValidationResult.NameOrLocationInvalid:
                        resultString = "Given file location is invalid";
                        break;
                }
            }
            catch (IOException e)
            {
                resultString = e.Message;
            }
            catch (NullReferenceException e)
            {
                resultString = e.Message;
            }
            catch (NotSupportedException e)
            {
                resultString = e.Message;
            }
            catch (InvalidOperationException e)
            {
                resultString = e.Message;
            }
            catch (ArgumentException e)
            {
                resultString = e.Message;
            }

            return resultString;
        }

        /// <summary>
        /// Decodes the image once at full size and, only when a dimension is above the limit,
        /// decodes it a second time with a smaller decode size. Returns null when the content is
        /// not rooted or loading failed. Example: a 7680 by 4320 file is read twice and returned as
        /// 3840 by 2160.
        /// </summary>
        public static async Task<BitmapImage> LoadImageOnBackgroundThreadAsync(string imagePath, ISystemModelContent systemModelContent)
        {
            var nodeImage = await LoadImageOnBackgroundThreadWithoutDecodeSizeAsync(imagePath, systemModelContent);
            if (nodeImage == null || !DecodedSizeExceedsMaxAllowedImageSize(nodeImage))
            {
                return nodeImage;
            }
            var decodeSize = PinDecodeSize(nodeImage);
            return await LoadImageOnBackgroundThreadWithDecodeSizeAsync(imagePath, systemModelContent, decodeSize);
        }

        private static async Task<BitmapImage> LoadImageOnBackgroundThreadWithoutDecodeSizeAsync(string imagePath, ISystemModelContent systemModelContent)
        {
            return await LoadImageOnBackgroundThreadWithDecodeSizeAsync(imagePath, systemModelContent, Size.Empty);
        }

        /// <summary>
        /// Bridges the scheduler's background activity to the caller through a completion source:
        /// the lambda sets the result and the method awaits completion.Task. Unrooted content
        /// completes at once with null.
        /// </summary>
        private static async Task<BitmapImage> LoadImageOnBackgroundThreadWithDecodeSizeAsync(string imagePath, ISystemModelContent systemModelContent, Size decodeSize)
        {
            var completion = new NITaskCompletionSource<BitmapImage>(nameof(LoadImageOnBackgroundThreadWithDecodeSizeAsync));

            if (!systemModelContent.IsRooted())
            {
                completion.SetResult(null);
            }
            else
            {
                var currentProject = GetCurrentProject(systemModelContent);
                // imagePath is taken as relative to the project root and combined with the real or
                // temporary root before loading.
                var fullPath = currentProject.StorageManager.Combine(GetAvailableProjectRootDirectory(currentProject), imagePath);
                var scheduler = currentProject.Host.GetSharedExportedValue<IScheduledActivityManager>();
                var storageManager = currentProject.StorageManager;
                await scheduler.RunBackgroundActivityAsync(
                    AsyncTaskPriorityToken.LowestPriority,
                    CancellationToken.None,
                    "Loading image in the background",
                    async cancellationToken =>
                    {
                        try
                        {
                            completion.SetResult(await LoadImageFromPathAsync(fullPath, cancellationToken, storageManager, decodeSize));
                        }
                        catch (NotSupportedException)
                        {
                            completion.SetResult(null);
                        }
                        catch (Exception ex) when (ExceptionHelper.IsStorageException(ex))
                        {
                            completion.SetResult(null);
                        }
                    });
            }

            return await completion.Task;
        }

        /// <summary>
        /// The stream is disposed as soon as CreateAndInitializeBitmapImage returns, so the bitmap
        /// has to be built from the stream within that call.
        /// </summary>
        private static async Task<BitmapImage> LoadImageFromPathAsync(string imagePath, CancellationToken cancellationToken, IStorageManager storageManager, Size decodeSize)
        {
            using (var stream = await storageManager.OpenReadStreamAsync(imagePath, AsyncTaskPriority.Normal, cancellationToken))
            {
                return ImageCreationUtilities.CreateAndInitializeBitmapImage(stream, decodeSize);
            }
        }

        /// <summary>
        /// A dimension of zero never counts as too large; otherwise each side is compared with its
        /// own limit. Example: 4000 by 1000 exceeds on width, while 3840 by 2160 does not.
        /// </summary>
        private static bool DecodedSizeExceedsMaxAllowedImageSize(BitmapImage nodeImage)
        {
            var pixelWidth = nodeImage.PixelWidth;
            var pixelHeight = nodeImage.PixelHeight;
            return (pixelWidth != 0 && pixelWidth > MaxAllowedImageWidth) ||
                   (pixelHeight != 0 && pixelHeight > MaxAllowedImageHeight);
        }

        /// <summary>
        /// Takes the smaller of the two ratios so both sides fit within the limit and the aspect
        /// ratio is kept. Example: 5000 by 1000 gives min(0.768, 2.16) = 0.768, a decode size of
        /// 3840 by 768.
        /// </summary>
        private static Size PinDecodeSize(BitmapImage nodeImage)
        {
            var scale = Math.Min(MaxAllowedImageWidth / nodeImage.PixelWidth, MaxAllowedImageHeight / nodeImage.PixelHeight);
            return new Size(nodeImage.PixelWidth * scale, nodeImage.PixelHeight * scale);
        }

        /// <summary>
        /// Walks to the nearest SystemDiagramDefinition ancestor and follows its referencing envoy
        /// to the project; the result is null when any link is missing.
        /// </summary>
        public static Project GetCurrentProject(ISystemModelContent systemModelContent)
        {
            var parentDef = systemModelContent.GetFirstAncestorOfType<SystemDiagramDefinition>();
            var envoy = parentDef?.ReferencingEnvoy;
            var project = envoy?.Project;
            return project;
        }

        /// <summary>
        /// Handles the case in which a component is copied and pasted into a new location.
        /// This method will make sure that the image of the node is a valid image and that the
        /// the PropertySubstitution that is added properly points to that image.
        /// </summary>
        /// <param name="element">The element that is being copied and pasted.</param>
        /// <param name="imagePathSymbol">The symbol that represents image path on the element.</param>
        /// <returns>A valid string value that represents the full path of the image file.
        /// If the image path is not valid, the string will be empty.</returns>
        public static string FixMergeScriptImagePath(Element element, DynamicPropertySymbol<string> imagePathSymbol)
        {
            // Decides the image path a pasted element keeps. An element that is not
            // ISystemDiagramContent, or one without the property, gives empty; an empty stored
            // value is returned unchanged.
            var sdc = element as ISystemDiagramContent;
            if (sdc == null)
            {
                return string.Empty;
            }
            var systemModelContent = sdc.SystemModelContent;
            if (!systemModelContent.TryGetValue(imagePathSymbol, out string imageSource))
            {
                return string.Empty;
            }

            if (string.IsNullOrEmpty(imageSource))
            {
                return imageSource;
            }

            var project = GetCurrentProject(systemModelContent);
            var storageManager = project.StorageManager;

            //if the ImagePath is a non empty string and a valid image, it can be returned
            if (!ImageExistsOnDisk(imageSource, storageManager))
            {
                // A path that no longer resolves is retried as the same file name inside the
                // current project's media folder; if that also fails, the image is dropped.
                var fullImagePath = GetCurrentFullImagePath(imageSource, project);
                if (!ImageExistsOnDisk(fullImagePath, storageManager))
                {
                    return string.Empty;
                }
                imageSource = fullImagePath;
            }

            // For a project that is not newly created, a path that CreateRelativeStoragePath
            // returns unchanged is kept as it is.
            if (!project.NewlyCreated && project.StorageManager.CreateRelativeStoragePath(imageSource) == imageSource)
            {
                return imageSource;
            }

            var imageFileName = project.StorageManager.GetFileName(imageSource);
            // GetDirectory can give null, which is replaced by empty so that the Equals call below
            // compares two strings.
            var directory = project.StorageManager.GetDirectory(imageSource) ?? string.Empty;
            var projectMediaFolder = RetrieveProjectMediaFolderAbsolutePath(project);

            var imageUsageRegister = element.Host.GetSharedExportedValue<IImageUsageRegister>();
            //if the ImagePath is a non empty string and is not yet contained
            //within the project's files, the image needs to be copied to file
            if (!directory.Equals(projectMediaFolder, StringComparison.OrdinalIgnoreCase) &&
                project.StorageManager.FileExists(imageSource))
            {
                // Copies the file under a unique name and returns its relative path, or null when
                // the copy fails.
                var newFileName = imageUsageRegister.MakeUniqueFilenameForImage(imageFileName);
                return CopyExistingImage(imageSource, newFileName, project);
            }

            //if the ImagePath is a non empty string and is valid, but refers to an image
            //that is contained within the project's files, the image path is registered
            //and the path is returned.
            var relativePath = project.StorageManager.CreateRelativeStoragePath(imageSource, GetAvailableProjectRootDirectory(project));
            // A file inside the media folder is accepted only if the register already knows its
            // relative path, compared ignoring case; otherwise an error is logged and the image is
            // dropped.
            if (imageUsageRegister.KnownImagePaths.Any(
                    path => string.Equals(
                        path,
                        relativePath,
                        StringComparison.OrdinalIgnoreCase)))
            {
                return relativePath;
            }

            Log.ReportErrorInternal(2190200084u, "Image source could not be retrieved. This issue can result from a cut-paste operation between different projects. Try to copy the image instead.");
            return string.Empty;
        }

        /// <summary>
        /// Keeps only the file name of the original path and places it in the current project's
        /// media folder; the original directory is discarded.
        /// </summary>
        private static string GetCurrentFullImagePath(string originalImagePath, Project currentProject)
        {
            var currentProjectMediaFolder = RetrieveProjectMediaFolderAbsolutePath(currentProject);
            var storageManager = currentProject.StorageManager;
            var currentImageName = storageManager.GetFileName(originalImagePath);
            return storageManager.Combine(currentProjectMediaFolder, currentImageName);
        }

        /// <summary>
        /// Existence is checked on the absolute path but the extension test runs on the name as
        /// given; both must pass.
        /// </summary>
        private static bool ImageExistsOnDisk(string imageFileName, IStorageManager storageManager)
        {
            var absolutePath = storageManager.GetAbsolutePath(imageFileName, null);
            return storageManager.FileExists(absolutePath) && IsPathAnImage(imageFileName);
        }

        /// <summary>
        /// When content is added to a merge script, replaces the stored relative image path with
        /// the project root combined with it, through a PropertySubstitution on the content's first
        /// prototype, so the pasted copy can still find the file. Content that is not
        /// SystemModelContent, or has an empty path, is delegated to the owner.
        /// </summary>
        public static MergeScriptAddResult AddFullImagePathToMergeScript(
            ISystemModelContent content,
            DynamicPropertySymbol<string> imagePathSymbol,
            MergeScriptApi api)
        {
            var systemModelContent = content as SystemModelContent;
            if (systemModelContent == null)
            {
                return MergeScriptAddResult.DelegateToOwner;
            }

            var parentDefinition = systemModelContent.Prototypes.First();
            var propertyName = imagePathSymbol.Name;
            if (!systemModelContent.TryGetValue(imagePathSymbol, out string relativePath) || string.IsNullOrEmpty(relativePath))
            {
                return MergeScriptAddResult.DelegateToOwner;
            }

            var project = GetCurrentProject(systemModelContent);
            var projectRoot = project.StorageManager.Combine(GetAvailableProjectRootDirectory(project), relativePath);

            var propertySub = new PropertySubstitution
            {
                Element = parentDefinition,
                PropertyName = propertyName,
                PropertyValue = projectRoot
            };
            api.AddPropertySubstitution(propertySub);
            MergeHelpers.AddAdditionalItemToMergeScript(systemModelContent, api);
            return MergeScriptAddResult.Handled;
        }

        /// <summary>
        /// Returns RootDirectoryPath if currently exists, if not returns the path of temporary one that created earlier in the project or
        /// return empty string.
        /// </summary>
        /// <param name="project">Retrieve path from this project</param>
        public static string GetAvailableProjectRootDirectory(Project project)
        {
            // Resolution order: the real root, then empty under test code, then the temporary root
            // for the Guid, then empty. Under test code the temporary map is never read.
            if (!string.IsNullOrEmpty(project.RootDirectoryPath))
            {
                return project.RootDirectoryPath;
            }

            if (GlobalTestingState.IsInTestCode)
            {
                return string.Empty;
            }

            return _tempProjectRootDirectories.TryGetValue(project.Guid, out var directory) ? directory : string.Empty;
        }

        /// <summary>
        /// Create a temporary project directory and add it to project root directories collection
        /// </summary>
        private static string CreateTemporaryProjectPath(Project project)
        {
            // Test code gets no temporary root, and nothing is added to the map.
            if (GlobalTestingState.IsInTestCode)
            {
                return string.Empty;
            }

            // No directory is created here, only a path recorded; appending a fresh Guid to the
            // project file name makes each temporary root distinct.
            var tempAppDirectory = project.Host.GetSharedExportedValue<IApplicationFeatureSet>().CreateApplicationTempDirectory();
            var projectName = project.ProjectFileName + Guid.NewGuid();
            var newProjectRoot = project.StorageManager.Combine(tempAppDirectory, projectName);
            _tempProjectRootDirectories.Add(project.Guid, newProjectRoot);
            return newProjectRoot;
        }

        /// <summary>
        /// Check if the project was created in the current session and has a temporary
        /// root directory and if so delete it otherwise do nothing.
        /// </summary>
        /// <param name="project">The project to process</param>
        /// <returns>true if the root directory doesn't exist, doesn't need to be deleted, or was deleted successfully.
        /// false if there was an error trying to delete the root directory</returns>
        public static bool TryRemoveTemporaryProjectRootDirectory(Project project)
        {

            // A project with no recorded temporary root needs no cleanup and counts as success.
            if (!_tempProjectRootDirectories.TryGetValue(project.Guid, out string tempDirectory))
            {
                return true;
            }

            try
            {
                // The folder is deleted recursively and permanently before the map entry is
                // removed, so a failed delete leaves the entry in place and returns false.
                project.StorageManager.DeleteDirectory(tempDirectory, true, RecycleOption.DeletePermanently);
                return _tempProjectRootDirectories.Remove(project.Guid);
            }
            catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
            {
                return false;
            }
        }

        /// <summary>
        /// Runs synchronously and returns an already completed task, whose Task.FromResult value
        /// carries the success flag. With no known images, a newly created project only has its
        /// temporary root removed.
        /// </summary>
        public static Task UpdateImagePersistenceInformationAsync(Project project)
        {
            var imageUsageRegister = project.Host.GetSharedExportedValue<IImageUsageRegister>();
            if (!imageUsageRegister.KnownImagePaths.Any())
            {
                if (project.NewlyCreated)
                {
                    TryRemoveTemporaryProjectRootDirectory(project);
                }
                return AsyncHelpers.TrueCompletedTask;
            }

            var wasSuccess = true;
            // The order matters: the real media folder must exist before images move into it, and
            // the temporary root is deleted only after its files have left. The &= operator does
            // not short-circuit, so each later step still runs after an earlier one fails.
            if (project.NewlyCreated)
            {
                wasSuccess &= TryCreateImageMediaFolder(project, out _);
                wasSuccess &= MoveImagesToNewProjectLocation(project);
                wasSuccess &= TryRemoveTemporaryProjectRootDirectory(project);
            }

            // Recomputes which registered paths the diagram still uses, for new and existing
            // projects alike.
            imageUsageRegister.UpdatePersistedPaths(project);
            return Task.FromResult(wasSuccess);
        }

        private static bool MoveImagesToNewProjectLocation(Project project)
        {
            if (!_tempProjectRootDirectories.TryGetValue(project.Guid, out string tempDirectory))
            {
                return true;
            }

            // Files are listed from ProjectMedia under the temporary root, and moved to the media
            // folder under the root that GetAvailableProjectRootDirectory now resolves.
            var tempMediaFolder = project.StorageManager.Combine(tempDirectory, ProjectMediaFolderName);
            var projectMediaFolder = RetrieveProjectMediaFolderAbsolutePath(project);
            var wasSuccess = true;
            var splittedFilePath = project.StorageManager.GetFiles(tempMediaFolder, "*", false);
            foreach (var oldFullPath in splittedFilePath)
            {
                wasSuccess &= TryMoveSingleImage(project, oldFullPath, projectMediaFolder);
            }

            return wasSuccess;
        }

        /// <summary>
        /// An empty file name is skipped as success. A file already at the destination is deleted
        /// first, so the moved image replaces it.
        /// </summary>
        private static bool TryMoveSingleImage(Project project, string oldPath, string newMediaFolder)
        {
            var fileName = project.StorageManager.GetFileName(oldPath);
            if (string.IsNullOrEmpty(fileName))
            {
                return true;
            }
            var newPath = project.StorageManager.Combine(newMediaFolder, fileName);
            try
            {
                if (project.StorageManager.FileExists(newPath))
                {
                    project.StorageManager.DeleteFile(newPath);
                }
                project.StorageManager.Move(oldPath, newPath);
            }
            catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Attempts to delete all image files that are not used in the project.
        /// </summary>
        public static bool TryDeleteUnusedImages(Project project)
        {
            // Deletes every path the register marks NotPersisted, resolved against the current
            // root; a failed delete clears the result flag but the loop goes on.
            var imageUsageRegister = project.Host.GetSharedExportedValue<IImageUsageRegister>();
            var nonPersistedImages = imageUsageRegister.NonPersistedImagePaths;
            var wasDeletionSuccessful = true;
            foreach (var imagePath in nonPersistedImages)
            {
                var fullPath = project.StorageManager.Combine(GetAvailableProjectRootDirectory(project), imagePath);
                try
                {
                    project.StorageManager.DeleteFile(fullPath);
                }
                catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
                {
                    // ignore if the file can't be deleted or doesn't exist
                    wasDeletionSuccessful = false;
                }
            }

            // A newly created project also drops its temporary root, and a failure there also
            // clears the flag.
            if (project.NewlyCreated)
            {
                wasDeletionSuccessful &= TryRemoveTemporaryProjectRootDirectory(project);
            }

            return wasDeletionSuccessful;
        }

        public static bool IsPathAnImage(string fileName)
        {
            return PathHasSupportedExtension(fileName);
        }

        /// <summary>
        /// Compares in upper case with a leading asterisk because codec extension lists use that
        /// form. Example: photo.png becomes *.PNG and is matched against the PNG encoder's list; a
        /// name without an extension is never an image.
        /// </summary>
        private static bool PathHasSupportedExtension(string fileName)
        {
            var extension = LongPath.GetExtension(fileName);
            if (string.IsNullOrEmpty(extension))
            {
                return false;
            }

            extension = "*" + extension.ToUpperInvariant();
            var supportedExtensions = GetSupportedExtensions();
            return supportedExtensions.Contains(extension);
        }

        /// <summary>
        /// Splits each GDI+ encoder's semicolon-separated FilenameExtension into entries,
        /// rebuilding the list on every call. Only formats that have an encoder count as supported.
        /// </summary>
        private static IEnumerable<string> GetSupportedExtensions()
        {
            var results = new List<string>();
            var imageEncoders = ImageCodecInfo.GetImageEncoders();
            foreach (var codec in imageEncoders)
            {
                var extensions = codec.FilenameExtension.ToUpperInvariant().Split(';');
                results.AddRange(extensions);
            }
            return results;
        }
    }
}

using Microsoft.CSharp.RuntimeBinder;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.ExternalFileSupport.SourceModel;
using System.IO;

namespace NationalInstruments.ProjectExplorer.Design
{
    /// <summary>
    /// The ProjectInformationIcon class. This type is an Element owned by ProjectInformation.
    /// </summary>
    [Foundation.Preserve(AllMembers = true)]
    public class ProjectInformationIcon : ExternalFileType
    {
        #region Element Binding

        /// <summary>
        /// The model definition type name string for the ProjectInformationIcon.
        /// This is used in querying for the type, and can be used in XmlModelingDefinedBy and XmlModelingDefinition.
        /// </summary>
        /// <example>ProjectInformationIcon</example>
        public const string ModelDefinitionTypeString = "NationalInstruments.ProjectExplorer.Modeling.ProjectInformationIcon";

        /// <summary>
        /// The name of the XML element.
        /// </summary>
        internal const string ElementName = "ProjectInformationIcon";

        /// <summary>
        /// The ProjectInformationIcon's XML element name.
        /// </summary>
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, Configuration.Namespace);
            }
        }

        /// <summary>
        /// The ProjectInformationIcon factory method.
        /// </summary>
        /// <param name="elementCreateInfo">Class to create information for an element.</param>
        /// <returns>ProjectInformationIcon Storage.</returns>
        [ExportDefinitionFactory(ModelDefinitionTypeString)]
        [XmlParserFactoryMethod(ElementName, NICore.Configuration.Namespace)]
        public static Element CreateProjectInformationIcon(IElementCreateInfo elementCreateInfo)
        {
            ProjectInformationIcon projectInformationIcon = new ProjectInformationIcon();
            projectInformationIcon.Init(elementCreateInfo);
            return projectInformationIcon;
        }

        #endregion

        /// <summary>
        /// Project Information Icon Name
        /// </summary>
        public const string ProjectIconName = "ProjectInformationIcon";

        /// <summary>
        /// Project Information Icon Background Name
        /// </summary>
        public const string ProjectIconBackgroundName = "ProjectInformationIconBackground";

        /// <summary>
        /// File extension for this icon, i.e. .png, .svg
        /// </summary>
        internal string IconFileExtension { get; set; }

        /// <summary>
        /// Built lazily from Image on first read of IconDataSource; LoadImage resets it to null so
        /// the next read picks up the new image.
        /// </summary>
        private RenderDataCollection _iconDataSource;

        /// <inheritdoc />
        protected internal override void OnSourceFileBackgroundLoadComplete()
        {
            base.OnSourceFileBackgroundLoadComplete();
            // Reloads the image once the source file's background load finishes, so Image reflects
            // the stored file rather than staying unset.
            LoadImage();
        }

        /// <summary>
        /// Gets the icon image, or sets the image.
        /// </summary>
        public PlatformImage Image { get; private set; }

        /// <summary>
        /// Data source that contains bitmap of icon image
        /// </summary>
        public RenderDataCollection IconDataSource
        {
            get
            {
                // Cached after the first build; it only changes when LoadImage clears the field.
                if (this._iconDataSource == null)
                {
                    var iconBackground = NineGridData.CreateStretchNineGrid();
                    iconBackground.ImageSource = Image;
                    _iconDataSource = new RenderDataCollection(iconBackground);
                }

                return this._iconDataSource;
            }
        }

        /// <summary>
        /// Gets the name of the image file used as the project icon.
        /// </summary>
        public String FileName
        {
            get
            {
                try
                {
                    // A path too long to parse yields an empty name instead of an exception, so
                    // callers that show the name never fail on it.
                    return LongPath.GetFileName(StoragePath);
                }
                catch (PathTooLongException)
                {
                    return string.Empty;
                }
            }
        } 
        
        /// <summary>
        /// Deletes the icon from this project, reverts to default icon.
        /// </summary>
        public void DeleteIcon()
        {
            // Removes the icon's envoy from the project; callers then fall back to
            // ProjectInformation.DefaultIcon because the icon lookup no longer finds it.
            this.ReferencingEnvoy.RemoveFromProject();
        }

        /// <summary>
        /// Load our image from storage
        /// </summary>
        public void LoadImage()
        {
            try
            {
                // Any read failure or missing stream falls back to the default icon, so Image is
                // never left unset by a failed load.
                OpenReadableMemoryStream((stream, exception) =>
                {
                    if (exception != null || stream == null)
                    {
                        Image = ProjectInformation.DefaultIcon;
                        if (stream != null)
                        {
                            // The stream is closed here only on the error path; on success it is
                            // handed to PlatformImage.
                            stream.Close();
                        }
                        return;
                    }

                    Image = new PlatformImage(stream);
                });
            }
            catch (NotSupportedException)
            {
                Image = ProjectInformation.DefaultIcon;
            }
            catch (FileFormatException)
            {
                Image = ProjectInformation.DefaultIcon;
            }
            // Cleared after every load, even a failed one, so IconDataSource rebuilds around
            // whichever image was set.
            _iconDataSource = null;
        }

        /// <summary>
        /// Update this image with a new source
        /// </summary>
        /// <param name="iconFilePath">File name of new icon file</param>
        public void ChangeIcon(string iconFilePath)
        {
            // The file stream is only open inside this block, so LoadImage must run before
            // disposal; TemporaryStorageStream still refers to the disposed stream afterwards.
            using (var fs = LongPathFile.OpenRead(iconFilePath))
            {
                // Stored so WriteToStorage can give the saved copy the same extension as the
                // source file.
                this.IconFileExtension = LongPath.GetExtension(iconFilePath);
                this.TemporaryStorageStream = fs;
                this.LoadImage();
            }
        }

        internal override void StorageChanging(Action<Exception> operationComplete)
        {
            // Keeps the existing file's extension when no new file was picked, so a storage change
            // doesn't drop it.
            if (string.IsNullOrEmpty(this.IconFileExtension) && !string.IsNullOrEmpty(this.StoragePath))
            {
                this.IconFileExtension = LongPath.GetExtension(this.StoragePath);
            }

            base.StorageChanging(operationComplete);
        }

        /// <inheritdoc />
        public override void WriteToStorage()
        {
            // Only writes when a new image is waiting in TemporaryStorageStream; otherwise the
            // stored file is left as is.
            if (TemporaryStorageStream != null)
            {
                try
                {
                    string path;

                    // A relative path means the icon has not been placed yet, so it is given a
                    // name built from the project file name in the documentation folder.
                    if (!LongPath.IsPathRooted(StoragePath))
                    {
                        // make storage path relative to the project's documentation directory
                        string newPath = LongPath.Combine(
                            Project.ProjectRelativeRootDirectoryName,
                            ProjectExplorerViewModel.DocumentationFolderName,
                            LongPath.GetFileNameWithoutExtension(Project.StoragePath));

                        // Gives the background icon a separate name, e.g. project "Demo" yields
                        // "Demo.png" for the foreground and "DemoBackground.png" for the
                        // background.
                        if (Name.Last == ProjectIconBackgroundName)
                        {
                            newPath += "Background";
                        }

                        // The extension of a newly chosen file wins; otherwise the current storage
                        // path's extension is kept.
                        if (!string.IsNullOrEmpty(IconFileExtension))
                        {
                            newPath += IconFileExtension;
                        }
                        else if (!string.IsNullOrEmpty(StoragePath))
                        {
                            newPath += LongPath.GetExtension(StoragePath);
                        }

                        InitializeStoragePath(newPath);
                        // StoragePath stays project-relative; the absolute path is only used for
                        // the save itself.
                        path = LongPath.Combine(Project.RootDirectoryPath, StoragePath);
                    }
                    else
                    {
                        path = StoragePath;
                    }

                    // A null stream means the save could not begin; the user is told the path
                    // instead of getting an exception.
                    Stream stream = Project.StorageManager.BeginSave(this.ElementServices.ReferencingEnvoy, path);
                    if (stream != null)
                    {
                        // This is not the new project template, delete the blank project template image.
                        if (!LongPath.GetFileName(this.StoragePath).Equals("Blank Project.png"))
                        {
                            Project.StorageManager.DeleteFile(
                                Project.StorageManager.GetDirectory(StoragePath) + "\\Blank Project.png",
                                RecycleOption.DeletePermanently);
                        }

                        // Earlier reads such as LoadImage leave the position at the end, so
                        // without the rewind the copy would write an empty file.
                        TemporaryStorageStream.Position = 0; // This make sure the bitmap is not empty.
                        TemporaryStorageStream.CopyTo(stream);
                        Project.StorageManager.EndSave(stream, PlatformDispatcher.EmptyDispatcher);
                    }
                    else
                    {
                        NIMessageBox.Show(ProjectExplorerStrings.Error_ProjectInfoIconSaveFailed + ": " + path);
                    }
                }
                catch (PathTooLongException)
                {
                    // The icon is removed from the project when its path is too long to save, so
                    // it doesn't point at a file that was never written.
                    DeleteIcon();
                    NIMessageBox.Show(ProjectExplorerStrings.Error_ProjectInfoIconSaveFailed);
                }

                // Runs after both success and a caught failure so the same stream is not written
                // again on the next save.
                EmptyTemporaryStorageStream();
            }
        }
    }
}

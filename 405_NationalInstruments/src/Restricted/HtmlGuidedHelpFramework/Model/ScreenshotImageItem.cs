using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.ExternalFileSupport.SourceModel;
using NationalInstruments.PlatformFramework.Resources;
using NationalInstruments.ProjectExplorer.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Xml.Linq;

namespace NationalInstruments.Restricted.HtmlGuidedHelpFramework.Model
{
    /// <summary>
    /// Model Definition for Screenshot Image Item Element Type
    /// NOTE: Overriding WriteToStorage instead of WriteToStorageAsync because the image may not be loaded back into memory.
    ///       The image is already seemless to load back in dynamically from disk. Writing asynchronously would require loading
    ///       the image back into memory, which adds additional complications.
    /// </summary>
    public class ScreenshotImageItem : ExternalFileType
    {
        /// <summary>
        /// Model Definition Type String
        /// </summary>
        public const string ModelDefinitionTypeString =
            "NationalInstruments.Restricted.HtmlGuidedHelpFramework.Model.ScreenshotImageItem";

        private const string ElementName = "ScreenshotImageItem";
        private const string ScreenshotImageExtension = ".png";
        
        /// <summary>
        /// Gets the XML element name based on the XML namespace.  E.g., {PlatformFramework}ElementName
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, PlatformFrameworkContract.NamespaceName);
        
        /// <summary>
        /// ScreenshotImageItem factory method.
        /// </summary>
        [ExportDefinitionFactory(ModelDefinitionTypeString)]
        [XmlParserFactoryMethod(ElementName, PlatformFrameworkContract.NamespaceName)]
        public static Element CreateScreenshotImageItem(IElementCreateInfo elementCreateInfo)
        {
            var screenshotImageItem = new ScreenshotImageItem();
            screenshotImageItem.Init(elementCreateInfo);
            return screenshotImageItem;
        }

        /// <summary>
        /// Remove ScreenshotImageItem Envoy from Project.
        /// </summary>
        public void Remove()
        {
            ReferencingEnvoy.RemoveFromProject();
        }

        /// <summary>
        /// Write the image from disk to a new image file on disk
        /// </summary>
        public void ChangeImage(string imageFilePath)
        {
            // The transaction uses a non-dirtying purpose, and the dirty flag is set explicitly
            // below instead.
            using (var transaction = Project.TransactionManager.BeginTransaction("Change screenshot image.",
                                                                                 TransactionPurpose.UserNonDirtying))
            {
                using (var requestedImageStream = LongPathFile.OpenRead(imageFilePath))
                {
                    // The source stream is assigned and then disposed when the using block ends.
                    // This relies on the setter taking what it needs before the stream closes.
                    TemporaryStorageStream = requestedImageStream;
                    Project.TransactionManager.DefaultDirtyState = true; // Mark screenshot dirty so project prompts for save when screenshot image is changed.
                }
                transaction.Commit();
            }
        }
        
        /// <summary>
        /// Writes ScreenshotImageItem to storage. 
        /// Should only be called from ScreenshotImageItemEnvoyService.OnProjectSaveAsync.
        /// </summary>
        public override void WriteToStorage()
        {
            if (TemporaryStorageStream != null)
            {
                // The storage path is always derived from the item's name, as the documentation
                // folder, then "screenshot", then the name plus ".png". Renaming the item changes
                // the save target.
                InitializeStoragePath(LongPath.Combine(ProjectExplorerViewModel.DocumentationFolderName, "screenshot", Name.Last + ScreenshotImageExtension));

                var path = LongPath.Combine(Project.RootDirectoryPath, StoragePath);
                // A null stream means the save could not begin; the user is told, and nothing is
                // written.
                var stream = Project.StorageManager.BeginSave(ElementServices.ReferencingEnvoy, path);
                if (stream != null)
                {
                    // The stream is rewound because earlier reads may have left it at its end;
                    // without this, nothing would be copied.
                    TemporaryStorageStream.Position = 0L;
                    TemporaryStorageStream.CopyTo(stream);
                    Project.StorageManager.EndSave(stream, PlatformDispatcher.EmptyDispatcher, null, null);
                }
                else
                {
                    NIMessageBox.Show(string.Format(CultureInfo.CurrentCulture, LocalizedStrings.ScreenshotImageItem_UnableToSaveScreenshotErrorFormat, path));
                }
                // The pending image is discarded whether or not the save worked, so a failed save
                // is not retried.
                EmptyTemporaryStorageStream();
            }
        }
    }

    [ExportEnvoyServiceFactory]
    [BindsToModelDefinitionType(ScreenshotImageItem.ModelDefinitionTypeString)]
    [ImmediateBind]
    public class ScreenshotImageItemEnvoyServiceFactory : EnvoyServiceFactory
    {
        protected override EnvoyService CreateService()
        {
            return new ScreenshotImageItemEnvoyService();
        }
    }

    [Foundation.Preserve(AllMembers = true)]
    class ScreenshotImageItemEnvoyService : EnvoyService
    {
        protected override System.Threading.Tasks.Task OnProjectSaveAsync(Envoy associatedEnvoy)
        {
            // The property is checked rather than the parameter, and only screenshot items are
            // written. All other envoys complete immediately.
            if (AssociatedEnvoy != null)
            {
                if (AssociatedEnvoy.ReferenceDefinition is ScreenshotImageItem screenshotImageItem)
                    screenshotImageItem.WriteToStorage();
            }

            return AsyncHelpers.CompletedTask;
        }
    }
}

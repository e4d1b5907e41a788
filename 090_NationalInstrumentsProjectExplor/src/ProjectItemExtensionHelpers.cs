using System.Linq;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Shell;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
namespace NationalInstruments.ProjectExplorer
{
    /// <summary>
    /// Extension methods on Envoys for various item information in the Project Explorer
    /// </summary>
    public static class ProjectItemExtensionHelpers
    {
        /// <summary>
        /// Gets the file extension matching this project item
        /// </summary>
        /// <param name="item">Project item to get the extension for</param>
        /// <returns>The file extension for this project item</returns>
        public static string GetFileExtensionForItem(this Envoy item)
        {
            // The document manager is looked up through the item's composition container on every
            // call.
            IDocumentManager documentManager = item.Host.CompositionContainer.GetExportedValue<IDocumentManager>();
            IDocumentTypeInfo documentTypeInfo = documentManager.GetDocumentTypeInfo(item.DocumentTypeIdentifier);

            if (documentTypeInfo != null)
            {
                //If dynamic file type support is false, we should just use the file extension from the document info
                if (!documentTypeInfo.DynamicFileTypeSupport)
                {
                    return documentTypeInfo.FileExtension;
                }

                //QueryService(IProjectItemInfo) should never return multiple matches, so just use the first item
                IProjectItemInfo folderInfo = item.QueryService<IProjectItemInfo>().FirstOrDefault();
                if (folderInfo != null)
                {
                    return folderInfo.FullPath.GetFileNameExtension();
                }
            }
            //Null extensions are okay
            return string.Empty;
        }
    }
}

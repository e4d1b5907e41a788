using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Design;
using NationalInstruments.PanelCommon.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.PanelCommon.Design
{
    /// <summary>
    /// Helper class that converts a <see cref="IDataObject"/> into PanelCommon data that can be copied
    /// and pasted into a Panel Editor.
    /// </summary>
    public class PanelConvertClipboardDataHelper
    {
        //This is the data format that will only be set on data objects created by panels.
        protected string PanelClipboardDataFormat { get; set; }

        /// <summary>
        /// When false, drops coming from outside the product are reported with the files pane error
        /// and never converted.
        /// </summary>
        protected bool IsExternalFileDragSupported { get; set; }

        public virtual IEnumerable<string> SupportedFileFormats { get { return Enumerable.Empty<string>(); } }

        /// <summary>
        /// The data object is changed in place by adding panel formats, and the same object is
        /// returned.
        /// </summary>
        public IDataObject ConvertDataObjectForDragDrop(Envoy envoy, IDataObject dataObject)
        {
            TryConvertDataObjectForDragDropCore(envoy, dataObject);
            return dataObject;
        }

        /// <returns>
        /// A usable palette string for the fileType.
        /// </returns>
        public virtual string GetUsablePaletteStringForFileType(ICompositionHost host, string fileExtension, string resourcePath)
        {
            return null;
        }

        /// <returns>
        /// The error message to display when a drag-drop fails.
        /// </returns>
        public virtual string GetDragOverErrorMessage(Envoy envoy, IDataObject dataObject)
        {
            Envoy fileEnvoy;
            // A null or empty result means the drop is valid.
            return IsValidFilesPaneDragDrop(envoy, dataObject, out fileEnvoy);
        }

        /// <summary>
        /// Converts <see cref="IDataObject"/> obtained from Project Explorer.
        /// </summary>
        /// <param name="host">A reference to <see cref="ICompositionHost" />.</param>
        /// <param name="dataObject">The <see cref="IDataObject" /> data from Project Explorer.</param>
        /// <returns>A <see cref="ClipboardDataConversionResult" /> that contains a <see cref="MergeScript" />, which is applied to the view, or returns null if the <paramref name="dataObject"/> does not require conversion.</returns>
        public ClipboardDataConversionResult TryConvertClipboardDataForCopyPaste(ICompositionHost host, IDataObject dataObject)
        {
            // Data already in the panel format came from a panel and needs no conversion, so null
            // is returned. The generic helper has no panel format.
            if (PanelClipboardDataFormat != null && dataObject.GetDataPresent(PanelClipboardDataFormat))
            {
                return null;
            }

            MergeScript mergeScript;
            // Always null here; the result carries no new file.
            string newFile = null;

            // Dropped external files take priority; only when none of them yields elements does
            // the derived hook build a script.
            string panelScript = GetMergeDataFromFilePathsOutsideProduct(host, dataObject);
            if (!string.IsNullOrEmpty(panelScript))
            {
                mergeScript = MergeScript.FromString(panelScript, host);
            }
            else
            {
                mergeScript = GetMergeScriptFromDataObject(host, dataObject);
                if (mergeScript == null)
                {
                    return null;
                }
            }

            return new ClipboardDataConversionResult(mergeScript, newFile);
        }

        /// <summary>
        /// Is the <paramref name="fileName"/> in the supported file extensions.
        /// </summary>
        /// <param name="fileName">The file name to check.</param>
        /// <returns>True if the file name is supported.</returns>
        private bool IsSupportedFileFormat(string fileName)
        {
            // Matching is by extension and ignores case; a name with no extension is never
            // supported.
            string fileExtension = LongPath.GetExtension(fileName);
            if (string.IsNullOrEmpty(fileExtension))
            {
                return false;
            }

            return SupportedFileFormats.Any(ext => fileExtension.Equals(ext, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Tries a files pane drop first and then, if enabled, an external file drop. Otherwise the
        /// result is marked handled but carries the last error.
        /// </summary>
        public FileDragDropResult TryConvertDataObjectForDragDropCore(Envoy envoy, IDataObject dataObject)
        {
            Envoy fileEnvoy;

            string dragDropError = IsValidFilesPaneDragDrop(envoy, dataObject, out fileEnvoy);
            if (string.IsNullOrEmpty(dragDropError))
            {
                return ConvertProjectItem(fileEnvoy, envoy, dataObject);
            }

            if (IsExternalFileDragSupported)
            {
                dragDropError = IsValidExternalFileDragDrop(envoy, dataObject);
                if (string.IsNullOrEmpty(dragDropError))
                {
                    return ConvertExternalFile(envoy.Host, dataObject);
                }
            }
            return new FileDragDropResult(true, dragDropError, null);
        }

        protected virtual FileDragDropResult ConvertProjectItem(Envoy fileEnvoy, Envoy envoy, IDataObject dataObject)
        {
            string resourcePath = GetResourcePath(fileEnvoy, envoy);
            string fileType = LongPath.GetExtension(resourcePath);

            //Copy the usable name for the type.
            string usableName = GetUsablePaletteStringForFileType(envoy.Host, fileType, resourcePath);
            if (usableName != null)
            {
                // When no palette string is available the format is left unset, yet the result
                // still reports success with the resource path.
                dataObject.SetData(PanelClipboardDataFormat, usableName);
            }

            return new FileDragDropResult(true, null, resourcePath);
        }

        protected virtual MergeScript GetMergeScriptFromDataObject(ICompositionHost host, IDataObject dataObject)
        {
            return null;
        }

        /// <summary>
        /// Loads the files and create an XAML for the target type.
        /// </summary>
        protected virtual string GetMergeDataFromFilePathsOutsideProduct(ICompositionHost host, IDataObject dataObject)
        {
            var validFiles = GetFilePathsWhenDraggingFromOutsideTheProduct(dataObject);

            var allControlElements = new List<Element>();

            // Empty paths and unsupported extensions are skipped, so a drop with only such files
            // returns an empty string.
            foreach (var file in validFiles.Where(file => !string.IsNullOrEmpty(file) && IsSupportedFileFormat(file)))
            {
                string fileType = LongPath.GetExtension(file);

                //Copy the usable name for the type.
                var xaml = GetUsablePaletteStringForFileType(host, fileType, file);
                allControlElements.AddRange(MergeScript.ElementsFromString(xaml, host));
            }

            if (!allControlElements.Any())
            {
                return String.Empty;
            }

            var mergeScriptBuilder = new MergeScriptBuilder(host);
            mergeScriptBuilder.AddElements(allControlElements);
            return mergeScriptBuilder.CreateResult(false).Script;
        }

        protected virtual string GetResourcePath(Envoy fileEnvoy, Envoy panelEnvoy)
        {
            return fileEnvoy.GetFilePath();
        }

        protected virtual string IsValidFilesPaneDragDrop(Envoy envoy, IDataObject dataObject, out Envoy fileEnvoy)
        {
            fileEnvoy = null;
            if (dataObject.GetDataPresent(NationalInstruments.Design.ExternalFileMergeScriptDataService.ClipboardDataFormat))
            {
                var filePath = dataObject.GetData(NationalInstruments.Design.ExternalFileMergeScriptDataService.ClipboardDataFormat) as string;
                var resourceQn = GetDragDropFileQualifiedName(filePath);
                // fileEnvoy is resolved even when the extension is unsupported; a path that does
                // not parse resolves the empty qualified name.
                fileEnvoy = envoy.Project.Resolve(resourceQn, null).FirstOrDefault();

                if (IsSupportedFileFormat(filePath))
                {
                    return null;
                }
                return LocalizedStrings.ClipboardConversionError_FileNotSupported;
            }

            // These formats indicate a project explorer drag that holds no single file item.
            if (dataObject.GetDataPresent("ProjectItemList") || dataObject.GetDataPresent("ProjectExplorerEmptyData"))
            {
                // Drag and drop multiple project items is not supported.
                return LocalizedStrings.ClipboardConversionError_MultipleProjectItems;
            }

            return LocalizedStrings.ClipboardConversionError_NoConvertibleData;
        }

        protected virtual string IsValidExternalFileDragDrop(Envoy envoy, IDataObject dataObject)
        {
            if (dataObject.GetDataPresent(NationalInstruments.Core.DataFormats.FileDrop))
            {
                return null;
            }
            return LocalizedStrings.ClipboardConversionError_FileNotSupported;
        }

        protected virtual FileDragDropResult ConvertExternalFile(ICompositionHost host, IDataObject dataObject)
        {
            string panelScript = GetMergeDataFromFilePathsOutsideProduct(host, dataObject);
            if (!string.IsNullOrEmpty(panelScript))
            {
                dataObject.SetData(PanelClipboardDataFormat, panelScript);
            }

            return new FileDragDropResult(true, null, null);
        }

        /// <summary>
        /// Returns QualifiedName.Empty when the name is empty or does not parse, so the caller
        /// never sees the parse exception.
        /// </summary>
        private QualifiedName GetDragDropFileQualifiedName(string fileEncodedName)
        {
            if (!string.IsNullOrEmpty(fileEncodedName))
            {
                try
                {
                    return QualifiedName.Parse(fileEncodedName);
                }
                catch (InvalidQualifiedNameException)
                {
                }
            }
            return QualifiedName.Empty;
        }

        private static IList<string> GetFilePathsWhenDraggingFromOutsideTheProduct(IDataObject data)
        {
            // Returns an empty list when the file drop data is missing or is not a list of
            // strings.
            IList<string> files = data.GetData(NationalInstruments.Core.DataFormats.FileDrop) as IList<string>;

            return files ?? new List<string>();
        }
    }

    /// <summary>
    /// Provides the results of a file drag-drop.
    /// </summary>
    public class FileDragDropResult
    {
        public bool Handled { get; private set; }
        public object Error { get; private set; }
        public string FileRelativePath { get; private set; }

        /// <summary>
        /// Constructs a FileDragDropResult
        /// </summary>
        /// <param name="handled">True if the FileDragDrop attempt was processed.</param>
        /// <param name="error">The error that resulted during the Drag/Drop.</param>
        /// <param name="fileRelativePath">The relative path to the Dragged and Dropped file.</param>
        public FileDragDropResult(bool handled, object error, string fileRelativePath)
        {
            Handled = handled;
            Error = error;
            FileRelativePath = fileRelativePath;
        }
    }
}

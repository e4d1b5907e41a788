using System.Linq;
using System.Windows;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// When code is pasted into the VI Diagram, a <see cref="VIClipboardDataConverterServiceBase"/> is used to
    /// convert it into a location that does not allow code to be pasted.
    /// </summary>
    public abstract class VIClipboardDataConverterServiceBase : EnvoyService, IClipboardDataConverter
    {
        /// <summary>
        /// When overridden in a derived class, gets the model definition that should not be at the pasting location.
        /// </summary>
        protected virtual string SourceModelDefinitionType { get; }

        /// <summary>
        /// When overridden in a derived class, gets the error message that should appear when code
        /// is pasted to an area that does not allow code.
        /// </summary>
        protected virtual string ErrorMessage { get; }

        /// <inheritdoc/>
        public ClipboardDataConversionResult? ConvertClipboardData(ICompositionHost host, string targetClipboardDataFormat)
        {
            // The clipboard is read in the diagram format up front; when that format is absent the
            // cast yields null.
            var clipboardData = PlatformClipboard.GetData(VirtualInstrument.DiagramClipboardDataFormat) as string;

            // Returning null lets another converter handle the paste, both when the clipboard
            // holds no diagram code and when a different target format is requested.
            if (clipboardData == null || targetClipboardDataFormat != VirtualInstrument.DiagramClipboardDataFormat)
            {
                // If the other data is not diagram code, then another component can handle the data.
                return null;
            }

            // The merge script is built with the host so that its contents can be inspected before
            // anything is pasted.
            var mergeScript = MergeScript.FromString(clipboardData, host);
            return GetClipboardResultFromMergeScript(mergeScript);
        }

        /// <summary>
        /// Returns a Merge script with an error if the Merge script includes the VI as a source model definition type
        /// that is not allowed, or if it includes a NodeDataCollection element with Control Reference in the contents.
        /// </summary>
        /// <remarks>
        /// A panel can be included, but code and panel objects associated with the code may not.
        /// </remarks>
        private ClipboardDataConversionResult? GetClipboardResultFromMergeScript(MergeScript mergeScript)
        {

            // A script without the source model definition tag is allowed through unchecked.
            if (mergeScript.MergeData.TryGetValue(SelectionToolViewModel.SourceModelDefinitionTypeTag, out var sourceModelTag))
            {
                // Code copied from the same kind of definition as this service's
                // SourceModelDefinitionType pastes as usual; only code from other sources is
                // scanned.
                if (BindingKeyword.Parse(sourceModelTag) == SourceModelDefinitionType)
                {
                    return null;
                }
            }
            else
            {
                // If these tags are not defined then there is nothing to check for should paste.
                return null;
            }

            // The first offending merge item decides the result, so later items are not parsed.
            foreach (var mergeItem in mergeScript.MergeItems)
            {
                var clipboardData = GetClipboardResultFromMergeItem(mergeItem);
                if (clipboardData != null)
                {
                    return clipboardData;
                }
            }

            return null;
        }

        /// <summary>
        /// Returns a Merge script with an error if the Merge script includes a NodeDataCollection element with Control Reference in the contents.
        /// </summary>
        /// <remarks>
        /// A panel can be included, but code and panel objects associated with the code may not.
        /// </remarks>
        private ClipboardDataConversionResult? GetClipboardResultFromMergeItem(MergeItemInfo mergeItem)
        {
            // Each item's MOCCode is parsed as XML; malformed content throws instead of returning
            // a result.
            var xml = XElement.Parse(mergeItem.MOCCode);
            var xmlName = XName.Get("ControlReference", VirtualInstrumentNamespaceSchema.ParsableNamespaceName);
            // DescendantsAndSelf also catches an item whose root element is itself a
            // ControlReference, not just nested ones.
            if (xml.DescendantsAndSelf(xmlName).Any())
            {
                // A null payload together with ErrorMessage blocks the paste and reports the
                // reason.
                return new ClipboardDataConversionResult(null, ErrorMessage);
            }
            return null;
        }

        /// <inheritdoc/>
        public DataObjectConversionResult? ConvertDataObject(ICompositionHost host, IDataObject dataObject)
        {
            // Drag-and-drop is checked with the same rules as a paste, so code cannot get in by
            // dragging instead.
            var dragInformation = DragInformation.ExtractDragInformation(VirtualInstrument.DiagramClipboardDataFormat, dataObject);
            if (dragInformation != null)
            {
                foreach (var xmlClipboardData in dragInformation.XmlElements)
                {
                    var dataObjectConversionResult = GetClipboardResultFromMergeScript(MergeScript.FromString(xmlClipboardData, host));
                    if (dataObjectConversionResult != null)
                    {
                        // The clipboard result is rewrapped, keeping only its error message,
                        // because drag operations expect a DataObjectConversionResult.
                        return new DataObjectConversionResult(null, dataObjectConversionResult.ErrorMessage);
                    }
                }
            }

            return null;
        }
    }
}

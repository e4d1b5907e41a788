/*
 * Adapts the panel clipboard conversion helper for HTML panels. It uses the HTML panel clipboard
 * format, turns off external file drags and adds image extensions to the supported formats. A
 * dropped image becomes the URL image control's palette text, with the file's relative URI as its
 * default value. IsValidFilesPaneDragDrop adds component-membership checks on top of the base
 * validation and returns a localized error message, or null when the drop is valid.
 */
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.Composition;
using NationalInstruments.HtmlVI.Design;
using NationalInstruments.LabVIEW.HtmlVI.Resources;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.Design;
using NationalInstruments.VI.WebServer;
using System.Collections.Generic;
using System.Linq;


namespace NationalInstruments.Restricted.HtmlVI.Design
{
    /// <summary>
    /// HtmlVI implementation of the panel clipboard data conversion helper
    /// </summary>
    public class HtmlPanelConvertClipboardHelper : PanelConvertClipboardDataHelper
    {
        public HtmlPanelConvertClipboardHelper()
        {
            PanelClipboardDataFormat = HtmlVIPanelControl.ClipboardDataFormat;
            IsExternalFileDragSupported = false;
        }

        /// <summary>
        /// The base formats come first and the image extensions follow; duplicates are not removed.
        /// </summary>
        public override IEnumerable<string> SupportedFileFormats => base.SupportedFileFormats.Concat(HtmlUrlImageCommands.ImageExtensions);

        /// <summary>
        /// The extension comparison ignores case. Returns null for any non-image extension, and
        /// also when the front panel palette or its "UrlImageControl" element cannot be found.
        /// </summary>
        public override string GetUsablePaletteStringForFileType(ICompositionHost host, string fileExtension, string resourcePath)
        {
            // Image
            if (HtmlUrlImageCommands.ImageExtensions.Contains(fileExtension, System.StringComparer.OrdinalIgnoreCase))
            {
                var paletteElement = HtmlVIPanelControl.GetFrontPanelPalette(host)?.GetPaletteElement("UrlImageControl");

                if (paletteElement != null)
                {
                    // Plain text replacement of the exact empty DefaultValue element with one
                    // holding resourcePath; if the target text lacks that exact element, it is
                    // returned unchanged.
                    return paletteElement.Target.Replace(
                        "<p.DefaultValue>\"\"</p.DefaultValue>",
                        System.FormattableString.Invariant($"<p.DefaultValue>\"{resourcePath}\"</p.DefaultValue>"));
                }
            }

            return null;
        }

        /// <summary>
        /// The value placed in DefaultValue above is the file's URI relative to the panel, as
        /// computed by the web server helper.
        /// </summary>
        protected override string GetResourcePath(Envoy fileEnvoy, Envoy panelEnvoy) => 
            VIWebServerUrlHelpers.GetResourceRelativeUriPath(fileEnvoy, panelEnvoy);

        /// <summary>
        /// Files from outside the product produce no merge data; this pairs with
        /// IsExternalFileDragSupported being false.
        /// </summary>
        protected override string GetMergeDataFromFilePathsOutsideProduct(ICompositionHost host, System.Windows.IDataObject dataObject)
        {
            return string.Empty;
        }

        /// <summary>
        /// A non-empty return is an error message and null means valid. The checks run in order:
        /// any base error wins; then the panel must belong to an Application component; the file
        /// must belong to some component; and that component must be the panel's own or one the
        /// panel's component links to. A null fileEnvoy gives the file-not-found error.
        /// </summary>
        protected override string IsValidFilesPaneDragDrop(Envoy envoy, System.Windows.IDataObject dataObject, out Envoy fileEnvoy)
        {
            var invalidity = base.IsValidFilesPaneDragDrop(envoy, dataObject, out fileEnvoy);

            if (!string.IsNullOrEmpty(invalidity))
            {
                return invalidity;
            }

            if (fileEnvoy != null)
            {
                ComponentDefinition panelComponentDefinition = envoy.GetSelfOrOwningComponentDefinition();

                if (panelComponentDefinition is null ||
                    panelComponentDefinition.ComponentType != ComponentType.Application)
                {
                    return LocalizedStrings.ClipboardConversionError_PanelNotInApplicationComponent;
                }

                ComponentDefinition fileComponentDefinition = fileEnvoy.GetSelfOrOwningComponentDefinition();

                if (fileComponentDefinition is null)
                {
                    return LocalizedStrings.ClipboardConversionError_FileNotInSameComponent;
                }

                // A file in a different component is accepted only when the panel component's
                // referencing envoy lists the file component's referencing envoy among its linked
                // envoys.
                if (fileComponentDefinition != panelComponentDefinition && !panelComponentDefinition.ReferencingEnvoy.
                    LinkedEnvoys.Contains(fileComponentDefinition.ReferencingEnvoy))
                {
                    return LocalizedStrings.ClipboardConversionError_FileNotInSameComponent;
                }

                return null;
            }

            return LocalizedStrings.ClipboardConversionError_FileNotFoundInProject;
        }
    }
}

using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Shell;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Helpers for getting active documents/windows, fixed-pointness, etc
    /// </summary>
    public static class FloatToFixedCommandHelpers
    {
        /// <summary>
        /// GUID for the Convert To Fixed Point window
        /// </summary>
        public const string ConversionWindowGuidText = "{EFCD08BE-3286-4F00-B10B-C64BBBCD7EDB}";

        /// <summary>
        /// Exposes menu items, commands that can be added to Menu/PaletteMenu.xml files
        /// </summary>
        public const string FloatToFixedCommandsDomainId = "NI.FixedPointConversionCommands";

        /// <summary>
        /// Name for the tool window in XML
        /// </summary>
        public const string ConversionWindowCommandsId = "ConvertToFixedPointToolWindow";

        /// <summary>
        /// Gets the active Document, based on the site
        /// </summary>
        public static Document GetDocument(DocumentEditSite site)
        {
            // Null when there is no site or no active document.
            return site?.ActiveDocument;
        }

        /// <summary>
        /// Gets the active DataflowDocument, or null if no active document, or active document isn't a DataflowDocument
        /// </summary>
        public static DataflowDocument GetDataflowDocument(DocumentEditSite site)
        {
            // Null also when the active document is not a DataflowDocument.
            return GetDocument(site) as DataflowDocument;
        }

        /// <summary>
        /// Returns a function definition from the active window, if it exists
        /// </summary>
        public static FunctionDefinition GetFunctionDefinition(DocumentEditSite site)
        {
            var doc = GetDataflowDocument(site);
            return doc?.DataflowFunctionDefinition;
        }

        /// <summary>
        /// Gets the FloatToFixedConversionToolViewModel instance for the specified site.
        /// </summary>
        /// <param name="site">the context from which to attempt to acquire the instance</param>
        /// <returns>the ViewModel or null if not found</returns>
        public static FixedPointConversionToolViewModel GetFixedPointConversionTool(
                DocumentEditSite site)
        {
            // Each missing link in the chain site, edit control, designer and view model ends the
            // lookup with null instead of throwing.
            if (site == null)
            {
                return null;
            }
            
            var editControl = site.EditControl;
            if (editControl == null)
            {
                return null;
            }

            // In a split view the outer control is only a container, so the tool is looked up on
            // the control of the active panel.
            if (editControl is SplitEditControl)
            {
                // The active edit control should be updated to be the edit control for
                // the active panel.
                editControl = ((SplitEditControl)editControl).ActiveEditControl;
            }

            var designerControl = editControl.Designer;
            if (designerControl == null)
            {
                return null;
            }

            var designerViewModel = designerControl.ViewModel;
            if (designerViewModel == null)
            {
                return null;
            }

            return designerViewModel.FindTool<FixedPointConversionToolViewModel>();
        }

        /// <summary>
        /// Returns the fixed-point coercion parameters (FPSE or LV 2011) for this document. Returns
        /// null if not applicable.
        /// </summary>
        public static IFixedPointParameters GetFixedPointParameters(Document document)
        {
            // A null document or one that is not a DataflowDocument yields null rather than an
            // exception.
            var dataflowDocument = document as DataflowDocument;

            var definition = dataflowDocument?.DataflowFunctionDefinition;

            return definition?.FixedPointParameters;
        }
    }
}

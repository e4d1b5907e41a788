using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.Core;

namespace NationalInstruments.Visa.Design
{
	// Shared part, so one loader instance serves every panel palette request.
	[PartCreationPolicy(CreationPolicy.Shared)]
    [ExportPaletteLoader(NationalInstruments.PanelCommon.Design.VisualDefinitionDocumentEditControl.PaletteIdentifier)]
    [PartMetadata("ExportIdentifier", "ProductLevel:Base")]
    [BindsToKeyword(KeywordConstants.NativeTarget)]
    //SDP_EDITOR: Important: do not modify any code in the CreationAndEditing region.
    #region CreationAndEditing
    public class VisaFPPaletteLoader : ResourcePaletteLoader
    {   
        /// <summary>
        /// Contains the xml file for this palette.
        /// </summary>
        protected override string ResourcePath
        {
            get
            {
				// Manifest resource name; it must match the embedded file's namespace path exactly
				// or the palette fails to load.
				return "NationalInstruments.Visa.Design.Plugin.Resources.FPPalette.xml";
            }
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="VisaFPPaletteLoader"/> class.
        /// </summary>
        public VisaFPPaletteLoader()
            : base()
        {
        }
    }
    #endregion
}

using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.Core;

namespace NationalInstruments.Visa.Design
{
    // Shared part, so one loader instance serves every diagram palette request.
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ExportPaletteLoader(NationalInstruments.MocCommon.SourceModel.DiagramPaletteConstants.DiagramPaletteIdentifier)]
    [PartMetadata("ExportIdentifier", "ProductLevel:Base")]
    [BindsToKeyword(KeywordConstants.NativeTarget)]
    //SDP_EDITOR: Important: do not modify any code in the CreationAndEditing region.
    #region CreationAndEditing
    public class VisaBDPaletteLoader : ResourcePaletteLoader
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
				return "NationalInstruments.Visa.Design.Plugin.Resources.BDPalette.xml";
            }
        }
                
        /// <summary>
        /// Initializes a new instance of the <see cref="VisaBDPaletteLoader"/> class.
        /// </summary>
        public VisaBDPaletteLoader()
            : base()
        {       
        }
    }
    #endregion
}

using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Fgen.SystemDesign.SystemModel
{
    /// <summary>  
    /// A ConnectorPortKind for the the FGen Desktop. Exported into the SystemModel.  
    /// </summary> 
    [ExportKind(typeof(FgenDesktopKind))]   
    public class FgenDesktopKind : ConnectorPortKind
    {   
        /// <summary>  
        /// Kind name of the Fgen Desktop ConnectorPortKind.  
        /// </summary>  
        
        public static readonly KindName Name = KindName.Get("Fgen.FgenDesktop", "http://www.ni.com/Fgen.SystemDesign.plugin/SystemModel");  
        
    }
}

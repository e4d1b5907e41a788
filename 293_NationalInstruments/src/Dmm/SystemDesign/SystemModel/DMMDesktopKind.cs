using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DMM.SystemDesign.SystemModel
{
    /// <summary>
    ///  DMM Desktop ConnectorPortKind
    /// </summary>
    [ExportKind(typeof(DMMDesktopKind))]
    public class DMMDesktopKind : ConnectorPortKind
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public DMMDesktopKind() {}

        /// <summary>
        /// Name of Entity
        /// </summary>
        public static readonly KindName Name = KindName.Get(@"DMM.DMMDesktop", @"http://www.ni.com/DMM.SystemDesign.plugin/SystemModel");
   }
}

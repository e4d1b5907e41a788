using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DrateMex.SystemDesigner.SystemModel
{
    ///<summary>
    ///FGenDesktopKind
    ///</summary>
    [ExportKind(typeof(FGenDesktopKind))]
    public class FGenDesktopKind : ConnectorPortKind
    {
        /// <summary>
        ///FGenDesktopKind
        /// </summary>
        public static readonly KindName Name = KindName.Get("DrateMex.FGenDesktop", @"http://www.ni.com/DrateMex.SystemDesigner/SystemModel");
    }
}

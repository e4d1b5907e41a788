using NationalInstruments.Desktop.SystemModel;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DrateMex.SystemDesigner.SystemModel
{
    ///<summary>
    ///FGenPCIModuleKind
    ///</summary>
    [ExportKind(typeof(FGenPCIModuleKind))]
    public class FGenPCIModuleKind : DesktopModuleKind
    {
        /// <summary>
        ///FGenPCIModuleKind
        /// </summary>
        public static readonly KindName Name = KindName.Get("DrateMex.FGenPCIModule", @"http://www.ni.com/DrateMex.SystemDesigner/SystemModel");
    }
}

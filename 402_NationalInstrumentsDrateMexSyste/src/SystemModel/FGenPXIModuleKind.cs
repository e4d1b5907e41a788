using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.DrateMex.SystemDesigner.SystemModel
{
    ///<summary>
    ///FGenPXIModuleKind
    ///</summary>
    [ExportKind(typeof(FGenPXIModuleKind))]
    public class FGenPXIModuleKind : PxiModuleKind
    {
        /// <summary>
        ///FGenPXIModuleKind
        /// </summary>
        public static readonly KindName Name = KindName.Get("DrateMex.FGenPXIModule", @"http://www.ni.com/DrateMex.SystemDesigner/SystemModel");
    }
}

using NationalInstruments.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types;

namespace NationalInstruments.Conversion.Classic.Types
{
    /// <summary>
    /// Stores an Object refnum ID
    /// </summary>
    public class LabVIEWObjectRefnumID : ContainerRefnumID
    {
        /// <summary>
        /// The id of the LabVIEW reference class
        /// </summary>
        /// <remarks>
        /// Corresponds to LVComm::QLVObjectRefnumBase::ClassEnum
        /// </remarks>
        public LabVIEWClassID ClassID { get; set; }

        /// <summary>
        /// The external class type.
        /// </summary>
        /// <remarks>
        /// Corresponds to TDLVObjOMIdImp::m_extClassType
        /// </remarks>
        [ClassicSource("//labview/branches/Orion/dev/source/tdcore/TDOMId.cpp#24", Symbol = "TDLVObjOMIdImp::m_extClassType")]
        public string ClassType { get; set; }

        /// <summary>
        /// The external class name.
        /// </summary>
        /// <remarks>
        /// Corresponds to TDLVObjOMIdImp::m_extClassName
        /// </remarks>
        [ClassicSource("//labview/branches/Orion/dev/source/tdcore/TDOMId.cpp#24", Symbol = "TDLVObjOMIdImp::m_extClassName")]
        public QualifiedName ExternalClassName { get; set; }
    }
}

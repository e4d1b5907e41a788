using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// Heap class representing LabVIEW LeftController
    /// </summary>
    [ClassIDAttribute(ClassID.LeftController)]
    public abstract class LeftController : BlockDiagramController
    {
        /// <summary>
        /// CurrentGen Block Diagram object which owns the right terminal of this controller.
        /// </summary>
        [HeapTagNameAttribute(HeapTagName.RightShiftRegister)]
        [TagDataTypeAttribute(NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.ScopedObjectNoOwner)]
        public DataController RightController
        {
            // Stored under the right shift register tag, but typed as DataController, so it can
            // refer to the right side of either a shift register or a feedback controller.
            get;
            set;
        }
    }
}

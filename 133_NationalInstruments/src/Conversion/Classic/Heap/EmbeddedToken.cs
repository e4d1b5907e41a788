/*
 * Plain data holder whose two properties come from Int32 heap tags; StdContainer builds it as its
 * embedded token under heap class 900.
 */
namespace NationalInstruments.Conversion.Classic.Heap
{
    public class EmbeddedToken
    {
        #region Properties

        [HeapTagName(default(HeapTagName))]
        [TagDataType(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Int32)]
        public int ObjectType { get; set; }

        [HeapTagName(HeapTagName.ActiveDiagram)]
        [TagDataType(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Int32)]
        public int ObjectFlags { get; set; }

        #endregion Properties
    }
}

/*
 * Container data display holding two heap-tagged values, an embedded token and a stream data
 * string, with no conversion overrides of its own.
 */
namespace NationalInstruments.Conversion.Classic.Heap
{
    [ClassID(ClassID.StdContainer)]
    public class StdContainer : DataDisplay
    {
        #region Constants

        private const int EmbeddedTokenHeapClass = 900;

        #endregion Constants

        #region Properties

        /// <summary>
        /// Read as a scoped object without owner and built as an EmbeddedToken under heap class
        /// 900.
        /// </summary>
        [HeapTagName(HeapTagName.EmbedToken)]
        [TagDataType(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.ScopedObjectNoOwner)]
        [PropertyContextHeapClass(EmbeddedTokenHeapClass, typeof(EmbeddedToken))]
        public EmbeddedToken EmbedToken { get; set; }

        [HeapTagName(HeapTagName.StreamData)]
        [TagDataType(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.String)]
        public string StreamData { get; set; }

        #endregion Properties
    }
}

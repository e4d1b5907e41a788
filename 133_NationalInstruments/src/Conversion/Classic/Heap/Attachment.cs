/*
 * Models a cosmetic object that points at one other object: AttachedObject is read from the
 * AttachedObject heap tag as a scoped object.
 */
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.SourceModel;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

namespace NationalInstruments.Conversion.Classic.Heap
{
    [ClassIDAttribute(ClassID.Attachment)]
    public class Attachment : Cosmetic
    {
        [HeapTagNameAttribute( HeapTagName.AttachedObject )]
        [TagDataTypeAttribute( TagDataType.ScopedObject )]
        public BasicObject AttachedObject
        {
            get;
            set;
        }
    }
}

using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;


namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// This represents the state of a Code Interface node inside the node's owning VI.
    /// </summary>
    [ClassID(ClassID.CBox)]
    public class CBox : FormulaBox
    {
        /// <summary>
        /// Additional header files to be included in the generated wrapper.
        /// </summary>
        [HeapTagName(HeapTagName.HeaderFiles)]
        [TagDataType(TagDataType.CompactPascalString)]
        public List<string> HeaderFiles
        {
            get;
            set;
        }

        /// <summary>
        /// Path to the owning VI of this node.
        /// </summary>
        [HeapTagName(HeapTagName.fPath)]
        [TagDataType(TagDataType.Path)]
        public LVPath FPath
        {
            get;
            set;
        }

        /// <summary>
        /// Last modified date.
        /// </summary>
        [HeapTagName(HeapTagName.mDate)]
        [TagDataType(TagDataType.Int32)]
        public int MDate
        {
            get;
            set;
        }

        /// <summary>
        /// Error handling level.
        /// </summary>
        [HeapTagName(HeapTagName.errHandle)]
        [TagDataType(TagDataType.Int32)]
        public int ErrHandle
        {
            get;
            set;
        }

        internal override Task DoPostTraversalAsync(BasicObjectConversionContext context)
        {
            // Code interface nodes are not converted; only NotImplemented is called for them.
            NotImplemented(context);
            return NationalInstruments.Core.AsyncHelpers.CompletedTask;
        }
    }
}

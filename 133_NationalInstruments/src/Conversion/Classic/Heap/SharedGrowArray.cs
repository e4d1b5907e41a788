using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// Represents shared grow array primitives.
    /// </summary>
    [ClassID(ClassID.SharedGrowArrayNode)]
    public abstract class SharedGrowArray : GrowArray
    {
        /// <summary>
        /// The data controller (shared variable DCO) defining the 
        /// referenced shared variable.
        /// </summary>
        [HeapTagName(HeapTagName.SrcDCO)]
        [TagDataType(TagDataType.ScopedObject)]
        public DataController SourceDataController { get; set; }

        /// <summary>
        /// Shared grow array nodes are not converted; they are only reported as not implemented.
        /// </summary>
        internal override Task DoPostTraversalAsync(BasicObjectConversionContext context)
        {
            NotImplemented(context);
            return Core.AsyncHelpers.CompletedTask;
        }
    }
}

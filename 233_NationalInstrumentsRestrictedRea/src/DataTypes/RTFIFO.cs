using NationalInstruments.Core;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Restricted.RealTime.DataTypes
{
    /// <summary>
    /// This file creates NI Types that represent a RT FIFO.
    /// </summary>
    internal static class RTFIFO
    {
        /// <summary>
        /// This ValriTor represents the refnum in a RT FIFO wire
        /// </summary>
        public static readonly ValriTor RTFifoRefnum = CreateRTFifoRefnumType(LocalizationHelpers.NotLocalized("RTFifoRefnum"));

        /// <summary>
        /// The default data type to be transferred in a RT FIFO wire
        /// </summary>
        public static readonly ValriTor RTFifoDefaultDatatype = PFTypes.Int32;

        /// <summary>
        /// The default data type plus RT FIFO refnum
        /// </summary>
        public static readonly ValriTor RTFifoRefnumDefaultDatatype = CreateRTFifoRefnum(RTFifoDefaultDatatype);

        /// <summary>
        /// The read/write behavior of the RTFifo refnum
        /// </summary>
        public static readonly ValriTor RTFifoRWModes = CreateRTFifoReadWriteModes();

        /// <summary>
        /// Creates a generic version of the RT FIFO refnum
        /// </summary>
        public static ValriTor CreateRTFifoRefnum(ValriTor parameter)
        {
            // This fills the single Element parameter. For example, passing Int32 gives
            // RTFifoRefnumDefaultDatatype. That static field is declared after RTFifoRefnum, so
            // RTFifoRefnum is already initialized when the field is built.
            return RTFifoRefnum.ReplaceGenericParameters(new[] { parameter });
        }

        private static ValriTor CreateRTFifoRefnumType(string rtFifoRefnumType)
        {
            var nibuilder = PFTypes.Factory.DefineReferenceClass(rtFifoRefnumType);
            // There is exactly one generic parameter, so CreateRTFifoRefnum must be passed a
            // one-element array.
            nibuilder.MakeGenericParameters(LocalizationHelpers.NotLocalized("Element"));
            // Marks the type as a refnum rather than a tag.
            RefnumAttributes.AddRefnumAttributes(nibuilder, RefnumOrTag.Refnum);

            return nibuilder.CreateType();
        }

        private static ValriTor CreateRTFifoReadWriteModes()
        {
            // Both read and write use one UInt16 enumeration, with polling listed before blocking.
            var modeType = PFTypes.UInt16.MakeEnumeration(LocalizationHelpers.NotLocalized("polling"), LocalizationHelpers.NotLocalized("blocking"));
            var clusterBuilder = PFTypes.Factory.DefineCluster();
            // The read mode field comes first and the write mode field second. This field order
            // defines the cluster.
            clusterBuilder.DefineField(modeType, "read mode");
            clusterBuilder.DefineField(modeType, "write mode");
            return clusterBuilder.CreateType();
        }
    }
}

/*
 * Fixed VISA attribute identifiers for PXI resources, which PxiSession uses to read and write PXI
 * attributes. Each value must equal the identifier the native library expects, since a wrong value
 * names a different attribute or none.
 */
using Ivi.Visa;

namespace NationalInstruments.Visa.Internal
{
    /// <summary>The VISA attribute identifiers that PxiSession reads and writes.</summary>
    internal static class PxiAttribute
    {
        /// <summary>
        /// 0xBFFF0072 is above int.MaxValue, so the unchecked cast lets the constant wrap to a
        /// negative int instead of failing to compile. The other values of this form below follow
        /// the same pattern.
        /// </summary>
        internal const NativeVisaAttribute ManufacturerName = (NativeVisaAttribute)unchecked((int)0xBFFF0072);
        internal const NativeVisaAttribute ModelName = (NativeVisaAttribute)unchecked((int)0xBFFF0077);
        /// <summary>
        /// Values of the 0x3FFF form fit in an int and need no unchecked cast.
        /// </summary>
        internal const NativeVisaAttribute ManufacturerId = (NativeVisaAttribute)0x3FFF00D9;
        internal const NativeVisaAttribute ModelCode = (NativeVisaAttribute)0x3FFF00DF;
        internal const NativeVisaAttribute Slot = (NativeVisaAttribute)0x3FFF00E8;
        /// <summary>
        /// DevNumber through ChassisNumber skip 0x3FFF0203 and 0x3FFF0204; nothing here uses those
        /// two values.
        /// </summary>
        internal const NativeVisaAttribute DevNumber = (NativeVisaAttribute)0x3FFF0201;
        internal const NativeVisaAttribute FunctionNumber = (NativeVisaAttribute)0x3FFF0202;
        internal const NativeVisaAttribute BusNumber = (NativeVisaAttribute)0x3FFF0205;
        internal const NativeVisaAttribute ChassisNumber = (NativeVisaAttribute)0x3FFF0206;
        /// <summary>
        /// SlotPath is another value above int.MaxValue, wrapped the same way as ManufacturerName.
        /// </summary>
        internal const NativeVisaAttribute SlotPath = (NativeVisaAttribute)unchecked((int)0xBFFF0207);
        /// <summary>
        /// SlotLocBusL and SlotLocBusR have adjacent ids, as do the trigger-bus entries that
        /// follow.
        /// </summary>
        internal const NativeVisaAttribute SlotLocBusL = (NativeVisaAttribute)0x3FFF0208;
        internal const NativeVisaAttribute SlotLocBusR = (NativeVisaAttribute)0x3FFF0209;
        internal const NativeVisaAttribute TrigBus = (NativeVisaAttribute)0x3FFF020A;
        internal const NativeVisaAttribute StarTrigBus = (NativeVisaAttribute)0x3FFF020B;
        internal const NativeVisaAttribute StarTrigLines = (NativeVisaAttribute)0x3FFF020C;
        /// <summary>
        /// Bars 0 to 5 take consecutive ids, 0x3FFF0211 to 0x3FFF0216. The base and size groups
        /// below keep the same bar order.
        /// </summary>
        internal const NativeVisaAttribute MemTypeBar0 = (NativeVisaAttribute)0x3FFF0211;
        internal const NativeVisaAttribute MemTypeBar1 = (NativeVisaAttribute)0x3FFF0212;
        internal const NativeVisaAttribute MemTypeBar2 = (NativeVisaAttribute)0x3FFF0213;
        internal const NativeVisaAttribute MemTypeBar3 = (NativeVisaAttribute)0x3FFF0214;
        internal const NativeVisaAttribute MemTypeBar4 = (NativeVisaAttribute)0x3FFF0215;
        internal const NativeVisaAttribute MemTypeBar5 = (NativeVisaAttribute)0x3FFF0216;
        /// <summary>
        /// Base ids for bars 0 to 5 run from 0x3FFF0228 to 0x3FFF022D.
        /// </summary>
        internal const NativeVisaAttribute MemBaseBar0 = (NativeVisaAttribute)0x3FFF0228;
        internal const NativeVisaAttribute MemBaseBar1 = (NativeVisaAttribute)0x3FFF0229;
        internal const NativeVisaAttribute MemBaseBar2 = (NativeVisaAttribute)0x3FFF022A;
        internal const NativeVisaAttribute MemBaseBar3 = (NativeVisaAttribute)0x3FFF022B;
        internal const NativeVisaAttribute MemBaseBar4 = (NativeVisaAttribute)0x3FFF022C;
        internal const NativeVisaAttribute MemBaseBar5 = (NativeVisaAttribute)0x3FFF022D;
        /// <summary>
        /// Size ids for bars 0 to 5 run from 0x3FFF0238 to 0x3FFF023D.
        /// </summary>
        internal const NativeVisaAttribute MemSizeBar0 = (NativeVisaAttribute)0x3FFF0238;
        internal const NativeVisaAttribute MemSizeBar1 = (NativeVisaAttribute)0x3FFF0239;
        internal const NativeVisaAttribute MemSizeBar2 = (NativeVisaAttribute)0x3FFF023A;
        internal const NativeVisaAttribute MemSizeBar3 = (NativeVisaAttribute)0x3FFF023B;
        internal const NativeVisaAttribute MemSizeBar4 = (NativeVisaAttribute)0x3FFF023C;
        internal const NativeVisaAttribute MemSizeBar5 = (NativeVisaAttribute)0x3FFF023D;
        /// <summary>
        /// IsExpress, the link widths, the DSTAR entries and AllowWriteCombining form one run of
        /// consecutive ids, 0x3FFF0240 to 0x3FFF0246.
        /// </summary>
        internal const NativeVisaAttribute IsExpress = (NativeVisaAttribute)0x3FFF0240;
        internal const NativeVisaAttribute SlotLinkWidth = (NativeVisaAttribute)0x3FFF0241;
        internal const NativeVisaAttribute MaxLinkWidth = (NativeVisaAttribute)0x3FFF0242;
        internal const NativeVisaAttribute ActualLinkWidth = (NativeVisaAttribute)0x3FFF0243;
        internal const NativeVisaAttribute DstarBus = (NativeVisaAttribute)0x3FFF0244;
        internal const NativeVisaAttribute DstarLines = (NativeVisaAttribute)0x3FFF0245;
        internal const NativeVisaAttribute AllowWriteCombining = (NativeVisaAttribute)0x3FFF0246;
    }
}

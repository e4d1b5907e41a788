using System;
using JetBrains.Annotations;

namespace NationalInstruments.NativeTarget.Runtime
{
    /// <summary>
    /// Enum corresponding to LabVIEW "Refnum Tags" (although that is not what the native code calls them).
    /// </summary>
    [UsedImplicitly]
    public enum RefnumKind
    {
        /// <summary>
        /// Generic.
        /// </summary>
        GenericRefnum,

        /// <summary>
        /// Datalogging refnum.
        /// </summary>
        DataLogRefnum,

        /// <summary>
        /// Bytestream refnum.
        /// </summary>
        ByteStreamRefnum,

        /// <summary>
        /// Serial/GPIM device refnum.
        /// </summary>
        DeviceRefnum,

        /// <summary>
        /// Occurrence refnum.
        /// </summary>
        OccurRefnum,

        /// <summary>
        /// TCP Network Connection refnum.
        /// </summary>
        TcpNetConnRefnum,

        /// <summary>
        /// VISA refnum (old).
        /// </summary>
        OldVisaRefnum,

        /// <summary>
        /// Generic LabVIEW object refnum.
        /// </summary>
        AutoRefnum,

        /// <summary>
        /// LabVIEW object refnum.
        /// </summary>
        LVObjRefnum,

        /// <summary>
        /// Menu refnum.
        /// </summary>
        MenuRefnum,

        /// <summary>
        /// IVI refnum (old).
        /// </summary>
        OldIviRefnum,

        /// <summary>
        /// IMAQ refnum.
        /// </summary>
        ImaqRefnum,

        /// <summary>
        /// config manager refnum.
        /// </summary>
        VariableConfigurationRefnum,

        /// <summary>
        /// Data socket refnum.
        /// </summary>
        DataSocketRefnum,

        /// <summary>
        /// VISA refnum (new).
        /// </summary>
        VisaRefnum,

        /// <summary>
        /// IVI refnum (new).
        /// </summary>
        IviRefnum,

        /// <summary>
        /// UDP Network Connection refnum.
        /// </summary>
        UdpNetConnRefnum,

        /// <summary>
        /// Notifier refnum.
        /// </summary>
        NotifierRefnum,

        /// <summary>
        /// Queue refnum.
        /// </summary>
        QueueRefnum,

        /// <summary>
        /// Irda Network Connection refnum.
        /// </summary>
        IrdaNetConnRefnum,

        /// <summary>
        /// Generic Class refnum. Not a valid value to specify a data's refnum kind; used internally in the native code.
        /// </summary>
        GenClassRefnum,

        /// <summary>
        /// Tag refnum.
        /// </summary>
        GenClassTagRefnum,

        /// <summary>
        /// DAQmx refnum.
        /// </summary>
        DaqMxRefnum,

        /// <summary>
        /// Event registration reference.
        /// </summary>
        EventRegistrationReference,

        /// <summary>
        /// Dot Net refnum.
        /// </summary>
        DotNetReference,

        /// <summary>
        /// User event refnum.
        /// </summary>
        UserEventRefnum,

        /// <summary>
        /// Unused.
        /// </summary>
        Unused1Refnum,

        /// <summary>
        /// Callback refnum.
        /// </summary>
        CallbackRefnum,

        /// <summary>
        /// Unused.
        /// </summary>
        Unused2Refnum,
        
        /// <summary>
        /// Tag refnum that returns a flattened variant.
        /// </summary>
        GenClassTagFlattenRefnum,

        /// <summary>
        /// User-defined class instance refnum.
        /// </summary>
        UDClassInstanceRefnum,

        /// <summary>
        /// Bluetooth Network Connection refnum.
        /// </summary>
        BtNetConnRefnum,

        /// <summary>
        /// Dataval refnum.
        /// </summary>
        DataValRefnum,

        /// <summary>
        /// Fifo refnum.
        /// </summary>
        FifoRefnum,

        /// <summary>
        /// Tdms file refnum.
        /// </summary>
        TdmsFileRefnum,

        /// <summary>
        /// Python session refnum.
        /// </summary>
        PythonSessionRefnum,

        /// <summary>
        /// Sentinel.
        /// </summary>
        NumRefnumKind,

        /// <summary>
        /// Reserved refnum constants for LabVIEW objects.
        /// </summary>
        SpecialLVObjRefnum = 1000,

        /// <summary>
        /// Reserved refnum constants for TagRefnums.
        /// </summary>
        GenClassTag = 2000,

        // The UDR class kinds 351's UDR native execution helper names (numbers not in the tree).
        ClassTypeUDRef,
        ClassTypedef,
        TaggedRef,
        HybridRef,

        // The async channel wire's refnum kind, which 313's channel wire serializer helper names (the next free value,
        // number not in the tree).
        AsyncChannel,
    }
}

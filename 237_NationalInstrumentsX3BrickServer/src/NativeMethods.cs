/*
 * Drives NXT bricks through the native fantom library. The NativeMethods class holds the enums and
 * small data classes for the direct-command packets, and the nested NXTDevice class builds the
 * Device operations on them. A static thread-pool timer looks for bricks every two seconds and
 * keeps them in a shared dictionary. Once a brick is connected, its own 200 ms polling timer
 * reports the program name, sensor values and battery level through PingBuffer. Each operation
 * goes through the Driver* and DirectCommand_* helpers, which keep native handles in one NXTObject
 * and pass one FantomStatus along each chain of calls, and instance operations lock that NXTObject
 * so native calls on a brick never overlap.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Timers;
using NationalInstruments.X3.BrickServerShared;
using NationalInstruments.X3.Shared;
using MonoMac.CoreFoundation;

namespace NationalInstruments.X3.BrickServerService.Core
{
    using FantomStatus = NativeMethods.FantomStatus;
    using NXTInputPortInfo = NativeMethods.NXTInputPortInfo;
    using NXTOutputPortInfo = NativeMethods.NXTOutputPortInfo;
    using NXTSensorMode = NativeMethods.NXTSensorMode;
    using NXTSensorType = NativeMethods.NXTSensorType;
    using NXTOutputMode = NativeMethods.NXTOutputMode;
    using NXTOutputRegMode = NativeMethods.NXTOutputRegMode;
    using NXTOutputRunState = NativeMethods.NXTOutputRunState;
    using ReadSensorData = NativeMethods.ReadSensorData;
    using UltrasonicReadSensorData = NativeMethods.UltrasonicReadSensorData;
    using TemperatureReadSensorData = NativeMethods.TemperatureReadSensorData;
    using NXTDeviceInfo = NativeMethods.NXTDeviceInfo;

    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT001:AllTypesAreInNationalInstrumentsNamespace",
        Justification = "TODO")]
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace",
        Justification = "TODO")]
    internal class NativeMethods
    {
        // NXT protocol direct commands
        public enum NXTOpcode : byte
        {
            /// <summary>
            /// Members count up from zero, so StartProgram is 0, PlayTone 3, GetInVals 7,
            /// ResetMotorPosition 10, GetBatteryLevel 11, LSGetStatus 14, LSWrite 15, LSRead 16 and
            /// GetCurrProgName 17. Each value is cast into the first byte of a direct-command
            /// packet, so inserting, removing or reordering a member silently changes the opcode of
            /// every member after it.
            /// </summary>
            StartProgram,
            StopProgram,
            PlaySoundFile,
            PlayTone,
            SetOutState,
            SetInMode,
            GetOutState,
            GetInVals,
            ResetInVal,
            MessageWrite,
            ResetMotorPosition,
            GetBatteryLevel,
            StopSoundPlayBack,
            KeepAlive,
            LSGetStatus,
            LSWrite,
            LSRead,
            GetCurrProgName,
            /// <summary>
            /// Invalid and the five Reserved members take positions 18 and 20 to 24, which keeps
            /// the later members at their numbers, with DatalogRead at 25 and GetProperty at 32.
            /// </summary>
            Invalid,
            MessageRead,
            Reserved1,
            Reserved2,
            Reserved3,
            Reserved4,
            Reserved5,
            DatalogRead,
            DatalogSetTimes,
            BTGetContactCount,
            BTGetContactName,
            BTGetConnectionCount,
            BTGetConnectionName,
            SetProperty,
            GetProperty
        } ;

        // NXT input port sensor types
        public enum NXTSensorType : byte
        {
            /// <summary>
            /// The implicit numbering carries meaning here too: No_Sensor is 0, Switch 1,
            /// Light_Active 5, LowSpeed_9V 11, and ColorFull to ColorNone are 13 to 17. The byte is
            /// sent by SetInMode and parsed back from GetInVals, and DirectCommandReadSensorValue
            /// compares the two, so any shift would make every read look like a type change.
            /// </summary>
            [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification
                 = "TODO")] No_Sensor,
            Switch,
            Temperature,
            Reflection,
            Angle,
            [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification
                 = "TODO")] Light_Active,
            [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification
                 = "TODO")] Light_Inactive,
            [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification
                 = "TODO")] Sound_dB,
            [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification
                 = "TODO")] Sound_dBa,
            Custom,
            LowSpeed,
            [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification
                 = "TODO")] LowSpeed_9V,
            HighSpeed,
            ColorFull,
            ColorRed,
            ColorGreen,
            ColorBlue,
            ColorNone
        } ;

        // NXT input port sensor modes
        public enum NXTSensorMode : byte
        {
            /// <summary>
            /// Each mode fills the upper three bits of the mode byte and steps by 0x20.
            /// DirectCommand_GetInputValues casts the reply byte straight to this type, so a byte
            /// that matches no member compares unequal to every mode a caller asks for.
            /// </summary>
            RawMode = 0x00,
            BooleanMode = 0x20,
            TransitionCntMode = 0x40,
            PeriodCounterMode = 0x60,
            PCFullScaleMode = 0x80,
            CelsiusMode = 0xA0,
            FahrenheitMode = 0xC0,
            AngleStepMode = 0xE0
        } ;

        // NXT output port modes
        public enum NXTOutputMode : byte
        {
            /// <summary>
            /// Motor_On, Brake and Regulated are the single bits 0x01, 0x02 and 0x04. Each combined
            /// member is the bitwise OR of those bits, so Motor_On | Brake is 0x03 and all three
            /// together are 0x07.
            /// </summary>
            Coast = 0x00,
            [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification
                 = "TODO")] Motor_On = 0x01,
            Brake = 0x02,
            [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification
                 = "TODO")] Motor_On_Brake = 0x03,
            Regulated = 0x04,
            [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification
                 = "TODO")] Motor_On_Brake_Regulated = 0x07
        } ;

        // NXT output port regulation modes
        public enum NXTOutputRegMode : byte
        {
            /// <summary>
            /// Values 0, 1 and 2 come from implicit numbering and match reply byte 5 of a
            /// GetOutState reply.
            /// </summary>
            [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification
                 = "TODO")] Reg_Idle,
            [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification
                 = "TODO")] Reg_Spedd,
            [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification
                 = "TODO")] Reg_Sync
        } ;

        // NXT output port run states
        public enum NXTOutputRunState : byte
        {
            /// <summary>
            /// Run_State_Idle is 0 and the other states are 0x10, 0x20 and 0x40, parsed from reply
            /// byte 7 of a GetOutState reply.
            /// </summary>
            [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification
                 = "TODO")] Run_State_Idle,
            [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification
                 = "TODO")] Run_State_RampUp = 0x10,
            [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification
                 = "TODO")] Run_State_Running = 0x20,
            [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification
                 = "TODO")] Run_State_RampDown = 0x40
        } ;

        /// <summary>
        /// Every FantomStatus code is counted down from this base. Success is zero, which no member
        /// names, so the code writes (FantomStatus)0 for no error and treats any nonzero status as
        /// a failure.
        /// </summary>
        private const int kStatusOffset = -142000;

        /// <summary>
        /// The codes fall in bands below the base: 5 to 100, then the FW-prefixed codes 189 to 208,
        /// then 300 to 303. kStatusFirst and kStatusLast mark the ends of the range, -142000 and
        /// -142999.
        /// </summary>
        public enum FantomStatus
        {
            kStatusFirst = kStatusOffset, //   (-142000)
            kStatusPairingFailed = kStatusOffset - 5, //   (-142005)
            kStatusBluetoothSearchFailed = kStatusOffset - 6, //   (-142006)
            kStatusSystemLibraryNotFound = kStatusOffset - 7, //   (-142007)
            kStatusUnpairingFailed = kStatusOffset - 8, //   (-142008)
            kStatusInvalidFilename = kStatusOffset - 9, //   (-142009)
            kStatusInvalidIteratorDereference = kStatusOffset - 10, //   (-142010)
            kStatusLockOperationFailed = kStatusOffset - 11, //   (-142011)
            kStatusSizeUnknown = kStatusOffset - 12, //   (-142012)
            kStatusDuplicateOpen = kStatusOffset - 13, //   (-142013)
            kStatusEmptyFile = kStatusOffset - 14, //   (-142014)
            kStatusFirmwareDownloadFailed = kStatusOffset - 15, //   (-142015)
            kStatusPortNotFound = kStatusOffset - 16, //   (-142016)
            kStatusNoMoreItemsFound = kStatusOffset - 17, //   (-142017)
            kStatusTooManyUnconfiguredDevices = kStatusOffset - 18, //   (-142018)
            kStatusCommandMismatch = kStatusOffset - 19, //   (-142019)
            kStatusIllegalOperation = kStatusOffset - 20, //   (-142020)
            kStatusBluetoothCacheUpdateFailed = kStatusOffset - 21, //   (-142021)
            kStatusNonNXTDeviceSelected = kStatusOffset - 22, //   (-142022)
            kStatusRetryConnection = kStatusOffset - 23, //   (-142023)
            kStatusPowerCycleNXT = kStatusOffset - 24, //   (-142024)
            kStatusFeatureNotImplemented = kStatusOffset - 99, //   (-142099)
            kStatusBusTypeUnknown = kStatusOffset - 100, //   (-142100)

            kStatusFWIllegalHandle = kStatusOffset - 189, //   (-142189)
            kStatusFWIllegalFileName = kStatusOffset - 190, //   (-142190)
            kStatusFWOutOfBounds = kStatusOffset - 191, //   (-142191)
            kStatusFWModuleNotFound = kStatusOffset - 192, //   (-142192)
            kStatusFWFileExists = kStatusOffset - 193, //   (-142193)
            kStatusFWFileIsFull = kStatusOffset - 194, //   (-142194)
            kStatusFWAppendNotPossible = kStatusOffset - 195, //   (-142195)
            kStatusFWNoWriteBuffers = kStatusOffset - 196, //   (-142196)
            kStatusFWFileIsBusy = kStatusOffset - 197, //   (-142197)
            kStatusFWUndefinedError = kStatusOffset - 198, //   (-142198)
            kStatusFWNoLinearSpace = kStatusOffset - 199, //   (-142199)
            kStatusFWHandleAlreadyClosed = kStatusOffset - 200, //   (-142200)
            kStatusFWFileNotFound = kStatusOffset - 201, //   (-142201)
            kStatusFWNotLinearFile = kStatusOffset - 202, //   (-142202)
            kStatusFWEndOfFile = kStatusOffset - 203, //   (-142203)
            kStatusFWEndOfFileExpected = kStatusOffset - 204, //   (-142204)
            kStatusFWNoMoreFiles = kStatusOffset - 205, //   (-142205)
            kStatusFWNoSpace = kStatusOffset - 206, //   (-142206)
            kStatusFWNoMoreHandles = kStatusOffset - 207, //   (-142207)
            kStatusFWUnknownErrorCode = kStatusOffset - 208, //   (-142208)
            
            kStatusWiFiSearchFailed = kStatusOffset - 300, //   (-142300)
            kStatusSamanthaLockFailed = kStatusOffset - 301,    // (-142301)
            kStatusSamanthaInvalidPassword = kStatusOffset - 302,   // (-142302)
            kStatusSamanthaFirmwareOutdated = kStatusOffset - 303,  // (-142303)

            kStatusLast = kStatusOffset - 999 //   (-142999) 
        } ;

        /// <summary>
        /// Holds every native handle for one brick connection, and zero means no handle is held.
        /// DriverCreateFile, DriverCreateFileIterator and DriverCreateModuleIterator check for zero
        /// before opening, and each Driver destroy helper sets its handle back to zero. Each
        /// NXTDevice also uses its own instance as the lock that serialises native calls on that
        /// brick, and one static instance holds the discovery iterator.
        /// </summary>
        public class NXTObject
        {
            public uint FileHandle { get; set; }
            public uint FileIterHandle { get; set; }
            public uint ModuleHandle { get; set; }
            public uint ModuleIterHandle { get; set; }
            public uint NXTHandle { get; set; }
            public uint NXTIterHandle { get; set; }
        }

        /// <summary>
        /// Decoded form of a GetInVals reply, filled by DirectCommand_GetInputValues from reply
        /// bytes 3 to 14.
        /// </summary>
        public class NXTInputPortInfo
        {
            public bool ValidFlag { get; set; }
            public bool CalibratedFlag { get; set; }
            public NXTSensorType SensorType { get; set; }
            public NXTSensorMode SensorMode { get; set; }
            public ushort Raw { get; set; }
            public ushort Normalized { get; set; }
            public short Scaled { get; set; }
            public short Calibrated { get; set; }
        }

        /// <summary>
        /// Decoded form of a GetOutState reply, filled by DirectCommand_GetOutputValues from reply
        /// bytes 3 to 23. The four counters are signed 32-bit values.
        /// </summary>
        public class NXTOutputPortInfo
        {
            public sbyte Power { get; set; }
            public NXTOutputMode Mode { get; set; }
            public NXTOutputRegMode RegMode { get; set; }
            public sbyte TurnRatio { get; set; }
            public NXTOutputRunState RunState { get; set; }
            public int TachoLimit { get; set; }
            public int TachoCount { get; set; }
            public int BlockTachoCount { get; set; }
            public int RotationCount { get; set; }
        }

        /// <summary>
        /// Result of the low-speed ultrasonic read; of its fields, only Centimeters leaves
        /// DirectCommandGetUltrasonicReading.
        /// </summary>
        public class UltrasonicReadSensorData
        {
            public bool Valid { get; set; }
            public int Centimeters { get; set; }
            public byte[] ReadBuffer { get; set; }
        }

        /// <summary>
        /// Result of the low-speed temperature read; of its fields, only Temperature leaves
        /// DirectCommand_GetTemperatureReading, in Celsius or Fahrenheit as requested.
        /// </summary>
        public class TemperatureReadSensorData
        {
            public bool Valid { get; set; }
            public double Temperature { get; set; }
            public byte[] ReadBuffer { get; set; }
        }

        /// <summary>
        /// The part of NXTInputPortInfo that DirectCommandReadSensorValue returns. When the port
        /// was not reconfigured and the reading is invalid, all three values are set to zero.
        /// </summary>
        public class ReadSensorData
        {
            public bool ValidFlag { get; set; }
            public short ScaledValue { get; set; }
            public ushort NormalizedValue { get; set; }
            public ushort RawValue { get; set; }
        }

        /// <summary>
        /// Selects how DirectCommandReadTouchSensor reads the switch value; ReadSensor always
        /// passes Pressed.
        /// </summary>
        public enum NXTButtonMode
        {
            Pressed = 0,
            Released = 1,
            Bumped = 2,
        } ;

        public enum NXTColorSensorLampColor
        {
            Red = 0,
            Green = 1,
            Blue = 2,
        } ;

        public enum NXTColorSensorMode
        {
            ColorDetector = 0,
            ColorLightSensor = 1
        }

        /// <summary>
        /// Name and free flash in bytes, as returned by DriverGetDeviceInfo. GetStorageInfo divides
        /// the flash by 1024 to report kilobytes.
        /// </summary>
        public class NXTDeviceInfo
        {
            public string Name { get; set; }
            public int AvailableFlash { get; set; }
        }

        /// <summary>
        /// How a file is opened for writing. FileModeFromName returns only LinearWrite or
        /// StandardWrite, while DriverOpenFileForWrite also handles the two data modes.
        /// </summary>
        public enum WriteMode
        {
            StandardWrite,
            LinearWrite,
            DataWrite,
            DataAppend
        }

        /// <summary>
        /// One NXT brick behind the Device abstraction. The constructor builds the port table,
        /// Connect opens a native handle and starts polling, and Disconnect or Dispose releases the
        /// handle. In between, public operations take the lock on _nxtObject and run short chains
        /// of native calls through the helpers below.
        /// </summary>
        internal class NXTDevice : Device
        {
            /// <summary>
            /// Milliseconds between polling ticks while connected. It is also the pause between the
            /// two tones of PlayDownloadCompleteSound.
            /// </summary>
            private const int BrickPollingRate = 200;
            /// <summary>
            /// Bricks found by discovery, keyed by resource id. Only the discovery tick writes it,
            /// and always under its own lock; ScanForDevices copies it out.
            /// </summary>
            private static Dictionary<string, AvailableDeviceInfo> _knownDevices = new Dictionary<string, AvailableDeviceInfo>();
            /// <summary>
            /// Holds the NXT iterator handle during a scan, and it is also the lock that
            /// ScanForNXTs and WaitTillItsSafeToQuit share, so shutdown cannot set _quitting while
            /// a scan is inside the native library.
            /// </summary>
            private static NXTObject _scanIteratorObject = new NXTObject();
            [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased",
                Justification = "TODO")]
            [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased",
                Justification = "TODO")]
            private const int DEVICE_DISCOVERY_POLLING_RATE = 2000; // 2000 ms = 2 seconds.
            /// <summary>
            /// Lets only one discovery tick work at a time. Each tick increments it, scans only
            /// when the result is 1, and always decrements it in its finally block.
            /// </summary>
            private static int _scanInterlock = 0;
            /// <summary>
            /// Raised during shutdown. Once it is set, ScanForNXTs returns an empty list and makes
            /// no native call.
            /// </summary>
            private static bool _quitting;
            private static System.Threading.Timer _scanTimer;
            /// <summary>
            /// Index of the next data-log sample. Each sample's time is this index multiplied by
            /// _dataLogPeriod_s.
            /// </summary>
            private int _dataLogCounter;
            private double _dataLogPeriod_s;
            /// <summary>
            /// Non-null while a data-log session is running. PollingBrickTimer_OnTimer skips sensor
            /// and battery polling while it is set, and StopDataLogSession acts only when it is
            /// set.
            /// </summary>
            private System.Timers.Timer _dataLogTimer;
            /// <summary>
            /// Sample count worked out from duration and period; logging goes on while the counter
            /// does not exceed it.
            /// </summary>
            private int _dataLogTotalNumSamples;
            /// <summary>
            /// Start of the running program's data space inside the command.mod IO map, as read by
            /// FixupDsOffset. While it is zero, ReadVMMemory returns null and WriteVMMemory writes
            /// nothing.
            /// </summary>
            private int _dataSpaceOffset;
            private NXTObject _nxtObject;
            /// <summary>
            /// Reentrancy counter for PollingBrickTimer_OnTimer, used the same way as
            /// _scanInterlock.
            /// </summary>
            private int _pollSemaphore;
            /// <summary>
            /// Serial-number string last returned by FindNXT on macOS; a full native scan runs only
            /// when this string changes.
            /// </summary>
            private static string _knownNXTSerialNumbers = string.Empty;
            private IEnumerable<DataLogPortConfigInfo> _dataLogPortConfigList = new List<DataLogPortConfigInfo>();

            #region NXT FANTOM API dll function imports

            /// <summary>
            /// Returns a pointer to a CoreFoundation string of attached serial numbers. The
            /// discovery tick wraps it in a CFString and disposes it in its finally block.
            /// </summary>
            [DllImport("FindNXTMac.dll", CallingConvention = CallingConvention.Cdecl)]
            static extern System.IntPtr FindNXT();

            /// <summary>
            /// Sends one raw direct-command packet, passing both array sizes explicitly so the
            /// marshaller uses SizeParamIndex. Every FantomStatus in these imports is passed by
            /// ref, so one status value can be updated in place and carried through a sequence of
            /// calls.
            /// </summary>
            [DllImport("fantom.dll", CallingConvention = CallingConvention.Cdecl)]
            public static extern void nFANTOM100_iNXT_sendDirectCommand(
                uint nxtHandle,
                byte requireResponse,
                [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 3)] byte[] inputBufferPtr,
                uint inputBufferSize,
                [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 5)] byte[] outputBufferPtr,
                uint outputBufferSize,
                ref FantomStatus status);

            /// <summary>
            /// Creates the iterator over attached bricks. DriverCreateNXTIterator passes 0 both for
            /// the Bluetooth search flag and for its timeout.
            /// </summary>
            [DllImport("fantom.dll", CallingConvention = CallingConvention.Cdecl)]
            public static extern UInt32 nFANTOM100_createNXTIterator(UInt32 searchBluetooth, UInt32 bluetoothSearchTimeout, ref FantomStatus status);

            /// <summary>
            /// Ansi marshalling with BestFitMapping off and ThrowOnUnmappableChar on means a string
            /// argument holding characters outside the ANSI code page throws instead of being
            /// silently replaced. Each import declared with these settings behaves the same way.
            /// </summary>
            [DllImport("fantom.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, BestFitMapping = false,
                ThrowOnUnmappableChar = true)]
            public static extern void nFANTOM100_iNXTIterator_getName(UInt32 nxtIteratorHandle, StringBuilder resourceString, ref FantomStatus status);

            [DllImport("fantom.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, BestFitMapping = false,
                ThrowOnUnmappableChar = true)]
            public static extern void nFANTOM100_iNXTIterator_advance(UInt32 nxtIteratorHandle, ref FantomStatus status);

            [DllImport("fantom.dll", CallingConvention = CallingConvention.Cdecl)]
            public static extern void nFANTOM100_destroyNXTIterator(UInt32 nxtIteratorHandle, ref FantomStatus status);

            /// <summary>
            /// Opens a brick by resource id and returns its handle. Connect treats any nonzero
            /// handle as success, and both callers pass 0 for checkFWversion.
            /// </summary>
            [DllImport("fantom.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, BestFitMapping = false,
                ThrowOnUnmappableChar = true)]
            public static extern uint nFANTOM100_createNXT([MarshalAs(UnmanagedType.LPStr)]
                string resourceString, ref FantomStatus status, byte checkFWversion);

            [DllImport("fantom.dll", CallingConvention = CallingConvention.Cdecl)]
            public static extern void nFANTOM100_destroyNXT(uint nxtHandle, ref FantomStatus status);

            /// <summary>
            /// Fills the caller's StringBuilder with the brick name and a six-byte address.
            /// DriverGetDeviceInfo gives the name buffer 30 characters and keeps only the name and
            /// free flash.
            /// </summary>
            [DllImport("fantom.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, BestFitMapping = false,
                ThrowOnUnmappableChar = true)]
            public static extern void nFANTOM100_iNXT_getDeviceInfo(UInt32 nxtHandle,
                StringBuilder name, [MarshalAs(UnmanagedType.LPArray, SizeConst = 6)]
                byte[] address, ref UInt32 signalStrength, ref UInt32 availableFlash,
                ref FantomStatus status);

            /// <summary>
            /// Returns the file handle that the iFile functions below act on. DriverCreateFile
            /// stores it in NXTObject.FileHandle, and DriverDestroyFile releases it.
            /// </summary>
            [DllImport("fantom.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, BestFitMapping = false,
                ThrowOnUnmappableChar = true)]
            public static extern uint nFANTOM100_iNXT_createFile(uint nxtHandle, [MarshalAs(UnmanagedType.LPStr)]
                string filename, ref FantomStatus status);

            [DllImport("fantom.dll", CallingConvention = CallingConvention.Cdecl)]
            public static extern void nFANTOM100_iFile_openForWrite(uint fileHandle, uint fileSize, ref FantomStatus status);

            [DllImport("fantom.dll", CallingConvention = CallingConvention.Cdecl)]
            public static extern void nFANTOM100_iFile_openForLinearWrite(uint fileHandle, uint sizeInBytes, ref FantomStatus status);

            [DllImport("fantom.dll", CallingConvention = CallingConvention.Cdecl)]
            public static extern void nFANTOM100_iFile_openForDataWrite(uint fileHandle, uint sizeInBytes, ref FantomStatus status);

            [DllImport("fantom.dll", CallingConvention = CallingConvention.Cdecl)]
            public static extern void nFANTOM100_iFile_openForDataAppend(uint fileHandle, ref FantomStatus status);

            [DllImport("fantom.dll", CallingConvention = CallingConvention.Cdecl)]
            public static extern void nFANTOM100_iFile_openForRead(uint fileHandle, ref FantomStatus status);

            [DllImport("fantom.dll", CallingConvention = CallingConvention.Cdecl)]
            public static extern void nFANTOM100_iFile_remove(uint fileHandle, ref FantomStatus status);

            [DllImport("fantom.dll", CallingConvention = CallingConvention.Cdecl)]
            public static extern void nFANTOM100_iFile_write(uint fileHandle, [MarshalAs(UnmanagedType.LPArray)]
                byte[] writeBuffer, uint writeBufferLength, ref FantomStatus status);

            [DllImport("fantom.dll", CallingConvention = CallingConvention.Cdecl)]
            public static extern void nFANTOM100_iFile_close(uint fileHandle, ref FantomStatus status);

            [DllImport("fantom.dll", CallingConvention = CallingConvention.Cdecl)]
            public static extern UInt32 nFANTOM100_iFile_getAvailableSize(uint fileHandle, ref FantomStatus status);

            [DllImport("fantom.dll", CallingConvention = CallingConvention.Cdecl)]
            public static extern UInt32 nFANTOM100_iFile_getSize(uint fileHandle, ref FantomStatus status);

            [DllImport("fantom.dll", CallingConvention = CallingConvention.Cdecl)]
            public static extern void nFANTOM100_iFile_read(uint fileHandle, [MarshalAs(UnmanagedType.LPArray)]
                byte[] readBuffer, uint readBufferLength, ref FantomStatus status);

            [DllImport("fantom.dll", CallingConvention = CallingConvention.Cdecl)]
            public static extern void nFANTOM100_iNXT_destroyFile(uint nxtHandle, uint fileHandle, ref FantomStatus status);

            /// <summary>
            /// The IO-map helpers reach command.mod through module iteration, in this order: create
            /// an iterator for the name, take its module, read or write, then destroy the module
            /// and then the iterator.
            /// </summary>
            [DllImport("fantom.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, BestFitMapping = false,
                ThrowOnUnmappableChar = true)]
            public static extern uint nFANTOM100_iNXT_createModuleIterator(uint nxtHandle, [MarshalAs(UnmanagedType.LPStr)]
                string moduleNamePattern, ref FantomStatus status);

            [DllImport("fantom.dll", CallingConvention = CallingConvention.Cdecl)]
            public static extern UInt32 nFANTOM100_iModuleIterator_getModule(UInt32 modIterHandle, ref FantomStatus status);

            [DllImport("fantom.dll", CallingConvention = CallingConvention.Cdecl)]
            public static extern UInt32 nFANTOM100_iModule_writeIOMap(uint moduleHandle, uint offset, uint numberBytesToWrite,
                [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 2)] byte[] dataBuffer, ref FantomStatus status);

            [DllImport("fantom.dll", CallingConvention = CallingConvention.Cdecl)]
            public static extern void nFANTOM100_iNXT_destroyModule(uint nxtHandle, uint moduleHandle, ref FantomStatus status);

            [DllImport("fantom.dll", CallingConvention = CallingConvention.Cdecl)]
            public static extern void nFANTOM100_iNXT_destroyModuleIterator(uint nxtHandle, uint modIterHandle, ref FantomStatus status);

            [DllImport("fantom.dll", CallingConvention = CallingConvention.Cdecl)]
            public static extern UInt32 nFANTOM100_iModule_readIOMap(uint moduleHandle, uint offset, uint numberBytesToRead,
                [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 2)] byte[] dataBuffer, ref FantomStatus status);

            [DllImport("fantom.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, BestFitMapping = false,
                ThrowOnUnmappableChar = true)]
            public static extern void nFANTOM100_iNXT_setName(uint nxtHandle, [MarshalAs(UnmanagedType.LPStr)]
                string newName, ref FantomStatus status);

            [DllImport("fantom.dll", CallingConvention = CallingConvention.Cdecl)]
            public static extern void nFANTOM100_iNXT_getFirmwareVersion(UInt32 nxtHandle, ref byte protocolVersionMajor,
                ref byte protocolVersionMinor, ref byte firmwareVersionMajor,
                ref byte firmwareVersionMinor, ref FantomStatus status);

            [DllImport("fantom.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, BestFitMapping = false,
                ThrowOnUnmappableChar = true)]
            public static extern uint nFANTOM100_iNXT_createFileIterator(uint nxtHandle, [MarshalAs(UnmanagedType.LPStr)]
                string filePattern, ref FantomStatus status);

            [DllImport("fantom.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, BestFitMapping = false,
                ThrowOnUnmappableChar = true)]
            public static extern void nFANTOM100_iFileIterator_getName(uint iterHandle, StringBuilder filename, ref FantomStatus status);

            [DllImport("fantom.dll", CallingConvention = CallingConvention.Cdecl)]
            public static extern uint nFANTOM100_iFileIterator_getSize(uint fileIterHandle, ref FantomStatus status);

            [DllImport("fantom.dll", CallingConvention = CallingConvention.Cdecl)]
            public static extern uint nFANTOM100_iFileIterator_getFile(uint fileIterHandle, ref FantomStatus status);

            [DllImport("fantom.dll", CallingConvention = CallingConvention.Cdecl)]
            public static extern void nFANTOM100_iFileIterator_advance(uint iterHandle, ref FantomStatus status);

            [DllImport("fantom.dll", CallingConvention = CallingConvention.Cdecl)]
            public static extern void nFANTOM100_iNXT_destroyFileIterator(uint nxtHandle, uint iterHandle, ref FantomStatus status);

            /// <summary>
            /// Returns a byte that DriverIsPaired treats as true when it is nonzero.
            /// </summary>
            [DllImport("fantom.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, BestFitMapping = false,
                ThrowOnUnmappableChar = true)]
            public static extern byte nFANTOM100_isPaired([MarshalAs(UnmanagedType.LPStr)]
                string resourceName, ref FantomStatus status);

            [DllImport("fantom.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, BestFitMapping = false,
                ThrowOnUnmappableChar = true)]
            public static extern void nFANTOM100_pairBluetooth([MarshalAs(UnmanagedType.LPStr)]
                string resourceName, [MarshalAs(UnmanagedType.LPStr)]
                string passkey, StringBuilder pairedResourceName, ref FantomStatus status);

            [DllImport("fantom.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, BestFitMapping = false,
                ThrowOnUnmappableChar = true)]
            public static extern void nFANTOM100_unpairBluetooth([MarshalAs(UnmanagedType.LPStr)]
                string resourceName, ref FantomStatus status);
            #endregion

            /// <summary>
            /// This should be called on the brickserver thread while it's trying to get quit.
            /// </summary>
            public static void WaitTillItsSafeToQuit()
            {
                // Stopping the timer first means no new discovery tick can start. Taking the scan
                // lock afterwards waits for any tick already inside ScanForNXTs to finish before
                // _quitting is raised. If discovery never started, or a tick already disposed the
                // timer, nothing is done.
                if (_scanTimer != null)
                {
                    // Ask the threadpool not to call our callback anymore.
                    _scanTimer.Change(Timeout.Infinite, Timeout.Infinite);
                    if (_scanIteratorObject != null)
                    {
                        lock (_scanIteratorObject)
                        {
                            // If we are definitely in control of the _iteratorObject when the _timer is stopped,
                            // then we don't need to lock every single dll call.
                            _quitting = true;
                        }
                    }
                }
                return;
            }

            /// <summary>
            /// A program counts as running whenever the last polled program name is non-empty.
            /// DirectCommandReadSensorValue and GetLiveSensorValues both check this before touching
            /// sensor modes.
            /// </summary>
            public bool IsRunning { get { return !String.IsNullOrEmpty(ActiveProgramName); } }
            /// <summary>
            /// Status of the most recent GetCurrProgName command cast to int, written on each
            /// polling tick.
            /// </summary>
            public int LastDirectCommandError { get; private set; }

            /// <summary>
            /// Discovery stops when WaitTillItsSafeToQuit stops this timer, or when a tick disposes
            /// it after a DllNotFoundException or an undefined iterator status.
            /// </summary>
            public static void StartDiscovery()
            {
                _scanTimer = new System.Threading.Timer(
                    NXTDeviceEnumerate_OnTimer,
                    null, // Pass no extra argument to OnTimer-- it doesn't need to know about us.
                    DEVICE_DISCOVERY_POLLING_RATE, // Start the timer in DiscoveryRate milliseconds from now.
                    DEVICE_DISCOVERY_POLLING_RATE);    // Fire the timer every DiscoveryRate milliseconds, if it's not still running.

            }

            /// <summary>
            /// The port table lists the inputs 1.1 to 1.4 as numbers 0 to 3 and the outputs 1.A to
            /// 1.C as numbers 0 to 2, so a port number alone does not tell an input from an output;
            /// callers look ports up by name. The polling timer is created stopped and runs only
            /// after Connect. A Bluetooth resource id is rewritten before the device info is
            /// stored.
            /// </summary>
            public NXTDevice(AvailableDeviceInfo deviceInfo)
            {
                _nxtObject = new NXTObject();
                TheDeviceInfo = ConvertAvailableDeviceInfoForBluetooth(deviceInfo);
                PollingBrickTimer = new System.Threading.Timer(PollingBrickTimer_OnTimer, null, Timeout.Infinite, Timeout.Infinite);
                _dataSpaceOffset = 0;
                ActiveProgramName = string.Empty;
                Ports = new List<DevicePort>();
                Ports.Add(new DevicePort { Name = "1.1", LayerNumber = 0, PortNumber = 0 });
                Ports.Add(new DevicePort { Name = "1.2", LayerNumber = 0, PortNumber = 1 });
                Ports.Add(new DevicePort { Name = "1.3", LayerNumber = 0, PortNumber = 2 });
                Ports.Add(new DevicePort { Name = "1.4", LayerNumber = 0, PortNumber = 3 });
                Ports.Add(new DevicePort { Name = "1.A", LayerNumber = 0, PortNumber = 0 });
                Ports.Add(new DevicePort { Name = "1.B", LayerNumber = 0, PortNumber = 1 });
                Ports.Add(new DevicePort { Name = "1.C", LayerNumber = 0, PortNumber = 2 });
            }

            /// <summary>
            /// Starts from status zero and reports the status that the create, open, write, close
            /// and destroy chain in DownloadFileData ends with. Only the two FW out-of-space codes
            /// set InsufficientStorage. An existing file without overwrite is therefore an error
            /// with code kStatusFWFileExists, but not a storage shortage.
            /// </summary>
            public override void DownloadFileToDevice(FileStorageLocation? storageLocation, string fileName, byte[] data, bool overwrite,
                ref DownloadFileToDeviceResponse response)
            {
                var fantomStatus = (FantomStatus) 0;
                DownloadFileData(fileName, data, overwrite, ref fantomStatus);

                response.Error = (fantomStatus != 0);
                response.ErrorCode = (int) fantomStatus;
                response.InsufficientStorage = (fantomStatus == FantomStatus.kStatusFWNoSpace ||
                                                fantomStatus == FantomStatus.kStatusFWNoLinearSpace);
                return;
            }

            // reset the rotation counter for specific or all ports on the brick
            public override void ResetPortCount(String port)
            {
                lock (_nxtObject)
                {
                    var fantomStatus = (FantomStatus)0;
                    byte[] ports = null;
                    
                    // A null or empty port resets output ports 0, 1 and 2. Otherwise every port
                    // whose Name equals the argument is reset, and an unknown name matches
                    // nothing, so no command is sent. All resets share one status, and it is
                    // thrown away.
                    if (String.IsNullOrEmpty(port))
                        ports = new byte[] {0,1,2};
                    else
                        ports = (from p in Ports where p.Name == port select p.PortNumber).ToArray<byte>();

                    foreach (byte portNum in ports)
                        DirectCommand_ResetMotorPosition(_nxtObject, portNum, false, ref fantomStatus);

                }
            }

            // list the NXT device's storage files
            public override void ListFiles(FileStorageLocation storageLocation, ListFilesResponse listFileResponse)
            {
                lock (_nxtObject)
                {
                    var fileList = new List<DeviceFileFolderInfo>();
                    var status = (FantomStatus) 0;
                    bool error = false;
                    bool noMoreFiles = false;
                    // DriverCreateFileIterator returns true only when the brick reports
                    // kStatusFWFileNotFound, so a brick with no files skips the loop and returns
                    // an empty list.
                    if (!DriverCreateFileIterator(_nxtObject, "*.*", ref status))
                    {
                        do
                        {
                            try
                            {
                                var info = new DeviceFileFolderInfo
                                                {
                                                    Name = DriverGetFileNameFromIterator(_nxtObject, ref status),
                                                    FileSize = DriverGetFileSizeFromIterator(_nxtObject, ref status),
                                                    FileChecksum = null
                                                };
                                fileList.Add(info);

                                // Advance returns true on kStatusFWFileNotFound, which ends the
                                // loop normally. Any other nonzero status ends it as an error, and
                                // so does an AccessViolationException from the native calls.
                                noMoreFiles = DriverAdvanceFileIterator(_nxtObject, ref status);
                                if (status != 0)
                                {
                                    error = true;
                                }
                            }
                            catch (AccessViolationException e)
                            {
                                X3Log.DebugLog.ReportError(e, "NXT: Caught exception during NXT List Files");
                                error = true;
                            }
                            
                        } while (!error && !noMoreFiles);
                    }

                    // Clearing the status here keeps the normal not-found result of the last
                    // advance from marking the listing as failed, so Error reflects only the
                    // iterator teardown.
                    status = (FantomStatus) 0;
                    DriverDestroyFileIterator(_nxtObject, ref status);
                    listFileResponse.FileList = fileList;
                    listFileResponse.Error = (status != 0);
                }
            }

            public override void GetStorageInfo(ref GetStorageInfoResponse theResponse)
            {
                lock (_nxtObject)
                {
                    var fantomStatus = (FantomStatus) 0;
                    // The division truncates to whole kilobytes, so 61500 free bytes are reported
                    // as 60.
                    NXTDeviceInfo nxtDeviceInfo = DriverGetDeviceInfo(_nxtObject, ref fantomStatus);
                    // The flash values are in bytes.
                    theResponse.FlashFreeKB = nxtDeviceInfo.AvailableFlash/1024;
                    theResponse.FlashTotalKB = 0x74;
                }
            }

            public override void PlayTone(int tone, int duration)
            {
                lock (_nxtObject)
                {
                    var status = (FantomStatus) 0;
                    var inputBufferPtr = new byte[5];
                    var outputBufferPtr = new byte[2];

                    // Tone and duration are cast to ushort and split into low and high bytes by
                    // BitConverter, which on a little-endian host puts 0x20B as 0x0B then 0x02. A
                    // value above 65535 wraps, so 70000 becomes 4464.
                    byte[] toneBytes = BitConverter.GetBytes((ushort) tone);
                    byte[] durationBytes = BitConverter.GetBytes((ushort) duration);
                    inputBufferPtr[0] = (byte) NXTOpcode.PlayTone;
                    inputBufferPtr[1] = toneBytes[0];
                    inputBufferPtr[2] = toneBytes[1];
                    inputBufferPtr[3] = durationBytes[0];
                    inputBufferPtr[4] = durationBytes[1];

                    // The two-byte reply buffer and the status stay inside this method.
                    nFANTOM100_iNXT_sendDirectCommand(
                        _nxtObject.NXTHandle,
                        1,
                        inputBufferPtr,
                        (uint) inputBufferPtr.Length,
                        outputBufferPtr,
                        (uint) outputBufferPtr.Length,
                        ref status);
                }
            }

            /// <summary>
            /// Reads the port with the type and mode that AddRemovePortHardware stored on it.
            /// </summary>
            public double ReadSensor(DevicePort port)
            {
                return ReadSensor(port.PortNumber, port.Type, port.Mode);
            }

            /// <summary>
            /// Chooses the reading from the numeric hardware type and returns NaN for any type not
            /// listed. Mode picks the unit or field for each type: for types 5 and 30 a nonzero
            /// mode converts centimeters to inches, and for types 7 and 8 mode 1 gives rotations,
            /// mode 2 gives power and any other mode gives the raw rotation count.
            /// </summary>
            public double ReadSensor(byte PortNumber, byte Type, sbyte Mode)
            {
                double temp = double.NaN;

                switch (Type)
                {
                    case 5:
                    case 30:
                        temp = DirectCommandGetUltrasonicReading(_nxtObject, PortNumber);
                        if (Mode != 0)
                        {
                            // Multiplies by 0.393701 inches per centimeter, so a 100 cm reading
                            // returns 39.3701.
                            temp = temp*0.393701;
                        }
                        break;
                    case 7:
                    case 8:
                        var status = (FantomStatus) 0;
                        // The output state is fetched once and the mode picks which field to
                        // return; the status of that call is not examined.
                        var nxtOutputPortInfo = DirectCommand_GetOutputValues(_nxtObject, PortNumber, ref status);
                        switch (Mode)
                        {
                            case 1:
                                temp = nxtOutputPortInfo.RotationCount;
                                // Divides RotationCount by 360, so 720 counts become 2.0 and 90
                                // become 0.25.
                                temp = temp/360;
                                break;

                            case 2:
                                temp = nxtOutputPortInfo.Power;
                                break;

                            case 0:
                            default:
                                temp = nxtOutputPortInfo.RotationCount;
                                break;
                        }
                        break;

                    case 2:
                        // Mode 0 selects Light_Active and any other mode selects Light_Inactive.
                        temp = DirectCommandReadLightSensor(_nxtObject, PortNumber, (Mode == 0));
                        break;

                    case 3:
                        // Mode 0 selects Sound_dB and any other mode selects Sound_dBa.
                        temp = DirectCommandReadSoundSensor(_nxtObject, PortNumber, (Mode != 0));
                        break;

                    case 16:
                    case 1:
                        // Always read as Pressed, so the result is 1 while the scaled switch value
                        // is nonzero and 0 otherwise.
                        if (DirectCommandReadTouchSensor(_nxtObject, PortNumber, NXTButtonMode.Pressed))
                            temp = 1;
                        else
                            temp = 0;
                        break;

                    case 4:
                    case 29:
                        NXTSensorMode nxtSensorMode;
                        NXTSensorType nxtSensorType;
                        // Mode 0 and unknown modes read ColorRed in PCFullScaleMode, mode 1 reads
                        // ColorNone in PCFullScaleMode, and mode 2 reads ColorFull in RawMode.
                        // Each case returns the scaled value.
                        switch (Mode)
                        {
                            case 0:
                                nxtSensorMode = NXTSensorMode.PCFullScaleMode;
                                nxtSensorType = NXTSensorType.ColorRed;
                                break;
                            case 1:
                                nxtSensorMode = NXTSensorMode.PCFullScaleMode;
                                nxtSensorType = NXTSensorType.ColorNone;
                                break;
                            case 2:
                                nxtSensorMode = NXTSensorMode.RawMode;
                                nxtSensorType = NXTSensorType.ColorFull;
                                break;
                            default:
                                nxtSensorMode = NXTSensorMode.PCFullScaleMode;
                                nxtSensorType = NXTSensorType.ColorRed;
                                break;
                        }

                        ReadSensorData readSensorData = DirectCommandReadSensorValue(_nxtObject,
                                                                                    PortNumber,
                                                                                    nxtSensorType,
                                                                                    nxtSensorMode);
                        temp = readSensorData.ScaledValue;

                        break;

                    case 6:
                        // A nonzero mode asks for Fahrenheit.
                        temp = DirectCommand_GetTemperatureReading(_nxtObject, PortNumber, (Mode != 0));
                        break;
                }

                return temp;
            }

            // delete file from storage
            public override bool DeleteFile(FileStorageLocation fileStorageLocation, string path)
            {
                lock (_nxtObject)
                {
                    var fantomStatus = (FantomStatus) 0;

                    // The steps run in this order: search the file iterator with the shortened
                    // name, take that file's handle, remove it, destroy the handle, then destroy
                    // the iterator. One status runs through the whole chain, and the result is
                    // true when that status ends at zero.
                    string shortName = FifteenCharLimitedFileName(path);
                    DriverCreateFileIterator(_nxtObject, shortName, ref fantomStatus);
                    DriverGetFileFromIterator(_nxtObject, ref fantomStatus);
                    DriverRemoveFile(_nxtObject, ref fantomStatus);
                    DriverDestroyFile(_nxtObject, ref fantomStatus);
                    DriverDestroyFileIterator(_nxtObject, ref fantomStatus);
                    return (fantomStatus == 0);
                }
            }

            // set the current BrickDevice name
            public override void RenameDevice(string newname)
            {
                lock (_nxtObject)
                {
                    var fantomStatus = (FantomStatus) 0;
                    // The stored name changes only when the brick accepts the new one.
                    DriverSetName(_nxtObject, newname, ref fantomStatus);

                    // if the new name is accepted by the brick, update it in our structures
                    if ((int) fantomStatus == 0)
                        TheDeviceInfo.Name = newname;
                }
            }

            /// <summary>
            ///  Starts the named program on the brick and refreshes the data space offset.
            /// </summary>
            /// <param name="fileName">fileName, for environment.CurrentProgramName.</param>
            public override void StartProgram(string fileName, IList<int> startBlockOffsetList)
            {
                // The name is cut to fifteen characters so it fits DirectCommand_StartProgram's
                // packet. FixupDsOffset must run after the program starts, because WriteVMMemory
                // and ReadVMMemory add the offset it reads to every address. ActiveProgramName
                // keeps the full, uncut name.
                lock (_nxtObject)
                {
                    DirectCommand_StartProgram(_nxtObject, FifteenCharLimitedFileName(fileName));
                    FixupDsOffset();
                    ActiveProgramName = fileName;

                    // notify brickserver to update the current program name
                    PingBuffer.AddResponse(new GetCurrentProgramNameResponse {FileName = fileName});
                }
            }

            public static List<AvailableDeviceInfo> ScanForDevices(bool searchBluetooth)
            {
                // We need all devices all the time, so the argument is ignored.

                List<AvailableDeviceInfo> returnedDevices;
                // A copy is taken under the lock, so callers can go through it while later
                // discovery ticks keep changing the dictionary.
                lock (_knownDevices)
                {
                    returnedDevices = new List<AvailableDeviceInfo>(_knownDevices.Values);
                }
                
                return returnedDevices;
            }

            /// <summary>
            /// Device enumeration callback procedure.
            /// </summary>
            /// <param name="state">Not used for our purposes.</param>
            [SuppressMessage("Microsoft.Reliability", "CA2002:DoNotLockOnObjectsWithWeakIdentity", Justification = "TODO")]
            public static void NXTDeviceEnumerate_OnTimer(object state)
            {
                // Clear any error from the last time around:
                var status = (FantomStatus) 0;
                List<string> deviceList = null;
                bool deviceSetChanged = false;
                CFString serialNumberCFString = null;

                try
                {
                    // If the last scan is still going, then abort trying to do stuff.
                    if (Interlocked.Increment(ref _scanInterlock) == 1)
                    {
                        // On macOS the cheap FindNXT serial list is compared with the previous
                        // one, and only a change triggers the full native scan. When it is
                        // unchanged, the current dictionary keys are reused, so nothing is added
                        // or removed. Other platforms run the full scan on every tick.
                        if (Helpers.IsMac)
                        {
                            serialNumberCFString = new CFString(FindNXT());
                            var currentSerialNumbers = serialNumberCFString.ToString();
                            if (currentSerialNumbers == _knownNXTSerialNumbers)
                            {
                                deviceList = new List<string>(_knownDevices.Keys);
                            }
                            else
                            {
                                // The new serial string is stored only after the scan returns, so
                                // a scan that throws leaves it unchanged and the next tick scans
                                // again.
                                deviceList = ScanForNXTs(ref status);                                    
                                _knownNXTSerialNumbers = currentSerialNumbers;
                            }                                
                        } else
                        {
                            deviceList = ScanForNXTs(ref status);
                        }

                        // discovery complete
                        lock (_knownDevices)
                        {
                            // The keys are copied before the loop because removing entries from a
                            // Dictionary while enumerating its own key collection would throw.
                            List<string> knownDeviceResourceIds=new List<string>(_knownDevices.Keys);
                            foreach (var resourceId in knownDeviceResourceIds)
                                if (!deviceList.Contains(resourceId))
                                {
                                    // remove a resource
                                    deviceSetChanged = true;
                                    _knownDevices.Remove(resourceId);
                                }

                            // Each new id gets an AvailableDeviceInfo. Only USB ids are opened
                            // briefly to read the brick name, and each of them gets a fresh random
                            // GUID as its serial number.
                            foreach (var resourceId in deviceList)
                                if (!_knownDevices.ContainsKey(resourceId))
                                {
                                    // add a resource
                                    deviceSetChanged = true;
                                    var info = new AvailableDeviceInfo();

                                    // get the connection type
                                    var conType = ConnectionTypeFromResourceID(resourceId);

                                    // get the device friendly name 
                                    switch (conType)
                                    {
                                        case "USB":
                                            // The temporary handle is destroyed right after the
                                            // name is read, so discovery never keeps a brick open.
                                            // The status from these calls flows into the tick's
                                            // single status variable.
                                            var nxtObject = new NXTObject {NXTHandle = nFANTOM100_createNXT(resourceId, ref status, 0)};
                                            NXTDeviceInfo nxtDeviceInfo = DriverGetDeviceInfo(nxtObject, ref status);
                                            nFANTOM100_destroyNXT(nxtObject.NXTHandle, ref status);
                                            nxtObject.NXTHandle = 0;
                                            info.Name = nxtDeviceInfo.Name;
                                            info.SerialNumber = Guid.NewGuid().ToString();
                                            break;
                                    }

                                    if ((info != null))
                                    {
                                        // Any id whose name is still empty gets a fixed
                                        // placeholder name. That includes every id that is not
                                        // USB, and any USB brick whose name read returned nothing.
                                        if (String.IsNullOrEmpty(info.Name))
                                        {
                                            info.Name = "FantomIsConfused";
                                        }
                                        info.PhysicalBrickType = "NXT";
                                        info.RuntimeType = "NXT";
                                        info.ResourceId = resourceId;
                                        // AvailableTransports holds the prefix found by
                                        // ConnectionTypeFromResourceID. The constructor's
                                        // Bluetooth conversion reads it, and Connect copies it to
                                        // ConnectedTransport.
                                        info.AvailableTransports = conType;
                                        info.TransportState = "Available";
                                        _knownDevices.Add(resourceId, info);
                                    }
                                }

                            if (deviceSetChanged)
                            {
                                // publish new device info
                                PingBuffer.AddResponse(new DeviceListUpdateResponse { DeviceListChanged = true });
                            }
                        }
                    }
                }
                catch (DllNotFoundException)
                {
                    // A missing native library ends discovery by disposing the timer. Setting the
                    // field to null makes WaitTillItsSafeToQuit skip its shutdown steps.
                    _scanTimer.Dispose();
                    _scanTimer = null;
                }
                finally
                {
                    if (serialNumberCFString != null)
                    {
                        serialNumberCFString.Dispose();
                    }
                    // Runs on every tick, skipped ones included, so the counter returns to its
                    // earlier value and the next tick can scan again.
                    Interlocked.Decrement(ref _scanInterlock);
                }
            }

            /// <summary>
            /// Splits on colons, drops empty pieces, and returns the second piece when there are at
            /// least three. For BTH::Name::AA:BB:CC:DD:EE:FF that is Name; input with fewer pieces
            /// gives an empty string.
            /// </summary>
            private static string GetBluetoothDeviceNameFromVisaResourceString(string visaResourceString)
            {
                string[] splitString = visaResourceString.Split(new[] { ":" }, StringSplitOptions.RemoveEmptyEntries);
                if (splitString.Length > 2)
                {
                    return splitString[1];
                }
                return string.Empty;
            }

            public override ConnectionResult Connect(string desiredTransport,
                                                        string passkey
                                                        )
            {
                lock (_nxtObject)
                {
                    var status = (FantomStatus) 0;

                    String desiredTransports = TheDeviceInfo.AvailableTransports;

                    X3Log.DebugLog.WriteLine("NTX:Connecting to brick");
                    // A handle of zero means the brick could not be opened. The method then falls
                    // through to Failure and leaves the transport, the name and polling untouched.
                    _nxtObject.NXTHandle = nFANTOM100_createNXT(TheDeviceInfo.ResourceId, ref status, 0);
                    if (_nxtObject.NXTHandle != 0)
                    {
                        TheDeviceInfo.ConnectedTransport = TheDeviceInfo.AvailableTransports;
                        // NXT returns device name in DeviceInfo response. Get updated name if appropriate.
                        NXTDeviceInfo nxtDeviceInfo = DriverGetDeviceInfo(_nxtObject, ref status);
                        // A name that changed on the brick since discovery is picked up here and
                        // announced with a device-list update.
                        if (TheDeviceInfo.Name != nxtDeviceInfo.Name)
                        {
                            TheDeviceInfo.Name = nxtDeviceInfo.Name;
                            // Send ping with only changed device list.
                            PingBuffer.AddResponse(new DeviceListUpdateResponse { DeviceListChanged = true });
                        }

                        // Polling starts only after the handle and the name are in place, because
                        // the first tick sends commands on this handle.
                        StartPollingBrickForStuff();

                        return ConnectionResult.Success;
                    }
                }

                // default error; fallthrough
                return ConnectionResult.Failure;
            }

            public override void Disconnect()
            {
                X3Log.DebugLog.WriteLine("NXT:Disconnect");
                // Polling is stopped before taking the lock, so no new tick starts. A tick already
                // running holds the lock, so the handle is destroyed and zeroed only after that
                // tick lets go.
                StopPollingBrickForStuff();
                lock (_nxtObject)
                {
                    var status = (FantomStatus) 0;
                    nFANTOM100_destroyNXT(_nxtObject.NXTHandle, ref status);
                    _nxtObject.NXTHandle = 0;
                }
            }

            public override HighRateDatalogSessionInfo StartDataLogSession(
                IList<DataLogPortConfigInfo> portSensorPairs,
                string deploymentFolderName,
                string logFileBaseName,
                double samplingRate,
                bool isHighRate,
                double duration
                )
            {
                // samplingRate is used as the period in seconds: it is the X step between samples,
                // and times 1000 it is the timer interval in milliseconds. With a period of 0.5
                // and a duration of 10 the total is Ceiling(20) = 20. The tick logs while the
                // counter is at most the total, so 21 samples go out, at X = 0, 0.5 and so on up
                // to 10.
                _dataLogPeriod_s = samplingRate;
                var samplingRate_ms = samplingRate*1000;
                _dataLogTotalNumSamples = (int)Math.Ceiling(duration / samplingRate);

                StopDataLogSession(); // Blindly stop current data log session because ReplaceProgram doesn't do it.
                _dataLogCounter = 0;
                _dataLogPortConfigList = portSensorPairs;
                // System.Timers.Timer raises Elapsed on the thread pool, which is why the handler
                // takes the device lock before touching the brick. With AutoReset on, it keeps
                // firing until StopDataLogSession stops it.
                _dataLogTimer = new System.Timers.Timer(samplingRate_ms);
                _dataLogTimer.Elapsed += DataLogTimer_Elapsed;
                _dataLogTimer.AutoReset = true;
                _dataLogTimer.Start();
                // No file path is reported and the storage location is always Brick, because the
                // samples go out through PingBuffer responses.
                return new HighRateDatalogSessionInfo
                           {
                               ResolvedLogFilePath = string.Empty,
                               Error = false,
                               StorageLocation = FileStorageLocation.Brick
                           };
            }

            private void DataLogTimer_Elapsed(object sender, ElapsedEventArgs e)
            {
                lock (_nxtObject)
                {
                    // stop once all requested samples have been logged
                    if (_dataLogCounter > _dataLogTotalNumSamples)
                    {
                        // This runs while the handler holds the lock on _nxtObject. Monitor locks
                        // are reentrant, so StopDataLogSession's own lock on the same object does
                        // not deadlock.
                        StopDataLogSession();
                        return;
                    }
                        
                    var channelValues = new List<DataLogDataPoint>();
                    foreach (var portConfigInfo in _dataLogPortConfigList)
                    {
                        // look up the port with the referenced "port name" (like 1.C)
                        var port = (from p in Ports where p.Name == portConfigInfo.Port select p).FirstOrDefault();

                        var v = new DataLogDataPoint();
                        // A channel whose port name matches no entry in the port table is left out
                        // of this sample and is not reported as an error.
                        if (port != null)
                        {
                            v.DataSetId = portConfigInfo.DataSetId;
                            v.X =  _dataLogCounter * _dataLogPeriod_s; 
                            // The channel's own SensorID and ModeID are used instead of the port's
                            // stored type and mode, so logging does not depend on
                            // AddRemovePortHardware.
                            v.Y = ReadSensor(port.PortNumber, portConfigInfo.SensorID,(sbyte)portConfigInfo.ModeID);
                            channelValues.Add(v);
                        }
                    }

                    // One response carries every channel's point for this tick. The counter moves
                    // on only after the response is queued, so the first sample has X = 0.
                    PingBuffer.AddResponse(new DataLogSessionDataResponse { Data = channelValues });
                    ++_dataLogCounter;
                }
            }

            public override void StopDataLogSession()
            {
                // Does nothing unless a session is running, so repeated calls send only one stop
                // response and one StopProgram command.
                if (_dataLogTimer != null)
                {
                    _dataLogTimer.Stop();
                    // Clearing the field lets the next polling tick go back to sensor and battery
                    // reads.
                    _dataLogTimer = null;
                    
                    PingBuffer.AddResponse(new StopDataLogSessionResponse());
                    lock (_nxtObject)
                    {
                        DirectCommand_StopProgram(_nxtObject);
                    }
                }
            }

            public override void StopProgram()
            {
                // The lock is released before the sleep, so other operations can reach the brick
                // during the wait.
                lock (_nxtObject)
                {
                    DirectCommand_StopProgram(_nxtObject);
                }
                // wait a bit to let the NXT finish whatever it was doing at the time
                Thread.Sleep(700);
            }

            public override void PlayDownloadCompleteSound()
            {
                // make sound to confirm transfer completed
                PlayTone(0x20B, 120);
                // PlayTone takes and releases the lock on each call, so the pause between the two
                // tones is spent outside the lock.
                Thread.Sleep(BrickPollingRate);
                PlayTone(0x20B, 120);
            }

            /// <summary>
            /// Starts polling the brick for program, sensor and battery updates.
            /// </summary>
            [SuppressMessage("Microsoft.Mobility", "CA1601:DoNotUseTimersThatPreventPowerStateChanges", Justification
                 = "Need to poll faster than 1Hz")]
            public void StartPollingBrickForStuff()
            {
                // The first tick comes one period after the call and then every 200 ms.
                // System.Threading.Timer does not wait for a slow tick to finish, which is why the
                // callback guards itself with _pollSemaphore.
                PollingBrickTimer.Change(BrickPollingRate, BrickPollingRate);
            }

            public void StopPollingBrickForStuff()
            {
                // Change with Infinite stops only future ticks; a tick already running carries on
                // to its end.
                PollingBrickTimer.Change(Timeout.Infinite, Timeout.Infinite);
            }

            /// <summary>
            /// Called by our timer while polling the NXT Brick is on.
            /// </summary>
            /// <param name="state"></param>
            private void PollingBrickTimer_OnTimer(object state)
            {
                // Prevent polling loop reentrancy.
                try {
                    // Only the tick that raises the counter from 0 to 1 does any work. An
                    // overlapping tick falls straight through to the finally block, which undoes
                    // its own increment.
                    if (Interlocked.Increment(ref _pollSemaphore) == 1)
                    {
                        lock (_nxtObject)
                        {
                            // The program name is fetched on every tick. A change to or from empty
                            // is what flips IsRunning, and a change to empty ends data logging.
                            string activeProgramName = DirectCommand_GetCurrentProgramName();
                            if (ActiveProgramName != activeProgramName)
                            {
                                ActiveProgramName = activeProgramName;

                                // obscure user program names
                                var reportName = (String.IsNullOrEmpty(activeProgramName)) 
                                                            ? activeProgramName
                                                            : "UnknownUserProgram";

                                // An empty name is sent as it is, and any other name is sent as
                                // UnknownUserProgram, so listeners learn only whether a program is
                                // running.
                                PingBuffer.AddResponse(new GetCurrentProgramNameResponse { FileName = reportName });
                                if (String.IsNullOrEmpty(activeProgramName))
                                    StopDataLogSession();
                            }
                            
                            
                            // don't get values polling while logging - we're using the active program and we can mess up timing
                            if (_dataLogTimer == null) 
                            {
                                // Both calls run under the tick's lock, and each sends its own
                                // PingBuffer response.
                                GetLiveSensorValues();
                                GetDeviceInfo();
                            }
                            

                        }
                    }
                }
                finally
                {
                    Interlocked.Decrement(ref _pollSemaphore);
                }
            }

            private void GetDeviceInfo()
            {
                var status = (FantomStatus) 0;
                var connectedDeviceInfo = new ConnectedDeviceInfo();
                // The battery percentage is sent on every tick without checking the command's
                // status.
                int batteryLevel = DirectCommand_GetBatteryLevel(_nxtObject, ref status);

                connectedDeviceInfo.BatteryLevel = batteryLevel;

                PingBuffer.AddResponse(new GetConnectedDeviceInfoResponse { DeviceInfoUpdate = connectedDeviceInfo });
            }

            public override string GetFirmwareVersionString()
            {
                lock (_nxtObject)
                {
                    var status = (FantomStatus) 0;
                    // Only the firmware major and minor bytes make it into the result, and the
                    // status is not passed back.
                    return DriverGetFirmwareVersion(_nxtObject, ref status);
                }
            }

            private static AvailableDeviceInfo ConvertAvailableDeviceInfoForBluetooth(AvailableDeviceInfo info)
            {
                // update the info for bth brick - insert colons after every two characters.
                if (info.AvailableTransports == "BTH")
                {
                    var newResourceID = info.ResourceId;

                    // The insert positions 2, 5, 8, 11 and 14 allow for the colons already added,
                    // so AABBCCDDEEFF becomes AA:BB:CC:DD:EE:FF and the id becomes BTH:: plus the
                    // name, ::, and that address. The id needs at least ten characters, or
                    // String.Insert throws ArgumentOutOfRangeException. The same info object is
                    // changed and returned.
                    for (int i = 2; i < 15; i = i + 3)
                    {
                        newResourceID = newResourceID.Insert(i, ":");
                    }
                    info.ResourceId = "BTH::" + info.Name + "::" + newResourceID;
                }
                
                return info;
            }

            /// <summary>
            /// Publishes the live sensor values of all configured ports.
            /// </summary>
            private void GetLiveSensorValues()
            {
                var vals = new List<HardwarePortValue>();

                foreach (DevicePort port in Ports)
                {
                    // Ports of type 0 are not configured and are skipped. While a program runs,
                    // each configured port reports NaN without touching the brick, so polling
                    // never changes sensor modes under a running program.
                    if (port.Type != 0)
                    {
                        vals.Add(new HardwarePortValue
                        {
                            PortId = port.Name,
                            Value = (IsRunning ? double.NaN : ReadSensor(port)),
                            DataSetIndex = port.DatasetIndex
                        });
                    }
                }
                
                // send out as brick server ping response
                PingBuffer.AddResponse(new LiveSensorResponse { HardwarePortValues = vals });
            }

            public override void AddRemovePortHardware(string portID, string inputHardware, sbyte mode,byte datasetIndex)
            {
                byte Type;
                // The hardware id must parse as a byte under the invariant culture, so text such
                // as 300 or a word fails and leaves the port unchanged. On success the mode,
                // dataset index and type are all replaced, and the next ReadSensor chooses its
                // reading by the new type.
                if (byte.TryParse(inputHardware, NumberStyles.Any, CultureInfo.InvariantCulture, out Type))
                {
                    DevicePort port = GetDevicePortByName(portID);

                    port.Mode = mode;
                    port.DatasetIndex = datasetIndex;
                    port.Type = Type;
                }
            }

            /// <summary>
            /// Check whether we've got a reasonable ds offset.
            /// We've got a reasonable ds offset only after we've read an io map with the dataspace offset
            /// in it at it's beginning.
            /// The command.mod IOMap contains the m10 buffer at bytes 24 and 25.
            /// </summary>
            private void FixupDsOffset()
            {
                const int CountBytesToReadInDsOffsetIoMap = 4;
                var buffer = new byte[CountBytesToReadInDsOffsetIoMap + 1];

                Thread.Sleep(10); // let NXT stack get running

                // Up to five tries each read five bytes at 0x18 and take the first two as the
                // offset. The loop stops early once the fifth byte equals 2; otherwise it waits 25
                // ms and tries again, and the last offset read is kept either way. At worst that
                // is 10 + 5 × 25 = 135 ms of sleeping.
                for (int i = 0; i < 5; ++i)
                {
                    ReadNxtIoMap("command.mod", 0x18, buffer, CountBytesToReadInDsOffsetIoMap + 1);
                    _dataSpaceOffset = BitConverter.ToUInt16(buffer, 0);
                    if (buffer[4] == 2)
                    {
                        break;
                    }

                    Thread.Sleep(25);
                }
            }

            public override int WriteVMMemory(int targetSegment, int targetOffset, byte[] buffer, int offset, int count)
            {
                lock (_nxtObject)
                {
                    // Writes are relative to the data space, so targetOffset 4 with a data space
                    // at 0x200 writes at 0x204 in command.mod. Until an offset is known, nothing
                    // is written and 0 is returned.
                    if (_dataSpaceOffset > 0)
                    {
                        return WriteNxtIoMap("command.mod", _dataSpaceOffset + targetOffset, buffer, offset, count);
                    }
                    return 0;
                }
            }

            private int WriteNxtIoMap(string moduleName, int targetOffset, byte[] buffer,
                                             int offset, int count)
            {
                // Each call is limited to 55 bytes: 80 becomes 55, a negative count becomes 0, and
                // a count of zero skips every native call and returns 0.
                var status = (FantomStatus)0;
                var deferredStatus = (FantomStatus)0;
                // 64byte buffer on GetModifyValues - this gets split it two

                count = Math.Max(Math.Min(count, 55), 0);
                if (count != 0)
                {
                    DriverCreateModuleIterator(_nxtObject, moduleName, ref status);
                    DriverGetModule(_nxtObject, ref status);
                    // deferredStatus copies the status after the module lookup, so the two
                    // teardown calls run with that copy and never overwrite the result of the
                    // write.
                    deferredStatus = status;

                    // The count DriverWriteIOMap returns replaces the requested one and becomes
                    // the result. A nonzero buffer offset makes DriverWriteIOMap throw
                    // NotSupportedException before the native write.
                    count = DriverWriteIOMap(_nxtObject, targetOffset, buffer, offset, count, ref status);

                    DriverDestroyModule(_nxtObject, ref deferredStatus);
                    DriverDestroyModuleIterator(_nxtObject, ref deferredStatus);
                }
                return count;
            }

            public override byte[] ReadVMMemory(int targetSegment, int targetOffset, int offset, int count, bool isHandle)
            {
                lock (_nxtObject)
                {
                    var readBuffer = new byte[count];
                    

                    // Returns null until FixupDsOffset has found a data space offset.
                    if (_dataSpaceOffset > 0)
                    {
                        // With isHandle set, the value at targetOffset is a handle, and the data
                        // is read from the address in that handle's table entry instead. For
                        // handle 3 and a table starting at 0x100, the ten-byte entry is read at
                        // 0x100 + 3 × 10 = 0x11E. Its first word becomes the new targetOffset, and
                        // count is capped at entries × element size, so 4 entries of 2 bytes cap a
                        // 20-byte request at 8.
                        if (isHandle)
                        {
                            // The buffer grows to at least ten bytes so the ten-byte table entry
                            // fits; the resize at the end trims it back to the count.
                            if (count < 10)
                            {
                                Array.Resize<byte>(ref readBuffer, 10);
                            }
                            ReadNxtIoMap("command.mod", _dataSpaceOffset + targetOffset, readBuffer, 2);
                            ushort handle = BitConverter.ToUInt16(readBuffer, 0);

                            // 0x1A is mem_m0_m6_handle_tbl_start which is the beginning of the handle table
                            ReadNxtIoMap("command.mod", 0x1A, readBuffer, 2);
                            var startOfHandleTable = BitConverter.ToUInt16(readBuffer, 0);

                            // 0x0A is the size of one handle table entry (in octets)
                            startOfHandleTable += (ushort)(handle * 0x0A);

                            ReadNxtIoMap("command.mod", startOfHandleTable, readBuffer, 0x0A);
                            targetOffset = BitConverter.ToUInt16(readBuffer, 0);
                            ushort numberOfEntries = BitConverter.ToUInt16(readBuffer, 2);
                            ushort sizeOfEachTypeInOctets = BitConverter.ToUInt16(readBuffer, 4);

                            count = Math.Min(count, numberOfEntries*sizeOfEachTypeInOctets);
                        }

                        // ReadNxtIoMap returns the count after its 55-byte limit and the array is
                        // resized to that, so a 100-byte request comes back as 55 bytes.
                        count = ReadNxtIoMap("command.mod", _dataSpaceOffset + targetOffset, readBuffer, count);

                        Array.Resize<byte>(ref readBuffer, count);
                        return readBuffer;
                    }
                    return null;
                }
            }

            public int ReadNxtIoMap(string moduleName, int targetOffset, byte[] buffer, int count)
            {
                // Takes no lock itself; every caller in this class holds the _nxtObject lock
                // around it. Like WriteNxtIoMap, it limits count to 0..55 and walks the module
                // iterator for moduleName, but it returns that limited count rather than the byte
                // count the driver reports.
                var status = (FantomStatus)0;
                var deferredStatus = (FantomStatus)0;
                // 64byte buffer on GetModifyValues - this gets split it two
                count = Math.Max(Math.Min(count, 55), 0);
                if (count != 0)
                {
                    DriverCreateModuleIterator(_nxtObject, moduleName, ref status);
                    DriverGetModule(_nxtObject, ref status);
                    deferredStatus = status;

                    DriverReadIOMap(_nxtObject, targetOffset, buffer, count, ref status);

                    DriverDestroyModule(_nxtObject, ref deferredStatus);
                    DriverDestroyModuleIterator(_nxtObject, ref deferredStatus);
                }
                return count;
            }

            /// <summary>
            /// Returns the UTF-8 bytes followed by one zero byte, so "ab" becomes 0x61 0x62 0x00.
            /// </summary>
            private static byte[] ConvertStringToByteArray(string theString)
            {
                var utf8 = new UTF8Encoding();
                byte[] buffer = utf8.GetBytes(theString);
                Array.Resize<byte>(ref buffer, buffer.Length + 1);
                buffer[buffer.Length - 1] = 0; // Null Terminator is important!
                return buffer;
            }

            /// <summary>
            /// Decodes up to the first zero byte, or the whole array if there is none, so zero
            /// padding after the text is dropped.
            /// </summary>
            private static string ConvertByteArrayToString(byte[] theByteArray)
            {
                var utf8 = new UTF8Encoding();
                int length = Array.IndexOf<byte>(theByteArray, 0);
                if (length < 0)
                {
                    length = theByteArray.Length;
                }
                return utf8.GetString(theByteArray, 0, length);
            }

            /// <summary>
            /// Truncates the file name, without extension, to at most fifteen characters.
            /// </summary>
            /// <param name="name">A path, with or without directories, and a file name, with or without an extension.</param>
            /// <returns>The truncated file name followed by the original extension.</returns>
            private static string FifteenCharLimitedFileName(string name)
            {
                // Path drops any directories, so VeryLongProgramName.rxe becomes
                // VeryLongProgram.rxe: 15 plus 4 characters, which with the terminating zero
                // exactly fills the 20 name bytes of the StartProgram packet.
                string shortName = Path.GetFileNameWithoutExtension(name);
                if (shortName.Length > 15)
                {
                    shortName = shortName.Substring(0, 15);
                }
                return shortName + Path.GetExtension(name);
            }

            /// <summary>
            /// The prefix match ignores case, so an id starting with usb gives USB. Anything that
            /// starts with neither prefix gives ?, and discovery stores it without a name lookup.
            /// </summary>
            private static string ConnectionTypeFromResourceID(string resourceId)
            {
                if (resourceId.StartsWith("USB",StringComparison.OrdinalIgnoreCase))
                {
                    return "USB";
                }
                if (resourceId.StartsWith("BTH",StringComparison.OrdinalIgnoreCase))
                {
                    return "BTH";
                }
                return "?";
            }

            /// <summary>
            /// The extension is upper-cased with the invariant culture, so prog.rxe and PROG.RXE
            /// both select LinearWrite. A name with no extension gets StandardWrite.
            /// </summary>
            private static NativeMethods.WriteMode FileModeFromName(string filename)
            {
                string fileExtension = Path.GetExtension(filename);
                fileExtension = fileExtension.ToUpperInvariant();
                switch (fileExtension)
                {
                    case ".RXE":
                    case ".RIC":
                    case ".SYS":
                    case ".RT":
                        return NativeMethods.WriteMode.LinearWrite;
                }
                return NativeMethods.WriteMode.StandardWrite;
            }

            #region NXT Driver Functions

            private static void DirectCommand_StartProgram(NXTObject nxtObject, string filename)
            {
                var status = (FantomStatus) 0;
                // The packet is one opcode byte plus 20 name bytes. CopyTo throws
                // ArgumentException when the name's UTF-8 bytes plus the terminator exceed 20,
                // which the fifteen-character limit avoids for an ASCII name with a four-character
                // extension.
                var inputBufferPtr = new byte[21];
                inputBufferPtr[0] = (byte) NXTOpcode.StartProgram;
                ConvertStringToByteArray(filename).CopyTo(inputBufferPtr, 1);

                var outputBufferPtr = new byte[2];

                // The reply and the status stay local to this method.
                nFANTOM100_iNXT_sendDirectCommand(
                    nxtObject.NXTHandle,
                    1,
                    inputBufferPtr,
                    (uint) inputBufferPtr.Length,
                    outputBufferPtr,
                    (uint) outputBufferPtr.Length,
                    ref status);
            }

            /// <summary>
            /// Sends a one-byte packet; the two-byte reply and the status stay local.
            /// </summary>
            private static void DirectCommand_StopProgram(NXTObject nxtObject)
            {
                var status = (FantomStatus) 0;
                var inputBufferPtr = new byte[1];
                var outputBufferPtr = new byte[2];
                inputBufferPtr[0] = (byte) NXTOpcode.StopProgram;

                nFANTOM100_iNXT_sendDirectCommand(
                    nxtObject.NXTHandle,
                    1,
                    inputBufferPtr,
                    1,
                    outputBufferPtr,
                    (uint) outputBufferPtr.Length,
                    ref status);
            }

            private static void DirectCommand_ResetMotorPosition(NXTObject nxtObject, byte port, bool relativePosition,
                                                                    ref FantomStatus status)
            {
                // A three-byte packet of opcode, port, and relativePosition as 1 or 0, sent with
                // no reply buffer. The status is handed back to the caller.
                var inputBufferPtr = new byte[3];
                inputBufferPtr[0] = (byte) NXTOpcode.ResetMotorPosition;
                inputBufferPtr[1] = port;
                inputBufferPtr[2] = (byte) ((relativePosition) ? 1 : 0);

                nFANTOM100_iNXT_sendDirectCommand(
                    nxtObject.NXTHandle,
                    0, // NXT won't respond to this command
                    inputBufferPtr,
                    (uint) inputBufferPtr.Length,
                    null,
                    0,
                    ref status);
            }


            private static int DirectCommand_GetBatteryLevel(NXTObject nxtObject, ref FantomStatus status)
            {
                var inputBufferPtr = new byte[1];
                var outputBufferPtr = new byte[4];
                inputBufferPtr[0] = (byte) NXTOpcode.GetBatteryLevel;

                nFANTOM100_iNXT_sendDirectCommand(
                    nxtObject.NXTHandle,
                    1,
                    inputBufferPtr,
                    (uint) inputBufferPtr.Length,
                    outputBufferPtr,
                    (uint) outputBufferPtr.Length,
                    ref status);

                // The value starts at reply byte 2. It is divided by 1000 and clamped to 5.5..8.0
                // before being scaled to a percentage: 7000 gives 7.0 and (1.5 / 2.5) × 100 = 60,
                // 9000 gives 100, and 4000 gives 0.
                UInt16 batteryLevel = BitConverter.ToUInt16(outputBufferPtr, 2);
                double Battery = batteryLevel/(double) 1000;
                if (Battery < 5.5)
                    Battery = 5.5;
                else if (Battery > 8.0)
                    Battery = 8.0;

                var batteryPercentage = (int) (((Battery - 5.5)/2.5)*100);
                return batteryPercentage;
            }

            private string DirectCommand_GetCurrentProgramName()
            {
                var inputBufferPtr = new byte[1];
                var outputBufferPtr = new byte[22];
                var status = (FantomStatus)0;

                inputBufferPtr[0] = (byte) NXTOpcode.GetCurrProgName;
                nFANTOM100_iNXT_sendDirectCommand(
                    _nxtObject.NXTHandle,
                    1,
                    inputBufferPtr,
                    1,
                    outputBufferPtr,
                    (uint) outputBufferPtr.Length,
                    ref status);

                LastDirectCommandError = (int) status;
                // The name fills reply bytes 2 to 21 and trailing zero padding is trimmed, so an
                // all-zero name field gives an empty string, which IsRunning reads as no program.
                string progName = Encoding.UTF8.GetString(outputBufferPtr, 2, 20);
                return progName.TrimEnd(new[] {'\0'});
            }

            private bool DirectCommandReadTouchSensor(NXTObject nxtObject, byte port, NXTButtonMode nxtButtonMode)
            {
                NXTSensorMode fantomSensorMode;
                bool useValidFlag;
                switch (nxtButtonMode)       // Deal with the special single event modes that are true for one cycle only!
                {
                    default:
                        fantomSensorMode = NXTSensorMode.BooleanMode;
                        useValidFlag = true;
                        break;
                    case NXTButtonMode.Released:
                        fantomSensorMode = NXTSensorMode.BooleanMode;
                        useValidFlag = false;
                        break;
                    case NXTButtonMode.Bumped:
                        fantomSensorMode = NXTSensorMode.PeriodCounterMode;
                        useValidFlag = true;
                        break;
                }

                ReadSensorData readSensorData = DirectCommandReadSensorValue(nxtObject, port, NXTSensorType.Switch,
                                                                                fantomSensorMode);
                // Pressed and Bumped are true when the scaled value is nonzero, and Released is
                // the reverse, true only when it is zero. Bumped also asks for PeriodCounterMode,
                // which DirectCommandReadSensorValue applies only when no program is running.
                return (useValidFlag ? (readSensorData.ScaledValue == 0 ? false : true) : (readSensorData.ScaledValue == 0 ? true : false));
            }


            private int DirectCommandReadLightSensor(NXTObject nxtObject, byte port, bool generateLightFlag)
            {
                // Both the light and sound reads use PCFullScaleMode and return the scaled value.
                // That value is zero when the reading was invalid and the port was not
                // reconfigured.
                NXTSensorType fantomSensorType = (generateLightFlag) ? NXTSensorType.Light_Active : NXTSensorType.Light_Inactive;
                ReadSensorData valueRead = DirectCommandReadSensorValue(nxtObject, port, fantomSensorType,
                                                                           NXTSensorMode.PCFullScaleMode);
                return valueRead.ScaledValue;
            }

            private int DirectCommandReadSoundSensor(NXTObject nxtObject, byte port, bool dBAFlag)
            {
                NXTSensorType fantomSensorType = (dBAFlag) ? NXTSensorType.Sound_dBa : NXTSensorType.Sound_dB;
                ReadSensorData valueRead = DirectCommandReadSensorValue(nxtObject, port, fantomSensorType,
                                                                           NXTSensorMode.PCFullScaleMode);
                return valueRead.ScaledValue;
            }

            private ReadSensorData DirectCommandReadSensorValue(NXTObject nxtObject, byte port,
                                                                   NXTSensorType sensorType, NXTSensorMode sensorMode)
            {
                var status = (FantomStatus) 0;
                var readSensorData = new ReadSensorData();
                NXTInputPortInfo inputPortValues = DirectCommand_GetInputValues(nxtObject, port, ref status);
                var secondInputPortValues = new NXTInputPortInfo();

                bool fastRead;

                // The port is reconfigured only when its current type or mode differs from the
                // request and no program is running. A running program keeps its configuration,
                // and the current reading under that configuration is used.
                if (inputPortValues.SensorType != sensorType || inputPortValues.SensorMode != sensorMode)
                {
                    if (!IsRunning)
                    {
                        // Switch the port to the requested sensor type and mode.
                        fastRead = true;
                        DirectCommand_SetInputMode(nxtObject, port, sensorType, sensorMode, false, ref status);

                        // After the mode is set, the port is read again every 10 ms until
                        // ValidFlag is set, giving up at the 101st read, about one second. The
                        // last reading is returned even if it never became valid.
                        int continuouslyReadSensorValuesCounter = 0;
                        do
                        {
                            Thread.Sleep(10);

                            // need to call for the updated scaled value
                            secondInputPortValues = DirectCommand_GetInputValues(nxtObject, port, ref status);
                            ++continuouslyReadSensorValuesCounter;

                            // ValidFlag seems to take a really long time for some sensors like Light80
                            if (continuouslyReadSensorValuesCounter > 100)
                            {
                                break;
                            }
                        } while (!secondInputPortValues.ValidFlag);
                    }
                    else
                    {
                        // A program is running, so leave the sensor mode alone and use the current reading.
                        fastRead = false;
                    }
                }
                else
                {
                    fastRead = false;
                }

                if (fastRead)
                {
                    // return the value read right after changing the sensor mode
                    readSensorData.ValidFlag = secondInputPortValues.ValidFlag;
                    readSensorData.ScaledValue = secondInputPortValues.Scaled;
                    readSensorData.NormalizedValue = secondInputPortValues.Normalized;
                    readSensorData.RawValue = secondInputPortValues.Raw;
                }
                else
                {
                    // When the port was not reconfigured, an invalid reading comes back as zeros
                    // with ValidFlag false.
                    readSensorData.ValidFlag = inputPortValues.ValidFlag;
                    if (inputPortValues.ValidFlag)
                    {
                        readSensorData.ScaledValue = inputPortValues.Scaled;
                        readSensorData.NormalizedValue = inputPortValues.Normalized;
                        readSensorData.RawValue = inputPortValues.Raw;
                    }
                    else
                    {
                        readSensorData.ScaledValue = 0;
                        readSensorData.NormalizedValue = 0;
                        readSensorData.RawValue = 0;
                    }
                }
                return readSensorData;
            }


            [SuppressMessage("Microsoft.Globalization", "CA1305:SpecifyIFormatProvider", MessageId = "System.Byte.ToString",
                Justification = "TODO")]
            [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "TODO")]
            private static NXTOutputPortInfo DirectCommand_GetOutputValues(NXTObject nxtObject, byte port, ref FantomStatus status)
            {
                var inputBufferPtr = new byte[2];
                var outputBufferPtr = new byte[24];
                inputBufferPtr[0] = (byte) NXTOpcode.GetOutState;
                inputBufferPtr[1] = port;

                nFANTOM100_iNXT_sendDirectCommand(
                    nxtObject.NXTHandle,
                    1,
                    inputBufferPtr,
                    (uint) inputBufferPtr.Length,
                    outputBufferPtr,
                    (uint) outputBufferPtr.Length,
                    ref status);

                // Reply layout as decoded here: byte 3 is power, 4 mode, 5 regulation mode, 6 turn
                // ratio and 7 run state, then four 32-bit counters at 8, 12, 16 and 20 in host
                // byte order. The three enum bytes go through Enum.Parse on their decimal text,
                // which also accepts numbers that no member names.
                var portInfo = new NXTOutputPortInfo();
                portInfo.Power = (sbyte) outputBufferPtr[3];
                portInfo.Mode = (NXTOutputMode) Enum.Parse(typeof (NXTOutputMode), outputBufferPtr[4].ToString(), true);
                portInfo.RegMode = (NXTOutputRegMode) Enum.Parse(typeof (NXTOutputRegMode), outputBufferPtr[5].ToString(), true);
                portInfo.TurnRatio = (sbyte) outputBufferPtr[6];
                portInfo.RunState = (NXTOutputRunState) Enum.Parse(typeof (NXTOutputRunState), outputBufferPtr[7].ToString(), true);
                portInfo.TachoLimit = BitConverter.ToInt32(outputBufferPtr, 8);
                portInfo.TachoCount = BitConverter.ToInt32(outputBufferPtr, 12);
                portInfo.BlockTachoCount = BitConverter.ToInt32(outputBufferPtr, 16);
                portInfo.RotationCount = BitConverter.ToInt32(outputBufferPtr, 20);

                return portInfo;
            }

            [SuppressMessage("Microsoft.Globalization", "CA1305:SpecifyIFormatProvider", MessageId = "System.Byte.ToString",
                Justification = "TODO")]
            private static NXTInputPortInfo DirectCommand_GetInputValues(NXTObject nxtObject, byte port, ref FantomStatus status)
            {
                var inputBufferPtr = new byte[2];
                var outputBufferPtr = new byte[15];
                inputBufferPtr[0] = (byte) NXTOpcode.GetInVals;
                inputBufferPtr[1] = port;

                nFANTOM100_iNXT_sendDirectCommand(
                    nxtObject.NXTHandle,
                    1,
                    inputBufferPtr,
                    (uint) inputBufferPtr.Length,
                    outputBufferPtr,
                    (uint) outputBufferPtr.Length,
                    ref status);

                // Reply layout as decoded here: byte 3 is the valid flag, 4 the calibrated flag, 5
                // the type through Enum.Parse, and 6 the mode by a direct cast. Then come raw and
                // normalized as unsigned 16-bit values at 7 and 9, and scaled and calibrated as
                // signed 16-bit values at 11 and 13.
                var portInfo = new NXTInputPortInfo();
                portInfo.ValidFlag = (outputBufferPtr[3] > 0 ? true : false);
                portInfo.CalibratedFlag = (outputBufferPtr[4] > 0 ? true : false);
                portInfo.SensorType = (NXTSensorType)Enum.Parse(typeof (NXTSensorType), outputBufferPtr[5].ToString(), true);
                portInfo.SensorMode = (NXTSensorMode)outputBufferPtr[6];
                portInfo.Raw = BitConverter.ToUInt16(outputBufferPtr, 7);
                portInfo.Normalized = BitConverter.ToUInt16(outputBufferPtr, 9);
                portInfo.Scaled = BitConverter.ToInt16(outputBufferPtr, 11);
                portInfo.Calibrated = BitConverter.ToInt16(outputBufferPtr, 13);

                return portInfo;
            }

            [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "requestResponseFlag",
                Justification = "TODO")]
            [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
            private void DirectCommand_SetInputMode(NXTObject nxtObject, byte port, NXTSensorType sensorType,
                                                       NXTSensorMode sensorMode, bool requestResponseFlag,
                                                       ref FantomStatus status)
            {
                // A four-byte packet of opcode, port, type and mode, always sent asking for a
                // reply.
                var inputBufferPtr = new byte[4];
                var outputBufferPtr = new byte[2];
                inputBufferPtr[0] = (byte) NXTOpcode.SetInMode;
                inputBufferPtr[1] = port;
                inputBufferPtr[2] = (byte) sensorType;
                inputBufferPtr[3] = (byte) sensorMode;

                nFANTOM100_iNXT_sendDirectCommand(
                    nxtObject.NXTHandle,
                    1,
                    inputBufferPtr,
                    (uint) inputBufferPtr.Length,
                    outputBufferPtr,
                    (uint) outputBufferPtr.Length,
                    ref status);
                
            }

            private static void DirectCommand_LSWrite(
                NXTObject nxtObject,
                byte port,
                byte[] buffer,
                int responseLength,
                ref FantomStatus status)
            {
                var inputBufferPtr = new byte[4];
                var outputBufferPtr = new byte[2];

                // The header is opcode, port, bytes to send and bytes expected back, and the data
                // follows it in the same packet. The two-byte ultrasonic request with one expected
                // byte therefore becomes a six-byte packet.
                inputBufferPtr[0] = (byte) NXTOpcode.LSWrite;
                inputBufferPtr[1] = port;
                inputBufferPtr[2] = (byte) buffer.Length;
                inputBufferPtr[3] = (byte) responseLength;
                byte[] fatBuffer;
                // A buffer longer than 16 bytes is cut to the 16 bytes that start at index 2.
                if (buffer.Length > 16)
                {
                    // allocate and copy the 1st 16 bytes starting from index 2 (and skip the first 2 bytes)
                    fatBuffer = new byte[16];
                    Array.Copy(buffer, 2, fatBuffer, 0, 16);
                    buffer = fatBuffer;
                }

                // allocate and copy the 4 byte input buffer contents + the specified number of bytes to send via I2C bus
                fatBuffer = new byte[inputBufferPtr.Length + buffer.Length];
                Array.Copy(inputBufferPtr, 0, fatBuffer, 0, inputBufferPtr.Length);
                Array.Copy(buffer, 0, fatBuffer, inputBufferPtr.Length, buffer.Length);

                nFANTOM100_iNXT_sendDirectCommand(
                    nxtObject.NXTHandle,
                    1,
                    fatBuffer,
                    (uint) fatBuffer.Length,
                    outputBufferPtr,
                    (uint) outputBufferPtr.Length,
                    ref status);
            }

            [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
            private void DirectCommand_LSGetStatus(NXTObject nxtObject, byte port, ref bool idleFlag, ref bool fatalErrorFlag,
                                                      ref FantomStatus status)
            {
                var inputBufferPtr = new byte[2];
                var outputBufferPtr = new byte[3];

                inputBufferPtr[0] = (byte) NXTOpcode.LSGetStatus;
                inputBufferPtr[1] = port;

                nFANTOM100_iNXT_sendDirectCommand(
                    nxtObject.NXTHandle,
                    1,
                    inputBufferPtr,
                    (uint) inputBufferPtr.Length,
                    outputBufferPtr,
                    (uint) outputBufferPtr.Length,
                    ref status);

                // Reply byte 1 is read as a signed count: zero sets idleFlag, a negative value
                // sets fatalErrorFlag, and a positive value leaves both false, so the callers'
                // wait loops keep polling.
                sbyte bytesReady = (sbyte) outputBufferPtr[1];
                idleFlag = (bytesReady == 0 ? true : false);
                fatalErrorFlag = (bytesReady < 0 ? true : false);
            }

            [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
            private byte[] DirectCommand_LSRead(NXTObject nxtObject, byte port, ref int bytesRead, ref bool lsErrorFlag,
                                                   ref FantomStatus status)
            {
                var inputBufferPtr = new byte[2];
                var outputBufferPtr = new byte[19];
                inputBufferPtr[0] = (byte) NXTOpcode.LSRead;
                inputBufferPtr[1] = port;

                nFANTOM100_iNXT_sendDirectCommand(
                    nxtObject.NXTHandle,
                    1,
                    inputBufferPtr,
                    (uint) inputBufferPtr.Length,
                    outputBufferPtr,
                    (uint) outputBufferPtr.Length,
                    ref status);

                // Byte 2 gives the count read, and bytes 3 to 18 are always copied as 16 bytes
                // whatever that count is; lsErrorFlag always comes back false.
                bytesRead = outputBufferPtr[2];
                lsErrorFlag = false;

                var returnedBytes = new byte[16];
                Array.Copy(outputBufferPtr, 3, returnedBytes, 0, 16);
                return returnedBytes;
            }

            private int DirectCommandGetUltrasonicReading(NXTObject nxtObject, byte port)
            {
                var status = (FantomStatus) 0;
                var ultrasonicReadSensorData = new UltrasonicReadSensorData();
                if ((int) status == 0)
                {
                    // Each reading starts with a 50 ms pause. The port is switched to LowSpeed_9V
                    // in RawMode only when it has some other type. Then the request is written,
                    // the bus status is polled until it is idle, reports a fatal error or the
                    // status goes nonzero, and the reply is read.
                    Thread.Sleep(50);

                    NXTInputPortInfo inputPortValues = DirectCommand_GetInputValues(nxtObject, port, ref status);
                    if (inputPortValues.SensorType != NXTSensorType.LowSpeed_9V)
                    {
                        DirectCommand_SetInputMode(nxtObject, port, NXTSensorType.LowSpeed_9V, NXTSensorMode.RawMode, false,
                                                   ref status);

                        do
                        {
                            inputPortValues = DirectCommand_GetInputValues(nxtObject, port, ref status);
                        } while (!inputPortValues.ValidFlag && (int) status != 0);
                    }

                    DirectCommand_LSWrite(nxtObject, port, new byte[] {0x02, 0x42}, 1, ref status);

                    bool idleFlag = false;
                    bool fatalErrorFlag = false;
                    do
                    {
                        DirectCommand_LSGetStatus(nxtObject, port, ref idleFlag, ref fatalErrorFlag, ref status);
                    } while (((int) status == 0) && !idleFlag && !fatalErrorFlag);

                    bool lsErrorFlag = false;
                    int bytesRead = 0;
                    if (((int) status == 0) && !fatalErrorFlag)
                    {
                        ultrasonicReadSensorData.ReadBuffer = DirectCommand_LSRead(nxtObject, port, ref bytesRead, ref lsErrorFlag,
                                                                                   ref status);
                        ultrasonicReadSensorData.Valid = (((ultrasonicReadSensorData.ReadBuffer.Length != 0) && (int) status != 0) &&
                                                          !lsErrorFlag);
                        // The distance is the last byte actually read, so a bytesRead of 1 picks
                        // ReadBuffer[0]. Reading nothing, or a bus that failed before the read,
                        // gives 0.
                        if (bytesRead > 0)
                        {
                            ultrasonicReadSensorData.Centimeters = ultrasonicReadSensorData.ReadBuffer[bytesRead - 1];
                        }
                        else
                        {
                            ultrasonicReadSensorData.Centimeters = 0;
                        }
                    }
                }
                return ultrasonicReadSensorData.Centimeters;
            }

            [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "TODO")]
            private double DirectCommand_GetTemperatureReading(NXTObject nxtObject, byte port, bool fahrenheit)
            {
                var status = (FantomStatus) 0;
                var temperatureReadSensorData = new TemperatureReadSensorData();
                if ((int) status == 0)
                {
                    Thread.Sleep(50);

                    NXTInputPortInfo inputPortValues = DirectCommand_GetInputValues(nxtObject, port, ref status);
                    if (inputPortValues.SensorType != NXTSensorType.LowSpeed_9V || inputPortValues.SensorMode != 0)
                    {
                        DirectCommand_SetInputMode(nxtObject, port, NXTSensorType.LowSpeed_9V, NXTSensorMode.RawMode, false,
                                                   ref status);

                        do
                        {
                            inputPortValues = DirectCommand_GetInputValues(nxtObject, port, ref status);
                        } while (!inputPortValues.ValidFlag && (int) status != 0);
                    }

                    // The first write sends three bytes with two expected back, and its reply is
                    // thrown away. The second write sends two bytes, and its two-byte reply holds
                    // the reading.
                    DirectCommand_LSWrite(nxtObject, port, new byte[] {0x98, 0x01, 0x60}, 2, ref status);

                    bool idleFlag = false;
                    bool fatalErrorFlag = false;
                    do
                    {
                        DirectCommand_LSGetStatus(nxtObject, port, ref idleFlag, ref fatalErrorFlag, ref status);
                    } while (((int) status == 0) && !idleFlag && !fatalErrorFlag);

                    bool lsErrorFlag = false;
                    int bytesRead = 0;
                    // result is ignored
                    DirectCommand_LSRead(nxtObject, port, ref bytesRead, ref lsErrorFlag, ref status);

                    DirectCommand_LSWrite(nxtObject, port, new byte[] {0x98, 0x00}, 2, ref status);

                    idleFlag = false;
                    fatalErrorFlag = false;
                    do
                    {
                        DirectCommand_LSGetStatus(nxtObject, port, ref idleFlag, ref fatalErrorFlag, ref status);
                    } while (((int) status == 0) && !idleFlag && !fatalErrorFlag);

                    // The reply is read only when the second bus wait ended without a fatal error
                    // and with status zero; otherwise the returned temperature stays 0.
                    if (((int) status == 0) && !fatalErrorFlag)
                    {
                        bytesRead = 0;
                        lsErrorFlag = false;

                        temperatureReadSensorData.ReadBuffer = DirectCommand_LSRead(nxtObject, port, ref bytesRead,
                                                                                    ref lsErrorFlag, ref status);
                        temperatureReadSensorData.Valid = (((temperatureReadSensorData.ReadBuffer.Length != 0) && (int) status != 0) &&
                                                           !lsErrorFlag);

                        // The two reply bytes are swapped so that, on a little-endian host,
                        // BitConverter reads the first byte as the high one, and shifting right 4
                        // keeps the top 12 bits. For bytes 0x19 0x80 that is 0x1980 = 6528,
                        // shifted to 408, and 408 / 16 = 25.5 degrees, or 25.5 × 1.8 + 32 = 77.9
                        // in Fahrenheit. Values above 2047 are negative, so 0xFF0 = 4080 gives 255
                        // − 256 = −1.
                        var readBuffer = new byte[2];
                        readBuffer[0] = temperatureReadSensorData.ReadBuffer[1];
                        readBuffer[1] = temperatureReadSensorData.ReadBuffer[0];

                        var tempreading = BitConverter.ToUInt16(readBuffer, 0);
                        tempreading = (ushort) (tempreading >> 4);

                        double tempCelsius = tempreading;
                        if (tempreading > 2047)
                        {
                            tempCelsius = (tempCelsius/16) - 256;
                        }
                        else
                        {
                            tempCelsius = (tempCelsius/16);
                        }

                        if (fahrenheit)
                        {
                            tempCelsius = ((tempCelsius*1.8) + 32);
                        }

                        temperatureReadSensorData.Temperature = tempCelsius;
                    }
                }
                return temperatureReadSensorData.Temperature;
            }

            public override void UpdateFirmware(string fileName, bool abort)
            {
            }

            public override byte[] UploadFileFromDevice(FileStorageLocation? storageLocation, string fileName, ref bool success)
            {
                lock (_nxtObject)
                {
                    var status = (FantomStatus) 0;
                    string filenameShortened = FifteenCharLimitedFileName(fileName);

                    DriverCreateFile(_nxtObject, filenameShortened, ref status);
                    DriverOpenFileForRead(_nxtObject, ref status);

                    // The number of bytes read is the file size minus the available size, so a
                    // 1000-byte file with 0 available reads all 1000 bytes. One status runs
                    // through create, open, both size queries, read, close and destroy, and
                    // success is true only when it ends at zero.
                    uint fileSize = DriverGetFileSize(_nxtObject, ref status);
                    uint availableSize = DriverGetAvailableFileSize(_nxtObject, ref status);
                    var data = DriverReadFile(_nxtObject, fileSize - availableSize, ref status);

                    DriverCloseFile(_nxtObject, ref status);
                    DriverDestroyFile(_nxtObject, ref status);

                    success = (status == 0);
                    return data;
                }
            }

            #endregion

            #region NXT Driver Functions ported from C# from BrickServerUtilities.NXT.Driver

            private void DownloadFileData(string filename, byte[] data, bool overwrite, ref FantomStatus status)
            {
                lock (_nxtObject)
                {
                    string filenameShortened = FifteenCharLimitedFileName(filename);

                    DriverCreateFile(_nxtObject, filenameShortened, ref status);
                    DriverOpenFileForWrite(_nxtObject, (uint) data.Length, FileModeFromName(filenameShortened), ref status);
                    // An existing file is removed and reopened only when overwrite is set, and the
                    // status is cleared first so the second open starts from zero. Without
                    // overwrite, the status stays kStatusFWFileExists and is carried through
                    // write, close and destroy back to the caller.
                    if (status == FantomStatus.kStatusFWFileExists)
                    {
                        if (overwrite)
                        {
                            status = (FantomStatus) 0;
                            DriverRemoveFile(_nxtObject, ref status);
                            DriverOpenFileForWrite(_nxtObject, (uint) data.Length, FileModeFromName(filenameShortened), ref status);
                        }
                    }
                    DriverWriteFile(_nxtObject, data, ref status);
                    DriverCloseFile(_nxtObject, ref status);
                    DriverDestroyFile(_nxtObject, ref status);
                }
            }

            private static List<string> ScanForNXTs(ref FantomStatus status)
            {
                NXTObject nxtIterObject;
                var returnedDevices = new List<string>();

                // Be careful not to add unnecessary locks in here.
                lock (nxtIterObject = _scanIteratorObject)
                {
                    // Once shutdown has raised _quitting under this lock, a scan returns an empty
                    // list without calling the native library.
                    if (_quitting)
                    {
                        return returnedDevices;
                    }

                    // The first name is read before the first advance. The loop ends when advance
                    // reports no more items or an undefined status, and the iterator is destroyed
                    // whether or not any brick was found.
                    if (DriverCreateNXTIterator(_scanIteratorObject, ref status))
                    {
                        do
                        {
                            returnedDevices.Add(Driver_getStringFromNXTIterator(_scanIteratorObject, ref status));
                        } while (!(DriverAdvanceNXTIterator(_scanIteratorObject, ref status)));
                    }
                    DriverDestroyNXTIterator(_scanIteratorObject, ref status);
                }

                return returnedDevices;
            }

            // Begin Driver Calls

            private static bool DriverCreateNXTIterator(NXTObject nxtObject, ref FantomStatus status)
            {
                // Passes 0 for both Bluetooth arguments. It returns false only for
                // kStatusNoMoreItemsFound, so any other status still enters the scan loop.
                nxtObject.NXTIterHandle = nFANTOM100_createNXTIterator(0, 0, ref status);
                return (status != FantomStatus.kStatusNoMoreItemsFound) ? true : false;
            }

            /// <summary>
            /// Gets the resource name at the current position of the NXT iterator.
            /// </summary>
            /// <param name="nxtObject">The object holding the iterator handle.</param>
            /// <param name="status">The status.</param>
            /// <returns>The resource name.</returns>
            private static string Driver_getStringFromNXTIterator(NXTObject nxtObject, ref FantomStatus status)
            {
                // A 256-character buffer receives the resource name.
                var nxtObjName = new StringBuilder(256);
                nFANTOM100_iNXTIterator_getName(nxtObject.NXTIterHandle, nxtObjName, ref status);
                return nxtObjName.ToString();
            }

            /// <summary>
            /// Advances the NXT iterator.
            /// </summary>
            /// <param name="nxtObject">The object holding the iterator handle.</param>
            /// <param name="status">The status.</param>
            /// <returns>True iff there are no more items found.</returns>
            private static bool DriverAdvanceNXTIterator(NXTObject nxtObject, ref FantomStatus status)
            {
                // The normal end code is cleared to zero so it does not count as an error for the
                // rest of the tick. Any other status that FantomStatus does not define is logged
                // and disposes the scan timer, which ends discovery as well as this loop.
                nFANTOM100_iNXTIterator_advance(nxtObject.NXTIterHandle, ref status);
                if (status == FantomStatus.kStatusNoMoreItemsFound)
                {
                    status = 0;
                    return true;
                }
                else if (!Enum.IsDefined(typeof(FantomStatus), status))
                {
                    X3Log.DebugLog.WriteLine("Fantom dll returned an unknown status code from VISA. Stopping NXT enumeration.");
                    _scanTimer.Dispose();
                    _scanTimer = null;

                    return true;
                }
                return false;
            }

            private static void DriverDestroyNXTIterator(NXTObject nxtObject, ref FantomStatus status)
            {
                // The handle is set to zero after the destroy call.
                nFANTOM100_destroyNXTIterator(nxtObject.NXTIterHandle, ref status);
                nxtObject.NXTIterHandle = 0;
            }

            /// <summary>
            /// Driver_nFANTOM100_iNXT_getDeviceInfo
            /// </summary>
            /// <param name="nxtObject">The object holding the NXT handle.</param>
            /// <param name="status">The status.</param>
            /// <returns>The device name and available flash.</returns>
            private static NXTDeviceInfo DriverGetDeviceInfo(NXTObject nxtObject, ref FantomStatus status)
            {
                // The name buffer holds 30 characters. The address and signal strength are thrown
                // away, and free flash is cast to int.
                var nxtName = new StringBuilder(30);
                var nxtAddress = new byte[6];
                UInt32 nxtSignalStrength = 0;
                UInt32 nxtAvailableFlash = 0;

                nFANTOM100_iNXT_getDeviceInfo(nxtObject.NXTHandle, nxtName, nxtAddress, ref nxtSignalStrength,
                                                ref nxtAvailableFlash, ref status);

                return new NXTDeviceInfo {Name = nxtName.ToString(), AvailableFlash = (int) nxtAvailableFlash};
            }

            private static void DriverCreateFile(NXTObject nxtObject, string filename, ref FantomStatus status)
            {
                // If a file handle is still held, kStatusDuplicateOpen is written into the
                // caller's status before the native create is called.
                if (nxtObject.FileHandle != 0)
                {
                    status = FantomStatus.kStatusDuplicateOpen;
                }
                nxtObject.FileHandle = nFANTOM100_iNXT_createFile(nxtObject.NXTHandle, filename, ref status);
            }

            private static void DriverOpenFileForRead(NXTObject nxtObject, ref FantomStatus status)
            {
                nFANTOM100_iFile_openForRead(nxtObject.FileHandle, ref status);
            }

            private static void DriverOpenFileForWrite(NXTObject nxtObject, uint sizeInBytes, WriteMode writeMode,
                                                        ref FantomStatus status)
            {
                // DataWrite and DataAppend are reached only when a caller passes them explicitly,
                // and DataAppend does not use sizeInBytes.
                switch (writeMode)
                {
                    case WriteMode.LinearWrite:
                        nFANTOM100_iFile_openForLinearWrite(nxtObject.FileHandle, sizeInBytes, ref status);
                        break;

                    case WriteMode.DataWrite:
                        nFANTOM100_iFile_openForDataWrite(nxtObject.FileHandle, sizeInBytes, ref status);
                        break;

                    case WriteMode.DataAppend:
                        nFANTOM100_iFile_openForDataAppend(nxtObject.FileHandle, ref status);
                        break;

                    case WriteMode.StandardWrite:
                    default:
                        nFANTOM100_iFile_openForWrite(nxtObject.FileHandle, sizeInBytes, ref status);
                        break;
                }
            }

            private static void DriverRemoveFile(NXTObject nxtObject, ref FantomStatus status)
            {
                nFANTOM100_iFile_remove(nxtObject.FileHandle, ref status);
            }

            /// <summary>
            /// Returns the length it asked to write, not a count confirmed by the brick.
            /// </summary>
            private static uint DriverWriteFile(NXTObject nxtObject, byte[] writeBuffer, ref FantomStatus status)
            {
                var writeBufferLength = (UInt32) writeBuffer.Length;

                nFANTOM100_iFile_write(nxtObject.FileHandle, writeBuffer, writeBufferLength, ref status);
                return writeBufferLength;
            }

            /// <summary>
            /// Allocates exactly BytesToRead bytes, so a count of zero gives an empty array.
            /// </summary>
            private static byte[] DriverReadFile(NXTObject nxtObject, uint BytesToRead, ref FantomStatus status)
            {
                var readBuffer = new byte[BytesToRead];
                nFANTOM100_iFile_read(nxtObject.FileHandle, readBuffer, BytesToRead, ref status);
                return readBuffer;
            }

            private static void DriverCloseFile(NXTObject nxtObject, ref FantomStatus status)
            {
                nFANTOM100_iFile_close(nxtObject.FileHandle, ref status);
            }

            /// <summary>
            /// Destroying the handle through the NXT handle and zeroing FileHandle lets the next
            /// DriverCreateFile run without a duplicate-open status.
            /// </summary>
            private static void DriverDestroyFile(NXTObject nxtObject, ref FantomStatus status)
            {
                nFANTOM100_iNXT_destroyFile(nxtObject.NXTHandle, nxtObject.FileHandle, ref status);
                nxtObject.FileHandle = 0;
            }

            private static UInt32 DriverGetAvailableFileSize(NXTObject nxtObject, ref FantomStatus status)
            {
                return nFANTOM100_iFile_getAvailableSize(nxtObject.FileHandle, ref status);
            }

            private static UInt32 DriverGetFileSize(NXTObject nxtObject, ref FantomStatus status)
            {
                return nFANTOM100_iFile_getSize(nxtObject.FileHandle, ref status);
            }

            /// <summary>
            /// Returns true only for kStatusFWModuleNotFound. The IO-map helpers ignore the result
            /// and rely on the status chain.
            /// </summary>
            private static bool DriverCreateModuleIterator(NXTObject nxtObject, string moduleNamePattern, ref FantomStatus status)
            {
                if (nxtObject.ModuleIterHandle != 0)
                {
                    status = FantomStatus.kStatusDuplicateOpen;
                }
                nxtObject.ModuleIterHandle = nFANTOM100_iNXT_createModuleIterator(nxtObject.NXTHandle, moduleNamePattern, ref status);
                return (status == FantomStatus.kStatusFWModuleNotFound) ? true : false;
            }

            private static void DriverGetModule(NXTObject nxtObject, ref FantomStatus status)
            {
                nxtObject.ModuleHandle = nFANTOM100_iModuleIterator_getModule(nxtObject.ModuleIterHandle, ref status);
            }

            private static int DriverWriteIOMap(NXTObject nxtObject, int targetOffset, byte[] buffer, int offset, int count,
                                                   ref FantomStatus status)
            {
                // Only a buffer offset of zero is accepted, because the whole array goes to the
                // native call starting at its first element.
                if (offset != 0)
                {
                    throw new NotSupportedException("Currently only supports offset = 0.");
                }
                count = (int) nFANTOM100_iModule_writeIOMap(nxtObject.ModuleHandle, (UInt32) targetOffset, (UInt32) count, buffer,
                                                              ref status);
                return count;
            }

            private static int DriverReadIOMap(NXTObject nxtObject, int targetOffset, byte[] buffer, int count, ref FantomStatus status)
            {
                return (int) nFANTOM100_iModule_readIOMap(nxtObject.ModuleHandle, (UInt32) targetOffset, (UInt32) count, buffer,
                                                            ref status);
            }


            private static void DriverDestroyModule(NXTObject nxtObject, ref FantomStatus status)
            {
                nFANTOM100_iNXT_destroyModule(nxtObject.NXTHandle, nxtObject.ModuleHandle, ref status);
                nxtObject.ModuleHandle = 0;
            }

            private static void DriverDestroyModuleIterator(NXTObject nxtObject, ref FantomStatus status)
            {
                // Both IO-map helpers destroy the module first and then the iterator, and each
                // step sets its handle back to zero.
                nFANTOM100_iNXT_destroyModuleIterator(nxtObject.NXTHandle, nxtObject.ModuleIterHandle, ref status);
                nxtObject.ModuleIterHandle = 0;
            }

            private static void DriverSetName(NXTObject nxtObject, string newName, ref FantomStatus status)
            {
                nFANTOM100_iNXT_setName(nxtObject.NXTHandle, newName, ref status);
            }

            /// <summary>
            /// Gets the firmware version of the NXT.
            /// </summary>
            /// <param name="nxtObject">The object holding the NXT handle.</param>
            /// <param name="status">The status.</param>
            /// <returns>String of the NXT Brick FW version</returns>
            private static string DriverGetFirmwareVersion(NXTObject nxtObject, ref FantomStatus status)
            {
                byte protocolVersionMajor = 0;
                byte protocolVersionMinor = 0;
                byte firmwareVersionMajor = 0;
                byte firmwareVersionMinor = 0;
                nFANTOM100_iNXT_getFirmwareVersion(nxtObject.NXTHandle, ref protocolVersionMajor, ref protocolVersionMinor,
                                                     ref firmwareVersionMajor, ref firmwareVersionMinor, ref status);
                // Only the firmware bytes are formatted, as decimal major.minor with no padding,
                // so 1 and 5 give 1.5 and 1 and 31 give 1.31.
                return string.Format(CultureInfo.InvariantCulture, "{0}.{1}", firmwareVersionMajor, firmwareVersionMinor);
            }

            /// <summary>
            /// Returns true when no file matches, the opposite sense of DriverCreateNXTIterator, so
            /// callers enter their loop on false.
            /// </summary>
            private static bool DriverCreateFileIterator(NXTObject nxtObject, string filePattern, ref FantomStatus status)
            {
                if (nxtObject.FileIterHandle != 0)
                {
                    status = FantomStatus.kStatusDuplicateOpen;
                }
                nxtObject.FileIterHandle = nFANTOM100_iNXT_createFileIterator(nxtObject.NXTHandle, filePattern, ref status);
                if (FantomStatus.kStatusFWFileNotFound != status)
                {
                    return false;
                }
                return true;
            }

            private static string DriverGetFileNameFromIterator(NXTObject nxtObject, ref FantomStatus status)
            {
                var filename = new StringBuilder(256);
                nFANTOM100_iFileIterator_getName(nxtObject.FileIterHandle, filename, ref status);
                return filename.ToString();
            }

            private static void DriverGetFileFromIterator(NXTObject nxtObject, ref FantomStatus status)
            {
                nxtObject.FileHandle = nFANTOM100_iFileIterator_getFile(nxtObject.FileIterHandle, ref status);
            }

            private static int DriverGetFileSizeFromIterator(NXTObject nxtObject, ref FantomStatus status)
            {
                return (int) nFANTOM100_iFileIterator_getSize(nxtObject.FileIterHandle, ref status);
            }

            private static bool DriverAdvanceFileIterator(NXTObject nxtObject, ref FantomStatus status)
            {
                nFANTOM100_iFileIterator_advance(nxtObject.FileIterHandle, ref status);
                // The end of the listing is signalled by kStatusFWFileNotFound, which stays in
                // status for the caller to clear.
                if (FantomStatus.kStatusFWFileNotFound == status)
                {
                    return true;
                }
                return false;
            }

            private static void DriverDestroyFileIterator(NXTObject nxtObject, ref FantomStatus status)
            {
                // The teardown gets a fresh zero status. An earlier nonzero status from the caller
                // is kept, and the teardown's result comes through only when the earlier status
                // was zero.
                FantomStatus status2 = 0;
                nFANTOM100_iNXT_destroyFileIterator(nxtObject.NXTHandle, nxtObject.FileIterHandle, ref status2);
                nxtObject.FileIterHandle = 0;
                status = (status != 0 ? status : status2);
            }

            public static bool DriverIsPaired(string resourceName, ref FantomStatus status)
            {
                // A nonzero incoming status returns false without calling the library; otherwise
                // the native byte counts as paired when it is nonzero.
                if (status != 0)
                {
                    return false;
                }

                return (!(nFANTOM100_isPaired(resourceName, ref status) == 0));
            }

            public static string DriverPairBluetooth(string resourceName, string passKey, ref FantomStatus status)
            {
                // Returns the paired resource name from a 256-character buffer. When the status is
                // already nonzero, it returns an empty string and makes no native call.
                if (status == 0)
                {
                    var pairedResourceName = new StringBuilder(256);
                    nFANTOM100_pairBluetooth(resourceName, passKey, pairedResourceName, ref status);
                    return pairedResourceName.ToString();
                }
                return string.Empty;
            }

            public static void DriverUnpairBluetooth(string resourceName, ref FantomStatus status)
            {
                // Makes no native call when the status is already nonzero.
                if (status == 0)
                {
                    nFANTOM100_unpairBluetooth(resourceName, ref status);
                }
            }

            #endregion

            #region IDisposable members

            protected virtual void Dispose(bool disposing)
            {
                // The timers are disposed before the NXT handle is destroyed, so no new tick can
                // start on the released handle. A handle of zero means nothing is open, and it is
                // skipped.
                if (disposing)
                {
                    if (PollingBrickTimer != null)
                    {
                        PollingBrickTimer.Dispose();
                        PollingBrickTimer = null;
                    }

                    if (_dataLogTimer != null)
                    {
                        _dataLogTimer.Dispose();
                        _dataLogTimer = null;
                    }

                    if (_nxtObject.NXTHandle != 0)
                    {
                        var status = (FantomStatus) 0;
                        nFANTOM100_destroyNXT(_nxtObject.NXTHandle, ref status);
                        _nxtObject.NXTHandle = 0;
                    }
                }
            }

            /// <summary>
            /// Calls the disposing overload and suppresses finalization.
            /// </summary>
            public override void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }
            #endregion
        }
    }
}

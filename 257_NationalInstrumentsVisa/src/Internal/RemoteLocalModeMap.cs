/*
 * Translates the three remote/local mode enums into the native short codes the VISA calls take,
 * using one fixed table per enum. The tables overlap in value: 3 is ConnectRemoteMode in the
 * default table but ConnectRemoteModeWithGoToLocal in the GPIB instrument table. A code therefore
 * only has meaning alongside the enum it came from. Only the standard-to-native direction is
 * exposed.
 */
namespace NationalInstruments.Visa.Internal
{
    using NationalInstruments;
    using Ivi.Visa;

    internal static class RemoteLocalModeMap
    {
        /// <summary>
        /// Shared by the general RemoteLocalMode overload; its codes start at 2, while the GPIB
        /// tables also use 0 and 1.
        /// </summary>
        private static BidirectionalMap<RemoteLocalMode, short> _defaultMap;
        private static BidirectionalMap<GpibInterfaceRemoteLocalMode, short> _gpibInterfaceMap;
        private static BidirectionalMap<GpibInstrumentRemoteLocalMode, short> _gpibInstrumentMap;

        // Static constructor is required for explicit initialization
        static RemoteLocalModeMap()
        {
            _defaultMap = new BidirectionalMap<RemoteLocalMode, short>(){ { RemoteLocalMode.LocalLockoutWithGoToLocal, (short)6 }, { RemoteLocalMode.ConnectLocalMode, (short)2 }, { RemoteLocalMode.ConnectRemoteMode, (short)3 }, { RemoteLocalMode.LocalLockout, (short)5 } };
            // The GPIB interface table uses 0, 1 and 4, so these values collide with GPIB
            // instrument codes of different meaning.
            _gpibInterfaceMap = new BidirectionalMap<GpibInterfaceRemoteLocalMode, short>(){ { GpibInterfaceRemoteLocalMode.SendEndOn, (short)1 }, { GpibInterfaceRemoteLocalMode.SendEndOff, (short)0 }, { GpibInterfaceRemoteLocalMode.GpibControl, (short)4 } };
            _gpibInstrumentMap = new BidirectionalMap<GpibInstrumentRemoteLocalMode, short>(){ { GpibInstrumentRemoteLocalMode.ConnectRemoteModeWithGoToLocal, (short)3 }, { GpibInstrumentRemoteLocalMode.ConnectRemoteWithLocalLockout, (short)5 }, { GpibInstrumentRemoteLocalMode.ConnectLocalMode, (short)1 }, { GpibInstrumentRemoteLocalMode.RemoteLocalModeNone, (short)0 }, { GpibInstrumentRemoteLocalMode.RemoteWithLocalLockoutAndGoToLocal, (short)6 }, { GpibInstrumentRemoteLocalMode.ConnectRemoteMode, (short)2 } };
        }

        /// <summary>
        /// The overload chosen by the argument's enum type decides which table is consulted, and so
        /// which code a given number stands for.
        /// </summary>
        public static short ToNative(RemoteLocalMode mode)
        {
            return _defaultMap[mode];
        }

        public static short ToNative(GpibInterfaceRemoteLocalMode mode)
        {
            return _gpibInterfaceMap[mode];
        }

        public static short ToNative(GpibInstrumentRemoteLocalMode mode)
        {
            return _gpibInstrumentMap[mode];
        }
    }
}

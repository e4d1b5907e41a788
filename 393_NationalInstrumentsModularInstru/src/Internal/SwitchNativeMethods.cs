using System;
using System.Runtime.InteropServices;
using System.Security;
using Ivi.Driver;

namespace NationalInstruments.ModularInstruments.GaldaLor.Internal
{
    /// <summary>
    /// This class contains GaldaLor native method imports.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    static class SwitchNativeMethods
    {
        #region Private Fields
        /// <summary>
        /// DllImport binds lazily on the first call, so only the library that matches the process
        /// bitness is ever loaded. The other name must still stay correct for the opposite build.
        /// </summary>
        const string NativeDllName32 = "galdaLor_32.dll";
        /// <summary>
        /// This name must match the 64-bit library deployed alongside the 32-bit one. A 64-bit
        /// process never loads the 32-bit file.
        /// </summary>
        const string NativeDllName64 = "galdaLor_64.dll";
        /// <summary>
        /// This is the capacity in characters for the error message and error query buffers. The
        /// driver gets no length for these calls, so this is all the room it has.
        /// </summary>
        const int ErrorMessageBufferSize = 1024;
        /// <summary>
        /// This capacity is used for both revision strings. RevisionQuery passes no length to the
        /// driver.
        /// </summary>
        const int RevisionQueryBufferSize = 256;
        /// <summary>
        /// This is the capacity of the self-test message buffer. The native self-test call receives
        /// no length.
        /// </summary>
        const int SelfTestBufferSize = 256;
        #endregion

        #region Private Properties
        /// <summary>
        /// This is read once when the type is initialised. A process cannot change bitness, so
        /// every call keeps binding to the same native library.
        /// </summary>
        static readonly bool Is64BitProcess = Environment.Is64BitProcess;
        #endregion
        /// <summary>
        /// Returns value indicating whether the current process is running as a 64 bit process. 
        /// </summary>
        public static bool IsSixtyFourBitProcess
        {
            // Every wrapper branches on this value. Calling the import with the wrong suffix
            // directly would try to load a library of the wrong bitness.
            get { return Is64BitProcess; }
        }

        #region AbortScan
        [DllImport(NativeDllName32, EntryPoint = "galdaLor_AbortScan", CallingConvention = CallingConvention.StdCall)]
        static extern int AbortScan32(uint instrumentHandle);

        [DllImport(NativeDllName64, EntryPoint = "galdaLor_AbortScan", CallingConvention = CallingConvention.StdCall)]
        static extern int AbortScan64(uint instrumentHandle);

        /// <summary>
        /// This function aborts an in-progress scan.
        /// </summary>
        /// <param name="instrumentHandle">Specifies the instrument handle</param>
        /// <returns>Indicates the status code</returns>
        public static int AbortScan(uint instrumentHandle)
        {
            // Every wrapper follows the same pattern: pick the import by process bitness, and
            // return the native status code unchanged without throwing.
            if (IsSixtyFourBitProcess)
            {
                return AbortScan64(instrumentHandle);
            }
            else
            {
                return AbortScan32(instrumentHandle);
            }
        }
        #endregion

        #region CanConnect
        [DllImport(NativeDllName32, EntryPoint = "galdaLor_CanConnect", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern int CanConnect32(uint instrumentHandle, string channel1, string channel2, out int pathCapability);

        [DllImport(NativeDllName64, EntryPoint = "galdaLor_CanConnect", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern int CanConnect64(uint instrumentHandle, string channel1, string channel2, out int pathCapability);

        /// <summary>
        /// This function determines whether it is possible to route between the two channels specified. It retuns the result after examining the path list set using galdaLor_SetPath. If a path is specified in the path list, this function returns success only if the routing path specified in the path list matches the arguments passed in. If the instrument does not have Automatic routing behavior configured, this function returns GALDALOR_WARN_PATH_NOT_SET.
        /// </summary>
        /// <param name="instrumentHandle">Specifies the instrument handle</param>
        /// <param name="channel1">Specifies one of the channels to be used in the path. To connect two channels, the channel1 can be either a source or destination.</param>
        /// <param name="channel2">Specifies one of the channels to be used in the path. To connect two channels, the channel2 can be either a source or destination.</param>
        /// <param name="pathCapability">Indicates whether a path exists. Refer to the Valid Values topic</param>
        /// <returns>Indicates the error code</returns>
        public static int CanConnect(uint instrumentHandle, string channel1, string channel2, out int pathCapability)
        {
            if (IsSixtyFourBitProcess)
            {
                return CanConnect64(instrumentHandle, channel1, channel2, out pathCapability);
            }
            else
            {
                return CanConnect32(instrumentHandle, channel1, channel2, out pathCapability);
            }
        }
        #endregion

        #region ClearInterchangeWarnings
        [DllImport(NativeDllName32, EntryPoint = "galdaLor_ClearInterchangeWarnings", CallingConvention = CallingConvention.StdCall)]
        static extern int ClearInterchangeWarnings32(uint instrumentHandle);

        [DllImport(NativeDllName64, EntryPoint = "galdaLor_ClearInterchangeWarnings", CallingConvention = CallingConvention.StdCall)]
        static extern int ClearInterchangeWarnings64(uint instrumentHandle);

        /// <summary>
        /// This function clears the list of current interchange warnings.
        /// </summary>
        /// <param name="instrumentHandle">Specifies the instrument handle</param>
        /// <returns>Indicates the status code</returns>
        public static int ClearInterchangeWarnings(uint instrumentHandle)
        {
            if (IsSixtyFourBitProcess)
            {
                return ClearInterchangeWarnings64(instrumentHandle);
            }
            else
            {
                return ClearInterchangeWarnings32(instrumentHandle);
            }
        }
        #endregion

        #region ClearError
        [DllImport(NativeDllName32, EntryPoint = "galdaLor_ClearError", CallingConvention = CallingConvention.StdCall)]
        static extern int ClearError32(uint instrumentHandle);

        [DllImport(NativeDllName64, EntryPoint = "galdaLor_ClearError", CallingConvention = CallingConvention.StdCall)]
        static extern int ClearError64(uint instrumentHandle);

        /// <summary>
        /// This function clears the instrument driver error information on the current execution thread.
        /// </summary>
        /// <param name="instrumentHandle">Specifies the instrument handle</param>
        /// <returns>Indicates the status code</returns>
        public static int ClearError(uint instrumentHandle)
        {
            if (IsSixtyFourBitProcess)
            {
                return ClearError64(instrumentHandle);
            }
            else
            {
                return ClearError32(instrumentHandle);
            }
        }
        #endregion

        #region Close
        /// <summary>
        /// Close takes the handle as IntPtr, while every other entry point here takes a uint
        /// handle. A handle from InitWithOptions or InitWithTopology must be converted to IntPtr
        /// before it is passed in.
        /// </summary>
        [DllImport(NativeDllName32, EntryPoint = "galdaLor_close", CallingConvention = CallingConvention.StdCall)]
        static extern int Close32(IntPtr instrumentHandle);

        /// <summary>
        /// The 64-bit import declares the same IntPtr handle, so pointer width follows the process
        /// on both sides.
        /// </summary>
        [DllImport(NativeDllName64, EntryPoint = "galdaLor_close", CallingConvention = CallingConvention.StdCall)]
        static extern int Close64(IntPtr instrumentHandle);

        /// <summary>
        /// This function closes the specified instrument driver session.  It frees all resources the instrument driver and NI Switch IVI API allocated for the session.
        /// </summary>
        /// <param name="instrumentHandle">Specifies the instrument handle</param>
        /// <returns>Indicates the status code</returns>
        public static int Close(IntPtr instrumentHandle)
        {
            if (IsSixtyFourBitProcess)
            {
                return Close64(instrumentHandle);
            }
            else
            {
                return Close32(instrumentHandle);
            }
        }
        #endregion

        #region Commit
        [DllImport(NativeDllName32, EntryPoint = "galdaLor_Commit", CallingConvention = CallingConvention.StdCall)]
        static extern int Commit32(uint instrumentHandle);

        [DllImport(NativeDllName64, EntryPoint = "galdaLor_Commit", CallingConvention = CallingConvention.StdCall)]
        static extern int Commit64(uint instrumentHandle);

        /// <summary>
        /// This function commits to hardware paths specified using galdaLor_Connect, galdaLor_Disconnect, and galdaLor_SetPath. The instrument driver uses optimization algorithms to minimize the time it takes to commit the paths. The driver keeps tracks of what paths are connected and reconfigure just the paths needed to change the configuted routes.
        /// </summary>
        /// <param name="instrumentHandle">Specifies the instrument handle</param>
        /// <returns>Indicates the status code</returns>
        public static int Commit(uint instrumentHandle)
        {
            if (IsSixtyFourBitProcess)
            {
                return Commit64(instrumentHandle);
            }
            else
            {
                return Commit32(instrumentHandle);
            }
        }
        #endregion

        #region ConfigureScanList
        [DllImport(NativeDllName32, EntryPoint = "galdaLor_ConfigureScanList", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern int ConfigureScanList32(uint instrumentHandle, string scanList, int scanMode);

        [DllImport(NativeDllName64, EntryPoint = "galdaLor_ConfigureScanList", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern int ConfigureScanList64(uint instrumentHandle, string scanList, int scanMode);

        /// <summary>
        /// This function specifies the scan list. A scan list is the path or sequence of paths to be followed when a scan is initiated. The scan list is a string using NI Switch Executive Virtual Instrument (SEVI) syntax.
        /// </summary>
        /// <param name="instrumentHandle">Specifies the instrument handle</param>
        /// <param name="scanList">Specifies the scan list</param>
        /// <param name="scanMode">Specifies whether the scan advanced output line asserts between switch closures in a scan list. The scan advanced output line asserts before advancing to the next entry in the scan list.</param>
        /// <returns>Indicates the status code</returns>
        public static int ConfigureScanList(uint instrumentHandle, string scanList, int scanMode)
        {
            if (IsSixtyFourBitProcess)
            {
                return ConfigureScanList64(instrumentHandle, scanList, scanMode);
            }
            else
            {
                return ConfigureScanList32(instrumentHandle, scanList, scanMode);
            }
        }
        #endregion

        #region ConfigureScanTrigger
        [DllImport(NativeDllName32, EntryPoint = "galdaLor_ConfigureScanTrigger", CallingConvention = CallingConvention.StdCall)]
        static extern int ConfigureScanTrigger32(uint instrumentHandle, double scanDelay, int triggerInput, int scanAdvancedOutput);

        [DllImport(NativeDllName64, EntryPoint = "galdaLor_ConfigureScanTrigger", CallingConvention = CallingConvention.StdCall)]
        static extern int ConfigureScanTrigger64(uint instrumentHandle, double scanDelay, int triggerInput, int scanAdvancedOutput);

        /// <summary>
        /// This function specifies the ScanMode to be used. A scan list must be configured before calling this function.
        /// </summary>
        /// <param name="instrumentHandle">Specifies the instrument handle</param>
        /// <param name="scanDelay">Specifies how long to wait after an entry in the scan list finish its settling time before advancing to the next entry in the scan list and starting the corresponding settling time</param>
        /// <param name="triggerInput">Specifies explicitly or by configuration the externally-supplied trigger on which switching is to proceed in Waveform scan mode</param>
        /// <param name="scanAdvancedOutput">Specifies on which line of the external trigger bus the scan advanced output signal is output</param>
        /// <returns>Indicates the status code</returns>
        public static int ConfigureScanTrigger(uint instrumentHandle, double scanDelay, int triggerInput, int scanAdvancedOutput)
        {
            if (IsSixtyFourBitProcess)
            {
                return ConfigureScanTrigger64(instrumentHandle, scanDelay, triggerInput, scanAdvancedOutput);
            }
            else
            {
                return ConfigureScanTrigger32(instrumentHandle, scanDelay, triggerInput, scanAdvancedOutput);
            }
        }
        #endregion

        #region Connect
        [DllImport(NativeDllName32, EntryPoint = "galdaLor_Connect", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern int Connect32(uint instrumentHandle, string channel1, string channel2);

        [DllImport(NativeDllName64, EntryPoint = "galdaLor_Connect", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern int Connect64(uint instrumentHandle, string channel1, string channel2);

        /// <summary>
        /// This function connects the two channels. If multiple configured paths exist between channel1 and channel2, one of those paths is nondeterministically chosen and created.
        /// </summary>
        /// <param name="instrumentHandle">Specifies the instrument handle</param>
        /// <param name="channel1">Specifies one of the channels to be connected. Both a source and destination may be specified.</param>
        /// <param name="channel2">Specifies one of the channels to be connected. Both a source and destination may be specified.</param>
        /// <returns>Indicates the status code</returns>
        public static int Connect(uint instrumentHandle, string channel1, string channel2)
        {
            if (IsSixtyFourBitProcess)
            {
                return Connect64(instrumentHandle, channel1, channel2);
            }
            else
            {
                return Connect32(instrumentHandle, channel1, channel2);
            }
        }
        #endregion

        #region ConnectMultiple
        [DllImport(NativeDllName32, EntryPoint = "galdaLor_ConnectMultiple", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern int ConnectMultiple32(uint instrumentHandle, string connectionList);

        [DllImport(NativeDllName64, EntryPoint = "galdaLor_ConnectMultiple", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern int ConnectMultiple64(uint instrumentHandle, string connectionList);

        /// <summary>
        /// This function connects the passed channels. If multiple configured paths exist between the desired channels, one of those paths is nondeterministically chosen and created.
        /// </summary>
        /// <param name="instrumentHandle">Specifies the instrument handle</param>
        /// <param name="connectionList">Specifies the channel to connect in SEVI syntax. For example, (CH1->CH2, CH3->COM) connects CH1 to CH2 and CH3 to COM.</param>
        /// <returns>Indicates the status code</returns>
        public static int ConnectMultiple(uint instrumentHandle, string connectionList)
        {
            if (IsSixtyFourBitProcess)
            {
                return ConnectMultiple64(instrumentHandle, connectionList);
            }
            else
            {
                return ConnectMultiple32(instrumentHandle, connectionList);
            }
        }
        #endregion

        #region Disable
        [DllImport(NativeDllName32, EntryPoint = "galdaLor_Disable", CallingConvention = CallingConvention.StdCall)]
        static extern int Disable32(uint instrumentHandle);

        [DllImport(NativeDllName64, EntryPoint = "galdaLor_Disable", CallingConvention = CallingConvention.StdCall)]
        static extern int Disable64(uint instrumentHandle);

        /// <summary>
        /// This function opens all channels on the switch module
        /// </summary>
        /// <param name="instrumentHandle">Specifies the instrument handle</param>
        /// <returns>Indicates the status code</returns>
        public static int Disable(uint instrumentHandle)
        {
            if (IsSixtyFourBitProcess)
            {
                return Disable64(instrumentHandle);
            }
            else
            {
                return Disable32(instrumentHandle);
            }
        }
        #endregion

        #region Disconnect
        [DllImport(NativeDllName32, EntryPoint = "galdaLor_Disconnect", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern int Disconnect32(uint instrumentHandle, string channel1, string channel2);

        [DllImport(NativeDllName64, EntryPoint = "galdaLor_Disconnect", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern int Disconnect64(uint instrumentHandle, string channel1, string channel2);

        /// <summary>
        /// This function disconnects two channels previously connected by galdaLor_Connect.
        /// </summary>
        /// <param name="instrumentHandle">Specifies the instrument handle</param>
        /// <param name="channel1">Specifies one of the channels to be disconnected</param>
        /// <param name="channel2">Specifies one of the channels to be disconnected</param>
        /// <returns>Indicates the status code</returns>
        public static int Disconnect(uint instrumentHandle, string channel1, string channel2)
        {
            if (IsSixtyFourBitProcess)
            {
                return Disconnect64(instrumentHandle, channel1, channel2);
            }
            else
            {
                return Disconnect32(instrumentHandle, channel1, channel2);
            }
        }
        #endregion

        #region DisconnectMultiple
        [DllImport(NativeDllName32, EntryPoint = "galdaLor_DisconnectMultiple", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern int DisconnectMultiple32(uint instrumentHandle, string disconnectionList);

        [DllImport(NativeDllName64, EntryPoint = "galdaLor_DisconnectMultiple", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern int DisconnectMultiple64(uint instrumentHandle, string disconnectionList);

        /// <summary>
        /// This function disconnects the passed in channels.
        /// </summary>
        /// <param name="instrumentHandle">Specifies the instrument handle</param>
        /// <param name="disconnectionList">Specifies the channel to disconnect in SEVI syntax. For example, (CH1->CH2, CH3->COM) disconnects CH1 from CH2 and CH3 from COM.</param>
        /// <returns>Indicates the status code</returns>
        public static int DisconnectMultiple(uint instrumentHandle, string disconnectionList)
        {
            if (IsSixtyFourBitProcess)
            {
                return DisconnectMultiple64(instrumentHandle, disconnectionList);
            }
            else
            {
                return DisconnectMultiple32(instrumentHandle, disconnectionList);
            }
        }
        #endregion

        #region DisconnectAll
        [DllImport(NativeDllName32, EntryPoint = "galdaLor_DisconnectAll", CallingConvention = CallingConvention.StdCall)]
        static extern int DisconnectAll32(uint instrumentHandle);

        [DllImport(NativeDllName64, EntryPoint = "galdaLor_DisconnectAll", CallingConvention = CallingConvention.StdCall)]
        static extern int DisconnectAll64(uint instrumentHandle);

        /// <summary>
        /// This function disconnects all previously made paths in the instrument driver.
        /// </summary>
        /// <param name="instrumentHandle">Specifies the instrument handle</param>
        /// <returns>Indicates the status code</returns>
        public static int DisconnectAll(uint instrumentHandle)
        {
            if (IsSixtyFourBitProcess)
            {
                return DisconnectAll64(instrumentHandle);
            }
            else
            {
                return DisconnectAll32(instrumentHandle);
            }
        }
        #endregion

        #region ErrorMessage
        /// <summary>
        /// The message builder is marshalled as ANSI, and its capacity set by the caller is the
        /// only bound on the driver's write.
        /// </summary>
        [DllImport(NativeDllName32, EntryPoint = "galdaLor_error_message", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern int ErrorMessage32(uint instrumentHandle, int errorCode, System.Text.StringBuilder errorMessage);

        [DllImport(NativeDllName64, EntryPoint = "galdaLor_error_message", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern int ErrorMessage64(uint instrumentHandle, int errorCode, System.Text.StringBuilder errorMessage);

        /// <summary>
        /// This function retrieves an interpretation of a completion or error code returned by galdaLor functions. The buffer contains the null-terminated error description string. If there is no defined message for the error code, this function runs successfully and returns the IVI-defined message for the error code.
        /// </summary>
        /// <param name="instrumentHandle">Specifies the instrument handle</param>
        /// <param name="errorCode">Specifies a code) returned from an NI Switch Driver function call</param>
        /// <param name="errorMessage">Specifies an ASCII-encoded string containing the error information. If NULL is passed, the function returns the size of the buffer required in bytes.</param>
        /// <returns>Indicates the status code</returns>
        public static int ErrorMessage(uint instrumentHandle, int errorCode, out string errorMessage)
        {
            if (IsSixtyFourBitProcess)
            {
                // The native call is given no length, so this fixed capacity of
                // ErrorMessageBufferSize characters is the only room the message has.
                System.Text.StringBuilder errorMessageFromDll = new System.Text.StringBuilder(ErrorMessageBufferSize);
                int ret = ErrorMessage64(instrumentHandle, errorCode, errorMessageFromDll);
                // The builder is converted to a string after the call whatever the status, so a
                // failed call can still yield an empty or partial message.
                errorMessage = errorMessageFromDll.ToString();
                return ret;
            }
            else
            {
                // The 32-bit branch uses the same fixed capacity and no length argument.
                System.Text.StringBuilder errorMessageFromDll = new System.Text.StringBuilder(ErrorMessageBufferSize);
                int ret = ErrorMessage32(instrumentHandle, errorCode, errorMessageFromDll);
                errorMessage = errorMessageFromDll.ToString();
                return ret;
            }
        }
        #endregion

        #region ErrorQuery
        /// <summary>
        /// errorCode comes back from the driver through the out parameter, and the text comes back
        /// through the builder.
        /// </summary>
        [DllImport(NativeDllName32, EntryPoint = "galdaLor_error_query", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern int ErrorQuery32(uint instrumentHandle, out int errorCode, System.Text.StringBuilder errorMessage);

        [DllImport(NativeDllName64, EntryPoint = "galdaLor_error_query", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern int ErrorQuery64(uint instrumentHandle, out int errorCode, System.Text.StringBuilder errorMessage);

        /// <summary>
        /// This function reads an error code and message from the Switch Executive error queue.
        /// </summary>
        /// <param name="instrumentHandle">Specifies the instrument handle</param>
        /// <param name="errorCode">Returns the error code from the error queue. If the buffer size is not a sufficient size, this parameter is NULL. The string can be up to 256 bytes long.</param>
        /// <param name="errorMessage">Returns the string describing the error code from the error queue. If the buffer size is not a sufficient size, this parameter is NULL. The string can be up to 256 bytes long.</param>
        /// <returns>Indicates the status code</returns>
        public static int ErrorQuery(uint instrumentHandle, out int errorCode, out string errorMessage)
        {
            if (IsSixtyFourBitProcess)
            {
                // An out parameter must be assigned on every path, so it is set before the call
                // and replaced by the builder's text afterwards.
                errorMessage = string.Empty;
                // The error queue text gets the same fixed capacity as ErrorMessage, again with no
                // length passed to the driver.
                System.Text.StringBuilder errorMessageFromDll = new System.Text.StringBuilder(ErrorMessageBufferSize);
                int ret = ErrorQuery64(instrumentHandle, out errorCode, errorMessageFromDll);
                errorMessage = errorMessageFromDll.ToString();
                return ret;
            }
            else
            {
                // This pre-assignment meets the out-parameter rule in the 32-bit branch too.
                errorMessage = string.Empty;
                System.Text.StringBuilder errorMessageFromDll = new System.Text.StringBuilder(ErrorMessageBufferSize);
                int ret = ErrorQuery32(instrumentHandle, out errorCode, errorMessageFromDll);
                errorMessage = errorMessageFromDll.ToString();
                return ret;
            }
        }
        #endregion

        #region GetAttributeViBoolean
        [DllImport(NativeDllName32, EntryPoint = "galdaLor_GetAttributeViBoolean", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern int GetAttributeViBoolean32(uint instrumentHandle, string channelName, int attributeID, out UInt16 attributeValue);

        [DllImport(NativeDllName64, EntryPoint = "galdaLor_GetAttributeViBoolean", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern int GetAttributeViBoolean64(uint instrumentHandle, string channelName, int attributeID, out UInt16 attributeValue);

        /// <summary>
        /// This function queries the value of a ViBoolean property. You can use this function to get the values of instrument-specific properties and inherent IVI properties.
        /// </summary>
        /// <param name="instrumentHandle">Specifies the instrument handle</param>
        /// <param name="channelName">Specifies the channel names</param>
        /// <param name="attributeID">Specifies the ID of a property</param>
        /// <param name="attributeValue">Returns the current value of the property. Pass the address of a ViBoolean variable.</param>
        /// <returns>Indicates the status code</returns>
        public static int GetAttributeViBoolean(uint instrumentHandle, string channelName, int attributeID, out bool attributeValue)
        {
            if (IsSixtyFourBitProcess)
            {
                // ViBoolean is a 16-bit value, so it is received as UInt16 and converted below.
                UInt16 valueFromDll = 0;
                int ret = GetAttributeViBoolean64(instrumentHandle, channelName, attributeID, out valueFromDll);
                // Any nonzero value maps to true, not just 1. For example, a driver value of
                // 0xFFFF reads as true.
                attributeValue = (valueFromDll != 0);
                return ret;
            }
            else
            {
                // The 32-bit branch uses the same 16-bit receive and the same nonzero-is-true
                // mapping.
                UInt16 valueFromDll = 0;
                int ret = GetAttributeViBoolean32(instrumentHandle, channelName, attributeID, out valueFromDll);
                attributeValue = (valueFromDll != 0);
                return ret;
            }
        }
        #endregion

        #region GetAttributeViInt32
        [DllImport(NativeDllName32, EntryPoint = "galdaLor_GetAttributeViInt32", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern int GetAttributeViInt3232(uint instrumentHandle, string channelName, int attributeID, out Int32 attributeValue);

        [DllImport(NativeDllName64, EntryPoint = "galdaLor_GetAttributeViInt32", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern int GetAttributeViInt3264(uint instrumentHandle, string channelName, int attributeID, out Int32 attributeValue);

        /// <summary>
        /// This function queries the value of a ViInt32 property. You can use this function to get the values of instrument-specific properties and inherent IVI properties.
        /// </summary>
        /// <param name="instrumentHandle">Specifies the instrument handle</param>
        /// <param name="channelName">Specifies the channel names</param>
        /// <param name="attributeID">Specifies the ID of a property</param>
        /// <param name="attributeValue">Returns the current value of the property. Pass the address of a ViInt32 variable.</param>
        /// <returns>Indicates the status code</returns>
        public static int GetAttributeViInt32(uint instrumentHandle, string channelName, int attributeID, out Int32 attributeValue)
        {
            if (IsSixtyFourBitProcess)
            {
                return GetAttributeViInt3264(instrumentHandle, channelName, attributeID, out attributeValue);
            }
            else
            {
                return GetAttributeViInt3232(instrumentHandle, channelName, attributeID, out attributeValue);
            }
        }
        #endregion

        #region GetAttributeViReal64
        [DllImport(NativeDllName32, EntryPoint = "galdaLor_GetAttributeViReal64", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern int GetAttributeViReal6432(uint instrumentHandle, string channelName, int attributeID, out double attributeValue);

        [DllImport(NativeDllName64, EntryPoint = "galdaLor_GetAttributeViReal64", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern int GetAttributeViReal6464(uint instrumentHandle, string channelName, int attributeID, out double attributeValue);

        /// <summary>
        /// This function queries the value of a ViReal64 property. You can use this function to get the values of instrument-specific properties and inherent IVI properties.
        /// </summary>
        /// <param name="instrumentHandle">Specifies the instrument handle</param>
        /// <param name="channelName">Specifies the channel names</param>
        /// <param name="attributeID">Specifies the ID of a property</param>
        /// <param name="attributeValue">Returns the current value of the property. Pass the address of a ViReal64 variable.</param>
        /// <returns>Indicates the status code</returns>
        public static int GetAttributeViReal64(uint instrumentHandle, string channelName, int attributeID, out double attributeValue)
        {
            if (IsSixtyFourBitProcess)
            {
                return GetAttributeViReal6464(instrumentHandle, channelName, attributeID, out attributeValue);
            }
            else
            {
                return GetAttributeViReal6432(instrumentHandle, channelName, attributeID, out attributeValue);
            }
        }
        #endregion

        #region GetAttributeViSession
        [DllImport(NativeDllName32, EntryPoint = "galdaLor_GetAttributeViSession", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern int GetAttributeViSession32(uint instrumentHandle, string channelName, int attributeID, out IntPtr attributeValue);

        [DllImport(NativeDllName64, EntryPoint = "galdaLor_GetAttributeViSession", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern int GetAttributeViSession64(uint instrumentHandle, string channelName, int attributeID, out IntPtr attributeValue);

        /// <summary>
        ///  This function queries the value of a ViSession property. You can use this function to get the values of instrument-specific properties and inherent IVI properties. 
        /// </summary>
        /// <param name="instrumentHandle">Specifies the instrument handle</param>
        /// <param name="channelName">Specifies the channel names</param>
        /// <param name="attributeID">Specifies the ID of a property</param>
        /// <param name="attributeValue">Returns the current value of the property. Pass the address of a ViSession variable.</param>
        /// <returns>Indicates the status code</returns>
        public static int GetAttributeViSession(uint instrumentHandle, string channelName, int attributeID, out IntPtr attributeValue)
        {
            if (IsSixtyFourBitProcess)
            {
                return GetAttributeViSession64(instrumentHandle, channelName, attributeID, out attributeValue);
            }
            else
            {
                return GetAttributeViSession32(instrumentHandle, channelName, attributeID, out attributeValue);
            }
        }
        #endregion

        #region GetAttributeViString
        /// <summary>
        /// Here the driver takes an explicit size, which makes the two-call sizing pattern in the
        /// wrapper possible.
        /// </summary>
        [DllImport(NativeDllName32, EntryPoint = "galdaLor_GetAttributeViString", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern int GetAttributeViString32(uint instrumentHandle, string channelName, int attributeID, int arraySize, System.Text.StringBuilder attributeValue);

        [DllImport(NativeDllName64, EntryPoint = "galdaLor_GetAttributeViString", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern int GetAttributeViString64(uint instrumentHandle, string channelName, int attributeID, int arraySize, System.Text.StringBuilder attributeValue);

        /// <summary>
        /// This function queries the value of a ViString attribute. You can use this function to get the values of instrument-specific attributes and inherent Driver Defined Functionality (DDF) attributes.
        /// </summary>
        /// <param name="instrumentHandle">Specifies the instrument handle</param>
        /// <param name="channelName">Specifies the channel names</param>
        /// <param name="attributeID">Specifies the ID of a attribute</param>
        /// <param name="attributeValue">Pass the address of a ViString variable.</param>
        /// <returns>Indicates the status code</returns>
        public static int GetAttributeViString(uint instrumentHandle, string channelName, int attributeID, out string attributeValue)
        {
            if (IsSixtyFourBitProcess)
            {
                // The first call passes a size of 0 and a null buffer, so the driver only reports
                // how many characters the value needs. A negative result is a status code and is
                // returned unchanged, with a null value.
                int bufferSize = GetAttributeViString64(instrumentHandle, channelName, attributeID, 0, null);
                if (bufferSize < 0)
                {
                    attributeValue = null;
                    return bufferSize;
                }
                // The buffer capacity equals the size the driver just reported. For example, a
                // reported size of 12 gives a 12-character builder, so the second call gets
                // exactly the room it asked for.
                System.Text.StringBuilder attributeValueFromDll = new System.Text.StringBuilder(bufferSize);
                // The second call's status is what the caller sees, not the size from the first
                // call.
                int ret = GetAttributeViString64(instrumentHandle, channelName, attributeID, bufferSize, attributeValueFromDll);
                attributeValue = attributeValueFromDll.ToString();
                return ret;
            }
            else
            {
                // The 32-bit branch follows the same two-call sizing rule: a negative first result
                // is returned as a status, with a null value.
                int bufferSize = GetAttributeViString32(instrumentHandle, channelName, attributeID, 0, null);
                if (bufferSize < 0)
                {
                    attributeValue = null;
                    return bufferSize;
                }
                // The capacity comes from the 32-bit library's own size report and is never taken
                // from the 64-bit path.
                System.Text.StringBuilder attributeValueFromDll = new System.Text.StringBuilder(bufferSize);
                int ret = GetAttributeViString32(instrumentHandle, channelName, attributeID, bufferSize, attributeValueFromDll);
                attributeValue = attributeValueFromDll.ToString();
                return ret;
            }
        }
        #endregion

        #region GetChannelName
        /// <summary>
        /// ThrowOnUnmappableChar makes the ANSI conversion throw instead of substituting a
        /// character when a character has no ANSI equivalent.
        /// </summary>
        [DllImport(NativeDllName32, EntryPoint = "galdaLor_GetChannelName", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, ThrowOnUnmappableChar = true)]
        static extern int GetChannelName32(uint instrumentHandle, int index, int bufferSize, System.Text.StringBuilder channelNameBuffer);

        /// <summary>
        /// The 64-bit import has the same throw-on-unmappable setting, so both process types fail
        /// the same way.
        /// </summary>
        [DllImport(NativeDllName64, EntryPoint = "galdaLor_GetChannelName", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, ThrowOnUnmappableChar = true)]
        static extern int GetChannelName64(uint instrumentHandle, int index, int bufferSize, System.Text.StringBuilder channelNameBuffer);

        /// <summary>
        /// This function returns the channel string that is in the channel table at the specified index.
        /// </summary>
        /// <param name="instrumentHandle">Specifies the instrument handle</param>
        /// <param name="index"> Specifies the first index is 1 and the last index is the value of topology's attribute.</param>
        /// <param name="channelNameBuffer">Specifies the buffer in which the channel is returned. If the buffer size is not a sufficient size, the function clears this parameter.</param>
        /// <returns>Indicates the status code</returns>
        public static int GetChannelName(uint instrumentHandle, int index, out string channelNameBuffer)
        {
            if (IsSixtyFourBitProcess)
            {
                int bufferSize = 0;
                // The size argument is 0 here, so this call only reports the required length for
                // the channel name at this index.
                bufferSize = GetChannelName64(instrumentHandle, index, bufferSize, null);
                // A negative value is a status code: the name is set to null and that code is
                // returned.
                if (bufferSize < 0)
                {
                    channelNameBuffer = null;
                    return bufferSize;
                }
                // The capacity equals the reported length. For example, 8 gives an 8-character
                // builder for the second call.
                System.Text.StringBuilder channelNameBufferFromDll = new System.Text.StringBuilder(bufferSize);
                int ret = GetChannelName64(instrumentHandle, index, bufferSize, channelNameBufferFromDll);
                channelNameBuffer = channelNameBufferFromDll.ToString();
                return ret;
            }
            else
            {
                int bufferSize = 0;
                // The 32-bit branch has the same sizing call and negative-result rule.
                bufferSize = GetChannelName32(instrumentHandle, index, bufferSize, null);
                if (bufferSize < 0)
                {
                    channelNameBuffer = null;
                    return bufferSize;
                }
                System.Text.StringBuilder channelNameBufferFromDll = new System.Text.StringBuilder(bufferSize);
                int ret = GetChannelName32(instrumentHandle, index, bufferSize, channelNameBufferFromDll);
                channelNameBuffer = channelNameBufferFromDll.ToString();
                return ret;
            }
        }
        #endregion

        #region GetError
        /// <summary>
        /// The explicit size argument lets a first call with 0 and null report the needed length.
        /// </summary>
        [DllImport(NativeDllName32, EntryPoint = "galdaLor_GetError", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern int GetError32(uint instrumentHandle, out int code, int bufferSize, System.Text.StringBuilder description);

        [DllImport(NativeDllName64, EntryPoint = "galdaLor_GetError", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern int GetError64(uint instrumentHandle, out int code, int bufferSize, System.Text.StringBuilder description);

        /// <summary>
        /// This function retrieves and clears the error information for the session. If you pass 0 for the buffer size, you can pass VI_NULL for the description buffer. The function returns the size of the buffer, in bytes, you need to pass to get the entire description.
        /// </summary>
        /// <param name="instrumentHandle">Specifies the instrument handle</param>
        /// <param name="code">Returns the error code for the session or execution thread. If you pass 0 for the Buffer Size, you can pass VI_NULL for this parameter.</param>
        /// <param name="description">Returns the error description for the IVI session or execution thread. If there is no description, the function returns an empty string. The buffer must contain at least as many elements as the value you specify with the Buffer Size parameter. If the current value in the error buffer is not a null-terminated string, then the function fills the buffer and returns a value indicating the required buffer size.</param>
        /// <returns>Indicates the status code</returns>
        public static int GetError(uint instrumentHandle, out int code, out string description)
        {
            if (IsSixtyFourBitProcess)
            {
                description = string.Empty;
                int bufferSize = 0;
                // The sizing call also fills code, so the caller gets the error code even when no
                // description is fetched.
                bufferSize = GetError64(instrumentHandle, out code, 0, null);
                // The description is fetched only when the sizing call did not fail and a nonzero
                // code exists. With code 0 the description stays empty and no second call is made.
                if ((bufferSize >= 0) && (code != 0))
                {
                    // The capacity is the size reported by the sizing call. For example, a report
                    // of 40 gives a 40-character buffer for the description.
                    System.Text.StringBuilder descriptionFromDll = new System.Text.StringBuilder(bufferSize);
                    // The second call overwrites both code and bufferSize, so the value returned
                    // below is its status rather than the size.
                    bufferSize = GetError64(instrumentHandle, out code, bufferSize, descriptionFromDll);
                    description = descriptionFromDll.ToString();
                }
                // This returns either the sizing result, when no second call was made, or the
                // second call's status. Callers must not assume it is always a plain status code.
                return bufferSize;
            }
            else
            {
                description = string.Empty;
                int bufferSize = 0;
                // Same rule as the 64-bit branch: the sizing call fills code, and its result
                // decides whether a second call happens.
                bufferSize = GetError32(instrumentHandle, out code, 0, null);
                // Skips the description call when the sizing call failed or the code is 0, leaving
                // description empty.
                if ((bufferSize >= 0) && (code != 0))
                {
                    System.Text.StringBuilder descriptionFromDll = new System.Text.StringBuilder(bufferSize);
                    bufferSize = GetError32(instrumentHandle, out code, bufferSize, descriptionFromDll);
                    description = descriptionFromDll.ToString();
                }
                // As above, this is the sizing result or the second call's status, depending on
                // the path taken.
                return bufferSize;
            }
        }
        #endregion

        #region GetNextCoercionRecord
        /// <summary>
        /// CharSet.Ansi marshals the builder as single-byte characters, like the imports around
        /// it. The sizes exchanged with this entry point are therefore counted in those units.
        /// </summary>
        [DllImport(NativeDllName32, EntryPoint = "galdaLor_GetNextCoercionRecord", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern int GetNextCoercionRecord32(uint instrumentHandle, [In, Out]int bufferSize, [Out] System.Text.StringBuilder coercionRecord);

        /// <summary>
        /// The 64-bit import uses the same ANSI marshalling, so both branches read the record
        /// the same way.
        /// </summary>
        [DllImport(NativeDllName64, EntryPoint = "galdaLor_GetNextCoercionRecord", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern int GetNextCoercionRecord64(uint instrumentHandle, [In, Out]int bufferSize, [Out] System.Text.StringBuilder coercionRecord);

        /// <summary>
        /// This function returns the coercion information that IVI logs when the value of ViInt32, ViReal64, ViString, ViBoolean, or ViSession properties are coerced in the specified instrument IVI session. If no coercion records are in the list, this function returns an empty string.
        /// </summary>
        /// <param name="instrumentHandle">Specifies the instrument handle</param>
        /// <param name="coercionRecord">Returns the next IVI coercion information. The string is NULL terminated. If there are no coercion records to read, this string is empty.</param>
        /// <returns>Indicates the status code</returns>
        public static int GetNextCoercionRecord(uint instrumentHandle, out string coercionRecord)
        {
            if(IsSixtyFourBitProcess)
            {
                int bufferSize = 0;
                // Passing a size of 0 with no buffer asks only for the needed size. A negative
                // result is returned as a status, with a null record.
                bufferSize = GetNextCoercionRecord64(instrumentHandle, bufferSize, null);
                if (bufferSize < 0)
                {
                    coercionRecord = null;
                    return bufferSize;
                }
                // The capacity matches the reported size. For example, a report of 30 gives a
                // 30-character builder.
                System.Text.StringBuilder coercionRecordFromDll = new System.Text.StringBuilder(bufferSize);
                int ret = GetNextCoercionRecord64(instrumentHandle, bufferSize, coercionRecordFromDll);
                coercionRecord = coercionRecordFromDll.ToString();
                return ret;
            }
            else
            {
                int bufferSize = 0;
                // The 32-bit branch uses the same sizing call and the same null-on-negative rule.
                bufferSize = GetNextCoercionRecord32(instrumentHandle, bufferSize, null);
                if (bufferSize < 0)
                {
                    coercionRecord = null;
                    return bufferSize;
                }
                System.Text.StringBuilder coercionRecordFromDll = new System.Text.StringBuilder(bufferSize);
                int ret = GetNextCoercionRecord32(instrumentHandle, bufferSize, coercionRecordFromDll);
                coercionRecord = coercionRecordFromDll.ToString();
                return ret;
            }
        }
        #endregion

        #region GetNextInterchangeWarning
        /// <summary>
        /// As with GetPath, the size travels by value, and the length comes back as the return
        /// value.
        /// </summary>
        [DllImport(NativeDllName32, EntryPoint = "galdaLor_GetNextInterchangeWarning", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern int GetNextInterchangeWarning32(uint instrumentHandle, [In, Out]int bufferSize, [Out] System.Text.StringBuilder interchangeWarning);

        [DllImport(NativeDllName64, EntryPoint = "galdaLor_GetNextInterchangeWarning", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern int GetNextInterchangeWarning64(uint instrumentHandle, [In, Out]int bufferSize, [Out] System.Text.StringBuilder interchangeWarning);

        /// <summary>
        /// This function gets the first interchangeability warning. This function also deletes the interchangeability warning from its internal list of interchangeability warnings. If no interchangeability warnings exist in the list of interchangeability warnings, the function returns an empty string. Call the galdaLor_GetNextInterchangeWarning function repeatedly until you have removed all interchangeability warnings from the list. You must call the galdaLor_error_message function to convert the status code this function returns to a user-readable string.
        /// </summary>
        /// <param name="instrumentHandle">Specifies the instrument handle</param>
        /// <param name="interchangeWarning">Returns the next interchangeability warning in the list of interchangeability warnings. The string is NULL terminated. If there are no interchangeability warnings to read, this string is empty.</param>
        /// <returns>Indicates the status code</returns>
        public static int GetNextInterchangeWarning(uint instrumentHandle, out string interchangeWarning)
        {
            if(IsSixtyFourBitProcess)
            {
                int bufferSize = 0;
                // The size is queried first with a null buffer. A negative reply is returned
                // directly and the warning is set to null.
                bufferSize = GetNextInterchangeWarning64(instrumentHandle, bufferSize, null);
                if(bufferSize < 0)
                {
                    interchangeWarning = null;
                    return bufferSize;
                }
                // The capacity is the reported size, so the warning read next fits what the driver
                // announced.
                System.Text.StringBuilder interchangeWarningFromDll = new System.Text.StringBuilder(bufferSize);
                int ret = GetNextInterchangeWarning64(instrumentHandle, bufferSize, interchangeWarningFromDll);
                interchangeWarning = interchangeWarningFromDll.ToString();
                return ret;
            }
            else
            {
                int bufferSize = 0;
                // The 32-bit branch uses the same sizing step and negative-result handling.
                bufferSize = GetNextInterchangeWarning32(instrumentHandle, bufferSize, null);
                if(bufferSize < 0)
                {
                    interchangeWarning = null;
                    return bufferSize;
                }
                System.Text.StringBuilder interchangeWarningFromDll = new System.Text.StringBuilder(bufferSize);
                int ret = GetNextInterchangeWarning32(instrumentHandle, bufferSize, interchangeWarningFromDll);
                interchangeWarning = interchangeWarningFromDll.ToString();
                return ret;
            }
        }
        #endregion GetNextInterchangeWaring

        #region GetPath
        /// <summary>
        /// The size is passed by value in both calls. The wrapper reads the needed length from the
        /// return value, not from this argument.
        /// </summary>
        [DllImport(NativeDllName32, EntryPoint = "galdaLor_GetPath", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern int GetPath32(uint instrumentHandle, string channel1, string channel2, [In, Out]int bufferSize, System.Text.StringBuilder path);

        [DllImport(NativeDllName64, EntryPoint = "galdaLor_GetPath", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern int GetPath64(uint instrumentHandle, string channel1, string channel2, [In, Out]int bufferSize, System.Text.StringBuilder path);

        /// <summary>
        /// This function determines the expression that is required to create a path between two channels using galdaLor_Connect or galdaLor_SetPath.
        /// </summary>
        /// <param name="instrumentHandle">Specifies the instrument handle</param>
        /// <param name="channel1">Specifies one of the desired channels in the path between channel1 and channel2</param>
        /// <param name="channel2">Specifies one of the desired channels in the path between channel1 and channel2</param>
        /// <param name="path">Specifies the expression that identifies the session between channel 1 and Channel 2</param>
        /// <returns>Indicates the status code</returns>
        public static int GetPath(uint instrumentHandle, string channel1, string channel2, out string path)
        {
            if (IsSixtyFourBitProcess)
            {
                int bufferSize = 0;
                bufferSize = GetPath64(instrumentHandle, channel1, channel2, bufferSize, null);
                // Unlike the other sized getters, zero also ends early here. Both zero and
                // negative results yield an empty string, not null.
                if (bufferSize <= 0)
                {
                    // path is set to an empty string rather than null on this early exit, so
                    // callers can read it without a null check.
                    path = string.Empty;
                    return bufferSize;
                }
                System.Text.StringBuilder pathFromDll = new System.Text.StringBuilder(bufferSize);
                int ret = GetPath64(instrumentHandle, channel1, channel2, bufferSize, pathFromDll);
                path = pathFromDll.ToString();
                return ret;
            }
            else
            {
                int bufferSize = 0;
                bufferSize = GetPath32(instrumentHandle, channel1, channel2, bufferSize, null);
                // The 32-bit branch applies the same zero-or-negative early exit, with an empty
                // path.
                if (bufferSize <= 0)
                {
                    path = string.Empty;
                    return bufferSize;
                }
                System.Text.StringBuilder pathFromDll = new System.Text.StringBuilder(bufferSize);
                int ret = GetPath32(instrumentHandle, channel1, channel2, bufferSize, pathFromDll);
                path = pathFromDll.ToString();
                return ret;
            }
        }
        #endregion

        #region GetRelayCount
        [DllImport(NativeDllName32, EntryPoint = "galdaLor_GetRelayCount", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern int GetRelayCount32(uint instrumentHandle, string relayName, out int relayCount);

        [DllImport(NativeDllName64, EntryPoint = "galdaLor_GetRelayCount", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern int GetRelayCount64(uint instrumentHandle, string relayName, out int relayCount);

        /// <summary>
        /// This function returns the number of relays of for the switch module.
        /// </summary>
        /// <param name="instrumentHandle">Specifies the instrument handle</param>
        /// <param name="relayName">Specifies the name of the relay</param>
        /// <param name="relayCount">The number of relays on the switch module</param>
        /// <returns>Indicates the status code</returns>
        public static int GetRelayCount(uint instrumentHandle, string relayName, out int relayCount)
        {
            if (IsSixtyFourBitProcess)
            {
                return GetRelayCount64(instrumentHandle, relayName, out relayCount);
            }
            else
            {
                return GetRelayCount32(instrumentHandle, relayName, out relayCount);
            }
        }
        #endregion

        #region GetRelayName
        [DllImport(NativeDllName32, EntryPoint = "galdaLor_GetRelayName", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern int GetRelayName32(uint instrumentHandle, int index, int relayNameBufferSize, [Out] System.Text.StringBuilder relayNameBuffer);

        [DllImport(NativeDllName64, EntryPoint = "galdaLor_GetRelayName", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern int GetRelayName64(uint instrumentHandle, int index, int relayNameBufferSize, [Out] System.Text.StringBuilder relayNameBuffer);

        /// <summary>
        /// This function gets the user-defined relay name in the relay list based on the specified zero-based index.
        /// </summary>
        /// <param name="instrumentHandle">Specifies the instrument handle</param>
        /// <param name="index">Specifies the zero-based index of the relay</param>
        /// <param name="relayNameBuffer">The buffer to hold the user-defined relay name</param>
        /// <returns>Indicates the status code</returns>
        public static int GetRelayName(uint instrumentHandle, int index, out string relayNameBuffer)
        {
            if(IsSixtyFourBitProcess)
            {
                int relayNameBufferSize = 0;
                // A size of 0 with a null buffer asks how long the relay name at this index is. A
                // negative result is a status and yields a null name.
                relayNameBufferSize = GetRelayName64(instrumentHandle, index, relayNameBufferSize, null);
                if (relayNameBufferSize < 0)
                {
                    relayNameBuffer = null;
                    return relayNameBufferSize;
                }
                // The capacity is the reported name length.
                System.Text.StringBuilder relayNameBufferFromDll = new System.Text.StringBuilder(relayNameBufferSize);
                int ret = GetRelayName64(instrumentHandle, index, relayNameBufferSize, relayNameBufferFromDll);
                relayNameBuffer = relayNameBufferFromDll.ToString();
                return ret;
            }
            else
            {
                int relayNameBufferSize = 0;
                // The 32-bit branch has the same sizing step and null-on-negative rule.
                relayNameBufferSize = GetRelayName32(instrumentHandle, index, relayNameBufferSize, null);
                if (relayNameBufferSize < 0)
                {
                    relayNameBuffer = null;
                    return relayNameBufferSize;
                }
                System.Text.StringBuilder relayNameBufferFromDll = new System.Text.StringBuilder(relayNameBufferSize);
                int ret = GetRelayName32(instrumentHandle, index, relayNameBufferSize, relayNameBufferFromDll);
                relayNameBuffer = relayNameBufferFromDll.ToString();
                return ret;
            }
        }
        #endregion

        #region GetRelayPosition
        [DllImport(NativeDllName32, EntryPoint = "galdaLor_GetRelayPosition", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern int GetRelayPosition32(uint instrumentHandle, string relayName, out int relayPosition);

        [DllImport(NativeDllName64, EntryPoint = "galdaLor_GetRelayPosition", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern int GetRelayPosition64(uint instrumentHandle, string relayName, out int relayPosition);

        /// <summary>
        /// This function returns the relay position of the specified relay.
        /// </summary>
        /// <param name="instrumentHandle">Specifies the instrument handle</param>
        /// <param name="relayName">Specifies the relay name to get the position of</param>
        /// <param name="relayPosition">Returns the relay position of the specified relay</param>
        /// <returns>Indicates the status code</returns>
        public static int GetRelayPosition(uint instrumentHandle, string relayName, out int relayPosition)
        {
            if (IsSixtyFourBitProcess)
            {
                return GetRelayPosition64(instrumentHandle, relayName, out relayPosition);
            }
            else
            {
                return GetRelayPosition32(instrumentHandle, relayName, out relayPosition);
            }
        }
        #endregion

        #region InitiateScan
        [DllImport(NativeDllName32, EntryPoint = "galdaLor_InitiateScan", CallingConvention = CallingConvention.StdCall)]
        static extern int InitiateScan32(uint instrumentHandle);

        [DllImport(NativeDllName64, EntryPoint = "galdaLor_InitiateScan", CallingConvention = CallingConvention.StdCall)]
        static extern int InitiateScan64(uint instrumentHandle);

        /// <summary>
        /// This function tells the switch module to start a scan.
        /// </summary>
        /// <param name="instrumentHandle">Specifies the instrument handle</param>
        /// <returns>Indicates the status code</returns>
        public static int InitiateScan(uint instrumentHandle)
        {
            if (IsSixtyFourBitProcess)
            {
                return InitiateScan64(instrumentHandle);
            }
            else
            {
                return InitiateScan32(instrumentHandle);
            }
        }
        #endregion

        #region InitWithOptions
        /// <summary>
        /// The session handle comes back as UInt32 and is passed as uint to every call except
        /// Close.
        /// </summary>
        [DllImport(NativeDllName32, EntryPoint = "galdaLor_InitWithOptions", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern int InitWithOptions32(string resourceName, UInt16 iDQuery, UInt16 resetDevice, string optionsString, out UInt32 instrumentHandle);

        [DllImport(NativeDllName64, EntryPoint = "galdaLor_InitWithOptions", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern int InitWithOptions64(string resourceName, UInt16 iDQuery, UInt16 resetDevice, string optionsString, out UInt32 instrumentHandle);

        /// <summary>
        /// This function creates a new Switch instrument driver session using the specified resource and option string and returns a session handle you will use in all subsequent function calls.
        /// </summary>
        /// <param name="resourceName">Specifies the resource name</param>
        /// <param name="iDQuery">Specifies whether ID query is done on the instrument driver</param>
        /// <param name="resetDevice">Specifies whether the device is reset</param>
        /// <param name="optionsString">Specifies the initialization string</param>
        /// <param name="instrumentHandle">Returns the instrument handle</param>
        /// <returns>Indicates the status code</returns>
        public static int InitWithOptions(string resourceName, bool iDQuery, bool resetDevice, string optionsString, out uint instrumentHandle)
        {
            if (IsSixtyFourBitProcess)
            {
                // Both flags are narrowed to 16-bit 1 or 0 because the native signature takes
                // ViBoolean as UInt16.
                return InitWithOptions64(resourceName, (ushort)(iDQuery ? 1 : 0), (ushort)(resetDevice ? 1 : 0), optionsString, out instrumentHandle);
            }
            else
            {
                // The 32-bit branch uses the same 1 or 0 encoding for the ID query and reset
                // flags.
                return InitWithOptions32(resourceName, (ushort)(iDQuery ? 1 : 0), (ushort)(resetDevice ? 1 : 0), optionsString, out instrumentHandle);
            }
        }
        #endregion

        #region InitWithTopology
        [DllImport(NativeDllName32, EntryPoint = "galdaLor_InitWithTopology", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern int InitWithTopology32(string resourceName, string topology, UInt16 simulate, UInt16 resetDevice, out UInt32 instrumentHandle);

        [DllImport(NativeDllName64, EntryPoint = "galdaLor_InitWithTopology", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern int InitWithTopology64(string resourceName, string topology, UInt16 simulate, UInt16 resetDevice, out UInt32 instrumentHandle);

        /// <summary>
        /// This function creates a new IVI session to a switch module using the resource name and the specified topology. IVI session allows you specify whether to simulate. Use this high-level function to program switch modules as virtual switches. Refer to each switch module's L - Valid Topologies in NI Switches Help for a list of topologies.  
        /// </summary>
        /// <param name="resourceName">Specifies the resource name</param>
        /// <param name="topology">Specifies the physical switch used to open the session in the topology</param>
        /// <param name="simulate">Specifies whether this session uses native calls to galdaLor or simulates the instrument in software</param>
        /// <param name="resetDevice">Specifies whether the device is reset before the initialization</param>
        /// <param name="instrumentHandle">Returns the instrument handle</param>
        /// <returns>Indicates the status code</returns>
        public static int InitWithTopology(string resourceName, string topology, bool simulate, bool resetDevice, out uint instrumentHandle)
        {
            if (IsSixtyFourBitProcess)
            {
                // Simulate and reset are passed as 16-bit 1 or 0 values, the same encoding
                // InitWithOptions uses.
                return InitWithTopology64(resourceName, topology, (ushort)(simulate ? 1 : 0), (ushort)(resetDevice ? 1 : 0), out instrumentHandle);
            }
            else
            {
                // The 32-bit branch has the same flag encoding.
                return InitWithTopology32(resourceName, topology, (ushort)(simulate ? 1 : 0), (ushort)(resetDevice ? 1 : 0), out instrumentHandle);
            }
        }
        #endregion

        #region InvalidateAllAttributes
        [DllImport(NativeDllName32, EntryPoint = "galdaLor_InvalidateAllAttributes", CallingConvention = CallingConvention.StdCall)]
        static extern int InvalidateAllAttributes32(uint instrumentHandle);

        [DllImport(NativeDllName64, EntryPoint = "galdaLor_InvalidateAllAttributes", CallingConvention = CallingConvention.StdCall)]
        static extern int InvalidateAllAttributes64(uint instrumentHandle);

        /// <summary>
        /// This function invalidates the cached values of all attributes.
        /// </summary>
        /// <param name="instrumentHandle">Specifies the instrument handle</param>
        /// <returns>Indicates the status code</returns>
        internal static int InvalidateAllAttributes(uint instrumentHandle)
        {
            // Unlike the other wrappers this one is internal, so it is reachable only from within
            // this assembly.
            if (IsSixtyFourBitProcess)
            {
                return InvalidateAllAttributes64(instrumentHandle);
            }
            else
            {
                return InvalidateAllAttributes32(instrumentHandle);
            }
        }
        #endregion

        #region RelayControl
        [DllImport(NativeDllName32, EntryPoint = "galdaLor_RelayControl", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern int RelayControl32(uint instrumentHandle, string relayNames, int relayAction);

        [DllImport(NativeDllName64, EntryPoint = "galdaLor_RelayControl", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern int RelayControl64(uint instrumentHandle, string relayNames, int relayAction);

        /// <summary>
        /// This function controls individual relays of the switch module.
        /// </summary>
        /// <param name="instrumentHandle">Specifies the instrument handle</param>
        /// <param name="relayNames">Specifies the relays to open or close</param>
        /// <param name="relayAction">Specifies the requested action for the specified relay</param>
        /// <returns>Indicates the status code</returns>
        public static int RelayControl(uint instrumentHandle, string relayNames, int relayAction)
        {
            if (IsSixtyFourBitProcess)
            {
                return RelayControl64(instrumentHandle, relayNames, relayAction);
            }
            else
            {
                return RelayControl32(instrumentHandle, relayNames, relayAction);
            }
        }
        #endregion

        #region Reset
        [DllImport(NativeDllName32, EntryPoint = "galdaLor_reset", CallingConvention = CallingConvention.StdCall)]
        static extern int Reset32(uint instrumentHandle);

        [DllImport(NativeDllName64, EntryPoint = "galdaLor_reset", CallingConvention = CallingConvention.StdCall)]
        static extern int Reset64(uint instrumentHandle);

        /// <summary>
        /// This function resets the device to a known state. Driver sets all attributes to their default values. Driver also opens all channels and sets the scanning mode to GALDALOR_SCANNING_MODE_NONE
        /// </summary>
        /// <param name="instrumentHandle">Specifies the instrument handle</param>
        /// <returns>Indicates the status code</returns>
        public static int Reset(uint instrumentHandle)
        {
            if (IsSixtyFourBitProcess)
            {
                return Reset64(instrumentHandle);
            }
            else
            {
                return Reset32(instrumentHandle);
            }
        }
        #endregion

        #region ResetInterchangeCheck
        [DllImport(NativeDllName32, EntryPoint = "galdaLor_ResetInterchangeCheck", CallingConvention = CallingConvention.StdCall)]
        static extern int ResetInterchangeCheck32(uint instrumentHandle);

        [DllImport(NativeDllName64, EntryPoint = "galdaLor_ResetInterchangeCheck", CallingConvention = CallingConvention.StdCall)]
        static extern int ResetInterchangeCheck64(uint instrumentHandle);

        /// <summary>
        /// This function resets interchangeability checking.
        /// </summary>
        /// <param name="instrumentHandle">Specifies the instrument handle</param>
        /// <returns>Indicates the status code</returns>
        public static int ResetInterchangeCheck(uint instrumentHandle)
        {
            if (IsSixtyFourBitProcess)
            {
                return ResetInterchangeCheck64(instrumentHandle);
            }
            else
            {
                return ResetInterchangeCheck32(instrumentHandle);
            }
        }
        #endregion

        #region ResetWithDefaults
        [DllImport(NativeDllName32, EntryPoint = "galdaLor_ResetWithDefaults", CallingConvention = CallingConvention.StdCall)]
        static extern int ResetWithDefaults32(uint instrumentHandle);

        [DllImport(NativeDllName64, EntryPoint = "galdaLor_ResetWithDefaults", CallingConvention = CallingConvention.StdCall)]
        static extern int ResetWithDefaults64(uint instrumentHandle);

        /// <summary>
        /// This function resets the device to a known state. The function opens all channels and sets the scanning mode to GALDALOR_SCANNING_MODE_NONE. 
        /// </summary>
        /// <param name="instrumentHandle">Specifies the instrument handle</param>
        /// <returns>Indicates the status code</returns>
        public static int ResetWithDefaults(uint instrumentHandle)
        {
            if (IsSixtyFourBitProcess)
            {
                return ResetWithDefaults64(instrumentHandle);
            }
            else
            {
                return ResetWithDefaults32(instrumentHandle);
            }
        }
        #endregion

        #region RevisionQuery
        [DllImport(NativeDllName32, EntryPoint = "galdaLor_revision_query", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern int RevisionQuery32(uint instrumentHandle, System.Text.StringBuilder instrumentDriverRevision, System.Text.StringBuilder firmwareRevision);

        [DllImport(NativeDllName64, EntryPoint = "galdaLor_revision_query", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern int RevisionQuery64(uint instrumentHandle, System.Text.StringBuilder instrumentDriverRevision, System.Text.StringBuilder firmwareRevision);

        /// <summary>
        /// This function returns the driver and firmware revisions of the switch module being used.
        /// </summary>
        /// <param name="instrumentHandle">Specifies the instrument handle</param>
        /// <param name="instrumentDriverRevision">Returns the instrument driver software revision numbers in the form of &lt;majorVersion&gt;.&lt;minorVersion&gt;.&lt;updateVersion&gt;.</param>
        /// <param name="firmwareRevision">Returns the firmware revision information for the device you are currently using in the form of &lt;majorVersion&gt;.&lt;minorVersion&gt;.</param>
        /// <returns>Indicates the status code</returns>
        public static int RevisionQuery(uint instrumentHandle, out string instrumentDriverRevision, out string firmwareRevision)
        {
            if (IsSixtyFourBitProcess)
            {
                // Each revision string gets its own builder of RevisionQueryBufferSize characters,
                // because the driver writes both in one call.
                System.Text.StringBuilder instrumentDriverRevisionFromDll = new System.Text.StringBuilder(RevisionQueryBufferSize);
                System.Text.StringBuilder firmwareRevisionFromDll = new System.Text.StringBuilder(RevisionQueryBufferSize);
                int ret = RevisionQuery64(instrumentHandle, instrumentDriverRevisionFromDll, firmwareRevisionFromDll);
                // Both outputs are read from the builders whatever the returned status.
                instrumentDriverRevision = instrumentDriverRevisionFromDll.ToString();
                firmwareRevision = firmwareRevisionFromDll.ToString();
                return ret;
            }
            else
            {
                // The 32-bit branch uses the same two fixed-size buffers.
                System.Text.StringBuilder instrumentDriverRevisionFromDll = new System.Text.StringBuilder(RevisionQueryBufferSize);
                System.Text.StringBuilder firmwareRevisionFromDll = new System.Text.StringBuilder(RevisionQueryBufferSize);
                int ret = RevisionQuery32(instrumentHandle, instrumentDriverRevisionFromDll, firmwareRevisionFromDll);
                instrumentDriverRevision = instrumentDriverRevisionFromDll.ToString();
                firmwareRevision = firmwareRevisionFromDll.ToString();
                return ret;
            }
        }
        #endregion

        #region RouteScanAdvancedOutput
        [DllImport(NativeDllName32, EntryPoint = "galdaLor_RouteScanAdvancedOutput", CallingConvention = CallingConvention.StdCall)]
        static extern int RouteScanAdvancedOutput32(uint instrumentHandle, int scanAdvancedOutputConnector, int scanAdvancedOutputBusLine, UInt16 invert);

        [DllImport(NativeDllName64, EntryPoint = "galdaLor_RouteScanAdvancedOutput", CallingConvention = CallingConvention.StdCall)]
        static extern int RouteScanAdvancedOutput64(uint instrumentHandle, int scanAdvancedOutputConnector, int scanAdvancedOutputBusLine, UInt16 invert);

        /// <summary>
        /// This function routes the scan advanced output signal from the instrument to the specified connector and external trigger bus line.
        /// </summary>
        /// <param name="instrumentHandle">Specifies the instrument handle</param>
        /// <param name="scanAdvancedOutputConnector">Specifies the instrument connector to receive the routed trigger</param>
        /// <param name="scanAdvancedOutputBusLine">Specifies the external trigger bus line on which to route the scan advanced output trigger signal</param>
        /// <param name="invert">Specifies whether to invert the scan advanced output signal</param>
        /// <returns>Indicates the status code</returns>
        public static int RouteScanAdvancedOutput(uint instrumentHandle, int scanAdvancedOutputConnector, int scanAdvancedOutputBusLine, bool invert)
        {
            if (IsSixtyFourBitProcess)
            {
                // The invert flag is sent as a 16-bit 1 or 0, as for every ViBoolean in this
                // class.
                return RouteScanAdvancedOutput64(instrumentHandle, scanAdvancedOutputConnector, scanAdvancedOutputBusLine, (ushort)(invert ? 1 : 0));
            }
            else
            {
                return RouteScanAdvancedOutput32(instrumentHandle, scanAdvancedOutputConnector, scanAdvancedOutputBusLine, (ushort)(invert ? 1 : 0));
            }
        }
        #endregion

        #region RouteTriggerInput
        [DllImport(NativeDllName32, EntryPoint = "galdaLor_RouteTriggerInput", CallingConvention = CallingConvention.StdCall)]
        static extern int RouteTriggerInput32(uint instrumentHandle, int triggerInputConnector, int triggerInputBusLine, UInt16 invert);

        [DllImport(NativeDllName64, EntryPoint = "galdaLor_RouteTriggerInput", CallingConvention = CallingConvention.StdCall)]
        static extern int RouteTriggerInput64(uint instrumentHandle, int triggerInputConnector, int triggerInputBusLine, UInt16 invert);

        /// <summary>
        /// This function routes a trigger signal from the specified connector and external trigger bus line to the scan trigger input of the instrument.
        /// </summary>
        /// <param name="instrumentHandle">Specifies the instrument handle</param>
        /// <param name="triggerInputConnector">Specifies the instrument connector providing the trigger signal</param>
        /// <param name="triggerInputBusLine">Specifies the external trigger bus line providing the trigger to route to the scan trigger input</param>
        /// <param name="invert">Specifies whether to invert the trigger input signal</param>
        /// <returns>Indicates the status code</returns>
        public static int RouteTriggerInput(uint instrumentHandle, int triggerInputConnector, int triggerInputBusLine, bool invert)
        {
            if (IsSixtyFourBitProcess)
            {
                // The invert flag for trigger input uses the same 1 or 0 encoding.
                return RouteTriggerInput64(instrumentHandle, triggerInputConnector, triggerInputBusLine, (ushort)(invert ? 1 : 0));
            }
            else
            {
                return RouteTriggerInput32(instrumentHandle, triggerInputConnector, triggerInputBusLine, (ushort)(invert ? 1 : 0));
            }
        }
        #endregion

        #region Scan
        /// <summary>
        /// The initiation argument is a 16-bit short in the native signature and is passed through
        /// unchanged.
        /// </summary>
        [DllImport(NativeDllName32, EntryPoint = "galdaLor_Scan", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern int Scan32(uint instrumentHandle, string scanList, short initiation);

        [DllImport(NativeDllName64, EntryPoint = "galdaLor_Scan", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern int Scan64(uint instrumentHandle, string scanList, short initiation);

        /// <summary>
        /// This function tells the switch module to connect channels using the SEVI syntax. The instrument driver uses optimization algorithms to minimize the time it takes to perform the scan.  
        /// </summary>
        /// <param name="instrumentHandle">Specifies the instrument handle</param>
        /// <param name="scanList">Specifies the scan list in SEVI syntax. For instance, '(CH1-&gt;CH2, CH3-&gt;Com)' connects CH1 to CH2 and CH3 to Com.</param>
        /// <param name="initiation">Defines the list of Scan Types to trigger for this scan list entry. For example, Named.ScanType.GALDALOR_VAL_BACKPLANE_ISOLATION is a user defined scan type</param>
        /// <returns>Indicates the status code</returns>
        public static int Scan(uint instrumentHandle, string scanList, short initiation)
        {
            if (IsSixtyFourBitProcess)
            {
                return Scan64(instrumentHandle, scanList, initiation);
            }
            else
            {
                return Scan32(instrumentHandle, scanList, initiation);
            }
        }
        #endregion

        #region SelfTest
        /// <summary>
        /// The self-test result is a 16-bit signed value and is exposed to callers as a short
        /// without conversion.
        /// </summary>
        [DllImport(NativeDllName32, EntryPoint = "galdaLor_self_test", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern int self_test32(uint instrumentHandle, out Int16 selfTestResult, [Out] System.Text.StringBuilder selfTestMessage);

        [DllImport(NativeDllName64, EntryPoint = "galdaLor_self_test", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern int self_test64(uint instrumentHandle, out Int16 selfTestResult, [Out] System.Text.StringBuilder selfTestMessage);

        /// <summary>
        /// This function verifies that the switch module is operational.  Call this function to force the instrument to perform a self-test and return the result. This function is not supported on the following hardware: SCXI hardware, NI SwitchBlock hardware.
        /// </summary>
        /// <param name="instrumentHandle">Specifies the instrument handle</param>
        /// <param name="selfTestResult">Returns the value of the instruments self-test. Only the instrument can interpret this value at this time.</param>
        /// <param name="selfTestMessage">Returns the status message of the instruments self-test. The succesful message from the switches are \"Passed self-test \"or \"PASS 0, 'Passed Self-Test'\". The string can be up to 256 bytes long.</param>
        /// <returns>Indicates the status code</returns>
        public static int SelfTest(uint instrumentHandle, out short selfTestResult, out string selfTestMessage)
        {
            if (IsSixtyFourBitProcess)
            {
                // The message buffer has a fixed capacity of SelfTestBufferSize characters, since
                // the native call takes no size.
                System.Text.StringBuilder selfTestMessageFromDll = new System.Text.StringBuilder(SelfTestBufferSize);
                int ret = self_test64(instrumentHandle, out selfTestResult, selfTestMessageFromDll);
                // The message is copied out regardless of the status, so a failed self-test call
                // may leave an empty string.
                selfTestMessage = selfTestMessageFromDll.ToString();
                return ret;
            }
            else
            {
                // The 32-bit branch uses the same fixed self-test buffer.
                System.Text.StringBuilder selfTestMessageFromDll = new System.Text.StringBuilder(SelfTestBufferSize);
                int ret = self_test32(instrumentHandle, out selfTestResult, selfTestMessageFromDll);
                selfTestMessage = selfTestMessageFromDll.ToString();
                return ret;
            }
        }
        #endregion

        #region SendSoftwareTrigger
        [DllImport(NativeDllName32, EntryPoint = "galdaLor_SendSoftwareTrigger", CallingConvention = CallingConvention.StdCall)]
        static extern int SendSoftwareTrigger32(uint instrumentHandle);

        [DllImport(NativeDllName64, EntryPoint = "galdaLor_SendSoftwareTrigger", CallingConvention = CallingConvention.StdCall)]
        static extern int SendSoftwareTrigger64(uint instrumentHandle);

        /// <summary>
        /// This function sends a software-generated trigger to the switch module. Calling this function generates a pulse on the trigger bus that acts as a start trigger, scan trigger, or scan advanced output. Refer to Topics for information on setting up the trigger and Topics for information on routing triggers.
        /// </summary>
        /// <param name="instrumentHandle">Specifies the instrument handle</param>
        /// <returns>Indicates the status code</returns>
        public static int SendSoftwareTrigger(uint instrumentHandle)
        {
            if (IsSixtyFourBitProcess)
            {
                return SendSoftwareTrigger64(instrumentHandle);
            }
            else
            {
                return SendSoftwareTrigger32(instrumentHandle);
            }
        }
        #endregion

        #region SetAttributeViBoolean
        [DllImport(NativeDllName32, EntryPoint = "galdaLor_SetAttributeViBoolean", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern int SetAttributeViBoolean32(uint instrumentHandle, string channelName, int attributeID, UInt16 attributeValue);

        [DllImport(NativeDllName64, EntryPoint = "galdaLor_SetAttributeViBoolean", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern int SetAttributeViBoolean64(uint instrumentHandle, string channelName, int attributeID, UInt16 attributeValue);

        /// <summary>
        /// This function sets the value of a ViBoolean property. You can use this function to set the values of instrument-specific properties and inherent IVI properties.
        /// </summary>
        /// <param name="instrumentHandle">Specifies the instrument handle</param>
        /// <param name="channelName">Specifies the channel names</param>
        /// <param name="attributeID">Specifies the ID of a property</param>
        /// <param name="attributeValue">Passes the value to which you want to set the property. Optionally, instead of passing a value from a ViBoolean variable, you can pass any of the Define for the property. The driver casts the value to a ViBoolean or an instrument-specific type internally.</param>
        /// <returns>Indicates the status code</returns>
        public static int SetAttributeViBoolean(uint instrumentHandle, string channelName, int attributeID, bool attributeValue)
        {
            if (IsSixtyFourBitProcess)
            {
                // Booleans go to the driver as a 16-bit 1 or 0, matching the ViBoolean width used
                // by the getter.
                return SetAttributeViBoolean64(instrumentHandle, channelName, attributeID, (ushort)(attributeValue ? 1 : 0));
            }
            else
            {
                // The 32-bit branch sends the same 1 or 0 encoding.
                return SetAttributeViBoolean32(instrumentHandle, channelName, attributeID, (ushort)(attributeValue ? 1 : 0));
            }
        }
        #endregion

        #region SetAttributeViInt32
        [DllImport(NativeDllName32, EntryPoint = "galdaLor_SetAttributeViInt32", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern int SetAttributeViInt3232(uint instrumentHandle, string channelName, int attributeID, Int32 attributeValue);

        [DllImport(NativeDllName64, EntryPoint = "galdaLor_SetAttributeViInt32", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern int SetAttributeViInt3264(uint instrumentHandle, string channelName, int attributeID, Int32 attributeValue);

        /// <summary>
        /// This function sets the value of a ViInt32 property. You can use this function to set the values of instrument-specific properties and inherent IVI properties.
        /// </summary>
        /// <param name="instrumentHandle">Specifies the instrument handle</param>
        /// <param name="channelName">Specifies the channel names</param>
        /// <param name="attributeID">Specifies the ID of a property</param>
        /// <param name="attributeValue">Passes the value to which you want to set the property. Optionally, instead of passing a value from a ViInt32 variable, you can pass any of the Define for the property. The driver casts the value to a ViInt32 or an instrument-specific type internally.</param>
        /// <returns>Indicates the status code</returns>
        public static int SetAttributeViInt32(uint instrumentHandle, string channelName, int attributeID, int attributeValue)
        {
            if (IsSixtyFourBitProcess)
            {
                return SetAttributeViInt3264(instrumentHandle, channelName, attributeID, attributeValue);
            }
            else
            {
                return SetAttributeViInt3232(instrumentHandle, channelName, attributeID, attributeValue);
            }
        }
        #endregion

        #region SetAttributeViReal64
        [DllImport(NativeDllName32, EntryPoint = "galdaLor_SetAttributeViReal64", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern int SetAttributeViReal6432(uint instrumentHandle, string channelName, int attributeID, double attributeValue);

        [DllImport(NativeDllName64, EntryPoint = "galdaLor_SetAttributeViReal64", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern int SetAttributeViReal6464(uint instrumentHandle, string channelName, int attributeID, double attributeValue);

        /// <summary>
        /// This function sets the value of a ViReal64 property. You can use this function to set the values of instrument-specific properties and inherent IVI properties. 
        /// </summary>
        /// <param name="instrumentHandle">Specifies the instrument handle</param>
        /// <param name="channelName">Specifies the channel names</param>
        /// <param name="attributeID">Specifies the ID of a property</param>
        /// <param name="attributeValue">Passes the value to which you want to set the property. Optionally, instead of passing a value from a ViReal64 variable, you can pass any of the Define for the property. The driver casts the value to a ViReal64 or an instrument-specific type internally.</param>
        /// <returns>Indicates the status code</returns>
        public static int SetAttributeViReal64(uint instrumentHandle, string channelName, int attributeID, double attributeValue)
        {
            if (IsSixtyFourBitProcess)
            {
                return SetAttributeViReal6464(instrumentHandle, channelName, attributeID, attributeValue);
            }
            else
            {
                return SetAttributeViReal6432(instrumentHandle, channelName, attributeID, attributeValue);
            }
        }
        #endregion

        #region SetAttributeViSession
        [DllImport(NativeDllName32, EntryPoint = "galdaLor_SetAttributeViSession", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern int SetAttributeViSession32(uint instrumentHandle, string channelName, int attributeID, IntPtr attributeValue);

        [DllImport(NativeDllName64, EntryPoint = "galdaLor_SetAttributeViSession", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern int SetAttributeViSession64(uint instrumentHandle, string channelName, int attributeID, IntPtr attributeValue);

        /// <summary>
        /// This function sets the value of a ViSession property. You can use this function to set the values of instrument-specific properties and inherent IVI properties. 
        /// </summary>
        /// <param name="instrumentHandle">Specifies the instrument handle</param>
        /// <param name="channelName">Specifies the channel names</param>
        /// <param name="attributeID">Specifies the ID of a property</param>
        /// <param name="attributeValue">Passes the value to which you want to set the property. Optionally, instead of passing a value from a ViSession variable, you can pass Mannual Entry. The driver casts the value to a ViSession or an instrument-specific type internally.</param>
        /// <returns>Indicates the status code</returns>
        public static int SetAttributeViSession(uint instrumentHandle, string channelName, int attributeID, IntPtr attributeValue)
        {
            if (IsSixtyFourBitProcess)
            {
                return SetAttributeViSession64(instrumentHandle, channelName, attributeID, attributeValue);
            }
            else
            {
                return SetAttributeViSession32(instrumentHandle, channelName, attributeID, attributeValue);
            }
        }
        #endregion

        #region SetAttributeViString
        [DllImport(NativeDllName32, EntryPoint = "galdaLor_SetAttributeViString", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern int SetAttributeViString32(uint instrumentHandle, string channelName, int attributeID, string attributeValue);

        [DllImport(NativeDllName64, EntryPoint = "galdaLor_SetAttributeViString", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern int SetAttributeViString64(uint instrumentHandle, string channelName, int attributeID, string attributeValue);

        /// <summary>
        /// This function sets the value of a ViString property. You can use this function to set the values of instrument-specific properties and inherent IVI properties.
        /// </summary>
        /// <param name="instrumentHandle">Specifies the instrument handle</param>
        /// <param name="channelName">Specifies the channel names</param>
        /// <param name="attributeID">Specifies the ID of a property</param>
        /// <param name="attributeValue">Passes the value to which you want to set the property. </param>
        /// <returns>Indicates the status code</returns>
        public static int SetAttributeViString(uint instrumentHandle, string channelName, int attributeID, string attributeValue)
        {
            if (IsSixtyFourBitProcess)
            {
                return SetAttributeViString64(instrumentHandle, channelName, attributeID, attributeValue);
            }
            else
            {
                return SetAttributeViString32(instrumentHandle, channelName, attributeID, attributeValue);
            }
        }
        #endregion

        #region SetPath
        [DllImport(NativeDllName32, EntryPoint = "galdaLor_SetPath", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern int SetPath32(uint instrumentHandle, string pathList);

        [DllImport(NativeDllName64, EntryPoint = "galdaLor_SetPath", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern int SetPath64(uint instrumentHandle, string pathList);

        /// <summary>
        /// This function takes a path string and stores the string in an internal table of approved paths to use in automatic routing. The instrument driver uses optimization algorithms to minimize the time it takes to function.
        /// </summary>
        /// <param name="instrumentHandle">Specifies the instrument handle</param>
        /// <param name="pathList">Specifies the string containing the paths that are bidirectional</param>
        /// <returns>Indicates the status code</returns>
        public static int SetPath(uint instrumentHandle, string pathList)
        {
            if (IsSixtyFourBitProcess)
            {
                return SetPath64(instrumentHandle, pathList);
            }
            else
            {
                return SetPath32(instrumentHandle, pathList);
            }
        }
        #endregion

        #region WaitForDebounce
        [DllImport(NativeDllName32, EntryPoint = "galdaLor_WaitForDebounce", CallingConvention = CallingConvention.StdCall)]
        static extern int WaitForDebounce32(uint instrumentHandle, int maximumTime);

        [DllImport(NativeDllName64, EntryPoint = "galdaLor_WaitForDebounce", CallingConvention = CallingConvention.StdCall)]
        static extern int WaitForDebounce64(uint instrumentHandle, int maximumTime);

        /// <summary>
        /// This function waits until all relays have settled and the switch module's busy line is deasserted or the maximum debounce time elapses.
        /// </summary>
        /// <param name="instrumentHandle">Specifies the instrument handle</param>
        /// <param name="maximumTime">Specifies the maximum time in milliseconds the driver waits for debounce</param>
        /// <returns>Indicates the status code</returns>
        public static int WaitForDebounce(uint instrumentHandle, int maximumTime)
        {
            // maximumTime is passed through in milliseconds without any range check.
            if (IsSixtyFourBitProcess)
            {
                return WaitForDebounce64(instrumentHandle, maximumTime);
            }
            else
            {
                return WaitForDebounce32(instrumentHandle, maximumTime);
            }
        }
        #endregion

        #region WaitForScanComplete
        [DllImport(NativeDllName32, EntryPoint = "galdaLor_WaitForScanComplete", CallingConvention = CallingConvention.StdCall)]
        static extern int WaitForScanComplete32(uint instrumentHandle, int maximumTimems);

        [DllImport(NativeDllName64, EntryPoint = "galdaLor_WaitForScanComplete", CallingConvention = CallingConvention.StdCall)]
        static extern int WaitForScanComplete64(uint instrumentHandle, int maximumTimems);

        /// <summary>
        /// This function waits until a configured scan is complete.
        /// </summary>
        /// <param name="instrumentHandle">Specifies the instrument handle</param>
        /// <param name="maximumTimems">Specifies the maximum time in milliseconds to wait</param>
        /// <returns>Indicates the status code</returns>
        public static int WaitForScanComplete(uint instrumentHandle, int maximumTimems)
        {
            // maximumTimems is in milliseconds and is passed to the driver as given.
            if (IsSixtyFourBitProcess)
            {
                return WaitForScanComplete64(instrumentHandle, maximumTimems);
            }
            else
            {
                return WaitForScanComplete32(instrumentHandle, maximumTimems);
            }
        }
        #endregion
    }
}

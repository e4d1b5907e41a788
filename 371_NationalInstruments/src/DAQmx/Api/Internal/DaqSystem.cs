/*
 * Each static method wraps one Native.DAQmx function in the same way: string arguments are turned
 * into byte arrays with Utf8.ConvertString, the native function is called, and the integer status
 * it returns goes to DaqException.ThrowOnError along with the caller's logger. Methods that return
 * a variable-length string or array use a sizing loop. The first call passes an empty buffer and
 * gets back a positive count, and a second call passes a buffer of exactly that size; particular
 * statuses send the loop back to the empty-buffer query. Scalar getters set their out parameter to
 * zero and pass it by ref. No member keeps state between calls. TRACE is defined here so that the
 * Trace.Assert checks in the array loops are compiled into every build configuration, because the
 * Trace methods are conditional on that symbol.
 */
#define TRACE

using System;
using System.Diagnostics;
using NationalInstruments.Configuration.Internal;

namespace NationalInstruments.DAQmx.Api.Internal
{
    /// <summary>
    /// Declares no fields, and every member shown is public static. So a caller can invoke any
    /// method in any order, and all the data a call needs comes in through its own parameters.
    /// </summary>
    internal class DaqSystem : IDaqSystem
    {
        /// <summary>
        /// Converts the scale name and the scaled-units label to bytes, then makes a single native
        /// call with slope and yIntercept passed through unchanged. The only outcome is the status
        /// handed to DaqException.ThrowOnError.
        /// </summary>
        public static void CreateLinScale(string name, double slope, double yIntercept,
            UnitsPreScaled preScaledUnits, string scaledUnits, ILogger logger)
        {
            // The name is converted before scaledUnits, and both conversions finish before the
            // driver is called, so a problem with either string shows up before any scale is
            // created.
            var nameBytes = Utf8.ConvertString(name);
            var scaledUnitsBytes = Utf8.ConvertString(scaledUnits);
            DaqException.ThrowOnError(Native.DAQmxCreateLinScale(nameBytes, slope, yIntercept, preScaledUnits, scaledUnitsBytes), logger);
        }

        /// <summary>
        /// Hands the two pre-scaled and two scaled endpoints to the driver in the order
        /// prescaledMin, prescaledMax, scaledMin, scaledMax. That is not the order a caller might
        /// expect (minimum pairs first), so swapping arguments here would silently build a
        /// different map.
        /// </summary>
        public static void CreateMapScale(string name, double prescaledMin, double prescaledMax, double scaledMin,
            double scaledMax, UnitsPreScaled preScaledUnits, string scaledUnits, ILogger logger)
        {
            var nameBytes = Utf8.ConvertString(name);
            var scaledUnitsBytes = Utf8.ConvertString(scaledUnits);
            DaqException.ThrowOnError(Native.DAQmxCreateMapScale(nameBytes, prescaledMin, prescaledMax, scaledMin, scaledMax, preScaledUnits, scaledUnitsBytes), logger);
        }

        /// <summary>
        /// Passes both coefficient arrays with their lengths taken from the arrays themselves. The
        /// two arrays can differ in length, and a null array throws NullReferenceException at the
        /// Length access, before any native call.
        /// </summary>
        public static void CreatePolynomialScale(string name, double[] forwardCoeffs, double[] reverseCoeffs,
            UnitsPreScaled preScaledUnits, string scaledUnits, ILogger logger)
        {
            var nameBytes = Utf8.ConvertString(name);
            var scaledUnitsBytes = Utf8.ConvertString(scaledUnits);
            // The UInt32 casts come from Array.Length, which is never negative, so each count sent
            // equals the number of elements the driver will see in that array.
            DaqException.ThrowOnError(Native.DAQmxCreatePolynomialScale(nameBytes, forwardCoeffs, (UInt32)forwardCoeffs.Length, reverseCoeffs, (UInt32)reverseCoeffs.Length, preScaledUnits, scaledUnitsBytes), logger);
        }

        /// <summary>
        /// Builds a table scale from paired pre-scaled and scaled values. Each array's own Length
        /// is sent separately, and nothing here checks that the two lengths match before the driver
        /// gets them.
        /// </summary>
        public static void CreateTableScale(string name, double[] prescaledVals, double[] scaledVals,
            UnitsPreScaled preScaledUnits, string scaledUnits, ILogger logger)
        {
            var nameBytes = Utf8.ConvertString(name);
            var scaledUnitsBytes = Utf8.ConvertString(scaledUnits);
            DaqException.ThrowOnError(Native.DAQmxCreateTableScale(nameBytes, prescaledVals, (UInt32)prescaledVals.Length, scaledVals, (UInt32)scaledVals.Length, preScaledUnits, scaledUnitsBytes), logger);
        }

        /// <summary>
        /// Fills reverseCoeffs with the sizing loop. A zero-length array is passed first, and a
        /// positive result becomes the length of the array passed on the second call. The array
        /// itself carries no length argument; the native call gets only forwardCoeffs' length, the
        /// x range, the point count and reversePolyOrder.
        /// </summary>
        public static void CalculateReversePolyCoeff(double[] forwardCoeffs, double minValX, double maxValX,
            int numPointsToCompute, int reversePolyOrder, out double[] reverseCoeffs, ILogger logger)
        {
            // Starting at zero makes the first pass a pure size query. The array built from it has
            // no elements for the driver to write into.
            var buflen = 0;
            Int32 count;
            for (; ; )
            {
                // A fresh array is made on each pass. The one the caller finally receives is
                // whichever array was passed on the pass that ended the loop.
                reverseCoeffs = new double[buflen];
                count = Native.DAQmxCalculateReversePolyCoeff(forwardCoeffs, (UInt32)forwardCoeffs.Length, minValX, maxValX, numPointsToCompute, reversePolyOrder, reverseCoeffs);
                // This status sends the loop back to an empty-buffer query rather than ending it.
                if (count == -200234)
                {
                    // The assertion holds when this status comes back from the empty-buffer pass.
                    // It reports when the status arrives after a sized buffer was already passed,
                    // and in both cases the next line puts buflen back to zero.
                    Trace.Assert(buflen == 0, "This entry point is not properly following the C APIs contract");
                    buflen = 0;
                    continue;
                }
                // Worked case: the first call returns 5, so buflen becomes 5, the next pass
                // allocates double[5], and a zero status on that pass ends the loop with five
                // coefficients.
                if (0 < count && 0 == buflen)
                {
                    buflen = count;
                    continue;
                }
                // Reached on zero, on any negative status, or on any result from a sized pass,
                // since buflen is nonzero by then. A positive status after sizing therefore ends
                // the loop instead of resizing again.
                break;
            }
            // The status is checked only after the loop, so reverseCoeffs is always assigned by
            // the time DaqException.ThrowOnError sees a failing status.
            DaqException.ThrowOnError(count, logger);
        }

        /// <summary>
        /// Connects two switch channels by name. waitForSettling is passed through as an int flag
        /// without interpretation, and there is no output other than the status.
        /// </summary>
        public static void SwitchConnect(string switchChannel1, string switchChannel2,
            int waitForSettling, ILogger logger)
        {
            var switchChannel1Bytes = Utf8.ConvertString(switchChannel1);
            var switchChannel2Bytes = Utf8.ConvertString(switchChannel2);
            DaqException.ThrowOnError(Native.DAQmxSwitchConnect(switchChannel1Bytes, switchChannel2Bytes, waitForSettling), logger);
        }

        /// <summary>
        /// Sends a whole connection list as one string. Parsing and splitting of the list happen on
        /// the native side, not here.
        /// </summary>
        public static void SwitchConnectMulti(string connectionList,
            int waitForSettling, ILogger logger)
        {
            var connectionListBytes = Utf8.ConvertString(connectionList);
            DaqException.ThrowOnError(Native.DAQmxSwitchConnectMulti(connectionListBytes, waitForSettling), logger);
        }

        /// <summary>
        /// Mirror of SwitchConnect, with the same two-channel arguments and settling flag, sent to
        /// the disconnect entry point.
        /// </summary>
        public static void SwitchDisconnect(string switchChannel1, string switchChannel2,
            int waitForSettling, ILogger logger)
        {
            var switchChannel1Bytes = Utf8.ConvertString(switchChannel1);
            var switchChannel2Bytes = Utf8.ConvertString(switchChannel2);
            DaqException.ThrowOnError(Native.DAQmxSwitchDisconnect(switchChannel1Bytes, switchChannel2Bytes, waitForSettling), logger);
        }

        /// <summary>
        /// Mirror of SwitchConnectMulti for disconnection. The list string is converted once and
        /// sent unchanged.
        /// </summary>
        public static void SwitchDisconnectMulti(string connectionList,
            int waitForSettling, ILogger logger)
        {
            var connectionListBytes = Utf8.ConvertString(connectionList);
            DaqException.ThrowOnError(Native.DAQmxSwitchDisconnectMulti(connectionListBytes, waitForSettling), logger);
        }

        /// <summary>
        /// Takes only a device name and the settling flag. It is the single call here that
        /// disconnects everything on that device rather than named channels.
        /// </summary>
        public static void SwitchDisconnectAll(string deviceName,
            int waitForSettling, ILogger logger)
        {
            var deviceNameBytes = Utf8.ConvertString(deviceName);
            DaqException.ThrowOnError(Native.DAQmxSwitchDisconnectAll(deviceNameBytes, waitForSettling), logger);
        }

        /// <summary>
        /// Sends the device name and the new topology string together in one call, so the topology
        /// change and the reset are a single native operation from this side.
        /// </summary>
        public static void SwitchSetTopologyAndReset(string deviceName, string newTopology, ILogger logger)
        {
            var deviceNameBytes = Utf8.ConvertString(deviceName);
            var newTopologyBytes = Utf8.ConvertString(newTopology);
            DaqException.ThrowOnError(Native.DAQmxSwitchSetTopologyAndReset(deviceNameBytes, newTopologyBytes), logger);
        }

        /// <summary>
        /// Asks the driver for a path between two channels and returns it as text along with a
        /// pathStatus value. The path string uses the sizing loop: a zero-byte builder first, then
        /// a builder of the returned byte count.
        /// </summary>
        public static void SwitchFindPath(string switchChannel1, string switchChannel2, out string path,
            out SwitchPathStatus pathStatus, ILogger logger)
        {
            var switchChannel1Bytes = Utf8.ConvertString(switchChannel1);
            var switchChannel2Bytes = Utf8.ConvertString(switchChannel2);
            // buflen is both the capacity given to Utf8.Builder and the size argument sent to the
            // driver, which keeps the two in step on every pass.
            var buflen = 0;
            Int32 count;
            Utf8.Builder pathBuilder;
            for (; ; )
            {
                // Recreating the builder each pass means a buffer sized on an earlier pass is
                // never reused after the loop restarts.
                pathBuilder = new Utf8.Builder(buflen);
                // Reset on each pass because it is passed by ref. An out parameter must be
                // definitely assigned before that, and a value left by an abandoned pass does not
                // carry into the next one.
                pathStatus = 0;
                count = Native.DAQmxSwitchFindPath(switchChannel1Bytes, switchChannel2Bytes, pathBuilder.Bytes, (UInt32)buflen, ref pathStatus);
                // Either of these two statuses drops the current buffer and restarts from a
                // zero-length query. Unlike the array loops, there is no assertion on this path.
                if (count == -200234 || count == 200026)
                {
                    buflen = 0;
                    continue;
                }
                // Example: the first call returns 18, buflen becomes 18, and the second pass gives
                // the driver an 18-byte builder to fill.
                if (0 < count && 0 == buflen)
                {
                    buflen = count;
                    continue;
                }
                break;
            }
            // The text is taken from the last builder before the status check, so path is assigned
            // even when DaqException.ThrowOnError goes on to report a failing status.
            path = pathBuilder.ToString();
            DaqException.ThrowOnError(count, logger);
        }

        /// <summary>
        /// Opens the relays named in a single list string, with the same settling flag used by the
        /// switch connect calls.
        /// </summary>
        public static void SwitchOpenRelays(string relayList, int waitForSettling, ILogger logger)
        {
            var relayListBytes = Utf8.ConvertString(relayList);
            DaqException.ThrowOnError(Native.DAQmxSwitchOpenRelays(relayListBytes, waitForSettling), logger);
        }

        /// <summary>
        /// Counterpart of SwitchOpenRelays that closes the listed relays. The arguments are
        /// identical and only the native entry point differs.
        /// </summary>
        public static void SwitchCloseRelays(string relayList, int waitForSettling, ILogger logger)
        {
            var relayListBytes = Utf8.ConvertString(relayList);
            DaqException.ThrowOnError(Native.DAQmxSwitchCloseRelays(relayListBytes, waitForSettling), logger);
        }

        /// <summary>
        /// Reads one relay's count into a UInt32. It is zeroed first so it can be passed by ref,
        /// and it stays 0 if the driver writes nothing.
        /// </summary>
        public static void SwitchGetSingleRelayCount(string relayName, out UInt32 count, ILogger logger)
        {
            var relayNameBytes = Utf8.ConvertString(relayName);
            // Required by C#: an out parameter has to be assigned before it can be passed as a ref
            // argument.
            count = 0;
            DaqException.ThrowOnError(Native.DAQmxSwitchGetSingleRelayCount(relayNameBytes, ref count), logger);
        }

        /// <summary>
        /// Returns relay counts for a list of relays using the array sizing loop.
        /// numRelayCountsRead is the driver's report of how many entries it filled, which can
        /// differ from the array's length.
        /// </summary>
        public static void SwitchGetMultiRelayCount(string relayList, out UInt32[] count, out UInt32 numRelayCountsRead, ILogger logger)
        {
            var relayListBytes = Utf8.ConvertString(relayList);
            var buflen = 0;
            // Named error here rather than count, but it plays the same role: on the empty-buffer
            // pass a positive value becomes the array length.
            Int32 error;
            for (; ; )
            {
                count = new UInt32[buflen];
                // Cleared on each pass so the final value comes only from the pass that ended the
                // loop.
                numRelayCountsRead = 0;
                error = Native.DAQmxSwitchGetMultiRelayCount(relayListBytes, count, (UInt32)buflen, ref numRelayCountsRead);
                if (error == -200234)
                {
                    Trace.Assert(buflen == 0, "This entry point is not properly following the C APIs contract");
                    buflen = 0;
                    continue;
                }
                // Example: a list of three relays that returns 3 on the first call makes the
                // second pass use a UInt32[3].
                if (0 < error && 0 == buflen)
                {
                    buflen = error;
                    continue;
                }
                break;
            }
            // count has been reassigned on every pass, so the array handed out is the one from the
            // final call, whatever status that call returned.
            DaqException.ThrowOnError(error, logger);
        }

        /// <summary>
        /// Reads the position of one relay. The out value starts at 0 so that it can be passed by
        /// ref.
        /// </summary>
        public static void SwitchGetSingleRelayPos(string relayName, out UInt32 relayPos, ILogger logger)
        {
            var relayNameBytes = Utf8.ConvertString(relayName);
            relayPos = 0;
            DaqException.ThrowOnError(Native.DAQmxSwitchGetSingleRelayPos(relayNameBytes, ref relayPos), logger);
        }

        /// <summary>
        /// Same sizing loop as SwitchGetMultiRelayCount, but filling positions. numRelayPossRead
        /// keeps the spelling used by the parameter it feeds.
        /// </summary>
        public static void SwitchGetMultiRelayPos(string relayList, out UInt32[] relayPos, out UInt32 numRelayPossRead, ILogger logger)
        {
            var relayListBytes = Utf8.ConvertString(relayList);
            var buflen = 0;
            Int32 error;
            for (; ; )
            {
                // Allocated before each call. The zero-length array from the query pass is
                // replaced once a size is known.
                relayPos = new UInt32[buflen];
                numRelayPossRead = 0;
                error = Native.DAQmxSwitchGetMultiRelayPos(relayListBytes, relayPos, (UInt32)buflen, ref numRelayPossRead);
                if (error == -200234)
                {
                    Trace.Assert(buflen == 0, "This entry point is not properly following the C APIs contract");
                    buflen = 0;
                    continue;
                }
                // A positive result is used as the element count only on the first pass, while
                // buflen is still zero.
                if (0 < error && 0 == buflen)
                {
                    buflen = error;
                    continue;
                }
                break;
            }
            // The status is passed on last, after relayPos and numRelayPossRead have both been
            // assigned.
            DaqException.ThrowOnError(error, logger);
        }

        /// <summary>
        /// Takes only the device name. The whole effect of the call happens in the driver, and the
        /// status is the only result.
        /// </summary>
        public static void SwitchWaitForSettling(string deviceName, ILogger logger)
        {
            var deviceNameBytes = Utf8.ConvertString(deviceName);
            DaqException.ThrowOnError(Native.DAQmxSwitchWaitForSettling(deviceNameBytes), logger);
        }

        /// <summary>
        /// Reads a switch channel attribute chosen by an integer id into an object. value starts as
        /// null and is passed by ref, so its final type depends entirely on what the native side
        /// puts there.
        /// </summary>
        public static void GetSwitchChanAttribute(string switchChannelName, Int32 attribute, out object value,
            ILogger logger)
        {
            var switchChannelNameBytes = Utf8.ConvertString(switchChannelName);
            value = null;
            DaqException.ThrowOnError(Native.DAQmxGetSwitchChanAttribute(switchChannelNameBytes, attribute, ref value), logger);
        }

        /// <summary>
        /// Routes a source terminal to a destination. signalModifiers is passed as-is beside the
        /// two converted terminal names.
        /// </summary>
        public static void ConnectTerms(string sourceTerminal, string destinationTerminal,
            SignalModifiers signalModifiers, ILogger logger)
        {
            var sourceTerminalBytes = Utf8.ConvertString(sourceTerminal);
            var destinationTerminalBytes = Utf8.ConvertString(destinationTerminal);
            DaqException.ThrowOnError(Native.DAQmxConnectTerms(sourceTerminalBytes, destinationTerminalBytes, signalModifiers), logger);
        }

        /// <summary>
        /// Undoes a route set up by ConnectTerms and takes the same two terminal names. There is no
        /// modifiers argument here.
        /// </summary>
        public static void DisconnectTerms(string sourceTerminal, string destinationTerminal, ILogger logger)
        {
            var sourceTerminalBytes = Utf8.ConvertString(sourceTerminal);
            var destinationTerminalBytes = Utf8.ConvertString(destinationTerminal);
            DaqException.ThrowOnError(Native.DAQmxDisconnectTerms(sourceTerminalBytes, destinationTerminalBytes), logger);
        }

        /// <summary>
        /// Sends one terminal name. No value is returned beyond the status.
        /// </summary>
        public static void TristateOutputTerm(string outputTerminal, ILogger logger)
        {
            var outputTerminalBytes = Utf8.ConvertString(outputTerminal);
            DaqException.ThrowOnError(Native.DAQmxTristateOutputTerm(outputTerminalBytes), logger);
        }

        /// <summary>
        /// Acts on a device chosen by name. The reset itself is done entirely by the native call.
        /// </summary>
        public static void ResetDevice(string deviceName, ILogger logger)
        {
            var deviceNameBytes = Utf8.ConvertString(deviceName);
            DaqException.ThrowOnError(Native.DAQmxResetDevice(deviceNameBytes), logger);
        }

        /// <summary>
        /// Same shape as ResetDevice: one converted device name, one native call, one status.
        /// </summary>
        public static void SelfTestDevice(string deviceName, ILogger logger)
        {
            var deviceNameBytes = Utf8.ConvertString(deviceName);
            DaqException.ThrowOnError(Native.DAQmxSelfTestDevice(deviceNameBytes), logger);
        }

        /// <summary>
        /// Runs self-calibration on the named device through one native call. Nothing is read back
        /// into this method.
        /// </summary>
        public static void SelfCal(string deviceName, ILogger logger)
        {
            var deviceNameBytes = Utf8.ConvertString(deviceName);
            DaqException.ThrowOnError(Native.DAQmxSelfCal(deviceNameBytes), logger);
        }

        /// <summary>
        /// Returns the last self-calibration time as five separate UInt32 parts. All five are
        /// zeroed first, so every one can be passed by ref and each is 0 if the driver does not set
        /// it.
        /// </summary>
        public static void GetSelfCalLastDateAndTime(string deviceName, out UInt32 year, out UInt32 month, out UInt32 day, out UInt32 hour, out UInt32 minute, ILogger logger)
        {
            var deviceNameBytes = Utf8.ConvertString(deviceName);
            year = 0;
            month = 0;
            day = 0;
            hour = 0;
            minute = 0;
            // The five refs are passed in year, month, day, hour, minute order. Reordering the out
            // parameters without reordering these arguments would mix up the fields.
            DaqException.ThrowOnError(Native.DAQmxGetSelfCalLastDateAndTime(deviceNameBytes, ref year, ref month, ref day, ref hour, ref minute), logger);
        }

        /// <summary>
        /// Same five-part shape as GetSelfCalLastDateAndTime, but read from the external
        /// calibration entry point.
        /// </summary>
        public static void GetExtCalLastDateAndTime(string deviceName, out UInt32 year, out UInt32 month, out UInt32 day, out UInt32 hour, out UInt32 minute, ILogger logger)
        {
            var deviceNameBytes = Utf8.ConvertString(deviceName);
            year = 0;
            month = 0;
            day = 0;
            hour = 0;
            minute = 0;
            DaqException.ThrowOnError(Native.DAQmxGetExtCalLastDateAndTime(deviceNameBytes, ref year, ref month, ref day, ref hour, ref minute), logger);
        }

        /// <summary>
        /// Takes only a device name, and the restore happens inside the native call.
        /// </summary>
        public static void RestoreLastExtCalConst(string deviceName, ILogger logger)
        {
            var deviceNameBytes = Utf8.ConvertString(deviceName);
            DaqException.ThrowOnError(Native.DAQmxRestoreLastExtCalConst(deviceNameBytes), logger);
        }

        /// <summary>
        /// Returns the support flag as an Int32 rather than a bool. Zero is its starting value
        /// before the native call writes to it.
        /// </summary>
        public static void DeviceSupportsCal(string deviceName, out Int32 calSupported, ILogger logger)
        {
            var deviceNameBytes = Utf8.ConvertString(deviceName);
            calSupported = 0;
            DaqException.ThrowOnError(Native.DAQmxDeviceSupportsCal(deviceNameBytes, ref calSupported), logger);
        }

        /// <summary>
        /// Converts three strings (device, current password, new password) in that order and passes
        /// them together in one call.
        /// </summary>
        public static void ChangeExtCalPassword(string deviceName, string password, string newPassword, ILogger logger)
        {
            var deviceNameBytes = Utf8.ConvertString(deviceName);
            var passwordBytes = Utf8.ConvertString(password);
            var newPasswordBytes = Utf8.ConvertString(newPassword);
            DaqException.ThrowOnError(Native.DAQmxChangeExtCalPassword(deviceNameBytes, passwordBytes, newPasswordBytes), logger);
        }

        /// <summary>
        /// Returns a connections string for a device and channel list using the two-call string
        /// loop. Both input strings are converted once, outside the loop, and reused on every pass.
        /// </summary>
        public static void GetPossibleSCExpressCalAccConnections(string deviceName, string channelNames, out string connections, ILogger logger)
        {
            var deviceNameBytes = Utf8.ConvertString(deviceName);
            var channelNamesBytes = Utf8.ConvertString(channelNames);
            var buflen = 0;
            Int32 count;
            Utf8.Builder connectionsBuilder;
            for (; ; )
            {
                // buflen is zero on the first pass, so this builder is only for the size query.
                connectionsBuilder = new Utf8.Builder(buflen);
                count = Native.DAQmxGetPossibleSCExpressCalAccConnections(deviceNameBytes, channelNamesBytes, connectionsBuilder.Bytes, (UInt32)buflen);
                // Restarts the size query on either status, in the same way as SwitchFindPath.
                if (count == -200234 || count == 200026)
                {
                    buflen = 0;
                    continue;
                }
                if (0 < count && 0 == buflen)
                {
                    buflen = count;
                    continue;
                }
                break;
            }
            // Taken from the final builder before the status is checked.
            connections = connectionsBuilder.ToString();
            DaqException.ThrowOnError(count, logger);
        }

        /// <summary>
        /// Sends a physical channel and a file path, both converted to bytes. Any reading of the
        /// file happens on the native side.
        /// </summary>
        public static void ConfigureTEDS(string physicalChannel, string filePath, ILogger logger)
        {
            var physicalChannelBytes = Utf8.ConvertString(physicalChannel);
            var filePathBytes = Utf8.ConvertString(filePath);
            DaqException.ThrowOnError(Native.DAQmxConfigureTEDS(physicalChannelBytes, filePathBytes), logger);
        }

        /// <summary>
        /// Takes only the physical channel name.
        /// </summary>
        public static void ClearTEDS(string physicalChannel, ILogger logger)
        {
            var physicalChannelBytes = Utf8.ConvertString(physicalChannel);
            DaqException.ThrowOnError(Native.DAQmxClearTEDS(physicalChannelBytes), logger);
        }

        /// <summary>
        /// Writes raw bytes to a channel. The length sent is bitStream.Length, so the whole array
        /// is passed, and a null array throws at that access before the native call.
        /// </summary>
        public static void WriteToTEDSFromArray(string physicalChannel, byte[] bitStream,
            WriteBasicTEDSOptions basicTEDSOptions, ILogger logger)
        {
            var physicalChannelBytes = Utf8.ConvertString(physicalChannel);
            DaqException.ThrowOnError(Native.DAQmxWriteToTEDSFromArray(physicalChannelBytes, bitStream, (UInt32)bitStream.Length, basicTEDSOptions), logger);
        }

        /// <summary>
        /// File-based variant of WriteToTEDSFromArray. It sends a converted path instead of a byte
        /// array, with the same options value.
        /// </summary>
        public static void WriteToTEDSFromFile(string physicalChannel, string filePath,
            WriteBasicTEDSOptions basicTEDSOptions, ILogger logger)
        {
            var physicalChannelBytes = Utf8.ConvertString(physicalChannel);
            var filePathBytes = Utf8.ConvertString(filePath);
            DaqException.ThrowOnError(Native.DAQmxWriteToTEDSFromFile(physicalChannelBytes, filePathBytes, basicTEDSOptions), logger);
        }

        /// <summary>
        /// Converts the scale name, the save-as name and the author, then passes options through as
        /// a UInt32 without interpretation.
        /// </summary>
        public static void SaveScale(string scaleName, string saveAs, string author, UInt32 options, ILogger logger)
        {
            var scaleNameBytes = Utf8.ConvertString(scaleName);
            var saveAsBytes = Utf8.ConvertString(saveAs);
            var authorBytes = Utf8.ConvertString(author);
            DaqException.ThrowOnError(Native.DAQmxSaveScale(scaleNameBytes, saveAsBytes, authorBytes, options), logger);
        }

        /// <summary>
        /// Removes a saved task by name with one native call.
        /// </summary>
        public static void DeleteSavedTask(string taskName, ILogger logger)
        {
            var taskNameBytes = Utf8.ConvertString(taskName);
            DaqException.ThrowOnError(Native.DAQmxDeleteSavedTask(taskNameBytes), logger);
        }

        /// <summary>
        /// Same shape as DeleteSavedTask, for a saved global channel.
        /// </summary>
        public static void DeleteSavedGlobalChan(string channelName, ILogger logger)
        {
            var channelNameBytes = Utf8.ConvertString(channelName);
            DaqException.ThrowOnError(Native.DAQmxDeleteSavedGlobalChan(channelNameBytes), logger);
        }

        /// <summary>
        /// Same shape as DeleteSavedTask, for a saved scale.
        /// </summary>
        public static void DeleteSavedScale(string scaleName, ILogger logger)
        {
            var scaleNameBytes = Utf8.ConvertString(scaleName);
            DaqException.ThrowOnError(Native.DAQmxDeleteSavedScale(scaleNameBytes), logger);
        }

        /// <summary>
        /// Splits each AOPowerUpState into two parallel arrays, a double for State and an Int32 for
        /// ChannelType, because the native call takes arrays rather than the structure. It then
        /// copies the arrays back element by element after the call.
        /// </summary>
        public static void SetAnalogPowerUpStatesWithOutputType(string channelNames, AOPowerUpState[] value, ILogger logger)
        {
            var channelNamesBytes = Utf8.ConvertString(channelNames);
            // The length comes from value, so a null array throws here before any conversion or
            // native call. An empty array sends a count of 0.
            var len = value.Length;
            var power = new double[len];
            var types = new Int32[len];

            // Index i of power and of types both describe value[i]. The driver depends on this
            // pairing, so the two arrays must never be filled in different orders.
            for (var i = 0; i < len; i++)
            {
                power[i] = value[i].State;
                types[i] = (Int32)value[i].ChannelType;
            }

            var error = Native.DAQmxSetAnalogPowerUpStatesWithOutputType(channelNamesBytes, power, types, (UInt32)len);

            // The copy-back runs before the status check, so value reflects the arrays' contents
            // after the native call even when the status reports an error.
            for (var i = 0; i < len; i++)
            {
                value[i].State = power[i];
                value[i].ChannelType = types[i];
            }

            // Reported last, after value has been refreshed from the arrays.
            DaqException.ThrowOnError(error, logger);
        }

        /// <summary>
        /// Reads power-up states into the caller's own array. Its length sets the capacity offered
        /// to the driver, and its current contents are copied into the parallel arrays first, so
        /// those values are what the driver sees in any slot it leaves untouched.
        /// </summary>
        public static void GetAnalogPowerUpStatesWithOutputType(string channelNames, AOPowerUpState[] value, out UInt32 arraySizePtr, ILogger logger)
        {
            var channelNamesBytes = Utf8.ConvertString(channelNames);
            // No sizing loop here. The caller must supply an array big enough for the channels
            // named, because its Length is the only capacity sent.
            var len = value.Length;
            var power = new double[len];
            var types = new Int32[len];

            for (var i = 0; i < len; i++)
            {
                power[i] = value[i].State;
                types[i] = (Int32)value[i].ChannelType;
            }

            // arraySizePtr is passed by ref and carries the capacity of the arrays in. The driver
            // reports the size through it.
            arraySizePtr = (UInt32)len;
            var error = Native.DAQmxGetAnalogPowerUpStatesWithOutputType(channelNamesBytes, power, types, ref arraySizePtr);

            // Copies back over len, the caller's array length, rather than over the size reported
            // in arraySizePtr, so every element of value is rewritten from the arrays.
            for (var i = 0; i < len; i++)
            {
                value[i].State = power[i];
                value[i].ChannelType = types[i];
            }

            // As in the setter, the array contents are written back before the status is examined.
            DaqException.ThrowOnError(error, logger);
        }

        /// <summary>
        /// Passes a LogicFamily enum value straight through with the device name.
        /// </summary>
        public static void SetDigitalLogicFamilyPowerUpState(string deviceName, LogicFamily logicFamily, ILogger logger)
        {
            var deviceNameBytes = Utf8.ConvertString(deviceName);
            DaqException.ThrowOnError(Native.DAQmxSetDigitalLogicFamilyPowerUpState(deviceNameBytes, logicFamily), logger);
        }

        /// <summary>
        /// Returns the logic family as a raw Int32 rather than as LogicFamily. It starts at 0 so it
        /// can be passed by ref.
        /// </summary>
        public static void GetDigitalLogicFamilyPowerUpState(string deviceName, out Int32 logicFamily, ILogger logger)
        {
            var deviceNameBytes = Utf8.ConvertString(deviceName);
            logicFamily = 0;
            DaqException.ThrowOnError(Native.DAQmxGetDigitalLogicFamilyPowerUpState(deviceNameBytes, ref logicFamily), logger);
        }

        /// <summary>
        /// Adds a device found at the given address, returning the name the driver assigned through
        /// the string sizing loop. The address, requested name, reservation flag and timeout are
        /// resent unchanged on every pass.
        /// </summary>
        public static void AddNetworkDevice(string IPAddress, string deviceName, int attemptReservation, double timeout, out string deviceNameOut, ILogger logger)
        {
            var IPAddressBytes = Utf8.ConvertString(IPAddress);
            var deviceNameBytes = Utf8.ConvertString(deviceName);
            var buflen = 0;
            Int32 count;
            Utf8.Builder deviceNameOutBuilder;
            for (; ; )
            {
                // Each pass builds a new output buffer of buflen bytes, so the native call is made
                // again with the same inputs to fill it. The retry on the sized pass repeats the
                // whole native call, not just a read of its result.
                deviceNameOutBuilder = new Utf8.Builder(buflen);
                count = Native.DAQmxAddNetworkDevice(IPAddressBytes, deviceNameBytes, attemptReservation, timeout, deviceNameOutBuilder.Bytes, (UInt32)buflen);
                // Restarts from a zero-length query on either status, as the other string loops
                // do.
                if (count == -200234 || count == 200026)
                {
                    buflen = 0;
                    continue;
                }
                // Example: a returned count of 12 makes the next pass offer 12 bytes for the
                // assigned name.
                if (0 < count && 0 == buflen)
                {
                    buflen = count;
                    continue;
                }
                break;
            }
            // Assigned from the last buffer, ahead of the status check.
            deviceNameOut = deviceNameOutBuilder.ToString();
            DaqException.ThrowOnError(count, logger);
        }

        /// <summary>
        /// Removes the named device with one native call.
        /// </summary>
        public static void DeleteNetworkDevice(string deviceName, ILogger logger)
        {
            var deviceNameBytes = Utf8.ConvertString(deviceName);
            DaqException.ThrowOnError(Native.DAQmxDeleteNetworkDevice(deviceNameBytes), logger);
        }

        /// <summary>
        /// overrideReservation is an int flag passed straight through.
        /// </summary>
        public static void ReserveNetworkDevice(string deviceName, int overrideReservation, ILogger logger)
        {
            var deviceNameBytes = Utf8.ConvertString(deviceName);
            DaqException.ThrowOnError(Native.DAQmxReserveNetworkDevice(deviceNameBytes, overrideReservation), logger);
        }

        /// <summary>
        /// Counterpart of ReserveNetworkDevice. It takes no override flag.
        /// </summary>
        public static void UnreserveNetworkDevice(string deviceName, ILogger logger)
        {
            var deviceNameBytes = Utf8.ConvertString(deviceName);
            DaqException.ThrowOnError(Native.DAQmxUnreserveNetworkDevice(deviceNameBytes), logger);
        }

        /// <summary>
        /// Sends one string listing chassis, devices or ports, plus a timeout in whatever unit the
        /// driver expects. No result is read back.
        /// </summary>
        public static void AutoConfigureCDAQSyncConnections(string chassisDevicesPorts, double timeout, ILogger logger)
        {
            var chassisDevicesPortsBytes = Utf8.ConvertString(chassisDevicesPorts);
            DaqException.ThrowOnError(Native.DAQmxAutoConfigureCDAQSyncConnections(chassisDevicesPortsBytes, timeout), logger);
        }

        /// <summary>
        /// Takes no input and returns the port list through the string sizing loop. Every pass
        /// makes the same native call with only the buffer and its size.
        /// </summary>
        public static void GetAutoConfiguredCDAQSyncConnections(out string portList, ILogger logger)
        {
            var buflen = 0;
            Int32 count;
            Utf8.Builder portListBuilder;
            for (; ; )
            {
                portListBuilder = new Utf8.Builder(buflen);
                // Buffer and length are the only arguments, so buflen and the builder's capacity
                // must stay equal on every pass.
                count = Native.DAQmxGetAutoConfiguredCDAQSyncConnections(portListBuilder.Bytes, (UInt32)buflen);
                if (count == -200234 || count == 200026)
                {
                    buflen = 0;
                    continue;
                }
                if (0 < count && 0 == buflen)
                {
                    buflen = count;
                    continue;
                }
                break;
            }
            // Read before DaqException.ThrowOnError, so portList is set even on a failing status.
            portList = portListBuilder.ToString();
            DaqException.ThrowOnError(count, logger);
        }

        /// <summary>
        /// Returns the result as an int flag, zeroed first so it can be passed by ref.
        /// </summary>
        public static void AreConfiguredCDAQSyncPortsDisconnected(string chassisDevicesPorts, double timeout, out int disconnectedPortsExist, ILogger logger)
        {
            var chassisDevicesPortsBytes = Utf8.ConvertString(chassisDevicesPorts);
            disconnectedPortsExist = 0;
            DaqException.ThrowOnError(Native.DAQmxAreConfiguredCDAQSyncPortsDisconnected(chassisDevicesPortsBytes, timeout, ref disconnectedPortsExist), logger);
        }

        /// <summary>
        /// Same sizing loop as GetAutoConfiguredCDAQSyncConnections, read from the
        /// disconnected-ports entry point.
        /// </summary>
        public static void GetDisconnectedCDAQSyncPorts(out string portList, ILogger logger)
        {
            var buflen = 0;
            Int32 count;
            Utf8.Builder portListBuilder;
            for (; ; )
            {
                portListBuilder = new Utf8.Builder(buflen);
                count = Native.DAQmxGetDisconnectedCDAQSyncPorts(portListBuilder.Bytes, (UInt32)buflen);
                if (count == -200234 || count == 200026)
                {
                    buflen = 0;
                    continue;
                }
                // A positive value on the empty-buffer pass is the byte count to allocate on the
                // next pass.
                if (0 < count && 0 == buflen)
                {
                    buflen = count;
                    continue;
                }
                break;
            }
            portList = portListBuilder.ToString();
            DaqException.ThrowOnError(count, logger);
        }

        /// <summary>
        /// Sends the port list as one string.
        /// </summary>
        public static void AddCDAQSyncConnection(string portList, ILogger logger)
        {
            var portListBytes = Utf8.ConvertString(portList);
            DaqException.ThrowOnError(Native.DAQmxAddCDAQSyncConnection(portListBytes), logger);
        }

        /// <summary>
        /// Counterpart of AddCDAQSyncConnection, taking the same port list string.
        /// </summary>
        public static void RemoveCDAQSyncConnection(string portList, ILogger logger)
        {
            var portListBytes = Utf8.ConvertString(portList);
            DaqException.ThrowOnError(Native.DAQmxRemoveCDAQSyncConnection(portListBytes), logger);
        }

        /// <summary>
        /// Looks up the text for errorCode with the string sizing loop. The status given to
        /// DaqException.ThrowOnError comes from the lookup call itself, not from errorCode.
        /// </summary>
        public static void GetErrorString(Int32 errorCode, out string errorString, ILogger logger)
        {
            var buflen = 0;
            Int32 count;
            Utf8.Builder errorStringBuilder;
            for (; ; )
            {
                errorStringBuilder = new Utf8.Builder(buflen);
                // errorCode is resent unchanged on every pass. Only the buffer and its length vary
                // between passes.
                count = Native.DAQmxGetErrorString(errorCode, errorStringBuilder.Bytes, (UInt32)buflen);
                if (count == -200234 || count == 200026)
                {
                    buflen = 0;
                    continue;
                }
                // Example: a first result of 64 makes the second pass offer a 64-byte builder for
                // the message.
                if (0 < count && 0 == buflen)
                {
                    buflen = count;
                    continue;
                }
                break;
            }
            // Built from the final buffer before the lookup status is reported.
            errorString = errorStringBuilder.ToString();
            DaqException.ThrowOnError(count, logger);
        }

        /// <summary>
        /// Same loop as GetErrorString but with no error code argument. The native call is given
        /// only the buffer and its length.
        /// </summary>
        public static void GetExtendedErrorInfo(out string errorString, ILogger logger)
        {
            var buflen = 0;
            Int32 count;
            Utf8.Builder errorStringBuilder;
            for (; ; )
            {
                errorStringBuilder = new Utf8.Builder(buflen);
                // Each pass calls the native function again with a fresh buffer, so the text
                // returned comes from the final call.
                count = Native.DAQmxGetExtendedErrorInfo(errorStringBuilder.Bytes, (UInt32)buflen);
                if (count == -200234 || count == 200026)
                {
                    buflen = 0;
                    continue;
                }
                if (0 < count && 0 == buflen)
                {
                    buflen = count;
                    continue;
                }
                break;
            }
            errorString = errorStringBuilder.ToString();
            DaqException.ThrowOnError(count, logger);
        }

        /// <summary>
        /// Returns the support flag as an Int32 that starts at 0.
        /// </summary>
        public static void GetSelfCalSupported(string deviceName, out Int32 data, ILogger logger)
        {
            var deviceNameBytes = Utf8.ConvertString(deviceName);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetSelfCalSupported(deviceNameBytes, ref data), logger);
        }

        /// <summary>
        /// Returns a double initialised to 0. The literal 0 converts implicitly to double, so no
        /// cast is needed.
        /// </summary>
        public static void GetSelfCalLastTemp(string deviceName, out Double data, ILogger logger)
        {
            var deviceNameBytes = Utf8.ConvertString(deviceName);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetSelfCalLastTemp(deviceNameBytes, ref data), logger);
        }

        /// <summary>
        /// UInt32 getter. A zero result cannot be told apart from a driver that wrote nothing.
        /// </summary>
        public static void GetExtCalRecommendedInterval(string deviceName, out UInt32 data, ILogger logger)
        {
            var deviceNameBytes = Utf8.ConvertString(deviceName);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetExtCalRecommendedInterval(deviceNameBytes, ref data), logger);
        }

        /// <summary>
        /// External-calibration counterpart of GetSelfCalLastTemp, with the same zero-initialised
        /// double.
        /// </summary>
        public static void GetExtCalLastTemp(string deviceName, out Double data, ILogger logger)
        {
            var deviceNameBytes = Utf8.ConvertString(deviceName);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetExtCalLastTemp(deviceNameBytes, ref data), logger);
        }

        /// <summary>
        /// Reads the user-defined calibration text with the string sizing loop.
        /// GetCalUserDefinedInfoMaxSize reads a separate limit and is not used here to size the
        /// buffer.
        /// </summary>
        public static void GetCalUserDefinedInfo(string deviceName, out string data, ILogger logger)
        {
            var deviceNameBytes = Utf8.ConvertString(deviceName);
            var buflen = 0;
            Int32 count;
            Utf8.Builder dataBuilder;
            for (; ; )
            {
                dataBuilder = new Utf8.Builder(buflen);
                // The device bytes are converted once and reused on each pass.
                count = Native.DAQmxGetCalUserDefinedInfo(deviceNameBytes, dataBuilder.Bytes, (UInt32)buflen);
                if (count == -200234 || count == 200026)
                {
                    buflen = 0;
                    continue;
                }
                if (0 < count && 0 == buflen)
                {
                    buflen = count;
                    continue;
                }
                break;
            }
            // Assigned from the last builder before the status is checked.
            data = dataBuilder.ToString();
            DaqException.ThrowOnError(count, logger);
        }

        /// <summary>
        /// Writes the text in one call. This method does not compare it with
        /// GetCalUserDefinedInfoMaxSize.
        /// </summary>
        public static void SetCalUserDefinedInfo(string deviceName, string data, ILogger logger)
        {
            var deviceNameBytes = Utf8.ConvertString(deviceName);
            var dataBytes = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetCalUserDefinedInfo(deviceNameBytes, dataBytes), logger);
        }

        /// <summary>
        /// Returns the limit as a UInt32 that starts at 0.
        /// </summary>
        public static void GetCalUserDefinedInfoMaxSize(string deviceName, out UInt32 data, ILogger logger)
        {
            var deviceNameBytes = Utf8.ConvertString(deviceName);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCalUserDefinedInfoMaxSize(deviceNameBytes, ref data), logger);
        }

        /// <summary>
        /// Reads the device temperature into a double that starts at 0.
        /// </summary>
        public static void GetCalDevTemp(string deviceName, out Double data, ILogger logger)
        {
            var deviceNameBytes = Utf8.ConvertString(deviceName);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCalDevTemp(deviceNameBytes, ref data), logger);
        }

        /// <summary>
        /// UInt32 getter for the connection count, paired with SetCalAccConnectionCount.
        /// </summary>
        public static void GetCalAccConnectionCount(string deviceName, out UInt32 data, ILogger logger)
        {
            var deviceNameBytes = Utf8.ConvertString(deviceName);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCalAccConnectionCount(deviceNameBytes, ref data), logger);
        }

        /// <summary>
        /// Passes the new count through unchanged, with no range check on this side.
        /// </summary>
        public static void SetCalAccConnectionCount(string deviceName, UInt32 data, ILogger logger)
        {
            var deviceNameBytes = Utf8.ConvertString(deviceName);
            DaqException.ThrowOnError(Native.DAQmxSetCalAccConnectionCount(deviceNameBytes, data), logger);
        }

        /// <summary>
        /// Reads the recommended limit only. Nothing here compares it with the current count.
        /// </summary>
        public static void GetCalRecommendedAccConnectionCountLimit(string deviceName, out UInt32 data, ILogger logger)
        {
            var deviceNameBytes = Utf8.ConvertString(deviceName);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCalRecommendedAccConnectionCountLimit(deviceNameBytes, ref data), logger);
        }

        /// <summary>
        /// Returns the flag as an Int32, not a bool.
        /// </summary>
        public static void GetDevIsSimulated(string device, out Int32 data, ILogger logger)
        {
            var deviceBytes = Utf8.ConvertString(device);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetDevIsSimulated(deviceBytes, ref data), logger);
        }

        /// <summary>
        /// data = 0 compiles because the literal 0 converts implicitly to any enum type, including
        /// ProductCategory, even when no member has that value.
        /// </summary>
        public static void GetDevProductCategory(string device, out ProductCategory data, ILogger logger)
        {
            var deviceBytes = Utf8.ConvertString(device);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetDevProductCategory(deviceBytes, ref data), logger);
        }

        /// <summary>
        /// Reads the product type text with the string sizing loop. On the first pass a zero-byte
        /// builder is passed and the driver's positive count sizes the second.
        /// </summary>
        public static void GetDevProductType(string device, out string data, ILogger logger)
        {
            var deviceBytes = Utf8.ConvertString(device);
            var buflen = 0;
            Int32 count;
            Utf8.Builder dataBuilder;
            for (; ; )
            {
                dataBuilder = new Utf8.Builder(buflen);
                // The same device bytes are sent on every pass. Only the buffer grows, from zero
                // to the reported count.
                count = Native.DAQmxGetDevProductType(deviceBytes, dataBuilder.Bytes, (UInt32)buflen);
                if (count == -200234 || count == 200026)
                {
                    buflen = 0;
                    continue;
                }
                // Example: a first result of 7 sets buflen to 7, and the second pass passes a
                // 7-byte builder.
                if (0 < count && 0 == buflen)
                {
                    buflen = count;
                    continue;
                }
                break;
            }
            // data is set from the final builder ahead of the status check.
            data = dataBuilder.ToString();
            DaqException.ThrowOnError(count, logger);
        }

        /// <summary>
        /// UInt32 getter that starts at zero.
        /// </summary>
        public static void GetDevProductNum(string device, out UInt32 data, ILogger logger)
        {
            var deviceBytes = Utf8.ConvertString(device);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetDevProductNum(deviceBytes, ref data), logger);
        }

        /// <summary>
        /// Same shape as GetDevProductNum, for the serial number.
        /// </summary>
        public static void GetDevSerialNum(string device, out UInt32 data, ILogger logger)
        {
            var deviceBytes = Utf8.ConvertString(device);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetDevSerialNum(deviceBytes, ref data), logger);
        }

        /// <summary>
        /// Returns the accessory product types as one string through the sizing loop. Splitting it
        /// into entries is left to the caller.
        /// </summary>
        public static void GetDevAccessoryProductTypes(string device, out string data, ILogger logger)
        {
            var deviceBytes = Utf8.ConvertString(device);
            var buflen = 0;
            Int32 count;
            Utf8.Builder dataBuilder;
            for (; ; )
            {
                dataBuilder = new Utf8.Builder(buflen);
                // Only the buffer and its size change between passes.
                count = Native.DAQmxGetDevAccessoryProductTypes(deviceBytes, dataBuilder.Bytes, (UInt32)buflen);
                if (count == -200234 || count == 200026)
                {
                    buflen = 0;
                    continue;
                }
                if (0 < count && 0 == buflen)
                {
                    buflen = count;
                    continue;
                }
                break;
            }
            data = dataBuilder.ToString();
            DaqException.ThrowOnError(count, logger);
        }

        /// <summary>
        /// Array counterpart of the accessory string: fills a UInt32[] sized from the first call's
        /// result.
        /// </summary>
        public static void GetDevAccessoryProductNums(string device, out UInt32[] data, ILogger logger)
        {
            var deviceBytes = Utf8.ConvertString(device);
            var buflen = 0;
            Int32 count;
            for (; ; )
            {
                data = new UInt32[buflen];
                count = Native.DAQmxGetDevAccessoryProductNums(deviceBytes, data, (UInt32)buflen);
                // Returns to the empty-buffer query on this status, with the assertion beneath
                // reporting if it came after a sized pass.
                if (count == -200234)
                {
                    Trace.Assert(buflen == 0, "This entry point is not properly following the C APIs contract");
                    buflen = 0;
                    continue;
                }
                if (0 < count && 0 == buflen)
                {
                    // A device reporting 2 accessories here leads to a UInt32[2] on the next pass.
                    buflen = count;
                    continue;
                }
                break;
            }
            DaqException.ThrowOnError(count, logger);
        }

        /// <summary>
        /// Same array sizing loop as GetDevAccessoryProductNums, filled from the serial-number
        /// entry point.
        /// </summary>
        public static void GetDevAccessorySerialNums(string device, out UInt32[] data, ILogger logger)
        {
            var deviceBytes = Utf8.ConvertString(device);
            var buflen = 0;
            Int32 count;
            for (; ; )
            {
                data = new UInt32[buflen];
                count = Native.DAQmxGetDevAccessorySerialNums(deviceBytes, data, (UInt32)buflen);
                if (count == -200234)
                {
                    Trace.Assert(buflen == 0, "This entry point is not properly following the C APIs contract");
                    buflen = 0;
                    continue;
                }
                // Resizing happens only while buflen is zero, so there are at most two calls per
                // loop unless the restart status comes back.
                if (0 < count && 0 == buflen)
                {
                    buflen = count;
                    continue;
                }
                break;
            }
            DaqException.ThrowOnError(count, logger);
        }

        /// <summary>
        /// UInt32 getter whose value starts at 0.
        /// </summary>
        public static void GetCarrierSerialNum(string device, out UInt32 data, ILogger logger)
        {
            var deviceBytes = Utf8.ConvertString(device);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCarrierSerialNum(deviceBytes, ref data), logger);
        }

        /// <summary>
        /// Returns a device name through the string sizing loop.
        /// </summary>
        public static void GetFieldDAQDevName(string device, out string data, ILogger logger)
        {
            var deviceBytes = Utf8.ConvertString(device);
            var buflen = 0;
            Int32 count;
            Utf8.Builder dataBuilder;
            for (; ; )
            {
                dataBuilder = new Utf8.Builder(buflen);
                // Device bytes are reused on each pass.
                count = Native.DAQmxGetFieldDAQDevName(deviceBytes, dataBuilder.Bytes, (UInt32)buflen);
                if (count == -200234 || count == 200026)
                {
                    buflen = 0;
                    continue;
                }
                if (0 < count && 0 == buflen)
                {
                    buflen = count;
                    continue;
                }
                break;
            }
            data = dataBuilder.ToString();
            DaqException.ThrowOnError(count, logger);
        }

        /// <summary>
        /// Returns the bank device names as one string built by the sizing loop.
        /// </summary>
        public static void GetFieldDAQBankDevNames(string device, out string data, ILogger logger)
        {
            var deviceBytes = Utf8.ConvertString(device);
            var buflen = 0;
            Int32 count;
            Utf8.Builder dataBuilder;
            for (; ; )
            {
                dataBuilder = new Utf8.Builder(buflen);
                // A sized pass that returns a positive status ends the loop, since buflen is no
                // longer zero.
                count = Native.DAQmxGetFieldDAQBankDevNames(deviceBytes, dataBuilder.Bytes, (UInt32)buflen);
                if (count == -200234 || count == 200026)
                {
                    buflen = 0;
                    continue;
                }
                if (0 < count && 0 == buflen)
                {
                    buflen = count;
                    continue;
                }
                break;
            }
            data = dataBuilder.ToString();
            DaqException.ThrowOnError(count, logger);
        }

        /// <summary>
        /// Returns the module device names for a chassis as one string from the sizing loop.
        /// </summary>
        public static void GetDevChassisModuleDevNames(string device, out string data, ILogger logger)
        {
            var deviceBytes = Utf8.ConvertString(device);
            var buflen = 0;
            Int32 count;
            Utf8.Builder dataBuilder;
            for (; ; )
            {
                dataBuilder = new Utf8.Builder(buflen);
                count = Native.DAQmxGetDevChassisModuleDevNames(deviceBytes, dataBuilder.Bytes, (UInt32)buflen);
                if (count == -200234 || count == 200026)
                {
                    buflen = 0;
                    continue;
                }
                // The first positive result sets the builder size for the next pass.
                if (0 < count && 0 == buflen)
                {
                    buflen = count;
                    continue;
                }
                break;
            }
            data = dataBuilder.ToString();
            DaqException.ThrowOnError(count, logger);
        }

        /// <summary>
        /// Int32 flag getter, zeroed first for the ref argument.
        /// </summary>
        public static void GetDevAnlgTrigSupported(string device, out Int32 data, ILogger logger)
        {
            var deviceBytes = Utf8.ConvertString(device);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetDevAnlgTrigSupported(deviceBytes, ref data), logger);
        }

        /// <summary>
        /// Same shape as GetDevAnlgTrigSupported, read from the digital-trigger entry point.
        /// </summary>
        public static void GetDevDigTrigSupported(string device, out Int32 data, ILogger logger)
        {
            var deviceBytes = Utf8.ConvertString(device);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetDevDigTrigSupported(deviceBytes, ref data), logger);
        }

        /// <summary>
        /// Same shape as GetDevAnlgTrigSupported, read from the time-trigger entry point.
        /// </summary>
        public static void GetDevTimeTrigSupported(string device, out Int32 data, ILogger logger)
        {
            var deviceBytes = Utf8.ConvertString(device);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetDevTimeTrigSupported(deviceBytes, ref data), logger);
        }

        /// <summary>
        /// Returns the analog input physical channel names as one string through the sizing loop.
        /// </summary>
        public static void GetDevAIPhysicalChans(string device, out string data, ILogger logger)
        {
            var deviceBytes = Utf8.ConvertString(device);
            var buflen = 0;
            Int32 count;
            Utf8.Builder dataBuilder;
            for (; ; )
            {
                dataBuilder = new Utf8.Builder(buflen);
                // The native call receives the current builder's bytes with buflen as its
                // capacity.
                count = Native.DAQmxGetDevAIPhysicalChans(deviceBytes, dataBuilder.Bytes, (UInt32)buflen);
                if (count == -200234 || count == 200026)
                {
                    buflen = 0;
                    continue;
                }
                if (0 < count && 0 == buflen)
                {
                    buflen = count;
                    continue;
                }
                break;
            }
            // Assigned before DaqException.ThrowOnError runs.
            data = dataBuilder.ToString();
            DaqException.ThrowOnError(count, logger);
        }

        /// <summary>
        /// Fills an AIMeasurementType[] with the array sizing loop. The count returned by the first
        /// call is taken as a number of enum elements, not bytes.
        /// </summary>
        public static void GetDevAISupportedMeasTypes(string device, out AIMeasurementType[] data, ILogger logger)
        {
            var deviceBytes = Utf8.ConvertString(device);
            var buflen = 0;
            Int32 count;
            for (; ; )
            {
                data = new AIMeasurementType[buflen];
                count = Native.DAQmxGetDevAISupportedMeasTypes(deviceBytes, data, (UInt32)buflen);
                // Sends the loop back to a zero-length query. The assertion beneath fires only if
                // this status follows a sized pass.
                if (count == -200234)
                {
                    Trace.Assert(buflen == 0, "This entry point is not properly following the C APIs contract");
                    buflen = 0;
                    continue;
                }
                if (0 < count && 0 == buflen)
                {
                    // Example: a first result of 6 makes the second pass allocate
                    // AIMeasurementType[6].
                    buflen = count;
                    continue;
                }
                break;
            }
            DaqException.ThrowOnError(count, logger);
        }

        /// <summary>
        /// Double getter that starts at 0.
        /// </summary>
        public static void GetDevAIMaxSingleChanRate(string device, out Double data, ILogger logger)
        {
            var deviceBytes = Utf8.ConvertString(device);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetDevAIMaxSingleChanRate(deviceBytes, ref data), logger);
        }

        /// <summary>
        /// Same shape as GetDevAIMaxSingleChanRate, read from the multi-channel entry point.
        /// </summary>
        public static void GetDevAIMaxMultiChanRate(string device, out Double data, ILogger logger)
        {
            var deviceBytes = Utf8.ConvertString(device);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetDevAIMaxMultiChanRate(deviceBytes, ref data), logger);
        }

        /// <summary>
        /// Double getter for the minimum rate, zeroed first.
        /// </summary>
        public static void GetDevAIMinRate(string device, out Double data, ILogger logger)
        {
            var deviceBytes = Utf8.ConvertString(device);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetDevAIMinRate(deviceBytes, ref data), logger);
        }

        /// <summary>
        /// Int32 flag getter whose value starts at zero.
        /// </summary>
        public static void GetDevAISimultaneousSamplingSupported(string device, out Int32 data, ILogger logger)
        {
            var deviceBytes = Utf8.ConvertString(device);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetDevAISimultaneousSamplingSupported(deviceBytes, ref data), logger);
        }

        /// <summary>
        /// UInt32 getter for the timing engine count.
        /// </summary>
        public static void GetDevAINumSampTimingEngines(string device, out UInt32 data, ILogger logger)
        {
            var deviceBytes = Utf8.ConvertString(device);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetDevAINumSampTimingEngines(deviceBytes, ref data), logger);
        }

        /// <summary>
        /// Fills an AcquisitionType[] through the array sizing loop.
        /// </summary>
        public static void GetDevAISampModes(string device, out AcquisitionType[] data, ILogger logger)
        {
            var deviceBytes = Utf8.ConvertString(device);
            var buflen = 0;
            Int32 count;
            for (; ; )
            {
                data = new AcquisitionType[buflen];
                count = Native.DAQmxGetDevAISampModes(deviceBytes, data, (UInt32)buflen);
                // Returns to a zero-length query when this status comes back.
                if (count == -200234)
                {
                    Trace.Assert(buflen == 0, "This entry point is not properly following the C APIs contract");
                    buflen = 0;
                    continue;
                }
                if (0 < count && 0 == buflen)
                {
                    // The first positive result becomes the element count of the next array.
                    buflen = count;
                    continue;
                }
                break;
            }
            DaqException.ThrowOnError(count, logger);
        }

        /// <summary>
        /// UInt32 getter starting at 0.
        /// </summary>
        public static void GetDevAINumSyncPulseSrcs(string device, out UInt32 data, ILogger logger)
        {
            var deviceBytes = Utf8.ConvertString(device);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetDevAINumSyncPulseSrcs(deviceBytes, ref data), logger);
        }

        /// <summary>
        /// Returns trigger usage as a raw Int32 whose bits or codes are defined by the driver, not
        /// here.
        /// </summary>
        public static void GetDevAITrigUsage(string device, out Int32 data, ILogger logger)
        {
            var deviceBytes = Utf8.ConvertString(device);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetDevAITrigUsage(deviceBytes, ref data), logger);
        }

        /// <summary>
        /// Fills a Double[] of voltage ranges with the array sizing loop.
        /// </summary>
        public static void GetDevAIVoltageRngs(string device, out Double[] data, ILogger logger)
        {
            var deviceBytes = Utf8.ConvertString(device);
            var buflen = 0;
            Int32 count;
            for (; ; )
            {
                // Reallocated on each pass, so the caller gets the array from the final call.
                data = new Double[buflen];
                count = Native.DAQmxGetDevAIVoltageRngs(deviceBytes, data, (UInt32)buflen);
                if (count == -200234)
                {
                    Trace.Assert(buflen == 0, "This entry point is not properly following the C APIs contract");
                    buflen = 0;
                    continue;
                }
                if (0 < count && 0 == buflen)
                {
                    // Example: a first result of 10 gives Double[10] on the next pass.
                    buflen = count;
                    continue;
                }
                break;
            }
            DaqException.ThrowOnError(count, logger);
        }

        /// <summary>
        /// Same array sizing loop, filled with discrete excitation values.
        /// </summary>
        public static void GetDevAIVoltageIntExcitDiscreteVals(string device, out Double[] data, ILogger logger)
        {
            var deviceBytes = Utf8.ConvertString(device);
            var buflen = 0;
            Int32 count;
            for (; ; )
            {
                data = new Double[buflen];
                count = Native.DAQmxGetDevAIVoltageIntExcitDiscreteVals(deviceBytes, data, (UInt32)buflen);
                // The zero-length first array lets the driver report a size without writing
                // elements.
                if (count == -200234)
                {
                    Trace.Assert(buflen == 0, "This entry point is not properly following the C APIs contract");
                    buflen = 0;
                    continue;
                }
                if (0 < count && 0 == buflen)
                {
                    buflen = count;
                    continue;
                }
                break;
            }
            DaqException.ThrowOnError(count, logger);
        }

        /// <summary>
        /// Same Double[] sizing loop, read from the excitation range entry point.
        /// </summary>
        public static void GetDevAIVoltageIntExcitRangeVals(string device, out Double[] data, ILogger logger)
        {
            var deviceBytes = Utf8.ConvertString(device);
            var buflen = 0;
            Int32 count;
            for (; ; )
            {
                data = new Double[buflen];
                count = Native.DAQmxGetDevAIVoltageIntExcitRangeVals(deviceBytes, data, (UInt32)buflen);
                if (count == -200234)
                {
                    Trace.Assert(buflen == 0, "This entry point is not properly following the C APIs contract");
                    buflen = 0;
                    continue;
                }
                // Only a positive result from the empty-buffer pass is used as a size.
                if (0 < count && 0 == buflen)
                {
                    buflen = count;
                    continue;
                }
                break;
            }
            DaqException.ThrowOnError(count, logger);
        }

        /// <summary>
        /// Fills a Double[] of charge ranges with the array sizing loop.
        /// </summary>
        public static void GetDevAIChargeRngs(string device, out Double[] data, ILogger logger)
        {
            var deviceBytes = Utf8.ConvertString(device);
            var buflen = 0;
            Int32 count;
            for (; ; )
            {
                data = new Double[buflen];
                count = Native.DAQmxGetDevAIChargeRngs(deviceBytes, data, (UInt32)buflen);
                // Restarts the size query on this status.
                if (count == -200234)
                {
                    Trace.Assert(buflen == 0, "This entry point is not properly following the C APIs contract");
                    buflen = 0;
                    continue;
                }
                if (0 < count && 0 == buflen)
                {
                    buflen = count;
                    continue;
                }
                break;
            }
            DaqException.ThrowOnError(count, logger);
        }

        /// <summary>
        /// Fills a Double[] of current ranges with the array sizing loop.
        /// </summary>
        public static void GetDevAICurrentRngs(string device, out Double[] data, ILogger logger)
        {
            var deviceBytes = Utf8.ConvertString(device);
            var buflen = 0;
            Int32 count;
            for (; ; )
            {
                data = new Double[buflen];
                count = Native.DAQmxGetDevAICurrentRngs(deviceBytes, data, (UInt32)buflen);
                if (count == -200234)
                {
                    Trace.Assert(buflen == 0, "This entry point is not properly following the C APIs contract");
                    buflen = 0;
                    continue;
                }
                // A zero result here leaves data as the empty array and ends the loop.
                if (0 < count && 0 == buflen)
                {
                    buflen = count;
                    continue;
                }
                break;
            }
            DaqException.ThrowOnError(count, logger);
        }

        /// <summary>
        /// Same Double[] loop, filled with discrete current excitation values.
        /// </summary>
        public static void GetDevAICurrentIntExcitDiscreteVals(string device, out Double[] data, ILogger logger)
        {
            var deviceBytes = Utf8.ConvertString(device);
            var buflen = 0;
            Int32 count;
            for (; ; )
            {
                data = new Double[buflen];
                count = Native.DAQmxGetDevAICurrentIntExcitDiscreteVals(deviceBytes, data, (UInt32)buflen);
                if (count == -200234)
                {
                    Trace.Assert(buflen == 0, "This entry point is not properly following the C APIs contract");
                    buflen = 0;
                    continue;
                }
                // The positive count from the query pass sizes the next array.
                if (0 < count && 0 == buflen)
                {
                    buflen = count;
                    continue;
                }
                break;
            }
            DaqException.ThrowOnError(count, logger);
        }

        /// <summary>
        /// Fills a Double[] of bridge ranges with the array sizing loop.
        /// </summary>
        public static void GetDevAIBridgeRngs(string device, out Double[] data, ILogger logger)
        {
            var deviceBytes = Utf8.ConvertString(device);
            var buflen = 0;
            Int32 count;
            for (; ; )
            {
                data = new Double[buflen];
                count = Native.DAQmxGetDevAIBridgeRngs(deviceBytes, data, (UInt32)buflen);
                // Resets to a zero-length query, with the assertion reporting a restart after a
                // sized pass.
                if (count == -200234)
                {
                    Trace.Assert(buflen == 0, "This entry point is not properly following the C APIs contract");
                    buflen = 0;
                    continue;
                }
                if (0 < count && 0 == buflen)
                {
                    buflen = count;
                    continue;
                }
                break;
            }
            DaqException.ThrowOnError(count, logger);
        }

        /// <summary>
        /// Same Double[] loop, filled with resistance ranges.
        /// </summary>
        public static void GetDevAIResistanceRngs(string device, out Double[] data, ILogger logger)
        {
            var deviceBytes = Utf8.ConvertString(device);
            var buflen = 0;
            Int32 count;
            for (; ; )
            {
                data = new Double[buflen];
                count = Native.DAQmxGetDevAIResistanceRngs(deviceBytes, data, (UInt32)buflen);
                if (count == -200234)
                {
                    Trace.Assert(buflen == 0, "This entry point is not properly following the C APIs contract");
                    buflen = 0;
                    continue;
                }
                // A negative status on the first pass skips this branch and ends the loop.
                if (0 < count && 0 == buflen)
                {
                    buflen = count;
                    continue;
                }
                break;
            }
            DaqException.ThrowOnError(count, logger);
        }

        /// <summary>
        /// Same Double[] loop, filled with frequency ranges.
        /// </summary>
        public static void GetDevAIFreqRngs(string device, out Double[] data, ILogger logger)
        {
            var deviceBytes = Utf8.ConvertString(device);
            var buflen = 0;
            Int32 count;
            for (; ; )
            {
                data = new Double[buflen];
                count = Native.DAQmxGetDevAIFreqRngs(deviceBytes, data, (UInt32)buflen);
                // Goes back to the empty-buffer query on this status.
                if (count == -200234)
                {
                    Trace.Assert(buflen == 0, "This entry point is not properly following the C APIs contract");
                    buflen = 0;
                    continue;
                }
                if (0 < count && 0 == buflen)
                {
                    buflen = count;
                    continue;
                }
                break;
            }
            DaqException.ThrowOnError(count, logger);
        }

        /// <summary>
        /// Fills a Double[] of gains with the array sizing loop.
        /// </summary>
        public static void GetDevAIGains(string device, out Double[] data, ILogger logger)
        {
            var deviceBytes = Utf8.ConvertString(device);
            var buflen = 0;
            Int32 count;
            for (; ; )
            {
                data = new Double[buflen];
                count = Native.DAQmxGetDevAIGains(deviceBytes, data, (UInt32)buflen);
                if (count == -200234)
                {
                    Trace.Assert(buflen == 0, "This entry point is not properly following the C APIs contract");
                    buflen = 0;
                    continue;
                }
                // Example: 4 returned on the first pass gives Double[4] next.
                if (0 < count && 0 == buflen)
                {
                    buflen = count;
                    continue;
                }
                break;
            }
            DaqException.ThrowOnError(count, logger);
        }

        /// <summary>
        /// Returns couplings as a single Int32 rather than an array, so any set of values is packed
        /// into one integer by the driver.
        /// </summary>
        public static void GetDevAICouplings(string device, out Int32 data, ILogger logger)
        {
            var deviceBytes = Utf8.ConvertString(device);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetDevAICouplings(deviceBytes, ref data), logger);
        }

        /// <summary>
        /// Same Double[] loop, filled with discrete cutoff frequencies.
        /// </summary>
        public static void GetDevAILowpassCutoffFreqDiscreteVals(string device, out Double[] data, ILogger logger)
        {
            var deviceBytes = Utf8.ConvertString(device);
            var buflen = 0;
            Int32 count;
            for (; ; )
            {
                data = new Double[buflen];
                count = Native.DAQmxGetDevAILowpassCutoffFreqDiscreteVals(deviceBytes, data, (UInt32)buflen);
                if (count == -200234)
                {
                    Trace.Assert(buflen == 0, "This entry point is not properly following the C APIs contract");
                    buflen = 0;
                    continue;
                }
                // A positive result only counts as a size while buflen is still zero.
                if (0 < count && 0 == buflen)
                {
                    buflen = count;
                    continue;
                }
                break;
            }
            DaqException.ThrowOnError(count, logger);
        }

        /// <summary>
        /// Same Double[] loop, filled with cutoff range values.
        /// </summary>
        public static void GetDevAILowpassCutoffFreqRangeVals(string device, out Double[] data, ILogger logger)
        {
            var deviceBytes = Utf8.ConvertString(device);
            var buflen = 0;
            Int32 count;
            for (; ; )
            {
                data = new Double[buflen];
                count = Native.DAQmxGetDevAILowpassCutoffFreqRangeVals(deviceBytes, data, (UInt32)buflen);
                // Returns to the empty-buffer query on this status.
                if (count == -200234)
                {
                    Trace.Assert(buflen == 0, "This entry point is not properly following the C APIs contract");
                    buflen = 0;
                    continue;
                }
                if (0 < count && 0 == buflen)
                {
                    buflen = count;
                    continue;
                }
                break;
            }
            DaqException.ThrowOnError(count, logger);
        }

        /// <summary>
        /// Fills a FilterType2[] using the array sizing loop. The method name lacks the Dev infix
        /// used by its neighbours, but the loop is the same.
        /// </summary>
        public static void GetAIDigFltrTypes(string device, out FilterType2[] data, ILogger logger)
        {
            var deviceBytes = Utf8.ConvertString(device);
            var buflen = 0;
            Int32 count;
            for (; ; )
            {
                data = new FilterType2[buflen];
                count = Native.DAQmxGetAIDigFltrTypes(deviceBytes, data, (UInt32)buflen);
                // Restarts the size query on this status.
                if (count == -200234)
                {
                    Trace.Assert(buflen == 0, "This entry point is not properly following the C APIs contract");
                    buflen = 0;
                    continue;
                }
                if (0 < count && 0 == buflen)
                {
                    // The returned count becomes the number of FilterType2 elements allocated.
                    buflen = count;
                    continue;
                }
                break;
            }
            DaqException.ThrowOnError(count, logger);
        }

        /// <summary>
        /// Same Double[] loop, filled with digital-filter cutoff discrete values.
        /// </summary>
        public static void GetDevAIDigFltrLowpassCutoffFreqDiscreteVals(string device, out Double[] data, ILogger logger)
        {
            var deviceBytes = Utf8.ConvertString(device);
            var buflen = 0;
            Int32 count;
            for (; ; )
            {
                data = new Double[buflen];
                count = Native.DAQmxGetDevAIDigFltrLowpassCutoffFreqDiscreteVals(deviceBytes, data, (UInt32)buflen);
                if (count == -200234)
                {
                    Trace.Assert(buflen == 0, "This entry point is not properly following the C APIs contract");
                    buflen = 0;
                    continue;
                }
                // Positive on the empty pass means resize, and positive on the sized pass means
                // stop.
                if (0 < count && 0 == buflen)
                {
                    buflen = count;
                    continue;
                }
                break;
            }
            DaqException.ThrowOnError(count, logger);
        }

        /// <summary>
        /// Same Double[] loop, filled with digital-filter cutoff range values.
        /// </summary>
        public static void GetDevAIDigFltrLowpassCutoffFreqRangeVals(string device, out Double[] data, ILogger logger)
        {
            var deviceBytes = Utf8.ConvertString(device);
            var buflen = 0;
            Int32 count;
            for (; ; )
            {
                data = new Double[buflen];
                count = Native.DAQmxGetDevAIDigFltrLowpassCutoffFreqRangeVals(deviceBytes, data, (UInt32)buflen);
                // Goes back to the zero-length query on this status.
                if (count == -200234)
                {
                    Trace.Assert(buflen == 0, "This entry point is not properly following the C APIs contract");
                    buflen = 0;
                    continue;
                }
                if (0 < count && 0 == buflen)
                {
                    buflen = count;
                    continue;
                }
                break;
            }
            DaqException.ThrowOnError(count, logger);
        }

        /// <summary>
        /// Returns the analog output channel names as one string through the sizing loop.
        /// </summary>
        public static void GetDevAOPhysicalChans(string device, out string data, ILogger logger)
        {
            var deviceBytes = Utf8.ConvertString(device);
            var buflen = 0;
            Int32 count;
            Utf8.Builder dataBuilder;
            for (; ; )
            {
                dataBuilder = new Utf8.Builder(buflen);
                // The device bytes, the builder and buflen are all that the native call receives.
                count = Native.DAQmxGetDevAOPhysicalChans(deviceBytes, dataBuilder.Bytes, (UInt32)buflen);
                if (count == -200234 || count == 200026)
                {
                    buflen = 0;
                    continue;
                }
                if (0 < count && 0 == buflen)
                {
                    buflen = count;
                    continue;
                }
                break;
            }
            // Assigned from the last builder before the status check.
            data = dataBuilder.ToString();
            DaqException.ThrowOnError(count, logger);
        }

        /// <summary>
        /// Fills an AOOutputChannelType[] through the array sizing loop.
        /// </summary>
        public static void GetDevAOSupportedOutputTypes(string device, out AOOutputChannelType[] data, ILogger logger)
        {
            var deviceBytes = Utf8.ConvertString(device);
            var buflen = 0;
            Int32 count;
            for (; ; )
            {
                data = new AOOutputChannelType[buflen];
                count = Native.DAQmxGetDevAOSupportedOutputTypes(deviceBytes, data, (UInt32)buflen);
                // Restarts from a zero-length array on this status.
                if (count == -200234)
                {
                    Trace.Assert(buflen == 0, "This entry point is not properly following the C APIs contract");
                    buflen = 0;
                    continue;
                }
                if (0 < count && 0 == buflen)
                {
                    // Example: 3 supported types reported on the first pass give
                    // AOOutputChannelType[3].
                    buflen = count;
                    continue;
                }
                break;
            }
            DaqException.ThrowOnError(count, logger);
        }

        /// <summary>
        /// Double getter that starts at 0.
        /// </summary>
        public static void GetDevAOMaxRate(string device, out Double data, ILogger logger)
        {
            var deviceBytes = Utf8.ConvertString(device);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetDevAOMaxRate(deviceBytes, ref data), logger);
        }

        /// <summary>
        /// Same shape as GetDevAOMaxRate, read from the minimum-rate entry point.
        /// </summary>
        public static void GetDevAOMinRate(string device, out Double data, ILogger logger)
        {
            var deviceBytes = Utf8.ConvertString(device);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetDevAOMinRate(deviceBytes, ref data), logger);
        }

        /// <summary>
        /// Int32 flag getter.
        /// </summary>
        public static void GetDevAOSampClkSupported(string device, out Int32 data, ILogger logger)
        {
            var deviceBytes = Utf8.ConvertString(device);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetDevAOSampClkSupported(deviceBytes, ref data), logger);
        }

        /// <summary>
        /// UInt32 getter for the output timing engine count.
        /// </summary>
        public static void GetDevAONumSampTimingEngines(string device, out UInt32 data, ILogger logger)
        {
            var deviceBytes = Utf8.ConvertString(device);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetDevAONumSampTimingEngines(deviceBytes, ref data), logger);
        }

        /// <summary>
        /// Fills an AcquisitionType[] for analog output with the array sizing loop.
        /// </summary>
        public static void GetDevAOSampModes(string device, out AcquisitionType[] data, ILogger logger)
        {
            var deviceBytes = Utf8.ConvertString(device);
            var buflen = 0;
            Int32 count;
            for (; ; )
            {
                data = new AcquisitionType[buflen];
                count = Native.DAQmxGetDevAOSampModes(deviceBytes, data, (UInt32)buflen);
                if (count == -200234)
                {
                    Trace.Assert(buflen == 0, "This entry point is not properly following the C APIs contract");
                    buflen = 0;
                    continue;
                }
                // The first positive result sizes the array on the next pass.
                if (0 < count && 0 == buflen)
                {
                    buflen = count;
                    continue;
                }
                break;
            }
            DaqException.ThrowOnError(count, logger);
        }

        /// <summary>
        /// UInt32 getter starting at zero.
        /// </summary>
        public static void GetDevAONumSyncPulseSrcs(string device, out UInt32 data, ILogger logger)
        {
            var deviceBytes = Utf8.ConvertString(device);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetDevAONumSyncPulseSrcs(deviceBytes, ref data), logger);
        }

        /// <summary>
        /// Returns output trigger usage as a raw Int32 from the driver.
        /// </summary>
        public static void GetDevAOTrigUsage(string device, out Int32 data, ILogger logger)
        {
            var deviceBytes = Utf8.ConvertString(device);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetDevAOTrigUsage(deviceBytes, ref data), logger);
        }

        /// <summary>
        /// Fills a Double[] of output voltage ranges with the array sizing loop.
        /// </summary>
        public static void GetDevAOVoltageRngs(string device, out Double[] data, ILogger logger)
        {
            var deviceBytes = Utf8.ConvertString(device);
            var buflen = 0;
            Int32 count;
            for (; ; )
            {
                data = new Double[buflen];
                count = Native.DAQmxGetDevAOVoltageRngs(deviceBytes, data, (UInt32)buflen);
                // Returns to the empty-buffer query on this status.
                if (count == -200234)
                {
                    Trace.Assert(buflen == 0, "This entry point is not properly following the C APIs contract");
                    buflen = 0;
                    continue;
                }
                if (0 < count && 0 == buflen)
                {
                    buflen = count;
                    continue;
                }
                break;
            }
            DaqException.ThrowOnError(count, logger);
        }

        /// <summary>
        /// Same Double[] loop, filled with output current ranges.
        /// </summary>
        public static void GetDevAOCurrentRngs(string device, out Double[] data, ILogger logger)
        {
            var deviceBytes = Utf8.ConvertString(device);
            var buflen = 0;
            Int32 count;
            for (; ; )
            {
                data = new Double[buflen];
                count = Native.DAQmxGetDevAOCurrentRngs(deviceBytes, data, (UInt32)buflen);
                if (count == -200234)
                {
                    Trace.Assert(buflen == 0, "This entry point is not properly following the C APIs contract");
                    buflen = 0;
                    continue;
                }
                // Resizing happens at most once per query pass.
                if (0 < count && 0 == buflen)
                {
                    buflen = count;
                    continue;
                }
                break;
            }
            DaqException.ThrowOnError(count, logger);
        }

        /// <summary>
        /// Same Double[] loop, filled with output gains.
        /// </summary>
        public static void GetDevAOGains(string device, out Double[] data, ILogger logger)
        {
            var deviceBytes = Utf8.ConvertString(device);
            var buflen = 0;
            Int32 count;
            for (; ; )
            {
                data = new Double[buflen];
                count = Native.DAQmxGetDevAOGains(deviceBytes, data, (UInt32)buflen);
                // Resets buflen and repeats the query on this status.
                if (count == -200234)
                {
                    Trace.Assert(buflen == 0, "This entry point is not properly following the C APIs contract");
                    buflen = 0;
                    continue;
                }
                if (0 < count && 0 == buflen)
                {
                    buflen = count;
                    continue;
                }
                break;
            }
            DaqException.ThrowOnError(count, logger);
        }

        /// <summary>
        /// Returns the digital input line names as one string through the sizing loop.
        /// </summary>
        public static void GetDevDILines(string device, out string data, ILogger logger)
        {
            var deviceBytes = Utf8.ConvertString(device);
            var buflen = 0;
            Int32 count;
            Utf8.Builder dataBuilder;
            for (; ; )
            {
                dataBuilder = new Utf8.Builder(buflen);
                // A fresh builder is passed on each pass, sized from the current buflen.
                count = Native.DAQmxGetDevDILines(deviceBytes, dataBuilder.Bytes, (UInt32)buflen);
                if (count == -200234 || count == 200026)
                {
                    buflen = 0;
                    continue;
                }
                if (0 < count && 0 == buflen)
                {
                    buflen = count;
                    continue;
                }
                break;
            }
            // Set from the final builder ahead of the status check.
            data = dataBuilder.ToString();
            DaqException.ThrowOnError(count, logger);
        }

        /// <summary>
        /// Returns the digital input port names as one string through the sizing loop.
        /// </summary>
        public static void GetDevDIPorts(string device, out string data, ILogger logger)
        {
            var deviceBytes = Utf8.ConvertString(device);
            var buflen = 0;
            Int32 count;
            Utf8.Builder dataBuilder;
            for (; ; )
            {
                dataBuilder = new Utf8.Builder(buflen);
                count = Native.DAQmxGetDevDIPorts(deviceBytes, dataBuilder.Bytes, (UInt32)buflen);
                if (count == -200234 || count == 200026)
                {
                    buflen = 0;
                    continue;
                }
                // Example: a first result of 30 gives a 30-byte builder on the second pass.
                if (0 < count && 0 == buflen)
                {
                    buflen = count;
                    continue;
                }
                break;
            }
            data = dataBuilder.ToString();
            DaqException.ThrowOnError(count, logger);
        }

        /// <summary>
        /// Double getter for the maximum input rate.
        /// </summary>
        public static void GetDevDIMaxRate(string device, out Double data, ILogger logger)
        {
            var deviceBytes = Utf8.ConvertString(device);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetDevDIMaxRate(deviceBytes, ref data), logger);
        }

        /// <summary>
        /// UInt32 getter for the input timing engine count.
        /// </summary>
        public static void GetDevDINumSampTimingEngines(string device, out UInt32 data, ILogger logger)
        {
            var deviceBytes = Utf8.ConvertString(device);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetDevDINumSampTimingEngines(deviceBytes, ref data), logger);
        }

        /// <summary>
        /// Raw Int32 trigger usage for digital input.
        /// </summary>
        public static void GetDevDITrigUsage(string device, out Int32 data, ILogger logger)
        {
            var deviceBytes = Utf8.ConvertString(device);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetDevDITrigUsage(deviceBytes, ref data), logger);
        }

        /// <summary>
        /// Returns the digital output line names as one string through the sizing loop.
        /// </summary>
        public static void GetDevDOLines(string device, out string data, ILogger logger)
        {
            var deviceBytes = Utf8.ConvertString(device);
            var buflen = 0;
            Int32 count;
            Utf8.Builder dataBuilder;
            for (; ; )
            {
                dataBuilder = new Utf8.Builder(buflen);
                count = Native.DAQmxGetDevDOLines(deviceBytes, dataBuilder.Bytes, (UInt32)buflen);
                // Either status sends the loop back to a zero-byte query.
                if (count == -200234 || count == 200026)
                {
                    buflen = 0;
                    continue;
                }
                if (0 < count && 0 == buflen)
                {
                    buflen = count;
                    continue;
                }
                break;
            }
            data = dataBuilder.ToString();
            DaqException.ThrowOnError(count, logger);
        }

        /// <summary>
        /// Returns the digital output port names as one string through the sizing loop.
        /// </summary>
        public static void GetDevDOPorts(string device, out string data, ILogger logger)
        {
            var deviceBytes = Utf8.ConvertString(device);
            var buflen = 0;
            Int32 count;
            Utf8.Builder dataBuilder;
            for (; ; )
            {
                dataBuilder = new Utf8.Builder(buflen);
                count = Native.DAQmxGetDevDOPorts(deviceBytes, dataBuilder.Bytes, (UInt32)buflen);
                if (count == -200234 || count == 200026)
                {
                    buflen = 0;
                    continue;
                }
                // The first positive count becomes the builder size.
                if (0 < count && 0 == buflen)
                {
                    buflen = count;
                    continue;
                }
                break;
            }
            data = dataBuilder.ToString();
            DaqException.ThrowOnError(count, logger);
        }

        /// <summary>
        /// Double getter for the maximum output rate.
        /// </summary>
        public static void GetDevDOMaxRate(string device, out Double data, ILogger logger)
        {
            var deviceBytes = Utf8.ConvertString(device);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetDevDOMaxRate(deviceBytes, ref data), logger);
        }

        /// <summary>
        /// UInt32 getter for the output timing engine count.
        /// </summary>
        public static void GetDevDONumSampTimingEngines(string device, out UInt32 data, ILogger logger)
        {
            var deviceBytes = Utf8.ConvertString(device);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetDevDONumSampTimingEngines(deviceBytes, ref data), logger);
        }

        /// <summary>
        /// Raw Int32 trigger usage for digital output.
        /// </summary>
        public static void GetDevDOTrigUsage(string device, out Int32 data, ILogger logger)
        {
            var deviceBytes = Utf8.ConvertString(device);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetDevDOTrigUsage(deviceBytes, ref data), logger);
        }

        /// <summary>
        /// Returns the counter input channel names as one string through the sizing loop.
        /// </summary>
        public static void GetDevCIPhysicalChans(string device, out string data, ILogger logger)
        {
            var deviceBytes = Utf8.ConvertString(device);
            var buflen = 0;
            Int32 count;
            Utf8.Builder dataBuilder;
            for (; ; )
            {
                dataBuilder = new Utf8.Builder(buflen);
                // Device bytes are reused on each pass while the builder is replaced.
                count = Native.DAQmxGetDevCIPhysicalChans(deviceBytes, dataBuilder.Bytes, (UInt32)buflen);
                if (count == -200234 || count == 200026)
                {
                    buflen = 0;
                    continue;
                }
                if (0 < count && 0 == buflen)
                {
                    buflen = count;
                    continue;
                }
                break;
            }
            // Assigned before DaqException.ThrowOnError sees the final status.
            data = dataBuilder.ToString();
            DaqException.ThrowOnError(count, logger);
        }

        /// <summary>
        /// Fills a CIMeasurementType[] through the array sizing loop.
        /// </summary>
        public static void GetDevCISupportedMeasTypes(string device, out CIMeasurementType[] data, ILogger logger)
        {
            var deviceBytes = Utf8.ConvertString(device);
            var buflen = 0;
            Int32 count;
            for (; ; )
            {
                data = new CIMeasurementType[buflen];
                count = Native.DAQmxGetDevCISupportedMeasTypes(deviceBytes, data, (UInt32)buflen);
                // Restarts from a zero-length query on this status.
                if (count == -200234)
                {
                    Trace.Assert(buflen == 0, "This entry point is not properly following the C APIs contract");
                    buflen = 0;
                    continue;
                }
                if (0 < count && 0 == buflen)
                {
                    // The returned count is taken as the number of enum elements to allocate.
                    buflen = count;
                    continue;
                }
                break;
            }
            DaqException.ThrowOnError(count, logger);
        }

        /// <summary>
        /// Raw Int32 trigger usage for counter input.
        /// </summary>
        public static void GetDevCITrigUsage(string device, out Int32 data, ILogger logger)
        {
            var deviceBytes = Utf8.ConvertString(device);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetDevCITrigUsage(deviceBytes, ref data), logger);
        }

        /// <summary>
        /// Int32 flag getter.
        /// </summary>
        public static void GetDevCISampClkSupported(string device, out Int32 data, ILogger logger)
        {
            var deviceBytes = Utf8.ConvertString(device);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetDevCISampClkSupported(deviceBytes, ref data), logger);
        }

        /// <summary>
        /// Fills an AcquisitionType[] for counter input with the array sizing loop.
        /// </summary>
        public static void GetDevCISampModes(string device, out AcquisitionType[] data, ILogger logger)
        {
            var deviceBytes = Utf8.ConvertString(device);
            var buflen = 0;
            Int32 count;
            for (; ; )
            {
                data = new AcquisitionType[buflen];
                count = Native.DAQmxGetDevCISampModes(deviceBytes, data, (UInt32)buflen);
                if (count == -200234)
                {
                    Trace.Assert(buflen == 0, "This entry point is not properly following the C APIs contract");
                    buflen = 0;
                    continue;
                }
                // A zero or negative first result ends the loop without a second call.
                if (0 < count && 0 == buflen)
                {
                    buflen = count;
                    continue;
                }
                break;
            }
            DaqException.ThrowOnError(count, logger);
        }

        /// <summary>
        /// UInt32 getter for the counter size.
        /// </summary>
        public static void GetDevCIMaxSize(string device, out UInt32 data, ILogger logger)
        {
            var deviceBytes = Utf8.ConvertString(device);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetDevCIMaxSize(deviceBytes, ref data), logger);
        }

        /// <summary>
        /// Double getter for the counter timebase.
        /// </summary>
        public static void GetDevCIMaxTimebase(string device, out Double data, ILogger logger)
        {
            var deviceBytes = Utf8.ConvertString(device);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetDevCIMaxTimebase(deviceBytes, ref data), logger);
        }

        /// <summary>
        /// Returns the counter output channel names as one string through the sizing loop.
        /// </summary>
        public static void GetDevCOPhysicalChans(string device, out string data, ILogger logger)
        {
            var deviceBytes = Utf8.ConvertString(device);
            var buflen = 0;
            Int32 count;
            Utf8.Builder dataBuilder;
            for (; ; )
            {
                dataBuilder = new Utf8.Builder(buflen);
                count = Native.DAQmxGetDevCOPhysicalChans(deviceBytes, dataBuilder.Bytes, (UInt32)buflen);
                if (count == -200234 || count == 200026)
                {
                    buflen = 0;
                    continue;
                }
                // Example: 16 reported on the query pass gives a 16-byte builder next.
                if (0 < count && 0 == buflen)
                {
                    buflen = count;
                    continue;
                }
                break;
            }
            data = dataBuilder.ToString();
            DaqException.ThrowOnError(count, logger);
        }

        /// <summary>
        /// Fills a COOutputType[] through the array sizing loop.
        /// </summary>
        public static void GetDevCOSupportedOutputTypes(string device, out COOutputType[] data, ILogger logger)
        {
            var deviceBytes = Utf8.ConvertString(device);
            var buflen = 0;
            Int32 count;
            for (; ; )
            {
                data = new COOutputType[buflen];
                count = Native.DAQmxGetDevCOSupportedOutputTypes(deviceBytes, data, (UInt32)buflen);
                // Goes back to the empty-buffer query on this status.
                if (count == -200234)
                {
                    Trace.Assert(buflen == 0, "This entry point is not properly following the C APIs contract");
                    buflen = 0;
                    continue;
                }
                if (0 < count && 0 == buflen)
                {
                    buflen = count;
                    continue;
                }
                break;
            }
            DaqException.ThrowOnError(count, logger);
        }

        /// <summary>
        /// Int32 flag getter starting at 0.
        /// </summary>
        public static void GetDevCOSampClkSupported(string device, out Int32 data, ILogger logger)
        {
            var deviceBytes = Utf8.ConvertString(device);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetDevCOSampClkSupported(deviceBytes, ref data), logger);
        }

        /// <summary>
        /// Fills an AcquisitionType[] for counter output with the array sizing loop.
        /// </summary>
        public static void GetDevCOSampModes(string device, out AcquisitionType[] data, ILogger logger)
        {
            var deviceBytes = Utf8.ConvertString(device);
            var buflen = 0;
            Int32 count;
            for (; ; )
            {
                data = new AcquisitionType[buflen];
                count = Native.DAQmxGetDevCOSampModes(deviceBytes, data, (UInt32)buflen);
                if (count == -200234)
                {
                    Trace.Assert(buflen == 0, "This entry point is not properly following the C APIs contract");
                    buflen = 0;
                    continue;
                }
                // The size is taken only from the empty-buffer pass.
                if (0 < count && 0 == buflen)
                {
                    buflen = count;
                    continue;
                }
                break;
            }
            DaqException.ThrowOnError(count, logger);
        }

        /// <summary>
        /// Raw Int32 trigger usage for counter output.
        /// </summary>
        public static void GetDevCOTrigUsage(string device, out Int32 data, ILogger logger)
        {
            var deviceBytes = Utf8.ConvertString(device);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetDevCOTrigUsage(deviceBytes, ref data), logger);
        }

        /// <summary>
        /// UInt32 getter for the output counter size.
        /// </summary>
        public static void GetDevCOMaxSize(string device, out UInt32 data, ILogger logger)
        {
            var deviceBytes = Utf8.ConvertString(device);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetDevCOMaxSize(deviceBytes, ref data), logger);
        }

        /// <summary>
        /// Double getter for the output counter timebase.
        /// </summary>
        public static void GetDevCOMaxTimebase(string device, out Double data, ILogger logger)
        {
            var deviceBytes = Utf8.ConvertString(device);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetDevCOMaxTimebase(deviceBytes, ref data), logger);
        }

        /// <summary>
        /// Int32 flag getter for hardware TEDS support.
        /// </summary>
        public static void GetDevTEDSHWTEDSSupported(string device, out Int32 data, ILogger logger)
        {
            var deviceBytes = Utf8.ConvertString(device);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetDevTEDSHWTEDSSupported(deviceBytes, ref data), logger);
        }

        /// <summary>
        /// UInt32 getter for the DMA channel count.
        /// </summary>
        public static void GetDevNumDMAChans(string device, out UInt32 data, ILogger logger)
        {
            var deviceBytes = Utf8.ConvertString(device);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetDevNumDMAChans(deviceBytes, ref data), logger);
        }

        /// <summary>
        /// Zero is assigned through the implicit literal-to-enum conversion, so data holds BusType
        /// 0 until the driver writes to it.
        /// </summary>
        public static void GetDevBusType(string device, out BusType data, ILogger logger)
        {
            var deviceBytes = Utf8.ConvertString(device);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetDevBusType(deviceBytes, ref data), logger);
        }

        /// <summary>
        /// UInt32 getter starting at zero.
        /// </summary>
        public static void GetDevPCIBusNum(string device, out UInt32 data, ILogger logger)
        {
            var deviceBytes = Utf8.ConvertString(device);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetDevPCIBusNum(deviceBytes, ref data), logger);
        }

        /// <summary>
        /// Same shape as GetDevPCIBusNum, read from the device-number entry point.
        /// </summary>
        public static void GetDevPCIDevNum(string device, out UInt32 data, ILogger logger)
        {
            var deviceBytes = Utf8.ConvertString(device);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetDevPCIDevNum(deviceBytes, ref data), logger);
        }

        /// <summary>
        /// UInt32 getter for the chassis number.
        /// </summary>
        public static void GetDevPXIChassisNum(string device, out UInt32 data, ILogger logger)
        {
            var deviceBytes = Utf8.ConvertString(device);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetDevPXIChassisNum(deviceBytes, ref data), logger);
        }

        /// <summary>
        /// UInt32 getter for the slot number.
        /// </summary>
        public static void GetDevPXISlotNum(string device, out UInt32 data, ILogger logger)
        {
            var deviceBytes = Utf8.ConvertString(device);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetDevPXISlotNum(deviceBytes, ref data), logger);
        }

        /// <summary>
        /// Returns the chassis device name through the string sizing loop.
        /// </summary>
        public static void GetDevCompactDAQChassisDevName(string device, out string data, ILogger logger)
        {
            var deviceBytes = Utf8.ConvertString(device);
            var buflen = 0;
            Int32 count;
            Utf8.Builder dataBuilder;
            for (; ; )
            {
                dataBuilder = new Utf8.Builder(buflen);
                // The builder's bytes and buflen are passed as the output buffer and its capacity.
                count = Native.DAQmxGetDevCompactDAQChassisDevName(deviceBytes, dataBuilder.Bytes, (UInt32)buflen);
                if (count == -200234 || count == 200026)
                {
                    buflen = 0;
                    continue;
                }
                if (0 < count && 0 == buflen)
                {
                    buflen = count;
                    continue;
                }
                break;
            }
            // Assigned before the final status is reported.
            data = dataBuilder.ToString();
            DaqException.ThrowOnError(count, logger);
        }

        /// <summary>
        /// UInt32 getter for the slot number within the chassis.
        /// </summary>
        public static void GetDevCompactDAQSlotNum(string device, out UInt32 data, ILogger logger)
        {
            var deviceBytes = Utf8.ConvertString(device);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetDevCompactDAQSlotNum(deviceBytes, ref data), logger);
        }

        /// <summary>
        /// Returns the chassis device name through the same string sizing loop as
        /// GetDevCompactDAQChassisDevName.
        /// </summary>
        public static void GetDevCompactRIOChassisDevName(string device, out string data, ILogger logger)
        {
            var deviceBytes = Utf8.ConvertString(device);
            var buflen = 0;
            Int32 count;
            Utf8.Builder dataBuilder;
            for (; ; )
            {
                dataBuilder = new Utf8.Builder(buflen);
                count = Native.DAQmxGetDevCompactRIOChassisDevName(deviceBytes, dataBuilder.Bytes, (UInt32)buflen);
                if (count == -200234 || count == 200026)
                {
                    buflen = 0;
                    continue;
                }
                // The first positive result sizes the next builder.
                if (0 < count && 0 == buflen)
                {
                    buflen = count;
                    continue;
                }
                break;
            }
            data = dataBuilder.ToString();
            DaqException.ThrowOnError(count, logger);
        }

        /// <summary>
        /// UInt32 getter for the slot number.
        /// </summary>
        public static void GetDevCompactRIOSlotNum(string device, out UInt32 data, ILogger logger)
        {
            var deviceBytes = Utf8.ConvertString(device);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetDevCompactRIOSlotNum(deviceBytes, ref data), logger);
        }

        /// <summary>
        /// Returns the host name as text through the sizing loop.
        /// </summary>
        public static void GetDevTCPIPHostname(string device, out string data, ILogger logger)
        {
            var deviceBytes = Utf8.ConvertString(device);
            var buflen = 0;
            Int32 count;
            Utf8.Builder dataBuilder;
            for (; ; )
            {
                dataBuilder = new Utf8.Builder(buflen);
                // Each pass reruns the query with a freshly sized builder.
                count = Native.DAQmxGetDevTCPIPHostname(deviceBytes, dataBuilder.Bytes, (UInt32)buflen);
                if (count == -200234 || count == 200026)
                {
                    buflen = 0;
                    continue;
                }
                if (0 < count && 0 == buflen)
                {
                    buflen = count;
                    continue;
                }
                break;
            }
            data = dataBuilder.ToString();
            DaqException.ThrowOnError(count, logger);
        }

        /// <summary>
        /// Returns the wired address as text through the sizing loop. The string is passed to the
        /// caller unparsed.
        /// </summary>
        public static void GetDevTCPIPEthernetIP(string device, out string data, ILogger logger)
        {
            var deviceBytes = Utf8.ConvertString(device);
            var buflen = 0;
            Int32 count;
            Utf8.Builder dataBuilder;
            for (; ; )
            {
                dataBuilder = new Utf8.Builder(buflen);
                count = Native.DAQmxGetDevTCPIPEthernetIP(deviceBytes, dataBuilder.Bytes, (UInt32)buflen);
                if (count == -200234 || count == 200026)
                {
                    buflen = 0;
                    continue;
                }
                // Example: a result of 14 on the query pass leads to a 14-byte buffer.
                if (0 < count && 0 == buflen)
                {
                    buflen = count;
                    continue;
                }
                break;
            }
            data = dataBuilder.ToString();
            DaqException.ThrowOnError(count, logger);
        }

        /// <summary>
        /// Same sizing loop as GetDevTCPIPEthernetIP, for the wireless address.
        /// </summary>
        public static void GetDevTCPIPWirelessIP(string device, out string data, ILogger logger)
        {
            var deviceBytes = Utf8.ConvertString(device);
            var buflen = 0;
            Int32 count;
            Utf8.Builder dataBuilder;
            for (; ; )
            {
                dataBuilder = new Utf8.Builder(buflen);
                // Either status restarts the query from zero.
                count = Native.DAQmxGetDevTCPIPWirelessIP(deviceBytes, dataBuilder.Bytes, (UInt32)buflen);
                if (count == -200234 || count == 200026)
                {
                    buflen = 0;
                    continue;
                }
                if (0 < count && 0 == buflen)
                {
                    buflen = count;
                    continue;
                }
                break;
            }
            data = dataBuilder.ToString();
            DaqException.ThrowOnError(count, logger);
        }

        /// <summary>
        /// Returns every terminal name for the device as one string, which can be long. The sizing
        /// loop means no fixed limit is built in here.
        /// </summary>
        public static void GetDevTerminals(string device, out string data, ILogger logger)
        {
            var deviceBytes = Utf8.ConvertString(device);
            var buflen = 0;
            Int32 count;
            Utf8.Builder dataBuilder;
            for (; ; )
            {
                dataBuilder = new Utf8.Builder(buflen);
                count = Native.DAQmxGetDevTerminals(deviceBytes, dataBuilder.Bytes, (UInt32)buflen);
                if (count == -200234 || count == 200026)
                {
                    buflen = 0;
                    continue;
                }
                // The size comes from the first call, so the buffer matches what the driver
                // reported.
                if (0 < count && 0 == buflen)
                {
                    buflen = count;
                    continue;
                }
                break;
            }
            data = dataBuilder.ToString();
            DaqException.ThrowOnError(count, logger);
        }

        /// <summary>
        /// UInt32 getter for the count of time triggers.
        /// </summary>
        public static void GetDevNumTimeTrigs(string device, out UInt32 data, ILogger logger)
        {
            var deviceBytes = Utf8.ConvertString(device);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetDevNumTimeTrigs(deviceBytes, ref data), logger);
        }

        /// <summary>
        /// UInt32 getter for the count of timestamp engines.
        /// </summary>
        public static void GetDevNumTimestampEngines(string device, out UInt32 data, ILogger logger)
        {
            var deviceBytes = Utf8.ConvertString(device);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetDevNumTimestampEngines(deviceBytes, ref data), logger);
        }

        /// <summary>
        /// Returns the author of a saved channel through the string sizing loop.
        /// </summary>
        public static void GetPersistedChanAuthor(string channel, out string data, ILogger logger)
        {
            var channelBytes = Utf8.ConvertString(channel);
            var buflen = 0;
            Int32 count;
            Utf8.Builder dataBuilder;
            for (; ; )
            {
                dataBuilder = new Utf8.Builder(buflen);
                // The channel bytes are converted once and reused on each pass.
                count = Native.DAQmxGetPersistedChanAuthor(channelBytes, dataBuilder.Bytes, (UInt32)buflen);
                if (count == -200234 || count == 200026)
                {
                    buflen = 0;
                    continue;
                }
                if (0 < count && 0 == buflen)
                {
                    buflen = count;
                    continue;
                }
                break;
            }
            // Set from the last builder before the status check.
            data = dataBuilder.ToString();
            DaqException.ThrowOnError(count, logger);
        }

        /// <summary>
        /// Int32 flag getter for a saved channel.
        /// </summary>
        public static void GetPersistedChanAllowInteractiveEditing(string channel, out Int32 data, ILogger logger)
        {
            var channelBytes = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetPersistedChanAllowInteractiveEditing(channelBytes, ref data), logger);
        }

        /// <summary>
        /// Same shape as GetPersistedChanAllowInteractiveEditing, read from the deletion entry
        /// point.
        /// </summary>
        public static void GetPersistedChanAllowInteractiveDeletion(string channel, out Int32 data, ILogger logger)
        {
            var channelBytes = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetPersistedChanAllowInteractiveDeletion(channelBytes, ref data), logger);
        }

        /// <summary>
        /// Returns the author of a saved scale through the string sizing loop.
        /// </summary>
        public static void GetPersistedScaleAuthor(string scaleName, out string data, ILogger logger)
        {
            var scaleNameBytes = Utf8.ConvertString(scaleName);
            var buflen = 0;
            Int32 count;
            Utf8.Builder dataBuilder;
            for (; ; )
            {
                dataBuilder = new Utf8.Builder(buflen);
                count = Native.DAQmxGetPersistedScaleAuthor(scaleNameBytes, dataBuilder.Bytes, (UInt32)buflen);
                if (count == -200234 || count == 200026)
                {
                    buflen = 0;
                    continue;
                }
                // A positive result from the sized pass ends the loop rather than resizing.
                if (0 < count && 0 == buflen)
                {
                    buflen = count;
                    continue;
                }
                break;
            }
            data = dataBuilder.ToString();
            DaqException.ThrowOnError(count, logger);
        }

        /// <summary>
        /// Int32 flag getter for a saved scale.
        /// </summary>
        public static void GetPersistedScaleAllowInteractiveEditing(string scaleName, out Int32 data, ILogger logger)
        {
            var scaleNameBytes = Utf8.ConvertString(scaleName);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetPersistedScaleAllowInteractiveEditing(scaleNameBytes, ref data), logger);
        }

        /// <summary>
        /// Same shape as GetPersistedScaleAllowInteractiveEditing, for deletion.
        /// </summary>
        public static void GetPersistedScaleAllowInteractiveDeletion(string scaleName, out Int32 data, ILogger logger)
        {
            var scaleNameBytes = Utf8.ConvertString(scaleName);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetPersistedScaleAllowInteractiveDeletion(scaleNameBytes, ref data), logger);
        }

        /// <summary>
        /// Returns the author of a saved task through the string sizing loop.
        /// </summary>
        public static void GetPersistedTaskAuthor(string taskName, out string data, ILogger logger)
        {
            var taskNameBytes = Utf8.ConvertString(taskName);
            var buflen = 0;
            Int32 count;
            Utf8.Builder dataBuilder;
            for (; ; )
            {
                dataBuilder = new Utf8.Builder(buflen);
                count = Native.DAQmxGetPersistedTaskAuthor(taskNameBytes, dataBuilder.Bytes, (UInt32)buflen);
                // Restarts the query on either status.
                if (count == -200234 || count == 200026)
                {
                    buflen = 0;
                    continue;
                }
                if (0 < count && 0 == buflen)
                {
                    buflen = count;
                    continue;
                }
                break;
            }
            data = dataBuilder.ToString();
            DaqException.ThrowOnError(count, logger);
        }

        /// <summary>
        /// Int32 flag getter for a saved task.
        /// </summary>
        public static void GetPersistedTaskAllowInteractiveEditing(string taskName, out Int32 data, ILogger logger)
        {
            var taskNameBytes = Utf8.ConvertString(taskName);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetPersistedTaskAllowInteractiveEditing(taskNameBytes, ref data), logger);
        }

        /// <summary>
        /// Same shape as GetPersistedTaskAllowInteractiveEditing, for deletion.
        /// </summary>
        public static void GetPersistedTaskAllowInteractiveDeletion(string taskName, out Int32 data, ILogger logger)
        {
            var taskNameBytes = Utf8.ConvertString(taskName);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetPersistedTaskAllowInteractiveDeletion(taskNameBytes, ref data), logger);
        }

        /// <summary>
        /// Fills an AIMeasurementType[] for one physical channel, using the same array loop as
        /// GetDevAISupportedMeasTypes.
        /// </summary>
        public static void GetPhysicalChanAISupportedMeasTypes(string physicalChannel, out AIMeasurementType[] data, ILogger logger)
        {
            var physicalChannelBytes = Utf8.ConvertString(physicalChannel);
            var buflen = 0;
            Int32 count;
            for (; ; )
            {
                data = new AIMeasurementType[buflen];
                count = Native.DAQmxGetPhysicalChanAISupportedMeasTypes(physicalChannelBytes, data, (UInt32)buflen);
                // Returns to the empty-array query on this status.
                if (count == -200234)
                {
                    Trace.Assert(buflen == 0, "This entry point is not properly following the C APIs contract");
                    buflen = 0;
                    continue;
                }
                if (0 < count && 0 == buflen)
                {
                    buflen = count;
                    continue;
                }
                break;
            }
            DaqException.ThrowOnError(count, logger);
        }

        /// <summary>
        /// Returns the terminal configurations as one Int32 rather than as an array.
        /// </summary>
        public static void GetPhysicalChanAITermCfgs(string physicalChannel, out Int32 data, ILogger logger)
        {
            var physicalChannelBytes = Utf8.ConvertString(physicalChannel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetPhysicalChanAITermCfgs(physicalChannelBytes, ref data), logger);
        }

        /// <summary>
        /// Returns the input sources of a channel as one string through the sizing loop.
        /// </summary>
        public static void GetPhysicalChanAIInputSrcs(string physicalChannel, out string data, ILogger logger)
        {
            var physicalChannelBytes = Utf8.ConvertString(physicalChannel);
            var buflen = 0;
            Int32 count;
            Utf8.Builder dataBuilder;
            for (; ; )
            {
                dataBuilder = new Utf8.Builder(buflen);
                count = Native.DAQmxGetPhysicalChanAIInputSrcs(physicalChannelBytes, dataBuilder.Bytes, (UInt32)buflen);
                if (count == -200234 || count == 200026)
                {
                    buflen = 0;
                    continue;
                }
                // The first positive count becomes buflen for the next builder.
                if (0 < count && 0 == buflen)
                {
                    buflen = count;
                    continue;
                }
                break;
            }
            data = dataBuilder.ToString();
            DaqException.ThrowOnError(count, logger);
        }

        /// <summary>
        /// Fills a SensorPowerType[] through the array sizing loop.
        /// </summary>
        public static void GetPhysicalChanAISensorPowerTypes(string physicalChannel, out SensorPowerType[] data, ILogger logger)
        {
            var physicalChannelBytes = Utf8.ConvertString(physicalChannel);
            var buflen = 0;
            Int32 count;
            for (; ; )
            {
                data = new SensorPowerType[buflen];
                count = Native.DAQmxGetPhysicalChanAISensorPowerTypes(physicalChannelBytes, data, (UInt32)buflen);
                // Restarts the size query on this status.
                if (count == -200234)
                {
                    Trace.Assert(buflen == 0, "This entry point is not properly following the C APIs contract");
                    buflen = 0;
                    continue;
                }
                if (0 < count && 0 == buflen)
                {
                    buflen = count;
                    continue;
                }
                break;
            }
            DaqException.ThrowOnError(count, logger);
        }

        /// <summary>
        /// Fills a Double[] of power voltage range values with the array sizing loop.
        /// </summary>
        public static void GetPhysicalChanAISensorPowerVoltageRangeVals(string physicalChannel, out Double[] data, ILogger logger)
        {
            var physicalChannelBytes = Utf8.ConvertString(physicalChannel);
            var buflen = 0;
            Int32 count;
            for (; ; )
            {
                data = new Double[buflen];
                count = Native.DAQmxGetPhysicalChanAISensorPowerVoltageRangeVals(physicalChannelBytes, data, (UInt32)buflen);
                if (count == -200234)
                {
                    Trace.Assert(buflen == 0, "This entry point is not properly following the C APIs contract");
                    buflen = 0;
                    continue;
                }
                // Example: a result of 2 gives Double[2] on the second pass.
                if (0 < count && 0 == buflen)
                {
                    buflen = count;
                    continue;
                }
                break;
            }
            DaqException.ThrowOnError(count, logger);
        }

        /// <summary>
        /// Double getter that starts at 0, paired with the setter and reset that follow.
        /// </summary>
        public static void GetPhysicalChanAIPowerControlVoltage(string physicalChannel, out Double data, ILogger logger)
        {
            var physicalChannelBytes = Utf8.ConvertString(physicalChannel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetPhysicalChanAIPowerControlVoltage(physicalChannelBytes, ref data), logger);
        }

        /// <summary>
        /// Passes the double through unchanged.
        /// </summary>
        public static void SetPhysicalChanAIPowerControlVoltage(string physicalChannel, Double data, ILogger logger)
        {
            var physicalChannelBytes = Utf8.ConvertString(physicalChannel);
            DaqException.ThrowOnError(Native.DAQmxSetPhysicalChanAIPowerControlVoltage(physicalChannelBytes, data), logger);
        }

        /// <summary>
        /// Takes only the channel name. The value the channel goes back to is decided by the native
        /// side.
        /// </summary>
        public static void ResetPhysicalChanAIPowerControlVoltage(string physicalChannel, ILogger logger)
        {
            var physicalChannelBytes = Utf8.ConvertString(physicalChannel);
            DaqException.ThrowOnError(Native.DAQmxResetPhysicalChanAIPowerControlVoltage(physicalChannelBytes), logger);
        }

        /// <summary>
        /// Int32 flag getter for the power enable.
        /// </summary>
        public static void GetPhysicalChanAIPowerControlEnable(string physicalChannel, out Int32 data, ILogger logger)
        {
            var physicalChannelBytes = Utf8.ConvertString(physicalChannel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetPhysicalChanAIPowerControlEnable(physicalChannelBytes, ref data), logger);
        }

        /// <summary>
        /// The int flag is passed through unchanged, with no conversion to or from bool here.
        /// </summary>
        public static void SetPhysicalChanAIPowerControlEnable(string physicalChannel, int data, ILogger logger)
        {
            var physicalChannelBytes = Utf8.ConvertString(physicalChannel);
            DaqException.ThrowOnError(Native.DAQmxSetPhysicalChanAIPowerControlEnable(physicalChannelBytes, data), logger);
        }

        /// <summary>
        /// Reset counterpart of SetPhysicalChanAIPowerControlEnable.
        /// </summary>
        public static void ResetPhysicalChanAIPowerControlEnable(string physicalChannel, ILogger logger)
        {
            var physicalChannelBytes = Utf8.ConvertString(physicalChannel);
            DaqException.ThrowOnError(Native.DAQmxResetPhysicalChanAIPowerControlEnable(physicalChannelBytes), logger);
        }

        /// <summary>
        /// Enum getter that starts at SensorPowerType 0 through the implicit literal conversion.
        /// </summary>
        public static void GetPhysicalChanAIPowerControlType(string physicalChannel, out SensorPowerType data, ILogger logger)
        {
            var physicalChannelBytes = Utf8.ConvertString(physicalChannel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetPhysicalChanAIPowerControlType(physicalChannelBytes, ref data), logger);
        }

        /// <summary>
        /// Passes the enum value through unchanged.
        /// </summary>
        public static void SetPhysicalChanAIPowerControlType(string physicalChannel, SensorPowerType data, ILogger logger)
        {
            var physicalChannelBytes = Utf8.ConvertString(physicalChannel);
            DaqException.ThrowOnError(Native.DAQmxSetPhysicalChanAIPowerControlType(physicalChannelBytes, data), logger);
        }

        /// <summary>
        /// Reset counterpart of SetPhysicalChanAIPowerControlType.
        /// </summary>
        public static void ResetPhysicalChanAIPowerControlType(string physicalChannel, ILogger logger)
        {
            var physicalChannelBytes = Utf8.ConvertString(physicalChannel);
            DaqException.ThrowOnError(Native.DAQmxResetPhysicalChanAIPowerControlType(physicalChannelBytes), logger);
        }

        /// <summary>
        /// Int32 flag getter, zeroed first.
        /// </summary>
        public static void GetPhysicalChanAISensorPowerOpenChan(string physicalChannel, out Int32 data, ILogger logger)
        {
            var physicalChannelBytes = Utf8.ConvertString(physicalChannel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetPhysicalChanAISensorPowerOpenChan(physicalChannelBytes, ref data), logger);
        }

        /// <summary>
        /// Same shape as GetPhysicalChanAISensorPowerOpenChan, for the overcurrent flag.
        /// </summary>
        public static void GetPhysicalChanAISensorPowerOvercurrent(string physicalChannel, out Int32 data, ILogger logger)
        {
            var physicalChannelBytes = Utf8.ConvertString(physicalChannel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetPhysicalChanAISensorPowerOvercurrent(physicalChannelBytes, ref data), logger);
        }

        /// <summary>
        /// Fills an AOOutputChannelType[] for one physical channel through the array sizing loop.
        /// </summary>
        public static void GetPhysicalChanAOSupportedOutputTypes(string physicalChannel, out AOOutputChannelType[] data, ILogger logger)
        {
            var physicalChannelBytes = Utf8.ConvertString(physicalChannel);
            var buflen = 0;
            Int32 count;
            for (; ; )
            {
                data = new AOOutputChannelType[buflen];
                count = Native.DAQmxGetPhysicalChanAOSupportedOutputTypes(physicalChannelBytes, data, (UInt32)buflen);
                // Returns to the zero-length query on this status.
                if (count == -200234)
                {
                    Trace.Assert(buflen == 0, "This entry point is not properly following the C APIs contract");
                    buflen = 0;
                    continue;
                }
                if (0 < count && 0 == buflen)
                {
                    buflen = count;
                    continue;
                }
                break;
            }
            DaqException.ThrowOnError(count, logger);
        }

        /// <summary>
        /// Same array loop, but the result is a plain Int32[] rather than an enum array.
        /// </summary>
        public static void GetPhysicalChanAOSupportedPowerUpOutputTypes(string physicalChannel, out Int32[] data, ILogger logger)
        {
            var physicalChannelBytes = Utf8.ConvertString(physicalChannel);
            var buflen = 0;
            Int32 count;
            for (; ; )
            {
                data = new Int32[buflen];
                count = Native.DAQmxGetPhysicalChanAOSupportedPowerUpOutputTypes(physicalChannelBytes, data, (UInt32)buflen);
                if (count == -200234)
                {
                    Trace.Assert(buflen == 0, "This entry point is not properly following the C APIs contract");
                    buflen = 0;
                    continue;
                }
                // The first positive result sets the element count.
                if (0 < count && 0 == buflen)
                {
                    buflen = count;
                    continue;
                }
                break;
            }
            DaqException.ThrowOnError(count, logger);
        }

        /// <summary>
        /// Returns the output terminal configurations as one Int32.
        /// </summary>
        public static void GetPhysicalChanAOTermCfgs(string physicalChannel, out Int32 data, ILogger logger)
        {
            var physicalChannelBytes = Utf8.ConvertString(physicalChannel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetPhysicalChanAOTermCfgs(physicalChannelBytes, ref data), logger);
        }

        /// <summary>
        /// Int32 flag getter for manual control.
        /// </summary>
        public static void GetPhysicalChanAOManualControlEnable(string physicalChannel, out Int32 data, ILogger logger)
        {
            var physicalChannelBytes = Utf8.ConvertString(physicalChannel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetPhysicalChanAOManualControlEnable(physicalChannelBytes, ref data), logger);
        }

        /// <summary>
        /// Passes the int flag through unchanged.
        /// </summary>
        public static void SetPhysicalChanAOManualControlEnable(string physicalChannel, int data, ILogger logger)
        {
            var physicalChannelBytes = Utf8.ConvertString(physicalChannel);
            DaqException.ThrowOnError(Native.DAQmxSetPhysicalChanAOManualControlEnable(physicalChannelBytes, data), logger);
        }

        /// <summary>
        /// Reset counterpart of SetPhysicalChanAOManualControlEnable.
        /// </summary>
        public static void ResetPhysicalChanAOManualControlEnable(string physicalChannel, ILogger logger)
        {
            var physicalChannelBytes = Utf8.ConvertString(physicalChannel);
            DaqException.ThrowOnError(Native.DAQmxResetPhysicalChanAOManualControlEnable(physicalChannelBytes), logger);
        }

        /// <summary>
        /// Int32 flag getter for short detection.
        /// </summary>
        public static void GetPhysicalChanAOManualControlShortDetected(string physicalChannel, out Int32 data, ILogger logger)
        {
            var physicalChannelBytes = Utf8.ConvertString(physicalChannel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetPhysicalChanAOManualControlShortDetected(physicalChannelBytes, ref data), logger);
        }

        /// <summary>
        /// Double getter for the amplitude.
        /// </summary>
        public static void GetPhysicalChanAOManualControlAmplitude(string physicalChannel, out Double data, ILogger logger)
        {
            var physicalChannelBytes = Utf8.ConvertString(physicalChannel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetPhysicalChanAOManualControlAmplitude(physicalChannelBytes, ref data), logger);
        }

        /// <summary>
        /// Double getter for the frequency.
        /// </summary>
        public static void GetPhysicalChanAOManualControlFreq(string physicalChannel, out Double data, ILogger logger)
        {
            var physicalChannelBytes = Utf8.ConvertString(physicalChannel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetPhysicalChanAOManualControlFreq(physicalChannelBytes, ref data), logger);
        }

        /// <summary>
        /// Int32 flag getter for the power amplifier enable.
        /// </summary>
        public static void GetAOPowerAmpChannelEnable(string physicalChannel, out Int32 data, ILogger logger)
        {
            var physicalChannelBytes = Utf8.ConvertString(physicalChannel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAOPowerAmpChannelEnable(physicalChannelBytes, ref data), logger);
        }

        /// <summary>
        /// Passes the int flag through unchanged.
        /// </summary>
        public static void SetAOPowerAmpChannelEnable(string physicalChannel, int data, ILogger logger)
        {
            var physicalChannelBytes = Utf8.ConvertString(physicalChannel);
            DaqException.ThrowOnError(Native.DAQmxSetAOPowerAmpChannelEnable(physicalChannelBytes, data), logger);
        }

        /// <summary>
        /// Reset counterpart of SetAOPowerAmpChannelEnable.
        /// </summary>
        public static void ResetAOPowerAmpChannelEnable(string physicalChannel, ILogger logger)
        {
            var physicalChannelBytes = Utf8.ConvertString(physicalChannel);
            DaqException.ThrowOnError(Native.DAQmxResetAOPowerAmpChannelEnable(physicalChannelBytes), logger);
        }

        /// <summary>
        /// Fills a Double[] of scaling coefficients through the array sizing loop.
        /// </summary>
        public static void GetAOPowerAmpScalingCoeff(string physicalChannel, out Double[] data, ILogger logger)
        {
            var physicalChannelBytes = Utf8.ConvertString(physicalChannel);
            var buflen = 0;
            Int32 count;
            for (; ; )
            {
                data = new Double[buflen];
                count = Native.DAQmxGetAOPowerAmpScalingCoeff(physicalChannelBytes, data, (UInt32)buflen);
                // Restarts from zero length on this status.
                if (count == -200234)
                {
                    Trace.Assert(buflen == 0, "This entry point is not properly following the C APIs contract");
                    buflen = 0;
                    continue;
                }
                if (0 < count && 0 == buflen)
                {
                    // Example: 3 returned first gives Double[3] on the next pass.
                    buflen = count;
                    continue;
                }
                break;
            }
            DaqException.ThrowOnError(count, logger);
        }

        /// <summary>
        /// Int32 flag getter for the overcurrent state.
        /// </summary>
        public static void GetAOPowerAmpOvercurrent(string physicalChannel, out Int32 data, ILogger logger)
        {
            var physicalChannelBytes = Utf8.ConvertString(physicalChannel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAOPowerAmpOvercurrent(physicalChannelBytes, ref data), logger);
        }

        /// <summary>
        /// Double getter for the gain.
        /// </summary>
        public static void GetAOPowerAmpGain(string physicalChannel, out Double data, ILogger logger)
        {
            var physicalChannelBytes = Utf8.ConvertString(physicalChannel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAOPowerAmpGain(physicalChannelBytes, ref data), logger);
        }

        /// <summary>
        /// Double getter for the offset.
        /// </summary>
        public static void GetAOPowerAmpOffset(string physicalChannel, out Double data, ILogger logger)
        {
            var physicalChannelBytes = Utf8.ConvertString(physicalChannel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAOPowerAmpOffset(physicalChannelBytes, ref data), logger);
        }

        /// <summary>
        /// UInt32 getter for the input port width.
        /// </summary>
        public static void GetPhysicalChanDIPortWidth(string physicalChannel, out UInt32 data, ILogger logger)
        {
            var physicalChannelBytes = Utf8.ConvertString(physicalChannel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetPhysicalChanDIPortWidth(physicalChannelBytes, ref data), logger);
        }

        /// <summary>
        /// Int32 flag getter.
        /// </summary>
        public static void GetPhysicalChanDISampClkSupported(string physicalChannel, out Int32 data, ILogger logger)
        {
            var physicalChannelBytes = Utf8.ConvertString(physicalChannel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetPhysicalChanDISampClkSupported(physicalChannelBytes, ref data), logger);
        }

        /// <summary>
        /// Fills an AcquisitionType[] for one input channel through the array sizing loop.
        /// </summary>
        public static void GetPhysicalChanDISampModes(string physicalChannel, out AcquisitionType[] data, ILogger logger)
        {
            var physicalChannelBytes = Utf8.ConvertString(physicalChannel);
            var buflen = 0;
            Int32 count;
            for (; ; )
            {
                data = new AcquisitionType[buflen];
                count = Native.DAQmxGetPhysicalChanDISampModes(physicalChannelBytes, data, (UInt32)buflen);
                // Goes back to the empty-array query on this status.
                if (count == -200234)
                {
                    Trace.Assert(buflen == 0, "This entry point is not properly following the C APIs contract");
                    buflen = 0;
                    continue;
                }
                if (0 < count && 0 == buflen)
                {
                    buflen = count;
                    continue;
                }
                break;
            }
            DaqException.ThrowOnError(count, logger);
        }

        /// <summary>
        /// Int32 flag getter for change detection support.
        /// </summary>
        public static void GetPhysicalChanDIChangeDetectSupported(string physicalChannel, out Int32 data, ILogger logger)
        {
            var physicalChannelBytes = Utf8.ConvertString(physicalChannel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetPhysicalChanDIChangeDetectSupported(physicalChannelBytes, ref data), logger);
        }

        /// <summary>
        /// UInt32 getter for the output port width.
        /// </summary>
        public static void GetPhysicalChanDOPortWidth(string physicalChannel, out UInt32 data, ILogger logger)
        {
            var physicalChannelBytes = Utf8.ConvertString(physicalChannel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetPhysicalChanDOPortWidth(physicalChannelBytes, ref data), logger);
        }

        /// <summary>
        /// Int32 flag getter.
        /// </summary>
        public static void GetPhysicalChanDOSampClkSupported(string physicalChannel, out Int32 data, ILogger logger)
        {
            var physicalChannelBytes = Utf8.ConvertString(physicalChannel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetPhysicalChanDOSampClkSupported(physicalChannelBytes, ref data), logger);
        }

        /// <summary>
        /// Fills an AcquisitionType[] for one output channel through the array sizing loop.
        /// </summary>
        public static void GetPhysicalChanDOSampModes(string physicalChannel, out AcquisitionType[] data, ILogger logger)
        {
            var physicalChannelBytes = Utf8.ConvertString(physicalChannel);
            var buflen = 0;
            Int32 count;
            for (; ; )
            {
                data = new AcquisitionType[buflen];
                count = Native.DAQmxGetPhysicalChanDOSampModes(physicalChannelBytes, data, (UInt32)buflen);
                if (count == -200234)
                {
                    Trace.Assert(buflen == 0, "This entry point is not properly following the C APIs contract");
                    buflen = 0;
                    continue;
                }
                // The size is used only while buflen is zero.
                if (0 < count && 0 == buflen)
                {
                    buflen = count;
                    continue;
                }
                break;
            }
            DaqException.ThrowOnError(count, logger);
        }

        /// <summary>
        /// Fills a CIMeasurementType[] for one counter channel through the array sizing loop.
        /// </summary>
        public static void GetPhysicalChanCISupportedMeasTypes(string physicalChannel, out CIMeasurementType[] data, ILogger logger)
        {
            var physicalChannelBytes = Utf8.ConvertString(physicalChannel);
            var buflen = 0;
            Int32 count;
            for (; ; )
            {
                data = new CIMeasurementType[buflen];
                count = Native.DAQmxGetPhysicalChanCISupportedMeasTypes(physicalChannelBytes, data, (UInt32)buflen);
                // Restarts the query on this status.
                if (count == -200234)
                {
                    Trace.Assert(buflen == 0, "This entry point is not properly following the C APIs contract");
                    buflen = 0;
                    continue;
                }
                if (0 < count && 0 == buflen)
                {
                    buflen = count;
                    continue;
                }
                break;
            }
            DaqException.ThrowOnError(count, logger);
        }

        /// <summary>
        /// Fills a COOutputType[] for one counter output channel through the array sizing loop.
        /// </summary>
        public static void GetPhysicalChanCOSupportedOutputTypes(string physicalChannel, out COOutputType[] data, ILogger logger)
        {
            var physicalChannelBytes = Utf8.ConvertString(physicalChannel);
            var buflen = 0;
            Int32 count;
            for (; ; )
            {
                data = new COOutputType[buflen];
                count = Native.DAQmxGetPhysicalChanCOSupportedOutputTypes(physicalChannelBytes, data, (UInt32)buflen);
                if (count == -200234)
                {
                    Trace.Assert(buflen == 0, "This entry point is not properly following the C APIs contract");
                    buflen = 0;
                    continue;
                }
                // The first positive count becomes the array length.
                if (0 < count && 0 == buflen)
                {
                    buflen = count;
                    continue;
                }
                break;
            }
            DaqException.ThrowOnError(count, logger);
        }

        /// <summary>
        /// UInt32 getter starting at zero.
        /// </summary>
        public static void GetPhysicalChanTEDSMfgID(string physicalChannel, out UInt32 data, ILogger logger)
        {
            var physicalChannelBytes = Utf8.ConvertString(physicalChannel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetPhysicalChanTEDSMfgID(physicalChannelBytes, ref data), logger);
        }

        /// <summary>
        /// Same shape as GetPhysicalChanTEDSMfgID, for the model number.
        /// </summary>
        public static void GetPhysicalChanTEDSModelNum(string physicalChannel, out UInt32 data, ILogger logger)
        {
            var physicalChannelBytes = Utf8.ConvertString(physicalChannel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetPhysicalChanTEDSModelNum(physicalChannelBytes, ref data), logger);
        }

        /// <summary>
        /// Same shape as GetPhysicalChanTEDSMfgID, for the serial number.
        /// </summary>
        public static void GetPhysicalChanTEDSSerialNum(string physicalChannel, out UInt32 data, ILogger logger)
        {
            var physicalChannelBytes = Utf8.ConvertString(physicalChannel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetPhysicalChanTEDSSerialNum(physicalChannelBytes, ref data), logger);
        }

        /// <summary>
        /// Same shape as GetPhysicalChanTEDSMfgID, for the version number.
        /// </summary>
        public static void GetPhysicalChanTEDSVersionNum(string physicalChannel, out UInt32 data, ILogger logger)
        {
            var physicalChannelBytes = Utf8.ConvertString(physicalChannel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetPhysicalChanTEDSVersionNum(physicalChannelBytes, ref data), logger);
        }

        /// <summary>
        /// Returns the version letter as a string through the sizing loop, even though it may be
        /// short.
        /// </summary>
        public static void GetPhysicalChanTEDSVersionLetter(string physicalChannel, out string data, ILogger logger)
        {
            var physicalChannelBytes = Utf8.ConvertString(physicalChannel);
            var buflen = 0;
            Int32 count;
            Utf8.Builder dataBuilder;
            for (; ; )
            {
                dataBuilder = new Utf8.Builder(buflen);
                // The builder and buflen are passed together on each pass.
                count = Native.DAQmxGetPhysicalChanTEDSVersionLetter(physicalChannelBytes, dataBuilder.Bytes, (UInt32)buflen);
                if (count == -200234 || count == 200026)
                {
                    buflen = 0;
                    continue;
                }
                if (0 < count && 0 == buflen)
                {
                    buflen = count;
                    continue;
                }
                break;
            }
            // Assigned before the status check.
            data = dataBuilder.ToString();
            DaqException.ThrowOnError(count, logger);
        }

        /// <summary>
        /// Returns the raw bit stream as a byte[] through the array sizing loop. Here the count is
        /// a number of bytes, and the result could be passed back to WriteToTEDSFromArray.
        /// </summary>
        public static void GetPhysicalChanTEDSBitStream(string physicalChannel, out byte[] data, ILogger logger)
        {
            var physicalChannelBytes = Utf8.ConvertString(physicalChannel);
            var buflen = 0;
            Int32 count;
            for (; ; )
            {
                data = new byte[buflen];
                count = Native.DAQmxGetPhysicalChanTEDSBitStream(physicalChannelBytes, data, (UInt32)buflen);
                // Returns to the zero-length query on this status.
                if (count == -200234)
                {
                    Trace.Assert(buflen == 0, "This entry point is not properly following the C APIs contract");
                    buflen = 0;
                    continue;
                }
                if (0 < count && 0 == buflen)
                {
                    // Example: a first result of 32 gives byte[32] on the next pass.
                    buflen = count;
                    continue;
                }
                break;
            }
            DaqException.ThrowOnError(count, logger);
        }

        /// <summary>
        /// Fills a UInt32[] of template ids through the array sizing loop.
        /// </summary>
        public static void GetPhysicalChanTEDSTemplateIDs(string physicalChannel, out UInt32[] data, ILogger logger)
        {
            var physicalChannelBytes = Utf8.ConvertString(physicalChannel);
            var buflen = 0;
            Int32 count;
            for (; ; )
            {
                data = new UInt32[buflen];
                count = Native.DAQmxGetPhysicalChanTEDSTemplateIDs(physicalChannelBytes, data, (UInt32)buflen);
                if (count == -200234)
                {
                    Trace.Assert(buflen == 0, "This entry point is not properly following the C APIs contract");
                    buflen = 0;
                    continue;
                }
                // Positive on the query pass means resize, and positive on the sized pass means
                // stop.
                if (0 < count && 0 == buflen)
                {
                    buflen = count;
                    continue;
                }
                break;
            }
            DaqException.ThrowOnError(count, logger);
        }

        /// <summary>
        /// Returns a scale's description through the string sizing loop.
        /// </summary>
        public static void GetScaleDescr(string scaleName, out string data, ILogger logger)
        {
            var scaleNameBytes = Utf8.ConvertString(scaleName);
            var buflen = 0;
            Int32 count;
            Utf8.Builder dataBuilder;
            for (; ; )
            {
                dataBuilder = new Utf8.Builder(buflen);
                // The scale name bytes are converted once and reused.
                count = Native.DAQmxGetScaleDescr(scaleNameBytes, dataBuilder.Bytes, (UInt32)buflen);
                if (count == -200234 || count == 200026)
                {
                    buflen = 0;
                    continue;
                }
                if (0 < count && 0 == buflen)
                {
                    buflen = count;
                    continue;
                }
                break;
            }
            // Set from the last builder before the status check.
            data = dataBuilder.ToString();
            DaqException.ThrowOnError(count, logger);
        }

        /// <summary>
        /// Writes the description in one call, with both strings converted first.
        /// </summary>
        public static void SetScaleDescr(string scaleName, string data, ILogger logger)
        {
            var scaleNameBytes = Utf8.ConvertString(scaleName);
            var dataBytes = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetScaleDescr(scaleNameBytes, dataBytes), logger);
        }

        /// <summary>
        /// Returns the scaled-units label through the string sizing loop.
        /// </summary>
        public static void GetScaleScaledUnits(string scaleName, out string data, ILogger logger)
        {
            var scaleNameBytes = Utf8.ConvertString(scaleName);
            var buflen = 0;
            Int32 count;
            Utf8.Builder dataBuilder;
            for (; ; )
            {
                dataBuilder = new Utf8.Builder(buflen);
                count = Native.DAQmxGetScaleScaledUnits(scaleNameBytes, dataBuilder.Bytes, (UInt32)buflen);
                if (count == -200234 || count == 200026)
                {
                    buflen = 0;
                    continue;
                }
                // The first positive result becomes the builder size.
                if (0 < count && 0 == buflen)
                {
                    buflen = count;
                    continue;
                }
                break;
            }
            data = dataBuilder.ToString();
            DaqException.ThrowOnError(count, logger);
        }

        /// <summary>
        /// Writes the units label in one call.
        /// </summary>
        public static void SetScaleScaledUnits(string scaleName, string data, ILogger logger)
        {
            var scaleNameBytes = Utf8.ConvertString(scaleName);
            var dataBytes = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetScaleScaledUnits(scaleNameBytes, dataBytes), logger);
        }

        /// <summary>
        /// Enum getter that starts at UnitsPreScaled 0.
        /// </summary>
        public static void GetScalePreScaledUnits(string scaleName, out UnitsPreScaled data, ILogger logger)
        {
            var scaleNameBytes = Utf8.ConvertString(scaleName);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetScalePreScaledUnits(scaleNameBytes, ref data), logger);
        }

        /// <summary>
        /// Passes the enum value through unchanged.
        /// </summary>
        public static void SetScalePreScaledUnits(string scaleName, UnitsPreScaled data, ILogger logger)
        {
            var scaleNameBytes = Utf8.ConvertString(scaleName);
            DaqException.ThrowOnError(Native.DAQmxSetScalePreScaledUnits(scaleNameBytes, data), logger);
        }

        /// <summary>
        /// Read-only: there is no setter for the scale type here. It starts at ScaleType 0.
        /// </summary>
        public static void GetScaleType(string scaleName, out ScaleType data, ILogger logger)
        {
            var scaleNameBytes = Utf8.ConvertString(scaleName);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetScaleType(scaleNameBytes, ref data), logger);
        }

        /// <summary>
        /// Double getter for the linear slope.
        /// </summary>
        public static void GetScaleLinSlope(string scaleName, out Double data, ILogger logger)
        {
            var scaleNameBytes = Utf8.ConvertString(scaleName);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetScaleLinSlope(scaleNameBytes, ref data), logger);
        }

        /// <summary>
        /// Passes the slope through unchanged.
        /// </summary>
        public static void SetScaleLinSlope(string scaleName, Double data, ILogger logger)
        {
            var scaleNameBytes = Utf8.ConvertString(scaleName);
            DaqException.ThrowOnError(Native.DAQmxSetScaleLinSlope(scaleNameBytes, data), logger);
        }

        /// <summary>
        /// Double getter for the y intercept.
        /// </summary>
        public static void GetScaleLinYIntercept(string scaleName, out Double data, ILogger logger)
        {
            var scaleNameBytes = Utf8.ConvertString(scaleName);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetScaleLinYIntercept(scaleNameBytes, ref data), logger);
        }

        /// <summary>
        /// Passes the intercept through unchanged.
        /// </summary>
        public static void SetScaleLinYIntercept(string scaleName, Double data, ILogger logger)
        {
            var scaleNameBytes = Utf8.ConvertString(scaleName);
            DaqException.ThrowOnError(Native.DAQmxSetScaleLinYIntercept(scaleNameBytes, data), logger);
        }

        /// <summary>
        /// Double getter for one map endpoint. The four map getters and setters each touch a single
        /// endpoint, so no call updates two ends together.
        /// </summary>
        public static void GetScaleMapScaledMax(string scaleName, out Double data, ILogger logger)
        {
            var scaleNameBytes = Utf8.ConvertString(scaleName);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetScaleMapScaledMax(scaleNameBytes, ref data), logger);
        }

        /// <summary>
        /// Setting one endpoint leaves the other three as they were, since only this value is sent.
        /// </summary>
        public static void SetScaleMapScaledMax(string scaleName, Double data, ILogger logger)
        {
            var scaleNameBytes = Utf8.ConvertString(scaleName);
            DaqException.ThrowOnError(Native.DAQmxSetScaleMapScaledMax(scaleNameBytes, data), logger);
        }

        /// <summary>
        /// Double getter for the pre-scaled maximum.
        /// </summary>
        public static void GetScaleMapPreScaledMax(string scaleName, out Double data, ILogger logger)
        {
            var scaleNameBytes = Utf8.ConvertString(scaleName);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetScaleMapPreScaledMax(scaleNameBytes, ref data), logger);
        }

        /// <summary>
        /// Passes the value through unchanged.
        /// </summary>
        public static void SetScaleMapPreScaledMax(string scaleName, Double data, ILogger logger)
        {
            var scaleNameBytes = Utf8.ConvertString(scaleName);
            DaqException.ThrowOnError(Native.DAQmxSetScaleMapPreScaledMax(scaleNameBytes, data), logger);
        }

        /// <summary>
        /// Double getter for the scaled minimum.
        /// </summary>
        public static void GetScaleMapScaledMin(string scaleName, out Double data, ILogger logger)
        {
            var scaleNameBytes = Utf8.ConvertString(scaleName);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetScaleMapScaledMin(scaleNameBytes, ref data), logger);
        }

        /// <summary>
        /// Passes the value through unchanged.
        /// </summary>
        public static void SetScaleMapScaledMin(string scaleName, Double data, ILogger logger)
        {
            var scaleNameBytes = Utf8.ConvertString(scaleName);
            DaqException.ThrowOnError(Native.DAQmxSetScaleMapScaledMin(scaleNameBytes, data), logger);
        }

        /// <summary>
        /// Double getter for the pre-scaled minimum.
        /// </summary>
        public static void GetScaleMapPreScaledMin(string scaleName, out Double data, ILogger logger)
        {
            var scaleNameBytes = Utf8.ConvertString(scaleName);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetScaleMapPreScaledMin(scaleNameBytes, ref data), logger);
        }

        /// <summary>
        /// Passes the value through unchanged.
        /// </summary>
        public static void SetScaleMapPreScaledMin(string scaleName, Double data, ILogger logger)
        {
            var scaleNameBytes = Utf8.ConvertString(scaleName);
            DaqException.ThrowOnError(Native.DAQmxSetScaleMapPreScaledMin(scaleNameBytes, data), logger);
        }

        /// <summary>
        /// Fills the forward coefficients through the array sizing loop.
        /// </summary>
        public static void GetScalePolyForwardCoeff(string scaleName, out Double[] data, ILogger logger)
        {
            var scaleNameBytes = Utf8.ConvertString(scaleName);
            var buflen = 0;
            Int32 count;
            for (; ; )
            {
                data = new Double[buflen];
                count = Native.DAQmxGetScalePolyForwardCoeff(scaleNameBytes, data, (UInt32)buflen);
                // Returns to the zero-length query on this status.
                if (count == -200234)
                {
                    Trace.Assert(buflen == 0, "This entry point is not properly following the C APIs contract");
                    buflen = 0;
                    continue;
                }
                if (0 < count && 0 == buflen)
                {
                    // Example: a polynomial reporting 4 coefficients gets Double[4] on the second
                    // pass.
                    buflen = count;
                    continue;
                }
                break;
            }
            DaqException.ThrowOnError(count, logger);
        }

        /// <summary>
        /// Sends the whole array with its own Length, and a null array throws before the native
        /// call. Unlike CreatePolynomialScale, only the forward side is sent.
        /// </summary>
        public static void SetScalePolyForwardCoeff(string scaleName, double[] data, ILogger logger)
        {
            var scaleNameBytes = Utf8.ConvertString(scaleName);
            DaqException.ThrowOnError(Native.DAQmxSetScalePolyForwardCoeff(scaleNameBytes, data, (UInt32)data.Length), logger);
        }

        /// <summary>
        /// Fills the reverse coefficients through the array sizing loop.
        /// </summary>
        public static void GetScalePolyReverseCoeff(string scaleName, out Double[] data, ILogger logger)
        {
            var scaleNameBytes = Utf8.ConvertString(scaleName);
            var buflen = 0;
            Int32 count;
            for (; ; )
            {
                data = new Double[buflen];
                count = Native.DAQmxGetScalePolyReverseCoeff(scaleNameBytes, data, (UInt32)buflen);
                if (count == -200234)
                {
                    Trace.Assert(buflen == 0, "This entry point is not properly following the C APIs contract");
                    buflen = 0;
                    continue;
                }
                // A zero first result ends the loop with an empty array.
                if (0 < count && 0 == buflen)
                {
                    buflen = count;
                    continue;
                }
                break;
            }
            DaqException.ThrowOnError(count, logger);
        }

        /// <summary>
        /// Sends the reverse coefficients with their Length. Nothing here recomputes them from the
        /// forward set; CalculateReversePolyCoeff does that separately.
        /// </summary>
        public static void SetScalePolyReverseCoeff(string scaleName, double[] data, ILogger logger)
        {
            var scaleNameBytes = Utf8.ConvertString(scaleName);
            DaqException.ThrowOnError(Native.DAQmxSetScalePolyReverseCoeff(scaleNameBytes, data, (UInt32)data.Length), logger);
        }

        /// <summary>
        /// Fills the table's scaled values through the array sizing loop.
        /// </summary>
        public static void GetScaleTableScaledVals(string scaleName, out Double[] data, ILogger logger)
        {
            var scaleNameBytes = Utf8.ConvertString(scaleName);
            var buflen = 0;
            Int32 count;
            for (; ; )
            {
                data = new Double[buflen];
                count = Native.DAQmxGetScaleTableScaledVals(scaleNameBytes, data, (UInt32)buflen);
                // Restarts the query on this status.
                if (count == -200234)
                {
                    Trace.Assert(buflen == 0, "This entry point is not properly following the C APIs contract");
                    buflen = 0;
                    continue;
                }
                if (0 < count && 0 == buflen)
                {
                    buflen = count;
                    continue;
                }
                break;
            }
            DaqException.ThrowOnError(count, logger);
        }

        /// <summary>
        /// Sends only the scaled half of the table. Its length is not compared with the pre-scaled
        /// values here.
        /// </summary>
        public static void SetScaleTableScaledVals(string scaleName, double[] data, ILogger logger)
        {
            var scaleNameBytes = Utf8.ConvertString(scaleName);
            DaqException.ThrowOnError(Native.DAQmxSetScaleTableScaledVals(scaleNameBytes, data, (UInt32)data.Length), logger);
        }

        /// <summary>
        /// Fills the table's pre-scaled values through the array sizing loop.
        /// </summary>
        public static void GetScaleTablePreScaledVals(string scaleName, out Double[] data, ILogger logger)
        {
            var scaleNameBytes = Utf8.ConvertString(scaleName);
            var buflen = 0;
            Int32 count;
            for (; ; )
            {
                data = new Double[buflen];
                count = Native.DAQmxGetScaleTablePreScaledVals(scaleNameBytes, data, (UInt32)buflen);
                if (count == -200234)
                {
                    Trace.Assert(buflen == 0, "This entry point is not properly following the C APIs contract");
                    buflen = 0;
                    continue;
                }
                // The first positive result gives the element count.
                if (0 < count && 0 == buflen)
                {
                    buflen = count;
                    continue;
                }
                break;
            }
            DaqException.ThrowOnError(count, logger);
        }

        /// <summary>
        /// Sends only the pre-scaled half of the table, with its own Length.
        /// </summary>
        public static void SetScaleTablePreScaledVals(string scaleName, double[] data, ILogger logger)
        {
            var scaleNameBytes = Utf8.ConvertString(scaleName);
            DaqException.ThrowOnError(Native.DAQmxSetScaleTablePreScaledVals(scaleNameBytes, data, (UInt32)data.Length), logger);
        }

        /// <summary>
        /// Enum getter that starts at SwitchUsageTypes 0.
        /// </summary>
        public static void GetSwitchChanUsage(string switchChannelName, out SwitchUsageTypes data, ILogger logger)
        {
            var switchChannelNameBytes = Utf8.ConvertString(switchChannelName);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetSwitchChanUsage(switchChannelNameBytes, ref data), logger);
        }

        /// <summary>
        /// Passes the enum value through unchanged.
        /// </summary>
        public static void SetSwitchChanUsage(string switchChannelName, SwitchUsageTypes data, ILogger logger)
        {
            var switchChannelNameBytes = Utf8.ConvertString(switchChannelName);
            DaqException.ThrowOnError(Native.DAQmxSetSwitchChanUsage(switchChannelNameBytes, data), logger);
        }

        /// <summary>
        /// Int32 flag getter for analog bus sharing.
        /// </summary>
        public static void GetSwitchChanAnlgBusSharingEnable(string switchChannelName, out Int32 data, ILogger logger)
        {
            var switchChannelNameBytes = Utf8.ConvertString(switchChannelName);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetSwitchChanAnlgBusSharingEnable(switchChannelNameBytes, ref data), logger);
        }

        /// <summary>
        /// Passes the int flag through unchanged.
        /// </summary>
        public static void SetSwitchChanAnlgBusSharingEnable(string switchChannelName, int data, ILogger logger)
        {
            var switchChannelNameBytes = Utf8.ConvertString(switchChannelName);
            DaqException.ThrowOnError(Native.DAQmxSetSwitchChanAnlgBusSharingEnable(switchChannelNameBytes, data), logger);
        }

        /// <summary>
        /// Double getter for a channel's rating. This getter and the nine after it share one shape
        /// and differ only in the native function called.
        /// </summary>
        public static void GetSwitchChanMaxACCarryCurrent(string switchChannelName, out Double data, ILogger logger)
        {
            var switchChannelNameBytes = Utf8.ConvertString(switchChannelName);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetSwitchChanMaxACCarryCurrent(switchChannelNameBytes, ref data), logger);
        }

        /// <summary>
        /// Double getter starting at 0.
        /// </summary>
        public static void GetSwitchChanMaxACSwitchCurrent(string switchChannelName, out Double data, ILogger logger)
        {
            var switchChannelNameBytes = Utf8.ConvertString(switchChannelName);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetSwitchChanMaxACSwitchCurrent(switchChannelNameBytes, ref data), logger);
        }

        /// <summary>
        /// Double getter starting at 0.
        /// </summary>
        public static void GetSwitchChanMaxACCarryPwr(string switchChannelName, out Double data, ILogger logger)
        {
            var switchChannelNameBytes = Utf8.ConvertString(switchChannelName);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetSwitchChanMaxACCarryPwr(switchChannelNameBytes, ref data), logger);
        }

        /// <summary>
        /// Double getter starting at 0.
        /// </summary>
        public static void GetSwitchChanMaxACSwitchPwr(string switchChannelName, out Double data, ILogger logger)
        {
            var switchChannelNameBytes = Utf8.ConvertString(switchChannelName);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetSwitchChanMaxACSwitchPwr(switchChannelNameBytes, ref data), logger);
        }

        /// <summary>
        /// Double getter starting at 0.
        /// </summary>
        public static void GetSwitchChanMaxDCCarryCurrent(string switchChannelName, out Double data, ILogger logger)
        {
            var switchChannelNameBytes = Utf8.ConvertString(switchChannelName);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetSwitchChanMaxDCCarryCurrent(switchChannelNameBytes, ref data), logger);
        }

        /// <summary>
        /// Double getter starting at 0.
        /// </summary>
        public static void GetSwitchChanMaxDCSwitchCurrent(string switchChannelName, out Double data, ILogger logger)
        {
            var switchChannelNameBytes = Utf8.ConvertString(switchChannelName);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetSwitchChanMaxDCSwitchCurrent(switchChannelNameBytes, ref data), logger);
        }

        /// <summary>
        /// Double getter starting at 0.
        /// </summary>
        public static void GetSwitchChanMaxDCCarryPwr(string switchChannelName, out Double data, ILogger logger)
        {
            var switchChannelNameBytes = Utf8.ConvertString(switchChannelName);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetSwitchChanMaxDCCarryPwr(switchChannelNameBytes, ref data), logger);
        }

        /// <summary>
        /// Double getter starting at 0.
        /// </summary>
        public static void GetSwitchChanMaxDCSwitchPwr(string switchChannelName, out Double data, ILogger logger)
        {
            var switchChannelNameBytes = Utf8.ConvertString(switchChannelName);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetSwitchChanMaxDCSwitchPwr(switchChannelNameBytes, ref data), logger);
        }

        /// <summary>
        /// Double getter for the AC voltage rating.
        /// </summary>
        public static void GetSwitchChanMaxACVoltage(string switchChannelName, out Double data, ILogger logger)
        {
            var switchChannelNameBytes = Utf8.ConvertString(switchChannelName);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetSwitchChanMaxACVoltage(switchChannelNameBytes, ref data), logger);
        }

        /// <summary>
        /// Double getter for the DC voltage rating.
        /// </summary>
        public static void GetSwitchChanMaxDCVoltage(string switchChannelName, out Double data, ILogger logger)
        {
            var switchChannelNameBytes = Utf8.ConvertString(switchChannelName);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetSwitchChanMaxDCVoltage(switchChannelNameBytes, ref data), logger);
        }

        /// <summary>
        /// Returns the wire mode as a UInt32.
        /// </summary>
        public static void GetSwitchChanWireMode(string switchChannelName, out UInt32 data, ILogger logger)
        {
            var switchChannelNameBytes = Utf8.ConvertString(switchChannelName);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetSwitchChanWireMode(switchChannelNameBytes, ref data), logger);
        }

        /// <summary>
        /// Double getter for the bandwidth.
        /// </summary>
        public static void GetSwitchChanBandwidth(string switchChannelName, out Double data, ILogger logger)
        {
            var switchChannelNameBytes = Utf8.ConvertString(switchChannelName);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetSwitchChanBandwidth(switchChannelNameBytes, ref data), logger);
        }

        /// <summary>
        /// Double getter for the impedance.
        /// </summary>
        public static void GetSwitchChanImpedance(string switchChannelName, out Double data, ILogger logger)
        {
            var switchChannelNameBytes = Utf8.ConvertString(switchChannelName);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetSwitchChanImpedance(switchChannelNameBytes, ref data), logger);
        }

        /// <summary>
        /// Double getter for the device settling time, paired with the setter below.
        /// </summary>
        public static void GetSwitchDevSettlingTime(string deviceName, out Double data, ILogger logger)
        {
            var deviceNameBytes = Utf8.ConvertString(deviceName);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetSwitchDevSettlingTime(deviceNameBytes, ref data), logger);
        }

        /// <summary>
        /// Passes the settling time through unchanged.
        /// </summary>
        public static void SetSwitchDevSettlingTime(string deviceName, Double data, ILogger logger)
        {
            var deviceNameBytes = Utf8.ConvertString(deviceName);
            DaqException.ThrowOnError(Native.DAQmxSetSwitchDevSettlingTime(deviceNameBytes, data), logger);
        }

        /// <summary>
        /// Int32 flag getter for automatic analog bus connection.
        /// </summary>
        public static void GetSwitchDevAutoConnAnlgBus(string deviceName, out Int32 data, ILogger logger)
        {
            var deviceNameBytes = Utf8.ConvertString(deviceName);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetSwitchDevAutoConnAnlgBus(deviceNameBytes, ref data), logger);
        }

        /// <summary>
        /// Passes the int flag through unchanged.
        /// </summary>
        public static void SetSwitchDevAutoConnAnlgBus(string deviceName, int data, ILogger logger)
        {
            var deviceNameBytes = Utf8.ConvertString(deviceName);
            DaqException.ThrowOnError(Native.DAQmxSetSwitchDevAutoConnAnlgBus(deviceNameBytes, data), logger);
        }

        /// <summary>
        /// Int32 flag getter.
        /// </summary>
        public static void GetSwitchDevPwrDownLatchRelaysAfterSettling(string deviceName, out Int32 data, ILogger logger)
        {
            var deviceNameBytes = Utf8.ConvertString(deviceName);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetSwitchDevPwrDownLatchRelaysAfterSettling(deviceNameBytes, ref data), logger);
        }

        /// <summary>
        /// Passes the int flag through unchanged.
        /// </summary>
        public static void SetSwitchDevPwrDownLatchRelaysAfterSettling(string deviceName, int data, ILogger logger)
        {
            var deviceNameBytes = Utf8.ConvertString(deviceName);
            DaqException.ThrowOnError(Native.DAQmxSetSwitchDevPwrDownLatchRelaysAfterSettling(deviceNameBytes, data), logger);
        }

        /// <summary>
        /// Int32 flag that reports settling state at the moment of the call. It does not wait,
        /// unlike SwitchWaitForSettling.
        /// </summary>
        public static void GetSwitchDevSettled(string deviceName, out Int32 data, ILogger logger)
        {
            var deviceNameBytes = Utf8.ConvertString(deviceName);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetSwitchDevSettled(deviceNameBytes, ref data), logger);
        }

        /// <summary>
        /// Returns the device's relay names as one string through the sizing loop.
        /// </summary>
        public static void GetSwitchDevRelayList(string deviceName, out string data, ILogger logger)
        {
            var deviceNameBytes = Utf8.ConvertString(deviceName);
            var buflen = 0;
            Int32 count;
            Utf8.Builder dataBuilder;
            for (; ; )
            {
                dataBuilder = new Utf8.Builder(buflen);
                // Device bytes are reused while the builder is resized.
                count = Native.DAQmxGetSwitchDevRelayList(deviceNameBytes, dataBuilder.Bytes, (UInt32)buflen);
                if (count == -200234 || count == 200026)
                {
                    buflen = 0;
                    continue;
                }
                if (0 < count && 0 == buflen)
                {
                    buflen = count;
                    continue;
                }
                break;
            }
            // Assigned before the status is checked.
            data = dataBuilder.ToString();
            DaqException.ThrowOnError(count, logger);
        }

        /// <summary>
        /// UInt32 getter for the relay count.
        /// </summary>
        public static void GetSwitchDevNumRelays(string deviceName, out UInt32 data, ILogger logger)
        {
            var deviceNameBytes = Utf8.ConvertString(deviceName);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetSwitchDevNumRelays(deviceNameBytes, ref data), logger);
        }

        /// <summary>
        /// Returns the switch channel names as one string through the sizing loop.
        /// </summary>
        public static void GetSwitchDevSwitchChanList(string deviceName, out string data, ILogger logger)
        {
            var deviceNameBytes = Utf8.ConvertString(deviceName);
            var buflen = 0;
            Int32 count;
            Utf8.Builder dataBuilder;
            for (; ; )
            {
                dataBuilder = new Utf8.Builder(buflen);
                count = Native.DAQmxGetSwitchDevSwitchChanList(deviceNameBytes, dataBuilder.Bytes, (UInt32)buflen);
                if (count == -200234 || count == 200026)
                {
                    buflen = 0;
                    continue;
                }
                // Example: a result of 40 on the query pass gives a 40-byte builder next.
                if (0 < count && 0 == buflen)
                {
                    buflen = count;
                    continue;
                }
                break;
            }
            data = dataBuilder.ToString();
            DaqException.ThrowOnError(count, logger);
        }

        /// <summary>
        /// UInt32 getter for the switch channel count.
        /// </summary>
        public static void GetSwitchDevNumSwitchChans(string deviceName, out UInt32 data, ILogger logger)
        {
            var deviceNameBytes = Utf8.ConvertString(deviceName);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetSwitchDevNumSwitchChans(deviceNameBytes, ref data), logger);
        }

        /// <summary>
        /// UInt32 getter for the row count.
        /// </summary>
        public static void GetSwitchDevNumRows(string deviceName, out UInt32 data, ILogger logger)
        {
            var deviceNameBytes = Utf8.ConvertString(deviceName);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetSwitchDevNumRows(deviceNameBytes, ref data), logger);
        }

        /// <summary>
        /// UInt32 getter for the column count.
        /// </summary>
        public static void GetSwitchDevNumColumns(string deviceName, out UInt32 data, ILogger logger)
        {
            var deviceNameBytes = Utf8.ConvertString(deviceName);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetSwitchDevNumColumns(deviceNameBytes, ref data), logger);
        }

        /// <summary>
        /// Returns the current topology name through the string sizing loop. Changing it goes
        /// through SwitchSetTopologyAndReset.
        /// </summary>
        public static void GetSwitchDevTopology(string deviceName, out string data, ILogger logger)
        {
            var deviceNameBytes = Utf8.ConvertString(deviceName);
            var buflen = 0;
            Int32 count;
            Utf8.Builder dataBuilder;
            for (; ; )
            {
                dataBuilder = new Utf8.Builder(buflen);
                // Each pass makes the native call again with a freshly sized builder.
                count = Native.DAQmxGetSwitchDevTopology(deviceNameBytes, dataBuilder.Bytes, (UInt32)buflen);
                if (count == -200234 || count == 200026)
                {
                    buflen = 0;
                    continue;
                }
                if (0 < count && 0 == buflen)
                {
                    buflen = count;
                    continue;
                }
                break;
            }
            // Set from the final builder before DaqException.ThrowOnError runs.
            data = dataBuilder.ToString();
            DaqException.ThrowOnError(count, logger);
        }

        /// <summary>
        /// Double getter for the temperature.
        /// </summary>
        public static void GetSwitchDevTemperature(string deviceName, out Double data, ILogger logger)
        {
            var deviceNameBytes = Utf8.ConvertString(deviceName);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetSwitchDevTemperature(deviceNameBytes, ref data), logger);
        }

        /// <summary>
        /// Takes no input and returns all global channel names as one string through the sizing
        /// loop.
        /// </summary>
        public static void GetSysGlobalChans(out string data, ILogger logger)
        {
            var buflen = 0;
            Int32 count;
            Utf8.Builder dataBuilder;
            for (; ; )
            {
                dataBuilder = new Utf8.Builder(buflen);
                // Only the buffer and its length are passed, so the pass depends only on buflen.
                count = Native.DAQmxGetSysGlobalChans(dataBuilder.Bytes, (UInt32)buflen);
                if (count == -200234 || count == 200026)
                {
                    buflen = 0;
                    continue;
                }
                if (0 < count && 0 == buflen)
                {
                    buflen = count;
                    continue;
                }
                break;
            }
            // Assigned before the status check.
            data = dataBuilder.ToString();
            DaqException.ThrowOnError(count, logger);
        }

        /// <summary>
        /// Same sizing loop as GetSysGlobalChans, returning scale names.
        /// </summary>
        public static void GetSysScales(out string data, ILogger logger)
        {
            var buflen = 0;
            Int32 count;
            Utf8.Builder dataBuilder;
            for (; ; )
            {
                dataBuilder = new Utf8.Builder(buflen);
                count = Native.DAQmxGetSysScales(dataBuilder.Bytes, (UInt32)buflen);
                if (count == -200234 || count == 200026)
                {
                    buflen = 0;
                    continue;
                }
                // The first positive result sets the builder size.
                if (0 < count && 0 == buflen)
                {
                    buflen = count;
                    continue;
                }
                break;
            }
            data = dataBuilder.ToString();
            DaqException.ThrowOnError(count, logger);
        }

        /// <summary>
        /// Same sizing loop as GetSysGlobalChans, returning task names.
        /// </summary>
        public static void GetSysTasks(out string data, ILogger logger)
        {
            var buflen = 0;
            Int32 count;
            Utf8.Builder dataBuilder;
            for (; ; )
            {
                dataBuilder = new Utf8.Builder(buflen);
                count = Native.DAQmxGetSysTasks(dataBuilder.Bytes, (UInt32)buflen);
                // Restarts the query from zero on either status.
                if (count == -200234 || count == 200026)
                {
                    buflen = 0;
                    continue;
                }
                if (0 < count && 0 == buflen)
                {
                    buflen = count;
                    continue;
                }
                break;
            }
            data = dataBuilder.ToString();
            DaqException.ThrowOnError(count, logger);
        }

        /// <summary>
        /// Same sizing loop as GetSysGlobalChans, returning device names.
        /// </summary>
        public static void GetSysDevNames(out string data, ILogger logger)
        {
            var buflen = 0;
            Int32 count;
            Utf8.Builder dataBuilder;
            for (; ; )
            {
                dataBuilder = new Utf8.Builder(buflen);
                count = Native.DAQmxGetSysDevNames(dataBuilder.Bytes, (UInt32)buflen);
                if (count == -200234 || count == 200026)
                {
                    buflen = 0;
                    continue;
                }
                // Example: 9 reported first gives a 9-byte builder on the second pass.
                if (0 < count && 0 == buflen)
                {
                    buflen = count;
                    continue;
                }
                break;
            }
            data = dataBuilder.ToString();
            DaqException.ThrowOnError(count, logger);
        }

        /// <summary>
        /// Takes no name, so nothing is converted. The out value is zeroed and passed by ref.
        /// </summary>
        public static void GetSysNIDAQMajorVersion(out UInt32 data, ILogger logger)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetSysNIDAQMajorVersion(ref data), logger);
        }

        /// <summary>
        /// Same shape as GetSysNIDAQMajorVersion, read from the minor entry point.
        /// </summary>
        public static void GetSysNIDAQMinorVersion(out UInt32 data, ILogger logger)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetSysNIDAQMinorVersion(ref data), logger);
        }

        /// <summary>
        /// Same shape as GetSysNIDAQMajorVersion, read from the update entry point.
        /// </summary>
        public static void GetSysNIDAQUpdateVersion(out UInt32 data, ILogger logger)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetSysNIDAQUpdateVersion(ref data), logger);
        }

        /// <summary>
        /// Like GetErrorString, but with a Language argument resent unchanged on every pass along
        /// with errorCode. The status checked at the end is the lookup's own, not errorCode.
        /// </summary>
        public static void InternalGetLocalizedErrorString(Language language, Int32 errorCode, out string errorString, ILogger logger)
        {
            var buflen = 0;
            Int32 count;
            Utf8.Builder errorStringBuilder;
            for (; ; )
            {
                errorStringBuilder = new Utf8.Builder(buflen);
                // language and errorCode stay fixed while only the builder and buflen change
                // between passes.
                count = Native.DAQmxInternalGetLocalizedErrorString(language, errorCode, errorStringBuilder.Bytes, (UInt32)buflen);
                if (count == -200234 || count == 200026)
                {
                    buflen = 0;
                    continue;
                }
                if (0 < count && 0 == buflen)
                {
                    buflen = count;
                    continue;
                }
                break;
            }
            // Built from the final buffer before the lookup status is reported.
            errorString = errorStringBuilder.ToString();
            DaqException.ThrowOnError(count, logger);
        }

        /// <summary>
        /// Returns a description in the given language through the string sizing loop. ade is
        /// passed through unchanged on each pass, and nothing here reads or changes it.
        /// </summary>
        public static void InternalGetLastErrorDescription(ADE ade, Language language,
            out string errorDescription, ILogger logger)
        {
            var buflen = 0;
            Int32 count;
            Utf8.Builder errorDescriptionBuilder;
            for (; ; )
            {
                errorDescriptionBuilder = new Utf8.Builder(buflen);
                // Each pass makes the native call again with the same ade and language and a new
                // buffer, so the text returned comes from the last call.
                count = Native.DAQmxInternalGetLastErrorDescription(ade, language, errorDescriptionBuilder.Bytes, (UInt32)buflen);

                // Either status drops the buffer and restarts with a zero-length query.
                if (count == -200234 || count == 200026)
                {
                    buflen = 0;
                    continue;
                }
                // Example: 50 returned on the query pass gives a 50-byte builder next.
                if (0 < count && 0 == buflen)
                {
                    buflen = count;
                    continue;
                }
                break;
            }
            // Assigned before DaqException.ThrowOnError, so errorDescription is set whatever the
            // final status is.
            errorDescription = errorDescriptionBuilder.ToString();
            DaqException.ThrowOnError(count, logger);
        }
    }
}

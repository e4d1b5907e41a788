/*
 * Wraps native DAQmx system, device, scale, switch, calibration, TEDS, network-device and
 * sync-port calls as static methods. Inputs are turned into UTF-8 byte arrays with
 * Utf8.ConvertString, then the matching Native function is called and any results are copied from
 * locals into out parameters. The native status code goes last to DaqException.ThrowOnError along
 * with the caller's logger. Results of variable length use a two-pass loop: the first call passes
 * a zero-size buffer, a positive return is taken as the size needed, and the call is repeated with
 * a buffer of that size. The RestartStringRedux1 code, and for string results also
 * DAQmxSuccessBufferTooSmall, sends the loop back to a zero-size query. The class keeps no state
 * beyond two constants, so calls share nothing on the managed side.
 */
using NationalInstruments.DAQmx.Api.Internal;
using System;

namespace NationalInstruments.DAQmx.Api.Internal
{
/// <summary>
/// All members are static and the only fields are two constants. Each method is self-contained, and
/// its last step hands the status code to DaqException.ThrowOnError, so the logger is passed into
/// every call rather than stored.
/// </summary>
internal class DaqSystem : IDaqSystem
{
    /// <summary>
    /// Restart code tested first by every sizing loop, string or array. It is negative, so without
    /// this test the loop would break on it and pass it to ThrowOnError instead of querying the
    /// length again.
    /// </summary>
    private const int RestartStringRedux1 = -200234;
    /// <summary>
    /// Positive code that only the string-returning loops treat as a restart. Because they test it
    /// before the "0 &lt; code" branch, a string loop never allocates a builder of this many bytes.
    /// The array-returning loops do not test it, so there any positive return at size zero, this
    /// value included, becomes the element count.
    /// </summary>
    private const int DAQmxSuccessBufferTooSmall = 200026;

    /// <summary>
    /// Computes reverse polynomial coefficients into an array this method allocates. A negative
    /// reversePolyOrder reuses the forward count, so three forward coefficients give three slots;
    /// otherwise the count is order + 1, so order 4 gives five. forwardCoeffs must be non-null
    /// because its Length is read for the native count argument and, when the order is negative,
    /// for the size as well.
    /// </summary>
    public static void CalculateReversePolyCoeff(double[] forwardCoeffs, double minValX, double maxValX, int numPointsToCompute, int reversePolyOrder, out double[] reverseCoeffs, ILogger logger) {
        int coeffCount;
        // The branch decides only the managed buffer size. The native call below still receives
        // reversePolyOrder exactly as given, negative values included.
        if (reversePolyOrder < 0) {
            coeffCount = forwardCoeffs.Length;
        } else {
            coeffCount = reversePolyOrder + 1;
        }
        int arraySize_1 = coeffCount;
        double[] tmpArray_1 = new double[arraySize_1];
        double[] tmpReverseCoeffs = tmpArray_1;
        // minValX, maxValX and numPointsToCompute pass through with no range checks here. The
        // native layer writes into tmpReverseCoeffs, whose length was fixed above and is not
        // passed as a separate argument.
        int DAQExceptionError = Native.DAQmxCalculateReversePolyCoeff(forwardCoeffs, (uint)forwardCoeffs.Length, minValX, maxValX, numPointsToCompute, reversePolyOrder, tmpReverseCoeffs);
        // Assigned before the status check so that reverseCoeffs is definitely assigned on every
        // return path, whether or not ThrowOnError throws.
        reverseCoeffs = tmpReverseCoeffs;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Converts the name and scaled-units strings and forwards slope, yIntercept and preScaledUnits
    /// unchanged. Nothing is validated on the managed side, so a zero slope or an empty name is
    /// left for the native call to accept or reject through its status.
    /// </summary>
    public static void CreateLinScale(string name, double slope, double yIntercept , UnitsPreScaled preScaledUnits, string scaledUnits, ILogger logger) {
        byte[] tmpName = Utf8.ConvertString(name);
        byte[] tmpScaledUnits = Utf8.ConvertString(scaledUnits);
        int DAQExceptionError = Native.DAQmxCreateLinScale(tmpName,slope, yIntercept , preScaledUnits, tmpScaledUnits);
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Forwards the prescaled bounds and then the scaled bounds, in that order. Minimum and maximum
    /// are not compared here, so swapped arguments reach the native layer as given.
    /// </summary>
    public static void CreateMapScale(string name, double prescaledMin, double prescaledMax, double scaledMin , double scaledMax , UnitsPreScaled preScaledUnits, string scaledUnits, ILogger logger) {
        byte[] tmpName = Utf8.ConvertString(name);
        byte[] tmpScaledUnits = Utf8.ConvertString(scaledUnits);
        int DAQExceptionError = Native.DAQmxCreateMapScale(tmpName,prescaledMin, prescaledMax, scaledMin , scaledMax , preScaledUnits, tmpScaledUnits);
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// A null forward or reverse array is passed as null with a count of 0 rather than rejected, so
    /// a caller can give one direction and leave the other out. Non-null arrays send their full
    /// Length: three forward coefficients and a null reverse array give counts 3 and 0.
    /// </summary>
    public static void CreatePolynomialScale(string name, double[] forwardCoeffs, double[] reverseCoeffs , UnitsPreScaled preScaledUnits, string scaledUnits, ILogger logger) {
        byte[] tmpName = Utf8.ConvertString(name);
        int forwardCount;
        if (forwardCoeffs != null) {
            forwardCount = forwardCoeffs.Length;
        } else {
            forwardCount = 0;
        }
        int tmpForwardCoeffsSize = forwardCount;
        int reverseCount;
        if (reverseCoeffs != null) {
            reverseCount = reverseCoeffs.Length;
        } else {
            reverseCount = 0;
        }
        int tmpReverseCoeffsSize = reverseCount;
        byte[] tmpScaledUnits = Utf8.ConvertString(scaledUnits);
        // The counts are cast from int to uint for the native signature. They come from array
        // lengths or the literal 0, so they are never negative and the cast cannot wrap.
        int DAQExceptionError = Native.DAQmxCreatePolynomialScale(tmpName,forwardCoeffs, (uint)tmpForwardCoeffsSize, reverseCoeffs, (uint)tmpReverseCoeffsSize, preScaledUnits, tmpScaledUnits);
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Uses the same null-to-zero counting as the polynomial scale, applied to the prescaled and
    /// scaled value arrays. The two lengths are not compared with each other, so arrays of 4 and 3
    /// elements reach the native call as counts 4 and 3.
    /// </summary>
    public static void CreateTableScale(string name, double[] prescaledVals, double[] scaledVals , UnitsPreScaled preScaledUnits, string scaledUnits, ILogger logger) {
        byte[] tmpName = Utf8.ConvertString(name);
        int prescaledCount;
        if (prescaledVals != null) {
            prescaledCount = prescaledVals.Length;
        } else {
            prescaledCount = 0;
        }
        int tmpPrescaledValsSize = prescaledCount;
        int scaledCount;
        if (scaledVals != null) {
            scaledCount = scaledVals.Length;
        } else {
            scaledCount = 0;
        }
        int tmpScaledValsSize = scaledCount;
        byte[] tmpScaledUnits = Utf8.ConvertString(scaledUnits);
        int DAQExceptionError = Native.DAQmxCreateTableScale(tmpName,prescaledVals, (uint)tmpPrescaledValsSize, scaledVals, (uint)tmpScaledValsSize, preScaledUnits, tmpScaledUnits);
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Connects two switch channels given as separate names. waitForSettling is an int passed
    /// straight to the native call, so the managed layer plays no part in whether the call waits.
    /// </summary>
    public static void SwitchConnect(string switchChannel1, string switchChannel2 , int waitForSettling, ILogger logger) {
        byte[] tmpSwitchChannel1 = Utf8.ConvertString(switchChannel1);
        byte[] tmpSwitchChannel2 = Utf8.ConvertString(switchChannel2);
        int DAQExceptionError = Native.DAQmxSwitchConnect(tmpSwitchChannel1,tmpSwitchChannel2 , waitForSettling);
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Takes one connection-list string instead of two channel names. The whole list is converted
    /// in one piece, so any splitting on separators happens on the native side.
    /// </summary>
    public static void SwitchConnectMulti(string connectionList, int waitForSettling, ILogger logger) {
        byte[] tmpConnectionList = Utf8.ConvertString(connectionList);
        int DAQExceptionError = Native.DAQmxSwitchConnectMulti(tmpConnectionList, waitForSettling);
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Disconnect counterpart of SwitchConnect, with the same argument order and the same raw
    /// settling flag.
    /// </summary>
    public static void SwitchDisconnect(string switchChannel1, string switchChannel2 , int waitForSettling, ILogger logger) {
        byte[] tmpSwitchChannel1 = Utf8.ConvertString(switchChannel1);
        byte[] tmpSwitchChannel2 = Utf8.ConvertString(switchChannel2);
        int DAQExceptionError = Native.DAQmxSwitchDisconnect(tmpSwitchChannel1,tmpSwitchChannel2 , waitForSettling);
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// List-based counterpart of SwitchDisconnect. The entire connection list crosses the boundary
    /// as one UTF-8 string.
    /// </summary>
    public static void SwitchDisconnectMulti(string connectionList, int waitForSettling, ILogger logger) {
        byte[] tmpConnectionList = Utf8.ConvertString(connectionList);
        int DAQExceptionError = Native.DAQmxSwitchDisconnectMulti(tmpConnectionList, waitForSettling);
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Device-wide disconnect: only the device name and the settling flag are passed, with no
    /// channel names.
    /// </summary>
    public static void SwitchDisconnectAll(string deviceName, int waitForSettling, ILogger logger) {
        byte[] tmpDeviceName = Utf8.ConvertString(deviceName);
        int DAQExceptionError = Native.DAQmxSwitchDisconnectAll(tmpDeviceName, waitForSettling);
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Sends the device name and the new topology string. No check is made here that the topology
    /// suits the device; the native status decides.
    /// </summary>
    public static void SwitchSetTopologyAndReset(string deviceName, string newTopology, ILogger logger) {
        byte[] tmpDeviceName = Utf8.ConvertString(deviceName);
        byte[] tmpNewTopology = Utf8.ConvertString(newTopology);
        int DAQExceptionError = Native.DAQmxSwitchSetTopologyAndReset(tmpDeviceName,tmpNewTopology);
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Returns the route text and a path status for two channels through the string sizing loop.
    /// The first pass uses an empty builder, and the second uses a builder sized from the first
    /// pass's return.
    /// </summary>
    public static void SwitchFindPath(string switchChannel1, string switchChannel2, out string path, out SwitchPathStatus pathStatus, ILogger logger) {
        byte[] tmpSwitchChannel1 = Utf8.ConvertString(switchChannel1);
        byte[] tmpSwitchChannel2 = Utf8.ConvertString(switchChannel2);
        // Size 0 on the first pass asks the native call for the required length instead of the
        // data.
        int tmpArraySize = 0;
        int DAQExceptionError = 0;
        Utf8.Builder tmpPath;
        while (true) {
            tmpPath = new Utf8.Builder(tmpArraySize);
            // Reset before each attempt, so the status handed back comes from the last call only,
            // or stays zero if that call wrote nothing.
            pathStatus = 0;
            DAQExceptionError = Native.DAQmxSwitchFindPath(tmpSwitchChannel1, tmpSwitchChannel2, tmpPath.Bytes,
                (uint)tmpArraySize, ref pathStatus);
            // Either restart code discards the current size, so the next pass starts again from a
            // fresh length query rather than reusing the old size.
            if (DAQExceptionError == RestartStringRedux1 ||
                DAQExceptionError == DAQmxSuccessBufferTooSmall) {
                tmpArraySize = 0;
                continue;
            }
            // A positive result is read as a byte count only on the sizing pass. A return of 25 at
            // size 0 makes the next pass allocate 25; a positive return once a buffer exists is
            // not reused and ends the loop.
            if (0 < DAQExceptionError && tmpArraySize == 0) {
                tmpArraySize = DAQExceptionError;
                continue;
            }
            // Reached on 0, on a negative code other than the restart code, or on a positive code
            // after a buffer was supplied. All three cases build the string and then go to
            // ThrowOnError.
            break;
        }
        // Taken from the last builder created. After a break at size 0, that is the empty builder
        // from the sizing call.
        path = tmpPath.ToString();
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    public static void SwitchOpenRelays(string relayList, int waitForSettling, ILogger logger) {
        byte[] tmpRelayList = Utf8.ConvertString(relayList);
        int DAQExceptionError = Native.DAQmxSwitchOpenRelays(tmpRelayList, waitForSettling);
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    public static void SwitchCloseRelays(string relayList, int waitForSettling, ILogger logger) {
        byte[] tmpRelayList = Utf8.ConvertString(relayList);
        int DAQExceptionError = Native.DAQmxSwitchCloseRelays(tmpRelayList, waitForSettling);
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Reads one relay's count into a ref local that starts at 0. Passing the out parameter itself
    /// by ref would not compile before it is assigned, which is why the local is copied out
    /// afterwards.
    /// </summary>
    public static void SwitchGetSingleRelayCount(string relayName, out uint count, ILogger logger) {
        byte[] tmpRelayName = Utf8.ConvertString(relayName);
        uint tmpCount = 0;
        int DAQExceptionError = Native.DAQmxSwitchGetSingleRelayCount(tmpRelayName, ref tmpCount);
        count = tmpCount;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Array form of the relay count, using the array sizing loop: a zero-length uint array first,
    /// then one of the returned size. numRelayCountsRead is reset on each pass, so it reflects only
    /// the final call.
    /// </summary>
    public static void SwitchGetMultiRelayCount(string relayList, out uint[] count, out uint numRelayCountsRead , ILogger logger) {
        byte[] tmpRelayList = Utf8.ConvertString(relayList);
        int tmpArraySize = 0;
        int DAQExceptionError;
        uint[] tmpCount;
        uint tmpNumRelayCountsRead;
        while (true) {
            tmpCount = new uint[tmpArraySize];
            tmpNumRelayCountsRead = 0;
            DAQExceptionError = Native.DAQmxSwitchGetMultiRelayCount(tmpRelayList, tmpCount, (uint)tmpArraySize, ref tmpNumRelayCountsRead);
            // After a restart the next pass allocates a new zero-length array, so counts from an
            // earlier pass cannot leak into the result.
            if (DAQExceptionError == RestartStringRedux1) {
                tmpArraySize = 0;
                continue;
            }
            // If the first call returns 8, the second pass uses an 8-element array and passes size
            // 8. If it returns 0 or a negative code, the loop ends with the empty array.
            if (0 < DAQExceptionError && tmpArraySize == 0) {
                tmpArraySize = DAQExceptionError;
                continue;
            }
            break;
        }
        // count's Length is the size that was allocated, while numRelayCountsRead is what the
        // native call reported. Entries past that number keep the zero they were allocated with
        // unless the native call wrote them.
        count = tmpCount;
        numRelayCountsRead = tmpNumRelayCountsRead;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Uses the same ref-local pattern as the single relay count. The position comes back as a raw
    /// uint and is not mapped to any enum here.
    /// </summary>
    public static void SwitchGetSingleRelayPos(string relayName, out uint relayPos, ILogger logger) {
        byte[] tmpRelayName = Utf8.ConvertString(relayName);
        uint tmpRelayPos = 0;
        int DAQExceptionError = Native.DAQmxSwitchGetSingleRelayPos(tmpRelayName, ref tmpRelayPos);
        relayPos = tmpRelayPos;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Position counterpart of SwitchGetMultiRelayCount: same loop, restart handling and output
    /// order, with a uint position array and its own reported count.
    /// </summary>
    public static void SwitchGetMultiRelayPos(string relayList, out uint[] relayPos, out uint numRelayPossRead , ILogger logger) {
        byte[] tmpRelayList = Utf8.ConvertString(relayList);
        int tmpArraySize = 0;
        int DAQExceptionError;
        uint[] tmpRelayPos;
        uint tmpNumRelayPossRead;
        while (true) {
            tmpRelayPos = new uint[tmpArraySize];
            tmpNumRelayPossRead = 0;
            DAQExceptionError = Native.DAQmxSwitchGetMultiRelayPos(tmpRelayList, tmpRelayPos, (uint)tmpArraySize, ref tmpNumRelayPossRead);
            if (DAQExceptionError == RestartStringRedux1) {
                tmpArraySize = 0;
                continue;
            }
            if (0 < DAQExceptionError && tmpArraySize == 0) {
                tmpArraySize = DAQExceptionError;
                continue;
            }
            break;
        }
        // The array and the reported count both come from the final pass, before the status check,
        // as in the count variant.
        relayPos = tmpRelayPos;
        numRelayPossRead = tmpNumRelayPossRead;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Only the device name crosses the boundary. The result is the status code alone, checked by
    /// ThrowOnError.
    /// </summary>
    public static void SwitchWaitForSettling(string deviceName, ILogger logger) {
        byte[] tmpDeviceName = Utf8.ConvertString(deviceName);
        int DAQExceptionError = Native.DAQmxSwitchWaitForSettling(tmpDeviceName);
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Passes a newly created object as the value argument and hands that same reference back
    /// through value. The managed code neither inspects nor converts it, and attribute is a plain
    /// int ID.
    /// </summary>
    public static void GetSwitchChanAttribute(string switchChannelName, int attribute, out object value, ILogger logger) {
        byte[] tmpSwitchChannelName = Utf8.ConvertString(switchChannelName);
        object tmpValue = new object();
        int DAQExceptionError = Native.DAQmxGetSwitchChanAttribute(tmpSwitchChannelName, attribute, tmpValue);
        value = tmpValue;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Routes a source terminal to a destination with the given signal modifiers. Both names are
    /// converted independently and the modifiers enum is passed as is.
    /// </summary>
    public static void ConnectTerms(string sourceTerminal, string destinationTerminal, SignalModifiers signalModifiers, ILogger logger) {
        byte[] tmpSourceTerminal = Utf8.ConvertString(sourceTerminal);
        byte[] tmpDestinationTerminal = Utf8.ConvertString(destinationTerminal);
        int DAQExceptionError = Native.DAQmxConnectTerms(tmpSourceTerminal,tmpDestinationTerminal, signalModifiers);
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Counterpart of ConnectTerms that takes only the two terminal names and no modifiers.
    /// </summary>
    public static void DisconnectTerms(string sourceTerminal, string destinationTerminal, ILogger logger) {
        byte[] tmpSourceTerminal = Utf8.ConvertString(sourceTerminal);
        byte[] tmpDestinationTerminal = Utf8.ConvertString(destinationTerminal);
        int DAQExceptionError = Native.DAQmxDisconnectTerms(tmpSourceTerminal,tmpDestinationTerminal);
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Single-terminal call in which the output terminal name is the only argument.
    /// </summary>
    public static void TristateOutputTerm(string outputTerminal, ILogger logger) {
        byte[] tmpOutputTerminal = Utf8.ConvertString(outputTerminal);
        int DAQExceptionError = Native.DAQmxTristateOutputTerm(tmpOutputTerminal);
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Device-level action driven only by the device name. Any failure surfaces solely through the
    /// status code.
    /// </summary>
    public static void ResetDevice(string deviceName, ILogger logger) {
        byte[] tmpDeviceName = Utf8.ConvertString(deviceName);
        int DAQExceptionError = Native.DAQmxResetDevice(tmpDeviceName);
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Same shape as ResetDevice: converts one name, makes one native call and checks one status.
    /// </summary>
    public static void SelfTestDevice(string deviceName, ILogger logger) {
        byte[] tmpDeviceName = Utf8.ConvertString(deviceName);
        int DAQExceptionError = Native.DAQmxSelfTestDevice(tmpDeviceName);
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Same device-name-only shape. How long the call runs is up to the native layer, since this
    /// method does not wait or poll.
    /// </summary>
    public static void SelfCal(string deviceName, ILogger logger) {
        byte[] tmpDeviceName = Utf8.ConvertString(deviceName);
        int DAQExceptionError = Native.DAQmxSelfCal(tmpDeviceName);
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Returns the last self-calibration time as five separate uint fields, each starting at 0 and
    /// written by ref. No seconds are returned and nothing is combined. A caller that builds a
    /// System.DateTime from them gets an exception if month or day remains 0.
    /// </summary>
    public static void GetSelfCalLastDateAndTime(string deviceName, out uint year, out uint month, out uint day , out uint hour , out uint minute , ILogger logger) {
        byte[] tmpDeviceName = Utf8.ConvertString(deviceName);
        uint tmpYear = 0;
        uint tmpMonth = 0;
        uint tmpDay = 0;
        uint tmpHour = 0;
        uint tmpMinute = 0;
        // All five fields are passed by ref in a single call, so they come from one native reading
        // rather than several.
        int DAQExceptionError = Native.DAQmxGetSelfCalLastDateAndTime(tmpDeviceName, ref tmpYear, ref tmpMonth, ref tmpDay, ref tmpHour, ref tmpMinute);
        year = tmpYear;
        month = tmpMonth;
        day = tmpDay;
        hour = tmpHour;
        minute = tmpMinute;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Reads the time as one CVIAbsoluteTime struct through an out argument and converts it with
    /// DaqTypeConversion into PrecisionDateTime. The conversion runs before ThrowOnError, so it is
    /// applied to whatever the struct holds even when the call failed.
    /// </summary>
    public static void GetSelfCalLastDateAndTimeEx(string deviceName, out PrecisionDateTime timestamp , ILogger logger) {
        byte[] tmpDeviceName = Utf8.ConvertString(deviceName);
        CVIAbsoluteTime tmpTimestampTemp = new CVIAbsoluteTime();
        int DAQExceptionError = Native.DAQmxGetSelfCalLastDateAndTimeEx(tmpDeviceName, out tmpTimestampTemp);
        PrecisionDateTime tmpTimestamp = DaqTypeConversion.CVIAbsoluteTimeToPrecisionDateTime(tmpTimestampTemp);
        timestamp = tmpTimestamp;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Overload that differs only by its out type. It makes the same native call and converts with
    /// CVIAbsoluteTimeToDateTime; C# picks the overload from the declared type of the caller's out
    /// variable.
    /// </summary>
    public static void GetSelfCalLastDateAndTimeEx(string deviceName, out System.DateTime timestamp , ILogger logger) {
        byte[] tmpDeviceName = Utf8.ConvertString(deviceName);
        CVIAbsoluteTime tmpTimestampTemp = new CVIAbsoluteTime();
        int DAQExceptionError = Native.DAQmxGetSelfCalLastDateAndTimeEx(tmpDeviceName, out tmpTimestampTemp);
        System.DateTime tmpTimestamp = DaqTypeConversion.CVIAbsoluteTimeToDateTime(tmpTimestampTemp);
        timestamp = tmpTimestamp;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// External-calibration counterpart of GetSelfCalLastDateAndTime, with the same five
    /// zero-initialised fields and the same copy-then-check order.
    /// </summary>
    public static void GetExtCalLastDateAndTime(string deviceName, out uint year, out uint month, out uint day , out uint hour , out uint minute , ILogger logger) {
        byte[] tmpDeviceName = Utf8.ConvertString(deviceName);
        uint tmpYear = 0;
        uint tmpMonth = 0;
        uint tmpDay = 0;
        uint tmpHour = 0;
        uint tmpMinute = 0;
        int DAQExceptionError = Native.DAQmxGetExtCalLastDateAndTime(tmpDeviceName, ref tmpYear, ref tmpMonth, ref tmpDay, ref tmpHour, ref tmpMinute);
        year = tmpYear;
        month = tmpMonth;
        day = tmpDay;
        hour = tmpHour;
        minute = tmpMinute;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// External-calibration PrecisionDateTime overload. The struct is converted before the status
    /// check, exactly as in the self-calibration version.
    /// </summary>
    public static void GetExtCalLastDateAndTimeEx(string deviceName, out PrecisionDateTime timestamp , ILogger logger) {
        byte[] tmpDeviceName = Utf8.ConvertString(deviceName);
        CVIAbsoluteTime tmpTimestampTemp = new CVIAbsoluteTime();
        int DAQExceptionError = Native.DAQmxGetExtCalLastDateAndTimeEx(tmpDeviceName, out tmpTimestampTemp);
        PrecisionDateTime tmpTimestamp = DaqTypeConversion.CVIAbsoluteTimeToPrecisionDateTime(tmpTimestampTemp);
        timestamp = tmpTimestamp;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// External-calibration System.DateTime overload, paired with the one above. Only the
    /// conversion helper differs.
    /// </summary>
    public static void GetExtCalLastDateAndTimeEx(string deviceName, out System.DateTime timestamp , ILogger logger) {
        byte[] tmpDeviceName = Utf8.ConvertString(deviceName);
        CVIAbsoluteTime tmpTimestampTemp = new CVIAbsoluteTime();
        int DAQExceptionError = Native.DAQmxGetExtCalLastDateAndTimeEx(tmpDeviceName, out tmpTimestampTemp);
        System.DateTime tmpTimestamp = DaqTypeConversion.CVIAbsoluteTimeToDateTime(tmpTimestampTemp);
        timestamp = tmpTimestamp;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Device-name-only call whose outcome is reported through the status code alone.
    /// </summary>
    public static void RestoreLastExtCalConst(string deviceName, ILogger logger) {
        byte[] tmpDeviceName = Utf8.ConvertString(deviceName);
        int DAQExceptionError = Native.DAQmxRestoreLastExtCalConst(tmpDeviceName);
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// calSupported is returned as the raw int the native call wrote, starting from 0, and is not
    /// converted to bool.
    /// </summary>
    public static void DeviceSupportsCal(string deviceName, out int calSupported, ILogger logger) {
        byte[] tmpDeviceName = Utf8.ConvertString(deviceName);
        int tmpCalSupported = 0;
        int DAQExceptionError = Native.DAQmxDeviceSupportsCal(tmpDeviceName, ref tmpCalSupported);
        calSupported = tmpCalSupported;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Converts the device name, the current password and the new password, and passes them in that
    /// order. The conversions run in a different sequence than the parameters, but each is
    /// independent, so only the argument order of the native call matters.
    /// </summary>
    public static void ChangeExtCalPassword(string deviceName, string password, string newPassword, ILogger logger) {
        byte[] tmpDeviceName = Utf8.ConvertString(deviceName);
        byte[] tmpNewPassword;
        byte[] tmpPassword = Utf8.ConvertString(password);
        tmpNewPassword = Utf8.ConvertString(newPassword);
        int DAQExceptionError = Native.DAQmxChangeExtCalPassword(tmpDeviceName,tmpPassword, tmpNewPassword);
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// String sizing loop with two inputs, device name and channel names. Both are converted once
    /// before the loop and reused unchanged on every pass.
    /// </summary>
    public static void GetPossibleSCExpressCalAccConnections(string deviceName, string channelNames, out string connections , ILogger logger) {
        byte[] tmpDeviceName = Utf8.ConvertString(deviceName);
        byte[] tmpChannelNames = Utf8.ConvertString(channelNames);
        int tmpArraySize = 0;
        int DAQExceptionError = 0;
        Utf8.Builder tmpConnections;
        while (true) {
            tmpConnections = new Utf8.Builder(tmpArraySize);
            DAQExceptionError = Native.DAQmxGetPossibleSCExpressCalAccConnections(tmpDeviceName, tmpChannelNames, tmpConnections.Bytes,
                (uint)tmpArraySize);
            if (DAQExceptionError == RestartStringRedux1 ||
                DAQExceptionError == DAQmxSuccessBufferTooSmall) {
                tmpArraySize = 0;
                continue;
            }
            if (0 < DAQExceptionError && tmpArraySize == 0) {
                tmpArraySize = DAQExceptionError;
                continue;
            }
            break;
        }
        // The connections string comes from the last pass's builder and is assigned before the
        // status check.
        connections = tmpConnections.ToString();
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Passes the physical channel and a file path, both as UTF-8. The path is not checked on the
    /// managed side.
    /// </summary>
    public static void ConfigureTEDS(string physicalChannel, string filePath, ILogger logger) {
        byte[] tmpPhysicalChannel = Utf8.ConvertString(physicalChannel);
        byte[] tmpFilePath = Utf8.ConvertString(filePath);
        int DAQExceptionError = Native.DAQmxConfigureTEDS(tmpPhysicalChannel,tmpFilePath);
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Only the physical channel name is passed.
    /// </summary>
    public static void ClearTEDS(string physicalChannel, ILogger logger) {
        byte[] tmpPhysicalChannel = Utf8.ConvertString(physicalChannel);
        int DAQExceptionError = Native.DAQmxClearTEDS(tmpPhysicalChannel);
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// A null bitStream is passed as null with length 0. Otherwise its full Length is the byte
    /// count, so a 32-byte array sends 32. The options enum is forwarded unchanged.
    /// </summary>
    public static void WriteToTEDSFromArray(string physicalChannel, byte[] bitStream, WriteBasicTEDSOptions basicTEDSOptions, ILogger logger) {
        byte[] tmpPhysicalChannel = Utf8.ConvertString(physicalChannel);
        int length;
        if (bitStream != null) {
            length = bitStream.Length;
        } else {
            length = 0;
        }
        int tmpBitStreamSize = length;
        int DAQExceptionError = Native.DAQmxWriteToTEDSFromArray(tmpPhysicalChannel,bitStream, (uint)tmpBitStreamSize, basicTEDSOptions);
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// File-based variant of the TEDS write. It takes the same options argument, but the data
    /// source is a UTF-8 path instead of a byte array.
    /// </summary>
    public static void WriteToTEDSFromFile(string physicalChannel, string filePath, WriteBasicTEDSOptions basicTEDSOptions, ILogger logger) {
        byte[] tmpPhysicalChannel = Utf8.ConvertString(physicalChannel);
        byte[] tmpFilePath = Utf8.ConvertString(filePath);
        int DAQExceptionError = Native.DAQmxWriteToTEDSFromFile(tmpPhysicalChannel,tmpFilePath, basicTEDSOptions);
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Writes data to the named ID pin with its full length and the caller's formatCode; a null
    /// array gives length 0. The idPinName conversion sits between declaring length and setting it,
    /// which does not change any value passed.
    /// </summary>
    public static void WriteIDPinMemory(string deviceName, string idPinName, byte[] data, uint formatCode, ILogger logger) {
        byte[] tmpDeviceName = Utf8.ConvertString(deviceName);
        int length;
        byte[] tmpIdPinName = Utf8.ConvertString(idPinName);
        if (data != null) {
            length = data.Length;
        } else {
            length = 0;
        }
        int tmpDataSize = length;
        int DAQExceptionError = Native.DAQmxWriteIDPinMemory(tmpDeviceName,tmpIdPinName, data, (uint)tmpDataSize, formatCode);
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Reads into a caller-owned buffer rather than running a sizing loop. The buffer's Length is
    /// the capacity passed, and dataLengthRead and formatCode return through zero-initialised
    /// locals. A null buffer gives capacity 0, and the method never reallocates, so a buffer that
    /// is too small is left for the native call to report.
    /// </summary>
    public static void ReadIDPinMemory(string deviceName, string idPinName, byte[] data, out uint dataLengthRead , out uint formatCode , ILogger logger) {
        byte[] tmpDeviceName = Utf8.ConvertString(deviceName);
        int length;
        byte[] tmpIdPinName = Utf8.ConvertString(idPinName);
        if (data != null) {
            length = data.Length;
        } else {
            length = 0;
        }
        int tmpDataSize = length;
        uint tmpDataLengthRead = 0;
        uint tmpFormatCode = 0;
        int DAQExceptionError = Native.DAQmxReadIDPinMemory(tmpDeviceName,tmpIdPinName, data, (uint)tmpDataSize, ref tmpDataLengthRead, ref tmpFormatCode);
        // Only the first dataLengthRead bytes of data are meaningful after the call; the method
        // does not trim or copy the buffer.
        dataLengthRead = tmpDataLengthRead;
        formatCode = tmpFormatCode;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Converts the scale name, the save-as name and the author, and passes them with options in
    /// native argument order. options is a raw uint whose bits are not interpreted here.
    /// </summary>
    public static void SaveScale(string scaleName, string saveAs, string author, uint options , ILogger logger) {
        byte[] tmpScaleName = Utf8.ConvertString(scaleName);
        byte[] tmpAuthor;
        byte[] tmpSaveAs = Utf8.ConvertString(saveAs);
        tmpAuthor = Utf8.ConvertString(author);
        int DAQExceptionError = Native.DAQmxSaveScale(tmpScaleName,tmpSaveAs, tmpAuthor, options);
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Deletes by saved task name only; no author or options are involved.
    /// </summary>
    public static void DeleteSavedTask(string taskName, ILogger logger) {
        byte[] tmpTaskName = Utf8.ConvertString(taskName);
        int DAQExceptionError = Native.DAQmxDeleteSavedTask(tmpTaskName);
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Same single-name shape as DeleteSavedTask, applied to a saved global channel name.
    /// </summary>
    public static void DeleteSavedGlobalChan(string channelName, ILogger logger) {
        byte[] tmpChannelName = Utf8.ConvertString(channelName);
        int DAQExceptionError = Native.DAQmxDeleteSavedGlobalChan(tmpChannelName);
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Same single-name shape, applied to a saved scale name such as one written by SaveScale.
    /// </summary>
    public static void DeleteSavedScale(string scaleName, ILogger logger) {
        byte[] tmpScaleName = Utf8.ConvertString(scaleName);
        int DAQExceptionError = Native.DAQmxDeleteSavedScale(tmpScaleName);
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Passes the caller's PowerUpStates array with its Length as the count, and count 0 when it is
    /// null. The number of entries is not related to the channels in channelNames here; both go to
    /// the native call as given.
    /// </summary>
    public static void SetDigitalPowerUpStatesEx(string channelNames, PowerUpStates[] stateArray, ILogger logger) {
        byte[] tmpChannelNames = Utf8.ConvertString(channelNames);
        int length;
        if (stateArray != null) {
            length = stateArray.Length;
        } else {
            length = 0;
        }
        int tmpStateArraySize = length;
        int DAQExceptionError = Native.DAQmxSetDigitalPowerUpStatesEx(tmpChannelNames,stateArray, (uint)tmpStateArraySize);
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Unlike the sizing-loop getters, the caller supplies both the array and its size.
    /// arraySizePtr goes in as the capacity, and because it is passed by ref the native call can
    /// write back through it, so the caller reads it after return.
    /// </summary>
    public static void GetDigitalPowerUpStatesEx(string channelNames, PowerUpStates[] stateArray, ref uint arraySizePtr, ILogger logger) {
        byte[] tmpChannelNames = Utf8.ConvertString(channelNames);
        int DAQExceptionError = Native.DAQmxGetDigitalPowerUpStatesEx(tmpChannelNames, stateArray, ref arraySizePtr);
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Pull-up/pull-down counterpart of SetDigitalPowerUpStatesEx, with the same null-to-zero count
    /// and no pairing check.
    /// </summary>
    public static void SetDigitalPullUpPullDownStatesEx(string channelNames, PullUpPullDownStates[] stateArray, ILogger logger) {
        byte[] tmpChannelNames = Utf8.ConvertString(channelNames);
        int length;
        if (stateArray != null) {
            length = stateArray.Length;
        } else {
            length = 0;
        }
        int tmpStateArraySize = length;
        int DAQExceptionError = Native.DAQmxSetDigitalPullUpPullDownStatesEx(tmpChannelNames,stateArray, (uint)tmpStateArraySize);
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Pull-up/pull-down counterpart of GetDigitalPowerUpStatesEx. The caller owns the array, and
    /// arraySizePtr is both the capacity in and whatever the native call writes back.
    /// </summary>
    public static void GetDigitalPullUpPullDownStatesEx(string channelNames, PullUpPullDownStates[] stateArray, ref uint arraySizePtr, ILogger logger) {
        byte[] tmpChannelNames = Utf8.ConvertString(channelNames);
        int DAQExceptionError = Native.DAQmxGetDigitalPullUpPullDownStatesEx(tmpChannelNames, stateArray, ref arraySizePtr);
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Splits each AOPowerUpState into two parallel arrays, one of double states and one of int
    /// channel types, because the native call takes them separately. A null value gives null arrays
    /// and a count of 0.
    /// </summary>
    public static void SetAnalogPowerUpStatesWithOutputType(string channelNames, AOPowerUpState[] value, ILogger logger) {
        byte[] tmpChannelNames = Utf8.ConvertString(channelNames);
        int length;
        if (value != null) {
            length = value.Length;
        } else {
            length = 0;
        }
        int getcount = length;
        double[] states;
        // The null test is repeated for each array, so both are null or both have getcount
        // elements; they never differ in length.
        if (value != null) {
            states = new double[getcount];
        } else {
            states = null;
        }
        double[] tmpStateArray = states;
        int[] channelTypes;
        if (value != null) {
            channelTypes = new int[getcount];
        } else {
            channelTypes = null;
        }
        int[] tmpChannelTypeArray = channelTypes;
        // Copies State and ChannelType for each index. The 0 < getcount guard keeps the do-while
        // from touching index 0 when value is null or empty.
        int i = 0;
        if (0 < getcount) {
            do {
                tmpStateArray[i] = value[i].State;
                tmpChannelTypeArray[i] = value[i].ChannelType;
                i = i + 1;
            } while (i < getcount);
        }
        // States, channel types and one shared count go to the native call. Two entries (1.5, t0)
        // and (0.0, t1) become the arrays [1.5, 0.0] and [t0, t1] with count 2.
        int DAQExceptionError = Native.DAQmxSetAnalogPowerUpStatesWithOutputType(tmpChannelNames,tmpStateArray, tmpChannelTypeArray, (uint)getcount);
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// The caller's value array sets the capacity. Parallel state and type arrays of that length
    /// are allocated, filled by the native call, and then copied back into value element by
    /// element.
    /// </summary>
    public static void GetAnalogPowerUpStatesWithOutputType(string channelNames, AOPowerUpState[] value, ref uint arraySizePtr, ILogger logger) {
        byte[] tmpChannelNames = Utf8.ConvertString(channelNames);
        int length;
        if (value != null) {
            length = value.Length;
        } else {
            length = 0;
        }
        int getcount = length;
        int[] channelTypes;
        double[] states;
        if (value != null) {
            states = new double[getcount];
        } else {
            states = null;
        }
        double[] tmpStateArray = states;
        if (value != null) {
            channelTypes = new int[getcount];
        } else {
            channelTypes = null;
        }
        int[] tmpChannelTypeArray = channelTypes;
        // arraySizePtr is passed through by ref. The copy loop below still uses the original
        // getcount and not any value the native call writes back.
        int DAQExceptionError = Native.DAQmxGetAnalogPowerUpStatesWithOutputType(tmpChannelNames, tmpStateArray, tmpChannelTypeArray, ref arraySizePtr);
        // The copy-back runs before ThrowOnError, so every element of value is overwritten even if
        // the call failed, with zero wherever the native call did not write.
        int i = 0;
        if (0 < getcount) {
            do {
                value[i].State = tmpStateArray[i];
                value[i].ChannelType = tmpChannelTypeArray[i];
                i = i + 1;
            } while (i < getcount);
        }
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Sets the device's power-up logic family with a single native call. The enum value is
    /// forwarded unchanged.
    /// </summary>
    public static void SetDigitalLogicFamilyPowerUpState(string deviceName, LogicFamily logicFamily, ILogger logger) {
        byte[] tmpDeviceName = Utf8.ConvertString(deviceName);
        int DAQExceptionError = Native.DAQmxSetDigitalLogicFamilyPowerUpState(tmpDeviceName, logicFamily);
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Reads the power-up logic family into a local starting at the enum's zero value, then copies
    /// it out before the status check.
    /// </summary>
    public static void GetDigitalLogicFamilyPowerUpState(string deviceName, out LogicFamily logicFamily, ILogger logger) {
        byte[] tmpDeviceName = Utf8.ConvertString(deviceName);
        LogicFamily tmpLogicFamily = 0;
        int DAQExceptionError = Native.DAQmxGetDigitalLogicFamilyPowerUpState(tmpDeviceName, ref tmpLogicFamily);
        logicFamily = tmpLogicFamily;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Returns the device name the native layer reports, using the string sizing loop. Each pass
    /// repeats the whole native call with the same IP address, name, reservation flag and timeout,
    /// including the sizing pass with an empty buffer.
    /// </summary>
    public static void AddNetworkDevice(string IPAddress, string deviceName, int attemptReservation, double timeout, out string deviceNameOut, ILogger logger) {
        byte[] tmpIPAddress = Utf8.ConvertString(IPAddress);
        byte[] tmpDeviceName = Utf8.ConvertString(deviceName);
        int tmpArraySize = 0;
        int DAQExceptionError = 0;
        Utf8.Builder tmpDeviceNameOut;
        while (true) {
            tmpDeviceNameOut = new Utf8.Builder(tmpArraySize);
            DAQExceptionError = Native.DAQmxAddNetworkDevice(tmpIPAddress, tmpDeviceName,attemptReservation,timeout, tmpDeviceNameOut.Bytes,
                (uint)tmpArraySize);
            if (DAQExceptionError == RestartStringRedux1 ||
                DAQExceptionError == DAQmxSuccessBufferTooSmall) {
                tmpArraySize = 0;
                continue;
            }
            if (0 < DAQExceptionError && tmpArraySize == 0) {
                tmpArraySize = DAQExceptionError;
                continue;
            }
            break;
        }
        // deviceNameOut comes from the final builder. After a break at size 0 that builder is
        // empty, and the resulting string comes from it.
        deviceNameOut = tmpDeviceNameOut.ToString();
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Removal by device name alone.
    /// </summary>
    public static void DeleteNetworkDevice(string deviceName, ILogger logger) {
        byte[] tmpDeviceName = Utf8.ConvertString(deviceName);
        int DAQExceptionError = Native.DAQmxDeleteNetworkDevice(tmpDeviceName);
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Passes the device name and overrideReservation as a raw int. No other state is involved.
    /// </summary>
    public static void ReserveNetworkDevice(string deviceName, int overrideReservation, ILogger logger) {
        byte[] tmpDeviceName = Utf8.ConvertString(deviceName);
        int DAQExceptionError = Native.DAQmxReserveNetworkDevice(tmpDeviceName, overrideReservation);
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Releases by device name only. It takes no override flag, unlike ReserveNetworkDevice.
    /// </summary>
    public static void UnreserveNetworkDevice(string deviceName, ILogger logger) {
        byte[] tmpDeviceName = Utf8.ConvertString(deviceName);
        int DAQExceptionError = Native.DAQmxUnreserveNetworkDevice(tmpDeviceName);
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Passes the chassis/device/port list as one string and the timeout as a double, with no
    /// parsing on the managed side.
    /// </summary>
    public static void AutoConfigureCDAQSyncConnections(string chassisDevicesPorts, double timeout, ILogger logger) {
        byte[] tmpChassisDevicesPorts = Utf8.ConvertString(chassisDevicesPorts);
        int DAQExceptionError = Native.DAQmxAutoConfigureCDAQSyncConnections(tmpChassisDevicesPorts, timeout);
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// String sizing loop with no inputs: only the buffer and its size reach the native call.
    /// </summary>
    public static void GetAutoConfiguredCDAQSyncConnections(out string portList, ILogger logger) {
        int tmpArraySize = 0;
        int DAQExceptionError = 0;
        Utf8.Builder tmpPortList;
        while (true) {
            tmpPortList = new Utf8.Builder(tmpArraySize);
            DAQExceptionError = Native.DAQmxGetAutoConfiguredCDAQSyncConnections(tmpPortList.Bytes,
                (uint)tmpArraySize);
            if (DAQExceptionError == RestartStringRedux1 ||
                DAQExceptionError == DAQmxSuccessBufferTooSmall) {
                tmpArraySize = 0;
                continue;
            }
            if (0 < DAQExceptionError && tmpArraySize == 0) {
                tmpArraySize = DAQExceptionError;
                continue;
            }
            break;
        }
        // The port list comes from the last builder and is assigned before the status check, as in
        // the other string getters.
        portList = tmpPortList.ToString();
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// disconnectedPortsExist is the raw int from the native call, starting at 0. The chassis list
    /// and timeout are passed as in AutoConfigureCDAQSyncConnections.
    /// </summary>
    public static void AreConfiguredCDAQSyncPortsDisconnected(string chassisDevicesPorts, double timeout, out int disconnectedPortsExist , ILogger logger) {
        byte[] tmpChassisDevicesPorts = Utf8.ConvertString(chassisDevicesPorts);
        int tmpDisconnectedPortsExist = 0;
        int DAQExceptionError = Native.DAQmxAreConfiguredCDAQSyncPortsDisconnected(tmpChassisDevicesPorts, timeout, ref tmpDisconnectedPortsExist);
        disconnectedPortsExist = tmpDisconnectedPortsExist;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Input-free string sizing loop, the same shape as GetAutoConfiguredCDAQSyncConnections but
    /// calling the disconnected-ports query.
    /// </summary>
    public static void GetDisconnectedCDAQSyncPorts(out string portList, ILogger logger) {
        int tmpArraySize = 0;
        int DAQExceptionError = 0;
        Utf8.Builder tmpPortList;
        while (true) {
            tmpPortList = new Utf8.Builder(tmpArraySize);
            DAQExceptionError = Native.DAQmxGetDisconnectedCDAQSyncPorts(tmpPortList.Bytes,
                (uint)tmpArraySize);
            if (DAQExceptionError == RestartStringRedux1 ||
                DAQExceptionError == DAQmxSuccessBufferTooSmall) {
                tmpArraySize = 0;
                continue;
            }
            if (0 < DAQExceptionError && tmpArraySize == 0) {
                tmpArraySize = DAQExceptionError;
                continue;
            }
            break;
        }
        portList = tmpPortList.ToString();
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Passes the port list as one UTF-8 string and returns nothing but the status.
    /// </summary>
    public static void AddCDAQSyncConnection(string portList, ILogger logger) {
        byte[] tmpPortList = Utf8.ConvertString(portList);
        int DAQExceptionError = Native.DAQmxAddCDAQSyncConnection(tmpPortList);
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Removal counterpart of AddCDAQSyncConnection, taking the same single port-list string.
    /// </summary>
    public static void RemoveCDAQSyncConnection(string portList, ILogger logger) {
        byte[] tmpPortList = Utf8.ConvertString(portList);
        int DAQExceptionError = Native.DAQmxRemoveCDAQSyncConnection(tmpPortList);
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Looks up the text for errorCode with the string sizing loop. The status of this lookup, not
    /// errorCode, is what goes to ThrowOnError, so looking up an error code does not by itself
    /// trigger a throw for that code.
    /// </summary>
    public static void GetErrorString(int errorCode, out string errorString, ILogger logger) {
        int tmpArraySize = 0;
        int DAQExceptionError = 0;
        Utf8.Builder tmpErrorString;
        while (true) {
            tmpErrorString = new Utf8.Builder(tmpArraySize);
            // errorCode is passed unchanged on every pass, so the sizing query and the data query
            // describe the same code.
            DAQExceptionError = Native.DAQmxGetErrorString(errorCode, tmpErrorString.Bytes, (uint)tmpArraySize);
            if (DAQExceptionError == RestartStringRedux1 ||
                DAQExceptionError == DAQmxSuccessBufferTooSmall) {
                tmpArraySize = 0;
                continue;
            }
            if (0 < DAQExceptionError && tmpArraySize == 0) {
                tmpArraySize = DAQExceptionError;
                continue;
            }
            break;
        }
        errorString = tmpErrorString.ToString();
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Reads the extended description with the string loop and takes no inputs. ThrowOnError sees
    /// only the status of this read.
    /// </summary>
    public static void GetExtendedErrorInfo(out string errorString, ILogger logger) {
        int tmpArraySize = 0;
        int DAQExceptionError = 0;
        Utf8.Builder tmpErrorString;
        while (true) {
            tmpErrorString = new Utf8.Builder(tmpArraySize);
            DAQExceptionError = Native.DAQmxGetExtendedErrorInfo(tmpErrorString.Bytes, (uint)tmpArraySize);
            if (DAQExceptionError == RestartStringRedux1 ||
                DAQExceptionError == DAQmxSuccessBufferTooSmall) {
                tmpArraySize = 0;
                continue;
            }
            if (0 < DAQExceptionError && tmpArraySize == 0) {
                tmpArraySize = DAQExceptionError;
                continue;
            }
            break;
        }
        errorString = tmpErrorString.ToString();
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Self-calibration support flag returned as the raw int, starting at 0.
    /// </summary>
    public static void GetSelfCalSupported(string deviceName, out int data, ILogger logger) {
        byte[] tmpDeviceName = Utf8.ConvertString(deviceName);
        int tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetSelfCalSupported(tmpDeviceName, ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Reads a double temperature value into a local initialised to 0. If the native call leaves it
    /// untouched, the caller receives 0.
    /// </summary>
    public static void GetSelfCalLastTemp(string deviceName, out double data, ILogger logger) {
        byte[] tmpDeviceName = Utf8.ConvertString(deviceName);
        double tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetSelfCalLastTemp(tmpDeviceName, ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Reads the recommended interval as a uint. The value is not converted to any time unit here.
    /// </summary>
    public static void GetExtCalRecommendedInterval(string deviceName, out uint data, ILogger logger) {
        byte[] tmpDeviceName = Utf8.ConvertString(deviceName);
        uint tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetExtCalRecommendedInterval(tmpDeviceName, ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// External-calibration counterpart of GetSelfCalLastTemp, with the same zero-initialised
    /// double.
    /// </summary>
    public static void GetExtCalLastTemp(string deviceName, out double data, ILogger logger) {
        byte[] tmpDeviceName = Utf8.ConvertString(deviceName);
        double tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetExtCalLastTemp(tmpDeviceName, ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// String sizing loop for the device's user-defined calibration text. The device name is
    /// converted once and reused on each pass.
    /// </summary>
    public static void GetCalUserDefinedInfo(string deviceName, out string data, ILogger logger) {
        byte[] tmpDeviceName = Utf8.ConvertString(deviceName);
        int tmpArraySize = 0;
        int DAQExceptionError = 0;
        Utf8.Builder tmpData;
        while (true) {
            tmpData = new Utf8.Builder(tmpArraySize);
            DAQExceptionError = Native.DAQmxGetCalUserDefinedInfo(tmpDeviceName, tmpData.Bytes,
                (uint)tmpArraySize);
            if (DAQExceptionError == RestartStringRedux1 ||
                DAQExceptionError == DAQmxSuccessBufferTooSmall) {
                tmpArraySize = 0;
                continue;
            }
            if (0 < DAQExceptionError && tmpArraySize == 0) {
                tmpArraySize = DAQExceptionError;
                continue;
            }
            break;
        }
        data = tmpData.ToString();
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Converts the device name and the text and sends both in a single call. The text is not
    /// checked against GetCalUserDefinedInfoMaxSize here, so an over-long string is left to the
    /// native call to reject.
    /// </summary>
    public static void SetCalUserDefinedInfo(string deviceName, string data, ILogger logger) {
        byte[] tmpDeviceName = Utf8.ConvertString(deviceName);
        byte[] tmpData = Utf8.ConvertString(data);
        int DAQExceptionError = Native.DAQmxSetCalUserDefinedInfo(tmpDeviceName,tmpData);
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Reads the maximum size as a uint. Nothing in this class consults it.
    /// </summary>
    public static void GetCalUserDefinedInfoMaxSize(string deviceName, out uint data, ILogger logger) {
        byte[] tmpDeviceName = Utf8.ConvertString(deviceName);
        uint tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetCalUserDefinedInfoMaxSize(tmpDeviceName, ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Reads the current device temperature as a double starting at 0.
    /// </summary>
    public static void GetCalDevTemp(string deviceName, out double data, ILogger logger) {
        byte[] tmpDeviceName = Utf8.ConvertString(deviceName);
        double tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetCalDevTemp(tmpDeviceName, ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Reads the accessory connection count as a uint.
    /// </summary>
    public static void GetCalAccConnectionCount(string deviceName, out uint data, ILogger logger) {
        byte[] tmpDeviceName = Utf8.ConvertString(deviceName);
        uint tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetCalAccConnectionCount(tmpDeviceName, ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Writes the accessory connection count as given. The uint is passed unchanged, so 0 is sent
    /// as 0.
    /// </summary>
    public static void SetCalAccConnectionCount(string deviceName, uint data, ILogger logger) {
        byte[] tmpDeviceName = Utf8.ConvertString(deviceName);
        int DAQExceptionError = Native.DAQmxSetCalAccConnectionCount(tmpDeviceName,data);
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Reads the recommended limit for the connection count. It is not compared with the value set
    /// through SetCalAccConnectionCount here.
    /// </summary>
    public static void GetCalRecommendedAccConnectionCountLimit(string deviceName, out uint data, ILogger logger) {
        byte[] tmpDeviceName = Utf8.ConvertString(deviceName);
        uint tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetCalRecommendedAccConnectionCountLimit(tmpDeviceName, ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Simulation flag returned as the raw int the native call wrote.
    /// </summary>
    public static void GetDevIsSimulated(string device, out int data, ILogger logger) {
        byte[] tmpDevice = Utf8.ConvertString(device);
        int tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetDevIsSimulated(tmpDevice, ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Reads the product category into an enum local that starts at its zero value.
    /// </summary>
    public static void GetDevProductCategory(string device, out ProductCategory data, ILogger logger) {
        byte[] tmpDevice = Utf8.ConvertString(device);
        ProductCategory tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetDevProductCategory(tmpDevice, ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// String sizing loop returning the product type text.
    /// </summary>
    public static void GetDevProductType(string device, out string data, ILogger logger) {
        byte[] tmpDevice = Utf8.ConvertString(device);
        int tmpArraySize = 0;
        int DAQExceptionError = 0;
        Utf8.Builder tmpData;
        while (true) {
            tmpData = new Utf8.Builder(tmpArraySize);
            DAQExceptionError = Native.DAQmxGetDevProductType(tmpDevice, tmpData.Bytes,
                (uint)tmpArraySize);
            if (DAQExceptionError == RestartStringRedux1 ||
                DAQExceptionError == DAQmxSuccessBufferTooSmall) {
                tmpArraySize = 0;
                continue;
            }
            if (0 < DAQExceptionError && tmpArraySize == 0) {
                tmpArraySize = DAQExceptionError;
                continue;
            }
            break;
        }
        data = tmpData.ToString();
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Reads the product number as a uint, with no formatting applied.
    /// </summary>
    public static void GetDevProductNum(string device, out uint data, ILogger logger) {
        byte[] tmpDevice = Utf8.ConvertString(device);
        uint tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetDevProductNum(tmpDevice, ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Reads the device serial number as a uint. Any hexadecimal display is left to the caller.
    /// </summary>
    public static void GetDevSerialNum(string device, out uint data, ILogger logger) {
        byte[] tmpDevice = Utf8.ConvertString(device);
        uint tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetDevSerialNum(tmpDevice, ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// String sizing loop; the accessory product types come back as one string and are not split
    /// here.
    /// </summary>
    public static void GetDevAccessoryProductTypes(string device, out string data, ILogger logger) {
        byte[] tmpDevice = Utf8.ConvertString(device);
        int tmpArraySize = 0;
        int DAQExceptionError = 0;
        Utf8.Builder tmpData;
        while (true) {
            tmpData = new Utf8.Builder(tmpArraySize);
            DAQExceptionError = Native.DAQmxGetDevAccessoryProductTypes(tmpDevice, tmpData.Bytes,
                (uint)tmpArraySize);
            if (DAQExceptionError == RestartStringRedux1 ||
                DAQExceptionError == DAQmxSuccessBufferTooSmall) {
                tmpArraySize = 0;
                continue;
            }
            if (0 < DAQExceptionError && tmpArraySize == 0) {
                tmpArraySize = DAQExceptionError;
                continue;
            }
            break;
        }
        data = tmpData.ToString();
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Array sizing loop over uint. The returned array's Length equals the positive value from the
    /// sizing call, or 0 if that call returned 0 or an error.
    /// </summary>
    public static void GetDevAccessoryProductNums(string device, out uint[] data, ILogger logger) {
        byte[] tmpDevice = Utf8.ConvertString(device);
        int tmpArraySize = 0;
        int DAQExceptionError;
        uint[] tmpData;
        while (true) {
            tmpData = new uint[tmpArraySize];
            DAQExceptionError = Native.DAQmxGetDevAccessoryProductNums(tmpDevice, tmpData, (uint)tmpArraySize);
            if (DAQExceptionError == RestartStringRedux1) {
                tmpArraySize = 0;
                continue;
            }
            if (0 < DAQExceptionError && tmpArraySize == 0) {
                tmpArraySize = DAQExceptionError;
                continue;
            }
            break;
        }
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Same uint array loop as the accessory product numbers, calling the accessory serial-number
    /// query.
    /// </summary>
    public static void GetDevAccessorySerialNums(string device, out uint[] data, ILogger logger) {
        byte[] tmpDevice = Utf8.ConvertString(device);
        int tmpArraySize = 0;
        int DAQExceptionError;
        uint[] tmpData;
        while (true) {
            tmpData = new uint[tmpArraySize];
            DAQExceptionError = Native.DAQmxGetDevAccessorySerialNums(tmpDevice, tmpData, (uint)tmpArraySize);
            if (DAQExceptionError == RestartStringRedux1) {
                tmpArraySize = 0;
                continue;
            }
            if (0 < DAQExceptionError && tmpArraySize == 0) {
                tmpArraySize = DAQExceptionError;
                continue;
            }
            break;
        }
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Reads the carrier serial number as a uint through a zero-initialised local.
    /// </summary>
    public static void GetCarrierSerialNum(string device, out uint data, ILogger logger) {
        byte[] tmpDevice = Utf8.ConvertString(device);
        uint tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetCarrierSerialNum(tmpDevice, ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// String sizing loop returning one device name for the given device.
    /// </summary>
    public static void GetFieldDAQDevName(string device, out string data, ILogger logger) {
        byte[] tmpDevice = Utf8.ConvertString(device);
        int tmpArraySize = 0;
        int DAQExceptionError = 0;
        Utf8.Builder tmpData;
        while (true) {
            tmpData = new Utf8.Builder(tmpArraySize);
            DAQExceptionError = Native.DAQmxGetFieldDAQDevName(tmpDevice, tmpData.Bytes, (uint)tmpArraySize);
            if (DAQExceptionError == RestartStringRedux1 ||
                DAQExceptionError == DAQmxSuccessBufferTooSmall) {
                tmpArraySize = 0;
                continue;
            }
            if (0 < DAQExceptionError && tmpArraySize == 0) {
                tmpArraySize = DAQExceptionError;
                continue;
            }
            break;
        }
        data = tmpData.ToString();
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// String sizing loop whose result can hold several bank device names in one string, left
    /// unsplit.
    /// </summary>
    public static void GetFieldDAQBankDevNames(string device, out string data, ILogger logger) {
        byte[] tmpDevice = Utf8.ConvertString(device);
        int tmpArraySize = 0;
        int DAQExceptionError = 0;
        Utf8.Builder tmpData;
        while (true) {
            tmpData = new Utf8.Builder(tmpArraySize);
            DAQExceptionError = Native.DAQmxGetFieldDAQBankDevNames(tmpDevice, tmpData.Bytes,
                (uint)tmpArraySize);
            if (DAQExceptionError == RestartStringRedux1 ||
                DAQExceptionError == DAQmxSuccessBufferTooSmall) {
                tmpArraySize = 0;
                continue;
            }
            if (0 < DAQExceptionError && tmpArraySize == 0) {
                tmpArraySize = DAQExceptionError;
                continue;
            }
            break;
        }
        data = tmpData.ToString();
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// String sizing loop for the ID pin names, returned as a single string.
    /// </summary>
    public static void GetDevIDPinPinNames(string device, out string data, ILogger logger) {
        byte[] tmpDevice = Utf8.ConvertString(device);
        int tmpArraySize = 0;
        int DAQExceptionError = 0;
        Utf8.Builder tmpData;
        while (true) {
            tmpData = new Utf8.Builder(tmpArraySize);
            DAQExceptionError = Native.DAQmxGetDevIDPinPinNames(tmpDevice, tmpData.Bytes,
                (uint)tmpArraySize);
            if (DAQExceptionError == RestartStringRedux1 ||
                DAQExceptionError == DAQmxSuccessBufferTooSmall) {
                tmpArraySize = 0;
                continue;
            }
            if (0 < DAQExceptionError && tmpArraySize == 0) {
                tmpArraySize = DAQExceptionError;
                continue;
            }
            break;
        }
        data = tmpData.ToString();
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Array sizing loop with IDPinStatus elements. If the sizing call returns 3, a three-element
    /// array is allocated and returned even if the data call fills fewer.
    /// </summary>
    public static void GetDevIDPinPinStatuses(string device, out IDPinStatus[] data, ILogger logger) {
        byte[] tmpDevice = Utf8.ConvertString(device);
        int tmpArraySize = 0;
        int DAQExceptionError;
        IDPinStatus[] tmpData;
        while (true) {
            tmpData = new IDPinStatus[tmpArraySize];
            DAQExceptionError = Native.DAQmxGetDevIDPinPinStatuses(tmpDevice, tmpData, (uint)tmpArraySize);
            if (DAQExceptionError == RestartStringRedux1) {
                tmpArraySize = 0;
                continue;
            }
            if (0 < DAQExceptionError && tmpArraySize == 0) {
                tmpArraySize = DAQExceptionError;
                continue;
            }
            break;
        }
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// uint array loop for the ID pin memory family codes.
    /// </summary>
    public static void GetDevIDPinMemFamilyCodes(string device, out uint[] data, ILogger logger) {
        byte[] tmpDevice = Utf8.ConvertString(device);
        int tmpArraySize = 0;
        int DAQExceptionError;
        uint[] tmpData;
        while (true) {
            tmpData = new uint[tmpArraySize];
            DAQExceptionError = Native.DAQmxGetDevIDPinMemFamilyCodes(tmpDevice, tmpData, (uint)tmpArraySize);
            if (DAQExceptionError == RestartStringRedux1) {
                tmpArraySize = 0;
                continue;
            }
            if (0 < DAQExceptionError && tmpArraySize == 0) {
                tmpArraySize = DAQExceptionError;
                continue;
            }
            break;
        }
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// The memory serial numbers come back as a string here, unlike the other serial numbers,
    /// because this query uses the string sizing loop.
    /// </summary>
    public static void GetDevIDPinMemSerialNums(string device, out string data, ILogger logger) {
        byte[] tmpDevice = Utf8.ConvertString(device);
        int tmpArraySize = 0;
        int DAQExceptionError = 0;
        Utf8.Builder tmpData;
        while (true) {
            tmpData = new Utf8.Builder(tmpArraySize);
            DAQExceptionError = Native.DAQmxGetDevIDPinMemSerialNums(tmpDevice, tmpData.Bytes,
                (uint)tmpArraySize);
            if (DAQExceptionError == RestartStringRedux1 ||
                DAQExceptionError == DAQmxSuccessBufferTooSmall) {
                tmpArraySize = 0;
                continue;
            }
            if (0 < DAQExceptionError && tmpArraySize == 0) {
                tmpArraySize = DAQExceptionError;
                continue;
            }
            break;
        }
        data = tmpData.ToString();
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// uint array loop for the ID pin memory sizes.
    /// </summary>
    public static void GetDevIDPinMemSizes(string device, out uint[] data, ILogger logger) {
        byte[] tmpDevice = Utf8.ConvertString(device);
        int tmpArraySize = 0;
        int DAQExceptionError;
        uint[] tmpData;
        while (true) {
            tmpData = new uint[tmpArraySize];
            DAQExceptionError = Native.DAQmxGetDevIDPinMemSizes(tmpDevice, tmpData, (uint)tmpArraySize);
            if (DAQExceptionError == RestartStringRedux1) {
                tmpArraySize = 0;
                continue;
            }
            if (0 < DAQExceptionError && tmpArraySize == 0) {
                tmpArraySize = DAQExceptionError;
                continue;
            }
            break;
        }
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// String sizing loop returning the module device names of a chassis as one string.
    /// </summary>
    public static void GetDevChassisModuleDevNames(string device, out string data, ILogger logger) {
        byte[] tmpDevice = Utf8.ConvertString(device);
        int tmpArraySize = 0;
        int DAQExceptionError = 0;
        Utf8.Builder tmpData;
        while (true) {
            tmpData = new Utf8.Builder(tmpArraySize);
            DAQExceptionError = Native.DAQmxGetDevChassisModuleDevNames(tmpDevice, tmpData.Bytes,
                (uint)tmpArraySize);
            if (DAQExceptionError == RestartStringRedux1 ||
                DAQExceptionError == DAQmxSuccessBufferTooSmall) {
                tmpArraySize = 0;
                continue;
            }
            if (0 < DAQExceptionError && tmpArraySize == 0) {
                tmpArraySize = DAQExceptionError;
                continue;
            }
            break;
        }
        data = tmpData.ToString();
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Analog trigger support returned as the raw int.
    /// </summary>
    public static void GetDevAnlgTrigSupported(string device, out int data, ILogger logger) {
        byte[] tmpDevice = Utf8.ConvertString(device);
        int tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetDevAnlgTrigSupported(tmpDevice, ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Digital trigger support returned as the raw int, in the same shape as the analog query.
    /// </summary>
    public static void GetDevDigTrigSupported(string device, out int data, ILogger logger) {
        byte[] tmpDevice = Utf8.ConvertString(device);
        int tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetDevDigTrigSupported(tmpDevice, ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Time trigger support returned as the raw int.
    /// </summary>
    public static void GetDevTimeTrigSupported(string device, out int data, ILogger logger) {
        byte[] tmpDevice = Utf8.ConvertString(device);
        int tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetDevTimeTrigSupported(tmpDevice, ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// String sizing loop. The physical channel names arrive as one string, and any splitting into
    /// individual channels is left to the caller.
    /// </summary>
    public static void GetDevAIPhysicalChans(string device, out string data, ILogger logger) {
        byte[] tmpDevice = Utf8.ConvertString(device);
        int tmpArraySize = 0;
        int DAQExceptionError = 0;
        Utf8.Builder tmpData;
        while (true) {
            tmpData = new Utf8.Builder(tmpArraySize);
            DAQExceptionError = Native.DAQmxGetDevAIPhysicalChans(tmpDevice, tmpData.Bytes, (uint)tmpArraySize);
            if (DAQExceptionError == RestartStringRedux1 ||
                DAQExceptionError == DAQmxSuccessBufferTooSmall) {
                tmpArraySize = 0;
                continue;
            }
            if (0 < DAQExceptionError && tmpArraySize == 0) {
                tmpArraySize = DAQExceptionError;
                continue;
            }
            break;
        }
        data = tmpData.ToString();
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Array sizing loop with AIMeasurementType elements. An error on the sizing pass ends the loop
    /// with an empty array before ThrowOnError runs.
    /// </summary>
    public static void GetDevAISupportedMeasTypes(string device, out AIMeasurementType[] data, ILogger logger) {
        byte[] tmpDevice = Utf8.ConvertString(device);
        int tmpArraySize = 0;
        int DAQExceptionError;
        AIMeasurementType[] tmpData;
        while (true) {
            tmpData = new AIMeasurementType[tmpArraySize];
            DAQExceptionError = Native.DAQmxGetDevAISupportedMeasTypes(tmpDevice, tmpData, (uint)tmpArraySize);
            if (DAQExceptionError == RestartStringRedux1) {
                tmpArraySize = 0;
                continue;
            }
            if (0 < DAQExceptionError && tmpArraySize == 0) {
                tmpArraySize = DAQExceptionError;
                continue;
            }
            break;
        }
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Reads the maximum single-channel rate as a double starting at 0.
    /// </summary>
    public static void GetDevAIMaxSingleChanRate(string device, out double data, ILogger logger) {
        byte[] tmpDevice = Utf8.ConvertString(device);
        double tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetDevAIMaxSingleChanRate(tmpDevice, ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Reads the maximum multi-channel rate. It is separate from the single-channel figure and not
    /// derived from it here.
    /// </summary>
    public static void GetDevAIMaxMultiChanRate(string device, out double data, ILogger logger) {
        byte[] tmpDevice = Utf8.ConvertString(device);
        double tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetDevAIMaxMultiChanRate(tmpDevice, ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Reads the minimum rate as a double.
    /// </summary>
    public static void GetDevAIMinRate(string device, out double data, ILogger logger) {
        byte[] tmpDevice = Utf8.ConvertString(device);
        double tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetDevAIMinRate(tmpDevice, ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Simultaneous sampling support returned as the raw int.
    /// </summary>
    public static void GetDevAISimultaneousSamplingSupported(string device, out int data, ILogger logger) {
        byte[] tmpDevice = Utf8.ConvertString(device);
        int tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetDevAISimultaneousSamplingSupported(tmpDevice, ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Reads the number of sample timing engines as a uint.
    /// </summary>
    public static void GetDevAINumSampTimingEngines(string device, out uint data, ILogger logger) {
        byte[] tmpDevice = Utf8.ConvertString(device);
        uint tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetDevAINumSampTimingEngines(tmpDevice, ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Array sizing loop with AcquisitionType elements. Entries keep the enum's zero value wherever
    /// the native call does not write them.
    /// </summary>
    public static void GetDevAISampModes(string device, out AcquisitionType[] data, ILogger logger) {
        byte[] tmpDevice = Utf8.ConvertString(device);
        int tmpArraySize = 0;
        int DAQExceptionError;
        AcquisitionType[] tmpData;
        while (true) {
            tmpData = new AcquisitionType[tmpArraySize];
            DAQExceptionError = Native.DAQmxGetDevAISampModes(tmpDevice, tmpData, (uint)tmpArraySize);
            if (DAQExceptionError == RestartStringRedux1) {
                tmpArraySize = 0;
                continue;
            }
            if (0 < DAQExceptionError && tmpArraySize == 0) {
                tmpArraySize = DAQExceptionError;
                continue;
            }
            break;
        }
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Reads the count of sync pulse sources as a uint.
    /// </summary>
    public static void GetDevAINumSyncPulseSrcs(string device, out uint data, ILogger logger) {
        byte[] tmpDevice = Utf8.ConvertString(device);
        uint tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetDevAINumSyncPulseSrcs(tmpDevice, ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Trigger usage returned as one int with no decoding into flags here.
    /// </summary>
    public static void GetDevAITrigUsage(string device, out int data, ILogger logger) {
        byte[] tmpDevice = Utf8.ConvertString(device);
        int tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetDevAITrigUsage(tmpDevice, ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// double array loop for the analog input voltage ranges. If the first call returns 4, the
    /// second pass uses a 4-element array and returns it.
    /// </summary>
    public static void GetDevAIVoltageRngs(string device, out double[] data, ILogger logger) {
        byte[] tmpDevice = Utf8.ConvertString(device);
        int tmpArraySize = 0;
        int DAQExceptionError;
        double[] tmpData;
        while (true) {
            tmpData = new double[tmpArraySize];
            DAQExceptionError = Native.DAQmxGetDevAIVoltageRngs(tmpDevice, tmpData, (uint)tmpArraySize);
            if (DAQExceptionError == RestartStringRedux1) {
                tmpArraySize = 0;
                continue;
            }
            if (0 < DAQExceptionError && tmpArraySize == 0) {
                tmpArraySize = DAQExceptionError;
                continue;
            }
            break;
        }
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// double array loop for the discrete voltage excitation values.
    /// </summary>
    public static void GetDevAIVoltageIntExcitDiscreteVals(string device, out double[] data, ILogger logger) {
        byte[] tmpDevice = Utf8.ConvertString(device);
        int tmpArraySize = 0;
        int DAQExceptionError;
        double[] tmpData;
        while (true) {
            tmpData = new double[tmpArraySize];
            DAQExceptionError = Native.DAQmxGetDevAIVoltageIntExcitDiscreteVals(tmpDevice, tmpData, (uint)tmpArraySize);
            if (DAQExceptionError == RestartStringRedux1) {
                tmpArraySize = 0;
                continue;
            }
            if (0 < DAQExceptionError && tmpArraySize == 0) {
                tmpArraySize = DAQExceptionError;
                continue;
            }
            break;
        }
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// double array loop for the voltage excitation range values. The element layout is whatever
    /// the native call writes and is not reshaped here.
    /// </summary>
    public static void GetDevAIVoltageIntExcitRangeVals(string device, out double[] data, ILogger logger) {
        byte[] tmpDevice = Utf8.ConvertString(device);
        int tmpArraySize = 0;
        int DAQExceptionError;
        double[] tmpData;
        while (true) {
            tmpData = new double[tmpArraySize];
            DAQExceptionError = Native.DAQmxGetDevAIVoltageIntExcitRangeVals(tmpDevice, tmpData, (uint)tmpArraySize);
            if (DAQExceptionError == RestartStringRedux1) {
                tmpArraySize = 0;
                continue;
            }
            if (0 < DAQExceptionError && tmpArraySize == 0) {
                tmpArraySize = DAQExceptionError;
                continue;
            }
            break;
        }
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// double array loop for the charge ranges.
    /// </summary>
    public static void GetDevAIChargeRngs(string device, out double[] data, ILogger logger) {
        byte[] tmpDevice = Utf8.ConvertString(device);
        int tmpArraySize = 0;
        int DAQExceptionError;
        double[] tmpData;
        while (true) {
            tmpData = new double[tmpArraySize];
            DAQExceptionError = Native.DAQmxGetDevAIChargeRngs(tmpDevice, tmpData, (uint)tmpArraySize);
            if (DAQExceptionError == RestartStringRedux1) {
                tmpArraySize = 0;
                continue;
            }
            if (0 < DAQExceptionError && tmpArraySize == 0) {
                tmpArraySize = DAQExceptionError;
                continue;
            }
            break;
        }
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// double array loop for the current ranges, in the same steps as the voltage version.
    /// </summary>
    public static void GetDevAICurrentRngs(string device, out double[] data, ILogger logger) {
        byte[] tmpDevice = Utf8.ConvertString(device);
        int tmpArraySize = 0;
        int DAQExceptionError;
        double[] tmpData;
        while (true) {
            tmpData = new double[tmpArraySize];
            DAQExceptionError = Native.DAQmxGetDevAICurrentRngs(tmpDevice, tmpData, (uint)tmpArraySize);
            if (DAQExceptionError == RestartStringRedux1) {
                tmpArraySize = 0;
                continue;
            }
            if (0 < DAQExceptionError && tmpArraySize == 0) {
                tmpArraySize = DAQExceptionError;
                continue;
            }
            break;
        }
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// double array loop for the discrete current excitation values.
    /// </summary>
    public static void GetDevAICurrentIntExcitDiscreteVals(string device, out double[] data, ILogger logger) {
        byte[] tmpDevice = Utf8.ConvertString(device);
        int tmpArraySize = 0;
        int DAQExceptionError;
        double[] tmpData;
        while (true) {
            tmpData = new double[tmpArraySize];
            DAQExceptionError = Native.DAQmxGetDevAICurrentIntExcitDiscreteVals(tmpDevice, tmpData, (uint)tmpArraySize);
            if (DAQExceptionError == RestartStringRedux1) {
                tmpArraySize = 0;
                continue;
            }
            if (0 < DAQExceptionError && tmpArraySize == 0) {
                tmpArraySize = DAQExceptionError;
                continue;
            }
            break;
        }
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// double array loop for the bridge ranges.
    /// </summary>
    public static void GetDevAIBridgeRngs(string device, out double[] data, ILogger logger) {
        byte[] tmpDevice = Utf8.ConvertString(device);
        int tmpArraySize = 0;
        int DAQExceptionError;
        double[] tmpData;
        while (true) {
            tmpData = new double[tmpArraySize];
            DAQExceptionError = Native.DAQmxGetDevAIBridgeRngs(tmpDevice, tmpData, (uint)tmpArraySize);
            if (DAQExceptionError == RestartStringRedux1) {
                tmpArraySize = 0;
                continue;
            }
            if (0 < DAQExceptionError && tmpArraySize == 0) {
                tmpArraySize = DAQExceptionError;
                continue;
            }
            break;
        }
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// double array loop for the resistance ranges.
    /// </summary>
    public static void GetDevAIResistanceRngs(string device, out double[] data, ILogger logger) {
        byte[] tmpDevice = Utf8.ConvertString(device);
        int tmpArraySize = 0;
        int DAQExceptionError;
        double[] tmpData;
        while (true) {
            tmpData = new double[tmpArraySize];
            DAQExceptionError = Native.DAQmxGetDevAIResistanceRngs(tmpDevice, tmpData, (uint)tmpArraySize);
            if (DAQExceptionError == RestartStringRedux1) {
                tmpArraySize = 0;
                continue;
            }
            if (0 < DAQExceptionError && tmpArraySize == 0) {
                tmpArraySize = DAQExceptionError;
                continue;
            }
            break;
        }
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// double array loop for the frequency ranges.
    /// </summary>
    public static void GetDevAIFreqRngs(string device, out double[] data, ILogger logger) {
        byte[] tmpDevice = Utf8.ConvertString(device);
        int tmpArraySize = 0;
        int DAQExceptionError;
        double[] tmpData;
        while (true) {
            tmpData = new double[tmpArraySize];
            DAQExceptionError = Native.DAQmxGetDevAIFreqRngs(tmpDevice, tmpData, (uint)tmpArraySize);
            if (DAQExceptionError == RestartStringRedux1) {
                tmpArraySize = 0;
                continue;
            }
            if (0 < DAQExceptionError && tmpArraySize == 0) {
                tmpArraySize = DAQExceptionError;
                continue;
            }
            break;
        }
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// double array loop for the analog input gains.
    /// </summary>
    public static void GetDevAIGains(string device, out double[] data, ILogger logger) {
        byte[] tmpDevice = Utf8.ConvertString(device);
        int tmpArraySize = 0;
        int DAQExceptionError;
        double[] tmpData;
        while (true) {
            tmpData = new double[tmpArraySize];
            DAQExceptionError = Native.DAQmxGetDevAIGains(tmpDevice, tmpData, (uint)tmpArraySize);
            if (DAQExceptionError == RestartStringRedux1) {
                tmpArraySize = 0;
                continue;
            }
            if (0 < DAQExceptionError && tmpArraySize == 0) {
                tmpArraySize = DAQExceptionError;
                continue;
            }
            break;
        }
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Couplings returned as one int rather than an array, using the scalar ref pattern instead of
    /// a sizing loop.
    /// </summary>
    public static void GetDevAICouplings(string device, out int data, ILogger logger) {
        byte[] tmpDevice = Utf8.ConvertString(device);
        int tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetDevAICouplings(tmpDevice, ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// double array loop for the discrete lowpass cutoff frequencies.
    /// </summary>
    public static void GetDevAILowpassCutoffFreqDiscreteVals(string device, out double[] data, ILogger logger) {
        byte[] tmpDevice = Utf8.ConvertString(device);
        int tmpArraySize = 0;
        int DAQExceptionError;
        double[] tmpData;
        while (true) {
            tmpData = new double[tmpArraySize];
            DAQExceptionError = Native.DAQmxGetDevAILowpassCutoffFreqDiscreteVals(tmpDevice, tmpData, (uint)tmpArraySize);
            if (DAQExceptionError == RestartStringRedux1) {
                tmpArraySize = 0;
                continue;
            }
            if (0 < DAQExceptionError && tmpArraySize == 0) {
                tmpArraySize = DAQExceptionError;
                continue;
            }
            break;
        }
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// double array loop for the lowpass cutoff range values.
    /// </summary>
    public static void GetDevAILowpassCutoffFreqRangeVals(string device, out double[] data, ILogger logger) {
        byte[] tmpDevice = Utf8.ConvertString(device);
        int tmpArraySize = 0;
        int DAQExceptionError;
        double[] tmpData;
        while (true) {
            tmpData = new double[tmpArraySize];
            DAQExceptionError = Native.DAQmxGetDevAILowpassCutoffFreqRangeVals(tmpDevice, tmpData, (uint)tmpArraySize);
            if (DAQExceptionError == RestartStringRedux1) {
                tmpArraySize = 0;
                continue;
            }
            if (0 < DAQExceptionError && tmpArraySize == 0) {
                tmpArraySize = DAQExceptionError;
                continue;
            }
            break;
        }
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Array sizing loop with FilterType2 elements. The name lacks the Dev prefix, but the loop is
    /// identical to the device queries.
    /// </summary>
    public static void GetAIDigFltrTypes(string device, out FilterType2[] data, ILogger logger) {
        byte[] tmpDevice = Utf8.ConvertString(device);
        int tmpArraySize = 0;
        int DAQExceptionError;
        FilterType2[] tmpData;
        while (true) {
            tmpData = new FilterType2[tmpArraySize];
            DAQExceptionError = Native.DAQmxGetAIDigFltrTypes(tmpDevice, tmpData, (uint)tmpArraySize);
            if (DAQExceptionError == RestartStringRedux1) {
                tmpArraySize = 0;
                continue;
            }
            if (0 < DAQExceptionError && tmpArraySize == 0) {
                tmpArraySize = DAQExceptionError;
                continue;
            }
            break;
        }
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// double array loop for the discrete digital-filter lowpass cutoff values.
    /// </summary>
    public static void GetDevAIDigFltrLowpassCutoffFreqDiscreteVals(string device, out double[] data, ILogger logger) {
        byte[] tmpDevice = Utf8.ConvertString(device);
        int tmpArraySize = 0;
        int DAQExceptionError;
        double[] tmpData;
        while (true) {
            tmpData = new double[tmpArraySize];
            DAQExceptionError = Native.DAQmxGetDevAIDigFltrLowpassCutoffFreqDiscreteVals(tmpDevice, tmpData, (uint)tmpArraySize);
            if (DAQExceptionError == RestartStringRedux1) {
                tmpArraySize = 0;
                continue;
            }
            if (0 < DAQExceptionError && tmpArraySize == 0) {
                tmpArraySize = DAQExceptionError;
                continue;
            }
            break;
        }
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// double array loop for the digital-filter lowpass cutoff range values.
    /// </summary>
    public static void GetDevAIDigFltrLowpassCutoffFreqRangeVals(string device, out double[] data, ILogger logger) {
        byte[] tmpDevice = Utf8.ConvertString(device);
        int tmpArraySize = 0;
        int DAQExceptionError;
        double[] tmpData;
        while (true) {
            tmpData = new double[tmpArraySize];
            DAQExceptionError = Native.DAQmxGetDevAIDigFltrLowpassCutoffFreqRangeVals(tmpDevice, tmpData, (uint)tmpArraySize);
            if (DAQExceptionError == RestartStringRedux1) {
                tmpArraySize = 0;
                continue;
            }
            if (0 < DAQExceptionError && tmpArraySize == 0) {
                tmpArraySize = DAQExceptionError;
                continue;
            }
            break;
        }
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// String sizing loop returning the analog output physical channel names as one string.
    /// </summary>
    public static void GetDevAOPhysicalChans(string device, out string data, ILogger logger) {
        byte[] tmpDevice = Utf8.ConvertString(device);
        int tmpArraySize = 0;
        int DAQExceptionError = 0;
        Utf8.Builder tmpData;
        while (true) {
            tmpData = new Utf8.Builder(tmpArraySize);
            DAQExceptionError = Native.DAQmxGetDevAOPhysicalChans(tmpDevice, tmpData.Bytes, (uint)tmpArraySize);
            if (DAQExceptionError == RestartStringRedux1 ||
                DAQExceptionError == DAQmxSuccessBufferTooSmall) {
                tmpArraySize = 0;
                continue;
            }
            if (0 < DAQExceptionError && tmpArraySize == 0) {
                tmpArraySize = DAQExceptionError;
                continue;
            }
            break;
        }
        data = tmpData.ToString();
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Array sizing loop with AOOutputChannelType elements.
    /// </summary>
    public static void GetDevAOSupportedOutputTypes(string device, out AOOutputChannelType[] data, ILogger logger) {
        byte[] tmpDevice = Utf8.ConvertString(device);
        int tmpArraySize = 0;
        int DAQExceptionError;
        AOOutputChannelType[] tmpData;
        while (true) {
            tmpData = new AOOutputChannelType[tmpArraySize];
            DAQExceptionError = Native.DAQmxGetDevAOSupportedOutputTypes(tmpDevice, tmpData, (uint)tmpArraySize);
            if (DAQExceptionError == RestartStringRedux1) {
                tmpArraySize = 0;
                continue;
            }
            if (0 < DAQExceptionError && tmpArraySize == 0) {
                tmpArraySize = DAQExceptionError;
                continue;
            }
            break;
        }
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Reads the maximum analog output rate as a double starting at 0.
    /// </summary>
    public static void GetDevAOMaxRate(string device, out double data, ILogger logger) {
        byte[] tmpDevice = Utf8.ConvertString(device);
        double tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetDevAOMaxRate(tmpDevice, ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Reads the minimum analog output rate.
    /// </summary>
    public static void GetDevAOMinRate(string device, out double data, ILogger logger) {
        byte[] tmpDevice = Utf8.ConvertString(device);
        double tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetDevAOMinRate(tmpDevice, ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Analog output sample clock support returned as the raw int.
    /// </summary>
    public static void GetDevAOSampClkSupported(string device, out int data, ILogger logger) {
        byte[] tmpDevice = Utf8.ConvertString(device);
        int tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetDevAOSampClkSupported(tmpDevice, ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Reads the number of analog output sample timing engines as a uint.
    /// </summary>
    public static void GetDevAONumSampTimingEngines(string device, out uint data, ILogger logger) {
        byte[] tmpDevice = Utf8.ConvertString(device);
        uint tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetDevAONumSampTimingEngines(tmpDevice, ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// AcquisitionType array loop for the analog output sample modes, matching the analog input
    /// variant.
    /// </summary>
    public static void GetDevAOSampModes(string device, out AcquisitionType[] data, ILogger logger) {
        byte[] tmpDevice = Utf8.ConvertString(device);
        int tmpArraySize = 0;
        int DAQExceptionError;
        AcquisitionType[] tmpData;
        while (true) {
            tmpData = new AcquisitionType[tmpArraySize];
            DAQExceptionError = Native.DAQmxGetDevAOSampModes(tmpDevice, tmpData, (uint)tmpArraySize);
            if (DAQExceptionError == RestartStringRedux1) {
                tmpArraySize = 0;
                continue;
            }
            if (0 < DAQExceptionError && tmpArraySize == 0) {
                tmpArraySize = DAQExceptionError;
                continue;
            }
            break;
        }
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Reads the count of analog output sync pulse sources as a uint.
    /// </summary>
    public static void GetDevAONumSyncPulseSrcs(string device, out uint data, ILogger logger) {
        byte[] tmpDevice = Utf8.ConvertString(device);
        uint tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetDevAONumSyncPulseSrcs(tmpDevice, ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Analog output trigger usage returned as one int.
    /// </summary>
    public static void GetDevAOTrigUsage(string device, out int data, ILogger logger) {
        byte[] tmpDevice = Utf8.ConvertString(device);
        int tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetDevAOTrigUsage(tmpDevice, ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// double array loop for the analog output voltage ranges.
    /// </summary>
    public static void GetDevAOVoltageRngs(string device, out double[] data, ILogger logger) {
        byte[] tmpDevice = Utf8.ConvertString(device);
        int tmpArraySize = 0;
        int DAQExceptionError;
        double[] tmpData;
        while (true) {
            tmpData = new double[tmpArraySize];
            DAQExceptionError = Native.DAQmxGetDevAOVoltageRngs(tmpDevice, tmpData, (uint)tmpArraySize);
            if (DAQExceptionError == RestartStringRedux1) {
                tmpArraySize = 0;
                continue;
            }
            if (0 < DAQExceptionError && tmpArraySize == 0) {
                tmpArraySize = DAQExceptionError;
                continue;
            }
            break;
        }
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// double array loop for the analog output current ranges.
    /// </summary>
    public static void GetDevAOCurrentRngs(string device, out double[] data, ILogger logger) {
        byte[] tmpDevice = Utf8.ConvertString(device);
        int tmpArraySize = 0;
        int DAQExceptionError;
        double[] tmpData;
        while (true) {
            tmpData = new double[tmpArraySize];
            DAQExceptionError = Native.DAQmxGetDevAOCurrentRngs(tmpDevice, tmpData, (uint)tmpArraySize);
            if (DAQExceptionError == RestartStringRedux1) {
                tmpArraySize = 0;
                continue;
            }
            if (0 < DAQExceptionError && tmpArraySize == 0) {
                tmpArraySize = DAQExceptionError;
                continue;
            }
            break;
        }
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// double array loop for the analog output gains.
    /// </summary>
    public static void GetDevAOGains(string device, out double[] data, ILogger logger) {
        byte[] tmpDevice = Utf8.ConvertString(device);
        int tmpArraySize = 0;
        int DAQExceptionError;
        double[] tmpData;
        while (true) {
            tmpData = new double[tmpArraySize];
            DAQExceptionError = Native.DAQmxGetDevAOGains(tmpDevice, tmpData, (uint)tmpArraySize);
            if (DAQExceptionError == RestartStringRedux1) {
                tmpArraySize = 0;
                continue;
            }
            if (0 < DAQExceptionError && tmpArraySize == 0) {
                tmpArraySize = DAQExceptionError;
                continue;
            }
            break;
        }
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// String sizing loop returning the digital input lines as one string.
    /// </summary>
    public static void GetDevDILines(string device, out string data, ILogger logger) {
        byte[] tmpDevice = Utf8.ConvertString(device);
        int tmpArraySize = 0;
        int DAQExceptionError = 0;
        Utf8.Builder tmpData;
        while (true) {
            tmpData = new Utf8.Builder(tmpArraySize);
            DAQExceptionError = Native.DAQmxGetDevDILines(tmpDevice, tmpData.Bytes, (uint)tmpArraySize);
            if (DAQExceptionError == RestartStringRedux1 ||
                DAQExceptionError == DAQmxSuccessBufferTooSmall) {
                tmpArraySize = 0;
                continue;
            }
            if (0 < DAQExceptionError && tmpArraySize == 0) {
                tmpArraySize = DAQExceptionError;
                continue;
            }
            break;
        }
        data = tmpData.ToString();
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// String sizing loop returning the digital input ports. It is separate from the lines query
    /// and not derived from it.
    /// </summary>
    public static void GetDevDIPorts(string device, out string data, ILogger logger) {
        byte[] tmpDevice = Utf8.ConvertString(device);
        int tmpArraySize = 0;
        int DAQExceptionError = 0;
        Utf8.Builder tmpData;
        while (true) {
            tmpData = new Utf8.Builder(tmpArraySize);
            DAQExceptionError = Native.DAQmxGetDevDIPorts(tmpDevice, tmpData.Bytes, (uint)tmpArraySize);
            if (DAQExceptionError == RestartStringRedux1 ||
                DAQExceptionError == DAQmxSuccessBufferTooSmall) {
                tmpArraySize = 0;
                continue;
            }
            if (0 < DAQExceptionError && tmpArraySize == 0) {
                tmpArraySize = DAQExceptionError;
                continue;
            }
            break;
        }
        data = tmpData.ToString();
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Reads the maximum digital input rate as a double.
    /// </summary>
    public static void GetDevDIMaxRate(string device, out double data, ILogger logger) {
        byte[] tmpDevice = Utf8.ConvertString(device);
        double tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetDevDIMaxRate(tmpDevice, ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Reads the number of digital input sample timing engines.
    /// </summary>
    public static void GetDevDINumSampTimingEngines(string device, out uint data, ILogger logger) {
        byte[] tmpDevice = Utf8.ConvertString(device);
        uint tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetDevDINumSampTimingEngines(tmpDevice, ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Digital input trigger usage returned as one int.
    /// </summary>
    public static void GetDevDITrigUsage(string device, out int data, ILogger logger) {
        byte[] tmpDevice = Utf8.ConvertString(device);
        int tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetDevDITrigUsage(tmpDevice, ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// String sizing loop returning the digital output lines.
    /// </summary>
    public static void GetDevDOLines(string device, out string data, ILogger logger) {
        byte[] tmpDevice = Utf8.ConvertString(device);
        int tmpArraySize = 0;
        int DAQExceptionError = 0;
        Utf8.Builder tmpData;
        while (true) {
            tmpData = new Utf8.Builder(tmpArraySize);
            DAQExceptionError = Native.DAQmxGetDevDOLines(tmpDevice, tmpData.Bytes, (uint)tmpArraySize);
            if (DAQExceptionError == RestartStringRedux1 ||
                DAQExceptionError == DAQmxSuccessBufferTooSmall) {
                tmpArraySize = 0;
                continue;
            }
            if (0 < DAQExceptionError && tmpArraySize == 0) {
                tmpArraySize = DAQExceptionError;
                continue;
            }
            break;
        }
        data = tmpData.ToString();
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// String sizing loop returning the digital output ports.
    /// </summary>
    public static void GetDevDOPorts(string device, out string data, ILogger logger) {
        byte[] tmpDevice = Utf8.ConvertString(device);
        int tmpArraySize = 0;
        int DAQExceptionError = 0;
        Utf8.Builder tmpData;
        while (true) {
            tmpData = new Utf8.Builder(tmpArraySize);
            DAQExceptionError = Native.DAQmxGetDevDOPorts(tmpDevice, tmpData.Bytes, (uint)tmpArraySize);
            if (DAQExceptionError == RestartStringRedux1 ||
                DAQExceptionError == DAQmxSuccessBufferTooSmall) {
                tmpArraySize = 0;
                continue;
            }
            if (0 < DAQExceptionError && tmpArraySize == 0) {
                tmpArraySize = DAQExceptionError;
                continue;
            }
            break;
        }
        data = tmpData.ToString();
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Reads the maximum digital output rate as a double.
    /// </summary>
    public static void GetDevDOMaxRate(string device, out double data, ILogger logger) {
        byte[] tmpDevice = Utf8.ConvertString(device);
        double tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetDevDOMaxRate(tmpDevice, ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Reads the number of digital output sample timing engines.
    /// </summary>
    public static void GetDevDONumSampTimingEngines(string device, out uint data, ILogger logger) {
        byte[] tmpDevice = Utf8.ConvertString(device);
        uint tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetDevDONumSampTimingEngines(tmpDevice, ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Digital output trigger usage returned as one int.
    /// </summary>
    public static void GetDevDOTrigUsage(string device, out int data, ILogger logger) {
        byte[] tmpDevice = Utf8.ConvertString(device);
        int tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetDevDOTrigUsage(tmpDevice, ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// String sizing loop returning the counter input physical channels.
    /// </summary>
    public static void GetDevCIPhysicalChans(string device, out string data, ILogger logger) {
        byte[] tmpDevice = Utf8.ConvertString(device);
        int tmpArraySize = 0;
        int DAQExceptionError = 0;
        Utf8.Builder tmpData;
        while (true) {
            tmpData = new Utf8.Builder(tmpArraySize);
            DAQExceptionError = Native.DAQmxGetDevCIPhysicalChans(tmpDevice, tmpData.Bytes, (uint)tmpArraySize);
            if (DAQExceptionError == RestartStringRedux1 ||
                DAQExceptionError == DAQmxSuccessBufferTooSmall) {
                tmpArraySize = 0;
                continue;
            }
            if (0 < DAQExceptionError && tmpArraySize == 0) {
                tmpArraySize = DAQExceptionError;
                continue;
            }
            break;
        }
        data = tmpData.ToString();
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Array sizing loop with CIMeasurementType elements.
    /// </summary>
    public static void GetDevCISupportedMeasTypes(string device, out CIMeasurementType[] data, ILogger logger) {
        byte[] tmpDevice = Utf8.ConvertString(device);
        int tmpArraySize = 0;
        int DAQExceptionError;
        CIMeasurementType[] tmpData;
        while (true) {
            tmpData = new CIMeasurementType[tmpArraySize];
            DAQExceptionError = Native.DAQmxGetDevCISupportedMeasTypes(tmpDevice, tmpData, (uint)tmpArraySize);
            if (DAQExceptionError == RestartStringRedux1) {
                tmpArraySize = 0;
                continue;
            }
            if (0 < DAQExceptionError && tmpArraySize == 0) {
                tmpArraySize = DAQExceptionError;
                continue;
            }
            break;
        }
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Counter input trigger usage returned as one int.
    /// </summary>
    public static void GetDevCITrigUsage(string device, out int data, ILogger logger) {
        byte[] tmpDevice = Utf8.ConvertString(device);
        int tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetDevCITrigUsage(tmpDevice, ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Counter input sample clock support returned as the raw int.
    /// </summary>
    public static void GetDevCISampClkSupported(string device, out int data, ILogger logger) {
        byte[] tmpDevice = Utf8.ConvertString(device);
        int tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetDevCISampClkSupported(tmpDevice, ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// AcquisitionType array loop for the counter input sample modes.
    /// </summary>
    public static void GetDevCISampModes(string device, out AcquisitionType[] data, ILogger logger) {
        byte[] tmpDevice = Utf8.ConvertString(device);
        int tmpArraySize = 0;
        int DAQExceptionError;
        AcquisitionType[] tmpData;
        while (true) {
            tmpData = new AcquisitionType[tmpArraySize];
            DAQExceptionError = Native.DAQmxGetDevCISampModes(tmpDevice, tmpData, (uint)tmpArraySize);
            if (DAQExceptionError == RestartStringRedux1) {
                tmpArraySize = 0;
                continue;
            }
            if (0 < DAQExceptionError && tmpArraySize == 0) {
                tmpArraySize = DAQExceptionError;
                continue;
            }
            break;
        }
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Reads the counter input maximum size as a uint. The unit of the value is whatever the native
    /// call reports.
    /// </summary>
    public static void GetDevCIMaxSize(string device, out uint data, ILogger logger) {
        byte[] tmpDevice = Utf8.ConvertString(device);
        uint tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetDevCIMaxSize(tmpDevice, ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Reads the counter input maximum timebase as a double.
    /// </summary>
    public static void GetDevCIMaxTimebase(string device, out double data, ILogger logger) {
        byte[] tmpDevice = Utf8.ConvertString(device);
        double tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetDevCIMaxTimebase(tmpDevice, ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// String sizing loop returning the counter output physical channels.
    /// </summary>
    public static void GetDevCOPhysicalChans(string device, out string data, ILogger logger) {
        byte[] tmpDevice = Utf8.ConvertString(device);
        int tmpArraySize = 0;
        int DAQExceptionError = 0;
        Utf8.Builder tmpData;
        while (true) {
            tmpData = new Utf8.Builder(tmpArraySize);
            DAQExceptionError = Native.DAQmxGetDevCOPhysicalChans(tmpDevice, tmpData.Bytes, (uint)tmpArraySize);
            if (DAQExceptionError == RestartStringRedux1 ||
                DAQExceptionError == DAQmxSuccessBufferTooSmall) {
                tmpArraySize = 0;
                continue;
            }
            if (0 < DAQExceptionError && tmpArraySize == 0) {
                tmpArraySize = DAQExceptionError;
                continue;
            }
            break;
        }
        data = tmpData.ToString();
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Array sizing loop with COOutputType elements.
    /// </summary>
    public static void GetDevCOSupportedOutputTypes(string device, out COOutputType[] data, ILogger logger) {
        byte[] tmpDevice = Utf8.ConvertString(device);
        int tmpArraySize = 0;
        int DAQExceptionError;
        COOutputType[] tmpData;
        while (true) {
            tmpData = new COOutputType[tmpArraySize];
            DAQExceptionError = Native.DAQmxGetDevCOSupportedOutputTypes(tmpDevice, tmpData, (uint)tmpArraySize);
            if (DAQExceptionError == RestartStringRedux1) {
                tmpArraySize = 0;
                continue;
            }
            if (0 < DAQExceptionError && tmpArraySize == 0) {
                tmpArraySize = DAQExceptionError;
                continue;
            }
            break;
        }
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Counter output sample clock support returned as the raw int.
    /// </summary>
    public static void GetDevCOSampClkSupported(string device, out int data, ILogger logger) {
        byte[] tmpDevice = Utf8.ConvertString(device);
        int tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetDevCOSampClkSupported(tmpDevice, ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// AcquisitionType array loop for the counter output sample modes.
    /// </summary>
    public static void GetDevCOSampModes(string device, out AcquisitionType[] data, ILogger logger) {
        byte[] tmpDevice = Utf8.ConvertString(device);
        int tmpArraySize = 0;
        int DAQExceptionError;
        AcquisitionType[] tmpData;
        while (true) {
            tmpData = new AcquisitionType[tmpArraySize];
            DAQExceptionError = Native.DAQmxGetDevCOSampModes(tmpDevice, tmpData, (uint)tmpArraySize);
            if (DAQExceptionError == RestartStringRedux1) {
                tmpArraySize = 0;
                continue;
            }
            if (0 < DAQExceptionError && tmpArraySize == 0) {
                tmpArraySize = DAQExceptionError;
                continue;
            }
            break;
        }
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Counter output trigger usage returned as one int.
    /// </summary>
    public static void GetDevCOTrigUsage(string device, out int data, ILogger logger) {
        byte[] tmpDevice = Utf8.ConvertString(device);
        int tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetDevCOTrigUsage(tmpDevice, ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Reads the counter output maximum size as a uint.
    /// </summary>
    public static void GetDevCOMaxSize(string device, out uint data, ILogger logger) {
        byte[] tmpDevice = Utf8.ConvertString(device);
        uint tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetDevCOMaxSize(tmpDevice, ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Reads the counter output maximum timebase as a double.
    /// </summary>
    public static void GetDevCOMaxTimebase(string device, out double data, ILogger logger) {
        byte[] tmpDevice = Utf8.ConvertString(device);
        double tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetDevCOMaxTimebase(tmpDevice, ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Hardware TEDS support returned as the raw int.
    /// </summary>
    public static void GetDevTEDSHWTEDSSupported(string device, out int data, ILogger logger) {
        byte[] tmpDevice = Utf8.ConvertString(device);
        int tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetDevTEDSHWTEDSSupported(tmpDevice, ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Reads the number of DMA channels as a uint.
    /// </summary>
    public static void GetDevNumDMAChans(string device, out uint data, ILogger logger) {
        byte[] tmpDevice = Utf8.ConvertString(device);
        uint tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetDevNumDMAChans(tmpDevice, ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Reads the bus type into an enum local that starts at its zero value.
    /// </summary>
    public static void GetDevBusType(string device, out BusType data, ILogger logger) {
        byte[] tmpDevice = Utf8.ConvertString(device);
        BusType tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetDevBusType(tmpDevice, ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Reads the PCI bus number as a uint.
    /// </summary>
    public static void GetDevPCIBusNum(string device, out uint data, ILogger logger) {
        byte[] tmpDevice = Utf8.ConvertString(device);
        uint tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetDevPCIBusNum(tmpDevice, ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Reads the PCI device number. It is a separate call from the bus number, so the pair can be
    /// read at different moments.
    /// </summary>
    public static void GetDevPCIDevNum(string device, out uint data, ILogger logger) {
        byte[] tmpDevice = Utf8.ConvertString(device);
        uint tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetDevPCIDevNum(tmpDevice, ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Reads the PXI chassis number as a uint.
    /// </summary>
    public static void GetDevPXIChassisNum(string device, out uint data, ILogger logger) {
        byte[] tmpDevice = Utf8.ConvertString(device);
        uint tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetDevPXIChassisNum(tmpDevice, ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Reads the PXI slot number as a uint.
    /// </summary>
    public static void GetDevPXISlotNum(string device, out uint data, ILogger logger) {
        byte[] tmpDevice = Utf8.ConvertString(device);
        uint tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetDevPXISlotNum(tmpDevice, ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// String sizing loop returning the name of the chassis device that holds this module.
    /// </summary>
    public static void GetDevCompactDAQChassisDevName(string device, out string data, ILogger logger) {
        byte[] tmpDevice = Utf8.ConvertString(device);
        int tmpArraySize = 0;
        int DAQExceptionError = 0;
        Utf8.Builder tmpData;
        while (true) {
            tmpData = new Utf8.Builder(tmpArraySize);
            DAQExceptionError = Native.DAQmxGetDevCompactDAQChassisDevName(tmpDevice, tmpData.Bytes,
                (uint)tmpArraySize);
            if (DAQExceptionError == RestartStringRedux1 ||
                DAQExceptionError == DAQmxSuccessBufferTooSmall) {
                tmpArraySize = 0;
                continue;
            }
            if (0 < DAQExceptionError && tmpArraySize == 0) {
                tmpArraySize = DAQExceptionError;
                continue;
            }
            break;
        }
        data = tmpData.ToString();
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Reads the chassis slot number as a uint.
    /// </summary>
    public static void GetDevCompactDAQSlotNum(string device, out uint data, ILogger logger) {
        byte[] tmpDevice = Utf8.ConvertString(device);
        uint tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetDevCompactDAQSlotNum(tmpDevice, ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// String sizing loop returning the chassis device name for the other chassis family, in the
    /// same steps as the query above.
    /// </summary>
    public static void GetDevCompactRIOChassisDevName(string device, out string data, ILogger logger) {
        byte[] tmpDevice = Utf8.ConvertString(device);
        int tmpArraySize = 0;
        int DAQExceptionError = 0;
        Utf8.Builder tmpData;
        while (true) {
            tmpData = new Utf8.Builder(tmpArraySize);
            DAQExceptionError = Native.DAQmxGetDevCompactRIOChassisDevName(tmpDevice, tmpData.Bytes,
                (uint)tmpArraySize);
            if (DAQExceptionError == RestartStringRedux1 ||
                DAQExceptionError == DAQmxSuccessBufferTooSmall) {
                tmpArraySize = 0;
                continue;
            }
            if (0 < DAQExceptionError && tmpArraySize == 0) {
                tmpArraySize = DAQExceptionError;
                continue;
            }
            break;
        }
        data = tmpData.ToString();
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Reads the slot number for that chassis family.
    /// </summary>
    public static void GetDevCompactRIOSlotNum(string device, out uint data, ILogger logger) {
        byte[] tmpDevice = Utf8.ConvertString(device);
        uint tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetDevCompactRIOSlotNum(tmpDevice, ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// String sizing loop returning the TCP/IP hostname text.
    /// </summary>
    public static void GetDevTCPIPHostname(string device, out string data, ILogger logger) {
        byte[] tmpDevice = Utf8.ConvertString(device);
        int tmpArraySize = 0;
        int DAQExceptionError = 0;
        Utf8.Builder tmpData;
        while (true) {
            tmpData = new Utf8.Builder(tmpArraySize);
            DAQExceptionError = Native.DAQmxGetDevTCPIPHostname(tmpDevice, tmpData.Bytes, (uint)tmpArraySize);
            if (DAQExceptionError == RestartStringRedux1 ||
                DAQExceptionError == DAQmxSuccessBufferTooSmall) {
                tmpArraySize = 0;
                continue;
            }
            if (0 < DAQExceptionError && tmpArraySize == 0) {
                tmpArraySize = DAQExceptionError;
                continue;
            }
            break;
        }
        data = tmpData.ToString();
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// String sizing loop returning the wired IP address as text, with no parsing into an address
    /// type.
    /// </summary>
    public static void GetDevTCPIPEthernetIP(string device, out string data, ILogger logger) {
        byte[] tmpDevice = Utf8.ConvertString(device);
        int tmpArraySize = 0;
        int DAQExceptionError = 0;
        Utf8.Builder tmpData;
        while (true) {
            tmpData = new Utf8.Builder(tmpArraySize);
            DAQExceptionError = Native.DAQmxGetDevTCPIPEthernetIP(tmpDevice, tmpData.Bytes, (uint)tmpArraySize);
            if (DAQExceptionError == RestartStringRedux1 ||
                DAQExceptionError == DAQmxSuccessBufferTooSmall) {
                tmpArraySize = 0;
                continue;
            }
            if (0 < DAQExceptionError && tmpArraySize == 0) {
                tmpArraySize = DAQExceptionError;
                continue;
            }
            break;
        }
        data = tmpData.ToString();
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// String sizing loop returning the wireless IP address as text.
    /// </summary>
    public static void GetDevTCPIPWirelessIP(string device, out string data, ILogger logger) {
        byte[] tmpDevice = Utf8.ConvertString(device);
        int tmpArraySize = 0;
        int DAQExceptionError = 0;
        Utf8.Builder tmpData;
        while (true) {
            tmpData = new Utf8.Builder(tmpArraySize);
            DAQExceptionError = Native.DAQmxGetDevTCPIPWirelessIP(tmpDevice, tmpData.Bytes, (uint)tmpArraySize);
            if (DAQExceptionError == RestartStringRedux1 ||
                DAQExceptionError == DAQmxSuccessBufferTooSmall) {
                tmpArraySize = 0;
                continue;
            }
            if (0 < DAQExceptionError && tmpArraySize == 0) {
                tmpArraySize = DAQExceptionError;
                continue;
            }
            break;
        }
        data = tmpData.ToString();
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// String sizing loop returning the device terminals as one string. A longer result only makes
    /// the sizing call return a larger count; the loop steps are the same.
    /// </summary>
    public static void GetDevTerminals(string device, out string data, ILogger logger) {
        byte[] tmpDevice = Utf8.ConvertString(device);
        int tmpArraySize = 0;
        int DAQExceptionError = 0;
        Utf8.Builder tmpData;
        while (true) {
            tmpData = new Utf8.Builder(tmpArraySize);
            DAQExceptionError = Native.DAQmxGetDevTerminals(tmpDevice, tmpData.Bytes, (uint)tmpArraySize);
            if (DAQExceptionError == RestartStringRedux1 ||
                DAQExceptionError == DAQmxSuccessBufferTooSmall) {
                tmpArraySize = 0;
                continue;
            }
            if (0 < DAQExceptionError && tmpArraySize == 0) {
                tmpArraySize = DAQExceptionError;
                continue;
            }
            break;
        }
        data = tmpData.ToString();
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Reads the number of time triggers as a uint.
    /// </summary>
    public static void GetDevNumTimeTrigs(string device, out uint data, ILogger logger) {
        byte[] tmpDevice = Utf8.ConvertString(device);
        uint tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetDevNumTimeTrigs(tmpDevice, ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Reads the number of timestamp engines as a uint.
    /// </summary>
    public static void GetDevNumTimestampEngines(string device, out uint data, ILogger logger) {
        byte[] tmpDevice = Utf8.ConvertString(device);
        uint tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetDevNumTimestampEngines(tmpDevice, ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// String sizing loop returning the author of a saved channel, looked up by channel name.
    /// </summary>
    public static void GetPersistedChanAuthor(string channel, out string data, ILogger logger) {
        byte[] tmpChannel = Utf8.ConvertString(channel);
        int tmpArraySize = 0;
        int DAQExceptionError = 0;
        Utf8.Builder tmpData;
        while (true) {
            tmpData = new Utf8.Builder(tmpArraySize);
            DAQExceptionError = Native.DAQmxGetPersistedChanAuthor(tmpChannel, tmpData.Bytes,
                (uint)tmpArraySize);
            if (DAQExceptionError == RestartStringRedux1 ||
                DAQExceptionError == DAQmxSuccessBufferTooSmall) {
                tmpArraySize = 0;
                continue;
            }
            if (0 < DAQExceptionError && tmpArraySize == 0) {
                tmpArraySize = DAQExceptionError;
                continue;
            }
            break;
        }
        data = tmpData.ToString();
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Interactive-editing flag for a saved channel, returned as the raw int.
    /// </summary>
    public static void GetPersistedChanAllowInteractiveEditing(string channel, out int data, ILogger logger) {
        byte[] tmpChannel = Utf8.ConvertString(channel);
        int tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetPersistedChanAllowInteractiveEditing(tmpChannel, ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Interactive-deletion flag for a saved channel, returned as the raw int.
    /// </summary>
    public static void GetPersistedChanAllowInteractiveDeletion(string channel, out int data, ILogger logger) {
        byte[] tmpChannel = Utf8.ConvertString(channel);
        int tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetPersistedChanAllowInteractiveDeletion(tmpChannel, ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// String sizing loop returning the author of a saved scale.
    /// </summary>
    public static void GetPersistedScaleAuthor(string scaleName, out string data, ILogger logger) {
        byte[] tmpScaleName = Utf8.ConvertString(scaleName);
        int tmpArraySize = 0;
        int DAQExceptionError = 0;
        Utf8.Builder tmpData;
        while (true) {
            tmpData = new Utf8.Builder(tmpArraySize);
            DAQExceptionError = Native.DAQmxGetPersistedScaleAuthor(tmpScaleName, tmpData.Bytes, (uint)tmpArraySize);
            if (DAQExceptionError == RestartStringRedux1 ||
                DAQExceptionError == DAQmxSuccessBufferTooSmall) {
                tmpArraySize = 0;
                continue;
            }
            if (0 < DAQExceptionError && tmpArraySize == 0) {
                tmpArraySize = DAQExceptionError;
                continue;
            }
            break;
        }
        data = tmpData.ToString();
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Interactive-editing flag for a saved scale.
    /// </summary>
    public static void GetPersistedScaleAllowInteractiveEditing(string scaleName, out int data, ILogger logger) {
        byte[] tmpScaleName = Utf8.ConvertString(scaleName);
        int tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetPersistedScaleAllowInteractiveEditing(tmpScaleName, ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Interactive-deletion flag for a saved scale.
    /// </summary>
    public static void GetPersistedScaleAllowInteractiveDeletion(string scaleName, out int data, ILogger logger) {
        byte[] tmpScaleName = Utf8.ConvertString(scaleName);
        int tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetPersistedScaleAllowInteractiveDeletion(tmpScaleName, ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// String sizing loop returning the author of a saved task.
    /// </summary>
    public static void GetPersistedTaskAuthor(string taskName, out string data, ILogger logger) {
        byte[] tmpTaskName = Utf8.ConvertString(taskName);
        int tmpArraySize = 0;
        int DAQExceptionError = 0;
        Utf8.Builder tmpData;
        while (true) {
            tmpData = new Utf8.Builder(tmpArraySize);
            DAQExceptionError = Native.DAQmxGetPersistedTaskAuthor(tmpTaskName, tmpData.Bytes, (uint)tmpArraySize);
            if (DAQExceptionError == RestartStringRedux1 ||
                DAQExceptionError == DAQmxSuccessBufferTooSmall) {
                tmpArraySize = 0;
                continue;
            }
            if (0 < DAQExceptionError && tmpArraySize == 0) {
                tmpArraySize = DAQExceptionError;
                continue;
            }
            break;
        }
        data = tmpData.ToString();
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Interactive-editing flag for a saved task.
    /// </summary>
    public static void GetPersistedTaskAllowInteractiveEditing(string taskName, out int data, ILogger logger) {
        byte[] tmpTaskName = Utf8.ConvertString(taskName);
        int tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetPersistedTaskAllowInteractiveEditing(tmpTaskName, ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Interactive-deletion flag for a saved task.
    /// </summary>
    public static void GetPersistedTaskAllowInteractiveDeletion(string taskName, out int data, ILogger logger) {
        byte[] tmpTaskName = Utf8.ConvertString(taskName);
        int tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetPersistedTaskAllowInteractiveDeletion(tmpTaskName, ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Per-channel AIMeasurementType array loop. It takes a physical channel name instead of a
    /// device name but otherwise matches GetDevAISupportedMeasTypes.
    /// </summary>
    public static void GetPhysicalChanAISupportedMeasTypes(string physicalChannel, out AIMeasurementType[] data, ILogger logger) {
        byte[] tmpPhysicalChannel = Utf8.ConvertString(physicalChannel);
        int tmpArraySize = 0;
        int DAQExceptionError;
        AIMeasurementType[] tmpData;
        while (true) {
            tmpData = new AIMeasurementType[tmpArraySize];
            DAQExceptionError = Native.DAQmxGetPhysicalChanAISupportedMeasTypes(tmpPhysicalChannel, tmpData, (uint)tmpArraySize);
            if (DAQExceptionError == RestartStringRedux1) {
                tmpArraySize = 0;
                continue;
            }
            if (0 < DAQExceptionError && tmpArraySize == 0) {
                tmpArraySize = DAQExceptionError;
                continue;
            }
            break;
        }
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Terminal configurations returned as one int rather than an array.
    /// </summary>
    public static void GetPhysicalChanAITermCfgs(string physicalChannel, out int data, ILogger logger) {
        byte[] tmpPhysicalChannel = Utf8.ConvertString(physicalChannel);
        int tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetPhysicalChanAITermCfgs(tmpPhysicalChannel, ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// String sizing loop returning the input sources for one physical channel.
    /// </summary>
    public static void GetPhysicalChanAIInputSrcs(string physicalChannel, out string data, ILogger logger) {
        byte[] tmpPhysicalChannel = Utf8.ConvertString(physicalChannel);
        int tmpArraySize = 0;
        int DAQExceptionError = 0;
        Utf8.Builder tmpData;
        while (true) {
            tmpData = new Utf8.Builder(tmpArraySize);
            DAQExceptionError = Native.DAQmxGetPhysicalChanAIInputSrcs(tmpPhysicalChannel, tmpData.Bytes, (uint)tmpArraySize);
            if (DAQExceptionError == RestartStringRedux1 ||
                DAQExceptionError == DAQmxSuccessBufferTooSmall) {
                tmpArraySize = 0;
                continue;
            }
            if (0 < DAQExceptionError && tmpArraySize == 0) {
                tmpArraySize = DAQExceptionError;
                continue;
            }
            break;
        }
        data = tmpData.ToString();
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Array sizing loop with SensorPowerType elements.
    /// </summary>
    public static void GetPhysicalChanAISensorPowerTypes(string physicalChannel, out SensorPowerType[] data, ILogger logger) {
        byte[] tmpPhysicalChannel = Utf8.ConvertString(physicalChannel);
        int tmpArraySize = 0;
        int DAQExceptionError;
        SensorPowerType[] tmpData;
        while (true) {
            tmpData = new SensorPowerType[tmpArraySize];
            DAQExceptionError = Native.DAQmxGetPhysicalChanAISensorPowerTypes(tmpPhysicalChannel, tmpData, (uint)tmpArraySize);
            if (DAQExceptionError == RestartStringRedux1) {
                tmpArraySize = 0;
                continue;
            }
            if (0 < DAQExceptionError && tmpArraySize == 0) {
                tmpArraySize = DAQExceptionError;
                continue;
            }
            break;
        }
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// double array loop for the sensor power voltage range values.
    /// </summary>
    public static void GetPhysicalChanAISensorPowerVoltageRangeVals(string physicalChannel, out double[] data, ILogger logger) {
        byte[] tmpPhysicalChannel = Utf8.ConvertString(physicalChannel);
        int tmpArraySize = 0;
        int DAQExceptionError;
        double[] tmpData;
        while (true) {
            tmpData = new double[tmpArraySize];
            DAQExceptionError = Native.DAQmxGetPhysicalChanAISensorPowerVoltageRangeVals(tmpPhysicalChannel, tmpData, (uint)tmpArraySize);
            if (DAQExceptionError == RestartStringRedux1) {
                tmpArraySize = 0;
                continue;
            }
            if (0 < DAQExceptionError && tmpArraySize == 0) {
                tmpArraySize = DAQExceptionError;
                continue;
            }
            break;
        }
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Reads the power control voltage as a double starting at 0.
    /// </summary>
    public static void GetPhysicalChanAIPowerControlVoltage(string physicalChannel, out double data, ILogger logger) {
        byte[] tmpPhysicalChannel = Utf8.ConvertString(physicalChannel);
        double tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetPhysicalChanAIPowerControlVoltage(tmpPhysicalChannel, ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Writes the power control voltage as given. No range check is made against
    /// GetPhysicalChanAISensorPowerVoltageRangeVals here.
    /// </summary>
    public static void SetPhysicalChanAIPowerControlVoltage(string physicalChannel, double data, ILogger logger) {
        byte[] tmpPhysicalChannel = Utf8.ConvertString(physicalChannel);
        int DAQExceptionError = Native.DAQmxSetPhysicalChanAIPowerControlVoltage(tmpPhysicalChannel,data);
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Reset counterpart of the power control voltage. It takes only the channel name, with no
    /// value.
    /// </summary>
    public static void ResetPhysicalChanAIPowerControlVoltage(string physicalChannel, ILogger logger) {
        byte[] tmpPhysicalChannel = Utf8.ConvertString(physicalChannel);
        int DAQExceptionError = Native.DAQmxResetPhysicalChanAIPowerControlVoltage(tmpPhysicalChannel);
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Power control enable flag returned as the raw int.
    /// </summary>
    public static void GetPhysicalChanAIPowerControlEnable(string physicalChannel, out int data, ILogger logger) {
        byte[] tmpPhysicalChannel = Utf8.ConvertString(physicalChannel);
        int tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetPhysicalChanAIPowerControlEnable(tmpPhysicalChannel, ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Writes the enable flag as an int. Any value, not just 0 or 1, is forwarded.
    /// </summary>
    public static void SetPhysicalChanAIPowerControlEnable(string physicalChannel, int data, ILogger logger) {
        byte[] tmpPhysicalChannel = Utf8.ConvertString(physicalChannel);
        int DAQExceptionError = Native.DAQmxSetPhysicalChanAIPowerControlEnable(tmpPhysicalChannel,data);
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Reset counterpart of the power control enable flag.
    /// </summary>
    public static void ResetPhysicalChanAIPowerControlEnable(string physicalChannel, ILogger logger) {
        byte[] tmpPhysicalChannel = Utf8.ConvertString(physicalChannel);
        int DAQExceptionError = Native.DAQmxResetPhysicalChanAIPowerControlEnable(tmpPhysicalChannel);
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Reads the power control type into a SensorPowerType local that starts at its zero value.
    /// </summary>
    public static void GetPhysicalChanAIPowerControlType(string physicalChannel, out SensorPowerType data, ILogger logger) {
        byte[] tmpPhysicalChannel = Utf8.ConvertString(physicalChannel);
        SensorPowerType tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetPhysicalChanAIPowerControlType(tmpPhysicalChannel, ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Writes the power control type enum unchanged.
    /// </summary>
    public static void SetPhysicalChanAIPowerControlType(string physicalChannel, SensorPowerType data, ILogger logger) {
        byte[] tmpPhysicalChannel = Utf8.ConvertString(physicalChannel);
        int DAQExceptionError = Native.DAQmxSetPhysicalChanAIPowerControlType(tmpPhysicalChannel,data);
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Reset counterpart of the power control type.
    /// </summary>
    public static void ResetPhysicalChanAIPowerControlType(string physicalChannel, ILogger logger) {
        byte[] tmpPhysicalChannel = Utf8.ConvertString(physicalChannel);
        int DAQExceptionError = Native.DAQmxResetPhysicalChanAIPowerControlType(tmpPhysicalChannel);
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Open-channel flag returned as the raw int.
    /// </summary>
    public static void GetPhysicalChanAISensorPowerOpenChan(string physicalChannel, out int data, ILogger logger) {
        byte[] tmpPhysicalChannel = Utf8.ConvertString(physicalChannel);
        int tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetPhysicalChanAISensorPowerOpenChan(tmpPhysicalChannel, ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Overcurrent flag returned as the raw int.
    /// </summary>
    public static void GetPhysicalChanAISensorPowerOvercurrent(string physicalChannel, out int data, ILogger logger) {
        byte[] tmpPhysicalChannel = Utf8.ConvertString(physicalChannel);
        int tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetPhysicalChanAISensorPowerOvercurrent(tmpPhysicalChannel, ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Per-channel AOOutputChannelType array loop.
    /// </summary>
    public static void GetPhysicalChanAOSupportedOutputTypes(string physicalChannel, out AOOutputChannelType[] data, ILogger logger) {
        byte[] tmpPhysicalChannel = Utf8.ConvertString(physicalChannel);
        int tmpArraySize = 0;
        int DAQExceptionError;
        AOOutputChannelType[] tmpData;
        while (true) {
            tmpData = new AOOutputChannelType[tmpArraySize];
            DAQExceptionError = Native.DAQmxGetPhysicalChanAOSupportedOutputTypes(tmpPhysicalChannel, tmpData, (uint)tmpArraySize);
            if (DAQExceptionError == RestartStringRedux1) {
                tmpArraySize = 0;
                continue;
            }
            if (0 < DAQExceptionError && tmpArraySize == 0) {
                tmpArraySize = DAQExceptionError;
                continue;
            }
            break;
        }
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Array sizing loop with AOPowerUpOutputBehavior elements.
    /// </summary>
    public static void GetPhysicalChanAOSupportedPowerUpOutputTypes(string physicalChannel, out AOPowerUpOutputBehavior[] data, ILogger logger) {
        byte[] tmpPhysicalChannel = Utf8.ConvertString(physicalChannel);
        int tmpArraySize = 0;
        int DAQExceptionError;
        AOPowerUpOutputBehavior[] tmpData;
        while (true) {
            tmpData = new AOPowerUpOutputBehavior[tmpArraySize];
            DAQExceptionError = Native.DAQmxGetPhysicalChanAOSupportedPowerUpOutputTypes(tmpPhysicalChannel, tmpData, (uint)tmpArraySize);
            if (DAQExceptionError == RestartStringRedux1) {
                tmpArraySize = 0;
                continue;
            }
            if (0 < DAQExceptionError && tmpArraySize == 0) {
                tmpArraySize = DAQExceptionError;
                continue;
            }
            break;
        }
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Analog output terminal configurations returned as one int.
    /// </summary>
    public static void GetPhysicalChanAOTermCfgs(string physicalChannel, out int data, ILogger logger) {
        byte[] tmpPhysicalChannel = Utf8.ConvertString(physicalChannel);
        int tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetPhysicalChanAOTermCfgs(tmpPhysicalChannel, ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Manual control enable flag returned as the raw int.
    /// </summary>
    public static void GetPhysicalChanAOManualControlEnable(string physicalChannel, out int data, ILogger logger) {
        byte[] tmpPhysicalChannel = Utf8.ConvertString(physicalChannel);
        int tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetPhysicalChanAOManualControlEnable(tmpPhysicalChannel, ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Writes the manual control enable flag as an int.
    /// </summary>
    public static void SetPhysicalChanAOManualControlEnable(string physicalChannel, int data, ILogger logger) {
        byte[] tmpPhysicalChannel = Utf8.ConvertString(physicalChannel);
        int DAQExceptionError = Native.DAQmxSetPhysicalChanAOManualControlEnable(tmpPhysicalChannel,data);
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Reset counterpart of the manual control enable flag.
    /// </summary>
    public static void ResetPhysicalChanAOManualControlEnable(string physicalChannel, ILogger logger) {
        byte[] tmpPhysicalChannel = Utf8.ConvertString(physicalChannel);
        int DAQExceptionError = Native.DAQmxResetPhysicalChanAOManualControlEnable(tmpPhysicalChannel);
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Short-detected flag returned as the raw int.
    /// </summary>
    public static void GetPhysicalChanAOManualControlShortDetected(string physicalChannel, out int data, ILogger logger) {
        byte[] tmpPhysicalChannel = Utf8.ConvertString(physicalChannel);
        int tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetPhysicalChanAOManualControlShortDetected(tmpPhysicalChannel, ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Reads the manual control amplitude as a double.
    /// </summary>
    public static void GetPhysicalChanAOManualControlAmplitude(string physicalChannel, out double data, ILogger logger) {
        byte[] tmpPhysicalChannel = Utf8.ConvertString(physicalChannel);
        double tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetPhysicalChanAOManualControlAmplitude(tmpPhysicalChannel, ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Reads the manual control frequency as a double.
    /// </summary>
    public static void GetPhysicalChanAOManualControlFreq(string physicalChannel, out double data, ILogger logger) {
        byte[] tmpPhysicalChannel = Utf8.ConvertString(physicalChannel);
        double tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetPhysicalChanAOManualControlFreq(tmpPhysicalChannel, ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Power amplifier channel enable flag returned as the raw int.
    /// </summary>
    public static void GetAOPowerAmpChannelEnable(string physicalChannel, out int data, ILogger logger) {
        byte[] tmpPhysicalChannel = Utf8.ConvertString(physicalChannel);
        int tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetAOPowerAmpChannelEnable(tmpPhysicalChannel, ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Writes the power amplifier channel enable flag.
    /// </summary>
    public static void SetAOPowerAmpChannelEnable(string physicalChannel, int data, ILogger logger) {
        byte[] tmpPhysicalChannel = Utf8.ConvertString(physicalChannel);
        int DAQExceptionError = Native.DAQmxSetAOPowerAmpChannelEnable(tmpPhysicalChannel,data);
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Reset counterpart of the power amplifier channel enable flag.
    /// </summary>
    public static void ResetAOPowerAmpChannelEnable(string physicalChannel, ILogger logger) {
        byte[] tmpPhysicalChannel = Utf8.ConvertString(physicalChannel);
        int DAQExceptionError = Native.DAQmxResetAOPowerAmpChannelEnable(tmpPhysicalChannel);
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// double array loop for the power amplifier scaling coefficients. The array length comes from
    /// the sizing call, not from any polynomial order known here.
    /// </summary>
    public static void GetAOPowerAmpScalingCoeff(string physicalChannel, out double[] data, ILogger logger) {
        byte[] tmpPhysicalChannel = Utf8.ConvertString(physicalChannel);
        int tmpArraySize = 0;
        int DAQExceptionError;
        double[] tmpData;
        while (true) {
            tmpData = new double[tmpArraySize];
            DAQExceptionError = Native.DAQmxGetAOPowerAmpScalingCoeff(tmpPhysicalChannel, tmpData, (uint)tmpArraySize);
            if (DAQExceptionError == RestartStringRedux1) {
                tmpArraySize = 0;
                continue;
            }
            if (0 < DAQExceptionError && tmpArraySize == 0) {
                tmpArraySize = DAQExceptionError;
                continue;
            }
            break;
        }
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Power amplifier overcurrent flag returned as the raw int.
    /// </summary>
    public static void GetAOPowerAmpOvercurrent(string physicalChannel, out int data, ILogger logger) {
        byte[] tmpPhysicalChannel = Utf8.ConvertString(physicalChannel);
        int tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetAOPowerAmpOvercurrent(tmpPhysicalChannel, ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Reads the power amplifier gain as a double.
    /// </summary>
    public static void GetAOPowerAmpGain(string physicalChannel, out double data, ILogger logger) {
        byte[] tmpPhysicalChannel = Utf8.ConvertString(physicalChannel);
        double tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetAOPowerAmpGain(tmpPhysicalChannel, ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Reads the power amplifier offset as a double. It is a separate call from the gain, so the
    /// two are not read atomically.
    /// </summary>
    public static void GetAOPowerAmpOffset(string physicalChannel, out double data, ILogger logger) {
        byte[] tmpPhysicalChannel = Utf8.ConvertString(physicalChannel);
        double tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetAOPowerAmpOffset(tmpPhysicalChannel, ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Reads the digital input port width as a uint.
    /// </summary>
    public static void GetPhysicalChanDIPortWidth(string physicalChannel, out uint data, ILogger logger) {
        byte[] tmpPhysicalChannel = Utf8.ConvertString(physicalChannel);
        uint tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetPhysicalChanDIPortWidth(tmpPhysicalChannel, ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Per-channel digital input sample clock support, returned as the raw int.
    /// </summary>
    public static void GetPhysicalChanDISampClkSupported(string physicalChannel, out int data, ILogger logger) {
        byte[] tmpPhysicalChannel = Utf8.ConvertString(physicalChannel);
        int tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetPhysicalChanDISampClkSupported(tmpPhysicalChannel, ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// AcquisitionType array loop for the per-channel digital input sample modes.
    /// </summary>
    public static void GetPhysicalChanDISampModes(string physicalChannel, out AcquisitionType[] data, ILogger logger) {
        byte[] tmpPhysicalChannel = Utf8.ConvertString(physicalChannel);
        int tmpArraySize = 0;
        int DAQExceptionError;
        AcquisitionType[] tmpData;
        while (true) {
            tmpData = new AcquisitionType[tmpArraySize];
            DAQExceptionError = Native.DAQmxGetPhysicalChanDISampModes(tmpPhysicalChannel, tmpData, (uint)tmpArraySize);
            if (DAQExceptionError == RestartStringRedux1) {
                tmpArraySize = 0;
                continue;
            }
            if (0 < DAQExceptionError && tmpArraySize == 0) {
                tmpArraySize = DAQExceptionError;
                continue;
            }
            break;
        }
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Change-detection support returned as the raw int.
    /// </summary>
    public static void GetPhysicalChanDIChangeDetectSupported(string physicalChannel, out int data, ILogger logger) {
        byte[] tmpPhysicalChannel = Utf8.ConvertString(physicalChannel);
        int tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetPhysicalChanDIChangeDetectSupported(tmpPhysicalChannel, ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Reads the digital output port width as a uint.
    /// </summary>
    public static void GetPhysicalChanDOPortWidth(string physicalChannel, out uint data, ILogger logger) {
        byte[] tmpPhysicalChannel = Utf8.ConvertString(physicalChannel);
        uint tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetPhysicalChanDOPortWidth(tmpPhysicalChannel, ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Per-channel digital output sample clock support.
    /// </summary>
    public static void GetPhysicalChanDOSampClkSupported(string physicalChannel, out int data, ILogger logger) {
        byte[] tmpPhysicalChannel = Utf8.ConvertString(physicalChannel);
        int tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetPhysicalChanDOSampClkSupported(tmpPhysicalChannel, ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// AcquisitionType array loop for the per-channel digital output sample modes.
    /// </summary>
    public static void GetPhysicalChanDOSampModes(string physicalChannel, out AcquisitionType[] data, ILogger logger) {
        byte[] tmpPhysicalChannel = Utf8.ConvertString(physicalChannel);
        int tmpArraySize = 0;
        int DAQExceptionError;
        AcquisitionType[] tmpData;
        while (true) {
            tmpData = new AcquisitionType[tmpArraySize];
            DAQExceptionError = Native.DAQmxGetPhysicalChanDOSampModes(tmpPhysicalChannel, tmpData, (uint)tmpArraySize);
            if (DAQExceptionError == RestartStringRedux1) {
                tmpArraySize = 0;
                continue;
            }
            if (0 < DAQExceptionError && tmpArraySize == 0) {
                tmpArraySize = DAQExceptionError;
                continue;
            }
            break;
        }
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Per-channel CIMeasurementType array loop.
    /// </summary>
    public static void GetPhysicalChanCISupportedMeasTypes(string physicalChannel, out CIMeasurementType[] data, ILogger logger) {
        byte[] tmpPhysicalChannel = Utf8.ConvertString(physicalChannel);
        int tmpArraySize = 0;
        int DAQExceptionError;
        CIMeasurementType[] tmpData;
        while (true) {
            tmpData = new CIMeasurementType[tmpArraySize];
            DAQExceptionError = Native.DAQmxGetPhysicalChanCISupportedMeasTypes(tmpPhysicalChannel, tmpData, (uint)tmpArraySize);
            if (DAQExceptionError == RestartStringRedux1) {
                tmpArraySize = 0;
                continue;
            }
            if (0 < DAQExceptionError && tmpArraySize == 0) {
                tmpArraySize = DAQExceptionError;
                continue;
            }
            break;
        }
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Per-channel COOutputType array loop.
    /// </summary>
    public static void GetPhysicalChanCOSupportedOutputTypes(string physicalChannel, out COOutputType[] data, ILogger logger) {
        byte[] tmpPhysicalChannel = Utf8.ConvertString(physicalChannel);
        int tmpArraySize = 0;
        int DAQExceptionError;
        COOutputType[] tmpData;
        while (true) {
            tmpData = new COOutputType[tmpArraySize];
            DAQExceptionError = Native.DAQmxGetPhysicalChanCOSupportedOutputTypes(tmpPhysicalChannel, tmpData, (uint)tmpArraySize);
            if (DAQExceptionError == RestartStringRedux1) {
                tmpArraySize = 0;
                continue;
            }
            if (0 < DAQExceptionError && tmpArraySize == 0) {
                tmpArraySize = DAQExceptionError;
                continue;
            }
            break;
        }
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Reads the port logic family into an enum local that starts at its zero value.
    /// </summary>
    public static void GetPhysicalChanDigPortLogicFamily(string physicalChannel, out LogicFamily data, ILogger logger) {
        byte[] tmpPhysicalChannel = Utf8.ConvertString(physicalChannel);
        LogicFamily tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetPhysicalChanDigPortLogicFamily(tmpPhysicalChannel, ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Writes the port logic family. It is separate from the device-wide power-up logic family set
    /// by SetDigitalLogicFamilyPowerUpState.
    /// </summary>
    public static void SetPhysicalChanDigPortLogicFamily(string physicalChannel, LogicFamily data, ILogger logger) {
        byte[] tmpPhysicalChannel = Utf8.ConvertString(physicalChannel);
        int DAQExceptionError = Native.DAQmxSetPhysicalChanDigPortLogicFamily(tmpPhysicalChannel,data);
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Reset counterpart of the port logic family.
    /// </summary>
    public static void ResetPhysicalChanDigPortLogicFamily(string physicalChannel, ILogger logger) {
        byte[] tmpPhysicalChannel = Utf8.ConvertString(physicalChannel);
        int DAQExceptionError = Native.DAQmxResetPhysicalChanDigPortLogicFamily(tmpPhysicalChannel);
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Reads the TEDS manufacturer ID as a uint.
    /// </summary>
    public static void GetPhysicalChanTEDSMfgID(string physicalChannel, out uint data, ILogger logger) {
        byte[] tmpPhysicalChannel = Utf8.ConvertString(physicalChannel);
        uint tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetPhysicalChanTEDSMfgID(tmpPhysicalChannel, ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Reads the TEDS model number as a uint.
    /// </summary>
    public static void GetPhysicalChanTEDSModelNum(string physicalChannel, out uint data, ILogger logger) {
        byte[] tmpPhysicalChannel = Utf8.ConvertString(physicalChannel);
        uint tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetPhysicalChanTEDSModelNum(tmpPhysicalChannel, ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Reads the TEDS serial number as a uint.
    /// </summary>
    public static void GetPhysicalChanTEDSSerialNum(string physicalChannel, out uint data, ILogger logger) {
        byte[] tmpPhysicalChannel = Utf8.ConvertString(physicalChannel);
        uint tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetPhysicalChanTEDSSerialNum(tmpPhysicalChannel, ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Reads the TEDS version number as a uint. The matching letter is a separate string query
    /// below.
    /// </summary>
    public static void GetPhysicalChanTEDSVersionNum(string physicalChannel, out uint data, ILogger logger) {
        byte[] tmpPhysicalChannel = Utf8.ConvertString(physicalChannel);
        uint tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetPhysicalChanTEDSVersionNum(tmpPhysicalChannel, ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// String sizing loop returning the TEDS version letter. Even a single character goes through
    /// the two-pass sizing.
    /// </summary>
    public static void GetPhysicalChanTEDSVersionLetter(string physicalChannel, out string data, ILogger logger) {
        byte[] tmpPhysicalChannel = Utf8.ConvertString(physicalChannel);
        int tmpArraySize = 0;
        int DAQExceptionError = 0;
        Utf8.Builder tmpData;
        while (true) {
            tmpData = new Utf8.Builder(tmpArraySize);
            DAQExceptionError = Native.DAQmxGetPhysicalChanTEDSVersionLetter(tmpPhysicalChannel, tmpData.Bytes,
                (uint)tmpArraySize);
            if (DAQExceptionError == RestartStringRedux1 ||
                DAQExceptionError == DAQmxSuccessBufferTooSmall) {
                tmpArraySize = 0;
                continue;
            }
            if (0 < DAQExceptionError && tmpArraySize == 0) {
                tmpArraySize = DAQExceptionError;
                continue;
            }
            break;
        }
        data = tmpData.ToString();
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Byte array sizing loop. The result is raw bytes with no UTF-8 decoding, unlike the string
    /// getters.
    /// </summary>
    public static void GetPhysicalChanTEDSBitStream(string physicalChannel, out byte[] data, ILogger logger) {
        byte[] tmpPhysicalChannel = Utf8.ConvertString(physicalChannel);
        int tmpArraySize = 0;
        int DAQExceptionError;
        byte[] tmpData;
        while (true) {
            tmpData = new byte[tmpArraySize];
            DAQExceptionError = Native.DAQmxGetPhysicalChanTEDSBitStream(tmpPhysicalChannel, tmpData, (uint)tmpArraySize);
            if (DAQExceptionError == RestartStringRedux1) {
                tmpArraySize = 0;
                continue;
            }
            if (0 < DAQExceptionError && tmpArraySize == 0) {
                tmpArraySize = DAQExceptionError;
                continue;
            }
            break;
        }
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// uint array loop for the TEDS template IDs.
    /// </summary>
    public static void GetPhysicalChanTEDSTemplateIDs(string physicalChannel, out uint[] data, ILogger logger) {
        byte[] tmpPhysicalChannel = Utf8.ConvertString(physicalChannel);
        int tmpArraySize = 0;
        int DAQExceptionError;
        uint[] tmpData;
        while (true) {
            tmpData = new uint[tmpArraySize];
            DAQExceptionError = Native.DAQmxGetPhysicalChanTEDSTemplateIDs(tmpPhysicalChannel, tmpData, (uint)tmpArraySize);
            if (DAQExceptionError == RestartStringRedux1) {
                tmpArraySize = 0;
                continue;
            }
            if (0 < DAQExceptionError && tmpArraySize == 0) {
                tmpArraySize = DAQExceptionError;
                continue;
            }
            break;
        }
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// String sizing loop returning a scale's description.
    /// </summary>
    public static void GetScaleDescr(string scaleName, out string data, ILogger logger) {
        byte[] tmpScaleName = Utf8.ConvertString(scaleName);
        int tmpArraySize = 0;
        int DAQExceptionError = 0;
        Utf8.Builder tmpData;
        while (true) {
            tmpData = new Utf8.Builder(tmpArraySize);
            DAQExceptionError = Native.DAQmxGetScaleDescr(tmpScaleName, tmpData.Bytes, (uint)tmpArraySize);
            if (DAQExceptionError == RestartStringRedux1 ||
                DAQExceptionError == DAQmxSuccessBufferTooSmall) {
                tmpArraySize = 0;
                continue;
            }
            if (0 < DAQExceptionError && tmpArraySize == 0) {
                tmpArraySize = DAQExceptionError;
                continue;
            }
            break;
        }
        data = tmpData.ToString();
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Converts the scale name and the description and sends both in one call.
    /// </summary>
    public static void SetScaleDescr(string scaleName, string data, ILogger logger) {
        byte[] tmpScaleName = Utf8.ConvertString(scaleName);
        byte[] tmpData = Utf8.ConvertString(data);
        int DAQExceptionError = Native.DAQmxSetScaleDescr(tmpScaleName,tmpData);
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// String sizing loop returning a scale's scaled-units text.
    /// </summary>
    public static void GetScaleScaledUnits(string scaleName, out string data, ILogger logger) {
        byte[] tmpScaleName = Utf8.ConvertString(scaleName);
        int tmpArraySize = 0;
        int DAQExceptionError = 0;
        Utf8.Builder tmpData;
        while (true) {
            tmpData = new Utf8.Builder(tmpArraySize);
            DAQExceptionError = Native.DAQmxGetScaleScaledUnits(tmpScaleName, tmpData.Bytes, (uint)tmpArraySize);
            if (DAQExceptionError == RestartStringRedux1 ||
                DAQExceptionError == DAQmxSuccessBufferTooSmall) {
                tmpArraySize = 0;
                continue;
            }
            if (0 < DAQExceptionError && tmpArraySize == 0) {
                tmpArraySize = DAQExceptionError;
                continue;
            }
            break;
        }
        data = tmpData.ToString();
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Writes the scaled-units text for a scale, both strings as UTF-8.
    /// </summary>
    public static void SetScaleScaledUnits(string scaleName, string data, ILogger logger) {
        byte[] tmpScaleName = Utf8.ConvertString(scaleName);
        byte[] tmpData = Utf8.ConvertString(data);
        int DAQExceptionError = Native.DAQmxSetScaleScaledUnits(tmpScaleName,tmpData);
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Reads the prescaled units into an enum local that starts at its zero value.
    /// </summary>
    public static void GetScalePreScaledUnits(string scaleName, out UnitsPreScaled data, ILogger logger) {
        byte[] tmpScaleName = Utf8.ConvertString(scaleName);
        UnitsPreScaled tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetScalePreScaledUnits(tmpScaleName, ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Writes the prescaled units enum unchanged.
    /// </summary>
    public static void SetScalePreScaledUnits(string scaleName, UnitsPreScaled data, ILogger logger) {
        byte[] tmpScaleName = Utf8.ConvertString(scaleName);
        int DAQExceptionError = Native.DAQmxSetScalePreScaledUnits(tmpScaleName,data);
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Reads the scale type into an enum local. The type is not used to choose which of the getters
    /// below may be called.
    /// </summary>
    public static void GetScaleType(string scaleName, out ScaleType data, ILogger logger) {
        byte[] tmpScaleName = Utf8.ConvertString(scaleName);
        ScaleType tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetScaleType(tmpScaleName, ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Reads a linear scale's slope as a double.
    /// </summary>
    public static void GetScaleLinSlope(string scaleName, out double data, ILogger logger) {
        byte[] tmpScaleName = Utf8.ConvertString(scaleName);
        double tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetScaleLinSlope(tmpScaleName, ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Writes the slope as given, including 0.
    /// </summary>
    public static void SetScaleLinSlope(string scaleName, double data, ILogger logger) {
        byte[] tmpScaleName = Utf8.ConvertString(scaleName);
        int DAQExceptionError = Native.DAQmxSetScaleLinSlope(tmpScaleName,data);
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Reads a linear scale's y-intercept.
    /// </summary>
    public static void GetScaleLinYIntercept(string scaleName, out double data, ILogger logger) {
        byte[] tmpScaleName = Utf8.ConvertString(scaleName);
        double tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetScaleLinYIntercept(tmpScaleName, ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Writes the y-intercept as given.
    /// </summary>
    public static void SetScaleLinYIntercept(string scaleName, double data, ILogger logger) {
        byte[] tmpScaleName = Utf8.ConvertString(scaleName);
        int DAQExceptionError = Native.DAQmxSetScaleLinYIntercept(tmpScaleName,data);
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Reads a map scale's scaled maximum.
    /// </summary>
    public static void GetScaleMapScaledMax(string scaleName, out double data, ILogger logger) {
        byte[] tmpScaleName = Utf8.ConvertString(scaleName);
        double tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetScaleMapScaledMax(tmpScaleName, ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Writes the scaled maximum. It is not compared with the scaled minimum here.
    /// </summary>
    public static void SetScaleMapScaledMax(string scaleName, double data, ILogger logger) {
        byte[] tmpScaleName = Utf8.ConvertString(scaleName);
        int DAQExceptionError = Native.DAQmxSetScaleMapScaledMax(tmpScaleName,data);
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Reads a map scale's prescaled maximum.
    /// </summary>
    public static void GetScaleMapPreScaledMax(string scaleName, out double data, ILogger logger) {
        byte[] tmpScaleName = Utf8.ConvertString(scaleName);
        double tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetScaleMapPreScaledMax(tmpScaleName, ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Writes the prescaled maximum as given.
    /// </summary>
    public static void SetScaleMapPreScaledMax(string scaleName, double data, ILogger logger) {
        byte[] tmpScaleName = Utf8.ConvertString(scaleName);
        int DAQExceptionError = Native.DAQmxSetScaleMapPreScaledMax(tmpScaleName,data);
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Reads a map scale's scaled minimum.
    /// </summary>
    public static void GetScaleMapScaledMin(string scaleName, out double data, ILogger logger) {
        byte[] tmpScaleName = Utf8.ConvertString(scaleName);
        double tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetScaleMapScaledMin(tmpScaleName, ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Writes the scaled minimum as given.
    /// </summary>
    public static void SetScaleMapScaledMin(string scaleName, double data, ILogger logger) {
        byte[] tmpScaleName = Utf8.ConvertString(scaleName);
        int DAQExceptionError = Native.DAQmxSetScaleMapScaledMin(tmpScaleName,data);
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Reads a map scale's prescaled minimum.
    /// </summary>
    public static void GetScaleMapPreScaledMin(string scaleName, out double data, ILogger logger) {
        byte[] tmpScaleName = Utf8.ConvertString(scaleName);
        double tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetScaleMapPreScaledMin(tmpScaleName, ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Writes the prescaled minimum as given.
    /// </summary>
    public static void SetScaleMapPreScaledMin(string scaleName, double data, ILogger logger) {
        byte[] tmpScaleName = Utf8.ConvertString(scaleName);
        int DAQExceptionError = Native.DAQmxSetScaleMapPreScaledMin(tmpScaleName,data);
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// double array loop returning the forward coefficients. The result's length is whatever count
    /// the sizing call reports.
    /// </summary>
    public static void GetScalePolyForwardCoeff(string scaleName, out double[] data, ILogger logger) {
        byte[] tmpScaleName = Utf8.ConvertString(scaleName);
        int tmpArraySize = 0;
        int DAQExceptionError;
        double[] tmpData;
        while (true) {
            tmpData = new double[tmpArraySize];
            DAQExceptionError = Native.DAQmxGetScalePolyForwardCoeff(tmpScaleName, tmpData, (uint)tmpArraySize);
            if (DAQExceptionError == RestartStringRedux1) {
                tmpArraySize = 0;
                continue;
            }
            if (0 < DAQExceptionError && tmpArraySize == 0) {
                tmpArraySize = DAQExceptionError;
                continue;
            }
            break;
        }
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Sends the forward coefficients with their Length as the count. A null array sends null with
    /// count 0.
    /// </summary>
    public static void SetScalePolyForwardCoeff(string scaleName, double[] data, ILogger logger) {
        byte[] tmpScaleName = Utf8.ConvertString(scaleName);
        int length;
        if (data != null) {
            length = data.Length;
        } else {
            length = 0;
        }
        int tmpDataSize = length;
        int DAQExceptionError = Native.DAQmxSetScalePolyForwardCoeff(tmpScaleName,data, (uint)tmpDataSize);
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// double array loop returning the reverse coefficients.
    /// </summary>
    public static void GetScalePolyReverseCoeff(string scaleName, out double[] data, ILogger logger) {
        byte[] tmpScaleName = Utf8.ConvertString(scaleName);
        int tmpArraySize = 0;
        int DAQExceptionError;
        double[] tmpData;
        while (true) {
            tmpData = new double[tmpArraySize];
            DAQExceptionError = Native.DAQmxGetScalePolyReverseCoeff(tmpScaleName, tmpData, (uint)tmpArraySize);
            if (DAQExceptionError == RestartStringRedux1) {
                tmpArraySize = 0;
                continue;
            }
            if (0 < DAQExceptionError && tmpArraySize == 0) {
                tmpArraySize = DAQExceptionError;
                continue;
            }
            break;
        }
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Sends the reverse coefficients with the same null-to-zero counting as the forward setter.
    /// </summary>
    public static void SetScalePolyReverseCoeff(string scaleName, double[] data, ILogger logger) {
        byte[] tmpScaleName = Utf8.ConvertString(scaleName);
        int length;
        if (data != null) {
            length = data.Length;
        } else {
            length = 0;
        }
        int tmpDataSize = length;
        int DAQExceptionError = Native.DAQmxSetScalePolyReverseCoeff(tmpScaleName,data, (uint)tmpDataSize);
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// double array loop returning a table scale's scaled values.
    /// </summary>
    public static void GetScaleTableScaledVals(string scaleName, out double[] data, ILogger logger) {
        byte[] tmpScaleName = Utf8.ConvertString(scaleName);
        int tmpArraySize = 0;
        int DAQExceptionError;
        double[] tmpData;
        while (true) {
            tmpData = new double[tmpArraySize];
            DAQExceptionError = Native.DAQmxGetScaleTableScaledVals(tmpScaleName, tmpData, (uint)tmpArraySize);
            if (DAQExceptionError == RestartStringRedux1) {
                tmpArraySize = 0;
                continue;
            }
            if (0 < DAQExceptionError && tmpArraySize == 0) {
                tmpArraySize = DAQExceptionError;
                continue;
            }
            break;
        }
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Sends the scaled values with their Length. Their count is not matched against the prescaled
    /// values here.
    /// </summary>
    public static void SetScaleTableScaledVals(string scaleName, double[] data, ILogger logger) {
        byte[] tmpScaleName = Utf8.ConvertString(scaleName);
        int length;
        if (data != null) {
            length = data.Length;
        } else {
            length = 0;
        }
        int tmpDataSize = length;
        int DAQExceptionError = Native.DAQmxSetScaleTableScaledVals(tmpScaleName,data, (uint)tmpDataSize);
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// double array loop returning a table scale's prescaled values.
    /// </summary>
    public static void GetScaleTablePreScaledVals(string scaleName, out double[] data, ILogger logger) {
        byte[] tmpScaleName = Utf8.ConvertString(scaleName);
        int tmpArraySize = 0;
        int DAQExceptionError;
        double[] tmpData;
        while (true) {
            tmpData = new double[tmpArraySize];
            DAQExceptionError = Native.DAQmxGetScaleTablePreScaledVals(tmpScaleName, tmpData, (uint)tmpArraySize);
            if (DAQExceptionError == RestartStringRedux1) {
                tmpArraySize = 0;
                continue;
            }
            if (0 < DAQExceptionError && tmpArraySize == 0) {
                tmpArraySize = DAQExceptionError;
                continue;
            }
            break;
        }
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Sends the prescaled values with the same null-to-zero counting.
    /// </summary>
    public static void SetScaleTablePreScaledVals(string scaleName, double[] data, ILogger logger) {
        byte[] tmpScaleName = Utf8.ConvertString(scaleName);
        int length;
        if (data != null) {
            length = data.Length;
        } else {
            length = 0;
        }
        int tmpDataSize = length;
        int DAQExceptionError = Native.DAQmxSetScaleTablePreScaledVals(tmpScaleName,data, (uint)tmpDataSize);
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Reads a switch channel's usage into a SwitchUsageTypes local that starts at its zero value.
    /// </summary>
    public static void GetSwitchChanUsage(string switchChannelName, out SwitchUsageTypes data, ILogger logger) {
        byte[] tmpSwitchChannelName = Utf8.ConvertString(switchChannelName);
        SwitchUsageTypes tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetSwitchChanUsage(tmpSwitchChannelName, ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Writes the switch channel usage enum unchanged.
    /// </summary>
    public static void SetSwitchChanUsage(string switchChannelName, SwitchUsageTypes data, ILogger logger) {
        byte[] tmpSwitchChannelName = Utf8.ConvertString(switchChannelName);
        int DAQExceptionError = Native.DAQmxSetSwitchChanUsage(tmpSwitchChannelName,data);
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Analog bus sharing flag returned as the raw int.
    /// </summary>
    public static void GetSwitchChanAnlgBusSharingEnable(string switchChannelName, out int data, ILogger logger) {
        byte[] tmpSwitchChannelName = Utf8.ConvertString(switchChannelName);
        int tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetSwitchChanAnlgBusSharingEnable(tmpSwitchChannelName, ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Writes the analog bus sharing flag as an int.
    /// </summary>
    public static void SetSwitchChanAnlgBusSharingEnable(string switchChannelName, int data, ILogger logger) {
        byte[] tmpSwitchChannelName = Utf8.ConvertString(switchChannelName);
        int DAQExceptionError = Native.DAQmxSetSwitchChanAnlgBusSharingEnable(tmpSwitchChannelName,data);
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Reads the maximum AC carry current as a double starting at 0.
    /// </summary>
    public static void GetSwitchChanMaxACCarryCurrent(string switchChannelName, out double data, ILogger logger) {
        byte[] tmpSwitchChannelName = Utf8.ConvertString(switchChannelName);
        double tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetSwitchChanMaxACCarryCurrent(tmpSwitchChannelName, ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Reads the maximum AC switching current.
    /// </summary>
    public static void GetSwitchChanMaxACSwitchCurrent(string switchChannelName, out double data, ILogger logger) {
        byte[] tmpSwitchChannelName = Utf8.ConvertString(switchChannelName);
        double tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetSwitchChanMaxACSwitchCurrent(tmpSwitchChannelName, ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Reads the maximum AC carry power.
    /// </summary>
    public static void GetSwitchChanMaxACCarryPwr(string switchChannelName, out double data, ILogger logger) {
        byte[] tmpSwitchChannelName = Utf8.ConvertString(switchChannelName);
        double tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetSwitchChanMaxACCarryPwr(tmpSwitchChannelName, ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Reads the maximum AC switching power.
    /// </summary>
    public static void GetSwitchChanMaxACSwitchPwr(string switchChannelName, out double data, ILogger logger) {
        byte[] tmpSwitchChannelName = Utf8.ConvertString(switchChannelName);
        double tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetSwitchChanMaxACSwitchPwr(tmpSwitchChannelName, ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Reads the maximum DC carry current.
    /// </summary>
    public static void GetSwitchChanMaxDCCarryCurrent(string switchChannelName, out double data, ILogger logger) {
        byte[] tmpSwitchChannelName = Utf8.ConvertString(switchChannelName);
        double tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetSwitchChanMaxDCCarryCurrent(tmpSwitchChannelName, ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Reads the maximum DC switching current.
    /// </summary>
    public static void GetSwitchChanMaxDCSwitchCurrent(string switchChannelName, out double data, ILogger logger) {
        byte[] tmpSwitchChannelName = Utf8.ConvertString(switchChannelName);
        double tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetSwitchChanMaxDCSwitchCurrent(tmpSwitchChannelName, ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Reads the maximum DC carry power.
    /// </summary>
    public static void GetSwitchChanMaxDCCarryPwr(string switchChannelName, out double data, ILogger logger) {
        byte[] tmpSwitchChannelName = Utf8.ConvertString(switchChannelName);
        double tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetSwitchChanMaxDCCarryPwr(tmpSwitchChannelName, ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Reads the maximum DC switching power.
    /// </summary>
    public static void GetSwitchChanMaxDCSwitchPwr(string switchChannelName, out double data, ILogger logger) {
        byte[] tmpSwitchChannelName = Utf8.ConvertString(switchChannelName);
        double tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetSwitchChanMaxDCSwitchPwr(tmpSwitchChannelName, ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Reads the maximum AC voltage.
    /// </summary>
    public static void GetSwitchChanMaxACVoltage(string switchChannelName, out double data, ILogger logger) {
        byte[] tmpSwitchChannelName = Utf8.ConvertString(switchChannelName);
        double tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetSwitchChanMaxACVoltage(tmpSwitchChannelName, ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Reads the maximum DC voltage.
    /// </summary>
    public static void GetSwitchChanMaxDCVoltage(string switchChannelName, out double data, ILogger logger) {
        byte[] tmpSwitchChannelName = Utf8.ConvertString(switchChannelName);
        double tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetSwitchChanMaxDCVoltage(tmpSwitchChannelName, ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Reads the wire mode as a raw uint, not an enum.
    /// </summary>
    public static void GetSwitchChanWireMode(string switchChannelName, out uint data, ILogger logger) {
        byte[] tmpSwitchChannelName = Utf8.ConvertString(switchChannelName);
        uint tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetSwitchChanWireMode(tmpSwitchChannelName, ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Reads the channel bandwidth as a double.
    /// </summary>
    public static void GetSwitchChanBandwidth(string switchChannelName, out double data, ILogger logger) {
        byte[] tmpSwitchChannelName = Utf8.ConvertString(switchChannelName);
        double tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetSwitchChanBandwidth(tmpSwitchChannelName, ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Reads the channel impedance as a double.
    /// </summary>
    public static void GetSwitchChanImpedance(string switchChannelName, out double data, ILogger logger) {
        byte[] tmpSwitchChannelName = Utf8.ConvertString(switchChannelName);
        double tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetSwitchChanImpedance(tmpSwitchChannelName, ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Reads the device settling time as a double.
    /// </summary>
    public static void GetSwitchDevSettlingTime(string deviceName, out double data, ILogger logger) {
        byte[] tmpDeviceName = Utf8.ConvertString(deviceName);
        double tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetSwitchDevSettlingTime(tmpDeviceName, ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Writes the settling time as given. No lower bound is enforced on the managed side.
    /// </summary>
    public static void SetSwitchDevSettlingTime(string deviceName, double data, ILogger logger) {
        byte[] tmpDeviceName = Utf8.ConvertString(deviceName);
        int DAQExceptionError = Native.DAQmxSetSwitchDevSettlingTime(tmpDeviceName,data);
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Auto-connect analog bus flag returned as the raw int.
    /// </summary>
    public static void GetSwitchDevAutoConnAnlgBus(string deviceName, out int data, ILogger logger) {
        byte[] tmpDeviceName = Utf8.ConvertString(deviceName);
        int tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetSwitchDevAutoConnAnlgBus(tmpDeviceName, ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Writes the auto-connect analog bus flag.
    /// </summary>
    public static void SetSwitchDevAutoConnAnlgBus(string deviceName, int data, ILogger logger) {
        byte[] tmpDeviceName = Utf8.ConvertString(deviceName);
        int DAQExceptionError = Native.DAQmxSetSwitchDevAutoConnAnlgBus(tmpDeviceName,data);
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Flag for latching relays at power-down after settling, returned as the raw int.
    /// </summary>
    public static void GetSwitchDevPwrDownLatchRelaysAfterSettling(string deviceName, out int data, ILogger logger) {
        byte[] tmpDeviceName = Utf8.ConvertString(deviceName);
        int tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetSwitchDevPwrDownLatchRelaysAfterSettling(tmpDeviceName, ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Writes that power-down latch flag.
    /// </summary>
    public static void SetSwitchDevPwrDownLatchRelaysAfterSettling(string deviceName, int data, ILogger logger) {
        byte[] tmpDeviceName = Utf8.ConvertString(deviceName);
        int DAQExceptionError = Native.DAQmxSetSwitchDevPwrDownLatchRelaysAfterSettling(tmpDeviceName,data);
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Settled flag read once. It neither polls nor waits, unlike SwitchWaitForSettling.
    /// </summary>
    public static void GetSwitchDevSettled(string deviceName, out int data, ILogger logger) {
        byte[] tmpDeviceName = Utf8.ConvertString(deviceName);
        int tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetSwitchDevSettled(tmpDeviceName, ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// String sizing loop returning the device's relay list as one string.
    /// </summary>
    public static void GetSwitchDevRelayList(string deviceName, out string data, ILogger logger) {
        byte[] tmpDeviceName = Utf8.ConvertString(deviceName);
        int tmpArraySize = 0;
        int DAQExceptionError = 0;
        Utf8.Builder tmpData;
        while (true) {
            tmpData = new Utf8.Builder(tmpArraySize);
            DAQExceptionError = Native.DAQmxGetSwitchDevRelayList(tmpDeviceName, tmpData.Bytes, (uint)tmpArraySize);
            if (DAQExceptionError == RestartStringRedux1 ||
                DAQExceptionError == DAQmxSuccessBufferTooSmall) {
                tmpArraySize = 0;
                continue;
            }
            if (0 < DAQExceptionError && tmpArraySize == 0) {
                tmpArraySize = DAQExceptionError;
                continue;
            }
            break;
        }
        data = tmpData.ToString();
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Reads the relay count as a uint. It is a separate call from the relay list, so the two can
    /// be read at different moments.
    /// </summary>
    public static void GetSwitchDevNumRelays(string deviceName, out uint data, ILogger logger) {
        byte[] tmpDeviceName = Utf8.ConvertString(deviceName);
        uint tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetSwitchDevNumRelays(tmpDeviceName, ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// String sizing loop returning the switch channel list.
    /// </summary>
    public static void GetSwitchDevSwitchChanList(string deviceName, out string data, ILogger logger) {
        byte[] tmpDeviceName = Utf8.ConvertString(deviceName);
        int tmpArraySize = 0;
        int DAQExceptionError = 0;
        Utf8.Builder tmpData;
        while (true) {
            tmpData = new Utf8.Builder(tmpArraySize);
            DAQExceptionError = Native.DAQmxGetSwitchDevSwitchChanList(tmpDeviceName, tmpData.Bytes,
                (uint)tmpArraySize);
            if (DAQExceptionError == RestartStringRedux1 ||
                DAQExceptionError == DAQmxSuccessBufferTooSmall) {
                tmpArraySize = 0;
                continue;
            }
            if (0 < DAQExceptionError && tmpArraySize == 0) {
                tmpArraySize = DAQExceptionError;
                continue;
            }
            break;
        }
        data = tmpData.ToString();
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Reads the number of switch channels as a uint.
    /// </summary>
    public static void GetSwitchDevNumSwitchChans(string deviceName, out uint data, ILogger logger) {
        byte[] tmpDeviceName = Utf8.ConvertString(deviceName);
        uint tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetSwitchDevNumSwitchChans(tmpDeviceName, ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Reads the number of rows as a uint.
    /// </summary>
    public static void GetSwitchDevNumRows(string deviceName, out uint data, ILogger logger) {
        byte[] tmpDeviceName = Utf8.ConvertString(deviceName);
        uint tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetSwitchDevNumRows(tmpDeviceName, ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Reads the number of columns as a uint.
    /// </summary>
    public static void GetSwitchDevNumColumns(string deviceName, out uint data, ILogger logger) {
        byte[] tmpDeviceName = Utf8.ConvertString(deviceName);
        uint tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetSwitchDevNumColumns(tmpDeviceName, ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// String sizing loop returning the current topology, the text that SwitchSetTopologyAndReset
    /// accepts as input.
    /// </summary>
    public static void GetSwitchDevTopology(string deviceName, out string data, ILogger logger) {
        byte[] tmpDeviceName = Utf8.ConvertString(deviceName);
        int tmpArraySize = 0;
        int DAQExceptionError = 0;
        Utf8.Builder tmpData;
        while (true) {
            tmpData = new Utf8.Builder(tmpArraySize);
            DAQExceptionError = Native.DAQmxGetSwitchDevTopology(tmpDeviceName, tmpData.Bytes, (uint)tmpArraySize);
            if (DAQExceptionError == RestartStringRedux1 ||
                DAQExceptionError == DAQmxSuccessBufferTooSmall) {
                tmpArraySize = 0;
                continue;
            }
            if (0 < DAQExceptionError && tmpArraySize == 0) {
                tmpArraySize = DAQExceptionError;
                continue;
            }
            break;
        }
        data = tmpData.ToString();
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Reads the switch device temperature as a double.
    /// </summary>
    public static void GetSwitchDevTemperature(string deviceName, out double data, ILogger logger) {
        byte[] tmpDeviceName = Utf8.ConvertString(deviceName);
        double tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetSwitchDevTemperature(tmpDeviceName, ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// String sizing loop with no inputs, returning the global channel names as one string.
    /// </summary>
    public static void GetSysGlobalChans(out string data, ILogger logger) {
        int tmpArraySize = 0;
        int DAQExceptionError = 0;
        Utf8.Builder tmpData;
        while (true) {
            tmpData = new Utf8.Builder(tmpArraySize);
            DAQExceptionError = Native.DAQmxGetSysGlobalChans(tmpData.Bytes, (uint)tmpArraySize);
            if (DAQExceptionError == RestartStringRedux1 ||
                DAQExceptionError == DAQmxSuccessBufferTooSmall) {
                tmpArraySize = 0;
                continue;
            }
            if (0 < DAQExceptionError && tmpArraySize == 0) {
                tmpArraySize = DAQExceptionError;
                continue;
            }
            break;
        }
        data = tmpData.ToString();
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Input-free string sizing loop returning the scale names.
    /// </summary>
    public static void GetSysScales(out string data, ILogger logger) {
        int tmpArraySize = 0;
        int DAQExceptionError = 0;
        Utf8.Builder tmpData;
        while (true) {
            tmpData = new Utf8.Builder(tmpArraySize);
            DAQExceptionError = Native.DAQmxGetSysScales(tmpData.Bytes, (uint)tmpArraySize);
            if (DAQExceptionError == RestartStringRedux1 ||
                DAQExceptionError == DAQmxSuccessBufferTooSmall) {
                tmpArraySize = 0;
                continue;
            }
            if (0 < DAQExceptionError && tmpArraySize == 0) {
                tmpArraySize = DAQExceptionError;
                continue;
            }
            break;
        }
        data = tmpData.ToString();
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Input-free string sizing loop returning the task names.
    /// </summary>
    public static void GetSysTasks(out string data, ILogger logger) {
        int tmpArraySize = 0;
        int DAQExceptionError = 0;
        Utf8.Builder tmpData;
        while (true) {
            tmpData = new Utf8.Builder(tmpArraySize);
            DAQExceptionError = Native.DAQmxGetSysTasks(tmpData.Bytes, (uint)tmpArraySize);
            if (DAQExceptionError == RestartStringRedux1 ||
                DAQExceptionError == DAQmxSuccessBufferTooSmall) {
                tmpArraySize = 0;
                continue;
            }
            if (0 < DAQExceptionError && tmpArraySize == 0) {
                tmpArraySize = DAQExceptionError;
                continue;
            }
            break;
        }
        data = tmpData.ToString();
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Input-free string sizing loop returning the device names.
    /// </summary>
    public static void GetSysDevNames(out string data, ILogger logger) {
        int tmpArraySize = 0;
        int DAQExceptionError = 0;
        Utf8.Builder tmpData;
        while (true) {
            tmpData = new Utf8.Builder(tmpArraySize);
            DAQExceptionError = Native.DAQmxGetSysDevNames(tmpData.Bytes, (uint)tmpArraySize);
            if (DAQExceptionError == RestartStringRedux1 ||
                DAQExceptionError == DAQmxSuccessBufferTooSmall) {
                tmpArraySize = 0;
                continue;
            }
            if (0 < DAQExceptionError && tmpArraySize == 0) {
                tmpArraySize = DAQExceptionError;
                continue;
            }
            break;
        }
        data = tmpData.ToString();
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Reads the major version number as a uint, with no name input.
    /// </summary>
    public static void GetSysNIDAQMajorVersion(out uint data, ILogger logger) {
        uint tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetSysNIDAQMajorVersion(ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Reads the minor version number. Each part of the version is a separate call.
    /// </summary>
    public static void GetSysNIDAQMinorVersion(out uint data, ILogger logger) {
        uint tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetSysNIDAQMinorVersion(ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Reads the update version number as a uint.
    /// </summary>
    public static void GetSysNIDAQUpdateVersion(out uint data, ILogger logger) {
        uint tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetSysNIDAQUpdateVersion(ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Localized form of GetErrorString: language and errorCode are passed on every pass of the
    /// string loop, and only this lookup's status reaches ThrowOnError.
    /// </summary>
    public static void InternalGetLocalizedErrorString(Language language, int errorCode, out string errorString , ILogger logger) {
        int tmpArraySize = 0;
        int DAQExceptionError = 0;
        Utf8.Builder tmpErrorString;
        while (true) {
            tmpErrorString = new Utf8.Builder(tmpArraySize);
            DAQExceptionError = Native.DAQmxInternalGetLocalizedErrorString(language,errorCode, tmpErrorString.Bytes, (uint)tmpArraySize);
            if (DAQExceptionError == RestartStringRedux1 ||
                DAQExceptionError == DAQmxSuccessBufferTooSmall) {
                tmpArraySize = 0;
                continue;
            }
            if (0 < DAQExceptionError && tmpArraySize == 0) {
                tmpArraySize = DAQExceptionError;
                continue;
            }
            break;
        }
        errorString = tmpErrorString.ToString();
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// String sizing loop whose ade and language inputs are passed unchanged on each pass. The
    /// description comes from the final builder.
    /// </summary>
    public static void InternalGetLastErrorDescription(ADE ade, Language language, out string errorDescription , ILogger logger) {
        int tmpArraySize = 0;
        int DAQExceptionError = 0;
        Utf8.Builder tmpErrorDescription;
        while (true) {
            tmpErrorDescription = new Utf8.Builder(tmpArraySize);
            DAQExceptionError = Native.DAQmxInternalGetLastErrorDescription(ade,language, tmpErrorDescription.Bytes,
                (uint)tmpArraySize);
            if (DAQExceptionError == RestartStringRedux1 ||
                DAQExceptionError == DAQmxSuccessBufferTooSmall) {
                tmpArraySize = 0;
                continue;
            }
            if (0 < DAQExceptionError && tmpArraySize == 0) {
                tmpArraySize = DAQExceptionError;
                continue;
            }
            break;
        }
        errorDescription = tmpErrorDescription.ToString();
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Like the description query, but it also forwards formatFlags, so the text layout is chosen
    /// natively and not post-processed here.
    /// </summary>
    public static void InternalGetLastErrorFormattedText(ADE ade, Language language, ErrorFormatFlags formatFlags , out string errorString , ILogger logger) {
        int tmpArraySize = 0;
        int DAQExceptionError = 0;
        Utf8.Builder tmpErrorString;
        while (true) {
            tmpErrorString = new Utf8.Builder(tmpArraySize);
            DAQExceptionError = Native.DAQmxInternalGetLastErrorFormattedText(ade,language, formatFlags, tmpErrorString.Bytes,
                (uint)tmpArraySize);
            if (DAQExceptionError == RestartStringRedux1 ||
                DAQExceptionError == DAQmxSuccessBufferTooSmall) {
                tmpArraySize = 0;
                continue;
            }
            if (0 < DAQExceptionError && tmpArraySize == 0) {
                tmpArraySize = DAQExceptionError;
                continue;
            }
            break;
        }
        errorString = tmpErrorString.ToString();
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Array sizing loop over int that also returns filteringEnabled, reset to 0 on each pass so it
    /// reflects only the final call. The option enum and the converted name list are reused
    /// unchanged across passes.
    /// </summary>
    public static void InternalGetFilteredAttributeIDs(string deviceMAXDisplayNames, FilterOption option , out int[] buffer , out int filteringEnabled , ILogger logger) {
        byte[] tmpDeviceMAXDisplayNames = Utf8.ConvertString(deviceMAXDisplayNames);
        int tmpArraySize = 0;
        int DAQExceptionError;
        int[] tmpBuffer;
        int tmpFilteringEnabled;
        while (true) {
            tmpBuffer = new int[tmpArraySize];
            tmpFilteringEnabled = 0;
            DAQExceptionError = Native.DAQmxInternalGetFilteredAttributeIDs(tmpDeviceMAXDisplayNames, option, tmpBuffer, (uint)tmpArraySize, ref tmpFilteringEnabled);
            if (DAQExceptionError == RestartStringRedux1) {
                tmpArraySize = 0;
                continue;
            }
            if (0 < DAQExceptionError && tmpArraySize == 0) {
                tmpArraySize = DAQExceptionError;
                continue;
            }
            break;
        }
        // The IDs array's Length is the count from the sizing call. The flag and the array are
        // both copied out before the status check.
        buffer = tmpBuffer;
        filteringEnabled = tmpFilteringEnabled;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// String sizing loop keyed by attributeID, ade and language, all forwarded unchanged on every
    /// pass.
    /// </summary>
    public static void InternalGetAttributeName(int attributeID, ADE ade, Language language, out string buffer , ILogger logger) {
        int tmpArraySize = 0;
        int DAQExceptionError = 0;
        Utf8.Builder tmpBuffer;
        while (true) {
            tmpBuffer = new Utf8.Builder(tmpArraySize);
            DAQExceptionError = Native.DAQmxInternalGetAttributeName(attributeID,ade,language, tmpBuffer.Bytes,
                (uint)tmpArraySize);
            if (DAQExceptionError == RestartStringRedux1 ||
                DAQExceptionError == DAQmxSuccessBufferTooSmall) {
                tmpArraySize = 0;
                continue;
            }
            if (0 < DAQExceptionError && tmpArraySize == 0) {
                tmpArraySize = DAQExceptionError;
                continue;
            }
            break;
        }
        buffer = tmpBuffer.ToString();
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Input-free string sizing loop returning the jsonOutput text as a plain string. No JSON
    /// parsing happens here.
    /// </summary>
    public static void InternalGetDebugTargets(out string jsonOutput , ILogger logger) {
        int tmpArraySize = 0;
        int DAQExceptionError = 0;
        Utf8.Builder tmpJsonOutput;
        while (true) {
            tmpJsonOutput = new Utf8.Builder(tmpArraySize);
            DAQExceptionError = Native.DAQmxInternalGetDebugTargets(tmpJsonOutput.Bytes, (uint)tmpArraySize);
            if (DAQExceptionError == RestartStringRedux1 ||
                DAQExceptionError == DAQmxSuccessBufferTooSmall) {
                tmpArraySize = 0;
                continue;
            }
            if (0 < DAQExceptionError && tmpArraySize == 0) {
                tmpArraySize = DAQExceptionError;
                continue;
            }
            break;
        }
        jsonOutput = tmpJsonOutput.ToString();
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Converts four strings and passes them in parameter order. The two reserved values are
    /// converted like the others, and the split conversion order does not change what is sent.
    /// </summary>
    public static void SetRuntimeEnvironment(string environment, string environmentVersion, string reserved1, string reserved2, ILogger logger) {
        byte[] tmpEnvironment = Utf8.ConvertString(environment);
        byte[] tmpEnvironmentVersion = Utf8.ConvertString(environmentVersion);
        byte[] tmpReserved2;
        byte[] tmpReserved1 = Utf8.ConvertString(reserved1);
        tmpReserved2 = Utf8.ConvertString(reserved2);
        int DAQExceptionError = Native.DAQmxSetRuntimeEnvironment(tmpEnvironment,tmpEnvironmentVersion, tmpReserved1,
            tmpReserved2);
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Input-free string sizing loop returning the last created channel's name.
    /// </summary>
    public static void InternalGetLastCreatedChan(out string buffer , ILogger logger) {
        int tmpArraySize = 0;
        int DAQExceptionError = 0;
        Utf8.Builder tmpBuffer;
        while (true) {
            tmpBuffer = new Utf8.Builder(tmpArraySize);
            DAQExceptionError = Native.DAQmxInternalGetLastCreatedChan(tmpBuffer.Bytes, (uint)tmpArraySize);
            if (DAQExceptionError == RestartStringRedux1 ||
                DAQExceptionError == DAQmxSuccessBufferTooSmall) {
                tmpArraySize = 0;
                continue;
            }
            if (0 < DAQExceptionError && tmpArraySize == 0) {
                tmpArraySize = DAQExceptionError;
                continue;
            }
            break;
        }
        buffer = tmpBuffer.ToString();
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// String sizing loop with ioClass and displayFilter forwarded unchanged and deviceName
    /// converted once before the loop.
    /// </summary>
    public static void InternalGetFilteredIOControlNames(IOClass ioClass, DisplayFilter displayFilter, string deviceName , out string buffer , ILogger logger) {
        byte[] tmpDeviceName = Utf8.ConvertString(deviceName);
        int tmpArraySize = 0;
        int DAQExceptionError = 0;
        Utf8.Builder tmpBuffer;
        while (true) {
            tmpBuffer = new Utf8.Builder(tmpArraySize);
            DAQExceptionError = Native.DAQmxInternalGetFilteredIOControlNames(ioClass,displayFilter, tmpDeviceName,
                tmpBuffer.Bytes, (uint)tmpArraySize);
            if (DAQExceptionError == RestartStringRedux1 ||
                DAQExceptionError == DAQmxSuccessBufferTooSmall) {
                tmpArraySize = 0;
                continue;
            }
            if (0 < DAQExceptionError && tmpArraySize == 0) {
                tmpArraySize = DAQExceptionError;
                continue;
            }
            break;
        }
        buffer = tmpBuffer.ToString();
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Legacy compatibility flag returned as the raw int, starting at 0.
    /// </summary>
    public static void GetDevMSeriesLegacyCompatibility(string device, out int data , ILogger logger) {
        byte[] tmpDevice = Utf8.ConvertString(device);
        int tmpData = 0;
        int DAQExceptionError = Native.DAQmxGetDevMSeriesLegacyCompatibility(tmpDevice, ref tmpData);
        data = tmpData;
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
    /// <summary>
    /// Writes the legacy compatibility flag as an int, paired with the getter above.
    /// </summary>
    public static void SetDevMSeriesLegacyCompatibility(string device, int data, ILogger logger) {
        byte[] tmpDevice = Utf8.ConvertString(device);
        int DAQExceptionError = Native.DAQmxSetDevMSeriesLegacyCompatibility(tmpDevice,data);
        DaqException.ThrowOnError(DAQExceptionError, logger);
    }
}


}

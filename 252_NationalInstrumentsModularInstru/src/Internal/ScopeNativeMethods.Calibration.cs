/*
 * Each method forwards its arguments unchanged to one of two counterpart entry points and returns
 * that call's int status without inspecting it. When Is64BitProcess is true it calls the
 * 64-suffixed counterpart, otherwise the 32-suffixed one. The class keeps no state, and
 * Is64BitProcess is read afresh on every call. Out parameters, caller-supplied arrays,
 * StringBuilders and the raw IntPtr buffer pass straight through, so sizing buffers and
 * interpreting the status both fall to the caller. Nothing here enforces an order among the calls.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;

namespace NationalInstruments.ModularInstruments.TelveRex.Internal
{
    /// <summary>
    /// Provides interop method definations.
    /// </summary>
    internal static partial class ScopeNativeMethods
    {
        /// <summary>
        /// value is a 16-bit flag rather than a C# bool, so a caller converts before calling.
        /// channelList and attributeId are passed on untouched, and the result is exactly the
        /// status returned by whichever entry point runs.
        /// </summary>
        internal static int CheckAttributeViBoolean(uint vi, string channelList, ScopePropertyId attributeId, ushort value)
        {
            // The initial 0 never reaches the caller, because both branches assign error before
            // the return.
            int error = 0;
            // The branch is chosen on every call rather than once per class, so the same method
            // always goes to the same suffix within one process. For example, a 64-bit process
            // reaches telveRex_CheckAttributeViBoolean64 with identical arguments.
            if (Is64BitProcess)
            {
                error = telveRex_CheckAttributeViBoolean64(vi, channelList, attributeId, value);
            }
            else
            {
                error = telveRex_CheckAttributeViBoolean32(vi, channelList, attributeId, value);
            }
            return error;
        }

        /// <summary>
        /// Takes the same channelList and attributeId pair as CheckAttributeViBoolean, but no
        /// value. Neither string nor id is checked before the entry point sees it.
        /// </summary>
        internal static int ResetAttribute(uint vi, string channelList, ScopePropertyId attributeId)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = telveRex_ResetAttribute64(vi, channelList, attributeId);
            }
            else
            {
                error = telveRex_ResetAttribute32(vi, channelList, attributeId);
            }
            return error;
        }

        /// <summary>
        /// Needs only the first handle argument. Unlike ResetAttribute, it takes no channel or
        /// attribute to narrow its scope.
        /// </summary>
        internal static int ResetAllAttributes(uint vi)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = telveRex_ResetAllAttributes64(vi);
            }
            else
            {
                error = telveRex_ResetAllAttributes32(vi);
            }
            return error;
        }

        /// <summary>
        /// sizeInBytes travels separately from configuration and is never compared with
        /// configuration.Length here. A caller passing a 1024-byte array also passes 1024 for the
        /// two to agree.
        /// </summary>
        internal static int ImportAttributeConfigurationBuffer(uint vi, int sizeInBytes, byte[] configuration)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = telveRex_ImportAttributeConfigurationBuffer64(vi, sizeInBytes, configuration);
            }
            else
            {
                error = telveRex_ImportAttributeConfigurationBuffer32(vi, sizeInBytes, configuration);
            }
            return error;
        }

        /// <summary>
        /// Same argument shape as ImportAttributeConfigurationBuffer. The wrapper allocates nothing
        /// and hands on the caller's own byte[] instance, so the caller chooses its size and
        /// sizeInBytes together.
        /// </summary>
        internal static int ExportAttributeConfigurationBuffer(uint vi, int sizeInBytes, byte[] configuration)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = telveRex_ExportAttributeConfigurationBuffer64(vi, sizeInBytes, configuration);
            }
            else
            {
                error = telveRex_ExportAttributeConfigurationBuffer32(vi, sizeInBytes, configuration);
            }
            return error;
        }

        /// <summary>
        /// filePath goes through as given. No normalization, null check or existence check happens
        /// before the entry point receives it.
        /// </summary>
        internal static int ImportAttributeConfigurationFile(uint vi, string filePath)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = telveRex_ImportAttributeConfigurationFile64(vi, filePath);
            }
            else
            {
                error = telveRex_ImportAttributeConfigurationFile32(vi, filePath);
            }
            return error;
        }

        /// <summary>
        /// Mirrors ImportAttributeConfigurationFile, with the same single path argument and the
        /// same unchecked pass-through.
        /// </summary>
        internal static int ExportAttributeConfigurationFile(uint vi, string filePath)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = telveRex_ExportAttributeConfigurationFile64(vi, filePath);
            }
            else
            {
                error = telveRex_ExportAttributeConfigurationFile32(vi, filePath);
            }
            return error;
        }

        /// <summary>
        /// numCoefficients and coefficients.Length are independent arguments. A 32-element array
        /// paired with numCoefficients 32 keeps them matched, and nothing in this method enforces
        /// that. coefficientType is a plain int handed on unchanged.
        /// </summary>
        internal static int SetDDCFilterCoefficients(uint vi, string channel, int coefficientType, int numCoefficients, int[] coefficients)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = telveRex_SetDDCFilterCoefficients64(vi, channel, coefficientType, numCoefficients, coefficients);
            }
            else
            {
                error = telveRex_SetDDCFilterCoefficients32(vi, channel, coefficientType, numCoefficients, coefficients);
            }
            return error;
        }

        /// <summary>
        /// serialDACVolts is a float, unlike the double arguments of the calibration-adjust methods
        /// further down. A double value held by a caller narrows when it is cast to fit.
        /// </summary>
        internal static int CalSetSerialDACVoltageEeprom(uint vi, float serialDACVolts)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = telveRex_CalSetSerialDACVoltageEeprom64(vi, serialDACVolts);
            }
            else
            {
                error = telveRex_CalSetSerialDACVoltageEeprom32(vi, serialDACVolts);
            }
            return error;
        }

        /// <summary>
        /// Both arguments are float and go in gain-then-offset order. Swapping them would still
        /// compile, since they share a type.
        /// </summary>
        internal static int CalSetADCVoltageEeprom(uint vi, float adcVoltageGain, float adcVoltageOffset)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = telveRex_CalSetADCVoltageEeprom64(vi, adcVoltageGain, adcVoltageOffset);
            }
            else
            {
                error = telveRex_CalSetADCVoltageEeprom32(vi, adcVoltageGain, adcVoltageOffset);
            }
            return error;
        }

        /// <summary>
        /// Uses the same count-plus-array shape as CalGetFREeprom. numCoefficients is not checked
        /// against polynomialFitCoefficients.Length, so the caller keeps them consistent, for
        /// example 5 with a float[5].
        /// </summary>
        internal static int CalSetFREeprom(uint vi, int numCoefficients, float[] polynomialFitCoefficients)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = telveRex_CalSetFREeprom64(vi, numCoefficients, polynomialFitCoefficients);
            }
            else
            {
                error = telveRex_CalSetFREeprom32(vi, numCoefficients, polynomialFitCoefficients);
            }
            return error;
        }

        /// <summary>
        /// serialDACVolts is assigned by whichever entry point runs. Passing it as out in both
        /// branches is what satisfies C#'s rule that an out parameter be assigned on every path.
        /// </summary>
        internal static int CalGetSerialDACVoltageEeprom(uint vi, out float serialDACVolts)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = telveRex_CalGetSerialDACVoltageEeprom64(vi, out serialDACVolts);
            }
            else
            {
                error = telveRex_CalGetSerialDACVoltageEeprom32(vi, out serialDACVolts);
            }
            return error;
        }

        /// <summary>
        /// Two floats come back through out parameters in gain-then-offset order, the same order
        /// CalSetADCVoltageEeprom takes them in.
        /// </summary>
        internal static int CalGetADCVoltageEeprom(uint vi, out float adcVoltageGain, out float adcVoltageOffset)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = telveRex_CalGetADCVoltageEeprom64(vi, out adcVoltageGain, out adcVoltageOffset);
            }
            else
            {
                error = telveRex_CalGetADCVoltageEeprom32(vi, out adcVoltageGain, out adcVoltageOffset);
            }
            return error;
        }

        /// <summary>
        /// Unlike the other Cal getters, results arrive in a caller-created float array rather than
        /// through out parameters. The caller creates that array, sized for numCoefficients, before
        /// the call.
        /// </summary>
        internal static int CalGetFREeprom(uint vi, int numCoefficients, float[] polynomialFitCoefficients)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = telveRex_CalGetFREeprom64(vi, numCoefficients, polynomialFitCoefficients);
            }
            else
            {
                error = telveRex_CalGetFREeprom32(vi, numCoefficients, polynomialFitCoefficients);
            }
            return error;
        }

        /// <summary>
        /// The coefficientInfo array is filled in place, and numberOfCoefficientSets is reported
        /// separately as an out value. This wrapper compares neither bufferSize nor that count with
        /// coefficientInfo.Length.
        /// </summary>
        internal static int GetScalingCoefficients(uint vi, string channelList, int bufferSize, [Out()]ScopeCoefficientInfo[] coefficientInfo, out int numberOfCoefficientSets)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = telveRex_GetScalingCoefficients64(vi, channelList, bufferSize, coefficientInfo, out numberOfCoefficientSets);
            }
            else
            {
                error = telveRex_GetScalingCoefficients32(vi, channelList, bufferSize, coefficientInfo, out numberOfCoefficientSets);
            }
            return error;
        }

        /// <summary>
        /// Same parameter shape and pass-through as GetScalingCoefficients, including the
        /// ScopeCoefficientInfo array and the out count.
        /// </summary>
        internal static int GetNormalizationCoefficients(uint vi, string channelList, int bufferSize, [Out()]ScopeCoefficientInfo[] coefficientInfo, out int numberOfCoefficientSets)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = telveRex_GetNormalizationCoefficients64(vi, channelList, bufferSize, coefficientInfo, out numberOfCoefficientSets);
            }
            else
            {
                error = telveRex_GetNormalizationCoefficients32(vi, channelList, bufferSize, coefficientInfo, out numberOfCoefficientSets);
            }
            return error;
        }

        /// <summary>
        /// writerHandle is an out uint, the same 32-bit width as the incoming handle in both
        /// process kinds. streamName is passed unchecked.
        /// </summary>
        internal static int GetStreamEndpointHandle(uint vi, string streamName, out uint writerHandle)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = telveRex_GetStreamEndpointHandle64(vi, streamName, out writerHandle);
            }
            else
            {
                error = telveRex_GetStreamEndpointHandle32(vi, streamName, out writerHandle);
            }
            return error;
        }

        /// <summary>
        /// Argument order differs from most methods here: serverName comes before the handle, so a
        /// positional call written by habit would not compile with the types swapped.
        /// </summary>
        internal static int AllocateServer(string serverName, uint vi)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = telveRex_AllocateServer64(serverName, vi);
            }
            else
            {
                error = telveRex_AllocateServer32(serverName, vi);
            }
            return error;
        }

        /// <summary>
        /// Takes only the handle. This wrapper keeps no record of earlier AllocateServer calls, so
        /// any pairing between the two is left to the caller.
        /// </summary>
        internal static int FreeServer(uint vi)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = telveRex_FreeServer64(vi);
            }
            else
            {
                error = telveRex_FreeServer32(vi);
            }
            return error;
        }

        /// <summary>
        /// privilegeLevel is a plain int passed through without a range check.
        /// </summary>
        internal static int RequestPrivilege(uint vi, int privilegeLevel)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = telveRex_RequestPrivilege64(vi, privilegeLevel);
            }
            else
            {
                error = telveRex_RequestPrivilege32(vi, privilegeLevel);
            }
            return error;
        }

        /// <summary>
        /// clientWasRevoked comes back as a 16-bit flag, like the other ushort results here, so a
        /// caller converts it rather than receiving a bool.
        /// </summary>
        internal static int RevokeControl(uint vi, out ushort clientWasRevoked)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = telveRex_RevokeControl64(vi, out clientWasRevoked);
            }
            else
            {
                error = telveRex_RevokeControl32(vi, out clientWasRevoked);
            }
            return error;
        }

        /// <summary>
        /// Unlike the rest of the class, these entry points carry no telveRex_ prefix. A rename
        /// that follows the prefix would miss this method and ReleaseSessionForServer. idQuery and
        /// reset are ViBoolean-width flags. newVi is a 32-bit handle in both kinds of process.
        /// </summary>
        internal static int InitializeSessionForServer(string resourceName, ushort idQuery, ushort reset, string optionsString, string additionalOptions, out uint newVi)
        {
            int error = 0;
            // newVi is passed as out in both branches, so it is assigned on either path before the
            // status returns.
            if (Is64BitProcess)
            {
                error = InitializeSessionForServer64(resourceName, idQuery, reset, optionsString, additionalOptions, out newVi);
            }
            else
            {
                error = InitializeSessionForServer32(resourceName, idQuery, reset, optionsString, additionalOptions, out newVi);
            }
            return error;
        }

        /// <summary>
        /// Pairs with InitializeSessionForServer and, like it, calls entry points without the
        /// telveRex_ prefix.
        /// </summary>
        internal static int ReleaseSessionForServer(uint vi)
        {
            int error = 0;
            // The status comes back unchanged, exactly as in the prefixed wrappers.
            if (Is64BitProcess)
            {
                error = ReleaseSessionForServer64(vi);
            }
            else
            {
                error = ReleaseSessionForServer32(vi);
            }
            return error;
        }

        /// <summary>
        /// repCapName takes the slot that channelList fills in ResetAttribute. wasSetByUser comes
        /// back as a 16-bit flag rather than a bool.
        /// </summary>
        internal static int AttributeWasSetByUser(uint vi, string repCapName, ScopePropertyId attributeId, out ushort wasSetByUser)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = telveRex_AttributeWasSetByUser64(vi, repCapName, attributeId, out wasSetByUser);
            }
            else
            {
                error = telveRex_AttributeWasSetByUser32(vi, repCapName, attributeId, out wasSetByUser);
            }
            return error;
        }

        /// <summary>
        /// wfm is a raw IntPtr, so the wrapper neither knows nor checks the buffer's size or
        /// element type. The caller owns that memory, keeps it valid for the whole call, and sizes
        /// it to agree with numSamples and dataType. wfmInfo is a managed array handed on as is.
        /// </summary>
        internal static int CachedFetch(uint vi, string channelList, int numSamples, int dataType, IntPtr wfm, [Out()]ScopeWaveformInfo[] wfmInfo)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = telveRex_CachedFetch64(vi, channelList, numSamples, dataType, wfm, wfmInfo);
            }
            else
            {
                error = telveRex_CachedFetch32(vi, channelList, numSamples, dataType, wfm, wfmInfo);
            }
            return error;
        }

        /// <summary>
        /// Takes no channel string, unlike most attribute methods here. Both flags and the 16-bit
        /// supported flag return through out parameters.
        /// </summary>
        internal static int GetAttributeFlags(uint vi, ScopePropertyId attributeId, out int flags, out ushort supported)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = telveRex_GetAttributeFlags64(vi, attributeId, out flags, out supported);
            }
            else
            {
                error = telveRex_GetAttributeFlags32(vi, attributeId, out flags, out supported);
            }
            return error;
        }

        /// <summary>
        /// This wrapper holds no saved state of its own. It only forwards the handle, as does
        /// RestoreAttributes just below.
        /// </summary>
        internal static int SaveAttributes(uint vi)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = telveRex_SaveAttributes64(vi);
            }
            else
            {
                error = telveRex_SaveAttributes32(vi);
            }
            return error;
        }

        /// <summary>
        /// Same single-handle pass-through as SaveAttributes, with the status returned unaltered.
        /// </summary>
        internal static int RestoreAttributes(uint vi)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = telveRex_RestoreAttributes64(vi);
            }
            else
            {
                error = telveRex_RestoreAttributes32(vi);
            }
            return error;
        }

        /// <summary>
        /// Sizes here are ulong rather than the int sizes used elsewhere, and there is no handle
        /// argument, only resourceName. bufferSize is not compared with infoJSON's capacity.
        /// bufferSizeNeededInBytes returns as an out value from the entry point.
        /// </summary>
        internal static int GetOpenSessionsInformation(string resourceName, System.Text.StringBuilder infoJSON, ulong bufferSize, out ulong bufferSizeNeededInBytes)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = telveRex_GetOpenSessionsInformation64(resourceName, infoJSON, bufferSize, out bufferSizeNeededInBytes);
            }
            else
            {
                error = telveRex_GetOpenSessionsInformation32(resourceName, infoJSON, bufferSize, out bufferSizeNeededInBytes);
            }
            return error;
        }

        /// <summary>
        /// Has no incoming handle. resourceName and password are ordinary strings, and
        /// newSessionHandle is produced as an out uint.
        /// </summary>
        internal static int CalStart(string resourceName, string password, out uint newSessionHandle)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = telveRex_CalStart64(resourceName, password, out newSessionHandle);
            }
            else
            {
                error = telveRex_CalStart32(resourceName, password, out newSessionHandle);
            }
            return error;
        }

        /// <summary>
        /// action is a plain int handed on unchanged. The wrapper attaches no meaning to its value.
        /// </summary>
        internal static int CalEnd(uint vi, int action)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = telveRex_CalEnd64(vi, action);
            }
            else
            {
                error = telveRex_CalEnd32(vi, action);
            }
            return error;
        }

        /// <summary>
        /// Both passwords are ordinary strings passed in old-then-new order. Swapping them still
        /// compiles, since they share a type.
        /// </summary>
        internal static int CalChangePassword(uint vi, string oldPassword, string newPassword)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = telveRex_CalChangePassword64(vi, oldPassword, newPassword);
            }
            else
            {
                error = telveRex_CalChangePassword32(vi, oldPassword, newPassword);
            }
            return error;
        }

        /// <summary>
        /// whichOne is an int selector passed through unchanged, and calibrationCount returns as an
        /// out int.
        /// </summary>
        internal static int CalFetchCount(uint vi, int whichOne, out int calibrationCount)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = telveRex_CalFetchCount64(vi, whichOne, out calibrationCount);
            }
            else
            {
                error = telveRex_CalFetchCount32(vi, whichOne, out calibrationCount);
            }
            return error;
        }

        /// <summary>
        /// The date comes back as three separate out ints rather than a DateTime, and none of them
        /// is checked here. For example, new DateTime(year, month, day) throws if month comes back
        /// as 0.
        /// </summary>
        internal static int CalFetchDate(uint vi, int whichOne, out int year, out int month, out int day)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = telveRex_CalFetchDate64(vi, whichOne, out year, out month, out day);
            }
            else
            {
                error = telveRex_CalFetchDate32(vi, whichOne, out year, out month, out day);
            }
            return error;
        }

        /// <summary>
        /// temperature is a double, unlike the float values of the EEPROM methods above. whichOne
        /// is forwarded as in CalFetchCount.
        /// </summary>
        internal static int CalFetchTemperature(uint vi, int whichOne, out double temperature)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = telveRex_CalFetchTemperature64(vi, whichOne, out temperature);
            }
            else
            {
                error = telveRex_CalFetchTemperature32(vi, whichOne, out temperature);
            }
            return error;
        }

        /// <summary>
        /// No size argument accompanies miscInfo, unlike GetNextCoercionRecord. The builder's own
        /// capacity is therefore the only limit the caller sets.
        /// </summary>
        internal static int CalFetchMiscInfo(uint vi, System.Text.StringBuilder miscInfo)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = telveRex_CalFetchMiscInfo64(vi, miscInfo);
            }
            else
            {
                error = telveRex_CalFetchMiscInfo32(vi, miscInfo);
            }
            return error;
        }

        /// <summary>
        /// whichReference selects with a plain int, and internalRefValue returns as a double.
        /// CalStoreInternalReference takes the same pair in the other direction.
        /// </summary>
        internal static int CalFetchInternalReference(uint vi, int whichReference, out double internalRefValue)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = telveRex_CalFetchInternalReference64(vi, whichReference, out internalRefValue);
            }
            else
            {
                error = telveRex_CalFetchInternalReference32(vi, whichReference, out internalRefValue);
            }
            return error;
        }

        /// <summary>
        /// miscInfo is an input string here, while CalFetchMiscInfo uses a StringBuilder under the
        /// same name.
        /// </summary>
        internal static int CalStoreMiscInfo(uint vi, string miscInfo)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = telveRex_CalStoreMiscInfo64(vi, miscInfo);
            }
            else
            {
                error = telveRex_CalStoreMiscInfo32(vi, miscInfo);
            }
            return error;
        }

        /// <summary>
        /// Takes the same int selector and double as CalFetchInternalReference, passed by value
        /// instead of out.
        /// </summary>
        internal static int CalStoreInternalReference(uint vi, int whichReference, double internalRefValue)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = telveRex_CalStoreInternalReference64(vi, whichReference, internalRefValue);
            }
            else
            {
                error = telveRex_CalStoreInternalReference32(vi, whichReference, internalRefValue);
            }
            return error;
        }

        /// <summary>
        /// range and stimulus are adjacent doubles, so swapping them compiles without warning.
        /// Their order is range, then stimulus.
        /// </summary>
        internal static int CalAdjustRange(uint vi, string channelName, double range, double stimulus)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = telveRex_CalAdjustRange64(vi, channelName, range, stimulus);
            }
            else
            {
                error = telveRex_CalAdjustRange32(vi, channelName, range, stimulus);
            }
            return error;
        }

        /// <summary>
        /// Takes no channel name, unlike the neighbouring CalAdjust methods. Only stimulusFreq
        /// follows the handle.
        /// </summary>
        internal static int CalAdjustVCXO(uint vi, double stimulusFreq)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = telveRex_CalAdjustVCXO64(vi, stimulusFreq);
            }
            else
            {
                error = telveRex_CalAdjustVCXO32(vi, stimulusFreq);
            }
            return error;
        }

        /// <summary>
        /// Same as CalAdjustVCXO with a channelName inserted before stimulusFreq.
        /// </summary>
        internal static int CalAdjustDCM(uint vi, string channelName, double stimulusFreq)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = telveRex_CalAdjustDCM64(vi, channelName, stimulusFreq);
            }
            else
            {
                error = telveRex_CalAdjustDCM32(vi, channelName, stimulusFreq);
            }
            return error;
        }

        /// <summary>
        /// Same as CalAdjustOffsetRange without the trailing stimulus argument.
        /// </summary>
        internal static int CalAdjustOffset(uint vi, string channelName, double range)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = telveRex_CalAdjustOffset64(vi, channelName, range);
            }
            else
            {
                error = telveRex_CalAdjustOffset32(vi, channelName, range);
            }
            return error;
        }

        /// <summary>
        /// channelName, range, stimulus: the same shape and order as CalAdjustRange.
        /// </summary>
        internal static int CalAdjustOffsetRange(uint vi, string channelName, double range, double stimulus)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = telveRex_CalAdjustOffsetRange64(vi, channelName, range, stimulus);
            }
            else
            {
                error = telveRex_CalAdjustOffsetRange32(vi, channelName, range, stimulus);
            }
            return error;
        }

        /// <summary>
        /// Shares CalAdjustOffset's shape of a channel name plus a single range double.
        /// </summary>
        internal static int CalAdjustCompensationAttenuator(uint vi, string channelName, double range)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = telveRex_CalAdjustCompensationAttenuator64(vi, channelName, range);
            }
            else
            {
                error = telveRex_CalAdjustCompensationAttenuator32(vi, channelName, range);
            }
            return error;
        }

        /// <summary>
        /// Three doubles in a row, range, stimulusFreq, stimulusAmp, so an ordering mistake
        /// compiles silently.
        /// </summary>
        internal static int CalAdjustFrequencyResponse(uint vi, string channelName, double range, double stimulusFreq, double stimulusAmp)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = telveRex_CalAdjustFrequencyResponse64(vi, channelName, range, stimulusFreq, stimulusAmp);
            }
            else
            {
                error = telveRex_CalAdjustFrequencyResponse32(vi, channelName, range, stimulusFreq, stimulusAmp);
            }
            return error;
        }

        /// <summary>
        /// option is an int selector where most CalAdjust methods take a channel name. stimulus is
        /// the only double.
        /// </summary>
        internal static int CalAdjustInternalReference(uint vi, int option, double stimulus)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = telveRex_CalAdjustInternalReference64(vi, option, stimulus);
            }
            else
            {
                error = telveRex_CalAdjustInternalReference32(vi, option, stimulus);
            }
            return error;
        }

        /// <summary>
        /// posFS, gnd and negFS are three adjacent doubles passed in that order, with no check of
        /// their relative values.
        /// </summary>
        internal static int CalAdjustAccessoryGainAndOffset(uint vi, string channelName, double posFS, double gnd, double negFS)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = telveRex_CalAdjustAccessoryGainAndOffset64(vi, channelName, posFS, gnd, negFS);
            }
            else
            {
                error = telveRex_CalAdjustAccessoryGainAndOffset32(vi, channelName, posFS, gnd, negFS);
            }
            return error;
        }

        /// <summary>
        /// calSource is an int passed through without validation.
        /// </summary>
        internal static int CalSetAccessorySource(uint vi, string channelName, int calSource)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = telveRex_CalSetAccessorySource64(vi, channelName, calSource);
            }
            else
            {
                error = telveRex_CalSetAccessorySource32(vi, channelName, calSource);
            }
            return error;
        }

        /// <summary>
        /// distributionSize and the distribution array are independent, as with the other
        /// count-plus-array pairs. An int[100] pairs with distributionSize 100. maxTime is an int,
        /// as in ReadWaveform, and minBinPercent returns as an out double.
        /// </summary>
        internal static int CalMeasureRISDistribution(uint vi, string channelName, int maxTime, out double minBinPercent, int distributionSize, int[] distribution)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = telveRex_CalMeasureRISDistribution64(vi, channelName, maxTime, out minBinPercent, distributionSize, distribution);
            }
            else
            {
                error = telveRex_CalMeasureRISDistribution32(vi, channelName, maxTime, out minBinPercent, distributionSize, distribution);
            }
            return error;
        }

        /// <summary>
        /// Takes only the handle and returns the entry point's status unchanged.
        /// </summary>
        internal static int ClearError(uint vi)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = telveRex_ClearError64(vi);
            }
            else
            {
                error = telveRex_ClearError32(vi);
            }
            return error;
        }

        /// <summary>
        /// bufferSize and warnString's capacity are separate arguments that the wrapper never
        /// compares. A caller keeps them equal, for example a StringBuilder(256) paired with 256.
        /// </summary>
        internal static int GetNextInterchangeWarning(uint vi, int bufferSize, System.Text.StringBuilder warnString)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = telveRex_GetNextInterchangeWarning64(vi, bufferSize, warnString);
            }
            else
            {
                error = telveRex_GetNextInterchangeWarning32(vi, bufferSize, warnString);
            }
            return error;
        }

        /// <summary>
        /// Single-handle pass-through, as with ClearInterchangeWarnings below.
        /// </summary>
        internal static int ResetInterchangeCheck(uint vi)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = telveRex_ResetInterchangeCheck64(vi);
            }
            else
            {
                error = telveRex_ResetInterchangeCheck32(vi);
            }
            return error;
        }

        /// <summary>
        /// Forwards only the handle. Any queue it affects is not visible from this wrapper.
        /// </summary>
        internal static int ClearInterchangeWarnings(uint vi)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = telveRex_ClearInterchangeWarnings64(vi);
            }
            else
            {
                error = telveRex_ClearInterchangeWarnings32(vi);
            }
            return error;
        }

        /// <summary>
        /// Same buffer-plus-size shape as GetNextInterchangeWarning. record's capacity and
        /// bufferSize are likewise left for the caller to keep consistent.
        /// </summary>
        internal static int GetNextCoercionRecord(uint vi, int bufferSize, System.Text.StringBuilder record)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = telveRex_GetNextCoercionRecord64(vi, bufferSize, record);
            }
            else
            {
                error = telveRex_GetNextCoercionRecord32(vi, bufferSize, record);
            }
            return error;
        }

        /// <summary>
        /// Single-handle pass-through with no local state to invalidate.
        /// </summary>
        internal static int InvalidateAllAttributes(uint vi)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = telveRex_InvalidateAllAttributes64(vi);
            }
            else
            {
                error = telveRex_InvalidateAllAttributes32(vi);
            }
            return error;
        }

        /// <summary>
        /// Takes only the handle, like ResetAllAttributes, and returns its status unaltered.
        /// </summary>
        internal static int ResetWithDefaults(uint vi)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = telveRex_ResetWithDefaults64(vi);
            }
            else
            {
                error = telveRex_ResetWithDefaults32(vi);
            }
            return error;
        }

        /// <summary>
        /// acquisitionType is an int passed unchanged. No enum conversion or range check happens
        /// here.
        /// </summary>
        internal static int ConfigureAcquisitionType(uint vi, int acquisitionType)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = telveRex_ConfigureAcquisitionType64(vi, acquisitionType);
            }
            else
            {
                error = telveRex_ConfigureAcquisitionType32(vi, acquisitionType);
            }
            return error;
        }

        /// <summary>
        /// Seven arguments in a fixed order. range and offset are adjacent doubles, coupling is an
        /// int, and enabled is a 16-bit flag rather than a bool.
        /// </summary>
        internal static int ConfigureChannel(uint vi, string channel, double range, double offset, int coupling, double probeAttenuation, ushort enabled)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = telveRex_ConfigureChannel64(vi, channel, range, offset, coupling, probeAttenuation, enabled);
            }
            else
            {
                error = telveRex_ConfigureChannel32(vi, channel, range, offset, coupling, probeAttenuation, enabled);
            }
            return error;
        }

        /// <summary>
        /// The timePerRecord, minNumPts, refPosition order reappears in ConfigureMultiHorizontal
        /// with numRecords appended.
        /// </summary>
        internal static int ConfigureHorizontal(uint vi, double timePerRecord, int minNumPts, double refPosition)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = telveRex_ConfigureHorizontal64(vi, timePerRecord, minNumPts, refPosition);
            }
            else
            {
                error = telveRex_ConfigureHorizontal32(vi, timePerRecord, minNumPts, refPosition);
            }
            return error;
        }

        /// <summary>
        /// Same shape as ConfigureHorizontal, but the last double is acquisitionStartTime rather
        /// than refPosition.
        /// </summary>
        internal static int ConfigureAcquisitionRecord(uint vi, double timePerRecord, int minNumPts, double acquisitionStartTime)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = telveRex_ConfigureAcquisitionRecord64(vi, timePerRecord, minNumPts, acquisitionStartTime);
            }
            else
            {
                error = telveRex_ConfigureAcquisitionRecord32(vi, timePerRecord, minNumPts, acquisitionStartTime);
            }
            return error;
        }

        /// <summary>
        /// Like ConfigureHorizontal with minSampleRate in the first slot instead of timePerRecord.
        /// Both are doubles, so passing one for the other compiles.
        /// </summary>
        internal static int ConfigureHorizontalRate(uint vi, double minSampleRate, int minNumPts, double refPosition)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = telveRex_ConfigureHorizontalRate64(vi, minSampleRate, minNumPts, refPosition);
            }
            else
            {
                error = telveRex_ConfigureHorizontalRate32(vi, minSampleRate, minNumPts, refPosition);
            }
            return error;
        }

        /// <summary>
        /// ConfigureHorizontal's three arguments followed by numRecords as an int.
        /// </summary>
        internal static int ConfigureMultiHorizontal(uint vi, double timePerRecord, int minNumPts, double refPosition, int numRecords)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = telveRex_ConfigureMultiHorizontal64(vi, timePerRecord, minNumPts, refPosition, numRecords);
            }
            else
            {
                error = telveRex_ConfigureMultiHorizontal32(vi, timePerRecord, minNumPts, refPosition, numRecords);
            }
            return error;
        }

        /// <summary>
        /// ConfigureHorizontalRate's arguments plus a trailing numRecords, mirroring
        /// ConfigureMultiHorizontal.
        /// </summary>
        internal static int ConfigureMultiHorizontalRate(uint vi, double minSampleRate, int minNumPts, double refPosition, int numRecords)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = telveRex_ConfigureMultiHorizontalRate64(vi, minSampleRate, minNumPts, refPosition, numRecords);
            }
            else
            {
                error = telveRex_ConfigureMultiHorizontalRate32(vi, minSampleRate, minNumPts, refPosition, numRecords);
            }
            return error;
        }

        /// <summary>
        /// triggerSource is a string and triggerType an int, followed by two doubles with delay
        /// before holdoff.
        /// </summary>
        internal static int ConfigureTriggerSource(uint vi, string triggerSource, int triggerType, double triggerDelay, double holdoff)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = telveRex_ConfigureTriggerSource64(vi, triggerSource, triggerType, triggerDelay, holdoff);
            }
            else
            {
                error = telveRex_ConfigureTriggerSource32(vi, triggerSource, triggerType, triggerDelay, holdoff);
            }
            return error;
        }

        /// <summary>
        /// Takes no source string or delay. ConfigureTriggerSource is the variant carrying both.
        /// </summary>
        internal static int ConfigureTrigger(uint vi, int triggerType, double holdoff)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = telveRex_ConfigureTrigger64(vi, triggerType, holdoff);
            }
            else
            {
                error = telveRex_ConfigureTrigger32(vi, triggerType, holdoff);
            }
            return error;
        }

        /// <summary>
        /// coupling is a single int forwarded unchanged.
        /// </summary>
        internal static int ConfigureTriggerCoupling(uint vi, int coupling)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = telveRex_ConfigureTriggerCoupling64(vi, coupling);
            }
            else
            {
                error = telveRex_ConfigureTriggerCoupling32(vi, coupling);
            }
            return error;
        }

        /// <summary>
        /// Takes level, triggerCoupling and slope in that order. ConfigureEdgeTriggerSource instead
        /// places a source string before level and drops coupling.
        /// </summary>
        internal static int ConfigureEdgeTrigger(uint vi, double level, int triggerCoupling, int slope)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = telveRex_ConfigureEdgeTrigger64(vi, level, triggerCoupling, slope);
            }
            else
            {
                error = telveRex_ConfigureEdgeTrigger32(vi, level, triggerCoupling, slope);
            }
            return error;
        }

        /// <summary>
        /// source, level, slope: the string comes first, and slope stays an int.
        /// </summary>
        internal static int ConfigureEdgeTriggerSource(uint vi, string source, double level, int slope)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = telveRex_ConfigureEdgeTriggerSource64(vi, source, level, slope);
            }
            else
            {
                error = telveRex_ConfigureEdgeTriggerSource32(vi, source, level, slope);
            }
            return error;
        }

        /// <summary>
        /// level then hysteresis, both doubles, followed by the same coupling and slope ints as
        /// ConfigureEdgeTrigger.
        /// </summary>
        internal static int ConfigureHysteresisTrigger(uint vi, double level, double hysteresis, int triggerCoupling, int slope)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = telveRex_ConfigureHysteresisTrigger64(vi, level, hysteresis, triggerCoupling, slope);
            }
            else
            {
                error = telveRex_ConfigureHysteresisTrigger32(vi, level, hysteresis, triggerCoupling, slope);
            }
            return error;
        }

        /// <summary>
        /// lowLevel comes before highLevel, and the wrapper does not check that the low value is
        /// below the high one.
        /// </summary>
        internal static int ConfigureWindowTrigger(uint vi, double lowLevel, double highLevel, int triggerCoupling, int windowMode)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = telveRex_ConfigureWindowTrigger64(vi, lowLevel, highLevel, triggerCoupling, windowMode);
            }
            else
            {
                error = telveRex_ConfigureWindowTrigger32(vi, lowLevel, highLevel, triggerCoupling, windowMode);
            }
            return error;
        }

        /// <summary>
        /// Only slope follows the handle, with no level or coupling.
        /// </summary>
        internal static int ConfigureDigitalTrigger(uint vi, int slope)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = telveRex_ConfigureDigitalTrigger64(vi, slope);
            }
            else
            {
                error = telveRex_ConfigureDigitalTrigger32(vi, slope);
            }
            return error;
        }

        /// <summary>
        /// Takes only the handle and returns the entry point's status.
        /// </summary>
        internal static int SendSWTrigger(uint vi)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = telveRex_SendSWTrigger64(vi);
            }
            else
            {
                error = telveRex_SendSWTrigger32(vi);
            }
            return error;
        }

        /// <summary>
        /// Differs from FetchWaveform only by maxTime, an int placed before the array. waveformSize
        /// is not checked against waveform.Length. actualPoints, initialX and xIncrement all come
        /// back as out values from the entry point.
        /// </summary>
        internal static int ReadWaveform(uint vi, string channel, int waveformSize, int maxTime, double[] waveform, out int actualPoints, out double initialX, out double xIncrement)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = telveRex_ReadWaveform64(vi, channel, waveformSize, maxTime, waveform, out actualPoints, out initialX, out xIncrement);
            }
            else
            {
                error = telveRex_ReadWaveform32(vi, channel, waveformSize, maxTime, waveform, out actualPoints, out initialX, out xIncrement);
            }
            return error;
        }

        /// <summary>
        /// Same as ReadWaveform without maxTime. The caller's double[] is handed on as is, and
        /// nothing is allocated here.
        /// </summary>
        internal static int FetchWaveform(uint vi, string channel, int waveformSize, double[] waveform, out int actualPoints, out double initialX, out double xIncrement)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = telveRex_FetchWaveform64(vi, channel, waveformSize, waveform, out actualPoints, out initialX, out xIncrement);
            }
            else
            {
                error = telveRex_FetchWaveform32(vi, channel, waveformSize, waveform, out actualPoints, out initialX, out xIncrement);
            }
            return error;
        }

        /// <summary>
        /// retrievalOffset sits before waveformSize, and both are ints, so swapping them compiles
        /// without warning.
        /// </summary>
        internal static int FetchWaveformFromOffset(uint vi, string channelName, int retrievalOffset, int waveformSize, double[] waveformArray, out int actualPoints, out double initialX, out double XIncrement)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = telveRex_FetchWaveformFromOffset64(vi, channelName, retrievalOffset, waveformSize, waveformArray, out actualPoints, out initialX, out XIncrement);
            }
            else
            {
                error = telveRex_FetchWaveformFromOffset32(vi, channelName, retrievalOffset, waveformSize, waveformArray, out actualPoints, out initialX, out XIncrement);
            }
            return error;
        }

        /// <summary>
        /// Raw sbyte samples come back together with gainFactor and verticalOffset as separate out
        /// values. The wrapper applies neither to the array.
        /// </summary>
        internal static int FetchBinary8Waveform(uint vi, string channelName, int retrievalOffset, int waveformSize, sbyte[] waveformArray, out int actualPoints, out double initialX, out double XIncrement, out double gainFactor, out double verticalOffset)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = telveRex_FetchBinary8Waveform64(vi, channelName, retrievalOffset, waveformSize, waveformArray, out actualPoints, out initialX, out XIncrement, out gainFactor, out verticalOffset);
            }
            else
            {
                error = telveRex_FetchBinary8Waveform32(vi, channelName, retrievalOffset, waveformSize, waveformArray, out actualPoints, out initialX, out XIncrement, out gainFactor, out verticalOffset);
            }
            return error;
        }

        /// <summary>
        /// Same as FetchBinary8Waveform with short samples. gainFactor and verticalOffset are again
        /// returned, not applied.
        /// </summary>
        internal static int FetchBinary16Waveform(uint vi, string channelName, int retrievalOffset, int waveformSize, short[] waveformArray, out int actualPoints, out double initialX, out double XIncrement, out double gainFactor, out double verticalOffset)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = telveRex_FetchBinary16Waveform64(vi, channelName, retrievalOffset, waveformSize, waveformArray, out actualPoints, out initialX, out XIncrement, out gainFactor, out verticalOffset);
            }
            else
            {
                error = telveRex_FetchBinary16Waveform32(vi, channelName, retrievalOffset, waveformSize, waveformArray, out actualPoints, out initialX, out XIncrement, out gainFactor, out verticalOffset);
            }
            return error;
        }

        /// <summary>
        /// Same as FetchBinary8Waveform with int samples. waveformSize is unchecked against the
        /// array length.
        /// </summary>
        internal static int FetchBinary32Waveform(uint vi, string channelName, int retrievalOffset, int waveformSize, int[] waveformArray, out int actualPoints, out double initialX, out double XIncrement, out double gainFactor, out double verticalOffset)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = telveRex_FetchBinary32Waveform64(vi, channelName, retrievalOffset, waveformSize, waveformArray, out actualPoints, out initialX, out XIncrement, out gainFactor, out verticalOffset);
            }
            else
            {
                error = telveRex_FetchBinary32Waveform32(vi, channelName, retrievalOffset, waveformSize, waveformArray, out actualPoints, out initialX, out XIncrement, out gainFactor, out verticalOffset);
            }
            return error;
        }

        /// <summary>
        /// recordNumber is inserted before retrievalOffset. Otherwise the arguments match
        /// FetchWaveformFromOffset.
        /// </summary>
        internal static int FetchMultiWaveform(uint vi, string channelName, int recordNumber, int retrievalOffset, int waveformSize, double[] waveformArray, out int actualPoints, out double initialX, out double XIncrement)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = telveRex_FetchMultiWaveform64(vi, channelName, recordNumber, retrievalOffset, waveformSize, waveformArray, out actualPoints, out initialX, out XIncrement);
            }
            else
            {
                error = telveRex_FetchMultiWaveform32(vi, channelName, recordNumber, retrievalOffset, waveformSize, waveformArray, out actualPoints, out initialX, out XIncrement);
            }
            return error;
        }

        /// <summary>
        /// Combines recordNumber from FetchMultiWaveform with the sbyte samples and gain/offset out
        /// values of FetchBinary8Waveform. Both scaling values are forwarded untouched.
        /// </summary>
        internal static int FetchMultiBinary8Waveform(uint vi, string channelName, int recordNumber, int retrievalOffset, int waveformSize, sbyte[] waveformArray, out int actualPoints, out double initialX, out double XIncrement, out double gainFactor, out double verticalOffset)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = telveRex_FetchMultiBinary8Waveform64(vi, channelName, recordNumber, retrievalOffset, waveformSize, waveformArray, out actualPoints, out initialX, out XIncrement, out gainFactor, out verticalOffset);
            }
            else
            {
                error = telveRex_FetchMultiBinary8Waveform32(vi, channelName, recordNumber, retrievalOffset, waveformSize, waveformArray, out actualPoints, out initialX, out XIncrement, out gainFactor, out verticalOffset);
            }
            return error;
        }
    }
}

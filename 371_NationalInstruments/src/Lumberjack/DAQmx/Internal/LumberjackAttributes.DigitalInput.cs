/*
 * Records per-channel attribute values for a task and queues reads of them, with each attribute
 * keyed by a fixed numeric id that all of its methods share. Setters write the value into
 * jsonTaskConfigurationBuilder, and Reset methods remove it from there. Request, Get and GetAll
 * methods work only through jsonTaskQueryManager. The intended order is to queue the id for a
 * channel with an Add…Request overload, then read one value with Get… or every held value with
 * GetAll…. Many setters queue that request themselves right after writing, while others leave it
 * to the caller. These two fields are the only state any method here touches.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;


namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
  partial class LumberjackAttributes
  {
    public partial class ChannelAttributes
    {
      /// <summary>
      /// Writes the int under id 6202 for the channel with the builder flag true, then calls
      /// AddAOUseOnlyOnBrdMemRequest for the same channel. Setting the attribute therefore also
      /// queues it for querying, and the write always happens before the request.
      /// </summary>
      public void SetAOUseOnlyOnBrdMem(string activeChannel, int value)
      {
        jsonTaskConfigurationBuilder.AddChannelAttribute(6202, value, true, activeChannel);
        AddAOUseOnlyOnBrdMemRequest(activeChannel);
      }

      /// <summary>
      /// Removes only the builder's entry for id 6202 on this channel. A query already queued by
      /// the setter stays with jsonTaskQueryManager, so resetting does not cancel a pending read.
      /// </summary>
      public void ResetAOUseOnlyOnBrdMem(string activeChannel)
      {
        jsonTaskConfigurationBuilder.RemoveChannelAttribute(6202, activeChannel);
      }

      /// <summary>
      /// Queues id 6203 for one channel. The value is read afterwards through
      /// GetAOUnusedOnBrdMemUnits, or GetAllAOUnusedOnBrdMemUnits for all channels. Every member
      /// for this attribute repeats the literal 6203, so changing the id means changing all six.
      /// </summary>
      public void AddAOUnusedOnBrdMemUnitsRequest(string activeChannel = "")
      {
        jsonTaskQueryManager.AddQueryAttribute(6203, activeChannel);
      }

      /// <summary>
      /// Hands the result back through the out parameter. The generic argument MemoryUnits tells
      /// the query manager what type to produce, and it matches the type used by the bulk getter
      /// and the setter for id 6203.
      /// </summary>
      public void GetAOUnusedOnBrdMemUnits(string activeChannel, out MemoryUnits data)
      {
        data = jsonTaskQueryManager.GetAttributeValue<MemoryUnits>(6203, activeChannel);
      }

      /// <summary>
      /// Forwards each element to the single-channel overload in enumeration order. An empty
      /// sequence queues nothing, and a null sequence throws as soon as foreach asks for its
      /// enumerator. A repeated channel name is forwarded each time it appears.
      /// </summary>
      public void AddAOUnusedOnBrdMemUnitsRequest(IEnumerable<string> activeChannel)
      {
        foreach (var channel in activeChannel)
        {
          AddAOUnusedOnBrdMemUnitsRequest(channel);
        }
      }

      /// <summary>
      /// Returns the dictionary the query manager builds for id 6203, keyed by string and typed as
      /// MemoryUnits. Nothing is filtered or copied in this method.
      /// </summary>
      public Dictionary<string, MemoryUnits> GetAllAOUnusedOnBrdMemUnits()
      {
        return jsonTaskQueryManager.GetAttributeValues<MemoryUnits>(6203);
      }

      /// <summary>
      /// Unlike the 6202 setter, this one writes id 6203 but queues no query. A caller who wants
      /// the value read back must call AddAOUnusedOnBrdMemUnitsRequest separately.
      /// </summary>
      public void SetAOUnusedOnBrdMemUnits(string activeChannel, MemoryUnits value)
      {
        jsonTaskConfigurationBuilder.AddChannelAttribute(6203, value, true, activeChannel);
      }

      public void ResetAOUnusedOnBrdMemUnits(string activeChannel)
      {
        jsonTaskConfigurationBuilder.RemoveChannelAttribute(6203, activeChannel);
      }

      /// <summary>
      /// Id 297 is the key shared by this attribute's request, getter, bulk getter, setter and
      /// reset, and its value type is uint throughout.
      /// </summary>
      public void AddAOUnusedOnBrdMemRequest(string activeChannel = "")
      {
        jsonTaskQueryManager.AddQueryAttribute(297, activeChannel);
      }

      /// <summary>
      /// Reads id 297 from jsonTaskQueryManager only. The configuration builder, where
      /// SetAOUnusedOnBrdMem writes, is not consulted by this getter.
      /// </summary>
      public void GetAOUnusedOnBrdMem(string activeChannel, out uint data)
      {
        data = jsonTaskQueryManager.GetAttributeValue<uint>(297, activeChannel);
      }

      public void AddAOUnusedOnBrdMemRequest(IEnumerable<string> activeChannel)
      {
        foreach (var channel in activeChannel)
        {
          AddAOUnusedOnBrdMemRequest(channel);
        }
      }

      public Dictionary<string, uint> GetAllAOUnusedOnBrdMem()
      {
        return jsonTaskQueryManager.GetAttributeValues<uint>(297);
      }

      /// <summary>
      /// Passes false as the builder's third argument, as the setters for ids 264, 6449 and 8568
      /// also do; all other setters here pass true. It also queues no follow-up query for id 297.
      /// </summary>
      public void SetAOUnusedOnBrdMem(string activeChannel, uint value)
      {
        jsonTaskConfigurationBuilder.AddChannelAttribute(297, value, false, activeChannel);
      }

      public void ResetAOUnusedOnBrdMem(string activeChannel)
      {
        jsonTaskConfigurationBuilder.RemoveChannelAttribute(297, activeChannel);
      }

      /// <summary>
      /// Queues id 308 for one channel. The analog-side and digital-side transfer mechanisms use
      /// separate ids, 308 here and 8803 at the end of the class.
      /// </summary>
      public void AddAODataXferMechRequest(string activeChannel = "")
      {
        jsonTaskQueryManager.AddQueryAttribute(308, activeChannel);
      }

      /// <summary>
      /// Uses the fully qualified DataTransferMechanism type, the same type read for id 8803. Both
      /// attributes produce values of one enum but are stored under different ids.
      /// </summary>
      public void GetAODataXferMech(string activeChannel, out NationalInstruments.DAQmx.Api.Internal.DataTransferMechanism data)
      {
        data = jsonTaskQueryManager.GetAttributeValue<NationalInstruments.DAQmx.Api.Internal.DataTransferMechanism>(308, activeChannel);
      }

      public void AddAODataXferMechRequest(IEnumerable<string> activeChannel)
      {
        foreach (var channel in activeChannel)
        {
          AddAODataXferMechRequest(channel);
        }
      }

      /// <summary>
      /// The dictionary's value type must stay DataTransferMechanism to agree with
      /// GetAODataXferMech and SetAODataXferMech on id 308.
      /// </summary>
      public Dictionary<string, NationalInstruments.DAQmx.Api.Internal.DataTransferMechanism> GetAllAODataXferMech()
      {
        return jsonTaskQueryManager.GetAttributeValues<NationalInstruments.DAQmx.Api.Internal.DataTransferMechanism>(308);
      }

      /// <summary>
      /// Writes id 308, then queues the matching request. Keeping this order means that when the
      /// request is added, the builder already holds the value just set.
      /// </summary>
      public void SetAODataXferMech(string activeChannel, NationalInstruments.DAQmx.Api.Internal.DataTransferMechanism value)
      {
        jsonTaskConfigurationBuilder.AddChannelAttribute(308, value, true, activeChannel);
        AddAODataXferMechRequest(activeChannel);
      }

      public void ResetAODataXferMech(string activeChannel)
      {
        jsonTaskConfigurationBuilder.RemoveChannelAttribute(308, activeChannel);
      }

      /// <summary>
      /// Queues id 6204, whose value is read as OutputDataTransferCondition by both getters below.
      /// </summary>
      public void AddAODataXferReqCondRequest(string activeChannel = "")
      {
        jsonTaskQueryManager.AddQueryAttribute(6204, activeChannel);
      }

      public void GetAODataXferReqCond(string activeChannel, out NationalInstruments.DAQmx.Api.Internal.OutputDataTransferCondition data)
      {
        data = jsonTaskQueryManager.GetAttributeValue<NationalInstruments.DAQmx.Api.Internal.OutputDataTransferCondition>(6204, activeChannel);
      }

      public void AddAODataXferReqCondRequest(IEnumerable<string> activeChannel)
      {
        foreach (var channel in activeChannel)
        {
          AddAODataXferReqCondRequest(channel);
        }
      }

      public Dictionary<string, NationalInstruments.DAQmx.Api.Internal.OutputDataTransferCondition> GetAllAODataXferReqCond()
      {
        return jsonTaskQueryManager.GetAttributeValues<NationalInstruments.DAQmx.Api.Internal.OutputDataTransferCondition>(6204);
      }

      /// <summary>
      /// Writes id 6204 with flag true and then queues the request for the same channel, following
      /// the write-then-request pattern.
      /// </summary>
      public void SetAODataXferReqCond(string activeChannel, NationalInstruments.DAQmx.Api.Internal.OutputDataTransferCondition value)
      {
        jsonTaskConfigurationBuilder.AddChannelAttribute(6204, value, true, activeChannel);
        AddAODataXferReqCondRequest(activeChannel);
      }

      public void ResetAODataXferReqCond(string activeChannel)
      {
        jsonTaskConfigurationBuilder.RemoveChannelAttribute(6204, activeChannel);
      }

      /// <summary>
      /// The optional parameter lets a caller omit the channel, and its default string is passed
      /// through to AddQueryAttribute unchanged.
      /// </summary>
      public void AddAOUsbXferReqSizeRequest(string activeChannel = "")
      {
        jsonTaskQueryManager.AddQueryAttribute(10895, activeChannel);
      }

      /// <summary>
      /// Reads id 10895 as uint. It shares its value type with ids 297, 12289 and 8568, so only the
      /// id separates these readings.
      /// </summary>
      public void GetAOUsbXferReqSize(string activeChannel, out uint data)
      {
        data = jsonTaskQueryManager.GetAttributeValue<uint>(10895, activeChannel);
      }

      public void AddAOUsbXferReqSizeRequest(IEnumerable<string> activeChannel)
      {
        foreach (var channel in activeChannel)
        {
          AddAOUsbXferReqSizeRequest(channel);
        }
      }

      public Dictionary<string, uint> GetAllAOUsbXferReqSize()
      {
        return jsonTaskQueryManager.GetAttributeValues<uint>(10895);
      }

      /// <summary>
      /// Writes the uint under id 10895, then queues the request. This method does not check the
      /// value's range.
      /// </summary>
      public void SetAOUsbXferReqSize(string activeChannel, uint value)
      {
        jsonTaskConfigurationBuilder.AddChannelAttribute(10895, value, true, activeChannel);
        AddAOUsbXferReqSizeRequest(activeChannel);
      }

      public void ResetAOUsbXferReqSize(string activeChannel)
      {
        jsonTaskConfigurationBuilder.RemoveChannelAttribute(10895, activeChannel);
      }

      /// <summary>
      /// A string argument binds to this overload, because string implements
      /// IEnumerable&lt;char&gt; and not IEnumerable&lt;string&gt;. A bare null literal fits both
      /// overloads equally and fails to compile without a cast.
      /// </summary>
      public void AddAOUsbXferReqCountRequest(string activeChannel = "")
      {
        jsonTaskQueryManager.AddQueryAttribute(12289, activeChannel);
      }

      public void GetAOUsbXferReqCount(string activeChannel, out uint data)
      {
        data = jsonTaskQueryManager.GetAttributeValue<uint>(12289, activeChannel);
      }

      /// <summary>
      /// Delegates each channel to the single-channel overload for id 12289. An empty sequence
      /// queues nothing.
      /// </summary>
      public void AddAOUsbXferReqCountRequest(IEnumerable<string> activeChannel)
      {
        foreach (var channel in activeChannel)
        {
          AddAOUsbXferReqCountRequest(channel);
        }
      }

      public Dictionary<string, uint> GetAllAOUsbXferReqCount()
      {
        return jsonTaskQueryManager.GetAttributeValues<uint>(12289);
      }

      /// <summary>
      /// Same write-then-request sequence as the other uint setters that queue a read, using id
      /// 12289.
      /// </summary>
      public void SetAOUsbXferReqCount(string activeChannel, uint value)
      {
        jsonTaskConfigurationBuilder.AddChannelAttribute(12289, value, true, activeChannel);
        AddAOUsbXferReqCountRequest(activeChannel);
      }

      public void ResetAOUsbXferReqCount(string activeChannel)
      {
        jsonTaskConfigurationBuilder.RemoveChannelAttribute(12289, activeChannel);
      }

      public void AddAOMemMapEnableRequest(string activeChannel = "")
      {
        jsonTaskQueryManager.AddQueryAttribute(6287, activeChannel);
      }

      /// <summary>
      /// Returns the flag as a raw int for id 6287. Nothing here converts it to bool, so any int
      /// the query manager yields is passed on as is.
      /// </summary>
      public void GetAOMemMapEnable(string activeChannel, out int data)
      {
        data = jsonTaskQueryManager.GetAttributeValue<int>(6287, activeChannel);
      }

      public void AddAOMemMapEnableRequest(IEnumerable<string> activeChannel)
      {
        foreach (var channel in activeChannel)
        {
          AddAOMemMapEnableRequest(channel);
        }
      }

      public Dictionary<string, int> GetAllAOMemMapEnable()
      {
        return jsonTaskQueryManager.GetAttributeValues<int>(6287);
      }

      /// <summary>
      /// Passes the int flag straight to the builder under id 6287 and then queues its request. No
      /// value is rejected here, including ones other than 0 and 1.
      /// </summary>
      public void SetAOMemMapEnable(string activeChannel, int value)
      {
        jsonTaskConfigurationBuilder.AddChannelAttribute(6287, value, true, activeChannel);
        AddAOMemMapEnableRequest(activeChannel);
      }

      public void ResetAOMemMapEnable(string activeChannel)
      {
        jsonTaskConfigurationBuilder.RemoveChannelAttribute(6287, activeChannel);
      }

      public void AddAODataJustificationRequest(string activeChannel = "")
      {
        jsonTaskQueryManager.AddQueryAttribute(264, activeChannel);
      }

      /// <summary>
      /// Reads id 264 as DataJustification1, a different enum from the other types qualified with
      /// NationalInstruments.DAQmx.Api.Internal.
      /// </summary>
      public void GetAODataJustification(string activeChannel, out NationalInstruments.DAQmx.Api.Internal.DataJustification1 data)
      {
        data = jsonTaskQueryManager.GetAttributeValue<NationalInstruments.DAQmx.Api.Internal.DataJustification1>(264, activeChannel);
      }

      public void AddAODataJustificationRequest(IEnumerable<string> activeChannel)
      {
        foreach (var channel in activeChannel)
        {
          AddAODataJustificationRequest(channel);
        }
      }

      public Dictionary<string, NationalInstruments.DAQmx.Api.Internal.DataJustification1> GetAllAODataJustification()
      {
        return jsonTaskQueryManager.GetAttributeValues<NationalInstruments.DAQmx.Api.Internal.DataJustification1>(264);
      }

      /// <summary>
      /// One of the flag-false setters, and like id 297 it queues no follow-up request. Reading id
      /// 264 back needs an explicit AddAODataJustificationRequest.
      /// </summary>
      public void SetAODataJustification(string activeChannel, NationalInstruments.DAQmx.Api.Internal.DataJustification1 value)
      {
        jsonTaskConfigurationBuilder.AddChannelAttribute(264, value, false, activeChannel);
      }

      public void ResetAODataJustification(string activeChannel)
      {
        jsonTaskConfigurationBuilder.RemoveChannelAttribute(264, activeChannel);
      }

      public void AddAODevScalingCoeffRequest(string activeChannel = "")
      {
        jsonTaskQueryManager.AddQueryAttribute(6449, activeChannel);
      }

      /// <summary>
      /// Reads id 6449 as a double array, so the result is a reference type. When the query manager
      /// holds nothing for the channel, the result depends entirely on GetAttributeValue.
      /// </summary>
      public void GetAODevScalingCoeff(string activeChannel, out double[] data)
      {
        data = jsonTaskQueryManager.GetAttributeValue<double[]>(6449, activeChannel);
      }

      public void AddAODevScalingCoeffRequest(IEnumerable<string> activeChannel)
      {
        foreach (var channel in activeChannel)
        {
          AddAODevScalingCoeffRequest(channel);
        }
      }

      /// <summary>
      /// Each dictionary entry is a double array for id 6449, so arrays of different lengths can
      /// sit side by side in the result.
      /// </summary>
      public Dictionary<string, double[]> GetAllAODevScalingCoeff()
      {
        return jsonTaskQueryManager.GetAttributeValues<double[]>(6449);
      }

      /// <summary>
      /// Passes the caller's array to AddChannelAttribute without copying it in this method, then
      /// queues a request. Unlike ids 297 and 264, this flag-false setter does queue the read.
      /// </summary>
      public void SetAODevScalingCoeff(string activeChannel, double[] value)
      {
        jsonTaskConfigurationBuilder.AddChannelAttribute(6449, value, false, activeChannel);
        AddAODevScalingCoeffRequest(activeChannel);
      }

      public void ResetAODevScalingCoeff(string activeChannel)
      {
        jsonTaskConfigurationBuilder.RemoveChannelAttribute(6449, activeChannel);
      }

      /// <summary>
      /// Queues id 8769, an int-typed enable attribute handled exactly like id 6287.
      /// </summary>
      public void AddAOEnhancedImageRejectionEnableRequest(string activeChannel = "")
      {
        jsonTaskQueryManager.AddQueryAttribute(8769, activeChannel);
      }

      public void GetAOEnhancedImageRejectionEnable(string activeChannel, out int data)
      {
        data = jsonTaskQueryManager.GetAttributeValue<int>(8769, activeChannel);
      }

      public void AddAOEnhancedImageRejectionEnableRequest(IEnumerable<string> activeChannel)
      {
        foreach (var channel in activeChannel)
        {
          AddAOEnhancedImageRejectionEnableRequest(channel);
        }
      }

      public Dictionary<string, int> GetAllAOEnhancedImageRejectionEnable()
      {
        return jsonTaskQueryManager.GetAttributeValues<int>(8769);
      }

      /// <summary>
      /// Writes id 8769 with flag true and then queues its request for the same channel.
      /// </summary>
      public void SetAOEnhancedImageRejectionEnable(string activeChannel, int value)
      {
        jsonTaskConfigurationBuilder.AddChannelAttribute(8769, value, true, activeChannel);
        AddAOEnhancedImageRejectionEnableRequest(activeChannel);
      }

      public void ResetAOEnhancedImageRejectionEnable(string activeChannel)
      {
        jsonTaskConfigurationBuilder.RemoveChannelAttribute(8769, activeChannel);
      }

      /// <summary>
      /// Queues id 1939 for one channel. This is the first of the members whose names carry the DI
      /// prefix instead of AO.
      /// </summary>
      public void AddDIInvertLinesRequest(string activeChannel = "")
      {
        jsonTaskQueryManager.AddQueryAttribute(1939, activeChannel);
      }

      public void GetDIInvertLines(string activeChannel, out int data)
      {
        data = jsonTaskQueryManager.GetAttributeValue<int>(1939, activeChannel);
      }

      public void AddDIInvertLinesRequest(IEnumerable<string> activeChannel)
      {
        foreach (var channel in activeChannel)
        {
          AddDIInvertLinesRequest(channel);
        }
      }

      public Dictionary<string, int> GetAllDIInvertLines()
      {
        return jsonTaskQueryManager.GetAttributeValues<int>(1939);
      }

      /// <summary>
      /// Writes the int under id 1939 and then queues the request, so the set value is also
      /// queried.
      /// </summary>
      public void SetDIInvertLines(string activeChannel, int value)
      {
        jsonTaskConfigurationBuilder.AddChannelAttribute(1939, value, true, activeChannel);
        AddDIInvertLinesRequest(activeChannel);
      }

      public void ResetDIInvertLines(string activeChannel)
      {
        jsonTaskConfigurationBuilder.RemoveChannelAttribute(1939, activeChannel);
      }

      public void AddDINumLinesRequest(string activeChannel = "")
      {
        jsonTaskQueryManager.AddQueryAttribute(8568, activeChannel);
      }

      /// <summary>
      /// Reads id 8568 as uint. It is written by the flag-false SetDINumLines below.
      /// </summary>
      public void GetDINumLines(string activeChannel, out uint data)
      {
        data = jsonTaskQueryManager.GetAttributeValue<uint>(8568, activeChannel);
      }

      public void AddDINumLinesRequest(IEnumerable<string> activeChannel)
      {
        foreach (var channel in activeChannel)
        {
          AddDINumLinesRequest(channel);
        }
      }

      public Dictionary<string, uint> GetAllDINumLines()
      {
        return jsonTaskQueryManager.GetAttributeValues<uint>(8568);
      }

      /// <summary>
      /// Passes false to the builder and still queues a request for id 8568. This is the same
      /// combination as id 6449 and the opposite of ids 297 and 264.
      /// </summary>
      public void SetDINumLines(string activeChannel, uint value)
      {
        jsonTaskConfigurationBuilder.AddChannelAttribute(8568, value, false, activeChannel);
        AddDINumLinesRequest(activeChannel);
      }

      public void ResetDINumLines(string activeChannel)
      {
        jsonTaskConfigurationBuilder.RemoveChannelAttribute(8568, activeChannel);
      }

      public void AddDIInThreshLogicHighRequest(string activeChannel = "")
      {
        jsonTaskQueryManager.AddQueryAttribute(1928, activeChannel);
      }

      /// <summary>
      /// Reads id 1928 as a double. Its paired low-threshold attribute uses the next id, 1929, with
      /// the same value type, so swapping the two literals would silently swap the readings.
      /// </summary>
      public void GetDIInThreshLogicHigh(string activeChannel, out double data)
      {
        data = jsonTaskQueryManager.GetAttributeValue<double>(1928, activeChannel);
      }

      public void AddDIInThreshLogicHighRequest(IEnumerable<string> activeChannel)
      {
        foreach (var channel in activeChannel)
        {
          AddDIInThreshLogicHighRequest(channel);
        }
      }

      public Dictionary<string, double> GetAllDIInThreshLogicHigh()
      {
        return jsonTaskQueryManager.GetAttributeValues<double>(1928);
      }

      /// <summary>
      /// Writes id 1928 but queues no request. A caller must queue AddDIInThreshLogicHighRequest
      /// before relying on GetDIInThreshLogicHigh for this channel.
      /// </summary>
      public void SetDIInThreshLogicHigh(string activeChannel, double value)
      {
        jsonTaskConfigurationBuilder.AddChannelAttribute(1928, value, true, activeChannel);
      }

      public void ResetDIInThreshLogicHigh(string activeChannel)
      {
        jsonTaskConfigurationBuilder.RemoveChannelAttribute(1928, activeChannel);
      }

      public void AddDIInThreshLogicLowRequest(string activeChannel = "")
      {
        jsonTaskQueryManager.AddQueryAttribute(1929, activeChannel);
      }

      public void GetDIInThreshLogicLow(string activeChannel, out double data)
      {
        data = jsonTaskQueryManager.GetAttributeValue<double>(1929, activeChannel);
      }

      public void AddDIInThreshLogicLowRequest(IEnumerable<string> activeChannel)
      {
        foreach (var channel in activeChannel)
        {
          AddDIInThreshLogicLowRequest(channel);
        }
      }

      public Dictionary<string, double> GetAllDIInThreshLogicLow()
      {
        return jsonTaskQueryManager.GetAttributeValues<double>(1929);
      }

      /// <summary>
      /// Like the high-threshold setter, this writes id 1929 and queues nothing. The two thresholds
      /// are written independently, and no ordering between them is checked here.
      /// </summary>
      public void SetDIInThreshLogicLow(string activeChannel, double value)
      {
        jsonTaskConfigurationBuilder.AddChannelAttribute(1929, value, true, activeChannel);
      }

      public void ResetDIInThreshLogicLow(string activeChannel)
      {
        jsonTaskConfigurationBuilder.RemoveChannelAttribute(1929, activeChannel);
      }

      public void AddDIImpedanceRequest(string activeChannel = "")
      {
        jsonTaskQueryManager.AddQueryAttribute(6289, activeChannel);
      }

      public void GetDIImpedance(string activeChannel, out double data)
      {
        data = jsonTaskQueryManager.GetAttributeValue<double>(6289, activeChannel);
      }

      public void AddDIImpedanceRequest(IEnumerable<string> activeChannel)
      {
        foreach (var channel in activeChannel)
        {
          AddDIImpedanceRequest(channel);
        }
      }

      public Dictionary<string, double> GetAllDIImpedance()
      {
        return jsonTaskQueryManager.GetAttributeValues<double>(6289);
      }

      /// <summary>
      /// Writes the double under id 6289 without queuing a request. This is one of nine setters
      /// here that leave the read to the caller; the others are for ids 6203, 297, 264, 1928, 1929,
      /// 6290, 6292 and 6294.
      /// </summary>
      public void SetDIImpedance(string activeChannel, double value)
      {
        jsonTaskConfigurationBuilder.AddChannelAttribute(6289, value, true, activeChannel);
      }

      public void ResetDIImpedance(string activeChannel)
      {
        jsonTaskConfigurationBuilder.RemoveChannelAttribute(6289, activeChannel);
      }

      public void AddDIDigFltrEnableRequest(string activeChannel = "")
      {
        jsonTaskQueryManager.AddQueryAttribute(8662, activeChannel);
      }

      /// <summary>
      /// Reads id 8662 as int. The digital-filter group that follows uses ids 8662, 8663, 12030,
      /// 11988 and 11989, and each setter in that group queues its own request.
      /// </summary>
      public void GetDIDigFltrEnable(string activeChannel, out int data)
      {
        data = jsonTaskQueryManager.GetAttributeValue<int>(8662, activeChannel);
      }

      public void AddDIDigFltrEnableRequest(IEnumerable<string> activeChannel)
      {
        foreach (var channel in activeChannel)
        {
          AddDIDigFltrEnableRequest(channel);
        }
      }

      public Dictionary<string, int> GetAllDIDigFltrEnable()
      {
        return jsonTaskQueryManager.GetAttributeValues<int>(8662);
      }

      public void SetDIDigFltrEnable(string activeChannel, int value)
      {
        // Writes id 8662 and then queues its request. Enabling the filter and setting its pulse
        // width, timebase source or rate are separate calls with no required order in this code.
        jsonTaskConfigurationBuilder.AddChannelAttribute(8662, value, true, activeChannel);
        AddDIDigFltrEnableRequest(activeChannel);
      }

      public void ResetDIDigFltrEnable(string activeChannel)
      {
        jsonTaskConfigurationBuilder.RemoveChannelAttribute(8662, activeChannel);
      }

      public void AddDIDigFltrMinPulseWidthRequest(string activeChannel = "")
      {
        jsonTaskQueryManager.AddQueryAttribute(8663, activeChannel);
      }

      public void GetDIDigFltrMinPulseWidth(string activeChannel, out double data)
      {
        // Reads id 8663 as a double from the query manager for the given channel.
        data = jsonTaskQueryManager.GetAttributeValue<double>(8663, activeChannel);
      }

      public void AddDIDigFltrMinPulseWidthRequest(IEnumerable<string> activeChannel)
      {
        foreach (var channel in activeChannel)
        {
          AddDIDigFltrMinPulseWidthRequest(channel);
        }
      }

      public Dictionary<string, double> GetAllDIDigFltrMinPulseWidth()
      {
        return jsonTaskQueryManager.GetAttributeValues<double>(8663);
      }

      public void SetDIDigFltrMinPulseWidth(string activeChannel, double value)
      {
        // Writes id 8663 and queues its request, so the width just set is also asked for.
        jsonTaskConfigurationBuilder.AddChannelAttribute(8663, value, true, activeChannel);
        AddDIDigFltrMinPulseWidthRequest(activeChannel);
      }

      public void ResetDIDigFltrMinPulseWidth(string activeChannel)
      {
        jsonTaskConfigurationBuilder.RemoveChannelAttribute(8663, activeChannel);
      }

      public void AddDIDigFltrEnableBusModeRequest(string activeChannel = "")
      {
        jsonTaskQueryManager.AddQueryAttribute(12030, activeChannel);
      }

      public void GetDIDigFltrEnableBusMode(string activeChannel, out int data)
      {
        data = jsonTaskQueryManager.GetAttributeValue<int>(12030, activeChannel);
      }

      public void AddDIDigFltrEnableBusModeRequest(IEnumerable<string> activeChannel)
      {
        foreach (var channel in activeChannel)
        {
          AddDIDigFltrEnableBusModeRequest(channel);
        }
      }

      public Dictionary<string, int> GetAllDIDigFltrEnableBusMode()
      {
        return jsonTaskQueryManager.GetAttributeValues<int>(12030);
      }

      public void SetDIDigFltrEnableBusMode(string activeChannel, int value)
      {
        // Same write-then-request sequence as the other filter enables, using id 12030.
        jsonTaskConfigurationBuilder.AddChannelAttribute(12030, value, true, activeChannel);
        AddDIDigFltrEnableBusModeRequest(activeChannel);
      }

      public void ResetDIDigFltrEnableBusMode(string activeChannel)
      {
        jsonTaskConfigurationBuilder.RemoveChannelAttribute(12030, activeChannel);
      }

      public void AddDIDigFltrTimebaseSrcRequest(string activeChannel = "")
      {
        jsonTaskQueryManager.AddQueryAttribute(11988, activeChannel);
      }

      public void GetDIDigFltrTimebaseSrc(string activeChannel, out string data)
      {
        // Returns id 11988 as a string, the only string-valued attribute among these members.
        data = jsonTaskQueryManager.GetAttributeValue<string>(11988, activeChannel);
      }

      public void AddDIDigFltrTimebaseSrcRequest(IEnumerable<string> activeChannel)
      {
        foreach (var channel in activeChannel)
        {
          AddDIDigFltrTimebaseSrcRequest(channel);
        }
      }

      public Dictionary<string, string> GetAllDIDigFltrTimebaseSrc()
      {
        return jsonTaskQueryManager.GetAttributeValues<string>(11988);
      }

      public void SetDIDigFltrTimebaseSrc(string activeChannel, string value)
      {
        // Passes the string to the builder under id 11988 exactly as given, including null, and
        // then queues its request.
        jsonTaskConfigurationBuilder.AddChannelAttribute(11988, value, true, activeChannel);
        AddDIDigFltrTimebaseSrcRequest(activeChannel);
      }

      public void ResetDIDigFltrTimebaseSrc(string activeChannel)
      {
        jsonTaskConfigurationBuilder.RemoveChannelAttribute(11988, activeChannel);
      }

      public void AddDIDigFltrTimebaseRateRequest(string activeChannel = "")
      {
        jsonTaskQueryManager.AddQueryAttribute(11989, activeChannel);
      }

      public void GetDIDigFltrTimebaseRate(string activeChannel, out double data)
      {
        data = jsonTaskQueryManager.GetAttributeValue<double>(11989, activeChannel);
      }

      public void AddDIDigFltrTimebaseRateRequest(IEnumerable<string> activeChannel)
      {
        foreach (var channel in activeChannel)
        {
          AddDIDigFltrTimebaseRateRequest(channel);
        }
      }

      public Dictionary<string, double> GetAllDIDigFltrTimebaseRate()
      {
        return jsonTaskQueryManager.GetAttributeValues<double>(11989);
      }

      public void SetDIDigFltrTimebaseRate(string activeChannel, double value)
      {
        // Writes the double rate under id 11989 and then queues the request. No relation to the
        // timebase source at id 11988 is enforced here.
        jsonTaskConfigurationBuilder.AddChannelAttribute(11989, value, true, activeChannel);
        AddDIDigFltrTimebaseRateRequest(activeChannel);
      }

      public void ResetDIDigFltrTimebaseRate(string activeChannel)
      {
        jsonTaskConfigurationBuilder.RemoveChannelAttribute(11989, activeChannel);
      }

      public void AddDIDigSyncEnableRequest(string activeChannel = "")
      {
        jsonTaskQueryManager.AddQueryAttribute(11990, activeChannel);
      }

      /// <summary>
      /// Reads id 11990 as int through the query manager.
      /// </summary>
      public void GetDIDigSyncEnable(string activeChannel, out int data)
      {
        data = jsonTaskQueryManager.GetAttributeValue<int>(11990, activeChannel);
      }

      public void AddDIDigSyncEnableRequest(IEnumerable<string> activeChannel)
      {
        foreach (var channel in activeChannel)
        {
          AddDIDigSyncEnableRequest(channel);
        }
      }

      public Dictionary<string, int> GetAllDIDigSyncEnable()
      {
        return jsonTaskQueryManager.GetAttributeValues<int>(11990);
      }

      public void SetDIDigSyncEnable(string activeChannel, int value)
      {
        // Writes id 11990 and queues its request, following the same order as the other enable
        // setters.
        jsonTaskConfigurationBuilder.AddChannelAttribute(11990, value, true, activeChannel);
        AddDIDigSyncEnableRequest(activeChannel);
      }

      public void ResetDIDigSyncEnable(string activeChannel)
      {
        jsonTaskConfigurationBuilder.RemoveChannelAttribute(11990, activeChannel);
      }

      public void AddDITristateRequest(string activeChannel = "")
      {
        jsonTaskQueryManager.AddQueryAttribute(6288, activeChannel);
      }

      public void GetDITristate(string activeChannel, out int data)
      {
        data = jsonTaskQueryManager.GetAttributeValue<int>(6288, activeChannel);
      }

      public void AddDITristateRequest(IEnumerable<string> activeChannel)
      {
        foreach (var channel in activeChannel)
        {
          AddDITristateRequest(channel);
        }
      }

      public Dictionary<string, int> GetAllDITristate()
      {
        return jsonTaskQueryManager.GetAttributeValues<int>(6288);
      }

      public void SetDITristate(string activeChannel, int value)
      {
        // Writes the int under id 6288 and then queues the request for the same channel.
        jsonTaskConfigurationBuilder.AddChannelAttribute(6288, value, true, activeChannel);
        AddDITristateRequest(activeChannel);
      }

      public void ResetDITristate(string activeChannel)
      {
        jsonTaskConfigurationBuilder.RemoveChannelAttribute(6288, activeChannel);
      }

      public void AddDILogicFamilyRequest(string activeChannel = "")
      {
        jsonTaskQueryManager.AddQueryAttribute(10605, activeChannel);
      }

      public void GetDILogicFamily(string activeChannel, out NationalInstruments.DAQmx.Api.Internal.LogicFamily data)
      {
        // Reads id 10605 as the fully qualified LogicFamily enum.
        data = jsonTaskQueryManager.GetAttributeValue<NationalInstruments.DAQmx.Api.Internal.LogicFamily>(10605, activeChannel);
      }

      public void AddDILogicFamilyRequest(IEnumerable<string> activeChannel)
      {
        foreach (var channel in activeChannel)
        {
          AddDILogicFamilyRequest(channel);
        }
      }

      public Dictionary<string, NationalInstruments.DAQmx.Api.Internal.LogicFamily> GetAllDILogicFamily()
      {
        return jsonTaskQueryManager.GetAttributeValues<NationalInstruments.DAQmx.Api.Internal.LogicFamily>(10605);
      }

      public void SetDILogicFamily(string activeChannel, NationalInstruments.DAQmx.Api.Internal.LogicFamily value)
      {
        // Writes the LogicFamily value under id 10605 and then queues its request.
        jsonTaskConfigurationBuilder.AddChannelAttribute(10605, value, true, activeChannel);
        AddDILogicFamilyRequest(activeChannel);
      }

      public void ResetDILogicFamily(string activeChannel)
      {
        jsonTaskConfigurationBuilder.RemoveChannelAttribute(10605, activeChannel);
      }

      public void AddDIDataInterpretationModeRequest(string activeChannel = "")
      {
        jsonTaskQueryManager.AddQueryAttribute(6290, activeChannel);
      }

      public void GetDIDataInterpretationMode(string activeChannel, out DataInterpretationMode data)
      {
        // DataInterpretationMode is written without namespace qualification, unlike the enums
        // qualified with NationalInstruments.DAQmx.Api.Internal. The generic argument must still
        // match the one the setter writes for id 6290.
        data = jsonTaskQueryManager.GetAttributeValue<DataInterpretationMode>(6290, activeChannel);
      }

      public void AddDIDataInterpretationModeRequest(IEnumerable<string> activeChannel)
      {
        foreach (var channel in activeChannel)
        {
          AddDIDataInterpretationModeRequest(channel);
        }
      }

      public Dictionary<string, DataInterpretationMode> GetAllDIDataInterpretationMode()
      {
        return jsonTaskQueryManager.GetAttributeValues<DataInterpretationMode>(6290);
      }

      public void SetDIDataInterpretationMode(string activeChannel, DataInterpretationMode value)
      {
        // Writes id 6290 and queues nothing, so a read of this attribute needs
        // AddDIDataInterpretationModeRequest first.
        jsonTaskConfigurationBuilder.AddChannelAttribute(6290, value, true, activeChannel);
      }

      public void ResetDIDataInterpretationMode(string activeChannel)
      {
        jsonTaskConfigurationBuilder.RemoveChannelAttribute(6290, activeChannel);
      }

      public void AddDIDataPosRequest(string activeChannel = "")
      {
        jsonTaskQueryManager.AddQueryAttribute(6292, activeChannel);
      }

      public void GetDIDataPos(string activeChannel, out DataPosition data)
      {
        // Reads id 6292 as the unqualified DataPosition type for the given channel.
        data = jsonTaskQueryManager.GetAttributeValue<DataPosition>(6292, activeChannel);
      }

      public void AddDIDataPosRequest(IEnumerable<string> activeChannel)
      {
        foreach (var channel in activeChannel)
        {
          AddDIDataPosRequest(channel);
        }
      }

      public Dictionary<string, DataPosition> GetAllDIDataPos()
      {
        return jsonTaskQueryManager.GetAttributeValues<DataPosition>(6292);
      }

      public void SetDIDataPos(string activeChannel, DataPosition value)
      {
        // Writes id 6292 and queues no request, like the 6290 and 6294 setters around it.
        jsonTaskConfigurationBuilder.AddChannelAttribute(6292, value, true, activeChannel);
      }

      public void ResetDIDataPos(string activeChannel)
      {
        jsonTaskConfigurationBuilder.RemoveChannelAttribute(6292, activeChannel);
      }

      public void AddDIDataDelayRequest(string activeChannel = "")
      {
        jsonTaskQueryManager.AddQueryAttribute(6294, activeChannel);
      }

      public void GetDIDataDelay(string activeChannel, out double data)
      {
        // Reads id 6294 as a double, the delay paired with the position at id 6292.
        data = jsonTaskQueryManager.GetAttributeValue<double>(6294, activeChannel);
      }

      public void AddDIDataDelayRequest(IEnumerable<string> activeChannel)
      {
        foreach (var channel in activeChannel)
        {
          AddDIDataDelayRequest(channel);
        }
      }

      public Dictionary<string, double> GetAllDIDataDelay()
      {
        return jsonTaskQueryManager.GetAttributeValues<double>(6294);
      }

      public void SetDIDataDelay(string activeChannel, double value)
      {
        // Writes the double under id 6294 and does not queue its request.
        jsonTaskConfigurationBuilder.AddChannelAttribute(6294, value, true, activeChannel);
      }

      public void ResetDIDataDelay(string activeChannel)
      {
        jsonTaskConfigurationBuilder.RemoveChannelAttribute(6294, activeChannel);
      }

      public void AddDIDataXferMechRequest(string activeChannel = "")
      {
        // Queues id 8803, which shares the DataTransferMechanism value type with id 308 but is a
        // separate attribute.
        jsonTaskQueryManager.AddQueryAttribute(8803, activeChannel);
      }

      public void GetDIDataXferMech(string activeChannel, out NationalInstruments.DAQmx.Api.Internal.DataTransferMechanism data)
      {
        // Reads id 8803 through the same generic call as GetAODataXferMech; only the id literal
        // differs.
        data = jsonTaskQueryManager.GetAttributeValue<NationalInstruments.DAQmx.Api.Internal.DataTransferMechanism>(8803, activeChannel);
      }

      /// <summary>
      /// Forwards each channel to the single-channel request for id 8803. An empty sequence queues
      /// nothing, and a null one throws when enumeration begins.
      /// </summary>
      public void AddDIDataXferMechRequest(IEnumerable<string> activeChannel)
      {
        foreach (var channel in activeChannel)
        {
          AddDIDataXferMechRequest(channel);
        }
      }
    }

  }
}

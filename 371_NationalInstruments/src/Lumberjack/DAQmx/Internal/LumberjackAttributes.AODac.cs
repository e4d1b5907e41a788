/*
 * Maps analog-output DAC, filter, gain and memory channel attributes onto numeric IDs, and sends
 * each one to one of two shared collaborators: jsonTaskQueryManager for reads and
 * jsonTaskConfigurationBuilder for writes. Each region repeats one pattern. AddXRequest queues a
 * query for one channel, or for several through the IEnumerable overload. GetX reads that
 * channel's value back under the same ID, and GetAllX returns the values held for the ID as a
 * string-keyed dictionary. SetX records a typed channel attribute in the builder, and for some
 * attributes it also queues a query for the same channel at once; ResetX removes the builder
 * entry. The ID and value type must match across every method of a region, or a set and its
 * read-back refer to different attributes.
 */
namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    using System.Collections.Generic;
    using NationalInstruments.DAQmx.Api.Internal;

    internal partial class LumberjackAttributes
    {
        public partial class ChannelAttributes
        {
            #region Channel attributes

            #region AODACRngHigh
            /// <summary>
            /// Writes ID 6190 as a double for the channel, then calls AddAODACRngHighRequest for
            /// that same channel. As a result, setting the high range also puts it on the list of
            /// attributes to query, and the caller does not have to queue the request separately.
            /// </summary>
            public void SetAODACRngHigh(string activeChannel, double value)
            {
                // The generic type argument double here must agree with the type used when this ID
                // is read back. Otherwise the stored value and the queried value are handled as
                // different types.
                jsonTaskConfigurationBuilder.AddChannelAttribute<double>(6190,value,true, activeChannel);
                AddAODACRngHighRequest(activeChannel);
            }
            /// <summary>
            /// Only the configuration entry for ID 6190 on this channel is removed. This method
            /// makes no call to jsonTaskQueryManager, so a query queued earlier for the attribute
            /// is not withdrawn here.
            /// </summary>
            public void ResetAODACRngHigh(string activeChannel) => jsonTaskConfigurationBuilder.RemoveChannelAttribute(6190, activeChannel);
            #endregion

            #region AODACRngLow
            /// <summary>
            /// Queues ID 6189 for one channel. When called without an argument, the default empty
            /// channel string is passed to the query manager unchanged.
            /// </summary>
            public void AddAODACRngLowRequest(string activeChannel = "") => jsonTaskQueryManager.AddQueryAttribute(6189, activeChannel);
            /// <summary>
            /// Reads the double held under ID 6189 for the named channel and returns it through the
            /// out parameter. The ID is the same one that AddAODACRngLowRequest queues.
            /// </summary>
            public void GetAODACRngLow(string activeChannel, out double data) => data = jsonTaskQueryManager.GetAttributeValue<double>(6189, activeChannel);
            /// <summary>
            /// Forwards each element in enumeration order to the single-channel overload. An empty
            /// sequence queues nothing, and a duplicate name is forwarded once per occurrence. A
            /// null sequence throws NullReferenceException when the foreach starts.
            /// </summary>
            public void AddAODACRngLowRequest(IEnumerable<string> activeChannel)
            {
                foreach (var activeChannelElement in activeChannel)
                {
                    AddAODACRngLowRequest(activeChannelElement);
                }
            }
            /// <summary>
            /// Passes no channel, so the result is the query manager's whole dictionary of double
            /// values for ID 6189, keyed by string.
            /// </summary>
            public Dictionary<string, double> GetAllAODACRngLow() => jsonTaskQueryManager.GetAttributeValues<double>(6189);
            /// <summary>
            /// Stores the low range under ID 6189 and then queues that same ID for the channel. If
            /// one of the two IDs changed without the other, GetAODACRngLow would read a different
            /// attribute from the one written.
            /// </summary>
            public void SetAODACRngLow(string activeChannel, double value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute<double>(6189,value,true, activeChannel);
                AddAODACRngLowRequest(activeChannel);
            }
            /// <summary>
            /// Removes the low-range entry from the builder for this channel only. Other channels
            /// that hold ID 6189 keep their values.
            /// </summary>
            public void ResetAODACRngLow(string activeChannel) => jsonTaskConfigurationBuilder.RemoveChannelAttribute(6189, activeChannel);
            #endregion


            #region AODACRefConnToGnd
            /// <summary>
            /// Queues ID 304 for one channel. This attribute is carried as an int throughout the
            /// region, not as a bool.
            /// </summary>
            public void AddAODACRefConnToGndRequest(string activeChannel = "") => jsonTaskQueryManager.AddQueryAttribute(304, activeChannel);
            /// <summary>
            /// Reads ID 304 for the channel as an int, using the same type as SetAODACRefConnToGnd,
            /// so a written value and a queried value are handled as the same type.
            /// </summary>
            public void GetAODACRefConnToGnd(string activeChannel, out int data) => data = jsonTaskQueryManager.GetAttributeValue<int>(304, activeChannel);
            /// <summary>
            /// Loops over the names and queues ID 304 for each one through the single-channel
            /// overload. Each queued channel can later be read with GetAODACRefConnToGnd.
            /// </summary>
            public void AddAODACRefConnToGndRequest(IEnumerable<string> activeChannel)
            {
                foreach (var activeChannelElement in activeChannel)
                {
                    AddAODACRefConnToGndRequest(activeChannelElement);
                }
            }
            /// <summary>
            /// Returns the int values for ID 304 as a dictionary, without naming a channel, so the
            /// caller can look up several channels after one batch of requests.
            /// </summary>
            public Dictionary<string, int> GetAllAODACRefConnToGnd() => jsonTaskQueryManager.GetAttributeValues<int>(304);
            /// <summary>
            /// Records the int for ID 304 and queues a query for that channel, so the attribute is
            /// requested again after it is set.
            /// </summary>
            public void SetAODACRefConnToGnd(string activeChannel, int value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute<int>(304,value,true, activeChannel);
                AddAODACRefConnToGndRequest(activeChannel);
            }
            /// <summary>
            /// Drops the ID 304 entry for the channel from jsonTaskConfigurationBuilder.
            /// </summary>
            public void ResetAODACRefConnToGnd(string activeChannel) => jsonTaskConfigurationBuilder.RemoveChannelAttribute(304, activeChannel);
            #endregion

            #region AODACRefAllowConnToGnd
            /// <summary>
            /// Queues ID 6192 for one channel. Like ID 304, this attribute is carried as an int.
            /// </summary>
            public void AddAODACRefAllowConnToGndRequest(string activeChannel = "") => jsonTaskQueryManager.AddQueryAttribute(6192, activeChannel);
            /// <summary>
            /// Reads ID 6192 as an int for the channel.
            /// </summary>
            public void GetAODACRefAllowConnToGnd(string activeChannel, out int data) => data = jsonTaskQueryManager.GetAttributeValue<int>(6192, activeChannel);
            /// <summary>
            /// Queues ID 6192 once for each element of the sequence. A null sequence throws at the
            /// foreach, and an empty one does nothing.
            /// </summary>
            public void AddAODACRefAllowConnToGndRequest(IEnumerable<string> activeChannel)
            {
                foreach (var activeChannelElement in activeChannel)
                {
                    AddAODACRefAllowConnToGndRequest(activeChannelElement);
                }
            }
            public Dictionary<string, int> GetAllAODACRefAllowConnToGnd() => jsonTaskQueryManager.GetAttributeValues<int>(6192);
            /// <summary>
            /// Writes ID 6192 and then queues its query for the same channel, following the same
            /// write-then-request order as the other reference setters.
            /// </summary>
            public void SetAODACRefAllowConnToGnd(string activeChannel, int value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute<int>(6192,value,true, activeChannel);
                AddAODACRefAllowConnToGndRequest(activeChannel);
            }
            /// <summary>
            /// Removes the ID 6192 builder entry for the channel.
            /// </summary>
            public void ResetAODACRefAllowConnToGnd(string activeChannel) => jsonTaskConfigurationBuilder.RemoveChannelAttribute(6192, activeChannel);
            #endregion

            #region AODACRefSrc
            /// <summary>
            /// Queues ID 306. Its values use the SourceSelection type rather than a number.
            /// </summary>
            public void AddAODACRefSrcRequest(string activeChannel = "") => jsonTaskQueryManager.AddQueryAttribute(306, activeChannel);
            /// <summary>
            /// Reads ID 306 as a SourceSelection. This type must match the one used in
            /// SetAODACRefSrc and GetAllAODACRefSrc.
            /// </summary>
            public void GetAODACRefSrc(string activeChannel, out SourceSelection data) => data = jsonTaskQueryManager.GetAttributeValue<SourceSelection>(306, activeChannel);
            /// <summary>
            /// Forwards each element to the single-channel request for ID 306.
            /// </summary>
            public void AddAODACRefSrcRequest(IEnumerable<string> activeChannel)
            {
                foreach (var activeChannelElement in activeChannel)
                {
                    AddAODACRefSrcRequest(activeChannelElement);
                }
            }
            /// <summary>
            /// Returns a SourceSelection dictionary for ID 306, keyed by string.
            /// </summary>
            public Dictionary<string, SourceSelection> GetAllAODACRefSrc() => jsonTaskQueryManager.GetAttributeValues<SourceSelection>(306);
            /// <summary>
            /// Stores a SourceSelection under ID 306 and then queues the same ID for that channel.
            /// </summary>
            public void SetAODACRefSrc(string activeChannel, SourceSelection value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute<SourceSelection>(306,value,true, activeChannel);
                AddAODACRefSrcRequest(activeChannel);
            }
            /// <summary>
            /// Removes the ID 306 entry for the channel.
            /// </summary>
            public void ResetAODACRefSrc(string activeChannel) => jsonTaskConfigurationBuilder.RemoveChannelAttribute(306, activeChannel);
            #endregion

            #region AODACRefExtSrc
            /// <summary>
            /// Queues ID 8786. This attribute's values are strings.
            /// </summary>
            public void AddAODACRefExtSrcRequest(string activeChannel = "") => jsonTaskQueryManager.AddQueryAttribute(8786, activeChannel);
            /// <summary>
            /// Reads the string held under ID 8786 for the channel.
            /// </summary>
            public void GetAODACRefExtSrc(string activeChannel, out string data) => data = jsonTaskQueryManager.GetAttributeValue<string>(8786, activeChannel);
            /// <summary>
            /// Queues ID 8786 once for each element, in order.
            /// </summary>
            public void AddAODACRefExtSrcRequest(IEnumerable<string> activeChannel)
            {
                foreach (var activeChannelElement in activeChannel)
                {
                    AddAODACRefExtSrcRequest(activeChannelElement);
                }
            }
            /// <summary>
            /// Returns a dictionary from string keys to string values for ID 8786.
            /// </summary>
            public Dictionary<string, string> GetAllAODACRefExtSrc() => jsonTaskQueryManager.GetAttributeValues<string>(8786);
            /// <summary>
            /// Records the string for ID 8786 and then queues its read for the same channel.
            /// </summary>
            public void SetAODACRefExtSrc(string activeChannel, string value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute<string>(8786,value,true, activeChannel);
                AddAODACRefExtSrcRequest(activeChannel);
            }
            /// <summary>
            /// Removes the ID 8786 builder entry for the channel.
            /// </summary>
            public void ResetAODACRefExtSrc(string activeChannel) => jsonTaskConfigurationBuilder.RemoveChannelAttribute(8786, activeChannel);
            #endregion

            #region AODACRefVal
            /// <summary>
            /// Queues ID 6194 as a double-valued attribute.
            /// </summary>
            public void AddAODACRefValRequest(string activeChannel = "") => jsonTaskQueryManager.AddQueryAttribute(6194, activeChannel);
            /// <summary>
            /// Reads the double under ID 6194 for the channel.
            /// </summary>
            public void GetAODACRefVal(string activeChannel, out double data) => data = jsonTaskQueryManager.GetAttributeValue<double>(6194, activeChannel);
            /// <summary>
            /// Queues ID 6194 once for each element of the sequence.
            /// </summary>
            public void AddAODACRefValRequest(IEnumerable<string> activeChannel)
            {
                foreach (var activeChannelElement in activeChannel)
                {
                    AddAODACRefValRequest(activeChannelElement);
                }
            }
            /// <summary>
            /// Returns all double values held for ID 6194.
            /// </summary>
            public Dictionary<string, double> GetAllAODACRefVal() => jsonTaskQueryManager.GetAttributeValues<double>(6194);
            /// <summary>
            /// Writes the double for ID 6194 and then queues its query for that channel.
            /// </summary>
            public void SetAODACRefVal(string activeChannel, double value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute<double>(6194,value,true, activeChannel);
                AddAODACRefValRequest(activeChannel);
            }
            /// <summary>
            /// Removes the ID 6194 entry for the channel.
            /// </summary>
            public void ResetAODACRefVal(string activeChannel) => jsonTaskConfigurationBuilder.RemoveChannelAttribute(6194, activeChannel);
            #endregion

            #region AODACOffsetSrc
            /// <summary>
            /// Queues ID 8787. Like ID 306, it is typed as SourceSelection, but the two IDs are
            /// separate attributes.
            /// </summary>
            public void AddAODACOffsetSrcRequest(string activeChannel = "") => jsonTaskQueryManager.AddQueryAttribute(8787, activeChannel);
            /// <summary>
            /// Reads ID 8787 as a SourceSelection for the channel.
            /// </summary>
            public void GetAODACOffsetSrc(string activeChannel, out SourceSelection data) => data = jsonTaskQueryManager.GetAttributeValue<SourceSelection>(8787, activeChannel);
            /// <summary>
            /// Queues ID 8787 for each element of the sequence.
            /// </summary>
            public void AddAODACOffsetSrcRequest(IEnumerable<string> activeChannel)
            {
                foreach (var activeChannelElement in activeChannel)
                {
                    AddAODACOffsetSrcRequest(activeChannelElement);
                }
            }
            /// <summary>
            /// Returns the SourceSelection values held for ID 8787.
            /// </summary>
            public Dictionary<string, SourceSelection> GetAllAODACOffsetSrc() => jsonTaskQueryManager.GetAttributeValues<SourceSelection>(8787);
            /// <summary>
            /// Stores the SourceSelection for ID 8787 and then queues it for the channel.
            /// </summary>
            public void SetAODACOffsetSrc(string activeChannel, SourceSelection value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute<SourceSelection>(8787,value,true, activeChannel);
                AddAODACOffsetSrcRequest(activeChannel);
            }
            /// <summary>
            /// Removes the ID 8787 entry for the channel.
            /// </summary>
            public void ResetAODACOffsetSrc(string activeChannel) => jsonTaskConfigurationBuilder.RemoveChannelAttribute(8787, activeChannel);
            #endregion

            #region AODACOffsetExtSrc
            /// <summary>
            /// Queues ID 8788. It is string-valued, like ID 8786.
            /// </summary>
            public void AddAODACOffsetExtSrcRequest(string activeChannel = "") => jsonTaskQueryManager.AddQueryAttribute(8788, activeChannel);
            /// <summary>
            /// Reads the string under ID 8788 for the channel.
            /// </summary>
            public void GetAODACOffsetExtSrc(string activeChannel, out string data) => data = jsonTaskQueryManager.GetAttributeValue<string>(8788, activeChannel);
            /// <summary>
            /// Queues ID 8788 once for each element of the sequence.
            /// </summary>
            public void AddAODACOffsetExtSrcRequest(IEnumerable<string> activeChannel)
            {
                foreach (var activeChannelElement in activeChannel)
                {
                    AddAODACOffsetExtSrcRequest(activeChannelElement);
                }
            }
            /// <summary>
            /// Returns the string values for ID 8788, keyed by string.
            /// </summary>
            public Dictionary<string, string> GetAllAODACOffsetExtSrc() => jsonTaskQueryManager.GetAttributeValues<string>(8788);
            /// <summary>
            /// Records the string for ID 8788 and then queues its query for the channel.
            /// </summary>
            public void SetAODACOffsetExtSrc(string activeChannel, string value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute<string>(8788,value,true, activeChannel);
                AddAODACOffsetExtSrcRequest(activeChannel);
            }
            /// <summary>
            /// Removes the ID 8788 entry for the channel.
            /// </summary>
            public void ResetAODACOffsetExtSrc(string activeChannel) => jsonTaskConfigurationBuilder.RemoveChannelAttribute(8788, activeChannel);
            #endregion

            #region AODACOffsetVal
            /// <summary>
            /// Queues ID 8789 as a double.
            /// </summary>
            public void AddAODACOffsetValRequest(string activeChannel = "") => jsonTaskQueryManager.AddQueryAttribute(8789, activeChannel);
            /// <summary>
            /// Reads the double under ID 8789.
            /// </summary>
            public void GetAODACOffsetVal(string activeChannel, out double data) => data = jsonTaskQueryManager.GetAttributeValue<double>(8789, activeChannel);
            /// <summary>
            /// Queues ID 8789 for each element of the sequence.
            /// </summary>
            public void AddAODACOffsetValRequest(IEnumerable<string> activeChannel)
            {
                foreach (var activeChannelElement in activeChannel)
                {
                    AddAODACOffsetValRequest(activeChannelElement);
                }
            }
            /// <summary>
            /// Returns the double values for ID 8789.
            /// </summary>
            public Dictionary<string, double> GetAllAODACOffsetVal() => jsonTaskQueryManager.GetAttributeValues<double>(8789);
            /// <summary>
            /// Writes ID 8789 and then queues its query for the same channel. This is the last of
            /// the reference and offset setters that pair a write with a request.
            /// </summary>
            public void SetAODACOffsetVal(string activeChannel, double value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute<double>(8789,value,true, activeChannel);
                AddAODACOffsetValRequest(activeChannel);
            }
            /// <summary>
            /// Removes the ID 8789 entry for the channel.
            /// </summary>
            public void ResetAODACOffsetVal(string activeChannel) => jsonTaskConfigurationBuilder.RemoveChannelAttribute(8789, activeChannel);
            #endregion

            #region AODACDataMask
            /// <summary>
            /// Queues ID 5256. It is typed as uint, so mask values above int.MaxValue fit without a
            /// sign change.
            /// </summary>
            public void AddAODACDataMaskRequest(string activeChannel = "") => jsonTaskQueryManager.AddQueryAttribute(5256, activeChannel);
            /// <summary>
            /// Reads ID 5256 as a uint for the channel.
            /// </summary>
            public void GetAODACDataMask(string activeChannel, out uint data) => data = jsonTaskQueryManager.GetAttributeValue<uint>(5256, activeChannel);
            /// <summary>
            /// Queues ID 5256 once for each element of the sequence.
            /// </summary>
            public void AddAODACDataMaskRequest(IEnumerable<string> activeChannel)
            {
                foreach (var activeChannelElement in activeChannel)
                {
                    AddAODACDataMaskRequest(activeChannelElement);
                }
            }
            /// <summary>
            /// Returns the uint values held for ID 5256.
            /// </summary>
            public Dictionary<string, uint> GetAllAODACDataMask() => jsonTaskQueryManager.GetAttributeValues<uint>(5256);
            /// <summary>
            /// This setter only records the uint in the builder and queues no query. A caller who
            /// wants the value from jsonTaskQueryManager has to call AddAODACDataMaskRequest
            /// separately.
            /// </summary>
            public void SetAODACDataMask(string activeChannel, uint value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute<uint>(5256,value,true, activeChannel);
            }
            /// <summary>
            /// Removes the ID 5256 entry for the channel.
            /// </summary>
            public void ResetAODACDataMask(string activeChannel) => jsonTaskConfigurationBuilder.RemoveChannelAttribute(5256, activeChannel);
            #endregion

            #region AODACDataMaskStaticValue
            /// <summary>
            /// Queues ID 8800. It is typed as int, not as uint like the mask at ID 5256.
            /// </summary>
            public void AddAODACDataMaskStaticValueRequest(string activeChannel = "") => jsonTaskQueryManager.AddQueryAttribute(8800, activeChannel);
            /// <summary>
            /// Reads ID 8800 as an int for the channel.
            /// </summary>
            public void GetAODACDataMaskStaticValue(string activeChannel, out int data) => data = jsonTaskQueryManager.GetAttributeValue<int>(8800, activeChannel);
            /// <summary>
            /// Queues ID 8800 for each element of the sequence.
            /// </summary>
            public void AddAODACDataMaskStaticValueRequest(IEnumerable<string> activeChannel)
            {
                foreach (var activeChannelElement in activeChannel)
                {
                    AddAODACDataMaskStaticValueRequest(activeChannelElement);
                }
            }
            /// <summary>
            /// Returns the int values for ID 8800.
            /// </summary>
            public Dictionary<string, int> GetAllAODACDataMaskStaticValue() => jsonTaskQueryManager.GetAttributeValues<int>(8800);
            /// <summary>
            /// Writes ID 8800 without queuing a read-back.
            /// </summary>
            public void SetAODACDataMaskStaticValue(string activeChannel, int value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute<int>(8800,value,true, activeChannel);
            }
            /// <summary>
            /// Removes the ID 8800 entry for the channel.
            /// </summary>
            public void ResetAODACDataMaskStaticValue(string activeChannel) => jsonTaskConfigurationBuilder.RemoveChannelAttribute(8800, activeChannel);
            #endregion

            #region AOReglitchEnable
            /// <summary>
            /// Queues ID 307 as an int.
            /// </summary>
            public void AddAOReglitchEnableRequest(string activeChannel = "") => jsonTaskQueryManager.AddQueryAttribute(307, activeChannel);
            /// <summary>
            /// Reads ID 307 as an int for the channel.
            /// </summary>
            public void GetAOReglitchEnable(string activeChannel, out int data) => data = jsonTaskQueryManager.GetAttributeValue<int>(307, activeChannel);
            /// <summary>
            /// Queues ID 307 once for each element of the sequence.
            /// </summary>
            public void AddAOReglitchEnableRequest(IEnumerable<string> activeChannel)
            {
                foreach (var activeChannelElement in activeChannel)
                {
                    AddAOReglitchEnableRequest(activeChannelElement);
                }
            }
            /// <summary>
            /// Returns the int values for ID 307.
            /// </summary>
            public Dictionary<string, int> GetAllAOReglitchEnable() => jsonTaskQueryManager.GetAttributeValues<int>(307);
            /// <summary>
            /// Unlike its neighbouring setters, this one records ID 307 and then also queues its
            /// query for the same channel.
            /// </summary>
            public void SetAOReglitchEnable(string activeChannel, int value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute<int>(307,value,true, activeChannel);
                AddAOReglitchEnableRequest(activeChannel);
            }
            /// <summary>
            /// Removes the ID 307 entry for the channel.
            /// </summary>
            public void ResetAOReglitchEnable(string activeChannel) => jsonTaskConfigurationBuilder.RemoveChannelAttribute(307, activeChannel);
            #endregion

            #region AOChanSkewCorrection
            /// <summary>
            /// Queues ID 5257 as a double. It is a separate ID from the 5971 used by
            /// AOSkewCorrection.
            /// </summary>
            public void AddAOChanSkewCorrectionRequest(string activeChannel = "") => jsonTaskQueryManager.AddQueryAttribute(5257, activeChannel);
            /// <summary>
            /// Reads the double under ID 5257.
            /// </summary>
            public void GetAOChanSkewCorrection(string activeChannel, out double data) => data = jsonTaskQueryManager.GetAttributeValue<double>(5257, activeChannel);
            /// <summary>
            /// Queues ID 5257 for each element of the sequence.
            /// </summary>
            public void AddAOChanSkewCorrectionRequest(IEnumerable<string> activeChannel)
            {
                foreach (var activeChannelElement in activeChannel)
                {
                    AddAOChanSkewCorrectionRequest(activeChannelElement);
                }
            }
            /// <summary>
            /// Returns the double values for ID 5257.
            /// </summary>
            public Dictionary<string, double> GetAllAOChanSkewCorrection() => jsonTaskQueryManager.GetAttributeValues<double>(5257);
            /// <summary>
            /// Records ID 5257 only; no query is queued for it here.
            /// </summary>
            public void SetAOChanSkewCorrection(string activeChannel, double value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute<double>(5257,value,true, activeChannel);
            }
            /// <summary>
            /// Removes the ID 5257 entry for the channel.
            /// </summary>
            public void ResetAOChanSkewCorrection(string activeChannel) => jsonTaskConfigurationBuilder.RemoveChannelAttribute(5257, activeChannel);
            #endregion

            #region AOSkewCorrection
            /// <summary>
            /// Queues ID 5971 as a double.
            /// </summary>
            public void AddAOSkewCorrectionRequest(string activeChannel = "") => jsonTaskQueryManager.AddQueryAttribute(5971, activeChannel);
            /// <summary>
            /// Reads the double under ID 5971 for the channel.
            /// </summary>
            public void GetAOSkewCorrection(string activeChannel, out double data) => data = jsonTaskQueryManager.GetAttributeValue<double>(5971, activeChannel);
            /// <summary>
            /// Queues ID 5971 for each element of the sequence.
            /// </summary>
            public void AddAOSkewCorrectionRequest(IEnumerable<string> activeChannel)
            {
                foreach (var activeChannelElement in activeChannel)
                {
                    AddAOSkewCorrectionRequest(activeChannelElement);
                }
            }
            /// <summary>
            /// Returns the double values for ID 5971.
            /// </summary>
            public Dictionary<string, double> GetAllAOSkewCorrection() => jsonTaskQueryManager.GetAttributeValues<double>(5971);
            /// <summary>
            /// Writes ID 5971 without a matching request. Call AddAOSkewCorrectionRequest to query
            /// the value.
            /// </summary>
            public void SetAOSkewCorrection(string activeChannel, double value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute<double>(5971,value,true, activeChannel);
            }
            /// <summary>
            /// Removes the ID 5971 entry for the channel.
            /// </summary>
            public void ResetAOSkewCorrection(string activeChannel) => jsonTaskConfigurationBuilder.RemoveChannelAttribute(5971, activeChannel);
            #endregion

            #region AODigPatternOutputEnable
            /// <summary>
            /// Queues ID 277 as an int.
            /// </summary>
            public void AddAODigPatternOutputEnableRequest(string activeChannel = "") => jsonTaskQueryManager.AddQueryAttribute(277, activeChannel);
            /// <summary>
            /// Reads ID 277 as an int.
            /// </summary>
            public void GetAODigPatternOutputEnable(string activeChannel, out int data) => data = jsonTaskQueryManager.GetAttributeValue<int>(277, activeChannel);
            /// <summary>
            /// Queues ID 277 for each element of the sequence.
            /// </summary>
            public void AddAODigPatternOutputEnableRequest(IEnumerable<string> activeChannel)
            {
                foreach (var activeChannelElement in activeChannel)
                {
                    AddAODigPatternOutputEnableRequest(activeChannelElement);
                }
            }
            /// <summary>
            /// Returns the int values for ID 277.
            /// </summary>
            public Dictionary<string, int> GetAllAODigPatternOutputEnable() => jsonTaskQueryManager.GetAttributeValues<int>(277);
            /// <summary>
            /// Records ID 277 only, with no read-back queued.
            /// </summary>
            public void SetAODigPatternOutputEnable(string activeChannel, int value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute<int>(277,value,true, activeChannel);
            }
            /// <summary>
            /// Removes the ID 277 entry for the channel.
            /// </summary>
            public void ResetAODigPatternOutputEnable(string activeChannel) => jsonTaskConfigurationBuilder.RemoveChannelAttribute(277, activeChannel);
            #endregion

            #region AODACDigPatternDataMask
            /// <summary>
            /// Queues ID 8801 as a uint, the same type as the mask at ID 5256.
            /// </summary>
            public void AddAODACDigPatternDataMaskRequest(string activeChannel = "") => jsonTaskQueryManager.AddQueryAttribute(8801, activeChannel);
            /// <summary>
            /// Reads ID 8801 as a uint.
            /// </summary>
            public void GetAODACDigPatternDataMask(string activeChannel, out uint data) => data = jsonTaskQueryManager.GetAttributeValue<uint>(8801, activeChannel);
            /// <summary>
            /// Queues ID 8801 for each element of the sequence.
            /// </summary>
            public void AddAODACDigPatternDataMaskRequest(IEnumerable<string> activeChannel)
            {
                foreach (var activeChannelElement in activeChannel)
                {
                    AddAODACDigPatternDataMaskRequest(activeChannelElement);
                }
            }
            /// <summary>
            /// Returns the uint values for ID 8801.
            /// </summary>
            public Dictionary<string, uint> GetAllAODACDigPatternDataMask() => jsonTaskQueryManager.GetAttributeValues<uint>(8801);
            /// <summary>
            /// Writes ID 8801 without queuing a query.
            /// </summary>
            public void SetAODACDigPatternDataMask(string activeChannel, uint value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute<uint>(8801,value,true, activeChannel);
            }
            /// <summary>
            /// Removes the ID 8801 entry for the channel.
            /// </summary>
            public void ResetAODACDigPatternDataMask(string activeChannel) => jsonTaskConfigurationBuilder.RemoveChannelAttribute(8801, activeChannel);
            #endregion

            #region AODACDigPatternDataMaskStaticValue
            /// <summary>
            /// Queues ID 8802. It is typed as uint, whereas the static value at ID 8800 uses int.
            /// </summary>
            public void AddAODACDigPatternDataMaskStaticValueRequest(string activeChannel = "") => jsonTaskQueryManager.AddQueryAttribute(8802, activeChannel);
            /// <summary>
            /// Reads ID 8802 as a uint. Using int here would not match the type used by the setter.
            /// </summary>
            public void GetAODACDigPatternDataMaskStaticValue(string activeChannel, out uint data) => data = jsonTaskQueryManager.GetAttributeValue<uint>(8802, activeChannel);
            /// <summary>
            /// Queues ID 8802 for each element of the sequence.
            /// </summary>
            public void AddAODACDigPatternDataMaskStaticValueRequest(IEnumerable<string> activeChannel)
            {
                foreach (var activeChannelElement in activeChannel)
                {
                    AddAODACDigPatternDataMaskStaticValueRequest(activeChannelElement);
                }
            }
            /// <summary>
            /// Returns the uint values for ID 8802.
            /// </summary>
            public Dictionary<string, uint> GetAllAODACDigPatternDataMaskStaticValue() => jsonTaskQueryManager.GetAttributeValues<uint>(8802);
            /// <summary>
            /// Records ID 8802 only; no read-back is queued.
            /// </summary>
            public void SetAODACDigPatternDataMaskStaticValue(string activeChannel, uint value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute<uint>(8802,value,true, activeChannel);
            }
            /// <summary>
            /// Removes the ID 8802 entry for the channel.
            /// </summary>
            public void ResetAODACDigPatternDataMaskStaticValue(string activeChannel) => jsonTaskConfigurationBuilder.RemoveChannelAttribute(8802, activeChannel);
            #endregion

            #region AOLowpassEnable
            /// <summary>
            /// Queues ID 274 as an int.
            /// </summary>
            public void AddAOLowpassEnableRequest(string activeChannel = "") => jsonTaskQueryManager.AddQueryAttribute(274, activeChannel);
            /// <summary>
            /// Reads ID 274 as an int.
            /// </summary>
            public void GetAOLowpassEnable(string activeChannel, out int data) => data = jsonTaskQueryManager.GetAttributeValue<int>(274, activeChannel);
            /// <summary>
            /// Queues ID 274 for each element of the sequence.
            /// </summary>
            public void AddAOLowpassEnableRequest(IEnumerable<string> activeChannel)
            {
                foreach (var activeChannelElement in activeChannel)
                {
                    AddAOLowpassEnableRequest(activeChannelElement);
                }
            }
            /// <summary>
            /// Returns the int values for ID 274.
            /// </summary>
            public Dictionary<string, int> GetAllAOLowpassEnable() => jsonTaskQueryManager.GetAttributeValues<int>(274);
            /// <summary>
            /// Writes ID 274 without queuing its query.
            /// </summary>
            public void SetAOLowpassEnable(string activeChannel, int value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute<int>(274,value,true, activeChannel);
            }
            /// <summary>
            /// Removes the ID 274 entry for the channel.
            /// </summary>
            public void ResetAOLowpassEnable(string activeChannel) => jsonTaskConfigurationBuilder.RemoveChannelAttribute(274, activeChannel);
            #endregion

            #region AODigInterpEnable
            /// <summary>
            /// Queues ID 276 as an int.
            /// </summary>
            public void AddAODigInterpEnableRequest(string activeChannel = "") => jsonTaskQueryManager.AddQueryAttribute(276, activeChannel);
            /// <summary>
            /// Reads ID 276 as an int.
            /// </summary>
            public void GetAODigInterpEnable(string activeChannel, out int data) => data = jsonTaskQueryManager.GetAttributeValue<int>(276, activeChannel);
            /// <summary>
            /// Queues ID 276 for each element of the sequence.
            /// </summary>
            public void AddAODigInterpEnableRequest(IEnumerable<string> activeChannel)
            {
                foreach (var activeChannelElement in activeChannel)
                {
                    AddAODigInterpEnableRequest(activeChannelElement);
                }
            }
            /// <summary>
            /// Returns the int values for ID 276.
            /// </summary>
            public Dictionary<string, int> GetAllAODigInterpEnable() => jsonTaskQueryManager.GetAttributeValues<int>(276);
            /// <summary>
            /// Records ID 276 only.
            /// </summary>
            public void SetAODigInterpEnable(string activeChannel, int value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute<int>(276,value,true, activeChannel);
            }
            /// <summary>
            /// Removes the ID 276 entry for the channel.
            /// </summary>
            public void ResetAODigInterpEnable(string activeChannel) => jsonTaskConfigurationBuilder.RemoveChannelAttribute(276, activeChannel);
            #endregion

            #region AODigInterpFactor
            /// <summary>
            /// Queues ID 281. It is typed as a double, not an integer.
            /// </summary>
            public void AddAODigInterpFactorRequest(string activeChannel = "") => jsonTaskQueryManager.AddQueryAttribute(281, activeChannel);
            /// <summary>
            /// Reads the double under ID 281.
            /// </summary>
            public void GetAODigInterpFactor(string activeChannel, out double data) => data = jsonTaskQueryManager.GetAttributeValue<double>(281, activeChannel);
            /// <summary>
            /// Queues ID 281 for each element of the sequence.
            /// </summary>
            public void AddAODigInterpFactorRequest(IEnumerable<string> activeChannel)
            {
                foreach (var activeChannelElement in activeChannel)
                {
                    AddAODigInterpFactorRequest(activeChannelElement);
                }
            }
            /// <summary>
            /// Returns the double values for ID 281.
            /// </summary>
            public Dictionary<string, double> GetAllAODigInterpFactor() => jsonTaskQueryManager.GetAttributeValues<double>(281);
            /// <summary>
            /// Writes ID 281 without a read-back.
            /// </summary>
            public void SetAODigInterpFactor(string activeChannel, double value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute<double>(281,value,true, activeChannel);
            }
            /// <summary>
            /// Removes the ID 281 entry for the channel.
            /// </summary>
            public void ResetAODigInterpFactor(string activeChannel) => jsonTaskConfigurationBuilder.RemoveChannelAttribute(281, activeChannel);
            #endregion

            #region AOFilterDelay
            /// <summary>
            /// Queues ID 12405 as a double. The related ID 12406 holds its units and ID 12402 its
            /// adjustment.
            /// </summary>
            public void AddAOFilterDelayRequest(string activeChannel = "") => jsonTaskQueryManager.AddQueryAttribute(12405, activeChannel);
            /// <summary>
            /// Reads the double under ID 12405.
            /// </summary>
            public void GetAOFilterDelay(string activeChannel, out double data) => data = jsonTaskQueryManager.GetAttributeValue<double>(12405, activeChannel);
            /// <summary>
            /// Queues ID 12405 for each element of the sequence.
            /// </summary>
            public void AddAOFilterDelayRequest(IEnumerable<string> activeChannel)
            {
                foreach (var activeChannelElement in activeChannel)
                {
                    AddAOFilterDelayRequest(activeChannelElement);
                }
            }
            /// <summary>
            /// Returns the double values for ID 12405.
            /// </summary>
            public Dictionary<string, double> GetAllAOFilterDelay() => jsonTaskQueryManager.GetAttributeValues<double>(12405);
            /// <summary>
            /// Writes ID 12405 and then queues its query for the same channel. All three
            /// filter-delay setters follow this pattern.
            /// </summary>
            public void SetAOFilterDelay(string activeChannel, double value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute<double>(12405,value,true, activeChannel);
                AddAOFilterDelayRequest(activeChannel);
            }
            /// <summary>
            /// Removes the ID 12405 entry for the channel, but not the separate units entry at ID
            /// 12406.
            /// </summary>
            public void ResetAOFilterDelay(string activeChannel) => jsonTaskConfigurationBuilder.RemoveChannelAttribute(12405, activeChannel);
            #endregion

            #region AOFilterDelayUnits
            /// <summary>
            /// Queues ID 12406, typed as DigitalWidthUnits4.
            /// </summary>
            public void AddAOFilterDelayUnitsRequest(string activeChannel = "") => jsonTaskQueryManager.AddQueryAttribute(12406, activeChannel);
            /// <summary>
            /// Reads ID 12406 as a DigitalWidthUnits4 for the channel.
            /// </summary>
            public void GetAOFilterDelayUnits(string activeChannel, out DigitalWidthUnits4 data) => data = jsonTaskQueryManager.GetAttributeValue<DigitalWidthUnits4>(12406, activeChannel);
            /// <summary>
            /// Queues ID 12406 for each element of the sequence.
            /// </summary>
            public void AddAOFilterDelayUnitsRequest(IEnumerable<string> activeChannel)
            {
                foreach (var activeChannelElement in activeChannel)
                {
                    AddAOFilterDelayUnitsRequest(activeChannelElement);
                }
            }
            /// <summary>
            /// Returns the DigitalWidthUnits4 values for ID 12406.
            /// </summary>
            public Dictionary<string, DigitalWidthUnits4> GetAllAOFilterDelayUnits() => jsonTaskQueryManager.GetAttributeValues<DigitalWidthUnits4>(12406);
            /// <summary>
            /// Records the units under ID 12406 and then queues their query for the channel.
            /// </summary>
            public void SetAOFilterDelayUnits(string activeChannel, DigitalWidthUnits4 value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute<DigitalWidthUnits4>(12406,value,true, activeChannel);
                AddAOFilterDelayUnitsRequest(activeChannel);
            }
            /// <summary>
            /// Removes the ID 12406 entry for the channel.
            /// </summary>
            public void ResetAOFilterDelayUnits(string activeChannel) => jsonTaskConfigurationBuilder.RemoveChannelAttribute(12406, activeChannel);
            #endregion

            #region AOFilterDelayAdjustment
            /// <summary>
            /// Queues ID 12402 as a double.
            /// </summary>
            public void AddAOFilterDelayAdjustmentRequest(string activeChannel = "") => jsonTaskQueryManager.AddQueryAttribute(12402, activeChannel);
            /// <summary>
            /// Reads the double under ID 12402.
            /// </summary>
            public void GetAOFilterDelayAdjustment(string activeChannel, out double data) => data = jsonTaskQueryManager.GetAttributeValue<double>(12402, activeChannel);
            /// <summary>
            /// Queues ID 12402 for each element of the sequence.
            /// </summary>
            public void AddAOFilterDelayAdjustmentRequest(IEnumerable<string> activeChannel)
            {
                foreach (var activeChannelElement in activeChannel)
                {
                    AddAOFilterDelayAdjustmentRequest(activeChannelElement);
                }
            }
            /// <summary>
            /// Returns the double values for ID 12402.
            /// </summary>
            public Dictionary<string, double> GetAllAOFilterDelayAdjustment() => jsonTaskQueryManager.GetAttributeValues<double>(12402);
            /// <summary>
            /// Writes ID 12402 and then queues its query for that channel.
            /// </summary>
            public void SetAOFilterDelayAdjustment(string activeChannel, double value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute<double>(12402,value,true, activeChannel);
                AddAOFilterDelayAdjustmentRequest(activeChannel);
            }
            /// <summary>
            /// Removes the ID 12402 entry for the channel.
            /// </summary>
            public void ResetAOFilterDelayAdjustment(string activeChannel) => jsonTaskConfigurationBuilder.RemoveChannelAttribute(12402, activeChannel);
            #endregion

            #region AOGainUnits
            /// <summary>
            /// Queues ID 6196, typed as GainUnits1.
            /// </summary>
            public void AddAOGainUnitsRequest(string activeChannel = "") => jsonTaskQueryManager.AddQueryAttribute(6196, activeChannel);
            /// <summary>
            /// Reads ID 6196 as a GainUnits1.
            /// </summary>
            public void GetAOGainUnits(string activeChannel, out GainUnits1 data) => data = jsonTaskQueryManager.GetAttributeValue<GainUnits1>(6196, activeChannel);
            /// <summary>
            /// Queues ID 6196 for each element of the sequence.
            /// </summary>
            public void AddAOGainUnitsRequest(IEnumerable<string> activeChannel)
            {
                foreach (var activeChannelElement in activeChannel)
                {
                    AddAOGainUnitsRequest(activeChannelElement);
                }
            }
            /// <summary>
            /// Returns the GainUnits1 values for ID 6196.
            /// </summary>
            public Dictionary<string, GainUnits1> GetAllAOGainUnits() => jsonTaskQueryManager.GetAttributeValues<GainUnits1>(6196);
            /// <summary>
            /// Records the gain units only. Unlike SetAOGain, it queues no query.
            /// </summary>
            public void SetAOGainUnits(string activeChannel, GainUnits1 value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute<GainUnits1>(6196,value,true, activeChannel);
            }
            /// <summary>
            /// Removes the ID 6196 entry for the channel.
            /// </summary>
            public void ResetAOGainUnits(string activeChannel) => jsonTaskConfigurationBuilder.RemoveChannelAttribute(6196, activeChannel);
            #endregion

            #region AOGain
            /// <summary>
            /// Queues ID 280 as a double.
            /// </summary>
            public void AddAOGainRequest(string activeChannel = "") => jsonTaskQueryManager.AddQueryAttribute(280, activeChannel);
            /// <summary>
            /// Reads the double under ID 280.
            /// </summary>
            public void GetAOGain(string activeChannel, out double data) => data = jsonTaskQueryManager.GetAttributeValue<double>(280, activeChannel);
            /// <summary>
            /// Queues ID 280 for each element of the sequence.
            /// </summary>
            public void AddAOGainRequest(IEnumerable<string> activeChannel)
            {
                foreach (var activeChannelElement in activeChannel)
                {
                    AddAOGainRequest(activeChannelElement);
                }
            }
            /// <summary>
            /// Returns the double values for ID 280.
            /// </summary>
            public Dictionary<string, double> GetAllAOGain() => jsonTaskQueryManager.GetAttributeValues<double>(280);
            /// <summary>
            /// Writes ID 280 and then queues its query for the same channel.
            /// </summary>
            public void SetAOGain(string activeChannel, double value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute<double>(280,value,true, activeChannel);
                AddAOGainRequest(activeChannel);
            }
            /// <summary>
            /// Removes the ID 280 entry for the channel.
            /// </summary>
            public void ResetAOGain(string activeChannel) => jsonTaskConfigurationBuilder.RemoveChannelAttribute(280, activeChannel);
            #endregion

            #region AOOffset
            /// <summary>
            /// Queues ID 6197 as a double.
            /// </summary>
            public void AddAOOffsetRequest(string activeChannel = "") => jsonTaskQueryManager.AddQueryAttribute(6197, activeChannel);
            /// <summary>
            /// Reads the double under ID 6197.
            /// </summary>
            public void GetAOOffset(string activeChannel, out double data) => data = jsonTaskQueryManager.GetAttributeValue<double>(6197, activeChannel);
            /// <summary>
            /// Queues ID 6197 for each element of the sequence.
            /// </summary>
            public void AddAOOffsetRequest(IEnumerable<string> activeChannel)
            {
                foreach (var activeChannelElement in activeChannel)
                {
                    AddAOOffsetRequest(activeChannelElement);
                }
            }
            /// <summary>
            /// Returns the double values for ID 6197.
            /// </summary>
            public Dictionary<string, double> GetAllAOOffset() => jsonTaskQueryManager.GetAttributeValues<double>(6197);
            /// <summary>
            /// Records ID 6197 without queuing a read-back.
            /// </summary>
            public void SetAOOffset(string activeChannel, double value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute<double>(6197,value,true, activeChannel);
            }
            /// <summary>
            /// Removes the ID 6197 entry for the channel.
            /// </summary>
            public void ResetAOOffset(string activeChannel) => jsonTaskConfigurationBuilder.RemoveChannelAttribute(6197, activeChannel);
            #endregion

            #region AOAnlgPath
            /// <summary>
            /// Queues ID 7507, typed as AnalogPath.
            /// </summary>
            public void AddAOAnlgPathRequest(string activeChannel = "") => jsonTaskQueryManager.AddQueryAttribute(7507, activeChannel);
            /// <summary>
            /// Reads ID 7507 as an AnalogPath for the channel.
            /// </summary>
            public void GetAOAnlgPath(string activeChannel, out AnalogPath data) => data = jsonTaskQueryManager.GetAttributeValue<AnalogPath>(7507, activeChannel);
            /// <summary>
            /// Queues ID 7507 for each element of the sequence.
            /// </summary>
            public void AddAOAnlgPathRequest(IEnumerable<string> activeChannel)
            {
                foreach (var activeChannelElement in activeChannel)
                {
                    AddAOAnlgPathRequest(activeChannelElement);
                }
            }
            /// <summary>
            /// Returns the AnalogPath values for ID 7507.
            /// </summary>
            public Dictionary<string, AnalogPath> GetAllAOAnlgPath() => jsonTaskQueryManager.GetAttributeValues<AnalogPath>(7507);
            /// <summary>
            /// Writes ID 7507 without a matching request.
            /// </summary>
            public void SetAOAnlgPath(string activeChannel, AnalogPath value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute<AnalogPath>(7507,value,true, activeChannel);
            }
            /// <summary>
            /// Removes the ID 7507 entry for the channel.
            /// </summary>
            public void ResetAOAnlgPath(string activeChannel) => jsonTaskConfigurationBuilder.RemoveChannelAttribute(7507, activeChannel);
            #endregion

            #region AOUseOnlyOnBrdMem
            /// <summary>
            /// Queues ID 6202 as an int. This region declares only request and read members, with
            /// no setter or reset.
            /// </summary>
            public void AddAOUseOnlyOnBrdMemRequest(string activeChannel = "") => jsonTaskQueryManager.AddQueryAttribute(6202, activeChannel);
            /// <summary>
            /// Reads ID 6202 as an int for the channel.
            /// </summary>
            public void GetAOUseOnlyOnBrdMem(string activeChannel, out int data) => data = jsonTaskQueryManager.GetAttributeValue<int>(6202, activeChannel);
            /// <summary>
            /// Queues ID 6202 for each element of the sequence.
            /// </summary>
            public void AddAOUseOnlyOnBrdMemRequest(IEnumerable<string> activeChannel)
            {
                foreach (var activeChannelElement in activeChannel)
                {
                    AddAOUseOnlyOnBrdMemRequest(activeChannelElement);
                }
            }
            /// <summary>
            /// Returns the int values for ID 6202, keyed by string.
            /// </summary>
            public Dictionary<string, int> GetAllAOUseOnlyOnBrdMem() => jsonTaskQueryManager.GetAttributeValues<int>(6202);
            #endregion
            #endregion

        }
    }
}

/*
 * Exposes trigger-related task attributes as sets of four methods that all use one fixed integer
 * attribute ID. An Add...Request method registers that ID with jsonTaskQueryManager, a Get method
 * reads the typed value back from it through an out parameter, a Set method records the value in
 * jsonTaskConfigurationBuilder, and a Reset method removes the ID from that builder. Those two
 * fields are the only state any method here touches. Most setters also call their own
 * Add...Request method right after storing the value, but the first four setters and the last two
 * do not, and no Reset method undoes a registered query.
 */
using System;
using NationalInstruments.Lumberjack;

// ReSharper disable once CheckNamespace
namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal partial class LumberjackAttributes
    {
        public partial class TriggerAttributes
        {
            /// <summary>
            /// Registers ID 8829 with the query manager. The Get, Set and Reset methods below
            /// repeat the same literal, so the four must be edited together or they will address
            /// different attributes.
            /// </summary>
            public void AddDigPatternStartTrigImpedanceRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(8829, "");
            }

            /// <summary>
            /// Reads ID 8829 as a double, the same type argument the matching setter stores.
            /// Nothing here converts or validates the value; whatever
            /// GetAttributeValue&lt;double&gt; yields is assigned to the out parameter as is.
            /// </summary>
            public void GetDigPatternStartTrigImpedance(out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(8829, "");
            }

            /// <summary>
            /// Stores the value as a double with false as the third argument. Most setters in this
            /// file pass true; only this one, SetDigLvlStartTrigImpedance and
            /// SetStartTrigTimestampVal pass false. The flag's effect is decided by the builder.
            /// This setter does not register a query, so registration is left to
            /// AddDigPatternStartTrigImpedanceRequest.
            /// </summary>
            public void SetDigPatternStartTrigImpedance(double value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute<double>(8829, value, false);
            }
            /// <summary>
            /// Removes ID 8829 from the configuration builder only. A query registered earlier
            /// through AddDigPatternStartTrigImpedanceRequest stays registered; every Reset method
            /// in this file behaves the same way.
            /// </summary>
            public void ResetDigPatternStartTrigImpedance()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(8829);
            }            
            /// <summary>
            /// Registers ID 6457 so the source string can be read back later through
            /// GetDigLvlStartTrigSrc.
            /// </summary>
            public void AddDigLvlStartTrigSrcRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(6457, "");
            }

            /// <summary>
            /// The value comes back as a string typed through GetAttributeValue&lt;string&gt;; no
            /// null or empty check is made before it reaches the caller.
            /// </summary>
            public void GetDigLvlStartTrigSrc(out string data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<string>(6457, "");
            }

            /// <summary>
            /// Passes true as the third argument but, like the three setters above and below it,
            /// does not register a query afterwards. A null or empty source string is handed to the
            /// builder unchanged.
            /// </summary>
            public void SetDigLvlStartTrigSrc(string value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute<string>(6457, value, true);
            }
            /// <summary>
            /// Drops only the configured source for ID 6457; the query manager is left untouched.
            /// </summary>
            public void ResetDigLvlStartTrigSrc()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(6457);
            }            
            /// <summary>
            /// Registers ID 6458, the level attribute that shares its group with the digital-level
            /// source at 6457.
            /// </summary>
            public void AddDigLvlStartTrigLvlRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(6458, "");
            }

            /// <summary>
            /// Reads the level as NationalInstruments.DAQmx.Api.Internal.Level1. The type argument
            /// must stay identical to the one in SetDigLvlStartTrigLvl so the read and the stored
            /// value share a type.
            /// </summary>
            public void GetDigLvlStartTrigLvl(out NationalInstruments.DAQmx.Api.Internal.Level1 data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<NationalInstruments.DAQmx.Api.Internal.Level1>(6458, "");
            }

            /// <summary>
            /// Stores the Level1 value with true as the third argument. No query registration
            /// follows, unlike the analog setters further down.
            /// </summary>
            public void SetDigLvlStartTrigLvl(NationalInstruments.DAQmx.Api.Internal.Level1 value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute<NationalInstruments.DAQmx.Api.Internal.Level1>(6458, value, true);
            }
            /// <summary>
            /// Removes ID 6458 from the builder so the level is no longer part of the
            /// configuration.
            /// </summary>
            public void ResetDigLvlStartTrigLvl()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(6458);
            }            
            /// <summary>
            /// Registers ID 8828, the impedance attribute for the digital-level group; it is a
            /// separate ID from the pattern impedance at 8829 and the two must not be swapped.
            /// </summary>
            public void AddDigLvlStartTrigImpedanceRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(8828, "");
            }

            /// <summary>
            /// Reads ID 8828 as a double; the value is passed through without range checks.
            /// </summary>
            public void GetDigLvlStartTrigImpedance(out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(8828, "");
            }

            /// <summary>
            /// Second of the three setters that pass false; it stores the double and leaves query
            /// registration to AddDigLvlStartTrigImpedanceRequest.
            /// </summary>
            public void SetDigLvlStartTrigImpedance(double value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute<double>(8828, value, false);
            }
            /// <summary>
            /// Last of the four groups whose setters skip query registration; resetting here
            /// removes the builder entry only.
            /// </summary>
            public void ResetDigLvlStartTrigImpedance()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(8828);
            }            
            /// <summary>
            /// Registers ID 5016. From here on, SetAnlgEdgeStartTrigSrc and later setters call
            /// their Add...Request method themselves.
            /// </summary>
            public void AddAnlgEdgeStartTrigSrcRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(5016, "");
            }

            /// <summary>
            /// Reads the analog-edge source string for ID 5016 from the query manager.
            /// </summary>
            public void GetAnlgEdgeStartTrigSrc(out string data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<string>(5016, "");
            }

            /// <summary>
            /// Stores the value first and then registers the query, so after one call the ID is
            /// both configured and queued for reading. Each call repeats AddQueryAttribute with the
            /// same ID; how a repeated registration is handled is up to the query manager.
            /// </summary>
            public void SetAnlgEdgeStartTrigSrc(string value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute<string>(5016, value, true);
                AddAnlgEdgeStartTrigSrcRequest();
            }
            /// <summary>
            /// Removes only the configured value; the query registered by the setter remains, so a
            /// later Get still asks for ID 5016.
            /// </summary>
            public void ResetAnlgEdgeStartTrigSrc()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(5016);
            }            
            /// <summary>
            /// Registers ID 5015, the slope attribute of the analog-edge group.
            /// </summary>
            public void AddAnlgEdgeStartTrigSlopeRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(5015, "");
            }

            /// <summary>
            /// Reads the slope as a single Slope1; the multi-edge variant below uses Slope1[] with
            /// a different ID.
            /// </summary>
            public void GetAnlgEdgeStartTrigSlope(out NationalInstruments.DAQmx.Api.Internal.Slope1 data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<NationalInstruments.DAQmx.Api.Internal.Slope1>(5015, "");
            }

            /// <summary>
            /// Stores the Slope1 value and then registers ID 5015 for reading, following the same
            /// store-then-register order as the other analog setters.
            /// </summary>
            public void SetAnlgEdgeStartTrigSlope(NationalInstruments.DAQmx.Api.Internal.Slope1 value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute<NationalInstruments.DAQmx.Api.Internal.Slope1>(5015, value, true);
                AddAnlgEdgeStartTrigSlopeRequest();
            }
            /// <summary>
            /// Clears the configured slope; the registered query is kept.
            /// </summary>
            public void ResetAnlgEdgeStartTrigSlope()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(5015);
            }            
            /// <summary>
            /// Registers ID 5014 for the analog-edge level.
            /// </summary>
            public void AddAnlgEdgeStartTrigLvlRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(5014, "");
            }

            /// <summary>
            /// Reads the level as a double; the setter stores the same type, so the round trip
            /// keeps the type.
            /// </summary>
            public void GetAnlgEdgeStartTrigLvl(out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(5014, "");
            }

            /// <summary>
            /// Any double, including NaN or infinity, reaches the builder unchanged because no
            /// check is made here; the query is registered afterwards.
            /// </summary>
            public void SetAnlgEdgeStartTrigLvl(double value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute<double>(5014, value, true);
                AddAnlgEdgeStartTrigLvlRequest();
            }
            /// <summary>
            /// Removes ID 5014 from the builder.
            /// </summary>
            public void ResetAnlgEdgeStartTrigLvl()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(5014);
            }            
            /// <summary>
            /// Registers ID 5013 for the hysteresis value of the analog-edge group.
            /// </summary>
            public void AddAnlgEdgeStartTrigHystRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(5013, "");
            }

            /// <summary>
            /// Reads the hysteresis as a double through the query manager.
            /// </summary>
            public void GetAnlgEdgeStartTrigHyst(out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(5013, "");
            }

            /// <summary>
            /// Stores the hysteresis and then registers its query, so a following
            /// GetAnlgEdgeStartTrigHyst has ID 5013 registered without a separate Add...Request
            /// call.
            /// </summary>
            public void SetAnlgEdgeStartTrigHyst(double value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute<double>(5013, value, true);
                AddAnlgEdgeStartTrigHystRequest();
            }
            /// <summary>
            /// Clears the hysteresis from the configuration; the query registration stays.
            /// </summary>
            public void ResetAnlgEdgeStartTrigHyst()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(5013);
            }            
            /// <summary>
            /// Registers ID 8755 for the analog-edge coupling.
            /// </summary>
            public void AddAnlgEdgeStartTrigCouplingRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(8755, "");
            }

            /// <summary>
            /// Reads the coupling as Coupling2, the same type the analog-window coupling at 8756
            /// uses under a different ID.
            /// </summary>
            public void GetAnlgEdgeStartTrigCoupling(out NationalInstruments.DAQmx.Api.Internal.Coupling2 data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<NationalInstruments.DAQmx.Api.Internal.Coupling2>(8755, "");
            }

            /// <summary>
            /// Stores the Coupling2 value with true and registers the query, keeping the order used
            /// by every analog setter.
            /// </summary>
            public void SetAnlgEdgeStartTrigCoupling(NationalInstruments.DAQmx.Api.Internal.Coupling2 value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute<NationalInstruments.DAQmx.Api.Internal.Coupling2>(8755, value, true);
                AddAnlgEdgeStartTrigCouplingRequest();
            }
            /// <summary>
            /// Removes ID 8755 from the builder only.
            /// </summary>
            public void ResetAnlgEdgeStartTrigCoupling()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(8755);
            }            
            /// <summary>
            /// Registers ID 12001, the first of a run of consecutive IDs 12001 to 12005 used by the
            /// analog-edge filter and sync attributes.
            /// </summary>
            public void AddAnlgEdgeStartTrigDigFltrEnableRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(12001, "");
            }

            /// <summary>
            /// The enable flag is read as an int, not a bool, so callers see whatever integer the
            /// query manager holds.
            /// </summary>
            public void GetAnlgEdgeStartTrigDigFltrEnable(out int data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<int>(12001, "");
            }

            /// <summary>
            /// Any int is accepted and stored; there is no check that the value is 0 or 1. The
            /// query for 12001 is registered after storing.
            /// </summary>
            public void SetAnlgEdgeStartTrigDigFltrEnable(int value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute<int>(12001, value, true);
                AddAnlgEdgeStartTrigDigFltrEnableRequest();
            }
            /// <summary>
            /// Removes the enable flag from the configuration; the query stays registered.
            /// </summary>
            public void ResetAnlgEdgeStartTrigDigFltrEnable()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(12001);
            }            
            /// <summary>
            /// Registers ID 12002 for the filter's minimum pulse width.
            /// </summary>
            public void AddAnlgEdgeStartTrigDigFltrMinPulseWidthRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(12002, "");
            }

            /// <summary>
            /// Reads the minimum pulse width as a double.
            /// </summary>
            public void GetAnlgEdgeStartTrigDigFltrMinPulseWidth(out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(12002, "");
            }

            /// <summary>
            /// Stores the pulse width and then registers ID 12002; zero or negative widths are
            /// passed through because this method makes no check.
            /// </summary>
            public void SetAnlgEdgeStartTrigDigFltrMinPulseWidth(double value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute<double>(12002, value, true);
                AddAnlgEdgeStartTrigDigFltrMinPulseWidthRequest();
            }
            /// <summary>
            /// Clears ID 12002 from the builder.
            /// </summary>
            public void ResetAnlgEdgeStartTrigDigFltrMinPulseWidth()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(12002);
            }            
            /// <summary>
            /// Registers ID 12003, the filter timebase source string.
            /// </summary>
            public void AddAnlgEdgeStartTrigDigFltrTimebaseSrcRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(12003, "");
            }

            /// <summary>
            /// Reads the timebase source as a string; an empty or null value reaches the caller
            /// unchanged.
            /// </summary>
            public void GetAnlgEdgeStartTrigDigFltrTimebaseSrc(out string data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<string>(12003, "");
            }

            /// <summary>
            /// Stores the source string, then registers its query in the same call.
            /// </summary>
            public void SetAnlgEdgeStartTrigDigFltrTimebaseSrc(string value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute<string>(12003, value, true);
                AddAnlgEdgeStartTrigDigFltrTimebaseSrcRequest();
            }
            /// <summary>
            /// Removes ID 12003 from the configuration only.
            /// </summary>
            public void ResetAnlgEdgeStartTrigDigFltrTimebaseSrc()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(12003);
            }            
            /// <summary>
            /// Registers ID 12004 for the filter timebase rate.
            /// </summary>
            public void AddAnlgEdgeStartTrigDigFltrTimebaseRateRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(12004, "");
            }

            /// <summary>
            /// Reads the timebase rate as a double.
            /// </summary>
            public void GetAnlgEdgeStartTrigDigFltrTimebaseRate(out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(12004, "");
            }

            /// <summary>
            /// Stores the rate and registers ID 12004; the rate is not checked against the source
            /// set through 12003.
            /// </summary>
            public void SetAnlgEdgeStartTrigDigFltrTimebaseRate(double value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute<double>(12004, value, true);
                AddAnlgEdgeStartTrigDigFltrTimebaseRateRequest();
            }
            /// <summary>
            /// Clears the rate from the builder.
            /// </summary>
            public void ResetAnlgEdgeStartTrigDigFltrTimebaseRate()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(12004);
            }            
            /// <summary>
            /// Registers ID 12005, the last ID of the analog-edge filter run.
            /// </summary>
            public void AddAnlgEdgeStartTrigDigSyncEnableRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(12005, "");
            }

            /// <summary>
            /// Reads the sync enable flag as an int.
            /// </summary>
            public void GetAnlgEdgeStartTrigDigSyncEnable(out int data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<int>(12005, "");
            }

            /// <summary>
            /// Stores any int as the sync flag and registers the query afterwards.
            /// </summary>
            public void SetAnlgEdgeStartTrigDigSyncEnable(int value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute<int>(12005, value, true);
                AddAnlgEdgeStartTrigDigSyncEnableRequest();
            }
            /// <summary>
            /// Removes ID 12005 from the builder; the query remains.
            /// </summary>
            public void ResetAnlgEdgeStartTrigDigSyncEnable()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(12005);
            }            
            /// <summary>
            /// Registers ID 12577, the first of the multi-edge IDs 12577 to 12581.
            /// </summary>
            public void AddAnlgMultiEdgeStartTrigSrcsRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(12577, "");
            }

            /// <summary>
            /// The multi-edge sources come back as one string, while slopes, levels, hystereses and
            /// couplings below use arrays.
            /// </summary>
            public void GetAnlgMultiEdgeStartTrigSrcs(out string data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<string>(12577, "");
            }

            /// <summary>
            /// Stores the sources string and registers its query; the string is not split or parsed
            /// here.
            /// </summary>
            public void SetAnlgMultiEdgeStartTrigSrcs(string value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute<string>(12577, value, true);
                AddAnlgMultiEdgeStartTrigSrcsRequest();
            }
            /// <summary>
            /// Clears ID 12577 from the configuration.
            /// </summary>
            public void ResetAnlgMultiEdgeStartTrigSrcs()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(12577);
            }            
            /// <summary>
            /// Registers ID 12578 for the array of multi-edge slopes.
            /// </summary>
            public void AddAnlgMultiEdgeStartTrigSlopesRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(12578, "");
            }

            /// <summary>
            /// Reads a Slope1[]; the array length is whatever the query manager returns, with no
            /// check against the number of sources.
            /// </summary>
            public void GetAnlgMultiEdgeStartTrigSlopes(out NationalInstruments.DAQmx.Api.Internal.Slope1[] data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<NationalInstruments.DAQmx.Api.Internal.Slope1[]>(12578, "");
            }

            /// <summary>
            /// The array reference goes to the builder as is, and a null or empty array is not
            /// rejected here; the query is registered afterwards.
            /// </summary>
            public void SetAnlgMultiEdgeStartTrigSlopes(NationalInstruments.DAQmx.Api.Internal.Slope1[] value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute<NationalInstruments.DAQmx.Api.Internal.Slope1[]>(12578, value, true);
                AddAnlgMultiEdgeStartTrigSlopesRequest();
            }
            /// <summary>
            /// Removes the slopes array from the builder.
            /// </summary>
            public void ResetAnlgMultiEdgeStartTrigSlopes()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(12578);
            }            
            /// <summary>
            /// Registers ID 12579 for the array of multi-edge levels.
            /// </summary>
            public void AddAnlgMultiEdgeStartTrigLvlsRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(12579, "");
            }

            /// <summary>
            /// Reads the levels as double[].
            /// </summary>
            public void GetAnlgMultiEdgeStartTrigLvls(out double[] data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double[]>(12579, "");
            }

            /// <summary>
            /// Stores the levels array and registers the query; the arrays for slopes, levels,
            /// hystereses and couplings are set independently, so nothing here keeps their lengths
            /// equal.
            /// </summary>
            public void SetAnlgMultiEdgeStartTrigLvls(double[] value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute<double[]>(12579, value, true);
                AddAnlgMultiEdgeStartTrigLvlsRequest();
            }
            /// <summary>
            /// Clears ID 12579.
            /// </summary>
            public void ResetAnlgMultiEdgeStartTrigLvls()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(12579);
            }            
            /// <summary>
            /// Registers ID 12580 for the array of multi-edge hystereses.
            /// </summary>
            public void AddAnlgMultiEdgeStartTrigHystsRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(12580, "");
            }

            /// <summary>
            /// Reads the hystereses as double[].
            /// </summary>
            public void GetAnlgMultiEdgeStartTrigHysts(out double[] data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double[]>(12580, "");
            }

            /// <summary>
            /// Stores the hystereses array, then registers its query.
            /// </summary>
            public void SetAnlgMultiEdgeStartTrigHysts(double[] value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute<double[]>(12580, value, true);
                AddAnlgMultiEdgeStartTrigHystsRequest();
            }
            /// <summary>
            /// Removes ID 12580 from the builder.
            /// </summary>
            public void ResetAnlgMultiEdgeStartTrigHysts()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(12580);
            }            
            /// <summary>
            /// Registers ID 12581 for the array of multi-edge couplings.
            /// </summary>
            public void AddAnlgMultiEdgeStartTrigCouplingsRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(12581, "");
            }

            /// <summary>
            /// Reads a Coupling2[], the array form of the type used by the single analog-edge
            /// coupling.
            /// </summary>
            public void GetAnlgMultiEdgeStartTrigCouplings(out NationalInstruments.DAQmx.Api.Internal.Coupling2[] data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<NationalInstruments.DAQmx.Api.Internal.Coupling2[]>(12581, "");
            }

            /// <summary>
            /// Stores the couplings array and registers the query in the same call.
            /// </summary>
            public void SetAnlgMultiEdgeStartTrigCouplings(NationalInstruments.DAQmx.Api.Internal.Coupling2[] value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute<NationalInstruments.DAQmx.Api.Internal.Coupling2[]>(12581, value, true);
                AddAnlgMultiEdgeStartTrigCouplingsRequest();
            }
            /// <summary>
            /// Clears ID 12581 from the configuration.
            /// </summary>
            public void ResetAnlgMultiEdgeStartTrigCouplings()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(12581);
            }            
            /// <summary>
            /// Registers ID 5120, the analog-window source; the window group uses IDs 5120 to 5123,
            /// 8756 and 12031 to 12035.
            /// </summary>
            public void AddAnlgWinStartTrigSrcRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(5120, "");
            }

            /// <summary>
            /// Reads the window source string.
            /// </summary>
            public void GetAnlgWinStartTrigSrc(out string data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<string>(5120, "");
            }

            /// <summary>
            /// Stores the window source and registers its query.
            /// </summary>
            public void SetAnlgWinStartTrigSrc(string value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute<string>(5120, value, true);
                AddAnlgWinStartTrigSrcRequest();
            }
            /// <summary>
            /// Removes ID 5120 from the builder only.
            /// </summary>
            public void ResetAnlgWinStartTrigSrc()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(5120);
            }            
            /// <summary>
            /// Registers ID 5121 for the window condition.
            /// </summary>
            public void AddAnlgWinStartTrigWhenRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(5121, "");
            }

            /// <summary>
            /// Reads the condition as WindowTriggerCondition1; the type argument must match the
            /// setter's.
            /// </summary>
            public void GetAnlgWinStartTrigWhen(out NationalInstruments.DAQmx.Api.Internal.WindowTriggerCondition1 data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<NationalInstruments.DAQmx.Api.Internal.WindowTriggerCondition1>(5121, "");
            }

            /// <summary>
            /// Stores the condition and then registers ID 5121.
            /// </summary>
            public void SetAnlgWinStartTrigWhen(NationalInstruments.DAQmx.Api.Internal.WindowTriggerCondition1 value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute<NationalInstruments.DAQmx.Api.Internal.WindowTriggerCondition1>(5121, value, true);
                AddAnlgWinStartTrigWhenRequest();
            }
            /// <summary>
            /// Clears the window condition from the configuration.
            /// </summary>
            public void ResetAnlgWinStartTrigWhen()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(5121);
            }            
            /// <summary>
            /// Registers ID 5123 for the window top. Top uses 5123 and bottom uses 5122, so the IDs
            /// do not follow the method order.
            /// </summary>
            public void AddAnlgWinStartTrigTopRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(5123, "");
            }

            /// <summary>
            /// Reads the window top as a double.
            /// </summary>
            public void GetAnlgWinStartTrigTop(out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(5123, "");
            }

            /// <summary>
            /// Stores the top value and registers its query; there is no check that top is above
            /// the bottom set through 5122.
            /// </summary>
            public void SetAnlgWinStartTrigTop(double value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute<double>(5123, value, true);
                AddAnlgWinStartTrigTopRequest();
            }
            /// <summary>
            /// Removes ID 5123.
            /// </summary>
            public void ResetAnlgWinStartTrigTop()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(5123);
            }            
            /// <summary>
            /// Registers ID 5122 for the window bottom.
            /// </summary>
            public void AddAnlgWinStartTrigBtmRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(5122, "");
            }

            /// <summary>
            /// Reads the window bottom as a double.
            /// </summary>
            public void GetAnlgWinStartTrigBtm(out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(5122, "");
            }

            /// <summary>
            /// Stores the bottom value and registers its query, independently of the top.
            /// </summary>
            public void SetAnlgWinStartTrigBtm(double value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute<double>(5122, value, true);
                AddAnlgWinStartTrigBtmRequest();
            }
            /// <summary>
            /// Clears ID 5122 from the builder.
            /// </summary>
            public void ResetAnlgWinStartTrigBtm()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(5122);
            }            
            /// <summary>
            /// Registers ID 8756 for the window coupling.
            /// </summary>
            public void AddAnlgWinStartTrigCouplingRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(8756, "");
            }

            /// <summary>
            /// Reads the window coupling as Coupling2.
            /// </summary>
            public void GetAnlgWinStartTrigCoupling(out NationalInstruments.DAQmx.Api.Internal.Coupling2 data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<NationalInstruments.DAQmx.Api.Internal.Coupling2>(8756, "");
            }

            /// <summary>
            /// Stores the coupling and registers ID 8756.
            /// </summary>
            public void SetAnlgWinStartTrigCoupling(NationalInstruments.DAQmx.Api.Internal.Coupling2 value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute<NationalInstruments.DAQmx.Api.Internal.Coupling2>(8756, value, true);
                AddAnlgWinStartTrigCouplingRequest();
            }
            /// <summary>
            /// Removes the window coupling from the configuration.
            /// </summary>
            public void ResetAnlgWinStartTrigCoupling()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(8756);
            }            
            /// <summary>
            /// Registers ID 12031, the first of the window filter IDs 12031 to 12035, which mirror
            /// the analog-edge run 12001 to 12005.
            /// </summary>
            public void AddAnlgWinStartTrigDigFltrEnableRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(12031, "");
            }

            /// <summary>
            /// Reads the window filter enable as an int.
            /// </summary>
            public void GetAnlgWinStartTrigDigFltrEnable(out int data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<int>(12031, "");
            }

            /// <summary>
            /// Stores any int as the enable flag and registers the query.
            /// </summary>
            public void SetAnlgWinStartTrigDigFltrEnable(int value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute<int>(12031, value, true);
                AddAnlgWinStartTrigDigFltrEnableRequest();
            }
            /// <summary>
            /// Clears ID 12031.
            /// </summary>
            public void ResetAnlgWinStartTrigDigFltrEnable()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(12031);
            }            
            /// <summary>
            /// Registers ID 12032 for the window filter minimum pulse width.
            /// </summary>
            public void AddAnlgWinStartTrigDigFltrMinPulseWidthRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(12032, "");
            }

            /// <summary>
            /// Reads the pulse width as a double.
            /// </summary>
            public void GetAnlgWinStartTrigDigFltrMinPulseWidth(out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(12032, "");
            }

            /// <summary>
            /// Stores the pulse width unchecked and registers its query.
            /// </summary>
            public void SetAnlgWinStartTrigDigFltrMinPulseWidth(double value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute<double>(12032, value, true);
                AddAnlgWinStartTrigDigFltrMinPulseWidthRequest();
            }
            /// <summary>
            /// Removes ID 12032 from the builder.
            /// </summary>
            public void ResetAnlgWinStartTrigDigFltrMinPulseWidth()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(12032);
            }            
            /// <summary>
            /// Registers ID 12033 for the window filter timebase source.
            /// </summary>
            public void AddAnlgWinStartTrigDigFltrTimebaseSrcRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(12033, "");
            }

            /// <summary>
            /// Reads the timebase source string.
            /// </summary>
            public void GetAnlgWinStartTrigDigFltrTimebaseSrc(out string data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<string>(12033, "");
            }

            /// <summary>
            /// Stores the source string and registers the query.
            /// </summary>
            public void SetAnlgWinStartTrigDigFltrTimebaseSrc(string value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute<string>(12033, value, true);
                AddAnlgWinStartTrigDigFltrTimebaseSrcRequest();
            }
            /// <summary>
            /// Clears ID 12033.
            /// </summary>
            public void ResetAnlgWinStartTrigDigFltrTimebaseSrc()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(12033);
            }            
            /// <summary>
            /// Registers ID 12034 for the window filter timebase rate.
            /// </summary>
            public void AddAnlgWinStartTrigDigFltrTimebaseRateRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(12034, "");
            }

            /// <summary>
            /// Reads the rate as a double.
            /// </summary>
            public void GetAnlgWinStartTrigDigFltrTimebaseRate(out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(12034, "");
            }

            /// <summary>
            /// Stores the rate and registers ID 12034.
            /// </summary>
            public void SetAnlgWinStartTrigDigFltrTimebaseRate(double value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute<double>(12034, value, true);
                AddAnlgWinStartTrigDigFltrTimebaseRateRequest();
            }
            /// <summary>
            /// Removes the rate from the configuration.
            /// </summary>
            public void ResetAnlgWinStartTrigDigFltrTimebaseRate()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(12034);
            }            
            /// <summary>
            /// Registers ID 12035 for the window sync enable.
            /// </summary>
            public void AddAnlgWinStartTrigDigSyncEnableRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(12035, "");
            }

            /// <summary>
            /// Reads the sync flag as an int.
            /// </summary>
            public void GetAnlgWinStartTrigDigSyncEnable(out int data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<int>(12035, "");
            }

            /// <summary>
            /// Stores the sync flag and registers its query.
            /// </summary>
            public void SetAnlgWinStartTrigDigSyncEnable(int value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute<int>(12035, value, true);
                AddAnlgWinStartTrigDigSyncEnableRequest();
            }
            /// <summary>
            /// Clears ID 12035.
            /// </summary>
            public void ResetAnlgWinStartTrigDigSyncEnable()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(12035);
            }            
            /// <summary>
            /// Registers ID 12365, read back as a point in time.
            /// </summary>
            public void AddStartTrigTrigWhenRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(12365, "");
            }

            /// <summary>
            /// Reads the value as System.DateTime; its Kind and time zone are whatever the query
            /// manager produces.
            /// </summary>
            public void GetStartTrigTrigWhen(out System.DateTime data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<System.DateTime>(12365, "");
            }

            /// <summary>
            /// The generic argument is omitted here, so C# infers System.DateTime from the value;
            /// the call still passes true and then registers the query.
            /// </summary>
            public void SetStartTrigTrigWhen(System.DateTime value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(12365, value, true);
                AddStartTrigTrigWhenRequest();
            }
            /// <summary>
            /// Removes ID 12365 from the builder.
            /// </summary>
            public void ResetStartTrigTrigWhen()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(12365);
            }            
            /// <summary>
            /// Registers ID 12342 for the timescale.
            /// </summary>
            public void AddStartTrigTimescaleRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(12342, "");
            }

            /// <summary>
            /// Reads the timescale as Timescale2, the type also used by the timestamp timescale at
            /// 12589.
            /// </summary>
            public void GetStartTrigTimescale(out NationalInstruments.DAQmx.Api.Internal.Timescale2 data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<NationalInstruments.DAQmx.Api.Internal.Timescale2>(12342, "");
            }

            /// <summary>
            /// Stores the timescale and registers its query.
            /// </summary>
            public void SetStartTrigTimescale(NationalInstruments.DAQmx.Api.Internal.Timescale2 value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute<NationalInstruments.DAQmx.Api.Internal.Timescale2>(12342, value, true);
                AddStartTrigTimescaleRequest();
            }
            /// <summary>
            /// Clears ID 12342.
            /// </summary>
            public void ResetStartTrigTimescale()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(12342);
            }            
            /// <summary>
            /// Registers ID 12618 for the timestamp enable flag.
            /// </summary>
            public void AddStartTrigTimestampEnableRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(12618, "");
            }

            /// <summary>
            /// Reads the timestamp enable as an int.
            /// </summary>
            public void GetStartTrigTimestampEnable(out int data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<int>(12618, "");
            }

            /// <summary>
            /// Stores any int as the flag and registers ID 12618.
            /// </summary>
            public void SetStartTrigTimestampEnable(int value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute<int>(12618, value, true);
                AddStartTrigTimestampEnableRequest();
            }
            /// <summary>
            /// Removes the timestamp enable from the configuration.
            /// </summary>
            public void ResetStartTrigTimestampEnable()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(12618);
            }            
            /// <summary>
            /// Registers ID 12589 for the timestamp timescale.
            /// </summary>
            public void AddStartTrigTimestampTimescaleRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(12589, "");
            }

            /// <summary>
            /// Reads the timestamp timescale as Timescale2.
            /// </summary>
            public void GetStartTrigTimestampTimescale(out NationalInstruments.DAQmx.Api.Internal.Timescale2 data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<NationalInstruments.DAQmx.Api.Internal.Timescale2>(12589, "");
            }

            /// <summary>
            /// Stores the timescale and registers its query.
            /// </summary>
            public void SetStartTrigTimestampTimescale(NationalInstruments.DAQmx.Api.Internal.Timescale2 value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute<NationalInstruments.DAQmx.Api.Internal.Timescale2>(12589, value, true);
                AddStartTrigTimestampTimescaleRequest();
            }
            /// <summary>
            /// Clears ID 12589.
            /// </summary>
            public void ResetStartTrigTimestampTimescale()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(12589);
            }            
            /// <summary>
            /// Registers ID 12619 for the timestamp value.
            /// </summary>
            public void AddStartTrigTimestampValRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(12619, "");
            }

            /// <summary>
            /// Reads the timestamp as System.DateTime.
            /// </summary>
            public void GetStartTrigTimestampVal(out System.DateTime data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<System.DateTime>(12619, "");
            }

            /// <summary>
            /// The only setter that both passes false and registers its query afterwards; the type
            /// argument is inferred as System.DateTime.
            /// </summary>
            public void SetStartTrigTimestampVal(System.DateTime value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(12619, value, false);
                AddStartTrigTimestampValRequest();
            }
            /// <summary>
            /// Removes ID 12619 from the builder.
            /// </summary>
            public void ResetStartTrigTimestampVal()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(12619);
            }            
            /// <summary>
            /// Registers ID 6230 for the delay amount.
            /// </summary>
            public void AddStartTrigDelayRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(6230, "");
            }

            /// <summary>
            /// Reads the delay as a plain double; how it is scaled is set separately through ID
            /// 6344.
            /// </summary>
            public void GetStartTrigDelay(out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(6230, "");
            }

            /// <summary>
            /// Stores the delay and registers its query; the units are not set here.
            /// </summary>
            public void SetStartTrigDelay(double value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute<double>(6230, value, true);
                AddStartTrigDelayRequest();
            }
            /// <summary>
            /// Clears ID 6230 without touching the units at 6344.
            /// </summary>
            public void ResetStartTrigDelay()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(6230);
            }            
            /// <summary>
            /// Registers ID 6344 for the delay units.
            /// </summary>
            public void AddStartTrigDelayUnitsRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(6344, "");
            }

            /// <summary>
            /// Reads the units as DigitalWidthUnits1.
            /// </summary>
            public void GetStartTrigDelayUnits(out NationalInstruments.DAQmx.Api.Internal.DigitalWidthUnits1 data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<NationalInstruments.DAQmx.Api.Internal.DigitalWidthUnits1>(6344, "");
            }

            /// <summary>
            /// Stores the units and registers ID 6344, independently of the delay value.
            /// </summary>
            public void SetStartTrigDelayUnits(NationalInstruments.DAQmx.Api.Internal.DigitalWidthUnits1 value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute<NationalInstruments.DAQmx.Api.Internal.DigitalWidthUnits1>(6344, value, true);
                AddStartTrigDelayUnitsRequest();
            }
            /// <summary>
            /// Removes the delay units from the configuration.
            /// </summary>
            public void ResetStartTrigDelayUnits()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(6344);
            }            
            /// <summary>
            /// Registers ID 6415 for the retriggerable flag.
            /// </summary>
            public void AddStartTrigRetriggerableRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(6415, "");
            }

            /// <summary>
            /// Reads the flag as an int.
            /// </summary>
            public void GetStartTrigRetriggerable(out int data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<int>(6415, "");
            }

            /// <summary>
            /// Stores any int and registers its query.
            /// </summary>
            public void SetStartTrigRetriggerable(int value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute<int>(6415, value, true);
                AddStartTrigRetriggerableRequest();
            }
            /// <summary>
            /// Clears ID 6415.
            /// </summary>
            public void ResetStartTrigRetriggerable()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(6415);
            }            
            /// <summary>
            /// Registers ID 12570 for the trigger window.
            /// </summary>
            public void AddStartTrigTrigWinRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(12570, "");
            }

            /// <summary>
            /// Reads the trigger window as a double.
            /// </summary>
            public void GetStartTrigTrigWin(out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(12570, "");
            }

            /// <summary>
            /// Stores the window and registers ID 12570.
            /// </summary>
            public void SetStartTrigTrigWin(double value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute<double>(12570, value, true);
                AddStartTrigTrigWinRequest();
            }
            /// <summary>
            /// Removes ID 12570.
            /// </summary>
            public void ResetStartTrigTrigWin()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(12570);
            }            
            /// <summary>
            /// Registers ID 12571 for the retrigger window.
            /// </summary>
            public void AddStartTrigRetriggerWinRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(12571, "");
            }

            /// <summary>
            /// Reads the retrigger window as a double.
            /// </summary>
            public void GetStartTrigRetriggerWin(out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(12571, "");
            }

            /// <summary>
            /// Stores the retrigger window and registers its query.
            /// </summary>
            public void SetStartTrigRetriggerWin(double value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute<double>(12571, value, true);
                AddStartTrigRetriggerWinRequest();
            }
            /// <summary>
            /// Clears ID 12571.
            /// </summary>
            public void ResetStartTrigRetriggerWin()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(12571);
            }            
            /// <summary>
            /// Registers ID 12572 for the maximum number of triggers to detect.
            /// </summary>
            public void AddStartTrigMaxNumTrigsToDetectRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(12572, "");
            }

            /// <summary>
            /// Reads the count as uint, so negative values cannot come back through this method.
            /// </summary>
            public void GetStartTrigMaxNumTrigsToDetect(out uint data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<uint>(12572, "");
            }

            /// <summary>
            /// A uint parameter rules out negative counts at compile time, and zero is passed
            /// through unchanged; the query is registered afterwards.
            /// </summary>
            public void SetStartTrigMaxNumTrigsToDetect(uint value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute<uint>(12572, value, true);
                AddStartTrigMaxNumTrigsToDetectRequest();
            }
            /// <summary>
            /// Removes ID 12572 from the builder.
            /// </summary>
            public void ResetStartTrigMaxNumTrigsToDetect()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(12572);
            }            
            /// <summary>
            /// Registers ID 5145; the reference trigger methods from here to the end use IDs 5145,
            /// 5189, 6518 and 6519.
            /// </summary>
            public void AddRefTrigTypeRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(5145, "");
            }

            /// <summary>
            /// Reads the reference trigger type as TriggerType8.
            /// </summary>
            public void GetRefTrigType(out NationalInstruments.DAQmx.Api.Internal.TriggerType8 data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<NationalInstruments.DAQmx.Api.Internal.TriggerType8>(5145, "");
            }

            /// <summary>
            /// Stores the type and registers ID 5145.
            /// </summary>
            public void SetRefTrigType(NationalInstruments.DAQmx.Api.Internal.TriggerType8 value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute<NationalInstruments.DAQmx.Api.Internal.TriggerType8>(5145, value, true);
                AddRefTrigTypeRequest();
            }
            /// <summary>
            /// Clears the reference trigger type.
            /// </summary>
            public void ResetRefTrigType()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(5145);
            }            
            /// <summary>
            /// Registers ID 5189 for the pretrigger sample count.
            /// </summary>
            public void AddRefTrigPretrigSamplesRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(5189, "");
            }

            /// <summary>
            /// Reads the pretrigger samples as uint.
            /// </summary>
            public void GetRefTrigPretrigSamples(out uint data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<uint>(5189, "");
            }

            /// <summary>
            /// Stores the unsigned sample count and registers its query; there is no check against
            /// any other sample setting.
            /// </summary>
            public void SetRefTrigPretrigSamples(uint value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute<uint>(5189, value, true);
                AddRefTrigPretrigSamplesRequest();
            }
            /// <summary>
            /// Removes ID 5189.
            /// </summary>
            public void ResetRefTrigPretrigSamples()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(5189);
            }            
            /// <summary>
            /// Registers ID 6518; the matching setter does not call this method.
            /// </summary>
            public void AddRefTrigModifierRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(6518, "");
            }

            /// <summary>
            /// Modifier is written without a namespace, unlike the other enum-like types here, so
            /// it resolves through this file's using directives and enclosing namespaces.
            /// </summary>
            public void GetRefTrigModifier(out Modifier data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<Modifier>(6518, "");
            }

            /// <summary>
            /// Stores the Modifier with true but, like the final setter, does not register a query
            /// afterwards.
            /// </summary>
            public void SetRefTrigModifier(Modifier value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute<Modifier>(6518, value, true);
            }
            /// <summary>
            /// Clears ID 6518 from the configuration.
            /// </summary>
            public void ResetRefTrigModifier()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(6518);
            }            
            /// <summary>
            /// Registers ID 6519 for the TDC enable flag.
            /// </summary>
            public void AddRefTrigTDCEnableRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(6519, "");
            }

            /// <summary>
            /// Reads the flag as an int.
            /// </summary>
            public void GetRefTrigTDCEnable(out int data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<int>(6519, "");
            }

            /// <summary>
            /// Stores any int as the flag without registering a query, matching SetRefTrigModifier
            /// above.
            /// </summary>
            public void SetRefTrigTDCEnable(int value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute<int>(6519, value, true);
            }
            /// <summary>
            /// Removes ID 6519 from the builder; any query registered earlier stays in place.
            /// </summary>
            public void ResetRefTrigTDCEnable()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(6519);
            }            
        }
    }
}

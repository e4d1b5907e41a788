/*
 * Maps each start-trigger setting of a task to a fixed integer attribute id and forwards it to two
 * collaborators given at construction. A JSON task configuration builder stages values to write,
 * and a JSON task query manager registers ids to query and returns typed values. Each setting has
 * four methods sharing one id: Add...Request registers the id for querying, and Get reads the
 * typed value. Set stages the value and, in most cases, registers the query as well. Reset removes
 * only the staged value. All methods go through the same two references, so calls for different
 * settings accumulate in the same two objects.
 */
using System;
using NationalInstruments;
using NationalInstruments.DAQmx.Api;
using NationalInstruments.DAQmx.Api.Internal;
using Newtonsoft.Json;


namespace NationalInstruments.Lumberjack.DAQmx.Internal
{

    internal partial class LumberjackAttributes
    {

        public partial class TriggerAttributes
        {
            /// <summary>
            /// Every Set and Reset in this class goes through this builder. It is assigned only in
            /// the constructor.
            /// </summary>
            JsonTaskConfigurationBuilder jsonTaskConfigurationBuilder;

            /// <summary>
            /// The target of every Add...Request and Get call in this class. It is assigned only in
            /// the constructor.
            /// </summary>
            JsonTaskQueryManager jsonTaskQueryManager;
            /// <summary>
            /// Stores both collaborators without null checks. A null argument surfaces only later,
            /// when the first method that uses it is called.
            /// </summary>
            internal TriggerAttributes(JsonTaskConfigurationBuilder jsonTaskConfigurationBuilder, JsonTaskQueryManager jsonTaskQueryManager)
            {
                this.jsonTaskConfigurationBuilder = jsonTaskConfigurationBuilder;
                this.jsonTaskQueryManager = jsonTaskQueryManager;
            }

            /// <summary>
            /// Registers id 5011, parsed from the literal on each call. The getter, setter and
            /// reset of StartTrigType repeat the same literal and must stay in step with it.
            /// </summary>
            public void AddStartTrigTypeRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(Int32.Parse("5011", System.Globalization.NumberStyles.Integer), "");
            }

            public void GetStartTrigType(out TriggerType10 data)
            {
                // Converting to TriggerType10 is done by GetAttributeValue; nothing here checks
                // that the result is a defined member.
                data = jsonTaskQueryManager.GetAttributeValue<TriggerType10>(Int32.Parse("5011", System.Globalization.NumberStyles.Integer), "");
            }

            public void SetStartTrigType(TriggerType10 value)
            {
                // Stages the value under 5011 with the true flag, then registers the same id with
                // the query manager.
                jsonTaskConfigurationBuilder.AddTaskAttribute<TriggerType10>(Int32.Parse("5011", System.Globalization.NumberStyles.Integer), value, true);
                // Follows the builder call, so an exception from AddTaskAttribute leaves no query
                // request registered.
                AddStartTrigTypeRequest();
                return;
            }

            public void ResetStartTrigType()
            {
                // Removes the staged value only. A query request already registered for 5011
                // remains with the query manager.
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(Int32.Parse("5011", System.Globalization.NumberStyles.Integer));
            }

            public void AddStartTrigPositionRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(Int32.Parse("8643", System.Globalization.NumberStyles.Integer), "");
            }

            public void GetStartTrigPosition(out DataPosition data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<DataPosition>(Int32.Parse("8643", System.Globalization.NumberStyles.Integer), "");
            }

            /// <summary>
            /// Stages a DataPosition under 8643 but registers no query request.
            /// AddStartTrigPositionRequest is the only method here that registers this id.
            /// </summary>
            public void SetStartTrigPosition(DataPosition value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute<DataPosition>(Int32.Parse("8643", System.Globalization.NumberStyles.Integer), value, true);
            }

            public void ResetStartTrigPosition()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(Int32.Parse("8643", System.Globalization.NumberStyles.Integer));
            }

            public void AddStartTrigTermRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(Int32.Parse("12062", System.Globalization.NumberStyles.Integer), "");
            }

            public void GetStartTrigTerm(out string data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<string>(Int32.Parse("12062", System.Globalization.NumberStyles.Integer), "");
            }

            /// <summary>
            /// Passes false, one of two setters in this class that do, along with
            /// SetDigEdgeStartTrigImpedance. Unlike that one, it still registers its query.
            /// </summary>
            public void SetStartTrigTerm(string value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute<string>(Int32.Parse("12062", System.Globalization.NumberStyles.Integer), value, false);
                AddStartTrigTermRequest();
                return;
            }

            public void ResetStartTrigTerm()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(Int32.Parse("12062", System.Globalization.NumberStyles.Integer));
            }

            public void AddDigEdgeStartTrigSrcRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(Int32.Parse("5127", System.Globalization.NumberStyles.Integer), "");
            }

            /// <summary>
            /// Reads id 5127 as a string, with no trimming or substitution done here.
            /// </summary>
            public void GetDigEdgeStartTrigSrc(out string data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<string>(Int32.Parse("5127", System.Globalization.NumberStyles.Integer), "");
            }

            public void SetDigEdgeStartTrigSrc(string value)
            {
                // The string goes to the builder without a null or empty check, and the query for
                // 5127 is registered after it.
                jsonTaskConfigurationBuilder.AddTaskAttribute<string>(Int32.Parse("5127", System.Globalization.NumberStyles.Integer), value, true);
                AddDigEdgeStartTrigSrcRequest();
                return;
            }

            public void ResetDigEdgeStartTrigSrc()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(Int32.Parse("5127", System.Globalization.NumberStyles.Integer));
            }

            public void AddDigEdgeStartTrigEdgeRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(Int32.Parse("5124", System.Globalization.NumberStyles.Integer), "");
            }

            public void GetDigEdgeStartTrigEdge(out Edge1 data)
            {
                // Reads id 5124 as Edge1.
                data = jsonTaskQueryManager.GetAttributeValue<Edge1>(Int32.Parse("5124", System.Globalization.NumberStyles.Integer), "");
            }

            public void SetDigEdgeStartTrigEdge(Edge1 value)
            {
                // Stages the Edge1 value under 5124, then registers its query.
                jsonTaskConfigurationBuilder.AddTaskAttribute<Edge1>(Int32.Parse("5124", System.Globalization.NumberStyles.Integer), value, true);
                AddDigEdgeStartTrigEdgeRequest();
                return;
            }

            public void ResetDigEdgeStartTrigEdge()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(Int32.Parse("5124", System.Globalization.NumberStyles.Integer));
            }

            public void AddDigEdgeStartTrigImpedanceRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(Int32.Parse("8827", System.Globalization.NumberStyles.Integer), "");
            }

            public void GetDigEdgeStartTrigImpedance(out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(Int32.Parse("8827", System.Globalization.NumberStyles.Integer), "");
            }

            /// <summary>
            /// Differs from most setters twice: it passes false and registers no query request.
            /// Only AddDigEdgeStartTrigImpedanceRequest registers 8827.
            /// </summary>
            public void SetDigEdgeStartTrigImpedance(double value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute<double>(Int32.Parse("8827", System.Globalization.NumberStyles.Integer), value, false);
            }

            public void ResetDigEdgeStartTrigImpedance()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(Int32.Parse("8827", System.Globalization.NumberStyles.Integer));
            }

            public void AddDigEdgeStartTrigTermCfgRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(Int32.Parse("8924", System.Globalization.NumberStyles.Integer), "");
            }

            public void GetDigEdgeStartTrigTermCfg(out InputTermCfg data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<InputTermCfg>(Int32.Parse("8924", System.Globalization.NumberStyles.Integer), "");
            }

            /// <summary>
            /// Passes true but, like the impedance setter, registers no query request for 8924.
            /// </summary>
            public void SetDigEdgeStartTrigTermCfg(InputTermCfg value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute<InputTermCfg>(Int32.Parse("8924", System.Globalization.NumberStyles.Integer), value, true);
            }

            public void ResetDigEdgeStartTrigTermCfg()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(Int32.Parse("8924", System.Globalization.NumberStyles.Integer));
            }

            /// <summary>
            /// Registers id 8739. The DigEdgeStartTrig filter and sync settings below use the
            /// consecutive ids 8739 to 8743.
            /// </summary>
            public void AddDigEdgeStartTrigDigFltrEnableRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(Int32.Parse("8739", System.Globalization.NumberStyles.Integer), "");
            }

            public void GetDigEdgeStartTrigDigFltrEnable(out int data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<int>(Int32.Parse("8739", System.Globalization.NumberStyles.Integer), "");
            }

            /// <summary>
            /// The value is an int, not a bool, and any integer is staged as is before the query is
            /// registered.
            /// </summary>
            public void SetDigEdgeStartTrigDigFltrEnable(int value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute<int>(Int32.Parse("8739", System.Globalization.NumberStyles.Integer), value, true);
                AddDigEdgeStartTrigDigFltrEnableRequest();
                return;
            }

            public void ResetDigEdgeStartTrigDigFltrEnable()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(Int32.Parse("8739", System.Globalization.NumberStyles.Integer));
            }

            public void AddDigEdgeStartTrigDigFltrMinPulseWidthRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(Int32.Parse("8740", System.Globalization.NumberStyles.Integer), "");
            }

            public void GetDigEdgeStartTrigDigFltrMinPulseWidth(out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(Int32.Parse("8740", System.Globalization.NumberStyles.Integer), "");
            }

            public void SetDigEdgeStartTrigDigFltrMinPulseWidth(double value)
            {
                // Worked trace: a call with 0.5 parses "8740" to 8740, stages 8740 with 0.5 and
                // true, then registers 8740 for querying.
                jsonTaskConfigurationBuilder.AddTaskAttribute<double>(Int32.Parse("8740", System.Globalization.NumberStyles.Integer), value, true);
                AddDigEdgeStartTrigDigFltrMinPulseWidthRequest();
                return;
            }

            public void ResetDigEdgeStartTrigDigFltrMinPulseWidth()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(Int32.Parse("8740", System.Globalization.NumberStyles.Integer));
            }

            public void AddDigEdgeStartTrigDigFltrTimebaseSrcRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(Int32.Parse("8741", System.Globalization.NumberStyles.Integer), "");
            }

            public void GetDigEdgeStartTrigDigFltrTimebaseSrc(out string data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<string>(Int32.Parse("8741", System.Globalization.NumberStyles.Integer), "");
            }

            public void SetDigEdgeStartTrigDigFltrTimebaseSrc(string value)
            {
                // Stages the string under 8741 unchecked, then registers its query.
                jsonTaskConfigurationBuilder.AddTaskAttribute<string>(Int32.Parse("8741", System.Globalization.NumberStyles.Integer), value, true);
                AddDigEdgeStartTrigDigFltrTimebaseSrcRequest();
                return;
            }

            public void ResetDigEdgeStartTrigDigFltrTimebaseSrc()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(Int32.Parse("8741", System.Globalization.NumberStyles.Integer));
            }

            public void AddDigEdgeStartTrigDigFltrTimebaseRateRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(Int32.Parse("8742", System.Globalization.NumberStyles.Integer), "");
            }

            public void GetDigEdgeStartTrigDigFltrTimebaseRate(out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(Int32.Parse("8742", System.Globalization.NumberStyles.Integer), "");
            }

            public void SetDigEdgeStartTrigDigFltrTimebaseRate(double value)
            {
                // Stages the double under 8742 with no range check, then registers its query.
                jsonTaskConfigurationBuilder.AddTaskAttribute<double>(Int32.Parse("8742", System.Globalization.NumberStyles.Integer), value, true);
                AddDigEdgeStartTrigDigFltrTimebaseRateRequest();
                return;
            }

            public void ResetDigEdgeStartTrigDigFltrTimebaseRate()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(Int32.Parse("8742", System.Globalization.NumberStyles.Integer));
            }

            public void AddDigEdgeStartTrigDigSyncEnableRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(Int32.Parse("8743", System.Globalization.NumberStyles.Integer), "");
            }

            public void GetDigEdgeStartTrigDigSyncEnable(out int data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<int>(Int32.Parse("8743", System.Globalization.NumberStyles.Integer), "");
            }

            public void SetDigEdgeStartTrigDigSyncEnable(int value)
            {
                // Stages the int under 8743, the last of the consecutive filter and sync ids, then
                // registers its query.
                jsonTaskConfigurationBuilder.AddTaskAttribute<int>(Int32.Parse("8743", System.Globalization.NumberStyles.Integer), value, true);
                AddDigEdgeStartTrigDigSyncEnableRequest();
                return;
            }

            public void ResetDigEdgeStartTrigDigSyncEnable()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(Int32.Parse("8743", System.Globalization.NumberStyles.Integer));
            }

            public void AddDigPatternStartTrigSrcRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(Int32.Parse("5136", System.Globalization.NumberStyles.Integer), "");
            }

            public void GetDigPatternStartTrigSrc(out string data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<string>(Int32.Parse("5136", System.Globalization.NumberStyles.Integer), "");
            }

            public void SetDigPatternStartTrigSrc(string value)
            {
                // Stages the string under 5136, then registers the query. The pattern-condition
                // setting uses the nearby 5137.
                jsonTaskConfigurationBuilder.AddTaskAttribute<string>(Int32.Parse("5136", System.Globalization.NumberStyles.Integer), value, true);
                AddDigPatternStartTrigSrcRequest();
                return;
            }

            public void ResetDigPatternStartTrigSrc()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(Int32.Parse("5136", System.Globalization.NumberStyles.Integer));
            }

            public void AddDigPatternStartTrigPatternRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(Int32.Parse("8582", System.Globalization.NumberStyles.Integer), "");
            }

            public void GetDigPatternStartTrigPattern(out string data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<string>(Int32.Parse("8582", System.Globalization.NumberStyles.Integer), "");
            }

            public void SetDigPatternStartTrigPattern(string value)
            {
                // The pattern string is staged exactly as given. Its format is not parsed or
                // checked here.
                jsonTaskConfigurationBuilder.AddTaskAttribute<string>(Int32.Parse("8582", System.Globalization.NumberStyles.Integer), value, true);
                AddDigPatternStartTrigPatternRequest();
                return;
            }

            public void ResetDigPatternStartTrigPattern()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(Int32.Parse("8582", System.Globalization.NumberStyles.Integer));
            }

            public void AddDigPatternStartTrigWhenRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(Int32.Parse("5137", System.Globalization.NumberStyles.Integer), "");
            }

            public void GetDigPatternStartTrigWhen(out DigitalPatternCondition1 data)
            {
                // Converting to DigitalPatternCondition1 for id 5137 is left to GetAttributeValue.
                data = jsonTaskQueryManager.GetAttributeValue<DigitalPatternCondition1>(Int32.Parse("5137", System.Globalization.NumberStyles.Integer), "");
            }

            public void SetDigPatternStartTrigWhen(DigitalPatternCondition1 value)
            {
                // Stages the condition under 5137 with the true flag, then registers its query.
                jsonTaskConfigurationBuilder.AddTaskAttribute<DigitalPatternCondition1>(Int32.Parse("5137", System.Globalization.NumberStyles.Integer), value, true);
                AddDigPatternStartTrigWhenRequest();
                return;
            }

            public void ResetDigPatternStartTrigWhen()
            {
                // Removes only the staged value for 5137. Resetting one pattern setting leaves the
                // source and pattern values staged.
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(Int32.Parse("5137", System.Globalization.NumberStyles.Integer));
            }
        }
    }
}

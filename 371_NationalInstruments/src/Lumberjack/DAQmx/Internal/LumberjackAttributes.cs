/*
 * Provides typed accessors for numbered task attributes, split into eight category objects that
 * all write into one shared JsonTaskConfigurationBuilder and read back through one shared
 * JsonTaskQueryManager. Each attribute has a family of four methods keyed by one fixed hexadecimal
 * number. The Add...Request method queues that key on the query manager, and Get reads the value
 * for it as the stated type. Set stores the value on the builder and in most cases also queues the
 * key, while Reset removes the stored value from the builder. Every query call passes an empty
 * string as its second argument.
 */
namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal partial class LumberjackAttributes
    {
        /// <summary>
        /// The eight group properties are assigned only in the constructor and have private
        /// setters, so callers can't replace a group with one bound to a different builder or query
        /// manager.
        /// </summary>
        public TimingAttributes Timing { get; private set; }
        public TriggerAttributes Trigger { get; private set; }
        public ChannelAttributes Channel { get; private set; }
        public TaskAttributes Task { get; private set; }
        public ReadAttributes Read { get; private set; }
        public WriteAttributes Write { get; private set; }
        public BufferAttributes Buffer { get; private set; }
        public ScaleAttributes Scale { get; private set; }

        /// <summary>
        /// Hands the same builder and query manager references to every group. A value stored
        /// through one group and a query queued through another therefore end up in the same
        /// configuration and the same query set. The arguments are not checked for null here.
        /// </summary>
        public LumberjackAttributes(JsonTaskConfigurationBuilder jsonTaskConfigurationBuilder, JsonTaskQueryManager jsonTaskQueryManager)
        {
            Timing = new TimingAttributes(jsonTaskConfigurationBuilder, jsonTaskQueryManager);
            Trigger = new TriggerAttributes(jsonTaskConfigurationBuilder, jsonTaskQueryManager);
            Channel = new ChannelAttributes(jsonTaskConfigurationBuilder, jsonTaskQueryManager);
            Task = new TaskAttributes(jsonTaskConfigurationBuilder, jsonTaskQueryManager);
            Read = new ReadAttributes(jsonTaskConfigurationBuilder, jsonTaskQueryManager);
            Write = new WriteAttributes(jsonTaskConfigurationBuilder, jsonTaskQueryManager);
            Buffer = new BufferAttributes(jsonTaskConfigurationBuilder, jsonTaskQueryManager);
            Scale = new ScaleAttributes(jsonTaskConfigurationBuilder, jsonTaskQueryManager);
        }

        public partial class TimingAttributes
        {
            /// <summary>
            /// Received from the constructor and shared with the other groups, so anything stored
            /// through it is seen by every group that holds the same builder.
            /// </summary>
            private JsonTaskConfigurationBuilder jsonTaskConfigurationBuilder;
            /// <summary>
            /// Shared in the same way as the builder. TimingAttributes stores both references
            /// without checks, so a null one fails only when a method that uses it is called.
            /// </summary>
            private JsonTaskQueryManager jsonTaskQueryManager;

            internal TimingAttributes(JsonTaskConfigurationBuilder jsonTaskConfigurationBuilder, JsonTaskQueryManager jsonTaskQueryManager)
            {
                this.jsonTaskConfigurationBuilder = jsonTaskConfigurationBuilder;
                this.jsonTaskQueryManager = jsonTaskQueryManager;
            }

            /// <summary>
            /// Uses the same key and the same empty second argument as GetSampQuantSampMode, so the
            /// two calls must be changed together if either key changes.
            /// </summary>
            public void AddSampQuantSampModeRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(0x1300, "");
            }

            /// <summary>
            /// The out parameter is always assigned from whatever GetAttributeValue returns for key
            /// 0x1300, converted through the AcquisitionType type argument.
            /// </summary>
            public void GetSampQuantSampMode(out NationalInstruments.DAQmx.Api.Internal.AcquisitionType data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<NationalInstruments.DAQmx.Api.Internal.AcquisitionType>(0x1300, "");
            }

            /// <summary>
            /// Stores the value first and only then queues the key, so after this call a later
            /// GetSampQuantSampMode has its key queued without a separate Add call. Most setters in
            /// this group follow the same two-step order.
            /// </summary>
            public void SetSampQuantSampMode(NationalInstruments.DAQmx.Api.Internal.AcquisitionType value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(0x1300, value, true);
                AddSampQuantSampModeRequest();
            }

            /// <summary>
            /// Removes only the stored value. A query that the setter or the Add method queued
            /// earlier stays queued, and every Reset in this group behaves the same way.
            /// </summary>
            public void ResetSampQuantSampMode()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(0x1300);
            }

            public void AddSampQuantSampPerChanRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(0x1310, "");
            }

            /// <summary>
            /// The count is read as a double, not as an integer, so callers that need a whole
            /// number must convert the result themselves.
            /// </summary>
            public void GetSampQuantSampPerChan(out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(0x1310, "");
            }

            /// <summary>
            /// The value is typed double, so a whole sample count such as 1000 is stored as 1000.0.
            /// The key is queued right after it is stored.
            /// </summary>
            public void SetSampQuantSampPerChan(double value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(0x1310, value, true);
                AddSampQuantSampPerChanRequest();
            }

            public void ResetSampQuantSampPerChan()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(0x1310);
            }

            public void AddSampQuantMultiRecTypeRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(0x183F, "");
            }

            /// <summary>
            /// Reads key 0x183F as AcquisitionRecordType, a type that is referenced here without
            /// the Api.Internal namespace prefix used by most other enums in this group.
            /// </summary>
            public void GetSampQuantMultiRecType(out AcquisitionRecordType data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<AcquisitionRecordType>(0x183F, "");
            }

            /// <summary>
            /// Unlike most setters here, this one stores the value without queuing key 0x183F. If
            /// the value should be queried, AddSampQuantMultiRecTypeRequest has to be called on its
            /// own.
            /// </summary>
            public void SetSampQuantMultiRecType(AcquisitionRecordType value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(0x183F, value, true);
            }

            public void ResetSampQuantMultiRecType()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(0x183F);
            }

            public void AddSampQuantMultiRecNumRecRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(0x1309, "");
            }

            public void GetSampQuantMultiRecNumRec(out uint data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<uint>(0x1309, "");
            }

            /// <summary>
            /// Also stores without queuing its key. The value is unsigned, so it ranges from 0 to
            /// 4294967295 and a negative record count can't be passed.
            /// </summary>
            public void SetSampQuantMultiRecNumRec(uint value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(0x1309, value, true);
            }

            public void ResetSampQuantMultiRecNumRec()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(0x1309);
            }

            public void AddSampTimingTypeRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(0x1347, "");
            }

            /// <summary>
            /// Reads key 0x1347 and converts it to SampleTimingType. The matching setter below
            /// queues the same key, so the two stay in step.
            /// </summary>
            public void GetSampTimingType(out NationalInstruments.DAQmx.Api.Internal.SampleTimingType data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<NationalInstruments.DAQmx.Api.Internal.SampleTimingType>(0x1347, "");
            }

            /// <summary>
            /// Store-then-queue, like the sample mode setter. The enum value goes to the builder as
            /// given, with no range check in this method.
            /// </summary>
            public void SetSampTimingType(NationalInstruments.DAQmx.Api.Internal.SampleTimingType value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(0x1347, value, true);
                AddSampTimingTypeRequest();
            }

            public void ResetSampTimingType()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(0x1347);
            }

            public void AddSampClkRateRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(0x1344, "");
            }

            /// <summary>
            /// Returns the rate as a double for key 0x1344. This key is separate from the
            /// maximum-rate key 0x22C8 used by GetSampClkMaxRate.
            /// </summary>
            public void GetSampClkRate(out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(0x1344, "");
            }

            /// <summary>
            /// Stores the rate as a double with no range or sign check here, so a zero or negative
            /// rate reaches the builder unchanged.
            /// </summary>
            public void SetSampClkRate(double value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(0x1344, value, true);
                AddSampClkRateRequest();
            }

            public void ResetSampClkRate()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(0x1344);
            }

            public void AddSampClkMaxRateRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(0x22C8, "");
            }

            public void GetSampClkMaxRate(out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(0x22C8, "");
            }

            /// <summary>
            /// Of the setters shown, only this one, SetSampClkTerm, SetSampClkTimebaseTerm and
            /// SetAIConvMaxRate pass false as the third argument to AddTaskAttribute. This class
            /// forwards the flag and gives it no other meaning.
            /// </summary>
            public void SetSampClkMaxRate(double value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(0x22C8, value, false);
                AddSampClkMaxRateRequest();
            }

            public void ResetSampClkMaxRate()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(0x22C8);
            }

            public void AddSampClkSrcRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(0x1852, "");
            }

            /// <summary>
            /// The result is a string, so a missing value may come back as null or empty depending
            /// on GetAttributeValue. Callers should handle both.
            /// </summary>
            public void GetSampClkSrc(out string data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<string>(0x1852, "");
            }

            /// <summary>
            /// The string is stored exactly as passed. Nothing here checks it for null or empty, so
            /// any such check is up to the builder.
            /// </summary>
            public void SetSampClkSrc(string value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(0x1852, value, true);
                AddSampClkSrcRequest();
            }

            public void ResetSampClkSrc()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(0x1852);
            }

            public void AddSampClkActiveEdgeRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(0x1301, "");
            }

            /// <summary>
            /// Both this key and 0x18EC for the timebase edge are read as Edge1. Swapping the two
            /// keys would still compile, because the types match.
            /// </summary>
            public void GetSampClkActiveEdge(out NationalInstruments.DAQmx.Api.Internal.Edge1 data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<NationalInstruments.DAQmx.Api.Internal.Edge1>(0x1301, "");
            }

            /// <summary>
            /// Store-then-queue for the edge value. The enum is not validated in this method.
            /// </summary>
            public void SetSampClkActiveEdge(NationalInstruments.DAQmx.Api.Internal.Edge1 value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(0x1301, value, true);
                AddSampClkActiveEdgeRequest();
            }

            public void ResetSampClkActiveEdge()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(0x1301);
            }

            public void AddSampClkOverrunBehaviorRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(0x2EFC, "");
            }

            /// <summary>
            /// Reads key 0x2EFC as OverflowBehavior, even though the method name speaks of overrun.
            /// The type argument, not the name, decides the conversion.
            /// </summary>
            public void GetSampClkOverrunBehavior(out NationalInstruments.DAQmx.Api.Internal.OverflowBehavior data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<NationalInstruments.DAQmx.Api.Internal.OverflowBehavior>(0x2EFC, "");
            }

            /// <summary>
            /// Stores the OverflowBehavior value and then queues key 0x2EFC, following the usual
            /// order.
            /// </summary>
            public void SetSampClkOverrunBehavior(NationalInstruments.DAQmx.Api.Internal.OverflowBehavior value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(0x2EFC, value, true);
                AddSampClkOverrunBehaviorRequest();
            }

            public void ResetSampClkOverrunBehavior()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(0x2EFC);
            }

            public void AddSampClkUnderflowBehaviorRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(0x2961, "");
            }

            /// <summary>
            /// Uses UnderflowBehavior with key 0x2961. GetImplicitUnderflowBehavior uses the same
            /// type with a different key, 0x2EFD, so the two attributes are stored separately.
            /// </summary>
            public void GetSampClkUnderflowBehavior(out NationalInstruments.DAQmx.Api.Internal.UnderflowBehavior data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<NationalInstruments.DAQmx.Api.Internal.UnderflowBehavior>(0x2961, "");
            }

            /// <summary>
            /// Store-then-queue. Resetting this attribute does not affect the implicit underflow
            /// attribute, because the keys differ.
            /// </summary>
            public void SetSampClkUnderflowBehavior(NationalInstruments.DAQmx.Api.Internal.UnderflowBehavior value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(0x2961, value, true);
                AddSampClkUnderflowBehaviorRequest();
            }

            public void ResetSampClkUnderflowBehavior()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(0x2961);
            }

            public void AddSampClkTimebaseDivRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(0x18EB, "");
            }

            /// <summary>
            /// The divisor is read as uint, so the result can never be negative.
            /// </summary>
            public void GetSampClkTimebaseDiv(out uint data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<uint>(0x18EB, "");
            }

            /// <summary>
            /// The divisor is unsigned. Zero is accepted by this method and passed on unchanged,
            /// since nothing here checks the value.
            /// </summary>
            public void SetSampClkTimebaseDiv(uint value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(0x18EB, value, true);
                AddSampClkTimebaseDivRequest();
            }

            public void ResetSampClkTimebaseDiv()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(0x18EB);
            }

            public void AddSampClkTermRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(0x2F1B, "");
            }

            /// <summary>
            /// Reads the terminal for key 0x2F1B as a string.
            /// </summary>
            public void GetSampClkTerm(out string data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<string>(0x2F1B, "");
            }

            /// <summary>
            /// Passes false as the AddTaskAttribute flag, like the other terminal setter, but still
            /// queues key 0x2F1B afterwards.
            /// </summary>
            public void SetSampClkTerm(string value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(0x2F1B, value, false);
                AddSampClkTermRequest();
            }

            public void ResetSampClkTerm()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(0x2F1B);
            }

            public void AddAltAnlgSampClkImpedanceRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(0x1840, "");
            }

            /// <summary>
            /// Reads the impedance as a double for key 0x1840.
            /// </summary>
            public void GetAltAnlgSampClkImpedance(out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(0x1840, "");
            }

            /// <summary>
            /// Another setter that stores without queuing its key.
            /// AddAltAnlgSampClkImpedanceRequest must be called separately if the value should be
            /// queried.
            /// </summary>
            public void SetAltAnlgSampClkImpedance(double value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(0x1840, value, true);
            }

            public void ResetAltAnlgSampClkImpedance()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(0x1840);
            }

            public void AddSampClkTimebaseRateRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(0x1303, "");
            }

            public void GetSampClkTimebaseRate(out double data)
            {
                // Reads the timebase rate as a double for key 0x1303, which is distinct from the
                // sample clock rate key 0x1344.
                data = jsonTaskQueryManager.GetAttributeValue<double>(0x1303, "");
            }

            /// <summary>
            /// Store-then-queue with no range check, so a rate of 0.0 is stored as given.
            /// </summary>
            public void SetSampClkTimebaseRate(double value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(0x1303, value, true);
                AddSampClkTimebaseRateRequest();
            }

            public void ResetSampClkTimebaseRate()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(0x1303);
            }

            public void AddSampClkTimebaseSrcRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(0x1308, "");
            }

            public void GetSampClkTimebaseSrc(out string data)
            {
                // The timebase source is read as a free string here. The AI convert timebase
                // source further down uses an enum instead, so the two cannot share callers.
                data = jsonTaskQueryManager.GetAttributeValue<string>(0x1308, "");
            }

            /// <summary>
            /// Stores the source string unchanged and then queues key 0x1308.
            /// </summary>
            public void SetSampClkTimebaseSrc(string value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(0x1308, value, true);
                AddSampClkTimebaseSrcRequest();
            }

            public void ResetSampClkTimebaseSrc()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(0x1308);
            }

            public void AddSampClkTimebaseActiveEdgeRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(0x18EC, "");
            }

            public void GetSampClkTimebaseActiveEdge(out NationalInstruments.DAQmx.Api.Internal.Edge1 data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<NationalInstruments.DAQmx.Api.Internal.Edge1>(0x18EC, "");
            }

            /// <summary>
            /// Shares the Edge1 type with the sample clock edge but writes key 0x18EC, so each edge
            /// setting is kept separately in the builder.
            /// </summary>
            public void SetSampClkTimebaseActiveEdge(NationalInstruments.DAQmx.Api.Internal.Edge1 value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(0x18EC, value, true);
                AddSampClkTimebaseActiveEdgeRequest();
            }

            public void ResetSampClkTimebaseActiveEdge()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(0x18EC);
            }

            public void AddSampClkTimebaseMasterTimebaseDivRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(0x1305, "");
            }

            /// <summary>
            /// Reads the master timebase divisor as uint for key 0x1305.
            /// </summary>
            public void GetSampClkTimebaseMasterTimebaseDiv(out uint data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<uint>(0x1305, "");
            }

            /// <summary>
            /// The value is unsigned, so it ranges from 0 to 4294967295. It is stored and then
            /// queued, like the other divisor setters.
            /// </summary>
            public void SetSampClkTimebaseMasterTimebaseDiv(uint value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(0x1305, value, true);
                AddSampClkTimebaseMasterTimebaseDivRequest();
            }

            public void ResetSampClkTimebaseMasterTimebaseDiv()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(0x1305);
            }

            public void AddSampClkTimebaseTermRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(0x2F1C, "");
            }

            public void GetSampClkTimebaseTerm(out string data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<string>(0x2F1C, "");
            }

            /// <summary>
            /// The second of the four setters that pass false as the third AddTaskAttribute
            /// argument. It still queues key 0x2F1C afterwards.
            /// </summary>
            public void SetSampClkTimebaseTerm(string value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(0x2F1C, value, false);
                AddSampClkTimebaseTermRequest();
            }

            public void ResetSampClkTimebaseTerm()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(0x2F1C);
            }

            public void AddSampClkDigFltrEnableRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(0x221E, "");
            }

            /// <summary>
            /// The enable state is read as an int rather than a bool, so callers must interpret the
            /// number themselves.
            /// </summary>
            public void GetSampClkDigFltrEnable(out int data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<int>(0x221E, "");
            }

            /// <summary>
            /// The enable state is stored as an int, so the caller chooses the numeric encoding.
            /// The method accepts any int, including negative values.
            /// </summary>
            public void SetSampClkDigFltrEnable(int value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(0x221E, value, true);
                AddSampClkDigFltrEnableRequest();
            }

            public void ResetSampClkDigFltrEnable()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(0x221E);
            }

            public void AddSampClkDigFltrMinPulseWidthRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(0x221F, "");
            }

            /// <summary>
            /// Reads the minimum pulse width as a double for key 0x221F.
            /// </summary>
            public void GetSampClkDigFltrMinPulseWidth(out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(0x221F, "");
            }

            /// <summary>
            /// Store-then-queue. The pulse width is not checked for sign or range here.
            /// </summary>
            public void SetSampClkDigFltrMinPulseWidth(double value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(0x221F, value, true);
                AddSampClkDigFltrMinPulseWidthRequest();
            }

            public void ResetSampClkDigFltrMinPulseWidth()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(0x221F);
            }

            public void AddSampClkDigFltrTimebaseSrcRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(0x2220, "");
            }

            /// <summary>
            /// Reads the digital filter timebase source as a string.
            /// </summary>
            public void GetSampClkDigFltrTimebaseSrc(out string data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<string>(0x2220, "");
            }

            /// <summary>
            /// Stores the source string as passed and then queues key 0x2220.
            /// </summary>
            public void SetSampClkDigFltrTimebaseSrc(string value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(0x2220, value, true);
                AddSampClkDigFltrTimebaseSrcRequest();
            }

            public void ResetSampClkDigFltrTimebaseSrc()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(0x2220);
            }

            public void AddSampClkDigFltrTimebaseRateRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(0x2221, "");
            }

            /// <summary>
            /// Reads the filter timebase rate as a double for key 0x2221.
            /// </summary>
            public void GetSampClkDigFltrTimebaseRate(out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(0x2221, "");
            }

            /// <summary>
            /// Same order as the other rate setters. Key 0x2221 is next to the filter keys 0x221E
            /// through 0x2220, but each key is handled on its own.
            /// </summary>
            public void SetSampClkDigFltrTimebaseRate(double value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(0x2221, value, true);
                AddSampClkDigFltrTimebaseRateRequest();
            }

            public void ResetSampClkDigFltrTimebaseRate()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(0x2221);
            }

            public void AddSampClkDigSyncEnableRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(0x2222, "");
            }

            /// <summary>
            /// Reads the synchronization enable state as an int, like the other enable getters in
            /// this group.
            /// </summary>
            public void GetSampClkDigSyncEnable(out int data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<int>(0x2222, "");
            }

            /// <summary>
            /// Stores an int rather than a bool, then queues key 0x2222.
            /// </summary>
            public void SetSampClkDigSyncEnable(int value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(0x2222, value, true);
                AddSampClkDigSyncEnableRequest();
            }

            public void ResetSampClkDigSyncEnable()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(0x2222);
            }

            public void AddSampClkWriteWfmUseInitialWfmDTRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(0x30FC, "");
            }

            /// <summary>
            /// Reads key 0x30FC as an int.
            /// </summary>
            public void GetSampClkWriteWfmUseInitialWfmDT(out int data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<int>(0x30FC, "");
            }

            /// <summary>
            /// Store-then-queue. The int is forwarded unchanged, so any encoding of true and false
            /// is up to the caller.
            /// </summary>
            public void SetSampClkWriteWfmUseInitialWfmDT(int value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(0x30FC, value, true);
                AddSampClkWriteWfmUseInitialWfmDTRequest();
            }

            public void ResetSampClkWriteWfmUseInitialWfmDT()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(0x30FC);
            }

            public void AddSampClkOnboardClkSelectRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(0x1314, "");
            }

            /// <summary>
            /// Reads key 0x1314 as SampleClockSelect, another type referenced without the
            /// Api.Internal prefix.
            /// </summary>
            public void GetSampClkOnboardClkSelect(out SampleClockSelect data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<SampleClockSelect>(0x1314, "");
            }

            /// <summary>
            /// Stores without queuing key 0x1314. Call AddSampClkOnboardClkSelectRequest separately
            /// if the value should be queried.
            /// </summary>
            public void SetSampClkOnboardClkSelect(SampleClockSelect value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(0x1314, value, true);
            }

            public void ResetSampClkOnboardClkSelect()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(0x1314);
            }

            public void AddSampClkRISAllowRISRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(0x1327, "");
            }

            /// <summary>
            /// Reads key 0x1327 as an int.
            /// </summary>
            public void GetSampClkRISAllowRIS(out int data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<int>(0x1327, "");
            }

            /// <summary>
            /// Stores without queuing its key. The three RIS setters after it do the same, so a
            /// query for any of them needs its own Add call.
            /// </summary>
            public void SetSampClkRISAllowRIS(int value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(0x1327, value, true);
            }

            public void ResetSampClkRISAllowRIS()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(0x1327);
            }

            public void AddSampClkRISMethRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(0x1328, "");
            }

            /// <summary>
            /// Reads key 0x1328 as HsdRISMethod1.
            /// </summary>
            public void GetSampClkRISMeth(out HsdRISMethod1 data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<HsdRISMethod1>(0x1328, "");
            }

            /// <summary>
            /// Stores the HsdRISMethod1 value only. Key 0x1328 is not queued by this method.
            /// </summary>
            public void SetSampClkRISMeth(HsdRISMethod1 value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(0x1328, value, true);
            }

            public void ResetSampClkRISMeth()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(0x1328);
            }

            public void AddSampClkRISNumAvgRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(0x1329, "");
            }

            /// <summary>
            /// Reads key 0x1329 as uint.
            /// </summary>
            public void GetSampClkRISNumAvg(out uint data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<uint>(0x1329, "");
            }

            /// <summary>
            /// Stores without queuing. The unsigned type rules out negative averaging counts, and
            /// zero is passed on unchecked.
            /// </summary>
            public void SetSampClkRISNumAvg(uint value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(0x1329, value, true);
            }

            public void ResetSampClkRISNumAvg()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(0x1329);
            }

            public void AddHshkDelayAfterXferRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(0x22C2, "");
            }

            /// <summary>
            /// Reads the delay as a double for key 0x22C2.
            /// </summary>
            public void GetHshkDelayAfterXfer(out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(0x22C2, "");
            }

            /// <summary>
            /// Unlike the RIS setters just above, this handshake setter queues its key again after
            /// storing the value.
            /// </summary>
            public void SetHshkDelayAfterXfer(double value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(0x22C2, value, true);
                AddHshkDelayAfterXferRequest();
            }

            public void ResetHshkDelayAfterXfer()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(0x22C2);
            }

            public void AddHshkStartCondRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(0x22C3, "");
            }

            /// <summary>
            /// Reads key 0x22C3 as HandshakeStartCondition.
            /// </summary>
            public void GetHshkStartCond(out NationalInstruments.DAQmx.Api.Internal.HandshakeStartCondition data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<NationalInstruments.DAQmx.Api.Internal.HandshakeStartCondition>(0x22C3, "");
            }

            /// <summary>
            /// Store-then-queue for the handshake start condition.
            /// </summary>
            public void SetHshkStartCond(NationalInstruments.DAQmx.Api.Internal.HandshakeStartCondition value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(0x22C3, value, true);
                AddHshkStartCondRequest();
            }

            public void ResetHshkStartCond()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(0x22C3);
            }

            public void AddHshkSampleInputDataWhenRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(0x22C4, "");
            }

            /// <summary>
            /// Reads key 0x22C4 as SampleInputDataWhen.
            /// </summary>
            public void GetHshkSampleInputDataWhen(out NationalInstruments.DAQmx.Api.Internal.SampleInputDataWhen data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<NationalInstruments.DAQmx.Api.Internal.SampleInputDataWhen>(0x22C4, "");
            }

            /// <summary>
            /// Store-then-queue. Like every setter in this group, it does nothing to other
            /// handshake keys.
            /// </summary>
            public void SetHshkSampleInputDataWhen(NationalInstruments.DAQmx.Api.Internal.SampleInputDataWhen value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(0x22C4, value, true);
                AddHshkSampleInputDataWhenRequest();
            }

            public void ResetHshkSampleInputDataWhen()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(0x22C4);
            }

            public void AddChangeDetectDIRisingEdgePhysicalChansRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(0x2195, "");
            }

            /// <summary>
            /// Reads the rising-edge channel list as one string. Any splitting of the list is left
            /// to the caller.
            /// </summary>
            public void GetChangeDetectDIRisingEdgePhysicalChans(out string data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<string>(0x2195, "");
            }

            /// <summary>
            /// Stores the channel list string unchanged and then queues key 0x2195.
            /// </summary>
            public void SetChangeDetectDIRisingEdgePhysicalChans(string value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(0x2195, value, true);
                AddChangeDetectDIRisingEdgePhysicalChansRequest();
            }

            public void ResetChangeDetectDIRisingEdgePhysicalChans()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(0x2195);
            }

            public void AddChangeDetectDIFallingEdgePhysicalChansRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(0x2196, "");
            }

            /// <summary>
            /// Reads the falling-edge list for key 0x2196. The rising and falling lists are
            /// separate keys, so each one has to be set and reset on its own.
            /// </summary>
            public void GetChangeDetectDIFallingEdgePhysicalChans(out string data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<string>(0x2196, "");
            }

            /// <summary>
            /// Store-then-queue for the falling-edge list. An empty string is stored as given.
            /// </summary>
            public void SetChangeDetectDIFallingEdgePhysicalChans(string value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(0x2196, value, true);
                AddChangeDetectDIFallingEdgePhysicalChansRequest();
            }

            public void ResetChangeDetectDIFallingEdgePhysicalChans()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(0x2196);
            }

            public void AddChangeDetectDITristateRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(0x2EFA, "");
            }

            /// <summary>
            /// Reads key 0x2EFA as an int.
            /// </summary>
            public void GetChangeDetectDITristate(out int data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<int>(0x2EFA, "");
            }

            /// <summary>
            /// Stores an int for key 0x2EFA and then queues it.
            /// </summary>
            public void SetChangeDetectDITristate(int value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(0x2EFA, value, true);
                AddChangeDetectDITristateRequest();
            }

            public void ResetChangeDetectDITristate()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(0x2EFA);
            }

            public void AddOnDemandSimultaneousAOEnableRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(0x21A0, "");
            }

            /// <summary>
            /// Reads key 0x21A0 as an int.
            /// </summary>
            public void GetOnDemandSimultaneousAOEnable(out int data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<int>(0x21A0, "");
            }

            /// <summary>
            /// Store-then-queue, with the int forwarded unchanged.
            /// </summary>
            public void SetOnDemandSimultaneousAOEnable(int value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(0x21A0, value, true);
                AddOnDemandSimultaneousAOEnableRequest();
            }

            public void ResetOnDemandSimultaneousAOEnable()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(0x21A0);
            }

            public void AddImplicitUnderflowBehaviorRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(0x2EFD, "");
            }

            /// <summary>
            /// Reads key 0x2EFD with the same UnderflowBehavior type as the sample clock underflow
            /// getter.
            /// </summary>
            public void GetImplicitUnderflowBehavior(out NationalInstruments.DAQmx.Api.Internal.UnderflowBehavior data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<NationalInstruments.DAQmx.Api.Internal.UnderflowBehavior>(0x2EFD, "");
            }

            /// <summary>
            /// Writes key 0x2EFD, so it never overwrites the value stored by
            /// SetSampClkUnderflowBehavior under 0x2961.
            /// </summary>
            public void SetImplicitUnderflowBehavior(NationalInstruments.DAQmx.Api.Internal.UnderflowBehavior value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(0x2EFD, value, true);
                AddImplicitUnderflowBehaviorRequest();
            }

            public void ResetImplicitUnderflowBehavior()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(0x2EFD);
            }

            public void AddAIConvRateRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(0x1848, "");
            }

            /// <summary>
            /// Reads the convert rate as a double for key 0x1848.
            /// </summary>
            public void GetAIConvRate(out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(0x1848, "");
            }

            /// <summary>
            /// Store-then-queue with no range check, the same order as the sample clock rate
            /// setter.
            /// </summary>
            public void SetAIConvRate(double value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(0x1848, value, true);
                AddAIConvRateRequest();
            }

            public void ResetAIConvRate()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(0x1848);
            }

            public void AddAIConvMaxRateRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(0x22C9, "");
            }

            public void GetAIConvMaxRate(out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(0x22C9, "");
            }

            /// <summary>
            /// The last of the four setters that pass false to AddTaskAttribute. Like
            /// SetSampClkMaxRate, it still queues its key afterwards.
            /// </summary>
            public void SetAIConvMaxRate(double value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(0x22C9, value, false);
                AddAIConvMaxRateRequest();
            }

            public void ResetAIConvMaxRate()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(0x22C9);
            }

            public void AddAIConvSrcRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(0x1502, "");
            }

            /// <summary>
            /// Reads the convert source as a string for key 0x1502.
            /// </summary>
            public void GetAIConvSrc(out string data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<string>(0x1502, "");
            }

            /// <summary>
            /// Stores the source string as given and then queues key 0x1502.
            /// </summary>
            public void SetAIConvSrc(string value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(0x1502, value, true);
                AddAIConvSrcRequest();
            }

            public void ResetAIConvSrc()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(0x1502);
            }

            public void AddAIConvActiveEdgeRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(0x1853, "");
            }

            /// <summary>
            /// Reads key 0x1853 as Edge1, the third edge attribute in this group to use that type.
            /// </summary>
            public void GetAIConvActiveEdge(out NationalInstruments.DAQmx.Api.Internal.Edge1 data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<NationalInstruments.DAQmx.Api.Internal.Edge1>(0x1853, "");
            }

            /// <summary>
            /// Store-then-queue for the convert edge.
            /// </summary>
            public void SetAIConvActiveEdge(NationalInstruments.DAQmx.Api.Internal.Edge1 value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(0x1853, value, true);
                AddAIConvActiveEdgeRequest();
            }

            public void ResetAIConvActiveEdge()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(0x1853);
            }

            public void AddAIConvTimebaseDivRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(0x1335, "");
            }

            /// <summary>
            /// Reads the convert divisor as uint for key 0x1335.
            /// </summary>
            public void GetAIConvTimebaseDiv(out uint data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<uint>(0x1335, "");
            }

            /// <summary>
            /// The unsigned divisor is stored and then queued. Zero is not rejected here.
            /// </summary>
            public void SetAIConvTimebaseDiv(uint value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(0x1335, value, true);
                AddAIConvTimebaseDivRequest();
            }

            public void ResetAIConvTimebaseDiv()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(0x1335);
            }

            public void AddAIConvTimebaseSrcRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(0x1339, "");
            }

            /// <summary>
            /// Unlike GetSampClkTimebaseSrc, this source is read as the MIOAIConvertTbSrc enum
            /// rather than as a string.
            /// </summary>
            public void GetAIConvTimebaseSrc(out NationalInstruments.DAQmx.Api.Internal.MIOAIConvertTbSrc data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<NationalInstruments.DAQmx.Api.Internal.MIOAIConvertTbSrc>(0x1339, "");
            }

            /// <summary>
            /// Stores the enum value for key 0x1339 and then queues that key.
            /// </summary>
            public void SetAIConvTimebaseSrc(NationalInstruments.DAQmx.Api.Internal.MIOAIConvertTbSrc value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(0x1339, value, true);
                AddAIConvTimebaseSrcRequest();
            }

            /// <summary>
            /// Like every Reset in this group, it removes only the builder entry and leaves any
            /// queued query for key 0x1339 in place.
            /// </summary>
            public void ResetAIConvTimebaseSrc()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(0x1339);
            }
        }
    }
}

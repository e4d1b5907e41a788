using NationalInstruments.DAQmx.Api.Internal;

namespace NationalInstruments.DAQmx.Api.Test.Internal
{
    internal partial class DaqTask : IDaqTask
    {
        /// <summary>
        /// Gets or sets a delegate of the SetCIPulseTicksDigFltrEnable method.
        /// </summary>
        public DaqTask.SetCIPulseTicksDigFltrEnableDelegate SetCIPulseTicksDigFltrEnable { get; set; }

        /// <summary>
        /// This is an explicit interface implementation, so a property and an interface method can
        /// share one name without clashing. Code under test reaches this method only through an
        /// IDaqTask reference; tests reach the property through DaqTask.
        /// </summary>
        void IDaqTask.SetCIPulseTicksDigFltrEnable(string channel, int data) => SetCIPulseTicksDigFltrEnable?.Invoke(channel, data);

        /// <summary>
        /// Gets or sets a delegate of the ResetCIPulseTicksDigFltrEnable method.
        /// </summary>
        public DaqTask.ResetCIPulseTicksDigFltrEnableDelegate ResetCIPulseTicksDigFltrEnable { get; set; }

        /// <summary>
        /// With no delegate attached, a reset does nothing. A test that needs to see resets must
        /// attach a delegate and record the channel it receives.
        /// </summary>
        void IDaqTask.ResetCIPulseTicksDigFltrEnable(string channel) => ResetCIPulseTicksDigFltrEnable?.Invoke(channel);

        /// <summary>
        /// Gets or sets a delegate of the GetCIPulseTicksDigFltrMinPulseWidth method.
        /// </summary>
        public DaqTask.GetCIPulseTicksDigFltrMinPulseWidthDelegate GetCIPulseTicksDigFltrMinPulseWidth { get; set; }

        void IDaqTask.GetCIPulseTicksDigFltrMinPulseWidth(string channel, out double data)
        {
            // The out parameter must be assigned on every path, and the null-conditional call
            // below is skipped when no delegate is attached. Assigning zero first satisfies that
            // rule, and it is the value a test sees when it wires no getter.
            data = 0;
            // When a delegate is attached, it must assign data itself because the parameter is
            // passed as out. Whatever it writes replaces the zero set above.
            GetCIPulseTicksDigFltrMinPulseWidth?.Invoke(channel, out data);
        }

        /// <summary>
        /// Gets or sets a delegate of the SetCIPulseTicksDigFltrMinPulseWidth method.
        /// </summary>
        public DaqTask.SetCIPulseTicksDigFltrMinPulseWidthDelegate SetCIPulseTicksDigFltrMinPulseWidth { get; set; }

        /// <summary>
        /// A set with no delegate attached drops the value. A later get will not return it, because
        /// this double keeps no state between calls.
        /// </summary>
        void IDaqTask.SetCIPulseTicksDigFltrMinPulseWidth(string channel, double data) => SetCIPulseTicksDigFltrMinPulseWidth?.Invoke(channel, data);

        /// <summary>
        /// Gets or sets a delegate of the ResetCIPulseTicksDigFltrMinPulseWidth method.
        /// </summary>
        public DaqTask.ResetCIPulseTicksDigFltrMinPulseWidthDelegate ResetCIPulseTicksDigFltrMinPulseWidth { get; set; }

        void IDaqTask.ResetCIPulseTicksDigFltrMinPulseWidth(string channel) => ResetCIPulseTicksDigFltrMinPulseWidth?.Invoke(channel);

        /// <summary>
        /// Gets or sets a delegate of the GetCIPulseTicksDigFltrTimebaseSrc method.
        /// </summary>
        public DaqTask.GetCIPulseTicksDigFltrTimebaseSrcDelegate GetCIPulseTicksDigFltrTimebaseSrc { get; set; }

        void IDaqTask.GetCIPulseTicksDigFltrTimebaseSrc(string channel, out string data)
        {
            // A string out parameter starts as null, not empty, so a test with no getter attached
            // receives null. Code under test that calls string members on the result will throw in
            // that case.
            data = null;
            // The property is read once by the null-conditional operator, so clearing it from
            // another thread cannot cause a null call between the check and the invoke.
            GetCIPulseTicksDigFltrTimebaseSrc?.Invoke(channel, out data);
        }

        /// <summary>
        /// Gets or sets a delegate of the SetCIPulseTicksDigFltrTimebaseSrc method.
        /// </summary>
        public DaqTask.SetCIPulseTicksDigFltrTimebaseSrcDelegate SetCIPulseTicksDigFltrTimebaseSrc { get; set; }

        /// <summary>
        /// The string is passed on unchanged, including null or empty values. Any checking of
        /// channel or data belongs in the attached delegate.
        /// </summary>
        void IDaqTask.SetCIPulseTicksDigFltrTimebaseSrc(string channel, string data) => SetCIPulseTicksDigFltrTimebaseSrc?.Invoke(channel, data);

        /// <summary>
        /// Gets or sets a delegate of the ResetCIPulseTicksDigFltrTimebaseSrc method.
        /// </summary>
        public DaqTask.ResetCIPulseTicksDigFltrTimebaseSrcDelegate ResetCIPulseTicksDigFltrTimebaseSrc { get; set; }

        void IDaqTask.ResetCIPulseTicksDigFltrTimebaseSrc(string channel) => ResetCIPulseTicksDigFltrTimebaseSrc?.Invoke(channel);

        /// <summary>
        /// Gets or sets a delegate of the GetCIPulseTicksDigFltrTimebaseRate method.
        /// </summary>
        public DaqTask.GetCIPulseTicksDigFltrTimebaseRateDelegate GetCIPulseTicksDigFltrTimebaseRate { get; set; }

        void IDaqTask.GetCIPulseTicksDigFltrTimebaseRate(string channel, out double data)
        {
            // Zero is the fallback rate when no getter is attached. Code under test that divides
            // by this value will get infinity or NaN instead of an exception, because the
            // arithmetic is floating point.
            data = 0;
            GetCIPulseTicksDigFltrTimebaseRate?.Invoke(channel, out data);
        }

        /// <summary>
        /// Gets or sets a delegate of the SetCIPulseTicksDigFltrTimebaseRate method.
        /// </summary>
        public DaqTask.SetCIPulseTicksDigFltrTimebaseRateDelegate SetCIPulseTicksDigFltrTimebaseRate { get; set; }

        void IDaqTask.SetCIPulseTicksDigFltrTimebaseRate(string channel, double data) => SetCIPulseTicksDigFltrTimebaseRate?.Invoke(channel, data);

        /// <summary>
        /// Gets or sets a delegate of the ResetCIPulseTicksDigFltrTimebaseRate method.
        /// </summary>
        public DaqTask.ResetCIPulseTicksDigFltrTimebaseRateDelegate ResetCIPulseTicksDigFltrTimebaseRate { get; set; }

        void IDaqTask.ResetCIPulseTicksDigFltrTimebaseRate(string channel) => ResetCIPulseTicksDigFltrTimebaseRate?.Invoke(channel);

        /// <summary>
        /// Gets or sets a delegate of the GetCIPulseTicksDigSyncEnable method.
        /// </summary>
        public DaqTask.GetCIPulseTicksDigSyncEnableDelegate GetCIPulseTicksDigSyncEnable { get; set; }

        void IDaqTask.GetCIPulseTicksDigSyncEnable(string channel, out int data)
        {
            // Enable flags are exchanged as int, and zero is returned when nothing is attached. A
            // test that needs the flag to read as set must attach a getter.
            data = 0;
            GetCIPulseTicksDigSyncEnable?.Invoke(channel, out data);
        }

        /// <summary>
        /// Gets or sets a delegate of the SetCIPulseTicksDigSyncEnable method.
        /// </summary>
        public DaqTask.SetCIPulseTicksDigSyncEnableDelegate SetCIPulseTicksDigSyncEnable { get; set; }

        void IDaqTask.SetCIPulseTicksDigSyncEnable(string channel, int data) => SetCIPulseTicksDigSyncEnable?.Invoke(channel, data);

        /// <summary>
        /// Gets or sets a delegate of the ResetCIPulseTicksDigSyncEnable method.
        /// </summary>
        public DaqTask.ResetCIPulseTicksDigSyncEnableDelegate ResetCIPulseTicksDigSyncEnable { get; set; }

        void IDaqTask.ResetCIPulseTicksDigSyncEnable(string channel) => ResetCIPulseTicksDigSyncEnable?.Invoke(channel);

        /// <summary>
        /// Gets or sets a delegate of the GetCIPulseTicksStartEdge method.
        /// </summary>
        public DaqTask.GetCIPulseTicksStartEdgeDelegate GetCIPulseTicksStartEdge { get; set; }

        void IDaqTask.GetCIPulseTicksStartEdge(string channel, out Edge1 data)
        {
            // default(Edge1) is the enum member whose underlying value is zero, or the bare zero
            // value if no member has it. No other member is returned unless a getter supplies it.
            data = default(Edge1);
            GetCIPulseTicksStartEdge?.Invoke(channel, out data);
        }

        /// <summary>
        /// Gets or sets a delegate of the SetCIPulseTicksStartEdge method.
        /// </summary>
        public DaqTask.SetCIPulseTicksStartEdgeDelegate SetCIPulseTicksStartEdge { get; set; }

        /// <summary>
        /// The enum value is passed on without checking whether it is defined. A cast integer
        /// reaches the delegate unchanged.
        /// </summary>
        void IDaqTask.SetCIPulseTicksStartEdge(string channel, Edge1 data) => SetCIPulseTicksStartEdge?.Invoke(channel, data);

        /// <summary>
        /// Gets or sets a delegate of the ResetCIPulseTicksStartEdge method.
        /// </summary>
        public DaqTask.ResetCIPulseTicksStartEdgeDelegate ResetCIPulseTicksStartEdge { get; set; }

        void IDaqTask.ResetCIPulseTicksStartEdge(string channel) => ResetCIPulseTicksStartEdge?.Invoke(channel);

        /// <summary>
        /// Gets or sets a delegate of the GetCICtrTimebaseSrc method.
        /// </summary>
        public DaqTask.GetCICtrTimebaseSrcDelegate GetCICtrTimebaseSrc { get; set; }

        void IDaqTask.GetCICtrTimebaseSrc(string channel, out string data)
        {
            // Like the other string getters, this falls back to null when no delegate is attached.
            data = null;
            GetCICtrTimebaseSrc?.Invoke(channel, out data);
        }

        /// <summary>
        /// Gets or sets a delegate of the SetCICtrTimebaseSrc method.
        /// </summary>
        public DaqTask.SetCICtrTimebaseSrcDelegate SetCICtrTimebaseSrc { get; set; }

        void IDaqTask.SetCICtrTimebaseSrc(string channel, string data) => SetCICtrTimebaseSrc?.Invoke(channel, data);

        /// <summary>
        /// Gets or sets a delegate of the ResetCICtrTimebaseSrc method.
        /// </summary>
        public DaqTask.ResetCICtrTimebaseSrcDelegate ResetCICtrTimebaseSrc { get; set; }

        void IDaqTask.ResetCICtrTimebaseSrc(string channel) => ResetCICtrTimebaseSrc?.Invoke(channel);

        /// <summary>
        /// Gets or sets a delegate of the GetCICtrTimebaseRate method.
        /// </summary>
        public DaqTask.GetCICtrTimebaseRateDelegate GetCICtrTimebaseRate { get; set; }

        void IDaqTask.GetCICtrTimebaseRate(string channel, out double data)
        {
            // Zero is returned for the counter timebase rate when no getter is attached.
            data = 0;
            GetCICtrTimebaseRate?.Invoke(channel, out data);
        }

        /// <summary>
        /// Gets or sets a delegate of the SetCICtrTimebaseRate method.
        /// </summary>
        public DaqTask.SetCICtrTimebaseRateDelegate SetCICtrTimebaseRate { get; set; }

        void IDaqTask.SetCICtrTimebaseRate(string channel, double data) => SetCICtrTimebaseRate?.Invoke(channel, data);

        /// <summary>
        /// Gets or sets a delegate of the ResetCICtrTimebaseRate method.
        /// </summary>
        public DaqTask.ResetCICtrTimebaseRateDelegate ResetCICtrTimebaseRate { get; set; }

        void IDaqTask.ResetCICtrTimebaseRate(string channel) => ResetCICtrTimebaseRate?.Invoke(channel);

        /// <summary>
        /// Gets or sets a delegate of the GetCICtrTimebaseActiveEdge method.
        /// </summary>
        public DaqTask.GetCICtrTimebaseActiveEdgeDelegate GetCICtrTimebaseActiveEdge { get; set; }

        void IDaqTask.GetCICtrTimebaseActiveEdge(string channel, out Edge1 data)
        {
            // The active edge falls back to the zero value of Edge1, the same default the pulse
            // start edge uses.
            data = default(Edge1);
            GetCICtrTimebaseActiveEdge?.Invoke(channel, out data);
        }

        /// <summary>
        /// Gets or sets a delegate of the SetCICtrTimebaseActiveEdge method.
        /// </summary>
        public DaqTask.SetCICtrTimebaseActiveEdgeDelegate SetCICtrTimebaseActiveEdge { get; set; }

        void IDaqTask.SetCICtrTimebaseActiveEdge(string channel, Edge1 data) => SetCICtrTimebaseActiveEdge?.Invoke(channel, data);

        /// <summary>
        /// Gets or sets a delegate of the ResetCICtrTimebaseActiveEdge method.
        /// </summary>
        public DaqTask.ResetCICtrTimebaseActiveEdgeDelegate ResetCICtrTimebaseActiveEdge { get; set; }

        void IDaqTask.ResetCICtrTimebaseActiveEdge(string channel) => ResetCICtrTimebaseActiveEdge?.Invoke(channel);

        /// <summary>
        /// Gets or sets a delegate of the GetCICtrTimebaseDigFltrEnable method.
        /// </summary>
        public DaqTask.GetCICtrTimebaseDigFltrEnableDelegate GetCICtrTimebaseDigFltrEnable { get; set; }

        void IDaqTask.GetCICtrTimebaseDigFltrEnable(string channel, out int data)
        {
            // Zero is returned for the timebase filter enable when no getter is attached.
            data = 0;
            GetCICtrTimebaseDigFltrEnable?.Invoke(channel, out data);
        }

        /// <summary>
        /// Gets or sets a delegate of the SetCICtrTimebaseDigFltrEnable method.
        /// </summary>
        public DaqTask.SetCICtrTimebaseDigFltrEnableDelegate SetCICtrTimebaseDigFltrEnable { get; set; }

        void IDaqTask.SetCICtrTimebaseDigFltrEnable(string channel, int data) => SetCICtrTimebaseDigFltrEnable?.Invoke(channel, data);

        /// <summary>
        /// Gets or sets a delegate of the ResetCICtrTimebaseDigFltrEnable method.
        /// </summary>
        public DaqTask.ResetCICtrTimebaseDigFltrEnableDelegate ResetCICtrTimebaseDigFltrEnable { get; set; }

        void IDaqTask.ResetCICtrTimebaseDigFltrEnable(string channel) => ResetCICtrTimebaseDigFltrEnable?.Invoke(channel);

        /// <summary>
        /// Gets or sets a delegate of the GetCICtrTimebaseDigFltrMinPulseWidth method.
        /// </summary>
        public DaqTask.GetCICtrTimebaseDigFltrMinPulseWidthDelegate GetCICtrTimebaseDigFltrMinPulseWidth { get; set; }

        void IDaqTask.GetCICtrTimebaseDigFltrMinPulseWidth(string channel, out double data)
        {
            // Zero is returned for the minimum pulse width when no getter is attached.
            data = 0;
            GetCICtrTimebaseDigFltrMinPulseWidth?.Invoke(channel, out data);
        }

        /// <summary>
        /// Gets or sets a delegate of the SetCICtrTimebaseDigFltrMinPulseWidth method.
        /// </summary>
        public DaqTask.SetCICtrTimebaseDigFltrMinPulseWidthDelegate SetCICtrTimebaseDigFltrMinPulseWidth { get; set; }

        void IDaqTask.SetCICtrTimebaseDigFltrMinPulseWidth(string channel, double data) => SetCICtrTimebaseDigFltrMinPulseWidth?.Invoke(channel, data);

        /// <summary>
        /// Gets or sets a delegate of the ResetCICtrTimebaseDigFltrMinPulseWidth method.
        /// </summary>
        public DaqTask.ResetCICtrTimebaseDigFltrMinPulseWidthDelegate ResetCICtrTimebaseDigFltrMinPulseWidth { get; set; }

        void IDaqTask.ResetCICtrTimebaseDigFltrMinPulseWidth(string channel) => ResetCICtrTimebaseDigFltrMinPulseWidth?.Invoke(channel);

        /// <summary>
        /// Gets or sets a delegate of the GetCICtrTimebaseDigFltrTimebaseSrc method.
        /// </summary>
        public DaqTask.GetCICtrTimebaseDigFltrTimebaseSrcDelegate GetCICtrTimebaseDigFltrTimebaseSrc { get; set; }

        void IDaqTask.GetCICtrTimebaseDigFltrTimebaseSrc(string channel, out string data)
        {
            // Null is returned for the filter timebase source when no getter is attached.
            data = null;
            GetCICtrTimebaseDigFltrTimebaseSrc?.Invoke(channel, out data);
        }

        /// <summary>
        /// Gets or sets a delegate of the SetCICtrTimebaseDigFltrTimebaseSrc method.
        /// </summary>
        public DaqTask.SetCICtrTimebaseDigFltrTimebaseSrcDelegate SetCICtrTimebaseDigFltrTimebaseSrc { get; set; }

        void IDaqTask.SetCICtrTimebaseDigFltrTimebaseSrc(string channel, string data) => SetCICtrTimebaseDigFltrTimebaseSrc?.Invoke(channel, data);

        /// <summary>
        /// Gets or sets a delegate of the ResetCICtrTimebaseDigFltrTimebaseSrc method.
        /// </summary>
        public DaqTask.ResetCICtrTimebaseDigFltrTimebaseSrcDelegate ResetCICtrTimebaseDigFltrTimebaseSrc { get; set; }

        void IDaqTask.ResetCICtrTimebaseDigFltrTimebaseSrc(string channel) => ResetCICtrTimebaseDigFltrTimebaseSrc?.Invoke(channel);

        /// <summary>
        /// Gets or sets a delegate of the GetCICtrTimebaseDigFltrTimebaseRate method.
        /// </summary>
        public DaqTask.GetCICtrTimebaseDigFltrTimebaseRateDelegate GetCICtrTimebaseDigFltrTimebaseRate { get; set; }

        void IDaqTask.GetCICtrTimebaseDigFltrTimebaseRate(string channel, out double data)
        {
            // Zero is returned for the filter timebase rate when no getter is attached.
            data = 0;
            GetCICtrTimebaseDigFltrTimebaseRate?.Invoke(channel, out data);
        }

        /// <summary>
        /// Gets or sets a delegate of the SetCICtrTimebaseDigFltrTimebaseRate method.
        /// </summary>
        public DaqTask.SetCICtrTimebaseDigFltrTimebaseRateDelegate SetCICtrTimebaseDigFltrTimebaseRate { get; set; }

        void IDaqTask.SetCICtrTimebaseDigFltrTimebaseRate(string channel, double data) => SetCICtrTimebaseDigFltrTimebaseRate?.Invoke(channel, data);

        /// <summary>
        /// Gets or sets a delegate of the ResetCICtrTimebaseDigFltrTimebaseRate method.
        /// </summary>
        public DaqTask.ResetCICtrTimebaseDigFltrTimebaseRateDelegate ResetCICtrTimebaseDigFltrTimebaseRate { get; set; }

        void IDaqTask.ResetCICtrTimebaseDigFltrTimebaseRate(string channel) => ResetCICtrTimebaseDigFltrTimebaseRate?.Invoke(channel);

        /// <summary>
        /// Gets or sets a delegate of the GetCICtrTimebaseDigSyncEnable method.
        /// </summary>
        public DaqTask.GetCICtrTimebaseDigSyncEnableDelegate GetCICtrTimebaseDigSyncEnable { get; set; }

        void IDaqTask.GetCICtrTimebaseDigSyncEnable(string channel, out int data)
        {
            // Zero is returned for the sync enable when no getter is attached.
            data = 0;
            GetCICtrTimebaseDigSyncEnable?.Invoke(channel, out data);
        }

        /// <summary>
        /// Gets or sets a delegate of the SetCICtrTimebaseDigSyncEnable method.
        /// </summary>
        public DaqTask.SetCICtrTimebaseDigSyncEnableDelegate SetCICtrTimebaseDigSyncEnable { get; set; }

        void IDaqTask.SetCICtrTimebaseDigSyncEnable(string channel, int data) => SetCICtrTimebaseDigSyncEnable?.Invoke(channel, data);

        /// <summary>
        /// Gets or sets a delegate of the ResetCICtrTimebaseDigSyncEnable method.
        /// </summary>
        public DaqTask.ResetCICtrTimebaseDigSyncEnableDelegate ResetCICtrTimebaseDigSyncEnable { get; set; }

        void IDaqTask.ResetCICtrTimebaseDigSyncEnable(string channel) => ResetCICtrTimebaseDigSyncEnable?.Invoke(channel);

        /// <summary>
        /// Gets or sets a delegate of the GetCIThreshVoltage method.
        /// </summary>
        public DaqTask.GetCIThreshVoltageDelegate GetCIThreshVoltage { get; set; }

        void IDaqTask.GetCIThreshVoltage(string channel, out double data)
        {
            // Zero is returned for the threshold voltage when no getter is attached. Negative
            // values from a delegate pass through unchanged.
            data = 0;
            GetCIThreshVoltage?.Invoke(channel, out data);
        }

        /// <summary>
        /// Gets or sets a delegate of the SetCIThreshVoltage method.
        /// </summary>
        public DaqTask.SetCIThreshVoltageDelegate SetCIThreshVoltage { get; set; }

        void IDaqTask.SetCIThreshVoltage(string channel, double data) => SetCIThreshVoltage?.Invoke(channel, data);

        /// <summary>
        /// Gets or sets a delegate of the ResetCIThreshVoltage method.
        /// </summary>
        public DaqTask.ResetCIThreshVoltageDelegate ResetCIThreshVoltage { get; set; }

        void IDaqTask.ResetCIThreshVoltage(string channel) => ResetCIThreshVoltage?.Invoke(channel);

        /// <summary>
        /// Gets or sets a delegate of the GetCICount method.
        /// </summary>
        public DaqTask.GetCICountDelegate GetCICount { get; set; }

        /// <summary>
        /// This is a read-only member with no paired set or reset. A test controls the count only
        /// through the getter delegate.
        /// </summary>
        void IDaqTask.GetCICount(string channel, out uint data)
        {
            // The count is unsigned, so the fallback is 0u. A delegate can return values up to
            // uint.MaxValue, which is 4294967295, without wrapping.
            data = 0;
            GetCICount?.Invoke(channel, out data);
        }

        /// <summary>
        /// Gets or sets a delegate of the GetCIOutputState method.
        /// </summary>
        public DaqTask.GetCIOutputStateDelegate GetCIOutputState { get; set; }

        /// <summary>
        /// This is a read-only member. The output state falls back to the zero value of Level1.
        /// </summary>
        void IDaqTask.GetCIOutputState(string channel, out Level1 data)
        {
            data = default(Level1);
            GetCIOutputState?.Invoke(channel, out data);
        }

        /// <summary>
        /// Gets or sets a delegate of the GetCITCReached method.
        /// </summary>
        public DaqTask.GetCITCReachedDelegate GetCITCReached { get; set; }

        /// <summary>
        /// This is a read-only member, and zero is returned when nothing is attached.
        /// </summary>
        void IDaqTask.GetCITCReached(string channel, out int data)
        {
            data = 0;
            GetCITCReached?.Invoke(channel, out data);
        }

        /// <summary>
        /// Gets or sets a delegate of the GetCICtrTimebaseMasterTimebaseDiv method.
        /// </summary>
        public DaqTask.GetCICtrTimebaseMasterTimebaseDivDelegate GetCICtrTimebaseMasterTimebaseDiv { get; set; }

        void IDaqTask.GetCICtrTimebaseMasterTimebaseDiv(string channel, out uint data)
        {
            // The divisor is unsigned and falls back to zero. Code that divides by it with integer
            // arithmetic will throw DivideByZeroException when no getter is attached.
            data = 0;
            GetCICtrTimebaseMasterTimebaseDiv?.Invoke(channel, out data);
        }

        /// <summary>
        /// Gets or sets a delegate of the SetCICtrTimebaseMasterTimebaseDiv method.
        /// </summary>
        public DaqTask.SetCICtrTimebaseMasterTimebaseDivDelegate SetCICtrTimebaseMasterTimebaseDiv { get; set; }

        /// <summary>
        /// The unsigned value is passed on as is. A negative int cannot reach this path without an
        /// explicit cast by the caller.
        /// </summary>
        void IDaqTask.SetCICtrTimebaseMasterTimebaseDiv(string channel, uint data) => SetCICtrTimebaseMasterTimebaseDiv?.Invoke(channel, data);

        /// <summary>
        /// Gets or sets a delegate of the ResetCICtrTimebaseMasterTimebaseDiv method.
        /// </summary>
        public DaqTask.ResetCICtrTimebaseMasterTimebaseDivDelegate ResetCICtrTimebaseMasterTimebaseDiv { get; set; }

        void IDaqTask.ResetCICtrTimebaseMasterTimebaseDiv(string channel) => ResetCICtrTimebaseMasterTimebaseDiv?.Invoke(channel);

        /// <summary>
        /// Gets or sets a delegate of the GetCISampClkOverrunBehavior method.
        /// </summary>
        public DaqTask.GetCISampClkOverrunBehaviorDelegate GetCISampClkOverrunBehavior { get; set; }

        void IDaqTask.GetCISampClkOverrunBehavior(string channel, out SampClkOverrunBehavior data)
        {
            // The overrun behavior falls back to the zero value of SampClkOverrunBehavior.
            data = default(SampClkOverrunBehavior);
            GetCISampClkOverrunBehavior?.Invoke(channel, out data);
        }

        /// <summary>
        /// Gets or sets a delegate of the SetCISampClkOverrunBehavior method.
        /// </summary>
        public DaqTask.SetCISampClkOverrunBehaviorDelegate SetCISampClkOverrunBehavior { get; set; }

        void IDaqTask.SetCISampClkOverrunBehavior(string channel, SampClkOverrunBehavior data) => SetCISampClkOverrunBehavior?.Invoke(channel, data);

        /// <summary>
        /// Gets or sets a delegate of the ResetCISampClkOverrunBehavior method.
        /// </summary>
        public DaqTask.ResetCISampClkOverrunBehaviorDelegate ResetCISampClkOverrunBehavior { get; set; }

        void IDaqTask.ResetCISampClkOverrunBehavior(string channel) => ResetCISampClkOverrunBehavior?.Invoke(channel);

        /// <summary>
        /// Gets or sets a delegate of the GetCISampClkOverrunSentinelVal method.
        /// </summary>
        public DaqTask.GetCISampClkOverrunSentinelValDelegate GetCISampClkOverrunSentinelVal { get; set; }

        void IDaqTask.GetCISampClkOverrunSentinelVal(string channel, out int data)
        {
            // The sentinel value is a signed int, so a delegate may return negative values. The
            // fallback is zero.
            data = 0;
            GetCISampClkOverrunSentinelVal?.Invoke(channel, out data);
        }

        /// <summary>
        /// Gets or sets a delegate of the SetCISampClkOverrunSentinelVal method.
        /// </summary>
        public DaqTask.SetCISampClkOverrunSentinelValDelegate SetCISampClkOverrunSentinelVal { get; set; }

        void IDaqTask.SetCISampClkOverrunSentinelVal(string channel, int data) => SetCISampClkOverrunSentinelVal?.Invoke(channel, data);

        /// <summary>
        /// Gets or sets a delegate of the ResetCISampClkOverrunSentinelVal method.
        /// </summary>
        public DaqTask.ResetCISampClkOverrunSentinelValDelegate ResetCISampClkOverrunSentinelVal { get; set; }

        void IDaqTask.ResetCISampClkOverrunSentinelVal(string channel) => ResetCISampClkOverrunSentinelVal?.Invoke(channel);

        /// <summary>
        /// Gets or sets a delegate of the GetCIDataXferMech method.
        /// </summary>
        public DaqTask.GetCIDataXferMechDelegate GetCIDataXferMech { get; set; }

        void IDaqTask.GetCIDataXferMech(string channel, out DataTransferMechanism data)
        {
            // The transfer mechanism falls back to the zero value of DataTransferMechanism.
            data = default(DataTransferMechanism);
            GetCIDataXferMech?.Invoke(channel, out data);
        }

        /// <summary>
        /// Gets or sets a delegate of the SetCIDataXferMech method.
        /// </summary>
        public DaqTask.SetCIDataXferMechDelegate SetCIDataXferMech { get; set; }

        void IDaqTask.SetCIDataXferMech(string channel, DataTransferMechanism data) => SetCIDataXferMech?.Invoke(channel, data);

        /// <summary>
        /// Gets or sets a delegate of the ResetCIDataXferMech method.
        /// </summary>
        public DaqTask.ResetCIDataXferMechDelegate ResetCIDataXferMech { get; set; }

        void IDaqTask.ResetCIDataXferMech(string channel) => ResetCIDataXferMech?.Invoke(channel);

        /// <summary>
        /// Gets or sets a delegate of the GetCIDataXferReqCond method.
        /// </summary>
        public DaqTask.GetCIDataXferReqCondDelegate GetCIDataXferReqCond { get; set; }

        void IDaqTask.GetCIDataXferReqCond(string channel, out InputDataTransferCondition data)
        {
            // The request condition falls back to the zero value of InputDataTransferCondition.
            data = default(InputDataTransferCondition);
            GetCIDataXferReqCond?.Invoke(channel, out data);
        }

        /// <summary>
        /// Gets or sets a delegate of the SetCIDataXferReqCond method.
        /// </summary>
        public DaqTask.SetCIDataXferReqCondDelegate SetCIDataXferReqCond { get; set; }

        void IDaqTask.SetCIDataXferReqCond(string channel, InputDataTransferCondition data) => SetCIDataXferReqCond?.Invoke(channel, data);

        /// <summary>
        /// Gets or sets a delegate of the ResetCIDataXferReqCond method.
        /// </summary>
        public DaqTask.ResetCIDataXferReqCondDelegate ResetCIDataXferReqCond { get; set; }

        void IDaqTask.ResetCIDataXferReqCond(string channel) => ResetCIDataXferReqCond?.Invoke(channel);

        /// <summary>
        /// Gets or sets a delegate of the GetCIUsbXferReqSize method.
        /// </summary>
        public DaqTask.GetCIUsbXferReqSizeDelegate GetCIUsbXferReqSize { get; set; }

        void IDaqTask.GetCIUsbXferReqSize(string channel, out uint data)
        {
            // The request size falls back to zero when no getter is attached.
            data = 0;
            GetCIUsbXferReqSize?.Invoke(channel, out data);
        }

        /// <summary>
        /// Gets or sets a delegate of the SetCIUsbXferReqSize method.
        /// </summary>
        public DaqTask.SetCIUsbXferReqSizeDelegate SetCIUsbXferReqSize { get; set; }

        void IDaqTask.SetCIUsbXferReqSize(string channel, uint data) => SetCIUsbXferReqSize?.Invoke(channel, data);

        /// <summary>
        /// Gets or sets a delegate of the ResetCIUsbXferReqSize method.
        /// </summary>
        public DaqTask.ResetCIUsbXferReqSizeDelegate ResetCIUsbXferReqSize { get; set; }

        void IDaqTask.ResetCIUsbXferReqSize(string channel) => ResetCIUsbXferReqSize?.Invoke(channel);

        /// <summary>
        /// Gets or sets a delegate of the GetCIUsbXferReqCount method.
        /// </summary>
        public DaqTask.GetCIUsbXferReqCountDelegate GetCIUsbXferReqCount { get; set; }

        void IDaqTask.GetCIUsbXferReqCount(string channel, out uint data)
        {
            // The request count falls back to zero when no getter is attached.
            data = 0;
            GetCIUsbXferReqCount?.Invoke(channel, out data);
        }

        /// <summary>
        /// Gets or sets a delegate of the SetCIUsbXferReqCount method.
        /// </summary>
        public DaqTask.SetCIUsbXferReqCountDelegate SetCIUsbXferReqCount { get; set; }

        void IDaqTask.SetCIUsbXferReqCount(string channel, uint data) => SetCIUsbXferReqCount?.Invoke(channel, data);

        /// <summary>
        /// Gets or sets a delegate of the ResetCIUsbXferReqCount method.
        /// </summary>
        public DaqTask.ResetCIUsbXferReqCountDelegate ResetCIUsbXferReqCount { get; set; }

        void IDaqTask.ResetCIUsbXferReqCount(string channel) => ResetCIUsbXferReqCount?.Invoke(channel);

        /// <summary>
        /// Gets or sets a delegate of the GetCIMemMapEnable method.
        /// </summary>
        public DaqTask.GetCIMemMapEnableDelegate GetCIMemMapEnable { get; set; }

        void IDaqTask.GetCIMemMapEnable(string channel, out int data)
        {
            // The memory map flag falls back to zero.
            data = 0;
            GetCIMemMapEnable?.Invoke(channel, out data);
        }

        /// <summary>
        /// Gets or sets a delegate of the SetCIMemMapEnable method.
        /// </summary>
        public DaqTask.SetCIMemMapEnableDelegate SetCIMemMapEnable { get; set; }

        void IDaqTask.SetCIMemMapEnable(string channel, int data) => SetCIMemMapEnable?.Invoke(channel, data);

        /// <summary>
        /// Gets or sets a delegate of the ResetCIMemMapEnable method.
        /// </summary>
        public DaqTask.ResetCIMemMapEnableDelegate ResetCIMemMapEnable { get; set; }

        void IDaqTask.ResetCIMemMapEnable(string channel) => ResetCIMemMapEnable?.Invoke(channel);

        /// <summary>
        /// Gets or sets a delegate of the GetCINumPossiblyInvalidSamps method.
        /// </summary>
        public DaqTask.GetCINumPossiblyInvalidSampsDelegate GetCINumPossiblyInvalidSamps { get; set; }

        /// <summary>
        /// This is a read-only member, and the sample count falls back to zero.
        /// </summary>
        void IDaqTask.GetCINumPossiblyInvalidSamps(string channel, out uint data)
        {
            data = 0;
            GetCINumPossiblyInvalidSamps?.Invoke(channel, out data);
        }

        /// <summary>
        /// Gets or sets a delegate of the GetCIDupCountPrevent method.
        /// </summary>
        public DaqTask.GetCIDupCountPreventDelegate GetCIDupCountPrevent { get; set; }

        void IDaqTask.GetCIDupCountPrevent(string channel, out int data)
        {
            // The duplicate count flag falls back to zero.
            data = 0;
            GetCIDupCountPrevent?.Invoke(channel, out data);
        }

        /// <summary>
        /// Gets or sets a delegate of the SetCIDupCountPrevent method.
        /// </summary>
        public DaqTask.SetCIDupCountPreventDelegate SetCIDupCountPrevent { get; set; }

        void IDaqTask.SetCIDupCountPrevent(string channel, int data) => SetCIDupCountPrevent?.Invoke(channel, data);

        /// <summary>
        /// Gets or sets a delegate of the ResetCIDupCountPrevent method.
        /// </summary>
        public DaqTask.ResetCIDupCountPreventDelegate ResetCIDupCountPrevent { get; set; }

        void IDaqTask.ResetCIDupCountPrevent(string channel) => ResetCIDupCountPrevent?.Invoke(channel);

        /// <summary>
        /// Gets or sets a delegate of the GetCIPrescaler method.
        /// </summary>
        public DaqTask.GetCIPrescalerDelegate GetCIPrescaler { get; set; }

        void IDaqTask.GetCIPrescaler(string channel, out uint data)
        {
            // The prescaler falls back to zero. Code that divides by it with integer arithmetic
            // will throw when no getter is attached.
            data = 0;
            GetCIPrescaler?.Invoke(channel, out data);
        }

        /// <summary>
        /// Gets or sets a delegate of the SetCIPrescaler method.
        /// </summary>
        public DaqTask.SetCIPrescalerDelegate SetCIPrescaler { get; set; }

        void IDaqTask.SetCIPrescaler(string channel, uint data) => SetCIPrescaler?.Invoke(channel, data);

        /// <summary>
        /// Gets or sets a delegate of the ResetCIPrescaler method.
        /// </summary>
        public DaqTask.ResetCIPrescalerDelegate ResetCIPrescaler { get; set; }

        void IDaqTask.ResetCIPrescaler(string channel) => ResetCIPrescaler?.Invoke(channel);

        /// <summary>
        /// Gets or sets a delegate of the GetCIMaxMeasPeriod method.
        /// </summary>
        public DaqTask.GetCIMaxMeasPeriodDelegate GetCIMaxMeasPeriod { get; set; }

        void IDaqTask.GetCIMaxMeasPeriod(string channel, out double data)
        {
            // The maximum period falls back to zero when no getter is attached.
            data = 0;
            GetCIMaxMeasPeriod?.Invoke(channel, out data);
        }

        /// <summary>
        /// Gets or sets a delegate of the SetCIMaxMeasPeriod method.
        /// </summary>
        public DaqTask.SetCIMaxMeasPeriodDelegate SetCIMaxMeasPeriod { get; set; }

        void IDaqTask.SetCIMaxMeasPeriod(string channel, double data) => SetCIMaxMeasPeriod?.Invoke(channel, data);

        /// <summary>
        /// Gets or sets a delegate of the ResetCIMaxMeasPeriod method.
        /// </summary>
        public DaqTask.ResetCIMaxMeasPeriodDelegate ResetCIMaxMeasPeriod { get; set; }

        void IDaqTask.ResetCIMaxMeasPeriod(string channel) => ResetCIMaxMeasPeriod?.Invoke(channel);

        /// <summary>
        /// Gets or sets a delegate of the GetCOOutputType method.
        /// </summary>
        public DaqTask.GetCOOutputTypeDelegate GetCOOutputType { get; set; }

        /// <summary>
        /// This is a read-only member. The output type falls back to the zero value of
        /// COOutputType.
        /// </summary>
        void IDaqTask.GetCOOutputType(string channel, out COOutputType data)
        {
            data = default(COOutputType);
            GetCOOutputType?.Invoke(channel, out data);
        }

        /// <summary>
        /// Gets or sets a delegate of the GetCOPulseIdleState method.
        /// </summary>
        public DaqTask.GetCOPulseIdleStateDelegate GetCOPulseIdleState { get; set; }

        void IDaqTask.GetCOPulseIdleState(string channel, out Level1 data)
        {
            // The idle state falls back to the zero value of Level1, the same default the counter
            // input output state uses.
            data = default(Level1);
            GetCOPulseIdleState?.Invoke(channel, out data);
        }

        /// <summary>
        /// Gets or sets a delegate of the SetCOPulseIdleState method.
        /// </summary>
        public DaqTask.SetCOPulseIdleStateDelegate SetCOPulseIdleState { get; set; }

        /// <summary>
        /// The level is passed to the delegate unchanged. With no delegate attached, the call has
        /// no effect.
        /// </summary>
        void IDaqTask.SetCOPulseIdleState(string channel, Level1 data) => SetCOPulseIdleState?.Invoke(channel, data);

        /// <summary>
        /// Gets or sets a delegate of the ResetCOPulseIdleState method.
        /// </summary>
        public DaqTask.ResetCOPulseIdleStateDelegate ResetCOPulseIdleState { get; set; }
    }
}

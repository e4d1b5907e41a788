/*
 * Gives tests a configurable IDaqTask for the per-channel property members: each member's
 * behaviour comes from a delegate the test assigns. Every explicit interface implementation here
 * only forwards its channel name, and any value, to the public delegate property of the same name,
 * using a null-conditional call. Getters first store a fallback in their out parameter: null for
 * arrays and strings, and default(T) for numbers and enums. An unassigned property therefore makes
 * a getter return that fallback instead of throwing. Setters and resets with no handler do
 * nothing, and the class keeps no state of its own, so any recording or checking of calls lives in
 * the assigned delegates.
 */
using NationalInstruments.DAQmx.Api.Internal;

namespace NationalInstruments.DAQmx.Api.Test.Internal
{
    /// <summary>
    /// Test implementation of IDaqTask
    /// </summary>
    internal partial class DaqTask : IDaqTask
    {
        /// <summary>
        /// Every interface member in this class has a delegate type declared next to it with the
        /// same parameter list. A lambda assigned to the matching property is therefore checked at
        /// compile time against the exact shape of the interface call.
        /// </summary>
        public delegate void ResetAIChanCalPolyForwardCoeffDelegate(string channel);
        /// <summary>
        /// This auto-property has no initializer and starts as null, so the explicit implementation
        /// below returns without doing anything until a test assigns a handler. Combining handlers
        /// with += produces a multicast delegate, and each handler then runs in the order it was
        /// added.
        /// </summary>
        public ResetAIChanCalPolyForwardCoeffDelegate ResetAIChanCalPolyForwardCoeff { get; set; }
        /// <summary>
        /// Implementing the member explicitly lets it share its name with the public property. A
        /// call through an IDaqTask reference reaches this method, while the same name on a DaqTask
        /// reference resolves to the property. The channel string is passed on unchanged, null and
        /// empty values included, since nothing here validates it.
        /// </summary>
        void IDaqTask.ResetAIChanCalPolyForwardCoeff(string channel)
        {
            // The null-conditional operator evaluates the property only once, so the null check
            // and the invocation see the same delegate even if the property is reassigned
            // concurrently. An exception thrown by the handler is not caught here and reaches the
            // caller of the interface method, which lets a test make this call fail.
            ResetAIChanCalPolyForwardCoeff?.Invoke(channel);
        }

        /// <summary>
        /// Action and Func have no form with out parameters, which is why getters need their own
        /// delegate types. A lambda for this one must state the out modifier and parameter types
        /// explicitly, for example (string c, out double[] d) =&gt; d = new[] { 1.0, 2.0 }.
        /// </summary>
        public delegate void GetAIChanCalPolyReverseCoeffDelegate(string channel, out double[] data);
        /// <summary>
        /// Handlers may capture variables from the test. A test can then change what the getter
        /// reports between calls by updating a captured variable instead of reassigning the
        /// property.
        /// </summary>
        public GetAIChanCalPolyReverseCoeffDelegate GetAIChanCalPolyReverseCoeff { get; set; }
        void IDaqTask.GetAIChanCalPolyReverseCoeff(string channel, out double[] data)
        {
            // An out parameter must be definitely assigned before the method returns, and the
            // invocation below is skipped when no handler is set, so the fallback is stored first.
            // Without a handler the caller therefore receives null, not an empty array, and
            // reading Length on it would throw.
            data = null;
            // A handler must assign data itself, and its value replaces the null stored above.
            // When several handlers are combined, each one writes to the same out variable in
            // turn. With handlers assigning arrays of length 1 and then 3, the caller ends up with
            // the length 3 array.
            GetAIChanCalPolyReverseCoeff?.Invoke(channel, out data);
        }

        public delegate void SetAIChanCalPolyReverseCoeffDelegate(string channel, double[] data);
        public SetAIChanCalPolyReverseCoeffDelegate SetAIChanCalPolyReverseCoeff { get; set; }
        void IDaqTask.SetAIChanCalPolyReverseCoeff(string channel, double[] data)
        {
            // The caller's array reference is handed to the handler without being copied here. A
            // handler that stores it will see later changes the caller makes to that array's
            // elements, and a null array is forwarded as null.
            SetAIChanCalPolyReverseCoeff?.Invoke(channel, data);
        }

        public delegate void ResetAIChanCalPolyReverseCoeffDelegate(string channel);
        /// <summary>
        /// A reset returns nothing, so a handler is the only way a test can observe it, for example
        /// by adding the channel name to a list that the test checks afterwards.
        /// </summary>
        public ResetAIChanCalPolyReverseCoeffDelegate ResetAIChanCalPolyReverseCoeff { get; set; }
        void IDaqTask.ResetAIChanCalPolyReverseCoeff(string channel)
        {
            ResetAIChanCalPolyReverseCoeff?.Invoke(channel);
        }

        public delegate void GetAIChanCalOperatorNameDelegate(string channel, out string data);
        public GetAIChanCalOperatorNameDelegate GetAIChanCalOperatorName { get; set; }
        void IDaqTask.GetAIChanCalOperatorName(string channel, out string data)
        {
            // Strings fall back to null, not to an empty string, when no handler is assigned, so a
            // caller comparing the result with an empty string sees a mismatch.
            data = null;
            GetAIChanCalOperatorName?.Invoke(channel, out data);
        }

        public delegate void SetAIChanCalOperatorNameDelegate(string channel, string data);
        public SetAIChanCalOperatorNameDelegate SetAIChanCalOperatorName { get; set; }
        void IDaqTask.SetAIChanCalOperatorName(string channel, string data)
        {
            // The string value reaches the handler exactly as the caller passed it; no trimming,
            // length limit or null check happens in this class.
            SetAIChanCalOperatorName?.Invoke(channel, data);
        }

        public delegate void ResetAIChanCalOperatorNameDelegate(string channel);
        public ResetAIChanCalOperatorNameDelegate ResetAIChanCalOperatorName { get; set; }
        void IDaqTask.ResetAIChanCalOperatorName(string channel)
        {
            ResetAIChanCalOperatorName?.Invoke(channel);
        }

        public delegate void GetAIChanCalDescDelegate(string channel, out string data);
        /// <summary>
        /// Get, set and reset for this member are three separate properties with no shared backing
        /// value. A test that wants a set to affect a later get must connect them itself, for
        /// instance by having both handlers read and write one captured local.
        /// </summary>
        public GetAIChanCalDescDelegate GetAIChanCalDesc { get; set; }
        void IDaqTask.GetAIChanCalDesc(string channel, out string data)
        {
            data = null;
            GetAIChanCalDesc?.Invoke(channel, out data);
        }

        public delegate void SetAIChanCalDescDelegate(string channel, string data);
        public SetAIChanCalDescDelegate SetAIChanCalDesc { get; set; }
        void IDaqTask.SetAIChanCalDesc(string channel, string data)
        {
            SetAIChanCalDesc?.Invoke(channel, data);
        }

        public delegate void ResetAIChanCalDescDelegate(string channel);
        /// <summary>
        /// If a test assigns only the getter, calls to set or reset this member are silently
        /// ignored rather than reported. A test that needs to detect unexpected calls has to assign
        /// handlers that fail for them.
        /// </summary>
        public ResetAIChanCalDescDelegate ResetAIChanCalDesc { get; set; }
        void IDaqTask.ResetAIChanCalDesc(string channel)
        {
            ResetAIChanCalDesc?.Invoke(channel);
        }

        public delegate void GetAIChanCalVerifRefValsDelegate(string channel, out double[] data);
        /// <summary>
        /// The reference values and the acquired values are held by unrelated properties. Nothing
        /// in this class compares their lengths, so any pairing a test expects between the two
        /// arrays must be checked in its own handlers.
        /// </summary>
        public GetAIChanCalVerifRefValsDelegate GetAIChanCalVerifRefVals { get; set; }
        void IDaqTask.GetAIChanCalVerifRefVals(string channel, out double[] data)
        {
            data = null;
            GetAIChanCalVerifRefVals?.Invoke(channel, out data);
        }

        public delegate void SetAIChanCalVerifRefValsDelegate(string channel, double[] data);
        public SetAIChanCalVerifRefValsDelegate SetAIChanCalVerifRefVals { get; set; }
        void IDaqTask.SetAIChanCalVerifRefVals(string channel, double[] data)
        {
            SetAIChanCalVerifRefVals?.Invoke(channel, data);
        }

        public delegate void ResetAIChanCalVerifRefValsDelegate(string channel);
        /// <summary>
        /// Reset handlers receive only the channel name. With none assigned, nothing in this class
        /// records that a reset was requested.
        /// </summary>
        public ResetAIChanCalVerifRefValsDelegate ResetAIChanCalVerifRefVals { get; set; }
        void IDaqTask.ResetAIChanCalVerifRefVals(string channel)
        {
            ResetAIChanCalVerifRefVals?.Invoke(channel);
        }

        public delegate void GetAIChanCalVerifAcqValsDelegate(string channel, out double[] data);
        /// <summary>
        /// As with every array getter here, a handler may assign null, an empty array or an array
        /// of any length, and the caller receives exactly that reference.
        /// </summary>
        public GetAIChanCalVerifAcqValsDelegate GetAIChanCalVerifAcqVals { get; set; }
        void IDaqTask.GetAIChanCalVerifAcqVals(string channel, out double[] data)
        {
            data = null;
            GetAIChanCalVerifAcqVals?.Invoke(channel, out data);
        }

        public delegate void SetAIChanCalVerifAcqValsDelegate(string channel, double[] data);
        public SetAIChanCalVerifAcqValsDelegate SetAIChanCalVerifAcqVals { get; set; }
        void IDaqTask.SetAIChanCalVerifAcqVals(string channel, double[] data)
        {
            SetAIChanCalVerifAcqVals?.Invoke(channel, data);
        }

        public delegate void ResetAIChanCalVerifAcqValsDelegate(string channel);
        public ResetAIChanCalVerifAcqValsDelegate ResetAIChanCalVerifAcqVals { get; set; }
        void IDaqTask.ResetAIChanCalVerifAcqVals(string channel)
        {
            ResetAIChanCalVerifAcqVals?.Invoke(channel);
        }

        public delegate void GetAIRngHighDelegate(string channel, out double data);
        public GetAIRngHighDelegate GetAIRngHigh { get; set; }
        void IDaqTask.GetAIRngHigh(string channel, out double data)
        {
            // For value types the fallback is default(double), which is 0.0. With no handler a
            // call to this getter reports 0.0, and after assigning (string c, out double d) => d =
            // 10.0 the same call reports 10.0.
            data = default(double);
            GetAIRngHigh?.Invoke(channel, out data);
        }

        public delegate void SetAIRngHighDelegate(string channel, double data);
        /// <summary>
        /// The double value is passed through unchanged, so NaN, infinity or negative numbers reach
        /// the handler without any range check.
        /// </summary>
        public SetAIRngHighDelegate SetAIRngHigh { get; set; }
        void IDaqTask.SetAIRngHigh(string channel, double data)
        {
            SetAIRngHigh?.Invoke(channel, data);
        }

        public delegate void ResetAIRngHighDelegate(string channel);
        public ResetAIRngHighDelegate ResetAIRngHigh { get; set; }
        void IDaqTask.ResetAIRngHigh(string channel)
        {
            ResetAIRngHigh?.Invoke(channel);
        }

        public delegate void GetAIRngLowDelegate(string channel, out double data);
        /// <summary>
        /// The low and high range values are independent properties, and this class never compares
        /// them. A test can report a low of 5.0 with a high of 1.0, and both pass through as given.
        /// </summary>
        public GetAIRngLowDelegate GetAIRngLow { get; set; }
        void IDaqTask.GetAIRngLow(string channel, out double data)
        {
            data = default(double);
            GetAIRngLow?.Invoke(channel, out data);
        }

        public delegate void SetAIRngLowDelegate(string channel, double data);
        public SetAIRngLowDelegate SetAIRngLow { get; set; }
        void IDaqTask.SetAIRngLow(string channel, double data)
        {
            SetAIRngLow?.Invoke(channel, data);
        }

        public delegate void ResetAIRngLowDelegate(string channel);
        public ResetAIRngLowDelegate ResetAIRngLow { get; set; }
        void IDaqTask.ResetAIRngLow(string channel)
        {
            ResetAIRngLow?.Invoke(channel);
        }

        public delegate void GetAIDCOffsetDelegate(string channel, out double data);
        public GetAIDCOffsetDelegate GetAIDCOffset { get; set; }
        void IDaqTask.GetAIDCOffset(string channel, out double data)
        {
            // A reported offset of 0.0 from the fallback looks the same to the caller as a handler
            // that really returns 0.0. A test that must tell these apart can record in its handler
            // that it was invoked.
            data = default(double);
            GetAIDCOffset?.Invoke(channel, out data);
        }

        public delegate void SetAIDCOffsetDelegate(string channel, double data);
        public SetAIDCOffsetDelegate SetAIDCOffset { get; set; }
        void IDaqTask.SetAIDCOffset(string channel, double data)
        {
            SetAIDCOffset?.Invoke(channel, data);
        }

        public delegate void ResetAIDCOffsetDelegate(string channel);
        public ResetAIDCOffsetDelegate ResetAIDCOffset { get; set; }
        void IDaqTask.ResetAIDCOffset(string channel)
        {
            ResetAIDCOffset?.Invoke(channel);
        }

        public delegate void GetAIGainDelegate(string channel, out double data);
        public GetAIGainDelegate GetAIGain { get; set; }
        void IDaqTask.GetAIGain(string channel, out double data)
        {
            data = default(double);
            GetAIGain?.Invoke(channel, out data);
        }

        public delegate void SetAIGainDelegate(string channel, double data);
        /// <summary>
        /// Assigning a new handler replaces the previous one entirely, while += keeps both. With
        /// two setter handlers combined, both receive the same channel and value.
        /// </summary>
        public SetAIGainDelegate SetAIGain { get; set; }
        void IDaqTask.SetAIGain(string channel, double data)
        {
            SetAIGain?.Invoke(channel, data);
        }

        public delegate void ResetAIGainDelegate(string channel);
        public ResetAIGainDelegate ResetAIGain { get; set; }
        void IDaqTask.ResetAIGain(string channel)
        {
            ResetAIGain?.Invoke(channel);
        }

        public delegate void GetAISampAndHoldEnableDelegate(string channel, out int data);
        public GetAISampAndHoldEnableDelegate GetAISampAndHoldEnable { get; set; }
        void IDaqTask.GetAISampAndHoldEnable(string channel, out int data)
        {
            // Enable flags are carried as int rather than bool. The fallback is 0, and any integer
            // a handler or caller supplies, such as 1 or -1, passes through without being changed
            // to 0 or 1.
            data = default(int);
            GetAISampAndHoldEnable?.Invoke(channel, out data);
        }

        public delegate void SetAISampAndHoldEnableDelegate(string channel, int data);
        public SetAISampAndHoldEnableDelegate SetAISampAndHoldEnable { get; set; }
        void IDaqTask.SetAISampAndHoldEnable(string channel, int data)
        {
            SetAISampAndHoldEnable?.Invoke(channel, data);
        }

        public delegate void ResetAISampAndHoldEnableDelegate(string channel);
        public ResetAISampAndHoldEnableDelegate ResetAISampAndHoldEnable { get; set; }
        void IDaqTask.ResetAISampAndHoldEnable(string channel)
        {
            ResetAISampAndHoldEnable?.Invoke(channel);
        }

        public delegate void GetAIAutoZeroModeDelegate(string channel, out AutoZeroType1 data);
        public GetAIAutoZeroModeDelegate GetAIAutoZeroMode { get; set; }
        void IDaqTask.GetAIAutoZeroMode(string channel, out AutoZeroType1 data)
        {
            // default(AutoZeroType1) is the enum value whose underlying number is zero, whether or
            // not the enum declares a member with that value, so an unconfigured getter may report
            // an unnamed value.
            data = default(AutoZeroType1);
            GetAIAutoZeroMode?.Invoke(channel, out data);
        }

        public delegate void SetAIAutoZeroModeDelegate(string channel, AutoZeroType1 data);
        public SetAIAutoZeroModeDelegate SetAIAutoZeroMode { get; set; }
        void IDaqTask.SetAIAutoZeroMode(string channel, AutoZeroType1 data)
        {
            // Enum arguments are not checked against the declared members before forwarding, so a
            // cast value such as (AutoZeroType1)99 reaches the handler exactly as given.
            SetAIAutoZeroMode?.Invoke(channel, data);
        }

        public delegate void ResetAIAutoZeroModeDelegate(string channel);
        public ResetAIAutoZeroModeDelegate ResetAIAutoZeroMode { get; set; }
        void IDaqTask.ResetAIAutoZeroMode(string channel)
        {
            ResetAIAutoZeroMode?.Invoke(channel);
        }

        public delegate void GetAIChopEnableDelegate(string channel, out int data);
        public GetAIChopEnableDelegate GetAIChopEnable { get; set; }
        void IDaqTask.GetAIChopEnable(string channel, out int data)
        {
            // As with the other int flags, a caller sees the zero fallback when no handler is set,
            // whatever meaning zero has for this member.
            data = default(int);
            GetAIChopEnable?.Invoke(channel, out data);
        }

        public delegate void SetAIChopEnableDelegate(string channel, int data);
        public SetAIChopEnableDelegate SetAIChopEnable { get; set; }
        void IDaqTask.SetAIChopEnable(string channel, int data)
        {
            SetAIChopEnable?.Invoke(channel, data);
        }

        public delegate void ResetAIChopEnableDelegate(string channel);
        public ResetAIChopEnableDelegate ResetAIChopEnable { get; set; }
        void IDaqTask.ResetAIChopEnable(string channel)
        {
            ResetAIChopEnable?.Invoke(channel);
        }

        public delegate void GetAIDataXferMaxRateDelegate(string channel, out double data);
        public GetAIDataXferMaxRateDelegate GetAIDataXferMaxRate { get; set; }
        void IDaqTask.GetAIDataXferMaxRate(string channel, out double data)
        {
            data = default(double);
            GetAIDataXferMaxRate?.Invoke(channel, out data);
        }

        public delegate void SetAIDataXferMaxRateDelegate(string channel, double data);
        public SetAIDataXferMaxRateDelegate SetAIDataXferMaxRate { get; set; }
        /// <summary>
        /// The setter accepts any double, including 0.0 and negative rates, and leaves their
        /// interpretation to the handler.
        /// </summary>
        void IDaqTask.SetAIDataXferMaxRate(string channel, double data)
        {
            SetAIDataXferMaxRate?.Invoke(channel, data);
        }

        public delegate void ResetAIDataXferMaxRateDelegate(string channel);
        public ResetAIDataXferMaxRateDelegate ResetAIDataXferMaxRate { get; set; }
        void IDaqTask.ResetAIDataXferMaxRate(string channel)
        {
            ResetAIDataXferMaxRate?.Invoke(channel);
        }

        public delegate void GetAIDataXferMechDelegate(string channel, out DataTransferMechanism data);
        public GetAIDataXferMechDelegate GetAIDataXferMech { get; set; }
        void IDaqTask.GetAIDataXferMech(string channel, out DataTransferMechanism data)
        {
            // The fallback is the zero-valued DataTransferMechanism. As with the other enum
            // getters, it need not match a named member.
            data = default(DataTransferMechanism);
            GetAIDataXferMech?.Invoke(channel, out data);
        }

        public delegate void SetAIDataXferMechDelegate(string channel, DataTransferMechanism data);
        public SetAIDataXferMechDelegate SetAIDataXferMech { get; set; }
        void IDaqTask.SetAIDataXferMech(string channel, DataTransferMechanism data)
        {
            SetAIDataXferMech?.Invoke(channel, data);
        }

        public delegate void ResetAIDataXferMechDelegate(string channel);
        public ResetAIDataXferMechDelegate ResetAIDataXferMech { get; set; }
        void IDaqTask.ResetAIDataXferMech(string channel)
        {
            ResetAIDataXferMech?.Invoke(channel);
        }

        public delegate void GetAIDataXferReqCondDelegate(string channel, out InputDataTransferCondition data);
        public GetAIDataXferReqCondDelegate GetAIDataXferReqCond { get; set; }
        void IDaqTask.GetAIDataXferReqCond(string channel, out InputDataTransferCondition data)
        {
            // Every enum-typed getter in this class uses default(T) in the same way. Setting this
            // property back to null returns the getter to the zero value of
            // InputDataTransferCondition.
            data = default(InputDataTransferCondition);
            GetAIDataXferReqCond?.Invoke(channel, out data);
        }

        public delegate void SetAIDataXferReqCondDelegate(string channel, InputDataTransferCondition data);
        public SetAIDataXferReqCondDelegate SetAIDataXferReqCond { get; set; }
        void IDaqTask.SetAIDataXferReqCond(string channel, InputDataTransferCondition data)
        {
            SetAIDataXferReqCond?.Invoke(channel, data);
        }

        public delegate void ResetAIDataXferReqCondDelegate(string channel);
        public ResetAIDataXferReqCondDelegate ResetAIDataXferReqCond { get; set; }
        void IDaqTask.ResetAIDataXferReqCond(string channel)
        {
            ResetAIDataXferReqCond?.Invoke(channel);
        }

        public delegate void GetAIDataXferCustomThresholdDelegate(string channel, out uint data);
        public GetAIDataXferCustomThresholdDelegate GetAIDataXferCustomThreshold { get; set; }
        void IDaqTask.GetAIDataXferCustomThreshold(string channel, out uint data)
        {
            // The uint fallback is 0, and setters accept the whole uint range from 0 to 4294967295
            // with no narrower limit imposed here.
            data = default(uint);
            GetAIDataXferCustomThreshold?.Invoke(channel, out data);
        }

        public delegate void SetAIDataXferCustomThresholdDelegate(string channel, uint data);
        public SetAIDataXferCustomThresholdDelegate SetAIDataXferCustomThreshold { get; set; }
        void IDaqTask.SetAIDataXferCustomThreshold(string channel, uint data)
        {
            SetAIDataXferCustomThreshold?.Invoke(channel, data);
        }

        public delegate void ResetAIDataXferCustomThresholdDelegate(string channel);
        public ResetAIDataXferCustomThresholdDelegate ResetAIDataXferCustomThreshold { get; set; }
        void IDaqTask.ResetAIDataXferCustomThreshold(string channel)
        {
            ResetAIDataXferCustomThreshold?.Invoke(channel);
        }

        public delegate void GetAIUsbXferReqSizeDelegate(string channel, out uint data);
        /// <summary>
        /// The request size and request count are separate uint properties. The class does not
        /// multiply or otherwise relate them, so any combined limit has to be modelled in the
        /// handlers.
        /// </summary>
        public GetAIUsbXferReqSizeDelegate GetAIUsbXferReqSize { get; set; }
        void IDaqTask.GetAIUsbXferReqSize(string channel, out uint data)
        {
            data = default(uint);
            GetAIUsbXferReqSize?.Invoke(channel, out data);
        }

        public delegate void SetAIUsbXferReqSizeDelegate(string channel, uint data);
        public SetAIUsbXferReqSizeDelegate SetAIUsbXferReqSize { get; set; }
        void IDaqTask.SetAIUsbXferReqSize(string channel, uint data)
        {
            SetAIUsbXferReqSize?.Invoke(channel, data);
        }

        public delegate void ResetAIUsbXferReqSizeDelegate(string channel);
        public ResetAIUsbXferReqSizeDelegate ResetAIUsbXferReqSize { get; set; }
        void IDaqTask.ResetAIUsbXferReqSize(string channel)
        {
            ResetAIUsbXferReqSize?.Invoke(channel);
        }

        public delegate void GetAIUsbXferReqCountDelegate(string channel, out uint data);
        public GetAIUsbXferReqCountDelegate GetAIUsbXferReqCount { get; set; }
        void IDaqTask.GetAIUsbXferReqCount(string channel, out uint data)
        {
            data = default(uint);
            GetAIUsbXferReqCount?.Invoke(channel, out data);
        }

        public delegate void SetAIUsbXferReqCountDelegate(string channel, uint data);
        public SetAIUsbXferReqCountDelegate SetAIUsbXferReqCount { get; set; }
        void IDaqTask.SetAIUsbXferReqCount(string channel, uint data)
        {
            SetAIUsbXferReqCount?.Invoke(channel, data);
        }

        public delegate void ResetAIUsbXferReqCountDelegate(string channel);
        public ResetAIUsbXferReqCountDelegate ResetAIUsbXferReqCount { get; set; }
        void IDaqTask.ResetAIUsbXferReqCount(string channel)
        {
            ResetAIUsbXferReqCount?.Invoke(channel);
        }

        public delegate void GetAIMemMapEnableDelegate(string channel, out int data);
        public GetAIMemMapEnableDelegate GetAIMemMapEnable { get; set; }
        void IDaqTask.GetAIMemMapEnable(string channel, out int data)
        {
            // Setting the property back to null at any time restores the fallback behaviour:
            // getters report 0, and setters and resets do nothing.
            data = default(int);
            GetAIMemMapEnable?.Invoke(channel, out data);
        }

        public delegate void SetAIMemMapEnableDelegate(string channel, int data);
        public SetAIMemMapEnableDelegate SetAIMemMapEnable { get; set; }
        void IDaqTask.SetAIMemMapEnable(string channel, int data)
        {
            SetAIMemMapEnable?.Invoke(channel, data);
        }

        public delegate void ResetAIMemMapEnableDelegate(string channel);
        public ResetAIMemMapEnableDelegate ResetAIMemMapEnable { get; set; }
        void IDaqTask.ResetAIMemMapEnable(string channel)
        {
            ResetAIMemMapEnable?.Invoke(channel);
        }

        public delegate void GetAIRawDataCompressionTypeDelegate(string channel, out RawDataCompressionType data);
        public GetAIRawDataCompressionTypeDelegate GetAIRawDataCompressionType { get; set; }
        void IDaqTask.GetAIRawDataCompressionType(string channel, out RawDataCompressionType data)
        {
            data = default(RawDataCompressionType);
            GetAIRawDataCompressionType?.Invoke(channel, out data);
        }

        public delegate void SetAIRawDataCompressionTypeDelegate(string channel, RawDataCompressionType data);
        public SetAIRawDataCompressionTypeDelegate SetAIRawDataCompressionType { get; set; }
        /// <summary>
        /// Nothing here links the compression type to the compressed sample size below, so setting
        /// one does not change what the other's getter reports.
        /// </summary>
        void IDaqTask.SetAIRawDataCompressionType(string channel, RawDataCompressionType data)
        {
            SetAIRawDataCompressionType?.Invoke(channel, data);
        }

        public delegate void ResetAIRawDataCompressionTypeDelegate(string channel);
        public ResetAIRawDataCompressionTypeDelegate ResetAIRawDataCompressionType { get; set; }
        void IDaqTask.ResetAIRawDataCompressionType(string channel)
        {
            ResetAIRawDataCompressionType?.Invoke(channel);
        }

        public delegate void GetAILossyLSBRemovalCompressedSampSizeDelegate(string channel, out uint data);
        public GetAILossyLSBRemovalCompressedSampSizeDelegate GetAILossyLSBRemovalCompressedSampSize { get; set; }
        void IDaqTask.GetAILossyLSBRemovalCompressedSampSize(string channel, out uint data)
        {
            data = default(uint);
            GetAILossyLSBRemovalCompressedSampSize?.Invoke(channel, out data);
        }

        public delegate void SetAILossyLSBRemovalCompressedSampSizeDelegate(string channel, uint data);
        public SetAILossyLSBRemovalCompressedSampSizeDelegate SetAILossyLSBRemovalCompressedSampSize { get; set; }
        void IDaqTask.SetAILossyLSBRemovalCompressedSampSize(string channel, uint data)
        {
            SetAILossyLSBRemovalCompressedSampSize?.Invoke(channel, data);
        }

        public delegate void ResetAILossyLSBRemovalCompressedSampSizeDelegate(string channel);
        public ResetAILossyLSBRemovalCompressedSampSizeDelegate ResetAILossyLSBRemovalCompressedSampSize { get; set; }
        void IDaqTask.ResetAILossyLSBRemovalCompressedSampSize(string channel)
        {
            ResetAILossyLSBRemovalCompressedSampSize?.Invoke(channel);
        }

        public delegate void GetAIDevScalingCoeffDelegate(string channel, out double[] data);
        public GetAIDevScalingCoeffDelegate GetAIDevScalingCoeff { get; set; }
        void IDaqTask.GetAIDevScalingCoeff(string channel, out double[] data)
        {
            // The handler's array is returned as the same reference. A test that keeps it can
            // change the coefficients the caller sees through that reference.
            data = null;
            GetAIDevScalingCoeff?.Invoke(channel, out data);
        }

        public delegate void GetAIEnhancedAliasRejectionEnableDelegate(string channel, out int data);
        public GetAIEnhancedAliasRejectionEnableDelegate GetAIEnhancedAliasRejectionEnable { get; set; }
        void IDaqTask.GetAIEnhancedAliasRejectionEnable(string channel, out int data)
        {
            // Each int enable flag in this class, this one included, is its own property. Enabling
            // one through its setter has no effect on what another flag's getter reports.
            data = default(int);
            GetAIEnhancedAliasRejectionEnable?.Invoke(channel, out data);
        }

        public delegate void SetAIEnhancedAliasRejectionEnableDelegate(string channel, int data);
        public SetAIEnhancedAliasRejectionEnableDelegate SetAIEnhancedAliasRejectionEnable { get; set; }
        void IDaqTask.SetAIEnhancedAliasRejectionEnable(string channel, int data)
        {
            SetAIEnhancedAliasRejectionEnable?.Invoke(channel, data);
        }

        public delegate void ResetAIEnhancedAliasRejectionEnableDelegate(string channel);
        public ResetAIEnhancedAliasRejectionEnableDelegate ResetAIEnhancedAliasRejectionEnable { get; set; }
        void IDaqTask.ResetAIEnhancedAliasRejectionEnable(string channel)
        {
            ResetAIEnhancedAliasRejectionEnable?.Invoke(channel);
        }

        public delegate void GetAIOpenChanDetectEnableDelegate(string channel, out int data);
        public GetAIOpenChanDetectEnableDelegate GetAIOpenChanDetectEnable { get; set; }
        void IDaqTask.GetAIOpenChanDetectEnable(string channel, out int data)
        {
            data = default(int);
            GetAIOpenChanDetectEnable?.Invoke(channel, out data);
        }

        public delegate void SetAIOpenChanDetectEnableDelegate(string channel, int data);
        public SetAIOpenChanDetectEnableDelegate SetAIOpenChanDetectEnable { get; set; }
        void IDaqTask.SetAIOpenChanDetectEnable(string channel, int data)
        {
            SetAIOpenChanDetectEnable?.Invoke(channel, data);
        }

        public delegate void ResetAIOpenChanDetectEnableDelegate(string channel);
        public ResetAIOpenChanDetectEnableDelegate ResetAIOpenChanDetectEnable { get; set; }
        void IDaqTask.ResetAIOpenChanDetectEnable(string channel)
        {
            ResetAIOpenChanDetectEnable?.Invoke(channel);
        }

        public delegate void GetAIInputLimitsFaultDetectUpperLimitDelegate(string channel, out double data);
        /// <summary>
        /// The upper limit, lower limit and enable flag for this check are three independent
        /// properties. No ordering such as lower below upper is enforced, and the limits are
        /// forwarded whether or not the flag was set.
        /// </summary>
        public GetAIInputLimitsFaultDetectUpperLimitDelegate GetAIInputLimitsFaultDetectUpperLimit { get; set; }
        void IDaqTask.GetAIInputLimitsFaultDetectUpperLimit(string channel, out double data)
        {
            data = default(double);
            GetAIInputLimitsFaultDetectUpperLimit?.Invoke(channel, out data);
        }

        public delegate void SetAIInputLimitsFaultDetectUpperLimitDelegate(string channel, double data);
        public SetAIInputLimitsFaultDetectUpperLimitDelegate SetAIInputLimitsFaultDetectUpperLimit { get; set; }
        void IDaqTask.SetAIInputLimitsFaultDetectUpperLimit(string channel, double data)
        {
            SetAIInputLimitsFaultDetectUpperLimit?.Invoke(channel, data);
        }

        public delegate void ResetAIInputLimitsFaultDetectUpperLimitDelegate(string channel);
        public ResetAIInputLimitsFaultDetectUpperLimitDelegate ResetAIInputLimitsFaultDetectUpperLimit { get; set; }
        void IDaqTask.ResetAIInputLimitsFaultDetectUpperLimit(string channel)
        {
            ResetAIInputLimitsFaultDetectUpperLimit?.Invoke(channel);
        }

        public delegate void GetAIInputLimitsFaultDetectLowerLimitDelegate(string channel, out double data);
        public GetAIInputLimitsFaultDetectLowerLimitDelegate GetAIInputLimitsFaultDetectLowerLimit { get; set; }
        void IDaqTask.GetAIInputLimitsFaultDetectLowerLimit(string channel, out double data)
        {
            data = default(double);
            GetAIInputLimitsFaultDetectLowerLimit?.Invoke(channel, out data);
        }

        public delegate void SetAIInputLimitsFaultDetectLowerLimitDelegate(string channel, double data);
        public SetAIInputLimitsFaultDetectLowerLimitDelegate SetAIInputLimitsFaultDetectLowerLimit { get; set; }
        void IDaqTask.SetAIInputLimitsFaultDetectLowerLimit(string channel, double data)
        {
            SetAIInputLimitsFaultDetectLowerLimit?.Invoke(channel, data);
        }

        public delegate void ResetAIInputLimitsFaultDetectLowerLimitDelegate(string channel);
        public ResetAIInputLimitsFaultDetectLowerLimitDelegate ResetAIInputLimitsFaultDetectLowerLimit { get; set; }
        void IDaqTask.ResetAIInputLimitsFaultDetectLowerLimit(string channel)
        {
            ResetAIInputLimitsFaultDetectLowerLimit?.Invoke(channel);
        }

        public delegate void GetAIInputLimitsFaultDetectEnableDelegate(string channel, out int data);
        public GetAIInputLimitsFaultDetectEnableDelegate GetAIInputLimitsFaultDetectEnable { get; set; }
        void IDaqTask.GetAIInputLimitsFaultDetectEnable(string channel, out int data)
        {
            data = default(int);
            GetAIInputLimitsFaultDetectEnable?.Invoke(channel, out data);
        }

        public delegate void SetAIInputLimitsFaultDetectEnableDelegate(string channel, int data);
        public SetAIInputLimitsFaultDetectEnableDelegate SetAIInputLimitsFaultDetectEnable { get; set; }
        void IDaqTask.SetAIInputLimitsFaultDetectEnable(string channel, int data)
        {
            SetAIInputLimitsFaultDetectEnable?.Invoke(channel, data);
        }

        public delegate void ResetAIInputLimitsFaultDetectEnableDelegate(string channel);
        public ResetAIInputLimitsFaultDetectEnableDelegate ResetAIInputLimitsFaultDetectEnable { get; set; }
        void IDaqTask.ResetAIInputLimitsFaultDetectEnable(string channel)
        {
            ResetAIInputLimitsFaultDetectEnable?.Invoke(channel);
        }

        public delegate void GetAIPowerSupplyFaultDetectEnableDelegate(string channel, out int data);
        public GetAIPowerSupplyFaultDetectEnableDelegate GetAIPowerSupplyFaultDetectEnable { get; set; }
        void IDaqTask.GetAIPowerSupplyFaultDetectEnable(string channel, out int data)
        {
            data = default(int);
            GetAIPowerSupplyFaultDetectEnable?.Invoke(channel, out data);
        }

        public delegate void SetAIPowerSupplyFaultDetectEnableDelegate(string channel, int data);
        public SetAIPowerSupplyFaultDetectEnableDelegate SetAIPowerSupplyFaultDetectEnable { get; set; }
        void IDaqTask.SetAIPowerSupplyFaultDetectEnable(string channel, int data)
        {
            SetAIPowerSupplyFaultDetectEnable?.Invoke(channel, data);
        }

        public delegate void ResetAIPowerSupplyFaultDetectEnableDelegate(string channel);
        public ResetAIPowerSupplyFaultDetectEnableDelegate ResetAIPowerSupplyFaultDetectEnable { get; set; }
        void IDaqTask.ResetAIPowerSupplyFaultDetectEnable(string channel)
        {
            ResetAIPowerSupplyFaultDetectEnable?.Invoke(channel);
        }

        public delegate void GetAIOvercurrentDetectEnableDelegate(string channel, out int data);
        /// <summary>
        /// A handler may return different values on successive calls, for instance by incrementing
        /// a captured counter. This lets a test model a flag that changes between reads.
        /// </summary>
        public GetAIOvercurrentDetectEnableDelegate GetAIOvercurrentDetectEnable { get; set; }
        void IDaqTask.GetAIOvercurrentDetectEnable(string channel, out int data)
        {
            data = default(int);
            GetAIOvercurrentDetectEnable?.Invoke(channel, out data);
        }

        public delegate void SetAIOvercurrentDetectEnableDelegate(string channel, int data);
        public SetAIOvercurrentDetectEnableDelegate SetAIOvercurrentDetectEnable { get; set; }
        void IDaqTask.SetAIOvercurrentDetectEnable(string channel, int data)
        {
            SetAIOvercurrentDetectEnable?.Invoke(channel, data);
        }

        public delegate void ResetAIOvercurrentDetectEnableDelegate(string channel);
        public ResetAIOvercurrentDetectEnableDelegate ResetAIOvercurrentDetectEnable { get; set; }
        void IDaqTask.ResetAIOvercurrentDetectEnable(string channel)
        {
            ResetAIOvercurrentDetectEnable?.Invoke(channel);
        }

        public delegate void GetAOMaxDelegate(string channel, out double data);
        /// <summary>
        /// The maximum and minimum output values are independent double properties with a fallback
        /// of 0.0 each, so an unconfigured task reports a range from 0.0 to 0.0.
        /// </summary>
        public GetAOMaxDelegate GetAOMax { get; set; }
        void IDaqTask.GetAOMax(string channel, out double data)
        {
            data = default(double);
            GetAOMax?.Invoke(channel, out data);
        }

        public delegate void SetAOMaxDelegate(string channel, double data);
        public SetAOMaxDelegate SetAOMax { get; set; }
        void IDaqTask.SetAOMax(string channel, double data)
        {
            SetAOMax?.Invoke(channel, data);
        }

        public delegate void ResetAOMaxDelegate(string channel);
        public ResetAOMaxDelegate ResetAOMax { get; set; }
        void IDaqTask.ResetAOMax(string channel)
        {
            ResetAOMax?.Invoke(channel);
        }

        public delegate void GetAOMinDelegate(string channel, out double data);
        public GetAOMinDelegate GetAOMin { get; set; }
        void IDaqTask.GetAOMin(string channel, out double data)
        {
            data = default(double);
            GetAOMin?.Invoke(channel, out data);
        }

        public delegate void SetAOMinDelegate(string channel, double data);
        public SetAOMinDelegate SetAOMin { get; set; }
        void IDaqTask.SetAOMin(string channel, double data)
        {
            // A minimum greater than the maximum is forwarded to the handler like any other pair
            // of values, since no comparison with the other property happens here.
            SetAOMin?.Invoke(channel, data);
        }

        public delegate void ResetAOMinDelegate(string channel);
        public ResetAOMinDelegate ResetAOMin { get; set; }
        void IDaqTask.ResetAOMin(string channel)
        {
            ResetAOMin?.Invoke(channel);
        }

        /// <summary>
        /// This getter delegate follows the string pattern used above: the handler receives the
        /// channel name and must assign the out string before returning.
        /// </summary>
        public delegate void GetAOCustomScaleNameDelegate(string channel, out string data);
        /// <summary>
        /// Like every delegate property in this class, it has no initializer and is null until a
        /// test assigns a handler to it.
        /// </summary>
        public GetAOCustomScaleNameDelegate GetAOCustomScaleName { get; set; }
    }
}

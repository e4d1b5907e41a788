/*
 * Implements IDaqTask by forwarding each explicitly implemented interface call to a public
 * delegate property of the same name, which a test can assign. Code holding the object as IDaqTask
 * reaches the forwarding methods, while code holding it as DaqTask sees only the properties;
 * explicit implementation is what lets the two share a name. Getters first write a default into
 * their out parameter (0, or null for strings) and then invoke the handler, which overwrites it.
 * Setters and resets pass their arguments straight through. An unassigned property turns its call
 * into a no-op, so a test assigns only the handlers it needs, in any order, before making the
 * calls it wants to observe.
 */
namespace NationalInstruments.DAQmx.Api.Test.Internal
{
    using NationalInstruments.DAQmx.Api.Internal;

    /// <summary>
    /// Class.
    /// </summary>
    internal partial class DaqTask : IDaqTask
    {
        /// <inheritdoc/>
        public ResetCOUsbXferReqSizeDelegate ResetCOUsbXferReqSize { get; set; }

        /// <inheritdoc/>
        void IDaqTask.ResetCOUsbXferReqSize(string channel)
        {
            // The null-conditional invoke reads the property once, so with no handler assigned the
            // reset is ignored rather than throwing. The channel string, null or not, is passed on
            // unchanged.
            ResetCOUsbXferReqSize?.Invoke(channel);
        }

        /// <inheritdoc/>
        public GetCOUsbXferReqCountDelegate GetCOUsbXferReqCount { get; set; }

        /// <inheritdoc/>
        void IDaqTask.GetCOUsbXferReqCount(string channel, out uint data)
        {
            // An out parameter must be definitely assigned before the method returns, and the
            // invoke below may be skipped. This write therefore satisfies the compiler and also
            // fixes the unhandled result at 0.
            data = 0;
            // When a handler exists, its own out assignment replaces the 0. For example, a handler
            // that sets data to 4 makes the caller read 4.
            GetCOUsbXferReqCount?.Invoke(channel, out data);
        }

        /// <inheritdoc/>
        public SetCOUsbXferReqCountDelegate SetCOUsbXferReqCount { get; set; }

        /// <inheritdoc/>
        void IDaqTask.SetCOUsbXferReqCount(string channel, uint data)
        {
            // A test can capture channel and data in this handler to assert what the code under
            // test wrote; this class stores nothing itself.
            SetCOUsbXferReqCount?.Invoke(channel, data);
        }

        /// <inheritdoc/>
        public ResetCOUsbXferReqCountDelegate ResetCOUsbXferReqCount { get; set; }

        /// <inheritdoc/>
        void IDaqTask.ResetCOUsbXferReqCount(string channel)
        {
            // Any exception a handler throws reaches the caller unchanged, because no step here
            // catches it.
            ResetCOUsbXferReqCount?.Invoke(channel);
        }

        /// <inheritdoc/>
        public GetCOMemMapEnableDelegate GetCOMemMapEnable { get; set; }

        /// <inheritdoc/>
        void IDaqTask.GetCOMemMapEnable(string channel, out int data)
        {
            // The flag is an int, so an unhandled read reports 0.
            data = 0;
            // If several handlers are combined into one multicast delegate, all of them run in
            // order, and the value left by the last one is what the caller sees.
            GetCOMemMapEnable?.Invoke(channel, out data);
        }

        /// <inheritdoc/>
        public SetCOMemMapEnableDelegate SetCOMemMapEnable { get; set; }

        /// <inheritdoc/>
        void IDaqTask.SetCOMemMapEnable(string channel, int data)
        {
            // The int is forwarded as given with no range check, so values other than 0 and 1
            // reach the handler intact.
            SetCOMemMapEnable?.Invoke(channel, data);
        }

        /// <inheritdoc/>
        public ResetCOMemMapEnableDelegate ResetCOMemMapEnable { get; set; }

        /// <inheritdoc/>
        void IDaqTask.ResetCOMemMapEnable(string channel)
        {
            // As with the other channel resets, only the channel travels, and the handler decides
            // what resetting means for the test's own state.
            ResetCOMemMapEnable?.Invoke(channel);
        }

        /// <inheritdoc/>
        public GetCOPrescalerDelegate GetCOPrescaler { get; set; }

        /// <inheritdoc/>
        void IDaqTask.GetCOPrescaler(string channel, out uint data)
        {
            // Preset to 0 for the unhandled case; the handler's uint is passed back to the caller
            // without conversion.
            data = 0;
            GetCOPrescaler?.Invoke(channel, out data);
        }

        /// <inheritdoc/>
        public SetCOPrescalerDelegate SetCOPrescaler { get; set; }

        /// <inheritdoc/>
        void IDaqTask.SetCOPrescaler(string channel, uint data)
        {
            // Whatever uint the caller sends, including 0 and uint.MaxValue, arrives at the
            // handler unmodified.
            SetCOPrescaler?.Invoke(channel, data);
        }

        /// <inheritdoc/>
        public ResetCOPrescalerDelegate ResetCOPrescaler { get; set; }

        /// <inheritdoc/>
        void IDaqTask.ResetCOPrescaler(string channel)
        {
            // Setting the property back to null later restores the no-op behaviour for this call.
            ResetCOPrescaler?.Invoke(channel);
        }

        /// <inheritdoc/>
        public GetCORdyForNewValDelegate GetCORdyForNewVal { get; set; }

        /// <inheritdoc/>
        void IDaqTask.GetCORdyForNewVal(string channel, out int data)
        {
            // A test controls this int result only through the handler's out value; unhandled, the
            // caller sees 0.
            data = 0;
            GetCORdyForNewVal?.Invoke(channel, out data);
        }

        /// <inheritdoc/>
        public GetChanTypeDelegate GetChanType { get; set; }

        /// <inheritdoc/>
        void IDaqTask.GetChanType(string channel, out ChannelType data)
        {
            // The literal 0 converts implicitly to any enum type, so ChannelType starts at its
            // zero underlying value, whether or not a named member has that value.
            data = 0;
            // Because out passes by reference, the handler's assignment writes the caller's
            // variable directly.
            GetChanType?.Invoke(channel, out data);
        }

        /// <inheritdoc/>
        public GetPhysicalChanNameDelegate GetPhysicalChanName { get; set; }

        /// <inheritdoc/>
        void IDaqTask.GetPhysicalChanName(string channel, out string data)
        {
            // Strings default to null, not to an empty string, so the caller receives null when no
            // handler is assigned.
            data = null;
            // The handler may also assign null itself, and the caller cannot tell that apart from
            // the unhandled case.
            GetPhysicalChanName?.Invoke(channel, out data);
        }

        /// <inheritdoc/>
        public SetPhysicalChanNameDelegate SetPhysicalChanName { get; set; }

        /// <inheritdoc/>
        void IDaqTask.SetPhysicalChanName(string channel, string data)
        {
            // The channel and the new name are forwarded together, but this class does not link
            // them to GetPhysicalChanName, so a later read returns whatever that getter's handler
            // produces.
            SetPhysicalChanName?.Invoke(channel, data);
        }

        /// <inheritdoc/>
        public GetChanDescrDelegate GetChanDescr { get; set; }

        /// <inheritdoc/>
        void IDaqTask.GetChanDescr(string channel, out string data)
        {
            // The default is null, as for the name getter; an assigned handler is the sole source
            // of description text.
            data = null;
            GetChanDescr?.Invoke(channel, out data);
        }

        /// <inheritdoc/>
        public SetChanDescrDelegate SetChanDescr { get; set; }

        /// <inheritdoc/>
        void IDaqTask.SetChanDescr(string channel, string data)
        {
            // No state is kept between this setter and the description getter. For round-trip
            // behaviour, a test must make both handlers share a variable, e.g. a captured local
            // that SetChanDescr writes and GetChanDescr reads.
            SetChanDescr?.Invoke(channel, data);
        }

        /// <inheritdoc/>
        public ResetChanDescrDelegate ResetChanDescr { get; set; }

        /// <inheritdoc/>
        void IDaqTask.ResetChanDescr(string channel)
        {
            // The call carries only the channel. A handler can, for instance, set that captured
            // description back to null to mimic a reset.
            ResetChanDescr?.Invoke(channel);
        }

        /// <inheritdoc/>
        public GetChanIsGlobalDelegate GetChanIsGlobal { get; set; }

        /// <inheritdoc/>
        void IDaqTask.GetChanIsGlobal(string channel, out int data)
        {
            // Unhandled, this flag also reads as 0, so the caller cannot tell that apart from a
            // handler reporting 0.
            data = 0;
            GetChanIsGlobal?.Invoke(channel, out data);
        }

        /// <inheritdoc/>
        public GetChanSyncUnlockBehaviorDelegate GetChanSyncUnlockBehavior { get; set; }

        /// <inheritdoc/>
        void IDaqTask.GetChanSyncUnlockBehavior(string channel, out SyncUnlockBehavior data)
        {
            // SyncUnlockBehavior gets the same zero default as the other enum outputs.
            data = 0;
            GetChanSyncUnlockBehavior?.Invoke(channel, out data);
        }

        /// <inheritdoc/>
        public SetChanSyncUnlockBehaviorDelegate SetChanSyncUnlockBehavior { get; set; }

        /// <inheritdoc/>
        void IDaqTask.SetChanSyncUnlockBehavior(string channel, SyncUnlockBehavior data)
        {
            // The enum value passes through without a cast or check, so even an undefined numeric
            // SyncUnlockBehavior reaches the handler.
            SetChanSyncUnlockBehavior?.Invoke(channel, data);
        }

        /// <inheritdoc/>
        public ResetChanSyncUnlockBehaviorDelegate ResetChanSyncUnlockBehavior { get; set; }

        /// <inheritdoc/>
        void IDaqTask.ResetChanSyncUnlockBehavior(string channel)
        {
            // When several resets are handled, each fires only through its own property, so a test
            // can tell which attribute was reset by which handler ran.
            ResetChanSyncUnlockBehavior?.Invoke(channel);
        }

        /// <inheritdoc/>
        public GetExportedAIConvClkOutputTermDelegate GetExportedAIConvClkOutputTerm { get; set; }

        /// <inheritdoc/>
        void IDaqTask.GetExportedAIConvClkOutputTerm(out string data)
        {
            // This call and those that follow carry no channel argument, so their delegates
            // receive only the value itself. The default is still null.
            data = null;
            // With no channel to pass, the invoke forwards just the out reference.
            GetExportedAIConvClkOutputTerm?.Invoke(out data);
        }

        /// <inheritdoc/>
        public SetExportedAIConvClkOutputTermDelegate SetExportedAIConvClkOutputTerm { get; set; }

        /// <inheritdoc/>
        void IDaqTask.SetExportedAIConvClkOutputTerm(string data)
        {
            // The terminal string goes straight to the handler, whether it is empty or null.
            SetExportedAIConvClkOutputTerm?.Invoke(data);
        }

        /// <inheritdoc/>
        public ResetExportedAIConvClkOutputTermDelegate ResetExportedAIConvClkOutputTerm { get; set; }

        /// <inheritdoc/>
        void IDaqTask.ResetExportedAIConvClkOutputTerm()
        {
            // This reset takes no parameters, so the handler receives nothing and a test can only
            // count or flag the call.
            ResetExportedAIConvClkOutputTerm?.Invoke();
        }

        /// <inheritdoc/>
        public GetExportedAIConvClkPulsePolarityDelegate GetExportedAIConvClkPulsePolarity { get; set; }

        /// <inheritdoc/>
        void IDaqTask.GetExportedAIConvClkPulsePolarity(out Polarity2 data)
        {
            // Polarity2 takes its zero value when no handler answers.
            data = 0;
            GetExportedAIConvClkPulsePolarity?.Invoke(out data);
        }

        /// <inheritdoc/>
        public GetExported10MHzRefClkOutputTermDelegate GetExported10MHzRefClkOutputTerm { get; set; }

        /// <inheritdoc/>
        void IDaqTask.GetExported10MHzRefClkOutputTerm(out string data)
        {
            // The default is written before the invoke, as in every getter here. Swapping the two
            // lines would discard the handler's result and always return null.
            data = null;
            GetExported10MHzRefClkOutputTerm?.Invoke(out data);
        }

        /// <inheritdoc/>
        public SetExported10MHzRefClkOutputTermDelegate SetExported10MHzRefClkOutputTerm { get; set; }

        /// <inheritdoc/>
        void IDaqTask.SetExported10MHzRefClkOutputTerm(string data)
        {
            // No field here keeps the terminal, so reading it back depends only on the getter's
            // handler.
            SetExported10MHzRefClkOutputTerm?.Invoke(data);
        }

        /// <inheritdoc/>
        public ResetExported10MHzRefClkOutputTermDelegate ResetExported10MHzRefClkOutputTerm { get; set; }

        /// <inheritdoc/>
        void IDaqTask.ResetExported10MHzRefClkOutputTerm()
        {
            ResetExported10MHzRefClkOutputTerm?.Invoke();
        }

        /// <inheritdoc/>
        public GetExported20MHzTimebaseOutputTermDelegate GetExported20MHzTimebaseOutputTerm { get; set; }

        /// <inheritdoc/>
        void IDaqTask.GetExported20MHzTimebaseOutputTerm(out string data)
        {
            data = null;
            GetExported20MHzTimebaseOutputTerm?.Invoke(out data);
        }

        /// <inheritdoc/>
        public SetExported20MHzTimebaseOutputTermDelegate SetExported20MHzTimebaseOutputTerm { get; set; }

        /// <inheritdoc/>
        void IDaqTask.SetExported20MHzTimebaseOutputTerm(string data)
        {
            // Assigning a handler for one terminal setter leaves the other setters as no-ops. For
            // example, handling only this one means SetExportedSampClkOutputTerm calls still do
            // nothing.
            SetExported20MHzTimebaseOutputTerm?.Invoke(data);
        }

        /// <inheritdoc/>
        public ResetExported20MHzTimebaseOutputTermDelegate ResetExported20MHzTimebaseOutputTerm { get; set; }

        /// <inheritdoc/>
        void IDaqTask.ResetExported20MHzTimebaseOutputTerm()
        {
            ResetExported20MHzTimebaseOutputTerm?.Invoke();
        }

        /// <inheritdoc/>
        public GetExportedSampClkOutputBehaviorDelegate GetExportedSampClkOutputBehavior { get; set; }

        /// <inheritdoc/>
        void IDaqTask.GetExportedSampClkOutputBehavior(out ExportActions3 data)
        {
            // ExportActions3 starts at its zero underlying value, and a handler replaces it.
            data = 0;
            GetExportedSampClkOutputBehavior?.Invoke(out data);
        }

        /// <inheritdoc/>
        public SetExportedSampClkOutputBehaviorDelegate SetExportedSampClkOutputBehavior { get; set; }

        /// <inheritdoc/>
        void IDaqTask.SetExportedSampClkOutputBehavior(ExportActions3 data)
        {
            SetExportedSampClkOutputBehavior?.Invoke(data);
        }

        /// <inheritdoc/>
        public ResetExportedSampClkOutputBehaviorDelegate ResetExportedSampClkOutputBehavior { get; set; }

        /// <inheritdoc/>
        void IDaqTask.ResetExportedSampClkOutputBehavior()
        {
            // The handler cannot tell which value was reset except by the property it was assigned
            // to.
            ResetExportedSampClkOutputBehavior?.Invoke();
        }

        /// <inheritdoc/>
        public GetExportedSampClkOutputTermDelegate GetExportedSampClkOutputTerm { get; set; }

        /// <inheritdoc/>
        void IDaqTask.GetExportedSampClkOutputTerm(out string data)
        {
            data = null;
            GetExportedSampClkOutputTerm?.Invoke(out data);
        }

        /// <inheritdoc/>
        public SetExportedSampClkOutputTermDelegate SetExportedSampClkOutputTerm { get; set; }

        /// <inheritdoc/>
        void IDaqTask.SetExportedSampClkOutputTerm(string data)
        {
            SetExportedSampClkOutputTerm?.Invoke(data);
        }

        /// <inheritdoc/>
        public ResetExportedSampClkOutputTermDelegate ResetExportedSampClkOutputTerm { get; set; }

        /// <inheritdoc/>
        void IDaqTask.ResetExportedSampClkOutputTerm()
        {
            ResetExportedSampClkOutputTerm?.Invoke();
        }

        /// <inheritdoc/>
        public GetExportedSampClkDelayOffsetDelegate GetExportedSampClkDelayOffset { get; set; }

        /// <inheritdoc/>
        void IDaqTask.GetExportedSampClkDelayOffset(out double data)
        {
            // A double out defaults to 0.0. A handler returning, say, 1.5e-6 makes the caller read
            // exactly that value, since nothing converts it in between.
            data = 0;
            GetExportedSampClkDelayOffset?.Invoke(out data);
        }

        /// <inheritdoc/>
        public SetExportedSampClkDelayOffsetDelegate SetExportedSampClkDelayOffset { get; set; }

        /// <inheritdoc/>
        void IDaqTask.SetExportedSampClkDelayOffset(double data)
        {
            // Negative, NaN or infinite values are forwarded too, because nothing here inspects
            // the double.
            SetExportedSampClkDelayOffset?.Invoke(data);
        }

        /// <inheritdoc/>
        public ResetExportedSampClkDelayOffsetDelegate ResetExportedSampClkDelayOffset { get; set; }

        /// <inheritdoc/>
        void IDaqTask.ResetExportedSampClkDelayOffset()
        {
            ResetExportedSampClkDelayOffset?.Invoke();
        }

        /// <inheritdoc/>
        public GetExportedSampClkPulsePolarityDelegate GetExportedSampClkPulsePolarity { get; set; }

        /// <inheritdoc/>
        void IDaqTask.GetExportedSampClkPulsePolarity(out Polarity2 data)
        {
            data = 0;
            GetExportedSampClkPulsePolarity?.Invoke(out data);
        }

        /// <inheritdoc/>
        public SetExportedSampClkPulsePolarityDelegate SetExportedSampClkPulsePolarity { get; set; }

        /// <inheritdoc/>
        void IDaqTask.SetExportedSampClkPulsePolarity(Polarity2 data)
        {
            SetExportedSampClkPulsePolarity?.Invoke(data);
        }

        /// <inheritdoc/>
        public ResetExportedSampClkPulsePolarityDelegate ResetExportedSampClkPulsePolarity { get; set; }

        /// <inheritdoc/>
        void IDaqTask.ResetExportedSampClkPulsePolarity()
        {
            ResetExportedSampClkPulsePolarity?.Invoke();
        }

        /// <inheritdoc/>
        public GetExportedSampClkTimebaseOutputTermDelegate GetExportedSampClkTimebaseOutputTerm { get; set; }

        /// <inheritdoc/>
        void IDaqTask.GetExportedSampClkTimebaseOutputTerm(out string data)
        {
            data = null;
            GetExportedSampClkTimebaseOutputTerm?.Invoke(out data);
        }

        /// <inheritdoc/>
        public SetExportedSampClkTimebaseOutputTermDelegate SetExportedSampClkTimebaseOutputTerm { get; set; }

        /// <inheritdoc/>
        void IDaqTask.SetExportedSampClkTimebaseOutputTerm(string data)
        {
            // Handlers run synchronously on the calling thread and finish before this method
            // returns, so a test can assert immediately after the call.
            SetExportedSampClkTimebaseOutputTerm?.Invoke(data);
        }

        /// <inheritdoc/>
        public ResetExportedSampClkTimebaseOutputTermDelegate ResetExportedSampClkTimebaseOutputTerm { get; set; }

        /// <inheritdoc/>
        void IDaqTask.ResetExportedSampClkTimebaseOutputTerm()
        {
            ResetExportedSampClkTimebaseOutputTerm?.Invoke();
        }

        /// <inheritdoc/>
        public GetExportedDividedSampClkTimebaseOutputTermDelegate GetExportedDividedSampClkTimebaseOutputTerm { get; set; }

        /// <inheritdoc/>
        void IDaqTask.GetExportedDividedSampClkTimebaseOutputTerm(out string data)
        {
            data = null;
            GetExportedDividedSampClkTimebaseOutputTerm?.Invoke(out data);
        }

        /// <inheritdoc/>
        public SetExportedDividedSampClkTimebaseOutputTermDelegate SetExportedDividedSampClkTimebaseOutputTerm { get; set; }

        /// <inheritdoc/>
        void IDaqTask.SetExportedDividedSampClkTimebaseOutputTerm(string data)
        {
            SetExportedDividedSampClkTimebaseOutputTerm?.Invoke(data);
        }

        /// <inheritdoc/>
        public ResetExportedDividedSampClkTimebaseOutputTermDelegate ResetExportedDividedSampClkTimebaseOutputTerm { get; set; }

        /// <inheritdoc/>
        void IDaqTask.ResetExportedDividedSampClkTimebaseOutputTerm()
        {
            ResetExportedDividedSampClkTimebaseOutputTerm?.Invoke();
        }

        /// <inheritdoc/>
        public GetExportedAdvTrigOutputTermDelegate GetExportedAdvTrigOutputTerm { get; set; }

        /// <inheritdoc/>
        void IDaqTask.GetExportedAdvTrigOutputTerm(out string data)
        {
            data = null;
            GetExportedAdvTrigOutputTerm?.Invoke(out data);
        }

        /// <inheritdoc/>
        public SetExportedAdvTrigOutputTermDelegate SetExportedAdvTrigOutputTerm { get; set; }

        /// <inheritdoc/>
        void IDaqTask.SetExportedAdvTrigOutputTerm(string data)
        {
            // The handler receives the same string reference the caller passed, so a test can
            // compare it directly with the expected terminal name.
            SetExportedAdvTrigOutputTerm?.Invoke(data);
        }

        /// <inheritdoc/>
        public ResetExportedAdvTrigOutputTermDelegate ResetExportedAdvTrigOutputTerm { get; set; }

        /// <inheritdoc/>
        void IDaqTask.ResetExportedAdvTrigOutputTerm()
        {
            ResetExportedAdvTrigOutputTerm?.Invoke();
        }

        /// <inheritdoc/>
        public GetExportedAdvTrigPulsePolarityDelegate GetExportedAdvTrigPulsePolarity { get; set; }

        /// <inheritdoc/>
        void IDaqTask.GetExportedAdvTrigPulsePolarity(out Polarity2 data)
        {
            // Unhandled reads give Polarity2's zero value, matching the other polarity getters.
            data = 0;
            GetExportedAdvTrigPulsePolarity?.Invoke(out data);
        }

        /// <inheritdoc/>
        public GetExportedAdvTrigPulseWidthUnitsDelegate GetExportedAdvTrigPulseWidthUnits { get; set; }

        /// <inheritdoc/>
        void IDaqTask.GetExportedAdvTrigPulseWidthUnits(out DigitalWidthUnits3 data)
        {
            // DigitalWidthUnits3 is likewise preset to its zero value before the handler runs.
            data = 0;
            GetExportedAdvTrigPulseWidthUnits?.Invoke(out data);
        }

        /// <inheritdoc/>
        public SetExportedAdvTrigPulseWidthUnitsDelegate SetExportedAdvTrigPulseWidthUnits { get; set; }

        /// <inheritdoc/>
        void IDaqTask.SetExportedAdvTrigPulseWidthUnits(DigitalWidthUnits3 data)
        {
            // A test can record the units sent here alongside the width sent to
            // SetExportedAdvTrigPulseWidth. The two calls are independent in this class, so their
            // order is up to the caller.
            SetExportedAdvTrigPulseWidthUnits?.Invoke(data);
        }

        /// <inheritdoc/>
        public ResetExportedAdvTrigPulseWidthUnitsDelegate ResetExportedAdvTrigPulseWidthUnits { get; set; }

        /// <inheritdoc/>
        void IDaqTask.ResetExportedAdvTrigPulseWidthUnits()
        {
            ResetExportedAdvTrigPulseWidthUnits?.Invoke();
        }

        /// <inheritdoc/>
        public GetExportedAdvTrigPulseWidthDelegate GetExportedAdvTrigPulseWidth { get; set; }

        /// <inheritdoc/>
        void IDaqTask.GetExportedAdvTrigPulseWidth(out double data)
        {
            // The width read defaults to 0 whatever the units getter reports, because the getters
            // share no state.
            data = 0;
            GetExportedAdvTrigPulseWidth?.Invoke(out data);
        }

        /// <inheritdoc/>
        public SetExportedAdvTrigPulseWidthDelegate SetExportedAdvTrigPulseWidth { get; set; }

        /// <inheritdoc/>
        void IDaqTask.SetExportedAdvTrigPulseWidth(double data)
        {
            SetExportedAdvTrigPulseWidth?.Invoke(data);
        }

        /// <inheritdoc/>
        public ResetExportedAdvTrigPulseWidthDelegate ResetExportedAdvTrigPulseWidth { get; set; }

        /// <inheritdoc/>
        void IDaqTask.ResetExportedAdvTrigPulseWidth()
        {
            // To check that a width reset happened, a test can set a captured flag in this handler
            // and assert it afterwards.
            ResetExportedAdvTrigPulseWidth?.Invoke();
        }

        /// <inheritdoc/>
        public GetExportedPauseTrigOutputTermDelegate GetExportedPauseTrigOutputTerm { get; set; }

        /// <inheritdoc/>
        void IDaqTask.GetExportedPauseTrigOutputTerm(out string data)
        {
            data = null;
            GetExportedPauseTrigOutputTerm?.Invoke(out data);
        }

        /// <inheritdoc/>
        public SetExportedPauseTrigOutputTermDelegate SetExportedPauseTrigOutputTerm { get; set; }

        /// <inheritdoc/>
        void IDaqTask.SetExportedPauseTrigOutputTerm(string data)
        {
            SetExportedPauseTrigOutputTerm?.Invoke(data);
        }

        /// <inheritdoc/>
        public ResetExportedPauseTrigOutputTermDelegate ResetExportedPauseTrigOutputTerm { get; set; }

        /// <inheritdoc/>
        void IDaqTask.ResetExportedPauseTrigOutputTerm()
        {
            ResetExportedPauseTrigOutputTerm?.Invoke();
        }

        /// <inheritdoc/>
        public GetExportedPauseTrigLvlActiveLvlDelegate GetExportedPauseTrigLvlActiveLvl { get; set; }

        /// <inheritdoc/>
        void IDaqTask.GetExportedPauseTrigLvlActiveLvl(out Polarity2 data)
        {
            // This level value is typed Polarity2 and takes its zero value when unhandled.
            data = 0;
            GetExportedPauseTrigLvlActiveLvl?.Invoke(out data);
        }

        /// <inheritdoc/>
        public SetExportedPauseTrigLvlActiveLvlDelegate SetExportedPauseTrigLvlActiveLvl { get; set; }

        /// <inheritdoc/>
        void IDaqTask.SetExportedPauseTrigLvlActiveLvl(Polarity2 data)
        {
            SetExportedPauseTrigLvlActiveLvl?.Invoke(data);
        }

        /// <inheritdoc/>
        public ResetExportedPauseTrigLvlActiveLvlDelegate ResetExportedPauseTrigLvlActiveLvl { get; set; }

        /// <inheritdoc/>
        void IDaqTask.ResetExportedPauseTrigLvlActiveLvl()
        {
            ResetExportedPauseTrigLvlActiveLvl?.Invoke();
        }

        /// <inheritdoc/>
        public GetExportedRefTrigOutputTermDelegate GetExportedRefTrigOutputTerm { get; set; }

        /// <inheritdoc/>
        void IDaqTask.GetExportedRefTrigOutputTerm(out string data)
        {
            data = null;
            GetExportedRefTrigOutputTerm?.Invoke(out data);
        }

        /// <inheritdoc/>
        public SetExportedRefTrigOutputTermDelegate SetExportedRefTrigOutputTerm { get; set; }

        /// <inheritdoc/>
        void IDaqTask.SetExportedRefTrigOutputTerm(string data)
        {
            SetExportedRefTrigOutputTerm?.Invoke(data);
        }

        /// <inheritdoc/>
        public ResetExportedRefTrigOutputTermDelegate ResetExportedRefTrigOutputTerm { get; set; }

        /// <inheritdoc/>
        void IDaqTask.ResetExportedRefTrigOutputTerm()
        {
            ResetExportedRefTrigOutputTerm?.Invoke();
        }

        /// <inheritdoc/>
        public GetExportedRefTrigPulsePolarityDelegate GetExportedRefTrigPulsePolarity { get; set; }

        /// <inheritdoc/>
        void IDaqTask.GetExportedRefTrigPulsePolarity(out Polarity2 data)
        {
            data = 0;
            GetExportedRefTrigPulsePolarity?.Invoke(out data);
        }

        /// <inheritdoc/>
        public SetExportedRefTrigPulsePolarityDelegate SetExportedRefTrigPulsePolarity { get; set; }

        /// <inheritdoc/>
        void IDaqTask.SetExportedRefTrigPulsePolarity(Polarity2 data)
        {
            SetExportedRefTrigPulsePolarity?.Invoke(data);
        }

        /// <inheritdoc/>
        public ResetExportedRefTrigPulsePolarityDelegate ResetExportedRefTrigPulsePolarity { get; set; }

        /// <inheritdoc/>
        void IDaqTask.ResetExportedRefTrigPulsePolarity()
        {
            ResetExportedRefTrigPulsePolarity?.Invoke();
        }

        /// <inheritdoc/>
        public GetExportedStartTrigOutputTermDelegate GetExportedStartTrigOutputTerm { get; set; }

        /// <inheritdoc/>
        void IDaqTask.GetExportedStartTrigOutputTerm(out string data)
        {
            data = null;
            GetExportedStartTrigOutputTerm?.Invoke(out data);
        }

        /// <inheritdoc/>
        public SetExportedStartTrigOutputTermDelegate SetExportedStartTrigOutputTerm { get; set; }

        /// <inheritdoc/>
        void IDaqTask.SetExportedStartTrigOutputTerm(string data)
        {
            // Null is accepted and forwarded like any other terminal string.
            SetExportedStartTrigOutputTerm?.Invoke(data);
        }

        /// <inheritdoc/>
        public ResetExportedStartTrigOutputTermDelegate ResetExportedStartTrigOutputTerm { get; set; }

        /// <inheritdoc/>
        void IDaqTask.ResetExportedStartTrigOutputTerm()
        {
            ResetExportedStartTrigOutputTerm?.Invoke();
        }

        /// <inheritdoc/>
        public GetExportedStartTrigPulsePolarityDelegate GetExportedStartTrigPulsePolarity { get; set; }

        /// <inheritdoc/>
        void IDaqTask.GetExportedStartTrigPulsePolarity(out Polarity2 data)
        {
            data = 0;
            GetExportedStartTrigPulsePolarity?.Invoke(out data);
        }

        /// <inheritdoc/>
        public SetExportedStartTrigPulsePolarityDelegate SetExportedStartTrigPulsePolarity { get; set; }

        /// <inheritdoc/>
        void IDaqTask.SetExportedStartTrigPulsePolarity(Polarity2 data)
        {
            SetExportedStartTrigPulsePolarity?.Invoke(data);
        }

        /// <inheritdoc/>
        public ResetExportedStartTrigPulsePolarityDelegate ResetExportedStartTrigPulsePolarity { get; set; }

        /// <inheritdoc/>
        void IDaqTask.ResetExportedStartTrigPulsePolarity()
        {
            ResetExportedStartTrigPulsePolarity?.Invoke();
        }

        /// <inheritdoc/>
        public GetExportedAdvCmpltEventOutputTermDelegate GetExportedAdvCmpltEventOutputTerm { get; set; }

        /// <inheritdoc/>
        void IDaqTask.GetExportedAdvCmpltEventOutputTerm(out string data)
        {
            data = null;
            GetExportedAdvCmpltEventOutputTerm?.Invoke(out data);
        }

        /// <inheritdoc/>
        public SetExportedAdvCmpltEventOutputTermDelegate SetExportedAdvCmpltEventOutputTerm { get; set; }

        /// <inheritdoc/>
        void IDaqTask.SetExportedAdvCmpltEventOutputTerm(string data)
        {
            SetExportedAdvCmpltEventOutputTerm?.Invoke(data);
        }

        /// <inheritdoc/>
        public ResetExportedAdvCmpltEventOutputTermDelegate ResetExportedAdvCmpltEventOutputTerm { get; set; }

        /// <inheritdoc/>
        void IDaqTask.ResetExportedAdvCmpltEventOutputTerm()
        {
            ResetExportedAdvCmpltEventOutputTerm?.Invoke();
        }

        /// <inheritdoc/>
        public GetExportedAdvCmpltEventDelayDelegate GetExportedAdvCmpltEventDelay { get; set; }

        /// <inheritdoc/>
        void IDaqTask.GetExportedAdvCmpltEventDelay(out double data)
        {
            // The delay defaults to 0 when no handler is assigned. No unit is applied here, so the
            // handler's number is returned as is.
            data = 0;
            GetExportedAdvCmpltEventDelay?.Invoke(out data);
        }

        /// <inheritdoc/>
        public SetExportedAdvCmpltEventDelayDelegate SetExportedAdvCmpltEventDelay { get; set; }

        /// <inheritdoc/>
        void IDaqTask.SetExportedAdvCmpltEventDelay(double data)
        {
            SetExportedAdvCmpltEventDelay?.Invoke(data);
        }

        /// <inheritdoc/>
        public ResetExportedAdvCmpltEventDelayDelegate ResetExportedAdvCmpltEventDelay { get; set; }

        /// <inheritdoc/>
        void IDaqTask.ResetExportedAdvCmpltEventDelay()
        {
            // A reset handler may also change state that the delay getter's handler reads, letting
            // a test model a return to a default of its choosing.
            ResetExportedAdvCmpltEventDelay?.Invoke();
        }

        /// <inheritdoc/>
        public GetExportedAdvCmpltEventPulsePolarityDelegate GetExportedAdvCmpltEventPulsePolarity { get; set; }

        /// <inheritdoc/>
        void IDaqTask.GetExportedAdvCmpltEventPulsePolarity(out Polarity2 data)
        {
            data = 0;
            GetExportedAdvCmpltEventPulsePolarity?.Invoke(out data);
        }

        /// <inheritdoc/>
        public SetExportedAdvCmpltEventPulsePolarityDelegate SetExportedAdvCmpltEventPulsePolarity { get; set; }

        /// <inheritdoc/>
        void IDaqTask.SetExportedAdvCmpltEventPulsePolarity(Polarity2 data)
        {
            SetExportedAdvCmpltEventPulsePolarity?.Invoke(data);
        }

        /// <inheritdoc/>
        public ResetExportedAdvCmpltEventPulsePolarityDelegate ResetExportedAdvCmpltEventPulsePolarity { get; set; }

        /// <inheritdoc/>
        void IDaqTask.ResetExportedAdvCmpltEventPulsePolarity()
        {
            // Assigning a new handler to this property replaces the earlier one. Combining with +=
            // instead keeps both, and each of them then runs on this call.
            ResetExportedAdvCmpltEventPulsePolarity?.Invoke();
        }
    }
}

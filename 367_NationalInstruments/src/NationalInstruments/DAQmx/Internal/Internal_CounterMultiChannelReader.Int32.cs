/*
 * Implements the Int32 multi-sample reads. One overload uses a caller-supplied array with one row
 * per channel and keeps, clamps or grows it by ReallocationPolicy. The other allocates its own
 * array. Both call ReadCounterI322D grouped by channel and shrink the result when the read returns
 * fewer samples per channel than the array's width.
 */
namespace NationalInstruments.DAQmx.Internal
{
    internal partial class CounterMultiChannelReaderImpl
    {
        /// <summary>
        /// Example: a 3x200 caller buffer under DoNotReallocate asked for 80 stays in use. If 80
        /// arrive, 80 is below 200, so the buffer is unsquashed in place to the samples read and
        /// the count 80 is written to sampsPerChanRead.
        /// </summary>
        private int[,] ReadMultiSampleInt32Impl(int samplesPerChannel, ref int[,] data, ReallocationPolicy policy, ref int sampsPerChanRead)
        {
            int sampsPerChanReadLength;
            bool policyDoesNotRequireInPlaceUnsquashing;

            int[,] dataLocalCopySquashing = data;
            if (dataLocalCopySquashing == null) {
                throw ExceptionBuilder.ArgumentNull("data");
            }
            // This check runs before capping, so under DoNotReallocate an oversized request throws.
            if ((samplesPerChannel > dataLocalCopySquashing.GetLength(1)) && (policy == ReallocationPolicy.DoNotReallocate)) {
                throw ExceptionBuilder.InvalidArrayLength();
            }

            // After capping, the request is measured against the buffer width; the clamp or growth
            // below decides the final sample count.
            samplesPerChannel = ReaderUtilities.CalculateSamplesPerChannelCappingIfNeeded(m_owner, samplesPerChannel, 4);
            policyDoesNotRequireInPlaceUnsquashing = true;
            // If the request still exceeds the buffer width, DoNotReallocate clamps it and ToGrow
            // allocates a wider array.
            if (samplesPerChannel > data.GetLength(1)) {
                if (policy == ReallocationPolicy.DoNotReallocate) {
                    samplesPerChannel = data.GetLength(1);
                } else if (policy == ReallocationPolicy.ToGrow) {
                    data = new int[data.GetLength(0), samplesPerChannel];
                    // A grown array is new, so later shrinking uses truncation rather than the
                    // in-place path reserved for the caller's buffer.
                    policyDoesNotRequireInPlaceUnsquashing = false;
                }
            }
            int sampsPerChanRead1 = 0;
            uint actualNumChans2;
            m_owner.m_pTask.GetReadNumChans(out actualNumChans2);
            // A buffer whose rows match neither the native channel count nor CIChannels.Count
            // throws InvalidArrayLength before any data is read.
            if (data.GetLength(0) != (int)actualNumChans2 && data.GetLength(0) != m_owner.CIChannels.Count) {
                throw ExceptionBuilder.InvalidArrayLength();
            }
            ReaderUtilities.ValidateReallocationPolicy(policy);
            // The native count is written to a local first, and then to the caller's ref argument.
            ReadCounterI322D(samplesPerChannel, m_owner.Stream.TimeoutAsDouble, NationalInstruments.DAQmx.Api.Internal.FillMode.GroupByChannel, data, ref sampsPerChanRead1);
            sampsPerChanRead = sampsPerChanRead1;
            sampsPerChanReadLength = sampsPerChanRead;
            // Any read shorter than the array width, including zero samples, leads to one of the
            // shrinking helpers.
            if (sampsPerChanReadLength < data.GetLength(1)) {
                if (policyDoesNotRequireInPlaceUnsquashing) {
                    return ReaderUtilities.InPlaceUnsquashNoninterleavedMultiChannelData(ref data, sampsPerChanReadLength);
                }
                return ReaderUtilities.TruncateNoninterleavedMultiChannelData(data, sampsPerChanReadLength);
            }
            return data;
        }
        
        /// <summary>
        /// Allocating variant: it caps the request, builds a channels-by-samples array, reads into
        /// it and truncates on a short read.
        /// </summary>
        private int[,] ReadMultiSampleInt32Impl(int samplesPerChannel)
        {
            samplesPerChannel = ReaderUtilities.CalculateSamplesPerChannelCappingIfNeeded(m_owner, samplesPerChannel, 4);
            int[,] data;
            int sampsPerChanRead = 0;
            uint actualNumChans1;
            m_owner.m_pTask.GetReadNumChans(out actualNumChans1);
            // Zero rows when zero samples are requested, so the result is 0x0.
            data = new int[(samplesPerChannel == 0) ? 0 : (int)actualNumChans1, samplesPerChannel];
            ReadCounterI322D(samplesPerChannel, m_owner.Stream.TimeoutAsDouble, NationalInstruments.DAQmx.Api.Internal.FillMode.GroupByChannel, data, ref sampsPerChanRead);
            
            // Example: for 50 requested and 50 read, the array is returned as allocated; for 30
            // read, it is truncated through the helper with the count 30.
            if (sampsPerChanRead < samplesPerChannel) {
                return ReaderUtilities.TruncateNoninterleavedMultiChannelData(data, sampsPerChanRead);
            }
            return data;
        }
    }
}

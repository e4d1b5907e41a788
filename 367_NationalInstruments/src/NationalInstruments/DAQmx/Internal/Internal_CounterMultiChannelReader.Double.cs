/*
 * Implements the double multi-sample reads. One overload fills or grows a caller-supplied array
 * with one row per channel and one column per sample, according to a ReallocationPolicy. The other
 * allocates a fresh array. Both read through ReadCounterF642D grouped by channel and shrink the
 * result when fewer samples arrive than the array can hold.
 */
namespace NationalInstruments.DAQmx.Internal
{
    internal partial class CounterMultiChannelReaderImpl
    {
        /// <summary>
        /// Example: take a 2x100 buffer with ToGrow and a request of 150 that the capping helper
        /// leaves at 150; it is replaced by a new 2x150 array. If 120 samples per channel arrive,
        /// the grown array goes to TruncateNoninterleavedMultiChannelData. A kept caller buffer
        /// that is only partly filled goes to InPlaceUnsquashNoninterleavedMultiChannelData
        /// instead.
        /// </summary>
        private double[,] ReadMultiSampleDoubleImpl(int samplesPerChannel, ref double[,] data, ReallocationPolicy policy, ref int sampsPerChanRead)
        {
            int sampsPerChanReadLength;
            bool policyDoesNotRequireInPlaceUnsquashing;

            double[,] dataLocalCopySquashing = data;
            if (dataLocalCopySquashing == null) {
                throw ExceptionBuilder.ArgumentNull("data");
            }
            // This check runs before capping, so under DoNotReallocate an oversized request throws
            // rather than being trimmed.
            if ((samplesPerChannel > dataLocalCopySquashing.GetLength(1)) && (policy == ReallocationPolicy.DoNotReallocate)) {
                throw ExceptionBuilder.InvalidArrayLength();
            }

            // The capping helper's result replaces the request before it is compared with the
            // buffer width below.
            samplesPerChannel = ReaderUtilities.CalculateSamplesPerChannelCappingIfNeeded(m_owner, samplesPerChannel, 8);
            // Stays true while the caller's own array is in use; only a ToGrow replacement sets it
            // false.
            policyDoesNotRequireInPlaceUnsquashing = true;
            if (samplesPerChannel > data.GetLength(1)) {
                if (policy == ReallocationPolicy.DoNotReallocate) {
                    samplesPerChannel = data.GetLength(1);
                } else if (policy == ReallocationPolicy.ToGrow) {
                    data = new double[data.GetLength(0), samplesPerChannel];
                    policyDoesNotRequireInPlaceUnsquashing = false;
                }
            }
            int sampsPerChanRead1 = 0;
            uint actualNumChans2;
            m_owner.m_pTask.GetReadNumChans(out actualNumChans2);
            // The row count must equal either the native read channel count or the task's
            // CIChannels count. A grown array keeps the caller's row count, so the caller's rows
            // are what this check tests.
            if (data.GetLength(0) != (int)actualNumChans2 && data.GetLength(0) != m_owner.CIChannels.Count) {
                throw ExceptionBuilder.InvalidArrayLength();
            }
            ReaderUtilities.ValidateReallocationPolicy(policy);
            // sampsPerChanRead1 receives the number of samples per channel actually read, and that
            // number is copied to the caller's ref argument before any shrinking.
            ReadCounterF642D(samplesPerChannel, m_owner.Stream.TimeoutAsDouble, NationalInstruments.DAQmx.Api.Internal.FillMode.GroupByChannel, data, ref sampsPerChanRead1);
            sampsPerChanRead = sampsPerChanRead1;
            sampsPerChanReadLength = sampsPerChanRead;
            // Compared with the array width rather than the request. A 100-column buffer asked for
            // 50 that receives 50 is still shrunk to the samples read.
            if (sampsPerChanReadLength < data.GetLength(1)) {
                if (policyDoesNotRequireInPlaceUnsquashing) {
                    return ReaderUtilities.InPlaceUnsquashNoninterleavedMultiChannelData(ref data, sampsPerChanReadLength);
                }
                return ReaderUtilities.TruncateNoninterleavedMultiChannelData(data, sampsPerChanReadLength);
            }
            return data;
        }
        
        /// <summary>
        /// Allocating variant, with no policy, row check or caller buffer.
        /// </summary>
        private double[,] ReadMultiSampleDoubleImpl(int samplesPerChannel)
        {
            samplesPerChannel = ReaderUtilities.CalculateSamplesPerChannelCappingIfNeeded(m_owner, samplesPerChannel, 8);
            double[,] data;
            int sampsPerChanRead = 0;
            uint actualNumChans1;
            m_owner.m_pTask.GetReadNumChans(out actualNumChans1);
            // A request of 0 yields a 0x0 array rather than channels by 0.
            data = new double[(samplesPerChannel == 0) ? 0 : (int)actualNumChans1, samplesPerChannel];
            ReadCounterF642D(samplesPerChannel, m_owner.Stream.TimeoutAsDouble, NationalInstruments.DAQmx.Api.Internal.FillMode.GroupByChannel, data, ref sampsPerChanRead);
            
            // Example: for a request of 100 with 40 samples per channel read, the array and the
            // count 40 go to the truncation helper, and its result is returned.
            if (sampsPerChanRead < samplesPerChannel) {
                return ReaderUtilities.TruncateNoninterleavedMultiChannelData(data, sampsPerChanRead);
            }
            return data;
        }
    }
}

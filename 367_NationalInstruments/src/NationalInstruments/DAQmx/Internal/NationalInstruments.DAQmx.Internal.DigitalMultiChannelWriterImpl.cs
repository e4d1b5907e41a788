/*
 * Validates per-channel digital data and writes it through the owning task's m_pTask, with one
 * method per data shape and element type. Begin methods run the same writes on the thread pool,
 * and EndWrite finishes them. The constructor takes the owning task from the given stream, and
 * each write reads its timeout from that task's Stream and passes autoStart as 1 or 0.
 * Single-sample methods write one sample per channel, or zero for empty data, while multi-sample
 * methods take the sample count from the array's second dimension.
 */
using NationalInstruments.DAQmx.Api.Internal;
using System;
using System.Runtime.InteropServices;
using NationalInstruments;
using NationalInstruments.Restricted;
namespace NationalInstruments.DAQmx.Internal
{
    
    /// <summary>
    /// Derives from MarshalByRefObject, so callers in another application domain reach it through a
    /// proxy rather than a copy.
    /// </summary>
    internal class DigitalMultiChannelWriterImpl : MarshalByRefObject, IDigitalMultiChannelWriter
    {
        public static int Id = 11;
        
        /// <summary>
        /// This is the task every write targets, taken once from the stream in the constructor. Its
        /// m_pTask performs the writes, its Stream supplies the timeout, and its Name goes into the
        /// sample-count mismatch error.
        /// </summary>
        private Task m_owner;
        private bool m_synchronizeCallbacks;
        public DigitalMultiChannelWriterImpl(DaqStream stream)
        {
            // Checked before stream.m_owner is read, which would otherwise throw a
            // NullReferenceException.
            if (stream == null)
            {
                throw ExceptionBuilder.ArgumentNull("stream");
            }
            this.m_owner = stream.m_owner;
            // This is true by default.
            this.m_synchronizeCallbacks = true;
        }
        
        /// <summary>
        /// Writes one sample in which each element is one channel holding a single line. Example:
        /// {true, false, true} passes 3 to the channel check and 1 to the line check, then writes
        /// one sample per channel.
        /// </summary>
        public virtual void WriteSingleSampleSingleLine([MarshalAs(UnmanagedType.U1)] bool autoStart, bool[] data)
        {
            if (data == null)
            {
                throw ExceptionBuilder.ArgumentNull("data");
            }
            int data_length = data.Length;
            // An empty array skips both checks and still reaches the task call, with zero samples
            // per channel.
            if (data_length != 0)
            {
                WriterUtilities.ValidateNumberOfChannelsInData(m_owner, (uint) data_length);
                WriterUtilities.ValidateNumberOfLinesInData(m_owner, 1u);
            }
            int numSampsPerChan;
            if ((data.Length == 0))
            {
                numSampsPerChan = 0;
            }
            else
            {
                numSampsPerChan = 1;
            }
            int __globalSampsPerChanWritten = 0;
            this.m_owner.m_pTask.WriteDigitalLines1DBool(numSampsPerChan, (autoStart ? 1 : 0), m_owner.Stream.TimeoutAsDouble, FillMode.GroupByScanNumber, data, out __globalSampsPerChanWritten);
        }
        
        /// <summary>
        /// Writes one sample from a [channel, line] array. Example: a [2, 8] array is checked as 2
        /// channels of 8 lines each and written as one sample per channel.
        /// </summary>
        public virtual void WriteSingleSampleMultiLine([MarshalAs(UnmanagedType.U1)] bool autoStart, bool[,] data)
        {
            if (data == null)
            {
                throw ExceptionBuilder.ArgumentNull("data");
            }
            // Only a zero first dimension skips the checks. A [3, 0] array still runs them, with 0
            // lines, and then writes zero samples because its Length is 0.
            if ((data.GetLength(0) != 0))
            {
                WriterUtilities.ValidateNumberOfChannelsInData(m_owner, (uint) (data.GetLength(0)));
                WriterUtilities.ValidateNumberOfLinesInData(m_owner, (uint) (data.GetLength(1)));
            }
            int numSampsPerChan;
            if ((data.Length == 0))
            {
                numSampsPerChan = 0;
            }
            else
            {
                numSampsPerChan = 1;
            }
            int __globalSampsPerChanWritten = 0;
            this.m_owner.m_pTask.WriteDigitalLines2DBool(numSampsPerChan, (autoStart ? 1 : 0), m_owner.Stream.TimeoutAsDouble, FillMode.GroupByScanNumber, data, out __globalSampsPerChanWritten);
        }
        
        /// <summary>
        /// Writes one port value per channel as a single sample. Unlike the line writes, only the
        /// channel count is checked, and the data go as GroupByChannel. The int, ushort, short and
        /// byte overloads below repeat these steps with their own task call. CLSCompliant(false) is
        /// needed because uint is not a CLS type.
        /// </summary>
        [CLSCompliant(false)]
        public virtual void WriteSingleSamplePort([MarshalAs(UnmanagedType.U1)] bool autoStart, uint[] data)
        {
            if (data == null)
            {
                throw ExceptionBuilder.ArgumentNull("data");
            }
            int data_length = data.Length;
            if (data_length != 0)
            {
                WriterUtilities.ValidateNumberOfChannelsInData(m_owner, (uint) data_length);
            }
            int numSampsPerChan;
            if ((data.Length == 0))
            {
                numSampsPerChan = 0;
            }
            else
            {
                numSampsPerChan = 1;
            }
            int __globalSampsPerChanWritten = 0;
            this.m_owner.m_pTask.WriteDigitalU32(numSampsPerChan, (autoStart ? 1 : 0), m_owner.Stream.TimeoutAsDouble, FillMode.GroupByChannel, data, out __globalSampsPerChanWritten);
        }
        
        public virtual void WriteSingleSamplePort([MarshalAs(UnmanagedType.U1)] bool autoStart, int[] data)
        {
            if (data == null)
            {
                throw ExceptionBuilder.ArgumentNull("data");
            }
            int data_length = data.Length;
            if (data_length != 0)
            {
                WriterUtilities.ValidateNumberOfChannelsInData(m_owner, (uint) data_length);
            }
            int numSampsPerChan;
            if ((data.Length == 0))
            {
                numSampsPerChan = 0;
            }
            else
            {
                numSampsPerChan = 1;
            }
            int __globalSampsPerChanWritten = 0;
            this.m_owner.m_pTask.WriteDigital1DI32(numSampsPerChan, (autoStart ? 1 : 0), m_owner.Stream.TimeoutAsDouble, FillMode.GroupByChannel, data, out __globalSampsPerChanWritten);
        }
        
        /// <summary>
        /// Marked CLSCompliant(false) because ushort is not a CLS type.
        /// </summary>
        [CLSCompliant(false)]
        public virtual void WriteSingleSamplePort([MarshalAs(UnmanagedType.U1)] bool autoStart, ushort[] data)
        {
            if (data == null)
            {
                throw ExceptionBuilder.ArgumentNull("data");
            }
            int data_length = data.Length;
            if (data_length != 0)
            {
                WriterUtilities.ValidateNumberOfChannelsInData(m_owner, (uint) data_length);
            }
            int numSampsPerChan;
            if ((data.Length == 0))
            {
                numSampsPerChan = 0;
            }
            else
            {
                numSampsPerChan = 1;
            }
            int __globalSampsPerChanWritten = 0;
            this.m_owner.m_pTask.WriteDigitalU16(numSampsPerChan, (autoStart ? 1 : 0), m_owner.Stream.TimeoutAsDouble, FillMode.GroupByChannel, data, out __globalSampsPerChanWritten);
        }
        
        public virtual void WriteSingleSamplePort([MarshalAs(UnmanagedType.U1)] bool autoStart, short[] data)
        {
            if (data == null)
            {
                throw ExceptionBuilder.ArgumentNull("data");
            }
            int data_length = data.Length;
            if (data_length != 0)
            {
                WriterUtilities.ValidateNumberOfChannelsInData(m_owner, (uint) data_length);
            }
            int numSampsPerChan;
            if ((data.Length == 0))
            {
                numSampsPerChan = 0;
            }
            else
            {
                numSampsPerChan = 1;
            }
            int __globalSampsPerChanWritten = 0;
            this.m_owner.m_pTask.WriteDigital1DI16(numSampsPerChan, (autoStart ? 1 : 0), m_owner.Stream.TimeoutAsDouble, FillMode.GroupByChannel, data, out __globalSampsPerChanWritten);
        }
        
        public virtual void WriteSingleSamplePort([MarshalAs(UnmanagedType.U1)] bool autoStart, byte[] data)
        {
            if (data == null)
            {
                throw ExceptionBuilder.ArgumentNull("data");
            }
            int data_length = data.Length;
            if (data_length != 0)
            {
                WriterUtilities.ValidateNumberOfChannelsInData(m_owner, (uint) data_length);
            }
            int numSampsPerChan;
            if ((data.Length == 0))
            {
                numSampsPerChan = 0;
            }
            else
            {
                numSampsPerChan = 1;
            }
            int __globalSampsPerChanWritten = 0;
            this.m_owner.m_pTask.WriteDigitalU8(numSampsPerChan, (autoStart ? 1 : 0), m_owner.Stream.TimeoutAsDouble, FillMode.GroupByChannel, data, out __globalSampsPerChanWritten);
        }
        
        /// <summary>
        /// Writes many samples from a [channel, sample] array. Example: a [4, 100] array is checked
        /// as 4 channels and written with 100 samples per channel. GroupByChannel fits how C# lays
        /// out a rectangular array, with all of row 0 before row 1, so each channel's samples sit
        /// together. The int, ushort, short and byte overloads below follow the same steps.
        /// </summary>
        [CLSCompliant(false)]
        public virtual void WriteMultiSamplePort([MarshalAs(UnmanagedType.U1)] bool autoStart, uint[,] data)
        {
            if (data == null)
            {
                throw ExceptionBuilder.ArgumentNull("data");
            }
            // The channel check needs both dimensions to be non-zero. A [4, 0] or [0, 100] array
            // skips it and, since its Length is 0, writes zero samples per channel.
            if (((data.GetLength(1) != 0) 
                        && (data.GetLength(0) != 0)))
            {
                WriterUtilities.ValidateNumberOfChannelsInData(m_owner, (uint) (data.GetLength(0)));
            }
            int numSampsPerChan;
            if ((data.Length != 0))
            {
                numSampsPerChan = data.GetLength(1);
            }
            else
            {
                numSampsPerChan = 0;
            }
            int __globalSampsPerChanWritten = 0;
            this.m_owner.m_pTask.WriteDigital2DU32(numSampsPerChan, (autoStart ? 1 : 0), m_owner.Stream.TimeoutAsDouble, FillMode.GroupByChannel, data, out __globalSampsPerChanWritten);
        }
        
        public virtual void WriteMultiSamplePort([MarshalAs(UnmanagedType.U1)] bool autoStart, int[,] data)
        {
            if (data == null)
            {
                throw ExceptionBuilder.ArgumentNull("data");
            }
            if (((data.GetLength(1) != 0) 
                        && (data.GetLength(0) != 0)))
            {
                WriterUtilities.ValidateNumberOfChannelsInData(m_owner, (uint) (data.GetLength(0)));
            }
            int numSampsPerChan;
            if ((data.Length != 0))
            {
                numSampsPerChan = data.GetLength(1);
            }
            else
            {
                numSampsPerChan = 0;
            }
            int __globalSampsPerChanWritten = 0;
            this.m_owner.m_pTask.WriteDigital2DI32(numSampsPerChan, (autoStart ? 1 : 0), m_owner.Stream.TimeoutAsDouble, FillMode.GroupByChannel, data, out __globalSampsPerChanWritten);
        }
        
        /// <summary>
        /// Same steps as the uint overload; it is not CLS-compliant because ushort is not a CLS
        /// type.
        /// </summary>
        [CLSCompliant(false)]
        public virtual void WriteMultiSamplePort([MarshalAs(UnmanagedType.U1)] bool autoStart, ushort[,] data)
        {
            if (data == null)
            {
                throw ExceptionBuilder.ArgumentNull("data");
            }
            if (((data.GetLength(1) != 0) 
                        && (data.GetLength(0) != 0)))
            {
                WriterUtilities.ValidateNumberOfChannelsInData(m_owner, (uint) (data.GetLength(0)));
            }
            int numSampsPerChan;
            if ((data.Length != 0))
            {
                numSampsPerChan = data.GetLength(1);
            }
            else
            {
                numSampsPerChan = 0;
            }
            int __globalSampsPerChanWritten = 0;
            this.m_owner.m_pTask.WriteDigital2DU16(numSampsPerChan, (autoStart ? 1 : 0), m_owner.Stream.TimeoutAsDouble, FillMode.GroupByChannel, data, out __globalSampsPerChanWritten);
        }
        
        public virtual void WriteMultiSamplePort([MarshalAs(UnmanagedType.U1)] bool autoStart, short[,] data)
        {
            if (data == null)
            {
                throw ExceptionBuilder.ArgumentNull("data");
            }
            if (((data.GetLength(1) != 0) 
                        && (data.GetLength(0) != 0)))
            {
                WriterUtilities.ValidateNumberOfChannelsInData(m_owner, (uint) (data.GetLength(0)));
            }
            int numSampsPerChan;
            if ((data.Length != 0))
            {
                numSampsPerChan = data.GetLength(1);
            }
            else
            {
                numSampsPerChan = 0;
            }
            int __globalSampsPerChanWritten = 0;
            this.m_owner.m_pTask.WriteDigital2DI16(numSampsPerChan, (autoStart ? 1 : 0), m_owner.Stream.TimeoutAsDouble, FillMode.GroupByChannel, data, out __globalSampsPerChanWritten);
        }
        
        public virtual void WriteMultiSamplePort([MarshalAs(UnmanagedType.U1)] bool autoStart, byte[,] data)
        {
            if (data == null)
            {
                throw ExceptionBuilder.ArgumentNull("data");
            }
            if (((data.GetLength(1) != 0) 
                        && (data.GetLength(0) != 0)))
            {
                WriterUtilities.ValidateNumberOfChannelsInData(m_owner, (uint) (data.GetLength(0)));
            }
            int numSampsPerChan;
            if ((data.Length != 0))
            {
                numSampsPerChan = data.GetLength(1);
            }
            else
            {
                numSampsPerChan = 0;
            }
            int __globalSampsPerChanWritten = 0;
            this.m_owner.m_pTask.WriteDigital2DU8(numSampsPerChan, (autoStart ? 1 : 0), m_owner.Stream.TimeoutAsDouble, FillMode.GroupByChannel, data, out __globalSampsPerChanWritten);
        }
        
        /// <summary>
        /// Writes one DigitalWaveform per channel. All waveforms must share one sample count, but
        /// their signal counts may differ, and shorter ones are padded when several are merged.
        /// </summary>
        public virtual void WriteWaveform([MarshalAs(UnmanagedType.U1)] bool autoStart, DigitalWaveform[] data)
        {
            if (data == null)
            {
                throw ExceptionBuilder.ArgumentNull("data");
            }
            {
                // A null element is reported under the same "data" parameter name as a null array,
                // before any sample count is read.
                int waveformIndex = 0;
                int waveformCount = data.Length;
                while ((waveformIndex < waveformCount))
                {
                    if ((data[waveformIndex] == null))
                    {
                        throw ExceptionBuilder.ArgumentNull("data");
                    }
                    waveformIndex = (waveformIndex + 1);
                }
            }
            // For this one-dimensional array GetLength(0) equals Length. With zero waveforms,
            // numSamps stays 0 and the count check is skipped.
            uint numChans = ((uint) (data.GetLength(0)));
            uint numSamps = 0;
            if ((numChans > 0))
            {
                // The first waveform sets the sample count. Any later waveform with a different
                // count raises a DAQ exception carrying the task name before anything is written.
                numSamps = ((uint) (data[0].Samples.Count));
                {
                    uint chanIndex = 1;
                    uint chanCount = numChans;
                    while ((chanIndex < chanCount))
                    {
                        if ((data[((int) (chanIndex))].Samples.Count != numSamps))
                        {
                            throw ExceptionBuilder.DaqExceptionWithCodeAndTaskName(-200103, m_owner.Name);
                        }
                        chanIndex = (chanIndex + 1);
                    }
                }
            }
            // signals records each waveform's signal count, and maxNumSigs keeps the largest,
            // which sizes the third dimension of the merged array.
            uint[] signals = new uint[((int) (numChans))];
            uint maxNumSigs = 0;
            {
                uint chanIndex = 0;
                uint chanCount = numChans;
                while ((chanIndex < chanCount))
                {
                    uint numSigs = ((uint) (data[((int) (chanIndex))].Signals.Count));
                    signals[((int) (chanIndex))] = numSigs;
                    maxNumSigs = ((numSigs > maxNumSigs) ? numSigs : maxNumSigs);
                    chanIndex = (chanIndex + 1);
                }
            }
            // A single waveform's [sample, signal] data go to the task as they are, without being
            // copied into a 3-D array.
            if ((numChans == 1))
            {
                // The data come from casting the waveform to IServiceProvider and asking it for
                // IDigitalWaveformService. GetData yields a DigitalState[,] indexed by sample and
                // then signal, the same order the copy below reads it in.
                DigitalState[,] data_ = ((IDigitalWaveformService) ((IServiceProvider) data[0]).GetService(typeof(IDigitalWaveformService))).GetData();
                int __globalSampsPerChanWritten = 0;
                this.m_owner.m_pTask.InternalWriteDigitalWaveform2DDigitalState(((int) (numSamps)), (autoStart ? 1 : 0), m_owner.Stream.TimeoutAsDouble, FillMode.GroupByScanNumber, data_, signals, out __globalSampsPerChanWritten);
            }
            else
            {
                // Several waveforms are merged into a [sample, channel, signal] array. Example:
                // two waveforms of 100 samples with 8 and 4 signals give a [100, 2, 8] array.
                // Channel 1 fills signals 0 to 3, and its signals 4 to 7 keep the default
                // DigitalState. Zero waveforms also take this branch, building a [0, 0, 0] array
                // that is written with zero samples.
                DigitalState[, ,] data_ = new DigitalState[((int) (numSamps)), ((int) (numChans)), ((int) (maxNumSigs))];
                {
                    uint chanIndex = 0;
                    uint chanCount = numChans;
                    while ((chanIndex < chanCount))
                    {
                        DigitalState[,] theseData = ((IDigitalWaveformService) ((IServiceProvider) data[((int) (chanIndex))]).GetService(typeof(IDigitalWaveformService))).GetData();
                        uint numThisSigs = signals[((int) (chanIndex))];
                        {
                            uint sigIndex = 0;
                            uint sigCount = numThisSigs;
                            // The loop bound is this waveform's own signal count, not maxNumSigs,
                            // so only signals it has are read from theseData.
                            while ((sigIndex < sigCount))
                            {
                                {
                                    uint sampIndex = 0;
                                    uint sampCount = numSamps;
                                    while ((sampIndex < sampCount))
                                    {
                                        data_[((int) (sampIndex)), ((int) (chanIndex)), ((int) (sigIndex))] = theseData[((int) (sampIndex)), ((int) (sigIndex))];
                                        sampIndex = (sampIndex + 1);
                                    }
                                }
                                sigIndex = (sigIndex + 1);
                            }
                        }
                        chanIndex = (chanIndex + 1);
                    }
                }
                int __globalSampsPerChanWritten = 0;
                // signals is passed with the padded array, so each channel's own signal count goes
                // along with the data.
                this.m_owner.m_pTask.InternalWriteDigitalWaveform3DDigitalState(((int) (numSamps)), (autoStart ? 1 : 0), m_owner.Stream.TimeoutAsDouble, FillMode.GroupByScanNumber, data_, signals, out __globalSampsPerChanWritten);
            }
        }
        
        /// <summary>
        /// The single-line result's constructor has already queued the write on the thread pool, so
        /// the write may be running or finished when the caller gets the IAsyncResult. The current
        /// SynchronizeCallbacks value is copied in, so later changes to the property do not affect
        /// this operation. Passing this makes the worker call this instance's virtual Write method,
        /// including any override. Data are not checked here; the Write method checks them when the
        /// work item runs.
        /// </summary>
        public virtual System.IAsyncResult BeginWriteSingleSampleSingleLine([MarshalAs(UnmanagedType.U1)] bool autoStart, bool[] data, System.AsyncCallback callback, object state)
        {
            return new DigitalMultiChannelSingleSampleSingleLineWriteAsyncResult(SynchronizeCallbacks, m_owner, this, autoStart, data, callback, state);
        }
        
        public virtual System.IAsyncResult BeginWriteSingleSampleMultiLine([MarshalAs(UnmanagedType.U1)] bool autoStart, bool[,] data, System.AsyncCallback callback, object state)
        {
            return new DigitalMultiChannelSingleSampleMultiLineWriteAsyncResult(SynchronizeCallbacks, m_owner, this, autoStart, data, callback, state);
        }
        
        /// <summary>
        /// Each Begin overload picks the async result type that matches its element type and array
        /// shape, and all of them take the same arguments in the same order.
        /// </summary>
        [CLSCompliant(false)]
        public virtual System.IAsyncResult BeginWriteSingleSamplePort([MarshalAs(UnmanagedType.U1)] bool autoStart, uint[] data, System.AsyncCallback callback, object state)
        {
            return new DigitalMultiChannelSingleSamplePortUInt32WriteAsyncResult(SynchronizeCallbacks, m_owner, this, autoStart, data, callback, state);
        }
        
        public virtual System.IAsyncResult BeginWriteSingleSamplePort([MarshalAs(UnmanagedType.U1)] bool autoStart, int[] data, System.AsyncCallback callback, object state)
        {
            return new DigitalMultiChannelSingleSamplePortInt32WriteAsyncResult(SynchronizeCallbacks, m_owner, this, autoStart, data, callback, state);
        }
        
        [CLSCompliant(false)]
        public virtual System.IAsyncResult BeginWriteSingleSamplePort([MarshalAs(UnmanagedType.U1)] bool autoStart, ushort[] data, System.AsyncCallback callback, object state)
        {
            return new DigitalMultiChannelSingleSamplePortUInt16WriteAsyncResult(SynchronizeCallbacks, m_owner, this, autoStart, data, callback, state);
        }
        
        public virtual System.IAsyncResult BeginWriteSingleSamplePort([MarshalAs(UnmanagedType.U1)] bool autoStart, short[] data, System.AsyncCallback callback, object state)
        {
            return new DigitalMultiChannelSingleSamplePortInt16WriteAsyncResult(SynchronizeCallbacks, m_owner, this, autoStart, data, callback, state);
        }
        
        public virtual System.IAsyncResult BeginWriteSingleSamplePort([MarshalAs(UnmanagedType.U1)] bool autoStart, byte[] data, System.AsyncCallback callback, object state)
        {
            return new DigitalMultiChannelSingleSamplePortByteWriteAsyncResult(SynchronizeCallbacks, m_owner, this, autoStart, data, callback, state);
        }
        
        [CLSCompliant(false)]
        public virtual System.IAsyncResult BeginWriteMultiSamplePort([MarshalAs(UnmanagedType.U1)] bool autoStart, uint[,] data, System.AsyncCallback callback, object state)
        {
            return new DigitalMultiChannelMultiSamplePortUInt32WriteAsyncResult(SynchronizeCallbacks, m_owner, this, autoStart, data, callback, state);
        }
        
        public virtual System.IAsyncResult BeginWriteMultiSamplePort([MarshalAs(UnmanagedType.U1)] bool autoStart, int[,] data, System.AsyncCallback callback, object state)
        {
            return new DigitalMultiChannelMultiSamplePortInt32WriteAsyncResult(SynchronizeCallbacks, m_owner, this, autoStart, data, callback, state);
        }
        
        [CLSCompliant(false)]
        public virtual System.IAsyncResult BeginWriteMultiSamplePort([MarshalAs(UnmanagedType.U1)] bool autoStart, ushort[,] data, System.AsyncCallback callback, object state)
        {
            return new DigitalMultiChannelMultiSamplePortUInt16WriteAsyncResult(SynchronizeCallbacks, m_owner, this, autoStart, data, callback, state);
        }
        
        public virtual System.IAsyncResult BeginWriteMultiSamplePort([MarshalAs(UnmanagedType.U1)] bool autoStart, short[,] data, System.AsyncCallback callback, object state)
        {
            return new DigitalMultiChannelMultiSamplePortInt16WriteAsyncResult(SynchronizeCallbacks, m_owner, this, autoStart, data, callback, state);
        }
        
        public virtual System.IAsyncResult BeginWriteMultiSamplePort([MarshalAs(UnmanagedType.U1)] bool autoStart, byte[,] data, System.AsyncCallback callback, object state)
        {
            return new DigitalMultiChannelMultiSamplePortByteWriteAsyncResult(SynchronizeCallbacks, m_owner, this, autoStart, data, callback, state);
        }
        
        public virtual System.IAsyncResult BeginWriteWaveform([MarshalAs(UnmanagedType.U1)] bool autoStart, DigitalWaveform[] data, System.AsyncCallback callback, object state)
        {
            return new DigitalMultiChannelWaveformWriteAsyncResult(SynchronizeCallbacks, m_owner, this, autoStart, data, callback, state);
        }
        
        /// <summary>
        /// Accepts any DaqAsyncWriteResult, not only one this writer created. A null or another
        /// IAsyncResult type fails the as cast and throws. The single-line, multi-line and port
        /// result types call Wait and then ThrowAsyncException in End, so an exception caught by
        /// their work item surfaces here.
        /// </summary>
        public virtual void EndWrite(System.IAsyncResult asyncResult)
        {
            DaqAsyncWriteResult result = (asyncResult as DaqAsyncWriteResult);
            if ((result == null))
            {
                throw ExceptionBuilder.InvalidIAsyncResult();
            }
            result.End();
        }
        
        /// <summary>
        /// Copied into each async result when a Begin method runs, so a change affects only
        /// operations started afterwards. It is true unless changed, and the U1 attributes make the
        /// bool marshal as one byte.
        /// </summary>
        public virtual bool SynchronizeCallbacks
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return m_synchronizeCallbacks;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                m_synchronizeCallbacks = value;
            }
        }
        
        /// <summary>
        /// Uses the runtime type, so a derived writer reports its own class name.
        /// </summary>
        public override string ToString()
        {
            return this.GetType().Name;
        }
    }
}

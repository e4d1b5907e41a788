using System;
using System.ComponentModel;
using System.Security.Permissions;
using NationalInstruments.DAQmx;
using NationalInstruments.DAQmx.Internal;
using NationalInstruments.DAQmx.Resources;
using Adi = NationalInstruments.DAQmx.Api.Internal;

namespace NationalInstruments.DAQmx
{
    #region DaqStream

    /// <summary>
    /// Represents the stream that data flows through in a task.
    /// </summary>
    public class DaqStream : MarshalByRefObject, IFilteredTypeDescriptor
    {
        #region IFilteredTypeDescriptor support...

        /// <summary>
        /// This overload applies no filter flags and delegates to the two-argument overload.
        /// </summary>
        System.ComponentModel.ICustomTypeDescriptor IFilteredTypeDescriptor.GetFilteredTypeDescriptor(PropertyFilterType filterType)
        {            
            return ((IFilteredTypeDescriptor)this).GetFilteredTypeDescriptor(filterType, PropertyFilterFlags.None);
        }

        System.ComponentModel.ICustomTypeDescriptor IFilteredTypeDescriptor.GetFilteredTypeDescriptor(PropertyFilterType filterType, PropertyFilterFlags filterFlags)
        {
            // The descriptor uses the owning task's logger. It is filtered against the owner under
            // the "Stream" category before being wrapped around this instance.
            DaqFilteredTypeDescriptor filteredTypeDescriptor = new DaqFilteredTypeDescriptor(this.m_owner.m_logger);
            filteredTypeDescriptor.Filter(filterType, filterFlags, this.GetType(), this.m_owner, "Stream");
            return filteredTypeDescriptor.GetICustomTypeDescriptor(this);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [StrongNameIdentityPermission(SecurityAction.LinkDemand, PublicKey = "00240000048000009400000006020000002400005253413100040000010001003300e3b6e53c2622ef3c5fde7236accaa9e8c5822414a8ecceff394f62385c7127ab095742b0c800d37f6a83bedf5326e161b4bd5a01034663195410c6bdf9ae6cc9f4dcb119964e7f60bd0f885fbdb99b71f8e3f54fbe1b78d45822cad8fee6db73e75b1e3d9083bfaad701a28ba849854c1944f3b788835ff4a8010138a5b1")]
        public Object GetService(int serviceType)
        {
            // Maps an integer service code to a new reader or writer bound to this stream. Codes 1
            // to 15 each create a fresh instance on every call. Any other code returns null.
            switch (serviceType)
            {
                case 1:
                    return new Internal.AnalogMultiChannelReaderImpl(this);
                case 2:
                    return new Internal.AnalogMultiChannelWriterImpl(this);
                case 3:
                    return new Internal.AnalogSingleChannelReaderImpl(this);
                case 4:
                    return new Internal.AnalogSingleChannelWriterImpl(this);
                case 5:
                    return new Internal.AnalogUnscaledReaderImpl(this);
                case 6:
                    return new Internal.AnalogUnscaledWriterImpl(this);
                case 7:
                    return new Internal.CounterMultiChannelWriterImpl(this);
                case 8:
                    return new Internal.CounterReaderImpl(this);
                case 9:
                    return new Internal.CounterSingleChannelWriterImpl(this);
                case 10:
                    return new Internal.DigitalMultiChannelReaderImpl(this);
                case 11:
                    return new Internal.DigitalMultiChannelWriterImpl(this);
                case 12:
                    return new Internal.DigitalSingleChannelReaderImpl(this);
                case 13:
                    return new Internal.DigitalSingleChannelWriterImpl(this);
                case 14:
                    return new Internal.CounterSingleChannelReaderImpl(this);
                case 15:
                    return new Internal.CounterMultiChannelReaderImpl(this);
            }
            return null;
        }

        #endregion


        #region Constructors

        /// <summary>
        /// Initializes a new instance of the DaqStream class that represents
        /// a stream instance for the specified task.
        /// </summary>
        /// <param name="par">Task that owns this instance</param>
        internal DaqStream(Task par)
        {
            // The owner must be set before InitializeSubobjects runs, because the buffer is
            // constructed from m_owner.
            m_owner = par;
            this.InitializeSubobjects();
        }

        #endregion

        /// <summary>
        /// Configures the size of the output buffer, in samples per channel.
        /// </summary>
        /// <param name="bufferSize">Size of the buffer.</param>
        public void ConfigureOutputBuffer(long bufferSize)
        {
            // Sets the value through the Buffer object, so the same rules apply as when setting
            // OutputBufferSize directly.
            Buffer.OutputBufferSize = bufferSize;
        }

        /// <summary>
        /// Configures the size of the input buffer, in  samples per channel.
        /// </summary>
        /// <param name="bufferSize">Size of the buffer.</param>
        public void ConfigureInputBuffer(long bufferSize)
        {
            // Sets the value through the Buffer object, so the same rules apply as when setting
            // InputBufferSize directly.
            Buffer.InputBufferSize = bufferSize;
        }

        #region Public Properties

        /// <summary>
        /// The timeout of method execution (that transfers data). If the method does not complete within this time interval, DaqException is thrown.
        /// When Timeout property value is 0, the method attempts to read or write only the samples that are available and returns without waiting.
        /// When Timeout property value is -1, the method waits until the method completes. 
        /// </summary>
        /// <value>The timeout.</value>
        public int Timeout
        {
            // Converts the stored seconds back to whole milliseconds. For example, 2.5 s becomes
            // 2500. The -1.0 sentinel is returned as -1 without scaling, because scaling it would
            // give -1000, which the setter rejects.
            get
            {
                // Timeout is held locally rather than in the driver. The disposed check is kept
                // anyway, so a disposed task fails consistently with the other properties.
                m_owner.ThrowIfDisposed();   // Generate DaqException is Task is disposed

                double timeoutSec = this.m_timeout;
                if (timeoutSec == -1.0)
                {
                    return -1;
                }
                else
                {
                    // Convert.ToInt32 rounds to the nearest integer, with halves going to even,
                    // instead of truncating. A value set through the setter is already a whole
                    // number of milliseconds, so it comes back unchanged.
                    return Convert.ToInt32(timeoutSec * 1000.0);
                }
            }
            // The setter accepts only 0, any positive number of milliseconds, or exactly -1. Zero
            // is stored as 0.0 seconds and means no wait.
            set
            {
                m_owner.ThrowIfDisposed();   // Generate DAQmxException is Task is disposed

                // Every negative value other than -1 is rejected with driver error -200453,
                // carrying the task name. Nothing is stored in that case.
                if (value < 0)
                {
                    if (value == -1)
                    {
                        this.m_timeout = -1.0;
                    }
                    else
                    {
                        throw ExceptionBuilder.DaqExceptionWithCodeAndTaskName(-200453, this.m_owner.Name);
                    }
                }
                else
                {
                    // Milliseconds are divided by 1000 to store seconds. For example, 1500 ms is
                    // stored as 1.5 s and 0 ms as 0.0 s.
                    this.m_timeout = Convert.ToDouble(value) / 1000.0;
                }
            }
        }

        /// <summary>
        /// The channels to read for the input task.
        /// </summary>
        /// <value>The channels to read.</value>
        public string ChannelsToRead
        {
            get
            {
                string value = null;

                m_owner.ThrowIfDisposed();   // Generate DAQmxException is Task is disposed

                value = null;
                // Unlike most read properties, this getter does not require the task to be
                // verified first.
                m_owner.m_pTask.GetReadChannelsToRead(out value);

                return value;
            }
            set
            {
                m_owner.ThrowIfDisposed();   // Generate DAQmxException is Task is disposed

                m_owner.m_pTask.SetReadChannelsToRead(value);
            }
        }

        /// <summary>
        /// The attributes of the data read or written.
        /// </summary>
        /// <value>The waveform attribute mode.</value>
        public WaveformAttributeModes WaveformAttributeMode
        {
            // The waveform attribute mode is kept only in this object and is never sent to the
            // driver here. By default it includes both Timing and ExtendedProperties.
            get
            {
                m_owner.ThrowIfDisposed();   // Generate DAQmxException is Task is disposed

                return this.m_mode;
            }
            set
            {
                m_owner.ThrowIfDisposed();   // Generate DAQmxException is Task is disposed

                this.m_mode = value;
            }
        }

        #endregion



        #region Public Methods

        /// <summary>
        /// Writes binary sample data to a task that contains exactly one analog non-waveform
        /// channel.
        /// </summary>
        /// <param name="autoStart">Whether to start the task if its not already started.</param> 
        /// <param name="data">Data to Write</param> 
        /// <exception cref="DaqException" /> 
        public void WriteRaw(bool autoStart,
                             byte[] data)
        {
            m_owner.ThrowIfDisposed();

            // A null data array is rejected before any driver call, with error -200604 naming the
            // "data" parameter.
            if (data == null)
            {
                throw ExceptionBuilder.DaqExceptionWithCodeAndTaskName((-200604), this.m_owner.Name, StatusDescription.Create().AddUsage(UsageTypes.ParameterName, "data"));
            }

            uint numChannels, rawDataWidth;
            // The raw data width and the output channel count are read from the driver on every
            // call, so they always reflect the current task configuration.
            m_owner.m_pTask.GetWriteRawDataWidth(out rawDataWidth);
            m_owner.m_pTask.GetWriteNumChans(out numChannels);

            // The array length must be a whole multiple of the raw data width times the channel
            // count. Otherwise the call throws -200103 and nothing is written. An empty array
            // passes this check.
            if (data.Length % (rawDataWidth * numChannels) != 0)
            {
                throw ExceptionBuilder.DaqExceptionWithCodeAndTaskName((-200103), m_owner.Name);
            }

            int numSampsPerChan;
            // autoStart is passed to the driver as the integer 1 or 0. The number of samples
            // written per channel comes back from the driver but is not returned to the caller.
            m_owner.m_pTask.WriteRaw(data.GetLength(0), (autoStart) ? 1 : 0, this.TimeoutAsDouble, data, out numSampsPerChan);
        }

        /// <summary>
        /// Reads binary sample data from a task that contains exactly one analog non-waveform
        /// input channel.
        /// </summary>
        /// <param name="samplesPerChannel">Number of samples to read per channel.</param>
        /// <returns>byte[]</returns>
        /// <exception cref="DaqException" /> 
        public byte[] ReadRaw(int samplesPerChannel)
        {
            byte[] returnValue = null;
            
            // samplesPerChannel is replaced by the helper's result before the buffer is sized. The
            // allocation and the driver read therefore both use the same capped count.
            samplesPerChannel = ReaderUtilities.CalculateSamplesPerChannelCappingIfNeeded(this.m_owner, samplesPerChannel, 1);
            
            int sampsPerChan, returnedSizeInBytes, numElements, sizeInBytes;
            uint rawDataWidth;

            // First retrieving the raw data width - so we can determine the size of the allocated array
            m_owner.m_pTask.GetRawDataWidthInBits(out rawDataWidth);
            // The buffer size in bytes is rounded up to whole bytes from the total bit count. For
            // example, 12-bit samples with 5 samples per channel give 60 bits, and (60 + 7) / 8 =
            // 8 bytes. Without the +7, a partial trailing byte would be dropped.
            sizeInBytes = ((int)rawDataWidth * samplesPerChannel + 7) / 8;
            returnValue = new byte[sizeInBytes];
            returnedSizeInBytes = 0;
            sampsPerChan = 0;

            // The driver fills returnValue in place. It reports how many samples per channel it
            // read and a byte count through out parameters. Both outputs are reset to 0
            // beforehand, so they have a known value before the call.
            m_owner.m_pTask.ReadRaw(samplesPerChannel, this.TimeoutAsDouble, returnValue, out returnedSizeInBytes, out sampsPerChan);

            // Trim the bytes we return, only if we are returning less
            numElements = sampsPerChan * returnedSizeInBytes;

            // The array is only ever shrunk, never grown. When the computed count equals or
            // exceeds the allocation, the full buffer is returned as allocated.
            if (numElements < sizeInBytes)
            {
                Array.Resize(ref returnValue, numElements);
            }

            return returnValue;
        }


        #endregion

        #region Object Methods

        /// <summary>
        /// Returns the class name.
        /// </summary>
        /// <returns>A <see cref="System.String"/> that contains the class name.</returns>
        public override String ToString()
        {
            return this.GetType().Name;
        }
        #endregion


        #region Reading and logging attributes

        /// <summary>
        /// Relative location or position to start reading samples from in the read buffer. This property controls the relative point as
        /// well as the direction as to where the samples should be read from the buffer in  relation to the offset from the specified relative
        /// offset. You can set offset using the ReadOffset property.
        /// </summary>
        /// <value>The read relative to.</value>
        public ReadRelativeTo ReadRelativeTo
        {
            get
            {
                m_owner.ThrowIfDisposed();   // Generate DaqException is Task is disposed
                // Getters verify the task before querying the driver, so reported values reflect a
                // committed configuration. Setters skip verification, so setting a value does not
                // force a verify.
                m_owner.ThrowIfNotVerified();

                Adi.ReadRelativeTo value = default(Adi.ReadRelativeTo);

                m_owner.m_pTask.GetReadRelativeTo(out value);  // throws a DaqException on error

                // The driver enumeration is cast directly to the public enumeration. The two must
                // keep identical underlying values.
                return (ReadRelativeTo)value;
            }
            set
            {
                m_owner.ThrowIfDisposed();   // Generate DaqException is Task is disposed

                m_owner.m_pTask.SetReadRelativeTo((Adi.ReadRelativeTo)value);  // throws a DaqException on error
            }
        }

        /// <summary>
        /// Offset in number of samples at which you want to start reading samples from the buffer. See the ReadRelativeTo property that controls
        /// the type of offset this is and the direction of lookup in the buffer.
        /// </summary>
        /// <value>The read offset.</value>
        public int ReadOffset
        {
            get
            {
                m_owner.ThrowIfDisposed();   // Generate DaqException is Task is disposed
                m_owner.ThrowIfNotVerified();

                int offset;

                m_owner.m_pTask.GetReadOffset(out offset);     // throws a DaqException on error

                return offset;
            }
            set
            {
                m_owner.ThrowIfDisposed();   // Generate DaqException is Task is disposed

                m_owner.m_pTask.SetReadOffset(value);          // throws a DaqException on error
            }
        }

        /// <summary>
        /// Whether you read all samples currently available in the device buffer or you read just as many samples as you specify with the data
        /// layout parameter of a read instance/method. The samples-per-channel parameter in the read instance or method determines the
        /// number of samples to read <b>per channel,</b> while AvailableSamplesPerChannel returns the number of samples per
        /// channel that are currently available in the device buffer.
        /// </summary>
        /// <value><c>true</c> if [read all available samples]; otherwise, <c>false</c>.</value>
        public bool ReadAllAvailableSamples
        {
            get
            {
                m_owner.ThrowIfDisposed();   // Generate DaqException is Task is disposed
                m_owner.ThrowIfNotVerified();

                Boolean value;
                int returnedValue;
                m_owner.m_pTask.GetReadReadAllAvailSamp(out returnedValue);     // throws a DaqException on error
                // The driver reports booleans as integers, and any nonzero value is treated as
                // true.
                value = (returnedValue == 0)?false:true;
                return value;
            }
            set
            {
                m_owner.ThrowIfDisposed();   // Generate DaqException is Task is disposed

                // The setter sends true as 1 and false as 0.
                m_owner.m_pTask.SetReadReadAllAvailSamp((value == false)?0:1);          // throws a DaqException on error
            }
        }

        /// <summary>
        /// Whether the task automatically begins acquiring or generating samples when you call a read or write instance/method.
        /// </summary>
        /// <value><c>true</c> if [read auto start]; otherwise, <c>false</c>.</value>
        public bool ReadAutoStart
        {
            get
            {
                m_owner.ThrowIfDisposed();   // Generate DaqException is Task is disposed
                m_owner.ThrowIfNotVerified();

                Boolean value;
                int returnedValue;
                m_owner.m_pTask.GetReadAutoStart(out returnedValue);     // throws a DaqException on error
                value = (returnedValue == 0)?false:true;
                return value;
            }
            set
            {
                m_owner.ThrowIfDisposed();   // Generate DaqException is Task is disposed

                m_owner.m_pTask.SetReadAutoStart((value == false)?0:1);          // throws a DaqException on error
            }
        }

        /// <summary>
        /// Whether previously acquired samples in the buffer that were not yet read by the application may be overwritten.
        /// </summary>
        /// <value>The read over write mode.</value>
        public ReadOverwriteMode ReadOverwriteMode
        {
            get
            {
                m_owner.ThrowIfDisposed();   // Generate DaqException is Task is disposed
                m_owner.ThrowIfNotVerified();

                Adi.OverwriteMode1 value = default(Adi.OverwriteMode1);

                m_owner.m_pTask.GetReadOverWrite(out value);  // throws a DaqException on error

                return (ReadOverwriteMode)value;
            }
            set
            {
                m_owner.ThrowIfDisposed();   // Generate DaqException is Task is disposed

                m_owner.m_pTask.SetReadOverWrite((Adi.OverwriteMode1)value);  // throws a DaqException on error
            }
        }

        /// <summary>
        /// Specifies the path and file name using which you want DAQmx to log TDMS data. You can specify full path, relative path or file name.
        /// </summary>
        /// <value>The file path.</value>
        public string LoggingFilePath
        {
            get
            {
                string value = null;

                m_owner.ThrowIfDisposed();   // Generate DAQmxException is Task is disposed
                m_owner.ThrowIfNotVerified();

                value = null;
                m_owner.m_pTask.GetLoggingFilePath(out value);

                return value;
            }
            set
            {
                m_owner.ThrowIfDisposed();                      // Generate DAQmxException is Task is disposed

                m_owner.m_pTask.SetLoggingFilePath(value);
            }
        }

        /// <summary>
        /// Specifies how this task logs TDMS data, or whether logging is turned off.
        /// </summary>
        /// <value>The logging mode.</value>
        public LoggingMode LoggingMode
        {
            get
            {
                m_owner.ThrowIfDisposed();   // Generate DAQmxException is Task is disposed
                m_owner.ThrowIfNotVerified();

                Adi.LoggingMode value = default(Adi.LoggingMode);

                m_owner.m_pTask.GetLoggingMode(out value); // throws a DAQmxException on error

                return (LoggingMode)value;
            }
            set
            {
                m_owner.ThrowIfDisposed();   // Generate DAQmxException is Task is disposed

                m_owner.m_pTask.SetLoggingMode((Adi.LoggingMode)value); // throws a DAQmxException on error
            }
        }

        /// <summary>
        /// Specifies the name of the group to which this task logs TDMS data. If you do not set this property, the data is still logged but the data is saved in groups with default names.
        /// </summary>
        /// <value>The name of the TDMS logging group.</value>
        public string TdmsLoggingGroupName
        {
            get
            {
                string value = null;

                m_owner.ThrowIfDisposed();   // Generate DAQmxException is Task is disposed
                m_owner.ThrowIfNotVerified();

                value = null;
                m_owner.m_pTask.GetLoggingTDMSGroupName(out value);

                return value;
            }
            set
            {
                m_owner.ThrowIfDisposed();                      // Generate DAQmxException is Task is disposed

                m_owner.m_pTask.SetLoggingTDMSGroupName(value);
            }
        }

        /// <summary>
        /// Determines whether to create a new TDMS file, overwrite the existing file, or append data to the end of the existing file
        /// specified by the LoggingFilePath property.
        /// </summary>
        /// <value>The tdms logging operation.</value>
        public TdmsLoggingOperation TdmsLoggingOperation
        {
            get
            {
                m_owner.ThrowIfDisposed();   // Generate DAQmxException is Task is disposed
                m_owner.ThrowIfNotVerified();

                Adi.LoggingOperation value = default(Adi.LoggingOperation);

                m_owner.m_pTask.GetLoggingTDMSOperation(out value); // throws a DAQmxException on error

                return (TdmsLoggingOperation)value;
            }
            set
            {
                m_owner.ThrowIfDisposed();   // Generate DAQmxException is Task is disposed

                m_owner.m_pTask.SetLoggingTDMSOperation((Adi.LoggingOperation)value); // throws a DAQmxException on error
            }
        }

        /// <summary>
        /// Determines whether to pause logging. Setting this property to true temporarily stops logging until you set this property to
        /// false again. Use this property to stop logging temporarily without stopping or restarting the task.
        /// </summary>
        /// <value><c>true</c> if [logging pause]; otherwise, <c>false</c>.</value>
        public bool LoggingPause
        {
            get
            {
                m_owner.ThrowIfDisposed();   // Generate DAQmxException is Task is disposed
                m_owner.ThrowIfNotVerified();

                Boolean value;
                int returnedValue;
                m_owner.m_pTask.GetLoggingPause(out returnedValue);     // throws a DAQmxException on error
                value = (returnedValue == 0)?false:true;
                return value;
            }
            set
            {
                m_owner.ThrowIfDisposed();   // Generate DaqException is Task is disposed

                m_owner.m_pTask.SetLoggingPause((value == false)?0:1);          // throws a DAQmxException on error
            }
        }

        /// <summary>
        /// Specifies the maximum number of samples per channel DAQmx writes per log file.
        /// </summary>
        /// <value>The logging samples per file.</value>
        public long LoggingSamplesPerFile
        {
            get
            {
                m_owner.ThrowIfDisposed();   // Generate DAQmxException is Task is disposed
                m_owner.ThrowIfNotVerified();

                ulong value = 0;
                m_owner.m_pTask.GetLoggingSampsPerFile(out value); // throws a DAQmxException on error
                // Convert.ToInt64 throws an OverflowException if the driver's unsigned value
                // exceeds long.MaxValue, so such a value is never returned as a negative number.
                return Convert.ToInt64(value);
            }
            set
            {
                m_owner.ThrowIfDisposed();   // Generate DAQmxException is Task is disposed

                m_owner.m_pTask.SetLoggingSampsPerFile((ulong)value); // throws a DAQmxException on error
            }
        }

        /// <summary>
        /// Specifies the size that DAQmx should write to disk at a time when logging to a TDMS file.
        /// </summary>
        /// <value>The logging file write size.</value>
        public long LoggingFileWriteSize
        {
            get
            {
                m_owner.ThrowIfDisposed();            // Generate DAQmxException is task is disposed
                m_owner.ThrowIfNotVerified();

                uint returnedValue;

                m_owner.m_pTask.GetLoggingFileWriteSize(out returnedValue); // throws a DAQmxException on error

                // A 32-bit unsigned value always fits in a long, so this widening cast cannot lose
                // data.
                return (long)returnedValue;
            }
            set
            {
                m_owner.ThrowIfDisposed();   // Generate DAQmxException is Task is disposed

                m_owner.m_pTask.SetLoggingFileWriteSize(TypeConvert.ToUInt32(value)); // throws a DAQmxException on error
            }
        }

        /// <summary>
        /// Specifies the expected total bytes that the TDMS file is to consume, which DAQmx pre-allocates.
        /// </summary>
        /// <value>The logging file preallocation size.</value>
        public long LoggingFilePreallocationSize
        {
            get
            {
                m_owner.ThrowIfDisposed();   // Generate DAQmxException is Task is disposed
                m_owner.ThrowIfNotVerified();

                ulong value = 0;
                m_owner.m_pTask.GetLoggingFilePreallocationSize(out value); // throws a DAQmxException on error
                return Convert.ToInt64(value);
            }
            set
            {
                m_owner.ThrowIfDisposed();   // Generate DAQmxException is Task is disposed

                m_owner.m_pTask.SetLoggingFilePreallocationSize((ulong)value); // throws a DAQmxException on error
            }
        }

        #endregion

        #region Applies to Reading attributes.

        /// <summary>
        /// Indicates the current position, in the buffer, of the next sample to acquire or generate.
        /// </summary>
        /// <value>The current read position.</value>
        public long CurrentReadPosition
        {
            get
            {
                m_owner.ThrowIfDisposed();   // Generate DAQmxException is Task is disposed
                m_owner.ThrowIfNotVerified();

                ulong value;
                m_owner.m_pTask.GetReadCurrReadPos(out value);  // throws a DAQmxException on error
                // Convert.ToInt64 throws rather than wrapping if the unsigned position exceeds
                // long.MaxValue.
                return Convert.ToInt64(value);
            }
        }

        /// <summary>
        /// Indicates the number of samples currently available in the buffer per channel.
        /// </summary>
        /// <value>The available samples per channel.</value>
        public long AvailableSamplesPerChannel
        {
            get
            {
                m_owner.ThrowIfDisposed();   // Generate DAQmxException is Task is disposed
                m_owner.ThrowIfNotVerified();

                uint value;
                m_owner.m_pTask.GetReadAvailSampPerChan(out value);  // throws a DAQmxException on error
                // The unsigned 32-bit count widens implicitly to long without loss.
                return value;
            }
        }

        /// <summary>
        /// Indicates the total number of samples that the device has acquired per channel.
        /// </summary>
        /// <value>The total samples acquired per channel.</value>
        public long TotalSamplesAcquiredPerChannel
        {
            get
            {
                m_owner.ThrowIfDisposed();   // Generate DAQmxException is Task is disposed
                m_owner.ThrowIfNotVerified();

                ulong value;
                m_owner.m_pTask.GetReadTotalSampPerChanAcquired(out value);  // throws a DAQmxException on error
                // Convert.ToInt64 throws if the unsigned total exceeds long.MaxValue.
                return Convert.ToInt64(value);
            }
        }

        /// <summary>
        /// Indicates whether common-mode range error channels exist.
        /// </summary>
        /// <value><c>true</c> if [common mode range error channels exist]; otherwise, <c>false</c>.</value>
        public bool CommonModeRangeErrorChannelsExist
        {
            get
            {
                m_owner.ThrowIfDisposed();   // Generate DAQmxException is Task is disposed
                m_owner.ThrowIfNotVerified();

                Boolean value;
                int returnedValue;
                m_owner.m_pTask.GetReadCommonModeRangeErrorChansExist(out returnedValue);     // throws a DAQmxException on error
                value = (returnedValue == 0)?false:true;
                return value;
            }
        }

        /// <summary>
        /// Indicates the names of the channels that stopped acquiring or generating samples because common-mode range errors
        /// were detected.
        /// </summary>
        /// <value>The common mode range error channels.</value>
        public string[] CommonModeRangeErrorChannels
        {
            get
            {
                string value = null;

                m_owner.ThrowIfDisposed();   // Generate DAQmxException is Task is disposed
                m_owner.ThrowIfNotVerified();

                value = null;
                m_owner.m_pTask.GetReadCommonModeRangeErrorChans(out value);

                // The driver returns the channel names as one comma-separated string. This call
                // splits it into an array.
                return ParseUtilities.SplitCommaSeparatedList(value);
            }
        }

        /// <summary>
        /// Indicates whether excitation fault channels exist.
        /// </summary>
        /// <value><c>true</c> if [read excitation fault channels exist]; otherwise, <c>false</c>.</value>
        public bool ReadExcitationFaultChannelsExist
        {
            get
            {
                m_owner.ThrowIfDisposed();   // Generate DAQmxException is Task is disposed
                m_owner.ThrowIfNotVerified();

                Boolean value;
                int returnedValue;
                m_owner.m_pTask.GetReadExcitFaultChansExist(out returnedValue);     // throws a DAQmxException on error
                value = (returnedValue == 0)?false:true;
                return value;
            }
        }

        /// <summary>
        /// Indicates the names of the channels that stopped acquiring or generating samples because excitation faults
        /// were detected.
        /// </summary>
        /// <value>The read excitation fault channels.</value>
        public string[] ReadExcitationFaultChannels
        {
            get
            {
                string value = null;

                m_owner.ThrowIfDisposed();   // Generate DAQmxException is Task is disposed
                m_owner.ThrowIfNotVerified();

                value = null;
                m_owner.m_pTask.GetReadExcitFaultChans(out value);

                return ParseUtilities.SplitCommaSeparatedList(value);
            }
        }

        /// <summary>
        /// Indicates whether overcurrent channels exist.
        /// </summary>
        /// <value><c>true</c> if [read overcurrent channels exist]; otherwise, <c>false</c>.</value>
        public bool ReadOvercurrentChannelsExist
        {
            get
            {
                m_owner.ThrowIfDisposed();   // Generate DAQmxException is Task is disposed
                m_owner.ThrowIfNotVerified();

                Boolean value;
                int returnedValue;
                m_owner.m_pTask.GetReadOvercurrentChansExist(out returnedValue);     // throws a DAQmxException on error
                value = (returnedValue == 0)?false:true;
                return value;
            }
        }

        /// <summary>
        /// Indicates the names of the channels that stopped acquiring or generating samples because overcurrent faults
        /// were detected.
        /// </summary>
        /// <value>The read overcurrent channels.</value>
        public string[] ReadOvercurrentChannels
        {
            get
            {
                string value = null;

                m_owner.ThrowIfDisposed();   // Generate DAQmxException is Task is disposed
                m_owner.ThrowIfNotVerified();

                value = null;
                m_owner.m_pTask.GetReadOvercurrentChans(out value);

                return ParseUtilities.SplitCommaSeparatedList(value);
            }
        }

        /// <summary>
        /// Indicates whether overtemperature channels exist.
        /// </summary>
        /// <value><c>true</c> if [read overtemperature channels exist]; otherwise, <c>false</c>.</value>
        public bool ReadOvertemperatureChannelsExist
        {
            get
            {
                m_owner.ThrowIfDisposed();   // Generate DAQmxException is Task is disposed
                m_owner.ThrowIfNotVerified();

                Boolean value;
                int returnedValue;
                m_owner.m_pTask.GetReadOvertemperatureChansExist(out returnedValue);     // throws a DAQmxException on error
                value = (returnedValue == 0)?false:true;
                return value;
            }
        }

        /// <summary>
        /// Indicates the names of the channels that stopped acquiring or generating samples because overtemperature faults
        /// were detected.
        /// </summary>
        /// <value>The read overtemperature channels.</value>
        public string[] ReadOvertemperatureChannels
        {
            get
            {
                string value = null;

                m_owner.ThrowIfDisposed();   // Generate DAQmxException is Task is disposed
                m_owner.ThrowIfNotVerified();

                value = null;
                m_owner.m_pTask.GetReadOvertemperatureChans(out value);

                return ParseUtilities.SplitCommaSeparatedList(value);
            }
        }

        /// <summary>
        /// Indicates whether Open Current Loop Channels exist.
        /// </summary>
        /// <value><c>true</c> if [read open current loop channels exist]; otherwise, <c>false</c>.</value>
        public bool ReadOpenCurrentLoopChannelsExist
        {
            get
            {
                m_owner.ThrowIfDisposed();   // Generate DAQmxException is Task is disposed
                m_owner.ThrowIfNotVerified();

                Boolean value;
                int returnedValue;
                m_owner.m_pTask.GetReadOpenCurrentLoopChansExist(out returnedValue);     // throws a DAQmxException on error
                value = (returnedValue == 0)?false:true;
                return value;
            }
        }

        /// <summary>
        /// Indicates the names of the channels that stopped acquiring or generating samples because open current loops
        /// were detected.
        /// </summary>
        /// <value>The read open current loop channels.</value>
        public string[] ReadOpenCurrentLoopChannels
        {
            get
            {
                string value = null;

                m_owner.ThrowIfDisposed();   // Generate DAQmxException is Task is disposed
                m_owner.ThrowIfNotVerified();

                value = null;
                m_owner.m_pTask.GetReadOpenCurrentLoopChans(out value);

                return ParseUtilities.SplitCommaSeparatedList(value);
            }
        }

        /// <summary>
        /// Indicates whether open thermocouple channels exist.
        /// </summary>
        /// <value><c>true</c> if [open thermocouple channels exist]; otherwise, <c>false</c>.</value>
        public bool OpenThermocoupleChannelsExist
        {
            get
            {
                m_owner.ThrowIfDisposed();   // Generate DAQmxException is Task is disposed
                m_owner.ThrowIfNotVerified();

                Boolean value;
                int returnedValue;
                m_owner.m_pTask.GetReadOpenThrmcplChansExist(out returnedValue);     // throws a DAQmxException on error
                value = (returnedValue == 0)?false:true;
                return value;
            }
        }

        /// <summary>
        /// Indicates the names of the thermocouple channels that detected open thermocouple faults.
        /// </summary>
        /// <value>The open thermocouple channels.</value>
        public string[] OpenThermocoupleChannels
        {
            get
            {
                string value = null;

                m_owner.ThrowIfDisposed();   // Generate DAQmxException is Task is disposed
                m_owner.ThrowIfNotVerified();

                value = null;
                m_owner.m_pTask.GetReadOpenThrmcplChans(out value);

                return ParseUtilities.SplitCommaSeparatedList(value);
            }
        }

        /// <summary>
        /// Indicates whether overloaded input channels exist.
        /// </summary>
        /// <value><c>true</c> if [overloaded input channels exist]; otherwise, <c>false</c>.</value>
        public bool OverloadedInputChannelsExist
        {
            get
            {
                m_owner.ThrowIfDisposed();   // Generate DAQmxException is Task is disposed
                m_owner.ThrowIfNotVerified();

                Boolean value;
                int returnedValue;
                m_owner.m_pTask.GetReadOverloadedChansExist(out returnedValue);     // throws a DAQmxException on error
                value = (returnedValue == 0)?false:true;
                return value;
            }
        }

        /// <summary>
        /// Indicates the names of the input channels that detected overloads.
        /// </summary>
        /// <value>The overloaded input channels.</value>
        public string[] OverloadedInputChannels
        {
            get
            {
                string value = null;

                m_owner.ThrowIfDisposed();   // Generate DAQmxException is Task is disposed
                m_owner.ThrowIfNotVerified();

                value = null;
                m_owner.m_pTask.GetReadOverloadedChans(out value);

                return ParseUtilities.SplitCommaSeparatedList(value);
            }
        }

        /// <summary>
        /// Indicates whether Input Limits Fault channels exist.
        /// </summary>
        /// <value><c>true</c> if [read input limits fault channels exist]; otherwise, <c>false</c>.</value>
        public bool ReadInputLimitsFaultChannelsExist
        {
            get
            {
                m_owner.ThrowIfDisposed();   // Generate DAQmxException is Task is disposed
                m_owner.ThrowIfNotVerified();

                Boolean value;
                int returnedValue;
                m_owner.m_pTask.GetReadInputLimitsFaultChansExist(out returnedValue);     // throws a DAQmxException on error
                value = (returnedValue == 0)?false:true;
                return value;
            }
        }

        /// <summary>
        /// Indicates the names of the input channels that detected Input Limits Fault.
        /// </summary>
        /// <value>The input limits fault channels.</value>
        public string[] ReadInputLimitsFaultChannels
        {
            get
            {
                string value = null;

                m_owner.ThrowIfDisposed();   // Generate DAQmxException is Task is disposed
                m_owner.ThrowIfNotVerified();

                value = null;
                m_owner.m_pTask.GetReadInputLimitsFaultChans(out value);

                return ParseUtilities.SplitCommaSeparatedList(value);
            }
        }

        /// <summary>
        /// Indicates whether Phase Locked Loop (PLL) Unlocked channels exist.
        /// </summary>
        /// <value><c>true</c> if [phase locked loop unlocked channels exist]; otherwise, <c>false</c>.</value>
        public bool PhaseLockedLoopUnlockedChannelsExist
        {
            get
            {
                m_owner.ThrowIfDisposed();   // Generate DAQmxException is Task is disposed
                m_owner.ThrowIfNotVerified();

                Boolean value;
                int returnedValue;
                m_owner.m_pTask.GetReadPLLUnlockedChansExist(out returnedValue);     // throws a DAQmxException on error
                value = (returnedValue == 0)?false:true;
                return value;
            }
        }

        /// <summary>
        /// Indicates the names of the channels that stopped acquiring or generating samples because Phase Locked Loop (PLL) was unlocked.
        /// </summary>
        /// <value>The phase locked loop unlocked channels.</value>
        public string[] PhaseLockedLoopUnlockedChannels
        {
            get
            {
                string value = null;

                m_owner.ThrowIfDisposed();   // Generate DAQmxException is Task is disposed
                m_owner.ThrowIfNotVerified();

                value = null;
                m_owner.m_pTask.GetReadPLLUnlockedChans(out value);

                return ParseUtilities.SplitCommaSeparatedList(value);
            }
        }

        /// <summary>
        /// Indicates whether power supply fault channels exist.
        /// </summary>
        /// <value><c>true</c> if [read power supply fault channels exist]; otherwise, <c>false</c>.</value>
        public bool ReadPowerSupplyFaultChannelsExist
        {
            get
            {
                m_owner.ThrowIfDisposed();   // Generate DAQmxException is Task is disposed
                m_owner.ThrowIfNotVerified();

                Boolean value;
                int returnedValue;
                m_owner.m_pTask.GetReadPowerSupplyFaultChansExist(out returnedValue);     // throws a DAQmxException on error
                value = (returnedValue == 0)?false:true;
                return value;
            }
        }

        /// <summary>
        /// Indicates the names of the channels that stopped acquiring or generating samples because power supply faults
        /// were detected.
        /// </summary>
        /// <value>The read power supply fault channels.</value>
        public string[] ReadPowerSupplyFaultChannels
        {
            get
            {
                string value = null;

                m_owner.ThrowIfDisposed();   // Generate DAQmxException is Task is disposed
                m_owner.ThrowIfNotVerified();

                value = null;
                m_owner.m_pTask.GetReadPowerSupplyFaultChans(out value);

                return ParseUtilities.SplitCommaSeparatedList(value);
            }
        }

        /// <summary>
        /// Indicates whether synchronization unlocked channels exist.
        /// </summary>
        /// <value><c>true</c> if [read synchronization unlocked channels exist]; otherwise, <c>false</c>.</value>
        public bool ReadSynchronizationUnlockedChannelsExist
        {
            get
            {
                m_owner.ThrowIfDisposed();   // Generate DAQmxException is Task is disposed
                m_owner.ThrowIfNotVerified();

                Boolean value;
                int returnedValue;
                m_owner.m_pTask.GetReadSyncUnlockedChansExist(out returnedValue);     // throws a DAQmxException on error
                value = (returnedValue == 0)?false:true;
                return value;
            }
        }

        /// <summary>
        /// Indicates the names of the channels that stopped acquiring or generating samples because synchronization was unlocked.
        /// </summary>
        /// <value>The read synchronization unlocked channels.</value>
        public string[] ReadSynchronizationUnlockedChannels
        {
            get
            {
                string value = null;

                m_owner.ThrowIfDisposed();   // Generate DAQmxException is Task is disposed
                m_owner.ThrowIfNotVerified();

                value = null;
                m_owner.m_pTask.GetReadSyncUnlockedChans(out value);

                return ParseUtilities.SplitCommaSeparatedList(value);
            }
        }

        /// <summary>
        /// Indicates whether accessory insertion  or removal was been detected.
        /// </summary>
        /// <value><c>true</c> if [accessory insertion or removal detected]; otherwise, <c>false</c>.</value>
        public bool AccessoryInsertionOrRemovalDetected
        {
            get
            {
                m_owner.ThrowIfDisposed();   // Generate DAQmxException is Task is disposed
                m_owner.ThrowIfNotVerified();

                Boolean value;
                int returnedValue;
                m_owner.m_pTask.GetReadAccessoryInsertionOrRemovalDetected(out returnedValue);     // throws a DAQmxException on error
                value = (returnedValue == 0)?false:true;
                return value;
            }
        }

        /// <summary>
        /// Indicates the names of the devices on which the accessories were inserted or removed.
        /// </summary>
        /// <value>The devices with inserted or removed accessories.</value>
        public string[] DevicesWithInsertedOrRemovedAccessories
        {
            get
            {
                string value = null;

                m_owner.ThrowIfDisposed();   // Generate DAQmxException is Task is disposed
                m_owner.ThrowIfNotVerified();

                value = null;
                m_owner.m_pTask.GetReadDevsWithInsertedOrRemovedAccessories(out value);

                return ParseUtilities.SplitCommaSeparatedList(value);
            }
        }

        /// <summary>
        /// Indicates whether remote sense errors were detected.
        /// </summary>
        /// <value><c>true</c> if [read remote sense error channels exist]; otherwise, <c>false</c>.</value>
        public bool ReadRemoteSenseErrorChannelsExist
        {
            get
            {
                m_owner.ThrowIfDisposed();   // Generate DAQmxException is Task is disposed
                m_owner.ThrowIfNotVerified();

                Boolean value;
                int returnedValue;
                m_owner.m_pTask.GetRemoteSenseErrorChansExist(out returnedValue);     // throws a DAQmxException on error
                value = (returnedValue == 0)?false:true;
                return value;
            }
        }

        /// <summary>
        /// Indicates the names of the channels that stopped acquiring or generating samples because remote sense errors
        /// were detected.
        /// </summary>
        /// <value>The read remote sense error channels.</value>
        public string[] ReadRemoteSenseErrorChannels
        {
            get
            {
                string value = null;

                m_owner.ThrowIfDisposed();   // Generate DAQmxException is Task is disposed
                m_owner.ThrowIfNotVerified();

                value = null;
                m_owner.m_pTask.GetRemoteSenseErrorChans(out value);

                return ParseUtilities.SplitCommaSeparatedList(value);
            }
        }

        /// <summary>
        /// Indicates whether auxiliary power errors were detected.
        /// </summary>
        /// <value><c>true</c> if [read aux power error channels exist]; otherwise, <c>false</c>.</value>
        public bool ReadAuxPowerErrorChannelsExist
        {
            get
            {
                m_owner.ThrowIfDisposed();   // Generate DAQmxException is Task is disposed
                m_owner.ThrowIfNotVerified();

                Boolean value;
                int returnedValue;
                m_owner.m_pTask.GetAuxPowerErrorChansExist(out returnedValue);     // throws a DAQmxException on error
                value = (returnedValue == 0)?false:true;
                return value;
            }
        }

        /// <summary>
        /// Indicates the names of the channels with auxiliary power errors.
        /// </summary>
        /// <value>The read aux power error channels.</value>
        public string[] ReadAuxPowerErrorChannels
        {
            get
            {
                string value = null;

                m_owner.ThrowIfDisposed();   // Generate DAQmxException is Task is disposed
                m_owner.ThrowIfNotVerified();

                value = null;
                m_owner.m_pTask.GetAuxPowerErrorChans(out value);

                return ParseUtilities.SplitCommaSeparatedList(value);
            }
        }

        /// <summary>
        /// Indicates whether reverse voltage errors were detected.
        /// </summary>
        /// <value><c>true</c> if [read reverse voltage error channels exist]; otherwise, <c>false</c>.</value>
        public bool ReadReverseVoltageErrorChannelsExist
        {
            get
            {
                m_owner.ThrowIfDisposed();   // Generate DAQmxException is Task is disposed
                m_owner.ThrowIfNotVerified();

                Boolean value;
                int returnedValue;
                m_owner.m_pTask.GetReverseVoltageErrorChansExist(out returnedValue);     // throws a DAQmxException on error
                value = (returnedValue == 0)?false:true;
                return value;
            }
        }

        /// <summary>
        /// Indicates the names of the channels with reverse voltage errors.
        /// </summary>
        /// <value>The read reverse voltage error channels.</value>
        public string[] ReadReverseVoltageErrorChannels
        {
            get
            {
                string value = null;

                m_owner.ThrowIfDisposed();   // Generate DAQmxException is Task is disposed
                m_owner.ThrowIfNotVerified();

                value = null;
                m_owner.m_pTask.GetReverseVoltageErrorChans(out value);

                return ParseUtilities.SplitCommaSeparatedList(value);
            }
        }

        /// <summary>
        /// Indicates the number of bits required to store each raw sample read. The width is specified in units of bits.
        /// </summary>
        /// <value>The width of the raw data.</value>
        public long ReadRawDataWidth
        {
            get
            {
                m_owner.ThrowIfDisposed();   // Generate DAQmxException is Task is disposed
                m_owner.ThrowIfNotVerified();

                uint value;
                m_owner.m_pTask.GetReadRawDataWidth(out value);  // throws a DAQmxException on error
                // The width is in bits, not bytes. ReadRaw divides by 8 when sizing its buffer.
                return value;
            }
        }

        /// <summary>
        /// Retrieves the number of channels to read in the current task.
        /// </summary>
        /// <value>The number of input channels.</value>
        public long NumberOfInputChannels
        {
            get
            {
                m_owner.ThrowIfDisposed();   // Generate DAQmxException is Task is disposed
                m_owner.ThrowIfNotVerified();

                uint value;
                m_owner.m_pTask.GetReadNumChans(out value);  // throws a DAQmxException on error
                return value;
            }
        }

        /// <summary>
        /// Retrieves the number of digital lines (ie - bytes) per channel that would be returned from a digital read if you were reading all individual digital lines available in the channels.
        /// </summary>
        /// <value>The digital lines per input channel.</value>
        public long DigitalLinesPerInputChannel
        {
            get
            {
                m_owner.ThrowIfDisposed();   // Generate DAQmxException is Task is disposed
                m_owner.ThrowIfNotVerified();

                uint value;
                m_owner.m_pTask.GetReadDigitalLinesBytesPerChan(out value);  // throws a DAQmxException on error
                return value;
            }
        }

        /// <summary>
        /// Determines whether to poll for data during a read or whether to wait until a Channel is available to read.
        /// </summary>
        /// 
        /// <remarks>
        /// You can set ReadSleepTime if you are waiting by sleeping.
        /// </remarks>
        /// <value>The read wait mode.</value>
        public ReadWaitMode ReadWaitMode
        {
            get
            {
                m_owner.ThrowIfDisposed();   // Generate DAQmxException is Task is disposed
                m_owner.ThrowIfNotVerified();

                Adi.WaitMode value = default(Adi.WaitMode);

                m_owner.m_pTask.GetReadWaitMode(out value);  // throws a DAQmxException on error

                return (ReadWaitMode)value;
            }
            set
            {
                m_owner.ThrowIfDisposed();   // Generate DAQmxException is Task is disposed

                m_owner.m_pTask.SetReadWaitMode((Adi.WaitMode)value);  // throws a DAQmxException on error
            }
        }

        /// <summary>
        /// The amount of time in seconds to wait between attempts to read the channel.
        /// </summary>
        /// <value>The time of the sleep.</value>
        public double ReadSleepTime
        {
            get
            {
                m_owner.ThrowIfDisposed();   // Generate DAQmxException is Task is disposed
                m_owner.ThrowIfNotVerified();

                double value;
                // The sleep time is in seconds, unlike Timeout, which is exposed in milliseconds.
                m_owner.m_pTask.GetReadSleepTime(out value);  // throws a DAQmxException on error

                return value;
            }
            set
            {
                m_owner.ThrowIfDisposed();   // Generate DAQmxException is Task is disposed

                m_owner.m_pTask.SetReadSleepTime(value);  // throws a DAQmxException on error
            }
        }
        #endregion

        #region Applies to writing attributes.

        /// <summary>
        /// Relative location or position to start writing samples to in the write buffer. You can set offset using the WriteOffset property.
        /// </summary>
        /// <value>The write relative to.</value>
        public WriteRelativeTo WriteRelativeTo
        {
            get
            {
                m_owner.ThrowIfDisposed();   // Generate DAQmxException is Task is disposed
                m_owner.ThrowIfNotVerified();

                Adi.WriteRelativeTo value = default(Adi.WriteRelativeTo);

                m_owner.m_pTask.GetWriteRelativeTo(out value);  // throws a DAQmxException on error

                return (WriteRelativeTo)value;
            }
            set
            {
                m_owner.ThrowIfDisposed();   // Generate DAQmxException is Task is disposed

                m_owner.m_pTask.SetWriteRelativeTo((Adi.WriteRelativeTo)value);  // throws a DAQmxException on error
            }
        }

        /// <summary>
        /// Offset in number of samples to start writing samples to the write buffer, relative to the position selected by the
        /// WriteRelativeTo property.
        /// </summary>
        /// <value>The write offset.</value>
        public int WriteOffset
        {
            get
            {
                m_owner.ThrowIfDisposed();   // Generate DAQmxException is Task is disposed
                m_owner.ThrowIfNotVerified();

                int offset;
                m_owner.m_pTask.GetWriteOffset(out offset);     // throws a DAQmxException on error

                return offset;
            }
            set
            {
                m_owner.ThrowIfDisposed();   // Generate DAQmxException is Task is disposed

                m_owner.m_pTask.SetWriteOffset(value);          // throws a DAQmxException on error
            }
        }

        /// <summary>
        /// Whether you write new samples to the onboard buffer repeatedly or whether you write new samples just once.
        /// </summary>
        /// <value>The write regeneration mode.</value>
        public WriteRegenerationMode WriteRegenerationMode
        {
            get
            {
                m_owner.ThrowIfDisposed();   // Generate DAQmxException is Task is disposed
                m_owner.ThrowIfNotVerified();

                Adi.RegenerationMode1 value = default(Adi.RegenerationMode1);

                m_owner.m_pTask.GetWriteRegenMode(out value);  // throws a DAQmxException on error

                return (WriteRegenerationMode)value;
            }
            set
            {
                m_owner.ThrowIfDisposed();   // Generate DAQmxException is Task is disposed

                m_owner.m_pTask.SetWriteRegenMode((Adi.RegenerationMode1)value);  // throws a DAQmxException on error
            }
        }

        /// <summary>
        /// Indicates the current position, in the buffer, of the next sample to write.
        /// </summary>
        /// <value>The current write position.</value>
        public long CurrentWritePosition
        {
            get
            {
                m_owner.ThrowIfDisposed();   // Generate DAQmxException is Task is disposed
                m_owner.ThrowIfNotVerified();

                ulong value;
                m_owner.m_pTask.GetWriteCurrWritePos(out value);  // throws a DAQmxException on error
                // Convert.ToInt64 throws if the unsigned position exceeds long.MaxValue.
                return Convert.ToInt64(value);
            }
        }

        /// <summary>
        /// Indicates whether overcurrent channels exist.
        /// </summary>
        /// <value><c>true</c> if [write overcurrent channels exist]; otherwise, <c>false</c>.</value>
        public bool WriteOvercurrentChannelsExist
        {
            get
            {
                m_owner.ThrowIfDisposed();   // Generate DAQmxException is Task is disposed
                m_owner.ThrowIfNotVerified();

                Boolean value;
                int returnedValue;
                m_owner.m_pTask.GetWriteOvercurrentChansExist(out returnedValue);     // throws a DAQmxException on error
                value = (returnedValue == 0)?false:true;
                return value;
            }
        }

        /// <summary>
        /// Indicates the names of the channels that stopped generating samples because overcurrent faults
        /// were detected.
        /// </summary>
        /// <value>The write overcurrent channels.</value>
        public string[] WriteOvercurrentChannels
        {
            get
            {
                string value = null;

                m_owner.ThrowIfDisposed();   // Generate DAQmxException is Task is disposed
                m_owner.ThrowIfNotVerified();

                value = null;
                m_owner.m_pTask.GetWriteOvercurrentChans(out value);

                return ParseUtilities.SplitCommaSeparatedList(value);
            }
        }

        /// <summary>
        /// Indicates whether overtemperature channels exist.
        /// </summary>
        /// <value><c>true</c> if [write overtemperature channels exist]; otherwise, <c>false</c>.</value>
        public bool WriteOvertemperatureChannelsExist
        {
            get
            {
                m_owner.ThrowIfDisposed();   // Generate DAQmxException is Task is disposed
                m_owner.ThrowIfNotVerified();

                Boolean value;
                int returnedValue;
                m_owner.m_pTask.GetWriteOvertemperatureChansExist(out returnedValue);     // throws a DAQmxException on error
                value = (returnedValue == 0)?false:true;
                return value;
            }
        }

        /// <summary>
        /// Indicates the names of the channels that stopped generating samples because overtemperature faults
        /// were detected.
        /// </summary>
        /// <value>The write overtemperature channels.</value>
        public string[] WriteOvertemperatureChannels
        {
            get
            {
                string value = null;

                m_owner.ThrowIfDisposed();   // Generate DAQmxException is Task is disposed
                m_owner.ThrowIfNotVerified();

                value = null;
                m_owner.m_pTask.GetWriteOvertemperatureChans(out value);

                return ParseUtilities.SplitCommaSeparatedList(value);
            }
        }

        /// <summary>
        /// Indicates whether external overvoltage channels exist.
        /// </summary>
        /// <value><c>true</c> if [write external overvoltage channels exist]; otherwise, <c>false</c>.</value>
        public bool WriteExternalOvervoltageChannelsExist
        {
            get
            {
                m_owner.ThrowIfDisposed();   // Generate DAQmxException is Task is disposed
                m_owner.ThrowIfNotVerified();

                Boolean value;
                int returnedValue;
                m_owner.m_pTask.GetWriteExternalOvervoltageChansExist(out returnedValue);     // throws a DAQmxException on error
                value = (returnedValue == 0)?false:true;
                return value;
            }
        }

        /// <summary>
        /// Indicates the names of the channels that stopped operating due to external overvoltage.
        /// </summary>
        /// <value>The write external overvoltage channels.</value>
        public string[] WriteExternalOvervoltageChannels
        {
            get
            {
                string value = null;

                m_owner.ThrowIfDisposed();   // Generate DAQmxException is Task is disposed
                m_owner.ThrowIfNotVerified();

                value = null;
                m_owner.m_pTask.GetWriteExternalOvervoltageChans(out value);

                return ParseUtilities.SplitCommaSeparatedList(value);
            }
        }

        /// <summary>
        /// Indicates whether overloaded output channels exist.
        /// </summary>
        /// <value><c>true</c> if [write overloaded channels exist]; otherwise, <c>false</c>.</value>
        public bool WriteOverloadedChannelsExist
        {
            get
            {
                m_owner.ThrowIfDisposed();   // Generate DAQmxException is Task is disposed
                m_owner.ThrowIfNotVerified();

                Boolean value;
                int returnedValue;
                m_owner.m_pTask.GetWriteOverloadedChansExist(out returnedValue);     // throws a DAQmxException on error
                value = (returnedValue == 0)?false:true;
                return value;
            }
        }

        /// <summary>
        /// Indicates the names of the output channels that detected overloads.
        /// </summary>
        /// <value>The write overloaded channels.</value>
        public string[] WriteOverloadedChannels
        {
            get
            {
                string value = null;

                m_owner.ThrowIfDisposed();   // Generate DAQmxException is Task is disposed
                m_owner.ThrowIfNotVerified();

                value = null;
                m_owner.m_pTask.GetWriteOverloadedChans(out value);

                return ParseUtilities.SplitCommaSeparatedList(value);
            }
        }

        /// <summary>
        /// Indicates whether open current loop channels exist.
        /// </summary>
        /// <value><c>true</c> if [write open current loop channels exist]; otherwise, <c>false</c>.</value>
        public bool WriteOpenCurrentLoopChannelsExist
        {
            get
            {
                m_owner.ThrowIfDisposed();   // Generate DAQmxException is Task is disposed
                m_owner.ThrowIfNotVerified();

                Boolean value;
                int returnedValue;
                m_owner.m_pTask.GetWriteOpenCurrentLoopChansExist(out returnedValue);     // throws a DAQmxException on error
                value = (returnedValue == 0)?false:true;
                return value;
            }
        }

        /// <summary>
        /// Indicates the names of the channels that stopped generating samples because open current loop faults
        /// were detected.
        /// </summary>
        /// <value>The write open current loop channels.</value>
        public string[] WriteOpenCurrentLoopChannels
        {
            get
            {
                string value = null;

                m_owner.ThrowIfDisposed();   // Generate DAQmxException is Task is disposed
                m_owner.ThrowIfNotVerified();

                value = null;
                m_owner.m_pTask.GetWriteOpenCurrentLoopChans(out value);

                return ParseUtilities.SplitCommaSeparatedList(value);
            }
        }

        /// <summary>
        /// Indicates whether power supply fault channels exist.
        /// </summary>
        /// <value><c>true</c> if [write power supply fault channels exist]; otherwise, <c>false</c>.</value>
        public bool WritePowerSupplyFaultChannelsExist
        {
            get
            {
                m_owner.ThrowIfDisposed();   // Generate DAQmxException is Task is disposed
                m_owner.ThrowIfNotVerified();

                Boolean value;
                int returnedValue;
                m_owner.m_pTask.GetWritePowerSupplyFaultChansExist(out returnedValue);     // throws a DAQmxException on error
                value = (returnedValue == 0)?false:true;
                return value;
            }
        }

        /// <summary>
        /// Indicates the names of the channels that stopped generating samples because power supply faults
        /// were detected.
        /// </summary>
        /// <value>The write power supply fault channels.</value>
        public string[] WritePowerSupplyFaultChannels
        {
            get
            {
                string value = null;

                m_owner.ThrowIfDisposed();   // Generate DAQmxException is Task is disposed
                m_owner.ThrowIfNotVerified();

                value = null;
                m_owner.m_pTask.GetWritePowerSupplyFaultChans(out value);

                return ParseUtilities.SplitCommaSeparatedList(value);
            }
        }

        /// <summary>
        /// Indicates whether synchronization unlocked channels exist.
        /// </summary>
        /// <value><c>true</c> if [write synchronization unlocked channels exist]; otherwise, <c>false</c>.</value>
        public bool WriteSynchronizationUnlockedChannelsExist
        {
            get
            {
                m_owner.ThrowIfDisposed();   // Generate DAQmxException is Task is disposed
                m_owner.ThrowIfNotVerified();

                Boolean value;
                int returnedValue;
                m_owner.m_pTask.GetWriteSyncUnlockedChansExist(out returnedValue);     // throws a DAQmxException on error
                value = (returnedValue == 0)?false:true;
                return value;
            }
        }

        /// <summary>
        /// Indicates the names of the channels that stopped generating samples because synchronization was unlocked.
        /// </summary>
        /// <value>The write synchronization unlocked channels.</value>
        public string[] WriteSynchronizationUnlockedChannels
        {
            get
            {
                string value = null;

                m_owner.ThrowIfDisposed();   // Generate DAQmxException is Task is disposed
                m_owner.ThrowIfNotVerified();

                value = null;
                m_owner.m_pTask.GetWriteSyncUnlockedChans(out value);

                return ParseUtilities.SplitCommaSeparatedList(value);
            }
        }

        /// <summary>
        /// Indicates the number of samples you can currently write in the buffer per channel.
        /// </summary>
        /// <value>The output buffer space available.</value>
        public long OutputBufferSpaceAvailable
        {
            get
            {
                m_owner.ThrowIfDisposed();   // Generate DAQmxException is Task is disposed
                m_owner.ThrowIfNotVerified();

                uint value;
                m_owner.m_pTask.GetWriteSpaceAvail(out value);  // throws a DAQmxException on error
                return value;
            }
        }

        /// <summary>
        /// Indicates the total number of samples generated by the device so far for this task.
        /// </summary>
        /// <value>The total samples generated per channel.</value>
        public long TotalSamplesGeneratedPerChannel
        {
            get
            {
                m_owner.ThrowIfDisposed();   // Generate DAQmxException is Task is disposed
                m_owner.ThrowIfNotVerified();

                ulong value;
                m_owner.m_pTask.GetWriteTotalSampPerChanGenerated(out value);  // throws a DAQmxException on error
                // Convert.ToInt64 throws if the unsigned total exceeds long.MaxValue.
                return Convert.ToInt64(value);
            }
        }

        /// <summary>
        /// Indicates the number of bits required to store each raw sample written.
        /// </summary>
        /// <value>The width of the write raw data.</value>
        public long WriteRawDataWidth
        {
            get
            {
                m_owner.ThrowIfDisposed();   // Generate DAQmxException is Task is disposed
                m_owner.ThrowIfNotVerified();

                uint value;
                m_owner.m_pTask.GetWriteRawDataWidth(out value);  // throws a DAQmxException on error
                // The width is in bits. WriteRaw requires the data length to be a whole multiple
                // of this value times the channel count.
                return value;
            }
        }

        /// <summary>
        /// Retrieves the number of output channels in the current task.
        /// </summary>
        /// <value>The number of output channels.</value>
        public long NumberOfOutputChannels
        {
            get
            {
                m_owner.ThrowIfDisposed();   // Generate DAQmxException is Task is disposed
                m_owner.ThrowIfNotVerified();

                uint value;
                m_owner.m_pTask.GetWriteNumChans(out value);  // throws a DAQmxException on error
                return value;
            }
        }

        /// <summary>
        /// Determines whether to poll for space availability during a write or whether to wait until space is available in the buffer
        /// before attempting a write operation.
        /// </summary>
        /// <value>The write wait mode.</value>
        public WriteWaitMode WriteWaitMode
        {
            get
            {
                m_owner.ThrowIfDisposed();   // Generate DAQmxException is Task is disposed
                m_owner.ThrowIfNotVerified();

                Adi.WaitMode2 value = default(Adi.WaitMode2);

                m_owner.m_pTask.GetWriteWaitMode(out value);  // throws a DAQmxException on error

                return (WriteWaitMode)value;
            }
            set
            {
                m_owner.ThrowIfDisposed();   // Generate DAQmxException is Task is disposed

                m_owner.m_pTask.SetWriteWaitMode((Adi.WaitMode2)value);  // throws a DAQmxException on error
            }
        }

        /// <summary>
        /// The time in seconds to wait between attempts to write.
        /// </summary>
        /// <value>The time of the sleep.</value>
        public double WriteSleepTime
        {
            get
            {
                m_owner.ThrowIfDisposed();   // Generate DAQmxException is Task is disposed
                m_owner.ThrowIfNotVerified();

                double value;
                // The sleep time is in seconds, unlike Timeout, which is exposed in milliseconds.
                m_owner.m_pTask.GetWriteSleepTime(out value); // throws a DAQmxException on error
                return value;
            }
            set
            {
                m_owner.ThrowIfDisposed();   // Generate DAQmxException is Task is disposed

                m_owner.m_pTask.SetWriteSleepTime(value);  // throws a DAQmxException on error
            }
        }

        /// <summary>
        /// Retrieves the number of digital lines (ie - bytes) per channel that would be required if you were writing all individual digital lines available in the channels.
        /// </summary>
        /// <value>The digital lines per output channel.</value>
        public long DigitalLinesPerOutputChannel
        {
            get
            {
                m_owner.ThrowIfDisposed();   // Generate DAQmxException is Task is disposed
                m_owner.ThrowIfNotVerified();

                uint value;
                m_owner.m_pTask.GetWriteDigitalLinesBytesPerChan(out value);  // throws a DAQmxException on error
                return value;
            }
        }

        #endregion

        #region Internal Methods and Properties

        /// <summary>
        /// Used by implementation to access the DaqStream Timeout property in seconds instead of converting it to int
        /// </summary>
        /// <value>The timeout in double (as seconds).</value>
        internal double TimeoutAsDouble
        {
            // Returns the raw stored seconds, including the -1.0 sentinel, so the driver calls get
            // the value without a round trip through milliseconds.
            get
            {
                return this.m_timeout;
            }
        }

        /// <summary>
        /// Creates the buffer exactly once, at construction. Buffer therefore never returns null
        /// once the constructor has finished.
        /// </summary>
        private void InitializeSubobjects()
        {
            m_pBuffer = new DaqBuffer(this.m_owner);
        }

        #endregion

        #region Attributes

        /// <summary>
        /// Timeout is stored in seconds as a double because the driver calls take seconds. The
        /// default of 10.0 reads back through Timeout as 10000 milliseconds. The value -1.0 is kept
        /// as a sentinel meaning wait until the operation completes.
        /// </summary>
        private double m_timeout = 10.0;  // m_timeout is saved in seconds
        private WaveformAttributeModes m_mode = WaveformAttributeModes.Timing | WaveformAttributeModes.ExtendedProperties;
        private DaqBuffer m_pBuffer = null;

        #endregion Attributes

        #region Properties to other parts of this .NET object

        /// <summary>
        /// Returns the single buffer created in the constructor. The same instance is always
        /// returned.
        /// </summary>
        public DaqBuffer Buffer
        {
            get
            {
                return this.m_pBuffer;
            }
        }

        #endregion

        #region Commonly used variables

        // Task that owns this stream.
        internal Task m_owner;
        #endregion
    }

    #endregion

}

/*
 * Holds audio as raw sample bytes in a MemoryStream, paired with a CustomAudioFormat that says how
 * to read those bytes. Data comes in when a file is loaded through an AudioFileReader, or when the
 * recording sink appends captured chunks. Data goes out as an RSO export, a WAV export, a
 * MediaStreamSource for playback, or an IntStream that turns each block into one unsigned
 * 16-bit-range value. Every path shares _buffer and _format and moves the buffer's position. The
 * exports take a range as fractions of the total byte length and seek back to 0 when they finish.
 */
using NationalInstruments.X3.Plugins.SoundEditor.NAudio;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Media;

namespace NationalInstruments.X3.Plugins.SoundEditor
{
	/* Represents a recording/playable entity.
	 */
	public class AudioBuffer
	{
		/*
		 * Data
		 */

		//Actual Buffer
		private MemoryStream _buffer;
		/// <summary>
		/// Describes the bytes in _buffer and is replaced on file load, on capture start and on
		/// capture format change. OnFormatChange may set it to null, which is why TotalTimeSeconds
		/// checks for null.
		/// </summary>
		private CustomAudioFormat _format;
		
		//Events
		public event OnSampleArrive ArriveEvent;
		public event OnDataClear ClearEvent;
		
		// state
		public bool HasData
		{
			get
			{
				// Looks only at the byte length, so it stays true whatever position readers have
				// left the stream at.
				return _buffer.Length > 0;
			}
		}
		
		public double TotalTimeSeconds
		{
			get
			{
				if (_format != null)
				{
					// Byte count divided by the format's byte rate; for example, 88200 bytes at a
					// BytesPerSecond of 44100 give 2.0 seconds.
					return (double)_buffer.Length / _format.BytesPerSecond;
				}
				else
				{
					return 0;
				}
			}
		}

		/// <summary>
		/// Created once in the constructor and bound to this buffer; it reads _buffer and _format
		/// at each call, so it sees later replacements of either.
		/// </summary>
		public IntStream Stream { get; private set; }
		public AudioSink Sink { get; private set; }
		
		/*
		 * Methods
		 */
		//Constructor
		public AudioBuffer()
		{
            // The sink and stream constructors only store the parent reference, so building them
            // before _buffer and _format exist is harmless.
            this.Sink = new CustomAudioSink(this);
            this.Stream = new AudioDataIntStream(this);

			this._buffer = new MemoryStream();
            // Default format until a file load or a recording supplies the real one.
            this._format = new CustomAudioFormat(8, 1, 44100);
		}
		
		//Loads the buffer from a file stream
		public void ReadFromFileStream(Stream fs, AudioFileReader afr)
        {
			// Starts from a fresh empty stream so the reader's bytes are not appended to old data;
			// this also raises ClearEvent.
			ClearMemoryStream();
			this._format = afr.CopyStream(fs, _buffer);
            // The copy leaves the position at the end, so rewind it for IntStream reads and
            // exports.
            _buffer.Seek(0, SeekOrigin.Begin);
		}
		
		//Writes RSO to stream
		public void WriteRsoToStream(Stream fs, double startFraction, double endFraction)
		{
			// Header values: type 1 and version 0, matching the two bytes RsoFileReader skips.
			byte RSOTYPE = 0x01;
			byte RSOVERSTION = 0x00;

			// Output sample rate of the RSO file; the ratio below converts source frames to output
			// samples, e.g. 8000 / 44100 ≈ 0.181.
			ushort GESIZEOFSAMPLES = 8000;
			ushort GEUNKNOWN = 0x00;

			//All converted to integer types for easier math, but they are bytes anyways.
			double resampleRatio = (double)GESIZEOFSAMPLES / _format.SamplesPerSecond;

			// Range ends are fractions of the total byte length, e.g. 0.5 of 100000 bytes gives
			// 50000 before passing through AlignToBlock.
			long startByte = _format.AlignToBlock((long)(startFraction * _buffer.Length));
			long endByte = _format.AlignToBlock((long)(endFraction * _buffer.Length));

			// Frames in the range (integer division first) times the ratio gives the expected
			// output count; for example, 44100 frames of 44.1 kHz audio give about 8000 samples.
			double asLong = (endByte - startByte) / _format.BlockSize * resampleRatio;

			int asInt = (int)asLong;

			// The count is stored in two bytes, so it is capped at 65535, which is about 8.2
			// seconds at 8000 Hz.
			if (asInt >= 65536)
			{
				asInt = 65535;
			}
			

			UInt16 GETOTALRSOOUTPUT = (UInt16)asInt;

			// Every source delegate below reads from this position onward.
			_buffer.Seek(startByte, SeekOrigin.Begin);
			
			// Writes the 8-byte header with the count and rate high byte first, the same order
			// RsoFileReader reads them in.
			fs.WriteByte(RSOTYPE);
			fs.WriteByte(RSOVERSTION);
			fs.WriteByte((byte)(GETOTALRSOOUTPUT >> 8));
			fs.WriteByte((byte)(GETOTALRSOOUTPUT & 0xFF));
			fs.WriteByte((byte)(GESIZEOFSAMPLES >> 8));
			fs.WriteByte((byte)(GESIZEOFSAMPLES & 0xFF));
			fs.WriteByte((byte)(GEUNKNOWN >> 8));
			fs.WriteByte((byte)(GEUNKNOWN & 0xFF));
			
			// Each source below yields one unsigned 8-bit value per source frame, or -1 once the
			// output count is reached. The sink drops anything past that count, so at most
			// GETOTALRSOOUTPUT sample bytes follow the header.
			Resampler resampler = new DumbResampler();
            // Shared by the source and sink closures; it is the only link between how much is read
            // and how much is written.
            int written = 0;
            Action<byte> sink = delegate(byte b)
            {
                if (written >= GETOTALRSOOUTPUT)
                {
                    return;
                }
                ++written;
                fs.WriteByte(b);
            };
            // Branches on bit depth and channel count; each branch reduces one frame to a single
            // 0–255 value.
            if (_format.BitsPerSample == 8)
            {
                if (_format.Channels == 1)
                {
                    Func<int> source = delegate()
                    {
                        if (written >= GETOTALRSOOUTPUT)
                        {
                            return -1;
                        }
                        else
                        {
                            return _buffer.ReadByte();
                        }
                    };
                    resampler.Resample(new SampleSource(source), new SampleSink(sink), resampleRatio);
                }
                else if (_format.Channels == 2)
                {
                    Func<int> source = delegate()
                    {
                        if (written >= GETOTALRSOOUTPUT)
                        {
                            return -1;
                        }
                        else
                        {
                            int one = _buffer.ReadByte();
                            int two = _buffer.ReadByte();
                            // Averages the two unsigned channel bytes, e.g. 100 and 200 give 150.
                            return (one + two) / 2;
                        }
                    };
                    resampler.Resample(new SampleSource(source), new SampleSink(sink), resampleRatio);
                }
                else
                {
                     throw new NotSupportedException();
                }

            }
            else if (_format.BitsPerSample == 16)
            {
                if (_format.Channels == 1)
                {
                    Func<int> source = delegate()
                    {
                        if (written == GETOTALRSOOUTPUT)
                        {
                            return -1;
                        }
                        //least significant
                        _buffer.ReadByte();
                        //most significant
                        int most = (_buffer.ReadByte() ^ 0x80); // from signed value to 0-255 value (8 bit)
                        // Only the high byte of the little-endian sample is kept; flipping bit 7
                        // maps 0x80 (-128) to 0 and 0x7F (127) to 255.
                        return most;
                    };
                    resampler.Resample(new SampleSource(source), new SampleSink(sink), resampleRatio);

                }
                else if (_format.Channels == 2)
                {
                    Func<int> source = delegate()
                    {
                        if (written >= GETOTALRSOOUTPUT)
                        {
                            return -1;
                        }
                        // left channel
                        _buffer.ReadByte();
                        int firstMostSig = (_buffer.ReadByte() ^ 0x80);
                        // right channel
                        _buffer.ReadByte();
                        int secondMostSig = (_buffer.ReadByte() ^ 0x80);
                        // Averages the converted high bytes of the left and right samples.
                        return (firstMostSig + secondMostSig) / 2;
                    };
                    resampler.Resample(new SampleSource(source), new SampleSink(sink), resampleRatio);
                }
                else
                {
                    throw new NotSupportedException();
                }
            }
            else if (_format.BitsPerSample == 32)
            {
                if (_format.Channels == 1)
                {
                    Func<int> source = delegate()
                    {
                        if (written >= GETOTALRSOOUTPUT)
                        {
                            return -1;
                        }

                    	_buffer.ReadByte();//4 bytes 2 signed integers
                    	_buffer.ReadByte();
                    	_buffer.ReadByte();
                        // Keeps only the fourth byte of the frame, the most significant one in
                        // little-endian order, converted the same way as the 16-bit case.
                        return (_buffer.ReadByte() ^ 0x80);
					};
                    resampler.Resample(new SampleSource(source), new SampleSink(sink), resampleRatio);
				}
				else if (_format.Channels == 2)
				{
                    Func<int> source = delegate()
                    {
                        if (written >= GETOTALRSOOUTPUT)
                        {
                            return -1;
                        }
                        _buffer.ReadByte(); //least significant.
                        _buffer.ReadByte(); //unknown
                        _buffer.ReadByte(); //most significant
                        int first = _buffer.ReadByte() ^ 0x80;
                        _buffer.ReadByte();
                        _buffer.ReadByte();
                        _buffer.ReadByte();
                        int second = (_buffer.ReadByte() ^ 0x80);
                        // Uses the top byte of each 4-byte channel sample and averages the two.
                        return (first + second) / 2;
                    };
                    resampler.Resample(new SampleSource(source), new SampleSink(sink), resampleRatio);
				}
				else
				{
					throw new NotSupportedException();
				}
			} 
			else
			{
				// The 8 header bytes have already been written to fs when this throws.
				throw new NotSupportedException();
			}
			
			// Rewinds for later readers; fs is closed here, so callers cannot keep writing to it.
			_buffer.Seek(0, SeekOrigin.Begin);
			fs.Close ();
		}
		
		//Writes WAV to stream
		public void WriteWavToStream(Stream fs, double startFraction, double endFraction)
		{
			//There are probably some typos here - I didn't find ULONG or UBYTE or UWORD
			//UBYTE is unsigned byte, which is different than signed byte.
			byte[] headerRIFF = new byte[] { 0x52, 0x49, 0x46, 0x46 };
			byte[] headerWAVE = new byte[] { 0x57, 0x41, 0x56, 0x45 };
			byte[] headerFMT  = new byte[] { 0x46, 0x4D, 0x54, 0x20 };
			byte[] headerDATA = new byte[] { 0x64, 0x61, 0x74, 0x61 };
			
			// Channel count and rate are copied straight from the current format; the data is
			// written with no conversion.
			int WAVCHANNELS = _format.Channels;
			int SAMPLESPERSECOND = _format.SamplesPerSecond;
			
			long startByte = _format.AlignToBlock((long)(startFraction * _buffer.Length));
			long endByte = _format.AlignToBlock((long)(endFraction * _buffer.Length));

			// Size of the data chunk; the RIFF size below adds 36 for the header bytes after that
			// field: 4 for the WAVE id, 8 for the fmt id and size, 16 for the fmt body and 8 for
			// the data id and size.
			long lengthInBytes = endByte - startByte;
			
			_buffer.Seek(startByte, SeekOrigin.Begin);
			fs.Write(headerRIFF, 0, 4);
			// BitConverter uses the platform byte order, which is little-endian on common
			// hardware, as WAV expects.
			fs.Write(BitConverter.GetBytes((int)lengthInBytes + 36), 0, 4);
			fs.Write(headerWAVE, 0, 4);
			fs.Write(headerFMT, 0, 4);
			
			// The 16-byte fmt body: format tag 1, channels, rate, byte rate, block align and bits
			// per sample.
			fs.Write(BitConverter.GetBytes(16), 0, 4);// Fmt Size
			fs.Write(BitConverter.GetBytes((short)(0x0001)), 0, 2);// type
			fs.Write(BitConverter.GetBytes((short)(WAVCHANNELS)), 0, 2);//but it's U BYTE... cast to word
			fs.Write(BitConverter.GetBytes((SAMPLESPERSECOND)), 0, 4);// rate
			// Byte rate is rate times block size, e.g. 44100 with a block size of 4 gives 176400.
			fs.Write(BitConverter.GetBytes((int)(SAMPLESPERSECOND * _format.BlockSize)), 0, 4);// bit rate
			fs.Write(BitConverter.GetBytes((short)(_format.BlockSize)), 0, 2);// ? size
			fs.Write(BitConverter.GetBytes((short)(_format.BitsPerSample)), 0, 2);//type
			
			fs.Write(headerDATA, 0, 4);
			fs.Write(BitConverter.GetBytes((int)lengthInBytes), 0, 4);
			
			// Copies the selected bytes, starting from startByte where the buffer was positioned.
			StreamExtension.WriteBytes(fs, _buffer, (long)lengthInBytes);
			
			_buffer.Seek(0, SeekOrigin.Begin);
			fs.Close ();
		}
		
		//Generates a mediaStreamSource to play stuff from.
		public MediaStreamSource GenerateSource(double start, double end)
		{
			// Fractions are turned into byte offsets once, when the source is constructed.
			return new CustomSource(this, start, end);
		}
		
		//Buffer utility
		public void ClearMemoryStream()
		{
            // Replaces the stream rather than emptying it, so the old position is discarded; later
            // recorded chunks are appended to the new stream.
            _buffer = new MemoryStream();
            ClearEvent();
		}
		
		/*
		 * For playback: generates an arbitrary number of samples upon request.
		 * Inherits from MediaStreamSource
		 */
		private class CustomSource : MediaStreamSource
		{
			// Associated Buffer
			private AudioBuffer _p;
			
			// Playback state
			private long currentPosition;
			/// <summary>
			/// Presentation time of the next sample, in 100-nanosecond ticks, relative to the start
			/// of the range.
			/// </summary>
			private long currentTimeStamp;
			/// <summary>
			/// Built in OpenMediaAsync and attached to every sample, so OpenMediaAsync must run
			/// before GetSampleAsync.
			/// </summary>
			private MediaStreamDescription desc;
			
			// Playback properties
			private IDictionary<MediaSampleAttributeKeys, string> sampleAttributes = new Dictionary<MediaSampleAttributeKeys, string>();

			// Custom properties
			private long startByte, endByte;
			
			// Sucks bad - I said at t = 30 sec. I'll arrive at t = 30.0000001 sec. Need at
			// least one extra sample (due to some other weird behavior).
			private bool needToPlaceDummy;
            
			//Constructor
			public CustomSource(AudioBuffer parent, double startAsFraction, double endAsFraction)
			{
				// The range is fixed here; later growth of the buffer is not reflected during this
				// playback.
				this._p = parent;

				this.startByte = _p._format.AlignToBlock((long)(startAsFraction * _p._buffer.Length));
				this.endByte = _p._format.AlignToBlock((long)(endAsFraction * _p._buffer.Length));
			}
			
			//Unused or unused functionality below
			protected override void CloseMedia()
			{
				//Nothing.	
			}
			
			protected override void GetDiagnosticAsync(MediaStreamSourceDiagnosticKind diagnosticKind)
			{
				throw new NotImplementedException();
			}
			
			//Generates next 'sample'
			protected override void GetSampleAsync(MediaStreamType mediaStreamType)
			{
				//1024 to generate 1024 bytes at a time
				long bytes = Math.Min(1024 * _p._format.BlockSize, endByte - currentPosition);
			
				// Can only be negative if currentPosition has moved past endByte.
				if(bytes < 0)
				{
					throw new Exception("Bad bad bad.");
				}
			
				MediaStreamSample sample;
				
				//If we have bytes
				if(bytes > 0)
				{
					this.needToPlaceDummy = true;
					// Hands the shared buffer to the sample with an offset and count, instead of
					// reading the bytes out.
					sample = new MediaStreamSample(desc, _p._buffer, currentPosition, bytes, currentTimeStamp, sampleAttributes);
				}
				else if(_p._format.BytesPerSample == 1 && needToPlaceDummy)
				{
					//Kind of dirty and inefficient, but it is just for editing files up to 60 seconds
					//8 bytes are in a special string - they cannot be overwritten
					//	too bad because the comments were in the associated silverlight websample :(
                    Stream str = new MemoryStream(new byte[8]);
					// For 1-byte formats one extra sample is reported after the range ends. The
					// flag is set whenever real bytes go out and cleared here, so the next call
					// falls through to the end-of-stream sample. Since bytes is 0, time and
					// position do not advance.
					sample = new MediaStreamSample(desc, str, currentPosition, (1024 * _p._format.BlockSize), currentTimeStamp, sampleAttributes);
					needToPlaceDummy = false;
				}
				else
				{
					//Zero length stream, basically EOF
					sample = new MediaStreamSample(desc, null, 0, 0, 0, sampleAttributes);
				}
			
				//Update positions
				currentTimeStamp += bytes * 10000000L / _p._format.BytesPerSecond;
				// Position grows by the same byte count used for the timestamp, which grows by
				// bytes × 10^7 / BytesPerSecond ticks; for example, 4096 bytes at 176400 B/s add
				// 232199 ticks, about 23.2 ms.
				currentPosition += bytes;
				
				//Complete and return
				ReportGetSampleCompleted(sample);
			}
			
			//Prepares
			protected override void OpenMediaAsync()
			{
				// Playback begins at the range start, with time counted from zero.
				currentPosition = startByte;
				currentTimeStamp = 0;

				IDictionary<MediaStreamAttributeKeys, string> streamAttributes = new Dictionary<MediaStreamAttributeKeys, string>();
				// The stream description carries the format's wave-format string as codec data.
				streamAttributes[MediaStreamAttributeKeys.CodecPrivateData] = _p._format.getWaveFormatEx();
				desc = new MediaStreamDescription(MediaStreamType.Audio, streamAttributes);
			
				// Initialize the media attributes.
				IDictionary<MediaSourceAttributesKeys, string> sourceAttributes = new Dictionary<MediaSourceAttributesKeys, string>();
				// Duration is computed in 100-ns ticks and formatted with the invariant culture;
				// for example, 441000 bytes at 44100 B/s give 100000000, i.e. 10 seconds.
				sourceAttributes[MediaSourceAttributesKeys.Duration] = (((endByte - startByte) * (10000000L)) / (_p._format.BytesPerSecond)).
					ToString(CultureInfo.InvariantCulture);
				// Reported as not seekable; SeekAsync below accepts only a seek to 0.
				sourceAttributes[MediaSourceAttributesKeys.CanSeek] = false.ToString();

				// Report that the media was opened.
				ReportOpenMediaCompleted(sourceAttributes, new[] { desc });
			}
			
			//Unused seek
			protected override void SeekAsync(long seekToTime)
			{
				// A seek to 0 is acknowledged without moving currentPosition.
				if (seekToTime != 0)
				{
					throw new NotImplementedException ();
				}
				else
				{
					ReportSeekCompleted(seekToTime);
				}
			}
			
			//Unused switch
			protected override void SwitchMediaStreamAsync(MediaStreamDescription mediaStreamDescription)
			{
				throw new NotImplementedException();
			}
		}
		
		/*
		 * For recording: receives samples arbitrarily (need to be converted to/from 3 formats)
		 * Inherits from AudioSink
		 */
		private class CustomAudioSink : AudioSink
		{
			private AudioBuffer p;
			/// <summary>
			/// Last format reported by capture; it stays null until OnFormatChange has run.
			/// </summary>
			private CustomAudioFormat micFormat; 
			
			public CustomAudioSink(AudioBuffer parent)
			{
				this.p = parent;
			}
			
			//Start event - clear buffer
			protected override void OnCaptureStarted()
			{
				// Clears first, then applies the capture format, so recorded bytes are never read
				// with a stale file format.
				p.ClearMemoryStream();
				p._format = this.micFormat;
			}
			
			//Stop event
			protected override void OnCaptureStopped()
			{
			}

			//Change in format
			protected override void OnFormatChange(AudioFormat audioFormat)
			{
				try
				{
					// Wraps the reported format; if the wrapper constructor throws, both fields
					// are set to null.
					this.p._format = this.micFormat = new CustomAudioFormat (audioFormat);
				}
				catch
				{
					this.p._format = this.micFormat = null;
				}
			}

			//Event received when sample written.
			protected override void OnSamples(long sampleTimeInHundredNanoseconds, long sampleDurationInHundredNanoseconds, byte[] sampleData)
			{
				try
				{
					// Seeks to the end before each write, because IntStream reads or exports may
					// have moved the position.
					p._buffer.Seek(0, SeekOrigin.End);
					p._buffer.Write(sampleData, 0, sampleData.Length);
                    // Reports the chunk size in blocks, e.g. 4410 bytes with a block size of 2
                    // give 2205.
                    p.ArriveEvent(sampleData.Length / this.p._format.BlockSize);
				}
				catch
				{
					//Not sure what could happen here - but if it does we just want to continue recording.
				}
			}
		}

        /*
         * Stream to iterate through collected data.
         */
        private class AudioDataIntStream : IntStream
        {
            AudioBuffer p;

            public AudioDataIntStream(AudioBuffer parent)
            {
                this.p = parent;
            }

            public int Length
            {
                get 
                {
                    // Number of whole blocks (frames) in the buffer, truncated to int.
                    return (int)(this.p._buffer.Length / this.p._format.BlockSize);
                }
            }

            /// <summary>
            /// Reads one frame from the current buffer position and returns an unsigned value in
            /// the 0–65535 range. It returns null as soon as any byte read hits the end; bytes
            /// already read in that frame stay consumed.
            /// </summary>
            public uint? ReadNext()
            {
                if (p._format.Channels == 1)
                {
                    if (p._format.BytesPerSample == 1)
                    {
                        int next = p._buffer.ReadByte();
                        if (next == -1)
                        {
                            return null;
                        }
                        // Shifts the unsigned byte into the high half, e.g. 0x80 becomes 32768,
                        // the midpoint.
                        return (uint)(next << 8);
                    }
                    else if (p._format.BytesPerSample == 2)
                    {
                        // left channel
                        int one = p._buffer.ReadByte();
                        // it should fail after reading one of them.
                        if (one == -1)
                        {
                            return null;
                        }

                        int two = p._buffer.ReadByte();
                        if (two == -1)
                        {
                            return null;
                        }

                        // Treats the two bytes as a signed little-endian value shifted to offset
                        // binary: 0x00,0x00 gives 32768 and 0xFF,0x7F gives 65535.
                        return (uint)(one + ((two ^ 0x80) << 8));
                    }
                    else if (p._format.BytesPerSample == 4)
                    {
                        int least = p._buffer.ReadByte();
                        if (least == -1)
                        {
                            return null;
                        }

                        int zero = p._buffer.ReadByte();
                        if (zero == -1)
                        {
                            return null;
                        }
       
                        int most = p._buffer.ReadByte();
                        if (most == -1)
                        {
                            return null;
                        }
                        
                        int realmost = p._buffer.ReadByte();
                        if (realmost == -1)
                        {
                            return null;
                        }

                        // Converts the frame's two 2-byte halves like 16-bit samples and averages
                        // them.
                        return (uint)((least + ((zero ^ 0x80) << 8) + most + ((realmost ^ 0x80) << 8)) / 2);
                    }
                    else
                    {
                        throw new NotSupportedException();
                    }
                }
                else if (p._format.Channels == 2)
                {
                    if (p._format.BytesPerSample == 1)
                    {
                        // left channel
                        int one = p._buffer.ReadByte();
                        if (one == -1)
                        {
                            return null;
                        }

                        // right channel
                        int two = p._buffer.ReadByte();
                        if (two == -1)
                        {
                            return null;
                        }
                        
                        // boring old average of 15 bits.
                        return (uint)((one + two) << 7);
                    }
                    else if (p._format.BytesPerSample == 2)
                    {
                        // left channel
                        int one = p._buffer.ReadByte();
                        if (one == -1)
                        {
                            return null;
                        }

                        int two = p._buffer.ReadByte();
                        if (two == -1)
                        {
                            return null;
                        }

                        // right channel
                        int three = p._buffer.ReadByte();
                        if (three == -1)
                        {
                            return null;
                        }

                        int four = p._buffer.ReadByte();
                        if (four == -1)
                        {
                            return null;
                        }
                        
                        // Average of the left and right values, each converted like the 16-bit
                        // mono case.
                        return (uint)((one + ((two ^ 0x80) << 8) + three + ((four ^ 0x80) << 8)) / 2);
                    }
                    else if (p._format.BytesPerSample == 4)
                    {

                        // left channel
                        int one = p._buffer.ReadByte();
                        if (one == -1)
                        {
                            return null;
                        }

                        int two = p._buffer.ReadByte();
                        if (two == -1)
                        {
                            return null;
                        }

                        int three = p._buffer.ReadByte();
                        if (three == -1)
                        {
                            return null;
                        }

                        int four = p._buffer.ReadByte();
                        if (four == -1)
                        {
                            return null;
                        }

                        // right channel
                        int five = p._buffer.ReadByte();
                        if (five == -1)
                        {
                            return null;
                        }

                        int six = p._buffer.ReadByte();
                        if (six == -1)
                        {
                            return null;
                        }

                        int seven = p._buffer.ReadByte();
                        if (seven == -1)
                        {
                            return null;
                        }

                        int eight = p._buffer.ReadByte();
                        if (eight == -1)
                        {
                            return null;
                        }

                        // Converts the four 2-byte halves of the stereo frame like 16-bit samples
                        // and averages them.
                        return (uint)((one + ((two ^ 0x80) << 8) + three + ((four ^ 0x80) << 8) + five + ((six ^ 0x80) << 8) + seven + ((eight ^ 0x80) << 8)) / 4);
                    }
                    else
                    {
                        throw new NotSupportedException();
                    }
                }
                else
                {
                    throw new NotSupportedException();
                }
            }

            public void seekTo(int loc)
            {
                // Takes a frame index, not a byte offset, e.g. frame 10 with a block size of 4
                // moves to byte 40, so the next ReadNext starts on a frame boundary.
                p._buffer.Position = loc * p._format.BlockSize;
            }
        }
	}
}

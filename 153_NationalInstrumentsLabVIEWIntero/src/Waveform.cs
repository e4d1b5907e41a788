/*
 * Holds the timing and metadata of a sampled signal: a start time, a sample interval, an error
 * cluster and an untyped attributes object, each exposed as a read-write property. Instances come
 * from explicit timing, from defaults, or from another waveform.
 */
using System;
using NationalInstruments.LabVIEW.Interop;
namespace NationalInstruments.LabVIEW.Interop
{
	public class Waveform
	{
		private DateTime _startTime;
		private double _deltaT;
		private ErrorCluster _error;
		private object _attributes;

		/// <summary>
		/// Starts with a new ErrorCluster and leaves WaveformAttributes null.
		/// </summary>
		public Waveform(DateTime startTime, double deltaT)
		{
			this.StartTime = startTime;
			this.DeltaT = deltaT;
            this.WaveformError = new ErrorCluster();
		}
		/// <summary>
		/// Falls back to the current local time and a DeltaT of 1E-06.
		/// </summary>
		internal Waveform()
		{
			this.StartTime = DateTime.Now;
			this.DeltaT = 1E-06;
            this.WaveformError = new ErrorCluster();
		}
		/// <summary>
		/// Takes all four values from inputWF; a null inputWF throws NullReferenceException at the
		/// first property read.
		/// </summary>
		public Waveform(Waveform inputWF)
		{
			this.StartTime = inputWF.StartTime;
			this.DeltaT = inputWF.DeltaT;
			this.WaveformAttributes = inputWF.WaveformAttributes;
			this.WaveformError = inputWF.WaveformError;
		}
		public DateTime StartTime
		{
			get
			{
				return this._startTime;
			}
			set
			{
				this._startTime = value;
			}
		}
		public double DeltaT
		{
			get
			{
				return this._deltaT;
			}
			set
			{
				this._deltaT = value;
			}
		}
		public ErrorCluster WaveformError
		{
			get
			{
				return this._error;
			}
			set
			{
				this._error = value;
			}
		}
		public object WaveformAttributes
		{
			get
			{
				return this._attributes;
			}
			set
			{
				this._attributes = value;
			}
		}
	}
}

using System;
using NationalInstruments.Core;
using System.Windows.Automation;
using System.Windows;

namespace NationalInstruments.DataValues
{
	/// <summary>
	/// Represents the base streaming interface common to all stream items.
	/// </summary>
	public interface IStreamItemData
	{
		/// <summary>
		/// Gets the name of the stream data.
		/// </summary>
		string Name { get; }
	}
	
	/// <summary>
	/// Represents the streaming interface that all X-Y (amplitude vs time) stream item data implements.
	/// </summary>
	public interface IXYStreamItemData : IStreamItemData
	{
		/// <summary>
		/// Gets the number of samples for this stream item.
		/// </summary>
		int Samples { get; }

		/// <summary>
		/// Returns the amplitude and time data as separate parallel arrays.
		/// </summary>
		Tuple<Double[], Double[]> ToXYData();
	}

	/// <summary>
	/// Represents the streaming interface for time-domain stream item data.
	/// </summary>
	public interface ITimeDomainStreamItemData : IXYStreamItemData
	{
		/// <summary>
		/// The T0 time of the stream item. Needed to time-stamp the data.
		/// </summary>
		PrecisionDateTime T0 { get; }

		/// <summary>
		/// The Tf time of the stream item. Needed to time-stamp the data.
		/// </summary>
		PrecisionDateTime Tf { get; }
	}
	
	/// <summary>
	/// Represents the streaming interface that all waveform stream item data implements.
	/// </summary>
	public interface IWaveformStreamData : ITimeDomainStreamItemData
	{
		/// <summary>
		/// Gets the time interval, or dT, between two consecutive X values in the waveform.
		/// </summary>
		double Dt { get; }
	}
}

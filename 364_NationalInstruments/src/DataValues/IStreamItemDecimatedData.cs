using System;
using NationalInstruments.Core;
using System.Collections.Generic;

namespace NationalInstruments.DataValues
{
	/// <summary>
	/// A data set that supports concurrent read while being updated.
	/// </summary>
	public interface IDecimatedDataSource
	{
		/// <summary>
		/// Causes a data source to update. Use this method in place of accessing the locking data source directly
		/// for data source updates using multiple updates using data that is being read in a different thread.
		/// Ignores updates while data source is paused.
		/// </summary>
		/// <param name="updateLockingDataSource">The callback method that the will be called within a lock to update the data source. Do not access the LockingDataSource within this method.</param>
		void PerformBatchUpdate(Action updateLockingDataSource);

		/// <summary>
		/// When false, the data has not yet been consumed after a data source update. Return to indicate to the client
		/// if it would make sense to update the data at this point (for example no need to update if the data is already updated
		/// but not consumed yet). Note: when paused the flag is independent.
		/// </summary>
		bool ReadyForUpdate { get; set; }

		/// <summary>
		/// The data to display consisting of yData as being from (0, 0) to (dataSource.Count, dataSource.Count)
		/// The data source is a collection (index, value) or (x, y) representing data
		/// to display. It also returns the minimum and the maximum of the y-values on the dataSource in a single iteration.
		/// When paused the underlying source is locked but data is not updating.
		/// </summary>
		IReadOnlyList<LockingScatterData> DataSource { get; set; }

		/// <summary>
		/// Identifies paused state.
		/// </summary>
		bool Paused { get; }

		/// <summary>
		/// Since the render thread lags behind the decimated data source, use this method to indicate to the data source
		/// owner that the source is drifting behind.
		/// </summary>
		void ReportDrift();

		/// <summary>
		/// Clears the drift flag that was caused by a call to the ReportDrift method.
		/// </summary>
		void ClearDrift();
	}

	/// <summary>
	/// Provides decimated data and minimum and maximum of the y-values on the data.
	/// </summary>
	public interface IDecimatedXtDataSource : IDecimatedDataSource
	{
		/// <summary>
		/// Gets the displayed maximum for the specified channel.
		/// </summary>
		IReadOnlyList<double> DisplayedMaximum { get; }

		/// <summary>
		/// Sets the maximum displayed for a specified channel. This method is used by an
		/// auto-scaling system to ensure that the data shown is as intended.
		/// This is usually called after a data source update, when the data is checked for new maximums.
		/// </summary>
		/// <param name="channel">The identifier for the channel to set the maximum to</param>
		/// <param name="value">The value to set for the specified channel</param>
		void SetChannelMaximum(String channel, double value);

		/// <summary>
		/// Gets the displayed minimum for the specified channel.
		/// </summary>
		IReadOnlyList<double> DisplayedMinimum { get; }

		/// <summary>
		/// Sets the minimum displayed for a specified channel. This method is used by an
		/// auto-scaling system to ensure that the data shown is as intended.
		/// This is usually called after a data source update, when the data is checked for new minimums.
		/// </summary>
		/// <param name="channel">The identifier for the channel to set the maximum to</param>
		/// <param name="value">The value to set for the specified channel</param>
		void SetChannelMinimum(String channel, double value);
	}

	/// <summary>
	/// Provides decimated data and minimum and maximum of the y-values on the data, and the frequency of maximum.
	/// </summary>
	public interface IDecimatedPowerSpectrumDataSource : IDecimatedDataSource
	{
		/// <summary>
		/// Gets the displayed maximum on the power spectrum.
		/// </summary>
		IReadOnlyList<double> DisplayedMaximum { get; }

		/// <summary>
		/// Sets the maximum displayed. This method is used by an
		/// auto-scaling system to ensure that the data shown is as intended.
		/// This is usually called after a data source update, when the data is checked for new maximums.
		/// </summary>
		/// <param name="channel">The identifier for the channel to set the maximum to</param>
		/// <param name="value">The value to set for the specified channel</param>
		void SetChannelMaximum(String channel, double value);

		/// <summary>
		/// Gets the frequency value where the maximum occurs.
		/// </summary>
		IReadOnlyList<double> FrequencyOfMaximum { get; }

		/// <summary>
		/// Sets the frequency value where the maximum occurs. This method is used by an
		/// auto-scaling system to ensure that the data shown is as intended.
		/// This is usually called after a data source update, when the data is checked for the frequency of new maximums.
		/// </summary>
		/// <param name="channel">The identifier for the channel to set the frequency for</param>
		/// <param name="value">The value to set for the specified channel</param>
		void SetChannelFrequencyOfMaximum(String channel, double value);
	}
}

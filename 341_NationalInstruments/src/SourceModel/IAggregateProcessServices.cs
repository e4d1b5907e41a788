using System;

namespace NationalInstruments.SourceModel
{
	/// <summary>
	/// Allows process services to be aggregated.
	/// </summary>
	/// <typeparam name="T">The type of the service.</typeparam>
	[Obsolete("2016-10-13: See ValidationService for an example of correct aggregation implementation.")]
	public interface IAggregateProcessServices<T>
	{
		/// <summary>
		/// Aggregates the specified service.
		/// </summary>
		/// <param name="service">The service to aggregate.</param>
		void Aggregate(T service);
	}
}

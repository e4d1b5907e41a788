using System.Collections.Generic;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
	/// <summary>
	/// Provider for the <see cref="IProcessFactoryFilter"/> list.
	/// </summary>
	public interface IProcessFactoryFilterProvider
	{
		/// <summary>
		/// Get the collection of <see cref="IProcessFactoryFilter"/> instances for a particular process factory.
		/// </summary>
		IEnumerable<IProcessFactoryFilter> Filters { get; }
	}
}

using System;
using System.Collections.Generic;

namespace NationalInstruments.VI.SourceModel
{
	/// <summary>Implement this interface and return the types that you want to exclude </summary>
	public interface IExcludeTypeFromCluster
	{
		/// <summary>The excluded types</summary>
		IEnumerable<Type> ExcludedTypes { get; }
	}
}

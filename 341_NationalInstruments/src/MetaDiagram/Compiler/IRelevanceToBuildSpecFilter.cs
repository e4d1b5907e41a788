using System.Collections.Generic;
using NationalInstruments.Dfir;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MetaDiagram.Compiler
{
	/// <summary>
	/// Allows you to filter some set of model objects based on whether or not the model objects are relevant to the given build specification.
	/// </summary>
	internal interface IRelevanceToBuildSpecFilter
	{
		/// <summary>
		/// Determines whether or not any of the specified items are relevant to the given build specification..
		/// </summary>
		/// <param name="items">The items.</param>
		/// <param name="buildSpec">The build spec.</param>
		bool IsRelevant(IEnumerable<TransactionItem> items, BuildSpec buildSpec);
	}
}

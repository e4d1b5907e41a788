/*
 * ITransactionManager.QueueWork takes this type, and since ExecuteWork has no arguments or result,
 * each work object must carry its own state.
 */
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel.Modeling.Proxy;

namespace NationalInstruments.SourceModel.Modeling
{
	public interface IQueuedTransactedWork
	{
		void ExecuteWork();
	}
}

/*
 * Collects TransactionItem records, exposes them through Items, and can fold another recruiter
 * into itself.
 */
using System.Collections.Generic;

namespace NationalInstruments.SourceModel.Modeling
{
	public interface ITransactionRecruiter
	{
		RecruiterType RecruiterType { get; }

		void RecordTransaction(TransactionItem item);
		
		void MergeRecruiter(ITransactionRecruiter otherRecruiter);
		
		IList<TransactionItem> Items { get; }
	}
}

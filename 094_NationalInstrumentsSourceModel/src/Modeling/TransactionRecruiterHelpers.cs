using System;
namespace NationalInstruments.SourceModel.Modeling
{
	/// <summary>
	/// Extension methods on the <see cref="ITransactionRecruiter"/> interface.
	/// </summary>
	public static class TransactionRecruiterHelpers
	{
		/// <summary>
		/// Enlists a transaction item for property changes so that changing the property raises a property changed event for the target.
		/// </summary>
		/// <typeparam name="TTarget">Target Type.</typeparam>
		/// <param name="recruiter">The <see cref="ITransactionRecruiter"/> passed into <see cref="ModelRule.RecruitTransactions"/>.</param>
		/// <param name="target">The element for which the property value is set.</param>
		/// <param name="propertyName">The name of the property that was set.</param>
		public static void EnlistPropertyChanged<TTarget>(this ITransactionRecruiter recruiter, TTarget target, string propertyName) where TTarget : Element
		{
			// The old and new values are the fixed placeholder 1 and the setter does nothing, so
			// undo and redo change no state. The item only reports the property change for target.
			recruiter.EnlistPropertyItem(target, propertyName, 1, 1, (v, r) => { }, TransactionHints.None);
		}
	}
}

using System.ComponentModel.Composition;
using Foundation;
using NationalInstruments.Composition;

namespace NationalInstruments.SourceModel
{
	/// <summary>
	/// The default no-op Transaction Logging MEF component.
	/// </summary>
	[Preserve(AllMembers = true)]
	[Export(typeof(TransactionLogger))]
	public class DefaultTransactionLogger : TransactionLogger
	{
		/// <summary>Gets a value indicating whether transaction logging is enabled</summary>
		/// <value>Always false.</value>
		public override bool IsEnabled
		{
			// Returning false tells callers that this exported default records nothing; the
			// virtual hooks stay empty no-ops.
			get { return false; }
		}
	}
}

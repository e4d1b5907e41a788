using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Linking;

namespace NationalInstruments.SourceModel
{
	/// <summary>
	/// Holds the owner and the active transaction together; both stay null until set.
	/// </summary>
	internal class ActiveInteractiveTransaction
	{
		public ActiveInteractiveTransaction() { }
		
		public IInteractiveTransactionOwner Owner { get; set; }
		
		public Restricted.SourceModel.ActiveTransaction Transaction { get; set; }

		/// <summary>The interactive transaction this one is nested in, open again once this one ends.</summary>
		public ActiveInteractiveTransaction Outer { get; set; }
	}
}

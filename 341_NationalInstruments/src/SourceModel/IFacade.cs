using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
	/// <summary>
	/// This facade interface contains concepts that are specific to envoy processes.
	/// </summary>
	[StableApi]
	public interface IFacade : ISystemFacade, IPropertyValueSetter, ICatalogItemInstantiator, IAddStuffToMergeScripts
	{
		/// <summary>
		/// Gets the transaction manager for this system.
		/// </summary>
		ITransactionManager TransactionManager { get; }
		
		/// <summary>
		/// Gets the transaction recruiter for this system.
		/// </summary>
		ITransactionRecruiter TransactionRecruiter { get; }
	}
}

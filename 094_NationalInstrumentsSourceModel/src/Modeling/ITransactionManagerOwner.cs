namespace NationalInstruments.SourceModel.Modeling
{
	/// <summary>
	/// Denotes that the class is an owner of a ITransactionManager
	/// </summary>
	public interface ITransactionManagerOwner
	{
		/// <summary>
		/// The ITransactionManager
		/// </summary>
		ITransactionManager TransactionManager { get; }
	}
}

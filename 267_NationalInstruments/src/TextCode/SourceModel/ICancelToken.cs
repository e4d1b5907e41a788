namespace NationalInstruments.TextCode.SourceModel
{
	/// <summary>
	/// Token used to cancel a find or replace operation.
	/// </summary>
	internal interface ICancelToken
	{
		/// <summary>
		/// Cancels the operation.
		/// </summary>
		void Cancel();

		/// <summary>
		/// Gets whether the operation has been cancelled.
		/// </summary>
		bool IsCanceled { get; }
	}
}

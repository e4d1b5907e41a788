namespace NationalInstruments.SourceModel.SilverlightSupport
{
	/// <summary>
	/// Describes an object that can be sealed or frozen.
	/// </summary>
	public interface IFreezable
	{
		/// <summary>
		/// Gets a value indicating whether the object is sealed.
		/// </summary>
		bool IsSealed { get; }

		/// <summary>
		/// Gets a value indicating whether the object is frozen.
		/// </summary>
		bool IsFrozen { get; }
	}
}

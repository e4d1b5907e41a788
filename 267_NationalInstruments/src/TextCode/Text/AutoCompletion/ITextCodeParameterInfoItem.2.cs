namespace NationalInstruments.TextCode.Text.AutoCompletion
{
	/// <summary>
	/// Interface of a parameter info item
	/// </summary>
	public interface ITextCodeParameterInfoItem
	{
		/// <summary>
		/// Gets a string containing the the inputs   
		/// such as : 
		///		(int numBirds, string chirp, double duration, int numChirpsTemp)  
		/// and a return value
		/// such as:
		///         AddBird(int numBirds, string chirp, double duration, int numChirpsTemp)
		/// </summary>
		string Description { get; }
		
		/// <summary>
		/// Gets a value indicating whether the item is currently highlighted
		/// </summary>
		bool Selected { get; }
	}
}

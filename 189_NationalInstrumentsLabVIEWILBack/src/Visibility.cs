namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model
	{
	/// <summary>
	/// Visibility enum
	/// </summary>
	public enum Visibility
		{
		/// <summary>
		/// Public
		/// </summary>
		Public,
		/// <summary>
		/// Private
		/// </summary>
		Private,
		}
	}

namespace NationalInstruments.Config.Constants
{
	/// <summary>
	/// Specifies whether configuration is accessed locally only or also remotely.
	/// </summary>
	public enum ConfigAccess : uint
	{
		/// <summary>
		/// Zero keeps access local only, which is also the default value of this type.
		/// </summary>
		LocalOnly = 0,
		LocalAndRemote = 1,
	}
}

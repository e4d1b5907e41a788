namespace NationalInstruments.Restricted.UserAccount
{
	/// <summary>
	/// Category of credentials for providing write access.
	/// </summary>
	public enum CredentialCategory
	{
		/// <summary>
		/// Credential that provides write access to all trusted users.
		/// </summary>
		Public,
		/// <summary>
		/// Credential that provides write access to only the contained type or by another that is declared friend.
		/// </summary>
		Private,
	}
}

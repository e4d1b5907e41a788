namespace NationalInstruments.SystemManagement
{
	/// <summary>
	/// Identifies a remote system by a persistent system ID that uniquely identifies the remote system on the local computer.
	/// Identifiers of this type should be used in any context where a persistent identifier for a remote system is needed.
	/// The persistent system ID is guaranteed not to change its value when the remote system is restarted or disconnected.
	/// To acquire an instance of a RegisteredSystemAccessIdentifier to identify a specific remote system with a persistent identifier, use the
	/// RemoteSystemService class to resolve an identifier of the RemoteSystemAccessIdentifier type.
	/// </summary>
	public sealed class RegisteredSystemAccessIdentifier : RemoteSystemAccessIdentifier
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="RegisteredSystemAccessIdentifier"/> class with the specified persistent system ID.
		/// </summary>
		/// <param name="persistentSystemId">The persistent system ID which identifies this remote system.</param>
		public RegisteredSystemAccessIdentifier(string persistentSystemId)
		{
			// Not validated; a null ID makes GetHashCode throw.
			PersistentSystemId = persistentSystemId;
		}

		/// <summary>
		/// Gets a value that represents the unique persistent system ID for the remote system.
		/// Persistent system IDs remain stable across restarts, and can be safely stored for later use in resolving the current network address and credentials of the remote system.
		/// </summary>
		/// <value>
		/// The persistent system ID.
		/// </value>
		public string PersistentSystemId { get; }

		/// <summary>
		/// Compares this instance of RegisteredSystemAccessIdentifier to another RemoteSystemAccessIdentifier, to determine whether they identify the same system.
		/// </summary>
		/// <param name="other">The other RemoteSystemAccessIdentifier to compare this instance with.</param>
		/// <returns>True if the identifers identify the same system, otherwise false.</returns>
		public override bool Equals(RemoteSystemAccessIdentifier other)
		{
			var registeredIdentifier = other as RegisteredSystemAccessIdentifier;
			// Identifiers of any other subtype are never equal, even if they would name the same
			// system; IDs compare by ordinal string equality.
			return registeredIdentifier != null && registeredIdentifier.PersistentSystemId == PersistentSystemId;
		}

		/// <summary>
		/// Serves as a hash function for the <see cref="RegisteredSystemAccessIdentifier"/> type.
		/// </summary>
		/// <returns>A hash code for the current <see cref="RegisteredSystemAccessIdentifier"/>.</returns>
		public override int GetHashCode()
		{
			// Consistent with Equals because both use only the persistent ID.
			return PersistentSystemId.GetHashCode();
		}
	}
}

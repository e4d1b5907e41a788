namespace NationalInstruments.Core
{
	/// <summary>
	/// Specifies the relationship between a window and the window to retrieve.
	/// </summary>
	public enum GetWindowType : uint
	{
		/// <summary>
		/// The window of the same type that is highest in the Z order.
		/// </summary>
		FirstInZOrder = 0u,

		/// <summary>
		/// The window of the same type that is lowest in the Z order.
		/// </summary>
		LastInZOrder = 1u,

		/// <summary>
		/// The window below the specified window in the Z order.
		/// </summary>
		NextInZOrder = 2u,

		/// <summary>
		/// The window above the specified window in the Z order.
		/// </summary>
		PreviousInZOrder = 3u,

		/// <summary>
		/// The owner window of the specified window.
		/// </summary>
		Owner = 4u,

		/// <summary>
		/// The child window at the top of the Z order.
		/// </summary>
		FirstChild = 5u,

		/// <summary>
		/// The enabled popup window owned by the specified window.
		/// </summary>
		EnabledPopup = 6u,
	}
}

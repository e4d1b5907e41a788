namespace NationalInstruments.SystemApi {
	using System;

	/// <summary>
	/// The set of create-new modes the native import reports as possible for an item; its values
	/// come from the native library as a bit set and no caller names one.
	/// </summary>
	[Flags]
	public enum CreateNewItemModes {
	}
}

namespace NationalInstruments.SystemApi {
	using System;

	/// <summary>
	/// How far a delete reaches beyond the item itself; passed to the native library as an int.
	/// DeleteDependenciesAndDependents is both of the other flags.
	/// </summary>
	[Flags]
	public enum DeleteMode {

    DeleteDependencies = 0x01,

    DeleteDependents = 0x02,

    DeleteDependenciesAndDependents = DeleteDependencies | DeleteDependents,
	}
}

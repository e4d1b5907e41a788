using System;

namespace System.Reflection
{
  /// <summary>
	/// A flags-type enumeration with values of Instance and Static. This enumeration indicates
	/// the scope of methods or fields in a class or type.
	/// </summary>
	[Flags]
	enum Scope
	{
		/// <summary>
		/// Values equal BindingFlags.Static and BindingFlags.Instance, so they cast across
		/// directly.
		/// </summary>
		Static = 0x0008,
		Instance = 0x0004
	} // Scope
}

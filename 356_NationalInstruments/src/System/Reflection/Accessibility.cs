using System;

namespace System.Reflection
{
  /// <summary>
	/// A flags-types enumeration that allows you to specify the accessibility level of
	/// a method or field in a class or type. Can be combined with Scope to locate
	/// methods or fields in an Assembly or type.
	/// </summary>
	[Flags]
	enum Accessibility
	{
		/// <summary>
		/// Values equal BindingFlags.Public and NonPublic, so they combine with Scope.
		/// </summary>
		Public = 0x0010,
		NonPublic = 0x0020
	}
}

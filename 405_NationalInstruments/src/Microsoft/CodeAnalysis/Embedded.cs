using System;

namespace Microsoft.CodeAnalysis
{
	/// <summary>
	/// Specifies that the attributed type is embedded into the compilation.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Method | AttributeTargets.Interface | AttributeTargets.Delegate,
		Inherited = false)]
	internal sealed class EmbeddedAttribute : Attribute
	{
		/// <summary>
		/// Constructs the EmbeddedAttribute.
		/// </summary>
		public EmbeddedAttribute()
		{
		}
	}
}

namespace System.Runtime.CompilerServices
{
	#pragma warning disable IDE1006 // Naming Styles -- these must match the C# 7.2 names/namespace
	/// <summary>
	/// Specifies a method that should not change any observable state.
	/// </summary>
	[AttributeUsage(AttributeTargets.Struct | AttributeTargets.Parameter, Inherited = false)]
	internal sealed class IsReadOnlyAttribute : Attribute
	{
		/// <summary>
		/// Constructs the IsReadOnlyAttribute.
		/// </summary>
		public IsReadOnlyAttribute()
		{
		}
	}

	/// <summary>
	/// Specifies that a type cannot escape the current execution context into heap.
	/// </summary>
	[AttributeUsage(AttributeTargets.Struct, Inherited = false)]
	internal sealed class IsByRefLikeAttribute : Attribute
	{
		/// <summary>
		/// Constructs the IsByRefLikeAttribute.
		/// </summary>
		public IsByRefLikeAttribute()
		{
		}
	}
	#pragma warning restore IDE1006 // Naming Styles
}

using System;

namespace NationalInstruments
{
	/// <summary>
	/// An attribute notating a method that can be accessed after the containing class has been disposed.
	/// </summary>
	[Serializable]
	[AttributeUsage(AttributeTargets.Method, Inherited = true, AllowMultiple = false)]
	public sealed class AccessibleAfterDisposeAttribute : Attribute
	{
		/// <summary>
		/// Public constructor for AccessibleAfterDisposeAttribute class instance
		/// </summary>
		public AccessibleAfterDisposeAttribute() : base()
		{
		}
	}
}

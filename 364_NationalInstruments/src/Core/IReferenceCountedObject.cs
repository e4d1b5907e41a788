using System;

namespace NationalInstruments.Core
{
	/// <summary>
	/// A reference to a reference counted instance.
	/// </summary>
	/// <typeparam name="T">The type of the instance.</typeparam>
	public interface IReferenceCountedObject<T> : IDisposable
	{
		/// <summary>
		/// Gets the instance.
		/// </summary>
		T Instance { get; }
	}
}

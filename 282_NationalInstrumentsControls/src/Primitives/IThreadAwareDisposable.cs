using System;

namespace NationalInstruments.Controls.Primitives
{
	/// <summary>
	/// An interface that allows a disposable object to provide a means of disposing
	/// the object's resources on the same thread that created it.
	/// </summary>
	public interface IThreadAwareDisposable : IDisposable
	{
		/// <summary>
		/// Disposes the object's resources on the same thread that created it,
		/// if such a thread was created by a call to <see cref="IDisposable.Dispose"/>.
		/// </summary>
		void DisposeOnCurrentThread();
	}
}

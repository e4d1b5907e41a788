using System;

namespace NationalInstruments.ExecutionFramework
{
	/// <summary>
	/// A runtime execution target that finds the folder of a built component from the component's name.
	/// </summary>
	public interface IComponentPathResolver
	{
		/// <summary>Gets the folder of the named component, or null or empty when the name resolves to none.</summary>
		string GetComponentPathFromName(string name);
	}

	/// <summary>
	/// Lets the native data of a dataspace be read without taking its wrapper's lock, for as long as a scope is open
	/// on the current thread (the reader then copies the data on write).
	/// </summary>
	public static class NativeDataWrapperHelper
	{
		[ThreadStatic]
		private static int _copyOnWriteScopes;

		/// <summary>Opens a copy-on-write scope on the current thread; disposing it closes the scope.</summary>
		public static IDisposable AllowCopyOnWrite()
		{
			_copyOnWriteScopes++;
			return new CopyOnWriteScope();
		}

		/// <summary>Whether a copy-on-write scope is open on the current thread.</summary>
		public static bool IsCopyOnWriteActive()
		{
			return _copyOnWriteScopes > 0;
		}

		private sealed class CopyOnWriteScope : IDisposable
		{
			private bool _disposed;

			public void Dispose()
			{
				if (!_disposed)
				{
					_disposed = true;
					_copyOnWriteScopes--;
				}
			}
		}
	}
}

/*
 * Disposing undoes one BeginIgnoreInvalidateRequery by decrementing the shared count.
 */
using System;

namespace System.Windows
{
	internal class IgnoreRequeryLock : IDisposable
	{
		public void Dispose()
		{
			--CommandManager.IgnoreInvalidateRequeryCount;
		}
	}
}

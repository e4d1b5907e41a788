/*
 * Checks the Disposable base class through a subclass that counts its cleanups and can be made to
 * throw. After a successful Dispose, cleanup has run exactly once and later use throws
 * ObjectDisposedException naming the subclass.
 */
using System;
using NationalInstruments.Restricted.SystemApi.Hardware;
using Xunit;

namespace NationalInstruments.SystemApi.Tests
{
	public class DisposableTests
	{
		sealed class Resource : Disposable
		{
			public int Cleanups;
			public bool Fail;

			protected override void DisposeManagedResources()
			{
				Cleanups++;
				if (Fail)
					throw new InvalidOperationException();
			}

			public void Use() => ThrowIfDisposed();
		}

		[Fact]
		public void CleanupRunsOnceAndLaterUseThrows()
		{
			var resource = new Resource();
			resource.Use();
			resource.Dispose();
			resource.Dispose();

			Assert.Equal(1, resource.Cleanups);
			Assert.True(resource.IsDisposed);
			var e = Assert.Throws<ObjectDisposedException>(() => resource.Use());
			Assert.Equal(typeof(Resource).FullName, e.ObjectName);
		}

		[Fact]
		public void AFailedCleanupIsNotRetriedAndDoesNotCountAsDisposed()
		{
			// A cleanup that throws still counts once and is not run again by the second Dispose.
			// It leaves IsDisposed false, so the object stays usable.
			var resource = new Resource { Fail = true };
			Assert.Throws<InvalidOperationException>(() => resource.Dispose());
			resource.Dispose();

			Assert.Equal(1, resource.Cleanups);
			Assert.False(resource.IsDisposed);
			resource.Use();
		}
	}
}

using System;
using System.Windows;
using System.Windows.Interop;
using System.Threading;
using System.IO;
using System.Net;

using ni.auth.client;

namespace NationalInstruments.SystemApi
{
	/// <summary>
	/// Every public member checks _canReferenceAuthenticator before touching NIAuthenticator, so a
	/// missing ni.auth.client assembly degrades to the default behaviour instead of failing on
	/// load.
	/// </summary>
	internal class DefaultAuthenticator : IAuthenticator2
	{
		private bool _canReferenceAuthenticator;
		private Uri _cachedDocumentUri;

		public DefaultAuthenticator()
		{
			// For systems with an npm implementation but no ni.auth implementation, we reference an ni.auth
			// assembly that does not exist on the target.  This neatly circumvents that by using an instance
			// of the npm NIAuthenticator only when it can reference one and we know it is safe.  
			//
			// CAUTION -- DO NOT GET INTO THE HABIT OF THIS; INSTEAD, MAKE PROPER USE OF THE IAuthenticator INTERFACE.
			try
			{
				// The type reference sits in its own method so that any assembly load failure is
				// raised here, inside the try, rather than when the constructor itself is
				// compiled.
				TestNiAuthDependency();
			}
			// File*LoadException is thrown when the argument is found but the file is bad, and FileNotFoundException is thrown
			// when, well, the assembly isn't there.
			catch (FileLoadException) { _canReferenceAuthenticator = false; }
			catch (FileNotFoundException) { _canReferenceAuthenticator = false; }
		}

		private void TestNiAuthDependency()
		{
			// ni.auth.client is a dependent assembly that may not be present when this assembly is loaded.
			// Don't verify this type as a class, or JIT+init it in the constructor, just get it.
			// This function can throw FileLoadException when ni.auth.client is present but SysApiFramework.dll is
			// the wrong version, and FileNotFoundException when ni.auth.client is absent.
			Type niAuthType = typeof(NIAuthenticator);

			// This is a paranoia check that may or may not be necessary.
			_canReferenceAuthenticator = niAuthType.IsClass;
		}

		private void VerifyCanUse()
		{
			if (IsReadyForUse == false)
			{
				throw new NotSupportedException();
			}
		}

		#region IAuthenticator
		public bool IsReadyForUse
		{
			// The flag is checked first so that NIAuthenticator.Instance is only evaluated when
			// the assembly is known to load.
			get { return _canReferenceAuthenticator && AuthIsReadyForUse; }
		}

		private bool AuthIsReadyForUse
		{
			// npm.exe might not be the supervisor application, so here we just tap into the npm system to
			// resolve an NIAuthenticator if there is one.
			get { return NIAuthenticator.Instance != null; }
		}

		public String Username
		{
			get
			{
				// Username returns null when the assembly is absent or when it loads but no
				// instance exists.
				if (!IsReadyForUse) { return null; }
				return AuthUsername;
			}
		}

		private String AuthUsername
		{
			get { return NIAuthenticator.Instance.Username; }
		}

		public String Password 
		{
			get
			{
				if (!IsReadyForUse) { return null; }
				return AuthPassword;
			}
		}

		private String AuthPassword
		{
			get { return NIAuthenticator.Instance.Password; }
		}

		public bool HasPermission(string permissionString)
		{
			// Short-circuit order matters: LookupPermission reads NIAuthenticator.Instance and
			// must not run unless both the assembly and an instance are available.
			return IsReadyForUse && LookupPermission(permissionString);
		}

		private bool LookupPermission(string permissionString)
		{
			foreach (Permission perm in NIAuthenticator.Instance.Permissions)
			{
				// Permission names match without regard to case, so "Admin" and "admin" are the
				// same permission.
				if (permissionString.Equals(perm.Name, StringComparison.InvariantCultureIgnoreCase))
				{
					return true;
				}
			}

			return false;
		}

		public bool PermissionsAreKnown
		{
			get { return true; }
		}

		/// <summary>
		/// Without a usable authenticator the base URI falls back to the hosting page's address,
		/// which may be null outside a browser.
		/// </summary>
		public Uri RequiredBaseUri
		{
			get
			{
				if (!IsReadyForUse)
				{
					return DefaultRequiredBaseUri;
				}

				return AuthRequiredBaseUri;
			}
		}

		private Uri AuthRequiredBaseUri
		{
			get { return NIAuthenticator.Instance.Host; }
		}

		private Uri DefaultRequiredBaseUri
		{
			get
			{
				// The document URI is read at most once and cached; if the application is not browser-hosted
				// the result stays null and the check is repeated on every call.
				if ( (_cachedDocumentUri == null) && BrowserInteropHelper.IsBrowserHosted )
				{
					// BrowserInteropHelper must only be accessed on the UI thread
					if (Application.Current.Dispatcher.CheckAccess())
					{
						_cachedDocumentUri = BrowserInteropHelper.Source;
					}
					else
					{
						// Off the UI thread the read is marshalled to the dispatcher and this
						// thread blocks until it is done; calling this while the UI thread waits
						// on the caller would deadlock.
						AutoResetEvent evt = new AutoResetEvent(false);
						Application.Current.Dispatcher.InvokeAsync(() =>
						{
							_cachedDocumentUri = BrowserInteropHelper.Source;
							evt.Set();
						});
						evt.WaitOne();
					}
				}

				return _cachedDocumentUri;
			}
		}

		public WebRequest CreateWebRequest(Uri uri)
		{
			if (!IsReadyForUse)
			{
				// Without an authenticator, requests go through the client HTTP stack with no
				// credentials attached.
				return WebRequest.Create(uri);
			}

			return AuthCreateWebRequest(uri);
		}

		private WebRequest AuthCreateWebRequest(Uri uri)
		{
			return NIAuthenticator.Instance.CreateWebRequest(uri);
		}

		#endregion	// IAuthenticator

		#region IAuthenticator2

		/// <summary>
		/// Every encryption member throws, so callers needing encryption must check the
		/// authenticator type first.
		/// </summary>
		public byte[] EncryptKey
		{
			get { throw new EncryptionNotSupportedException(); }
		}

		class EncryptionNotSupportedException
			: NotSupportedException
		{
			public EncryptionNotSupportedException()
				: base("The IAuthenticator used by this SysFramework instance does not support encryption. " +
					"Use NationalInstruments.Config.MAX.ExternalHostApp.Current.SysApiFramework to make encrypted requests.")
			{ }
		}

		public byte[] Decrypt(byte[] key, byte[] cipherText)
		{
			// DefaultAuthenticator is a stand-in for a SysFramework that does not have ni.auth on the supervisor host.
			// As such, it cannot do encryption.
			throw new EncryptionNotSupportedException();
		}

		public byte[] Encrypt(byte[] key, byte[] data)
		{
			// See above.
			throw new EncryptionNotSupportedException();
		}

		public void BeginOpenEncryptKey(AsyncCallback callback, object state)
		{
			// See above.
			throw new EncryptionNotSupportedException();
		}

		public byte[] EndOpenEncryptKey(IAsyncResult result)
		{
			// See above.
			throw new EncryptionNotSupportedException();
		}

		public void BeginCloseEncryptKey(AsyncCallback callback, object state)
		{
			// See above.
			throw new EncryptionNotSupportedException();
		}

		public void EndCloseEncryptKey(IAsyncResult result)
		{
			// See above.
			throw new EncryptionNotSupportedException();
		}
		#endregion	// IAuthenticator2
	}
}

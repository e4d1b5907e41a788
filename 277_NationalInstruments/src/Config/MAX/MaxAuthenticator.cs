using System;
using System.Net;
using NationalInstruments.SystemApi;

namespace NationalInstruments.Config.MAX
{
    /// <summary>
    /// Raised when the permissions of the current user on the target may have changed; listeners read them again
    /// from the System API framework.
    /// </summary>
    public class MaxPermissionsChangedEventArgs : EventArgs
    {
    }

    /// <summary>
    /// The authenticator of the pages' requests to the target: the System API framework's own authenticator, with
    /// requests to the target's web services by path and a notice when the permissions are read again.
    /// </summary>
    public class MaxAuthenticator : IAuthenticator2
    {
        private readonly ExternalHostApp _host;
        private readonly IAuthenticator _inner;

        public MaxAuthenticator(ExternalHostApp host, IAuthenticator inner)
        {
            _host = host;
            _inner = inner;
        }

        public event EventHandler<MaxPermissionsChangedEventArgs> PermissionsChanged;

        private bool _permissionsReported;
        private bool? _reportedRead;
        private bool _reportedWrite;

        /// <summary>
        /// Reads the permissions again. They are looked up when asked for, so this tells the listeners to ask: the
        /// first time, and then only when they differ from those last reported (a listener that reverts its page
        /// calls this again).
        /// </summary>
        public void BeginUpdatePermissions()
        {
            bool? read = _host.SysApiFramework.HasReadPermissions;
            bool write = _host.SysApiFramework.HasWritePermissions;
            if (_permissionsReported && read == _reportedRead && write == _reportedWrite)
            {
                return;
            }
            _permissionsReported = true;
            _reportedRead = read;
            _reportedWrite = write;
            var handler = PermissionsChanged;
            if (handler != null)
            {
                handler(this, new MaxPermissionsChangedEventArgs());
            }
        }

        /// <summary>
        /// Creates a request to a web service of the target, given by its path from the server's root
        /// (e.g. "certmgt/info").
        /// </summary>
        public WebRequest CreateWebRequest(string relativePath)
        {
            Uri baseUri = RequiredBaseUri ?? new Uri(_host.TargetHostUri.GetLeftPart(UriPartial.Authority) + "/");
            return CreateWebRequest(new Uri(baseUri, relativePath));
        }

        public bool IsReadyForUse
        {
            get { return _inner.IsReadyForUse; }
        }

        public string Username
        {
            get { return _inner.Username; }
        }

        public string Password
        {
            get { return _inner.Password; }
        }

        public bool HasPermission(string permissionString)
        {
            return _inner.HasPermission(permissionString);
        }

        public WebRequest CreateWebRequest(Uri uri)
        {
            return _inner.CreateWebRequest(uri);
        }

        public byte[] EncryptKey
        {
            get { return _inner.EncryptKey; }
        }

        public void BeginOpenEncryptKey(AsyncCallback callback, object state)
        {
            _inner.BeginOpenEncryptKey(callback, state);
        }

        public byte[] EndOpenEncryptKey(IAsyncResult result)
        {
            return _inner.EndOpenEncryptKey(result);
        }

        public void BeginCloseEncryptKey(AsyncCallback callback, object state)
        {
            _inner.BeginCloseEncryptKey(callback, state);
        }

        public void EndCloseEncryptKey(IAsyncResult result)
        {
            _inner.EndCloseEncryptKey(result);
        }

        public byte[] Encrypt(byte[] key, byte[] data)
        {
            return _inner.Encrypt(key, data);
        }

        public byte[] Decrypt(byte[] key, byte[] cipherText)
        {
            return _inner.Decrypt(key, cipherText);
        }

        public Uri RequiredBaseUri
        {
            get
            {
                var inner2 = _inner as IAuthenticator2;
                return inner2 != null ? inner2.RequiredBaseUri : null;
            }
        }

        public bool PermissionsAreKnown
        {
            get
            {
                var inner2 = _inner as IAuthenticator2;
                return inner2 == null || inner2.PermissionsAreKnown;
            }
        }
    }
}

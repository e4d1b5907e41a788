using System;
using System.Text;
using NationalInstruments.VisaNS.Internal;

namespace NationalInstruments.VisaNS
{
    /// <summary>
    /// A session to a VISA resource: opens the resource through its own default resource manager, reads
    /// and writes its attributes, and closes both on <see cref="Dispose"/>.
    /// </summary>
    public class Session : MarshalByRefObject, IDisposable
    {
        internal const AccessModes DefaultAccessMode = AccessModes.NoLock;
        internal const int DefaultOpenTimeout = 1000;

        /// <summary>
        /// VISA attribute strings hold at most 256 characters.
        /// </summary>
        private const int MaxAttributeStringLength = 256;

        /// <summary>
        /// Kept open as long as the session: closing a resource manager closes every session opened
        /// through it.
        /// </summary>
        private VisaHandle _resourceManagerHandle;
        private VisaHandle _visaHandle;
        private CommonImpl _common;
        private bool _disposed;

        /// <summary>
        /// Opens a session of any resource type; ResourceManager.Open creates sessions through this
        /// argument list.
        /// </summary>
        /// <param name="resourceName">The name of the VISA resource to which the session will communicate.</param>
        /// <param name="accessMode">The access mode to open the resource with.</param>
        /// <param name="openTimeout">The maximum time, in milliseconds, to wait for a resource to open.</param>
        /// <param name="checkResourceType">Unused: every resource is a session.</param>
        public Session(string resourceName, AccessModes accessMode, int openTimeout, bool checkResourceType)
            : this(resourceName, accessMode, openTimeout, (string)null)
        {
        }

        /// <summary>
        /// Opens the session. With an expected resource name, the resource must be one that
        /// ResourceManager maps to this session's type; else the open fails before VISA opens anything.
        /// </summary>
        internal Session(string resourceName, AccessModes accessMode, int openTimeout, string expectedResourceName)
        {
            if (expectedResourceName != null)
            {
                ResourceIdentifier identifier = ResourceManager.GetResourceIdentifier(resourceName);
                if (identifier == null || !identifier.ResourceType.IsInstanceOfType(this))
                    throw ExceptionBuilder.ResourceTypeMismatch(resourceName, expectedResourceName);
            }

            ErrorChecker.CheckStatusAndThrow(VisaDll.viOpenDefaultRM(out _resourceManagerHandle), _resourceManagerHandle);
            try
            {
                ErrorChecker.CheckStatusAndThrow(VisaDll.viOpen(_resourceManagerHandle, resourceName, accessMode, openTimeout, out _visaHandle),
                    _resourceManagerHandle);
            }
            catch
            {
                _resourceManagerHandle.Dispose();
                throw;
            }
            _common = new CommonImpl(this);
        }

        /// <summary>
        /// Closes the session and its resource manager.
        /// </summary>
        public void Dispose()
        {
            if (_disposed)
                return;
            _disposed = true;
            _visaHandle.Dispose();
            _resourceManagerHandle.Dispose();
        }

        internal IntPtr Handle
        {
            get { return _visaHandle.ToHandle(); }
        }

        internal CommonImpl Common
        {
            get { return _common; }
        }

        internal void CheckDisposedAndThrow()
        {
            if (_disposed)
                throw ExceptionBuilder.ObjectDisposed(this);
        }

        internal void CheckStatusAndThrow(int status)
        {
            ErrorChecker.CheckStatusAndThrow(status, _visaHandle);
        }

        #region Attributes

        /// <summary>
        /// An attribute of up to 64 bits; a narrower one fills the low bytes.
        /// </summary>
        private ulong GetAttributeUInt64(AttributeType attribute)
        {
            CheckDisposedAndThrow();
            ulong value = 0;
            CheckStatusAndThrow(VisaDll.GetAttributeUInt64(Handle, attribute, out value));
            return value;
        }

        private void SetAttributeUInt64(AttributeType attribute, ulong value)
        {
            CheckDisposedAndThrow();
            CheckStatusAndThrow(VisaDll.SetAttributeUInt64(Handle, attribute, value));
        }

        internal bool GetAttributeBoolean(AttributeType attribute)
        {
            return (ushort)GetAttributeUInt64(attribute) != 0;
        }

        internal void SetAttributeBoolean(AttributeType attribute, bool value)
        {
            SetAttributeUInt64(attribute, value ? 1UL : 0UL);
        }

        internal byte GetAttributeByte(AttributeType attribute)
        {
            return (byte)GetAttributeUInt64(attribute);
        }

        internal void SetAttributeByte(AttributeType attribute, byte value)
        {
            SetAttributeUInt64(attribute, value);
        }

        internal short GetAttributeInt16(AttributeType attribute)
        {
            return (short)GetAttributeUInt64(attribute);
        }

        internal void SetAttributeInt16(AttributeType attribute, short value)
        {
            SetAttributeUInt64(attribute, (ushort)value);
        }

        internal int GetAttributeInt32(AttributeType attribute)
        {
            return (int)GetAttributeUInt64(attribute);
        }

        internal void SetAttributeInt32(AttributeType attribute, int value)
        {
            SetAttributeUInt64(attribute, (uint)value);
        }

        internal string GetAttributeString(AttributeType attribute)
        {
            CheckDisposedAndThrow();
            StringBuilder value = new StringBuilder(MaxAttributeStringLength);
            CheckStatusAndThrow(VisaDll.GetAttributeString(Handle, attribute, value));
            return value.ToString();
        }
        #endregion

        #region Events

        internal void EnableEvent(EventType eventType, EventMechanism mechanism)
        {
            CheckDisposedAndThrow();
            CheckStatusAndThrow(VisaDll.viEnableEvent(Handle, eventType, (short)mechanism));
        }

        internal void DisableEvent(EventType eventType, EventMechanism mechanism)
        {
            CheckDisposedAndThrow();
            CheckStatusAndThrow(VisaDll.viDisableEvent(Handle, eventType, (short)mechanism));
        }

        /// <summary>
        /// Discards the queued events and pending handler calls of the type (VI_ALL_MECH).
        /// </summary>
        internal void DiscardEvents(EventType eventType)
        {
            CheckDisposedAndThrow();
            CheckStatusAndThrow(VisaDll.viDiscardEvents(Handle, (int)eventType, unchecked((short)0xFFFF)));
        }

        /// <summary>
        /// Waits for a queued event; returns its context (the caller closes it) and its actual type,
        /// which differs from the one asked for when that is AllEnabledEvents.
        /// </summary>
        internal VisaHandle WaitOnEvent(EventType eventType, int timeout, out EventType receivedEventType)
        {
            CheckDisposedAndThrow();
            VisaHandle context;
            CheckStatusAndThrow(VisaDll.viWaitOnEvent(Handle, eventType, timeout, out context));
            ulong value = 0;
            VisaDll.GetAttributeUInt64(context.ToHandle(), AttributeType.EventType, out value);
            receivedEventType = (EventType)(int)value;
            return context;
        }

        /// <summary>
        /// The caller keeps the handler referenced as long as it is installed.
        /// </summary>
        internal void InstallHandler(EventType eventType, VisaDllEventHandler handler)
        {
            CheckDisposedAndThrow();
            CheckStatusAndThrow(VisaDll.viInstallHandler(Handle, eventType, handler));
        }

        internal void UninstallHandler(EventType eventType, VisaDllEventHandler handler)
        {
            CheckDisposedAndThrow();
            CheckStatusAndThrow(VisaDll.viUninstallHandler(Handle, eventType, handler));
        }
        #endregion
    }
}

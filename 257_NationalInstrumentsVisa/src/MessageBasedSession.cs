/*
 * After the base constructor runs, a MessageBasedSessionImpl is built for this session, and every
 * I/O property and operation is forwarded to it. Service requests go through the base event
 * machinery instead. Adding or removing a handler enables or disables the event under one shared
 * key. GetEventArgs tags each incoming service-request event with that same key so that it reaches
 * those handlers.
 */
using System;
using Ivi.Visa;
using NationalInstruments.Visa.Internal;

namespace NationalInstruments.Visa
{
    /// <summary>Base of the sessions to message-based resources: raw and formatted I/O, triggers, clears, status bytes and service requests.</summary>
    public abstract class MessageBasedSession : Session, IMessageBasedSession
    {
        /// <summary>
        /// Static and created once, so every session uses the same key object for enabling,
        /// disabling and tagging service requests.
        /// </summary>
        private static readonly VisaEventKey ServiceRequestKey = new VisaEventKey(EventType.ServiceRequest);

        private MessageBasedSessionImpl _mbsImpl;

        internal MessageBasedSession(string resourceName, AccessModes accessModes, int openTimeout, bool checkResourceType)
            : base(resourceName, accessModes, openTimeout, checkResourceType)
        {
            // _mbsImpl is still null while the base constructor runs, so nothing reached from it
            // may use the forwarding members.
            _mbsImpl = new MessageBasedSessionImpl(this);
        }

        public IMessageBasedFormattedIO FormattedIO
        {
            get { return _mbsImpl.FormattedIO; }
        }

        public IOProtocol IOProtocol
        {
            get { return _mbsImpl.IOProtocol; }
            set { _mbsImpl.IOProtocol = value; }
        }

        public IMessageBasedRawIO RawIO
        {
            get { return _mbsImpl.RawIO; }
        }

        public bool SendEndEnabled
        {
            get { return _mbsImpl.SendEndEnabled; }
            set { _mbsImpl.SendEndEnabled = value; }
        }

        public byte TerminationCharacter
        {
            get { return _mbsImpl.TerminationCharacter; }
            set { _mbsImpl.TerminationCharacter = value; }
        }

        public bool TerminationCharacterEnabled
        {
            get { return _mbsImpl.TerminationCharacterEnabled; }
            set { _mbsImpl.TerminationCharacterEnabled = value; }
        }

        public void AssertTrigger()
        {
            _mbsImpl.AssertTrigger();
        }

        public void Clear()
        {
            _mbsImpl.Clear();
        }

        public StatusByteFlags ReadStatusByte()
        {
            return _mbsImpl.ReadStatusByte();
        }

        public event EventHandler<VisaEventArgs> ServiceRequest
        {
            // Every add and remove goes to the base class with the same key, and a null handler is
            // passed on unchanged.
            add { EnableEvent(ServiceRequestKey, value); }
            remove { DisableEvent(ServiceRequestKey, value); }
        }

        internal override NativeVisaEventArgs GetEventArgs(EventType eventType, SafeVisaHandle eventContext)
        {
            if (eventType == EventType.ServiceRequest)
            {
                // The event context goes into the returned args, whose Dispose closes it.
                return new NativeVisaEventArgs(new VisaEventArgs(eventType), eventContext, ServiceRequestKey);
            }
            return base.GetEventArgs(eventType, eventContext);
        }
    }
}

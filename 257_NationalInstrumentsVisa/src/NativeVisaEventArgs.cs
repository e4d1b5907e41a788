using Ivi.Visa;
using NationalInstruments.Visa.Internal;

namespace NationalInstruments.Visa
{
    /// <summary>
    /// The managed arguments of one native event, the event context they were read from, and the key
    /// of the handlers that receive them (null when no handler list is kept for the event type).
    /// Disposing closes the event context.
    /// </summary>
    internal sealed class NativeVisaEventArgs : INativeVisaEventArgs
    {
        private readonly VisaEventArgs _eventArgs;
        private readonly SafeVisaHandle _eventContext;
        private readonly VisaEventKey _eventKey;

        internal NativeVisaEventArgs(VisaEventArgs eventArgs, SafeVisaHandle eventContext, VisaEventKey eventKey)
        {
            _eventArgs = eventArgs;
            _eventContext = eventContext;
            _eventKey = eventKey;
        }

        public VisaEventArgs EventArgs
        {
            get { return _eventArgs; }
        }

        internal VisaEventKey EventKey
        {
            get { return _eventKey; }
        }

        public void Dispose()
        {
            DisposableHelpers.DisposeIfNotNull(_eventContext);
        }
    }
}

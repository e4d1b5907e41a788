using NationalInstruments.ModularInstruments.TelveRex.Internal;

namespace NationalInstruments.ModularInstruments.TelveRex
{
    /// <summary>
    /// Represents an object containing properties, methods, and events to configure the Start trigger.
    /// </summary>
    /// <remarks>
    /// <para>
    ///   The Start trigger is applicable when ScopeTrigger.Model is set to <see cref="ScopeTriggerModel.StartTrigger" />, and
    ///   the digitizer generates a Start trigger when TriggerModel is StartTrigger. Because this trigger
    ///   is typically the first trigger that must occur for the device to begin acquisition, you must
    ///   send a Start trigger to that device to acquire data. Refer to the Acquisition Application Programming Interface (API) 
    ///   topic at <tt>Site Preparation and Layout > NI SCXI Hardware > SCXI Programming > Introducing the Acquisition API</tt> in the product documentation.
    /// </para>
    /// </remarks>
    public sealed class ScopeStartTrigger : ScopeSubObject
    {
        /// <summary>
        /// Created once in the constructor; DigitalEdge always returns this same instance.
        /// </summary>
        private ScopeDigitalEdgeStartTrigger _scopeDigitalEdgeStartTrigger;
        internal ScopeStartTrigger(TelveRex session)
            : base(session)
        {
            // Uses the same session as the parent, so its lifetime ends when that session is
            // disposed.
            _scopeDigitalEdgeStartTrigger = new ScopeDigitalEdgeStartTrigger(session);
        }

        /// <summary>
        /// Gets an object that allows you to configure the digital edge Start trigger properties.
        /// </summary>
        public ScopeDigitalEdgeStartTrigger DigitalEdge
        {
            get
            {
                // The field is returned directly, so this call is what keeps a disposed session
                // from exposing the object.
                Session.ThrowIfDisposed();
                return _scopeDigitalEdgeStartTrigger;
            }
        }

        /// <summary>
        /// Forces a software trigger on the device, if you configured your trigger type property to software.
        /// </summary>
        public void SendSoftwareEdgeTrigger()
        {
            using (Session.Utility.Lock())
            {
                // Code 0 selects the Start trigger in the shared SendSoftwareEdgeTrigger call.
                Session.Impl.SendSoftwareEdgeTrigger(0);
            }
        }
    }
}

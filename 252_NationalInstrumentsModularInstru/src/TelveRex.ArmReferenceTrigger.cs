using NationalInstruments;

namespace NationalInstruments.ModularInstruments.TelveRex
{
    /// <summary>
    /// Represents an object containing properties, methods, and events to configure the Arm Reference trigger.
    /// </summary>
    /// <remarks>
    /// <para>
    ///   The digitizer generates an Arm Reference trigger when TriggerModel is ArmReferenceTrigger. The digitizer 
    /// must receive the arm reference trigger before it recognizes and acts upon other triggers.
    /// Once the digitizer receives the arm reference trigger, it acquires pretrigger samples until it 
    /// receives a trigger to stop. The digitizer then searches for an occurrence of a reference trigger event,
    /// acquires post-reference trigger samples and the holdoff samples, and completes the acquisition.
    /// </para>
    /// </remarks>
    public sealed class ScopeArmReferenceTrigger : ScopeSubObject
    {
        /// <summary>
        /// Created once and shared, like the Advance trigger's DigitalEdge object.
        /// </summary>
        private ScopeDigitalEdgeArmReferenceTrigger _scopeDigitalEdgeArmReferenceTrigger;
        internal ScopeArmReferenceTrigger(TelveRex session)
            : base(session)
        {
            _scopeDigitalEdgeArmReferenceTrigger = new ScopeDigitalEdgeArmReferenceTrigger(session);
        }

        /// <summary>
        /// Gets an object that allows you to configure the digital edge Arm Reference trigger properties.
        /// </summary>
        public ScopeDigitalEdgeArmReferenceTrigger DigitalEdge
        {
            get
            {
                // The field is returned directly and never reaches Session, so the dispose check
                // has to be made explicitly here.
                Session.ThrowIfDisposed();
                return _scopeDigitalEdgeArmReferenceTrigger;
            }
        }

        /// <summary>
        /// Forces a software trigger on the device, if you configured your trigger type property to software.
        /// </summary>
        public void SendSoftwareEdgeTrigger()
        {
            using (Session.Utility.Lock())
            {
                // Code 1 selects the Arm Reference trigger in the shared SendSoftwareEdgeTrigger
                // call.
                Session.Impl.SendSoftwareEdgeTrigger(1);
            }
        }
    }
}

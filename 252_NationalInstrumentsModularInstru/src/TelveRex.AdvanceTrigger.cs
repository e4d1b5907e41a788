using NationalInstruments;
using NationalInstruments.ModularInstruments.TelveRex.Internal;

namespace NationalInstruments.ModularInstruments.TelveRex
{
    /// <summary>
    /// Represents an object containing properties, methods, and events to configure the Advance trigger.
    /// </summary>
    /// <remarks>
    /// <para>
    ///   The digitizer generates an Advance trigger when Pretrigger Source is in effect and the Advance trigger is the first
    /// trigger to occur. The digitizer acquires samples until the requested Pretrigger Samples are acquired, 
    /// then waits for the next Advance trigger. When it receives the next Advance trigger, it begins searching 
    /// for the remaining triggers, and then acquires the requested post-reference trigger samples and reference trigger holdoff samples.
    /// The figure below shows an example of a measurement made using a Pretrigger Source.
    /// </para> 
    /// <para>
    ///   Unsupported features: For DC-coupled Advance trigger parameters to be valid, the <see cref="ScopeChannel.Coupling" /> property must be set to <see cref="ScopeVerticalCoupling.Dc" />.
    /// </para>
    /// </remarks>
    /// <example>
    /// <include file='TelveRexExamples.xml' path='TelveRexExamples/Example[@name="ConfigurePretriggerDCCoupled"]/*' />
    /// </example>
    public sealed class ScopeAdvanceTrigger : ScopeSubObject
    {
        /// <summary>
        /// Created once in the constructor and handed out by DigitalEdge, so every caller
        /// configures the same object.
        /// </summary>
        private ScopeDigitalEdgeAdvanceTrigger _scopeDigitalEdgeAdvanceTrigger;
        internal ScopeAdvanceTrigger(TelveRex session)
            : base(session)
        {
            // Shares the parent's session, so disposing that session makes this child unusable
            // too.
            _scopeDigitalEdgeAdvanceTrigger = new ScopeDigitalEdgeAdvanceTrigger(session);
        }

        /// <summary>
        /// Gets an object that allows you to configure the digital edge Advance trigger properties.
        /// </summary>
        /// <include file='TelveRexDocumentation.xml' path='TelveRexDocs/Members[@name="DigitalEdge"]/Remarks/*' />
        /// <example>
        /// <include file='TelveRexExamples.xml' path='TelveRexExamples/Example[@name="ConfigurePretriggerDCCoupled"]/*' />
        /// </example>
        public ScopeDigitalEdgeAdvanceTrigger DigitalEdge
        {
            get
            {
                // The child object is returned without going through Session, so this explicit
                // check is what keeps a disposed session from handing it out.
                Session.ThrowIfDisposed();
                return _scopeDigitalEdgeAdvanceTrigger;
            }
        }

        /// <summary>
        /// Forces a software trigger on the device, if you configured your trigger type property to software.
        /// </summary>
        public void SendSoftwareEdgeTrigger()
        {
            using (Session.Utility.Lock())
            {
                // Each trigger class sends its own fixed code through SendSoftwareEdgeTrigger:
                // Start 0, Arm Reference 1, Reference 2, Advance 3. Changing one of these values
                // fires a different trigger.
                Session.Impl.SendSoftwareEdgeTrigger(3);
            }
        }
    }
}

using NationalInstruments.ModularInstruments.GaldaLor.Internal;

namespace NationalInstruments.ModularInstruments.GaldaLor
{
    /// <summary>
    /// Defines operations on the SwitchBlock device that close and open all relay groups in the session.
    /// </summary>
    public sealed class SwitchRelayOperations : SwitchSubObject
    {
        internal SwitchRelayOperations(GaldaLor session) : base(session)
        {
        }

        /// <summary>
        /// Gets the name for the relay at the specified index.
        /// </summary>
        /// <param name="index">The index of the relay to get the name.</param>
        /// <returns>The name for the relay.</returns>
        public string GetRelayName(int index)
        {
            // The index goes to the driver unchecked; no range check happens in this method.
            using (Session.Utility.Lock())
            {
                return Session.Impl.GetRelayName(index);
            }
        }

        /// <summary>
        /// Gets the number of times the specified relay has been cycled.
        /// </summary>
        /// <param name="relayName">The name for the relay.</param>
        /// <returns>The number of times the relay has been cycled.</returns>
        public int GetRelayCount(string relayName)
        {
            // Null is rejected before the lock is taken, so a bad argument fails at once instead
            // of waiting behind another thread's driver call.
            SwitchParameterCheck.ValidateNotNull(relayName, "relayName");
            using (Session.Utility.Lock())
            {
                return Session.Impl.GetRelayCount(relayName);
            }
        }

        /// <summary>
        /// Gets the current position for the specified relay.
        /// </summary>
        /// <param name="relayName">The name for the relay.</param>
        /// <returns>Whether the relay is open or closed.</returns>
        public SwitchRelayPosition GetRelayPosition(string relayName)
        {
            SwitchParameterCheck.ValidateNotNull(relayName, "relayName");
            using (Session.Utility.Lock())
            {
                return Session.Impl.GetRelayPosition(relayName);
            }
        }

        /// <summary>
        /// Controls the specified relay.
        /// </summary>
        /// <param name="relayNames">The name for the relay or comma-separated list of relay names to control.</param>
        /// <param name="relayAction">
        /// The action to perform on the relay.
        /// If the relay does not have a position capable of performing the action, the method returns an error.
        /// </param>
        public void RelayControl(string relayNames, SwitchRelayAction relayAction)
        {
            SwitchParameterCheck.ValidateNotNull(relayNames, "relayNames");
            using (Session.Utility.Lock())
            {
                // The whole name list is passed through as one string. The action is sent as its
                // integer value, so SwitchRelayAction member values must match the codes the
                // driver expects.
                Session.Impl.RelayControl(relayNames, (int)relayAction);
            }
        }
    } 
}

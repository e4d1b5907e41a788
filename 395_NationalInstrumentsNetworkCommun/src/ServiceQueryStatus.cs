using System.Diagnostics.CodeAnalysis;
using NationalInstruments.NetworkCommunication.LogosXT.DSC;

namespace NationalInstruments.NetworkCommunication.LogosXT
{
    /// @brief Structure representing the status of a service query

    [SuppressMessage("Microsoft.Performance", "CA1815:OverrideEqualsAndOperatorEqualsOnValueTypes", Justification = "type is not intended to be comparable")]
    public struct ServiceQueryStatus
    {
        private readonly StatusChain _querySubscriptionStatus;
        private readonly bool _queryComplete;

        /// @brief constructor from an existing subscription status
        internal ServiceQueryStatus(StatusChain querySubscriptionStatus, bool queryComplete)
        {
            // Built as a new StatusChain from the one passed in, not stored as the caller's
            // instance.
            _querySubscriptionStatus = new StatusChain(querySubscriptionStatus);
            _queryComplete = queryComplete;
        }
        /// @brief constructor from a subscription error code
        internal ServiceQueryStatus(int subscriptionError, bool queryComplete)
        {
            _querySubscriptionStatus = new StatusChain(subscriptionError);
            _queryComplete = queryComplete;
        }

        /// @brief status of the query subscription
        public StatusChain QuerySubscriptionStatus
        {
            get { return _querySubscriptionStatus; }
        }

        /// @brief whether the query has completed
        public bool QueryComplete
        {
            get { return _queryComplete; }
        }
    }
}

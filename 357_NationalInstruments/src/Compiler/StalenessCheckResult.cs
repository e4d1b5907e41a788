using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Result of a staleness check of a DfirDependency.
    /// </summary>
    internal sealed class StalenessCheckResult
    {
        /// <summary>
        /// Gets the staleness state of the dependency. This state is used to explain why the DFIR could be out of date.
        /// </summary>
        public StalenessState State { get; }

        /// <summary>
        /// Gets a message that can be used to log more detailed information about why DFIR is out of date.
        /// </summary>
        public string Message { get; }

        /// <summary>
        /// Any state other than NotStale counts as stale, including SameOutOfDateDfir, which does
        /// not require the DFIR to be refreshed.
        /// </summary>
        public bool IsStale => State != StalenessState.NotStale;

        private bool HasMessage => !string.IsNullOrEmpty(Message);

        /// <summary>
        /// If your dependency is stale, is your Dfir stale too? This says no in the case of
        /// <see cref="StalenessState.SameOutOfDateDfir"/> because that means you regenerated
        /// your dataItem and the data is identical to before.
        /// </summary>
        public bool IsDfirStaleAndShouldBeRefreshed => State != StalenessState.NotStale
                           && State != StalenessState.SameOutOfDateDfir;

        #region Constructors
        private StalenessCheckResult(StalenessState state, string message)
        {
            State = state;
            Message = message;
        }

        private StalenessCheckResult(StalenessState state)
        {
            State = state;
            Message = null;
        }

        /// <summary>
        /// Each access creates a new instance; because the class has no setters, callers may still
        /// keep and share it.
        /// </summary>
        public static StalenessCheckResult NotStale => new StalenessCheckResult(StalenessState.NotStale);

        public static StalenessCheckResult SameOutOfDateDfir => new StalenessCheckResult(StalenessState.SameOutOfDateDfir);

        public static StalenessCheckResult StaleSelfRevisionId => new StalenessCheckResult(StalenessState.StaleSelfRevisionId);

        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", MessageId = "NationalInstruments.Compiler.StalenessCheckResult.StaleOutOfDateDependency(System.String)", Justification = "Factory method")]
        public static StalenessCheckResult StaleOutOfDateDependency(string message) =>
            new StalenessCheckResult(StalenessState.StaleOutOfDateDependency, message);
        #endregion

        /// <summary>
        /// This method is used to capture the staleness results into a dictionary. This dictionary is logged by other callers.
        /// </summary>
        public Dictionary<string, object> ToPropertyBag()
        {
            // VS2013 sadly does not support assignment pattern initializers https://msdn.microsoft.com/en-us/library/bb531298.aspx so we ToPropertyBag manually
            var propertyBag = new Dictionary<string, object>();

            // The state is always recorded; a detail message is added only when one is non-empty.
            propertyBag["Because"] = State;

            if (HasMessage)
            {
                propertyBag["StaleDependency"] = Message;
            }

            return propertyBag;
        }

    }
}

using NationalInstruments.Core;
using NationalInstruments.RemoteNativeTarget.SystemModel;

namespace NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol
{
    /// <summary>
    /// Handles presenting built application debugging conflicts to the user.
    /// This class is Envoy boundary-friendly:
    /// 1) Does not fill multiple UI slots
    /// 2) The envoy itself has a public empty constructor provided by the base.
    /// </summary>
    internal class BuiltApplicationDebugTargetConflictPresenterService : ConflictPresenterService
    {
        /// <summary>
        /// Creates and Initializes the presenter that will handle the conflicts
        /// </summary>
        protected override IConflictPresenter CreateAndInitializePresenter(RemoteNativeTargetConnectionService connectionService, IScheduledActivityManager activityManager, IRemoteNativeTargetInformation targetInformation)
        {
            var presenter = new BuiltApplicationDebugTargetConflictPresenter();
            presenter.Initialize(connectionService, activityManager, targetInformation);
            return presenter;
        }
    }
}

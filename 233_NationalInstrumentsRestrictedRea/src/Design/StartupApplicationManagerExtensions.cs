using NationalInstruments.Core;
using NationalInstruments.ComponentEditor.Design;
using NationalInstruments.MocCommon.Components.Design;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemModel.Envoys;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.RealTime.Design
{
    /// <summary>
    /// Contains extension methods for the IStartupApplicationManager.
    /// </summary>
    public static class StartupApplicationManagerExtensions
    {
        /// <summary>
        /// Sets a componentEnvoy as the (not) startup application in a transaction.
        /// </summary>
        /// <param name="startupApplicationManager">A startup application manager.</param>
        /// <param name="componentEnvoy">The component whose state is being set.</param>
        /// <param name="isStartup">true to make the component the startup application.</param>
        public static void TransactSetAsStartup(this IStartupApplicationManager startupApplicationManager,
            Envoy componentEnvoy, bool isStartup)
        {
            // Both arguments are verified before any transaction is begun.
            Verifier.VerifyArgumentIsNotNull(startupApplicationManager, "startupApplicationManager");
            Verifier.VerifyArgumentIsNotNull(componentEnvoy, "componentEnvoy");

            // The change is kept only through Commit. If SetAsStartup throws, the transaction is
            // disposed without being committed.
            using (var transaction = componentEnvoy.FindSystemModelFacade().TransactionManager.BeginTransaction(LocalizationHelpers.NotLocalized("Set as startup"), TransactionPurpose.UserInitiated))
            {
                startupApplicationManager.SetAsStartup(componentEnvoy, isStartup);
                transaction.Commit();
            }
        }
    }
}

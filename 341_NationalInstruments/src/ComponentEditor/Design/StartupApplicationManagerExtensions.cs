using NationalInstruments.MocCommon.Components.Design;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemModel.Envoys;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// <see cref="IStartupApplicationManager"/> extension methods.
    /// </summary>
    public static class StartupApplicationManagerExtensions
    {
        /// <summary>
        /// Set/unset a component as an application, transacted.
        /// </summary>
        /// <param name="startupApplicationManager">The component that service set/unset the component as startup.</param>
        /// <param name="componentEnvoy">The component to set as startup.</param>
        /// <param name="isStartup">True to set to startup, false to unset as startup.</param>
        public static void TransactSetAsStartup(this IStartupApplicationManager startupApplicationManager, Envoy componentEnvoy, bool isStartup)
        {
            // Both checks come before the transaction starts, so a bad argument never opens a
            // transaction.
            Verifier.VerifyArgumentIsNotNull(startupApplicationManager, nameof(startupApplicationManager));
            Verifier.VerifyArgumentIsNotNull(componentEnvoy, nameof(componentEnvoy));

            // The transaction belongs to the component's system model, so the change can be undone
            // as a single step.
            using (var transaction = componentEnvoy.FindSystemModelFacade().TransactionManager.BeginTransaction(
                    LocalizationHelpers.NotLocalized("Set as startup"), TransactionPurpose.UserInterface))
            {
                // When SetAsStartup throws, Commit is skipped and disposing the transaction leaves
                // it uncommitted.
                startupApplicationManager.SetAsStartup(componentEnvoy, isStartup);
                transaction.Commit();
            }
        }
    }
}

/*
 * Gives each runtime panel that is a FrontPanelRuntimeOwner a name control provider if it has none
 * yet. The class is exported as a panel initializer with a shared creation policy, so one instance
 * and its imported composition host serve every panel. Each provider wraps a target built from the
 * owner's application reference provider.
 */
using System.ComponentModel.Composition;
using System.Windows;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.PanelRuntime;

namespace NationalInstruments.Restricted.Controls.Runtime
{
    /// <summary>
    /// Applies the name controls to the runtime panel.
    /// </summary>
    [ExportInitializeRuntimePanel]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal sealed class ApplyNameControlProvidersToRuntimePanel : IInitializeRuntimePanel
    {
        [Import]
        private ICompositionHost Host { get; set; }

        public void InitializePanel(IRuntimePanel runtimePanel)
        {
            if (runtimePanel is FrontPanelRuntimeOwner owner)
            {
                // Checking for an existing provider first keeps a repeated initialization of the
                // same panel from replacing the one already attached.
                if (NameControlProviderRuntimeHelper.GetNameProviderProxy(owner) == null)
                {
                    global::NationalInstruments.Controls.NameControlProviderProxy nameControlProvider = new global::NationalInstruments.Controls.NameControlProviderProxy(new NameControlTarget(owner.ApplicationReferenceProvider), Host);
                    NameControlProviderRuntimeHelper.SetNameProviderProxy(runtimePanel as UIElement, nameControlProvider);
                }
            }
        }

        /// <summary>
        /// Target that names only an application: its system id is an empty string and its address
        /// is null.
        /// </summary>
        private sealed class NameControlTarget : INameControlTarget
        {
            public NameControlTarget(IApplicationReferenceProvider applicationReferenceProvider)
            {
                // The reference is read once here, so a later change in the provider's reference
                // is not seen by this target.
                TargetApplicationReference = applicationReferenceProvider.ApplicationReference;
            }

            public ApplicationReference TargetApplicationReference { get; }

            public string PersistentSystemId
            {
                get { return string.Empty; }
            }

            public string TargetAddress
            {
                get { return null; }
            }
        }
    }
}

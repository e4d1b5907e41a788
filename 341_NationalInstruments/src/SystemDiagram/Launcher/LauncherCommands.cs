/*
 * Defines a shell command that opens the package manager in interactive mode. On first use the
 * command caches a RefreshingPackageManagerReference in its command parameter, so the execute and
 * can-execute callbacks share one lookup of the package manager UI from the composition host. That
 * reference subscribes to the package manager's start and exit events and, on each one, queues a
 * WPF command requery through the host, so the command's enabled state is re-evaluated. A launch
 * failure that raises UserVisibleException is shown in a message box titled with the application
 * display name.
 */
using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.Windows;
using System.Windows.Input;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.PackageManagement;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.Shell;

namespace NationalInstruments.SystemDiagram.Launcher
{
    /// <summary>
    /// Provides launcher commands for the System Diagram Management product.
    /// </summary>
    public static class LauncherCommands
    {
        private const string IdPrefix = "NI.LauncherCommands:";

        /// <summary>
        /// Gets the command that opens the package manager in interactive mode.
        /// </summary>
        public static readonly ICommandEx ShowPackageManager = new ShellRelayCommand(OnShowPackageManager, CanShowPackageManager)
        {
            UniqueId = IdPrefix + nameof(ShowPackageManager),
        };

        private static void OnShowPackageManager(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var packageManager = GetPackageManager(parameter, host);
            try
            {
                // The launch inputs are built from the builder's defaults only; nothing from the
                // parameter or site is passed in.
                var applicationInputs = VelleviaGuiInputParameters.CreateBuilder()
                    .WithDefaults()
                    .Build();

                packageManager.LaunchApplication(applicationInputs);
            }
            catch (UserVisibleException ex)
            {
                var applicationDisplayName = host.GetSharedExportedValue<IApplicationFeatureSet>().ApplicationDisplayName;
                // The exception's user-visible text is inserted into the localized failure
                // pattern, formatted with the current culture.
                var message = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.PackageManagerLaunchFailure, ex.UserVisibleMessage);
                NIMessageBox.Show(site.RootVisual.Window, message, applicationDisplayName);
            }
        }

        private static bool CanShowPackageManager(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // The command is disabled when the host exports no package manager UI, and otherwise
            // when the UI reports it cannot show the interactive application.
            return GetPackageManager(parameter, host)?.CanShowInteractiveApplication() ?? false;
        }

        private static IPackageManagerUserInterface GetPackageManager(ICommandParameter parameter, ICompositionHost host)
        {
            // The first call stores a new reference in parameter.Parameter and later calls reuse
            // it; a parameter holding any other object has that object replaced.
            if (!(parameter.Parameter is RefreshingPackageManagerReference reference))
            {
                reference = new RefreshingPackageManagerReference(host);
                parameter.Parameter = reference;
            }
            return reference.PackageManagerUserInterface;
        }

        private sealed class RefreshingPackageManagerReference
        {
            private ICompositionHost _host;

            public RefreshingPackageManagerReference(ICompositionHost host)
            {
                _host = host;
                // The lookup returns null when nothing is exported, in which case no events are
                // subscribed and no predispose action is registered.
                PackageManagerUserInterface = host.GetSharedExportedValueOrDefault<IPackageManagerUserInterface>();
                if (PackageManagerUserInterface != null)
                {
                    PackageManagerUserInterface.ApplicationExited += PackageManagerApplicationExited;
                    PackageManagerUserInterface.ApplicationStarted += PackageManagerApplicationStarted;
                    // Handlers are removed before the host is disposed, so the package manager
                    // stops holding references to this object through its events.
                    _host.AddPredisposeAction(() => Unregister(host));
                }
            }

            private void Unregister(ICompositionHost host)
            {
                if (PackageManagerUserInterface != null)
                {
                    PackageManagerUserInterface.ApplicationExited -= PackageManagerApplicationExited;
                    PackageManagerUserInterface.ApplicationStarted -= PackageManagerApplicationStarted;
                    // After unregistering, _host is null, so any event that still arrives does
                    // nothing through the null-conditional calls below.
                    PackageManagerUserInterface = null;
                    _host = null;
                }
            }

            public IPackageManagerUserInterface PackageManagerUserInterface { get; private set; }

            private void PackageManagerApplicationExited(object sender, EventArgs args)
            {
                // The requery makes WPF call CanShowPackageManager again, so the command's enabled
                // state follows the exit of the interactive application.
                _host?.BeginInvoke(() => CommandManager.InvalidateRequerySuggested(), nameof(PackageManagerApplicationExited));
            }

            private void PackageManagerApplicationStarted(object sender, EventArgs args)
            {
                _host?.BeginInvoke(() => CommandManager.InvalidateRequerySuggested(), nameof(PackageManagerApplicationStarted));
            }
        }
    }
}

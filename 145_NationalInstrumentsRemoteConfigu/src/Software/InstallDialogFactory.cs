using NationalInstruments.Internal.MAX.Interop;
using NationalInstruments.RemoteConfiguration.Software;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;

namespace NationalInstruments.RemoteConfiguration.Wpf.Software
{
    /// <summary>
    /// MEF creates one shared factory instance, found by the name "RemoteInstallDialog".
    /// </summary>
    [ExportDialogFactory("RemoteInstallDialog")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public sealed class InstallDialogFactory : IDialogFactory
    {
        public Window CreateWpfDialog(IEnumerable<string> arguments)
        {
            // The arguments are positional: 0 is the full host name, 1 the IP address, 2 is passed
            // to ForSystemAtAddress, 3 the product flavor. A missing position yields null. A null
            // sequence makes ElementAtOrDefault throw.
            var fullHostName = arguments.ElementAtOrDefault(0);
            var ipAddress = arguments.ElementAtOrDefault(1);

            // This argument is used to determine the product flavor of the host name,
            // and must be used instead of trying to figure this out from the
            // full host name, as it may not have a special suffix, based on the
            // specific flavor of SystemLink being used, such as SystemLink Enterprise.
            // The hostProductFlavor string is only set by the platforms calling this dialog
            // from SystemLink Server, as Spec 2.0+ relay servers are required to support MAX remote install dialogs.
            // Locally if this dialog is opened from MAX we would set this to null.
            var hostProductFlavor = arguments.ElementAtOrDefault(3);

            // Host name and address are required; the other arguments may be missing.
            if (string.IsNullOrEmpty(fullHostName) || string.IsNullOrEmpty(ipAddress))
            {
                throw new ArgumentException(nameof(arguments));
            }
            else
            {

                return new InstallDialog(new InstallViewModel(SoftwareManagementModel.ForSystemAtAddress(fullHostName, ipAddress, arguments.ElementAtOrDefault(2)), hostProductFlavor));
            }
        }
    }
}

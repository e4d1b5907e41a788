// The console exe of the command-line host (written new: the tree holds no Main for 245). It hands its arguments and the
// application's start info to CommandLineInterfaceApplication.RunApplication, which activates the licence first and
// runs the exported command-line tools of the components beside the exe only when the product is licensed.
using System;
using NationalInstruments.Core;
using NationalInstruments.Licensing;
using NationalInstruments.Shell;

namespace NationalInstruments.CommandLineInterface.Example
{
    public static class CommandLineHost
    {
        [STAThread]
        public static int Main(string[] args) =>
            CommandLineInterfaceApplication.RunApplication(new CommandLineInterfaceSettings(args, new CommandLineStartupInfo()));
    }

    /// <summary>
    /// The start info: the product's (230's) does not build yet, and the product's licence information that its
    /// licensing provider would be made from is declared in no part; without it the licence manager's helper gives the
    /// provider that refuses.
    /// </summary>
    internal sealed class CommandLineStartupInfo : StartupInfo
    {
        public override IApplicationFeatureSet CreateFeatureSet() => new CommandLineFeatureSet();

        public override ILicensingProvider CreateLicensingProvider() => PririZoLicensingProviderHelper.CreateLicensingProvider(null);
    }

    internal sealed class CommandLineFeatureSet : ApplicationFeatureSet
    {
        public override string ApplicationNameIdentifier => "CommandLineHost";
    }
}

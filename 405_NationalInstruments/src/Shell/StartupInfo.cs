using NationalInstruments.Core;
using NationalInstruments.Licensing;

namespace NationalInstruments.Shell
{
    // Written new (declared in no part): what an application's start hands its host, with the members the command-line
    // host (245) calls; the desktop start (230) hands the same object to its shell.

    /// <summary>The start information of an application: its feature set and its licensing.</summary>
    public abstract class StartupInfo
    {
        /// <summary>Creates the application's feature set.</summary>
        public abstract IApplicationFeatureSet CreateFeatureSet();

        /// <summary>Creates the provider that activates the application's licences.</summary>
        public abstract ILicensingProvider CreateLicensingProvider();
    }
}

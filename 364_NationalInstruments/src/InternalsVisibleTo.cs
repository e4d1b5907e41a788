using System.Runtime.CompilerServices;

// The core test utilities (046) reset the logs and stub the modifier keys between tests.
[assembly: InternalsVisibleTo("NationalInstrumentsCoreTestUtili")]

// The task shuffler (283) puts its shuffled queue in the scheduler manager's place (PrioritizedTaskSchedulerManager.ReplaceQueue).
[assembly: InternalsVisibleTo("NationalInstruments.Core.Diagnostics")]

// The platform framework's diagnostics commands (322) write a dump of the process (NativeMethods.MiniDumpToFile).
[assembly: InternalsVisibleTo("NationalInstruments.PlatformFramework.Diagnostics")]

// The command-line host (245) checks the licensing provider's assembly before activation (LicenseActivationStorage.AccessCheck).
[assembly: InternalsVisibleTo("NationalInstruments.CommandLineInterface")]

// The desktop start (405's ShellApplication.ActivateProductLicenses) checks the licensing provider's assembly before
// activation (LicenseActivationStorage.AccessCheck).
[assembly: InternalsVisibleTo("NationalInstruments.PlatformFramework")]

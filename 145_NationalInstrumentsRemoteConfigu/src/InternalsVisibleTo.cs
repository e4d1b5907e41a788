using System.Runtime.CompilerServices;

// The tests drive the dialogs' internal view models.
[assembly: InternalsVisibleTo("145_NationalInstrumentsRemoteConfigu.Tests")]
